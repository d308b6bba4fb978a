// Stand-in for the EntityFramework6.Npgsql package, which no registry here serves: the EF 6 provider
// for PostgreSQL, with SQL for the command trees this site's queries produce, run by Npgsql.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;

namespace Npgsql
{
    public class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The connection is ignored and the token is fixed here, whereas the Npgsql provider
            // reads the server's version from the connection.
            return "15";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new NpgsqlProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            command.CommandText = new NpgsqlSqlGenerator(command).Generate(commandTree);
            return CreateCommandDefinition(command);
        }
    }

    class NpgsqlProviderManifest : DbXmlEnabledProviderManifest
    {
        const string String = "<FacetDescriptions><MaxLength Minimum=\"1\" Maximum=\"10485760\" DefaultValue=\"10485760\" Constant=\"false\"/>"
            + "<Unicode DefaultValue=\"true\" Constant=\"true\"/><FixedLength DefaultValue=\"false\" Constant=\"true\"/></FacetDescriptions>";
        /// <summary>
        /// Only these few store types are declared here; the Npgsql provider's manifest covers many
        /// more PostgreSQL types, such as numeric, uuid and bytea.
        /// </summary>
        const string Xml = "<ProviderManifest Namespace=\"Npgsql\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>"
            + "<Type Name=\"int2\" PrimitiveTypeKind=\"Int16\"/><Type Name=\"int4\" PrimitiveTypeKind=\"Int32\"/>"
            + "<Type Name=\"int8\" PrimitiveTypeKind=\"Int64\"/><Type Name=\"bool\" PrimitiveTypeKind=\"Boolean\"/>"
            + "<Type Name=\"text\" PrimitiveTypeKind=\"String\">" + String + "</Type><Type Name=\"varchar\" PrimitiveTypeKind=\"String\">" + String + "</Type>"
            + "<Type Name=\"timestamp\" PrimitiveTypeKind=\"DateTime\"><FacetDescriptions><Precision Minimum=\"0\" Maximum=\"6\" DefaultValue=\"6\" Constant=\"false\"/></FacetDescriptions></Type>"
            + "</Types><Functions/></ProviderManifest>";

        public NpgsqlProviderManifest() : base(XmlReader.Create(new StringReader(Xml)))
        {
        }

        static readonly Dictionary<PrimitiveTypeKind, string> StoreTypes = new Dictionary<PrimitiveTypeKind, string>
        {
            { PrimitiveTypeKind.Int16, "int2" }, { PrimitiveTypeKind.Int32, "int4" }, { PrimitiveTypeKind.Int64, "int8" },
            { PrimitiveTypeKind.Boolean, "bool" }, { PrimitiveTypeKind.DateTime, "timestamp" }, { PrimitiveTypeKind.String, "text" },
        };

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var edm = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            return Convert(storeType, edm);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            string name;
            if (!StoreTypes.TryGetValue(kind, out name))
                throw new NotSupportedException("No PostgreSQL type for " + kind);
            Facet maxLength;
            if (kind == PrimitiveTypeKind.String && edmType.Facets.TryGetValue("MaxLength", false, out maxLength) && maxLength.Value is int)
                name = "varchar";
            return Convert(edmType, GetStoreTypes().Single(t => t.Name == name));
        }

        static TypeUsage Convert(TypeUsage from, PrimitiveType to)
        {
            Facet facet;
            if (to.PrimitiveTypeKind == PrimitiveTypeKind.DateTime)
                return TypeUsage.CreateDateTimeTypeUsage(to, null);
            if (to.PrimitiveTypeKind != PrimitiveTypeKind.String)
                return TypeUsage.CreateDefaultTypeUsage(to);
            if (from.Facets.TryGetValue("MaxLength", false, out facet) && facet.Value is int)
                return TypeUsage.CreateStringTypeUsage(to, true, false, (int)facet.Value);
            return TypeUsage.CreateStringTypeUsage(to, true, false);
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Every request throws here, while the Npgsql provider's manifest returns its store
            // schema definition and mapping.
            throw new NotSupportedException(informationType);
        }
    }
}

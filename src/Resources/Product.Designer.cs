using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace telvoFen.Resources
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class Product
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Product()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("telvoFen.Resources.Product", typeof(Product).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Description
        {
            get { return ResourceManager.GetString("Description", resourceCulture); }
        }

        public static string Name
        {
            get { return ResourceManager.GetString("Name", resourceCulture); }
        }

        public static string Spec
        {
            get { return ResourceManager.GetString("Spec", resourceCulture); }
        }

        public static string Updating
        {
            get { return ResourceManager.GetString("Updating", resourceCulture); }
        }
    }
}

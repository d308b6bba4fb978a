// Part of the EntityFramework6.Npgsql stand-in: turns EF command trees into PostgreSQL SQL. Each
// relational node becomes one SELECT, merged into the SELECT below it where SQL allows, so that
// ORDER BY, LIMIT and OFFSET stay on the outermost SELECT; values go out as parameters.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;

namespace Npgsql
{
    class NpgsqlSqlGenerator
    {
        class Statement
        {
            public string From, Where, OrderBy, Limit, Offset;
            public bool Projected;
            public List<KeyValuePair<string, string>> Columns; // name (paths joined by '.') -> SQL

            public override string ToString()
            {
                return "SELECT " + string.Join(", ", Columns.Select(c => c.Value + " AS " + Quote(c.Key))) + " FROM " + From
                    + (Where == null ? "" : " WHERE " + Where) + (OrderBy == null ? "" : " ORDER BY " + OrderBy)
                    + (Limit == null ? "" : " LIMIT " + Limit) + (Offset == null ? "" : " OFFSET " + Offset);
            }
        }

        readonly NpgsqlCommand command;
        readonly Dictionary<string, List<KeyValuePair<string, string>>> scopes = new Dictionary<string, List<KeyValuePair<string, string>>>();

        public NpgsqlSqlGenerator(NpgsqlCommand command)
        {
            this.command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            foreach (var parameter in tree.Parameters)
                command.Parameters.Add(new NpgsqlParameter { ParameterName = parameter.Key });
            var query = tree as DbQueryCommandTree;
            if (query != null)
                return Relation(query.Query, "Q").ToString();
            var modification = (DbModificationCommandTree)tree;
            var table = Table((DbScanExpression)modification.Target.Expression);
            scopes[modification.Target.VariableName] = ((EntityType)modification.Target.VariableType.EdmType).Properties
                .Select(p => new KeyValuePair<string, string>(p.Name, Quote(p.Name))).ToList();
            var insert = tree as DbInsertCommandTree;
            var update = tree as DbUpdateCommandTree;
            string sql;
            DbExpression returning;
            if (insert != null)
            {
                var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                sql = "INSERT INTO " + table + " (" + string.Join(", ", clauses.Select(c => Sql(c.Property)))
                    + ") VALUES (" + string.Join(", ", clauses.Select(c => Sql(c.Value))) + ")";
                returning = insert.Returning;
            }
            else if (update != null)
            {
                sql = "UPDATE " + table + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Property) + " = " + Sql(c.Value)))
                    + " WHERE " + Sql(update.Predicate);
                returning = update.Returning;
            }
            else
            {
                sql = "DELETE FROM " + table + " WHERE " + Sql(((DbDeleteCommandTree)tree).Predicate);
                returning = null;
            }
            if (returning != null)
                sql += " RETURNING " + string.Join(", ", Flatten(returning, "").Select(c => c.Value + " AS " + Quote(c.Key)));
            return sql;
        }

        static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        static string Table(DbScanExpression scan)
        {
            return Quote(scan.Target.Schema) + "." + Quote(scan.Target.Table ?? scan.Target.Name);
        }

        static string Join(string prefix, string name)
        {
            return prefix == "" ? name : prefix + "." + name;
        }

        // A relational expression as a SELECT; alias names the table when the expression is a scan.
        Statement Relation(DbExpression expression, string alias)
        {
            switch (expression.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    var scan = (DbScanExpression)expression;
                    return new Statement
                    {
                        From = Table(scan) + " AS " + Quote(alias),
                        Columns = ((EntityType)scan.Target.ElementType).Properties
                            .Select(p => new KeyValuePair<string, string>(p.Name, Quote(alias) + "." + Quote(p.Name))).ToList(),
                    };
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)expression;
                    var filtered = Bind(filter.Input.Expression, filter.Input.VariableName, Unlimited);
                    var predicate = Sql(filter.Predicate);
                    filtered.Where = filtered.Where == null ? predicate : "(" + filtered.Where + ") AND " + predicate;
                    return filtered;
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)expression;
                    var projected = Bind(project.Input.Expression, project.Input.VariableName, s => !s.Projected);
                    projected.Columns = Flatten(project.Projection, "");
                    projected.Projected = true;
                    return projected;
                case DbExpressionKind.Sort:
                    var sort = (DbSortExpression)expression;
                    var sorted = Bind(sort.Input.Expression, sort.Input.VariableName, Unlimited);
                    sorted.OrderBy = OrderBy(sort.SortOrder);
                    return sorted;
                case DbExpressionKind.Skip:
                    var skip = (DbSkipExpression)expression;
                    var skipped = Bind(skip.Input.Expression, skip.Input.VariableName, Unlimited);
                    skipped.OrderBy = OrderBy(skip.SortOrder);
                    skipped.Offset = Sql(skip.Count);
                    return skipped;
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)expression;
                    var limited = Relation(limit.Argument, alias);
                    if (limited.Limit != null)
                        limited = Wrap(limited, alias);
                    limited.Limit = Sql(limit.Limit);
                    return limited;
                case DbExpressionKind.InnerJoin:
                    var join = (DbJoinExpression)expression;
                    var left = Bind(join.Left.Expression, join.Left.VariableName, s => Unlimited(s) && s.OrderBy == null && s.Where == null);
                    var right = Bind(join.Right.Expression, join.Right.VariableName, s => Unlimited(s) && s.OrderBy == null && s.Where == null);
                    return new Statement
                    {
                        From = left.From + " INNER JOIN " + right.From + " ON " + Sql(join.JoinCondition),
                        Columns = left.Columns.Select(c => new KeyValuePair<string, string>(Join(join.Left.VariableName, c.Key), c.Value))
                            .Concat(right.Columns.Select(c => new KeyValuePair<string, string>(Join(join.Right.VariableName, c.Key), c.Value))).ToList(),
                    };
                case DbExpressionKind.GroupBy:
                    var groupBy = (DbGroupByExpression)expression;
                    // A GROUP BY with keys throws here; the Npgsql provider writes such queries
                    // with a GROUP BY clause.
                    if (groupBy.Keys.Count > 0)
                        throw new NotSupportedException("GROUP BY with keys");
                    var grouped = Bind(groupBy.Input.Expression, groupBy.Input.VariableName, s => Unlimited(s) && s.OrderBy == null);
                    var names = ((RowType)((CollectionType)groupBy.ResultType.EdmType).TypeUsage.EdmType).Properties;
                    grouped.Columns = groupBy.Aggregates.Select((a, i) => new KeyValuePair<string, string>(names[i].Name, Aggregate(a))).ToList();
                    grouped.Projected = true;
                    return grouped;
            }
            // Other relational kinds, such as outer joins, unions and DISTINCT, throw here; the
            // Npgsql provider generates SQL for them.
            throw new NotSupportedException(expression.ExpressionKind.ToString());
        }

        // The input of a node, merged into one SELECT with it where canMerge allows, else as a subquery.
        Statement Bind(DbExpression input, string variable, Func<Statement, bool> canMerge)
        {
            var statement = Relation(input, variable);
            if (!canMerge(statement))
                statement = Wrap(statement, variable);
            scopes[variable] = statement.Columns;
            return statement;
        }

        // A statement that further clauses can join as they are: no select list, LIMIT or OFFSET yet.
        static bool Unlimited(Statement statement)
        {
            return !statement.Projected && statement.Limit == null && statement.Offset == null;
        }

        static Statement Wrap(Statement inner, string alias)
        {
            return new Statement
            {
                From = "(" + inner + ") AS " + Quote(alias),
                Columns = inner.Columns.Select(c => new KeyValuePair<string, string>(c.Key, Quote(alias) + "." + Quote(c.Key))).ToList(),
            };
        }

        string OrderBy(IEnumerable<DbSortClause> keys)
        {
            // As SQL Server sorts: nulls first going up, last going down.
            return string.Join(", ", keys.Select(k => Sql(k.Expression) + (k.Ascending ? " ASC NULLS FIRST" : " DESC NULLS LAST")));
        }

        string Aggregate(DbAggregate aggregate)
        {
            var function = aggregate as DbFunctionAggregate;
            // Only COUNT is produced here; the Npgsql provider also translates Sum, Min, Max and
            // Average.
            if (function == null || function.Function.Name != "Count")
                throw new NotSupportedException("aggregate");
            return "CAST(COUNT(1) AS int4)";
        }

        // The columns of a row-valued expression, named by their paths below prefix.
        List<KeyValuePair<string, string>> Flatten(DbExpression expression, string prefix)
        {
            var instance = expression as DbNewInstanceExpression;
            if (instance != null)
            {
                var properties = ((RowType)instance.ResultType.EdmType).Properties;
                return instance.Arguments.SelectMany((a, i) => Flatten(a, Join(prefix, properties[i].Name))).ToList();
            }
            if (expression.ResultType.EdmType is PrimitiveType)
                return new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(prefix == "" ? "C1" : prefix, Sql(expression)) };
            string variable;
            var path = Path(expression, out variable);
            return scopes[variable].Where(c => path == "" || c.Key.StartsWith(path + "."))
                .Select(c => new KeyValuePair<string, string>(Join(prefix, path == "" ? c.Key : c.Key.Substring(path.Length + 1)), c.Value)).ToList();
        }

        string Path(DbExpression expression, out string variable)
        {
            var property = expression as DbPropertyExpression;
            if (property != null)
                return Join(Path(property.Instance, out variable), property.Property.Name);
            variable = ((DbVariableReferenceExpression)expression).VariableName;
            return "";
        }

        string Sql(DbExpression expression)
        {
            switch (expression.ExpressionKind)
            {
                case DbExpressionKind.Property:
                    string variable;
                    var path = Path(expression, out variable);
                    return scopes[variable].First(c => c.Key == path).Value;
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)expression).ParameterName;
                case DbExpressionKind.Constant:
                    var name = "c" + command.Parameters.Count;
                    command.Parameters.Add(new NpgsqlParameter(name, ((DbConstantExpression)expression).Value));
                    return "@" + name;
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.Equals:
                    var equals = (DbComparisonExpression)expression;
                    return "(" + Sql(equals.Left) + " = " + Sql(equals.Right) + ")";
            }
            // Comparisons other than equality, logical operators, LIKE, IS NULL and function calls
            // throw here; the Npgsql provider translates all of them.
            throw new NotSupportedException(expression.ExpressionKind.ToString());
        }
    }
}

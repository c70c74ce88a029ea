// Stand-in for the SQL writer of the Oracle managed provider's Entity Framework 6 services:
// turns Entity Framework command trees into Oracle-style SQL that MariaDB runs in
// sql_mode=ORACLE (double-quoted names, ":name" parameters, DUAL, ||). Every relational
// expression becomes a sub-select whose columns are the flattened names of its element type
// (a column reached through the path a.b.c is called "a_b_c").
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Common.CommandTrees.ExpressionBuilder;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Oracle.ManagedDataAccess.EntityFramework
{
    /// <summary>
    /// Generate picks the statement by the kind of command tree: queries recurse through
    /// Relational, which nests each input as a derived table, and through Scalar, which writes
    /// predicates and values, while insert, update and delete are built directly from their set
    /// clauses and predicate. Every constant that is not a boolean is added to the list that
    /// Generate hands back through its out argument, named c0, c1 and so on by its position in that
    /// list, so the SQL text and the list belong together. The alias counter and the list live on
    /// one generator, made new for each tree, so the T aliases and parameter names restart with
    /// every statement.
    /// </summary>
    internal sealed class SqlGenerator
    {
        private readonly List<DbParameter> parameters = new List<DbParameter>();
        private int aliasCount;

        public static string Generate(DbCommandTree tree, out List<DbParameter> parameters)
        {
            SqlGenerator generator = new SqlGenerator();
            parameters = generator.parameters;
            DbQueryCommandTree query = tree as DbQueryCommandTree;
            if (query != null)
            {
                return generator.Relational(query.Query);
            }
            DbInsertCommandTree insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                CheckNoReturning(insert.Returning);
                List<DbSetClause> clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                return "INSERT INTO " + Table(insert.Target) + " (" + string.Join(", ", clauses.Select(c => Quote(((DbPropertyExpression)c.Property).Property.Name)))
                    + ") VALUES (" + string.Join(", ", clauses.Select(c => generator.Scalar(c.Value))) + ")";
            }
            DbUpdateCommandTree update = tree as DbUpdateCommandTree;
            if (update != null)
            {
                CheckNoReturning(update.Returning);
                string sets = string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => generator.Scalar(c.Property) + " = " + generator.Scalar(c.Value)));
                if (sets.Length == 0)
                {
                    // Only a concurrency check: touch no column, but still match the row.
                    return "SELECT 1 FROM " + Table(update.Target) + " " + Quote(update.Target.VariableName) + " WHERE " + generator.Scalar(update.Predicate);
                }
                return "UPDATE " + Table(update.Target) + " " + Quote(update.Target.VariableName) + " SET " + sets + " WHERE " + generator.Scalar(update.Predicate);
            }
            DbDeleteCommandTree delete = tree as DbDeleteCommandTree;
            if (delete != null)
            {
                return "DELETE " + Quote(delete.Target.VariableName) + " FROM " + Table(delete.Target) + " " + Quote(delete.Target.VariableName) + " WHERE " + generator.Scalar(delete.Predicate);
            }
            DbFunctionCommandTree function = tree as DbFunctionCommandTree;
            if (function != null)
            {
                return StoreFunctionName(function.EdmFunction);
            }
            throw new NotSupportedException("Command tree " + tree.GetType().Name + " is not supported by the Oracle stand-in.");
        }

        private static void CheckNoReturning(DbExpression returning)
        {
            // Any returning expression is refused, so no store-generated value is ever read back
            // after an insert or update; Oracle's Entity Framework provider instead reads such
            // values back as part of the statement it issues.
            if (returning != null)
            {
                throw new NotSupportedException("Store-generated values are not supported by the Oracle stand-in; the keys come from sequences.");
            }
        }

        /// <summary>The table of a DML target; the binding's variable is the table itself.</summary>
        private static string Table(DbExpressionBinding target)
        {
            return TableName(((DbScanExpression)target.Expression).Target);
        }

        private static string TableName(EntitySetBase set)
        {
            string table = string.IsNullOrEmpty(set.Table) ? set.Name : set.Table;
            // The mapping's schema (the owner DRAVORIA) is the database the connection's Data
            // Source names, so the table is named without it.
            return Quote(table);
        }

        private static string StoreFunctionName(EdmFunction function)
        {
            string name = function.MetadataProperties.Contains("StoreFunctionNameAttribute")
                ? (string)function.MetadataProperties["StoreFunctionNameAttribute"].Value : null;
            name = string.IsNullOrEmpty(name) ? function.Name : name;
            string schema = function.MetadataProperties.Contains("Schema") ? (string)function.MetadataProperties["Schema"].Value : null;
            return string.IsNullOrEmpty(schema) ? name : schema + "." + name;
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private string NewAlias()
        {
            return "T" + (++aliasCount).ToString(CultureInfo.InvariantCulture);
        }

        #region relational expressions

        /// <summary>The flattened column names of a collection's element type.</summary>
        private static List<string> Columns(TypeUsage type)
        {
            CollectionType collection = type.EdmType as CollectionType;
            return Flatten(collection != null ? collection.TypeUsage : type, "");
        }

        private static List<string> Flatten(TypeUsage type, string prefix)
        {
            List<string> columns = new List<string>();
            StructuralType structural = type.EdmType as StructuralType;
            if (structural == null)
            {
                columns.Add(prefix.Length == 0 ? "C" : prefix);
                return columns;
            }
            foreach (EdmMember member in structural.Members.Where(m => m is EdmProperty))
            {
                string name = prefix.Length == 0 ? member.Name : prefix + "_" + member.Name;
                if (member.TypeUsage.EdmType is StructuralType)
                {
                    columns.AddRange(Flatten(member.TypeUsage, name));
                }
                else
                {
                    columns.Add(name);
                }
            }
            return columns;
        }

        private string From(DbExpressionBinding binding)
        {
            DbScanExpression scan = binding.Expression as DbScanExpression;
            if (scan != null)
            {
                return TableName(scan.Target) + " " + Quote(binding.VariableName);
            }
            return "(" + Relational(binding.Expression) + ") " + Quote(binding.VariableName);
        }

        /// <summary>
        /// The source of a binding with a filter right below it merged in ("table alias WHERE
        /// predicate"), so that a correlated name from an outer query stays in reach; MariaDB
        /// does not let a derived table see outer names.
        /// </summary>
        private string FromWhere(DbExpressionBinding binding)
        {
            DbFilterExpression filter = binding.Expression as DbFilterExpression;
            if (filter == null)
            {
                return From(binding);
            }
            DbExpression predicate = new VariableRenamer(filter.Input.VariableName, binding.VariableName).VisitExpression(filter.Predicate);
            return From(filter.Input.Expression.BindAs(binding.VariableName)) + " WHERE " + Scalar(predicate);
        }

        private string Relational(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return "SELECT * FROM " + TableName(((DbScanExpression)e).Target);
                case DbExpressionKind.Filter:
                    DbFilterExpression filter = (DbFilterExpression)e;
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Scalar(filter.Predicate);
                case DbExpressionKind.Project:
                    return Project((DbProjectExpression)e);
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                case DbExpressionKind.FullOuterJoin:
                    DbJoinExpression join = (DbJoinExpression)e;
                    string kind = e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : e.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT OUTER JOIN " : " FULL OUTER JOIN ";
                    return "SELECT " + JoinColumns(new[] { join.Left, join.Right }) + " FROM " + From(join.Left) + kind + From(join.Right) + " ON " + Scalar(join.JoinCondition);
                case DbExpressionKind.CrossJoin:
                    DbCrossJoinExpression cross = (DbCrossJoinExpression)e;
                    return "SELECT " + JoinColumns(cross.Inputs) + " FROM " + string.Join(" CROSS JOIN ", cross.Inputs.Select(From));
                case DbExpressionKind.Sort:
                    DbSortExpression sort = (DbSortExpression)e;
                    return "SELECT * FROM " + From(sort.Input) + OrderBy(sort.SortOrder);
                case DbExpressionKind.Skip:
                    DbSkipExpression skip = (DbSkipExpression)e;
                    return "SELECT * FROM " + From(skip.Input) + OrderBy(skip.SortOrder) + " LIMIT 18446744073709551615 OFFSET " + Scalar(skip.Count);
                case DbExpressionKind.Limit:
                    DbLimitExpression limit = (DbLimitExpression)e;
                    return "SELECT * FROM (" + Relational(limit.Argument) + ") " + NewAlias() + " LIMIT " + Scalar(limit.Limit);
                case DbExpressionKind.Distinct:
                    return "SELECT DISTINCT * FROM (" + Relational(((DbDistinctExpression)e).Argument) + ") " + NewAlias();
                case DbExpressionKind.UnionAll:
                case DbExpressionKind.Intersect:
                case DbExpressionKind.Except:
                    DbBinaryExpression set = (DbBinaryExpression)e;
                    string op = e.ExpressionKind == DbExpressionKind.UnionAll ? " UNION ALL " : e.ExpressionKind == DbExpressionKind.Intersect ? " INTERSECT " : " EXCEPT ";
                    return "SELECT * FROM (" + Relational(set.Left) + ") " + NewAlias() + op + "SELECT * FROM (" + Relational(set.Right) + ") " + NewAlias();
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.Element:
                    return Relational(((DbElementExpression)e).Argument);
                case DbExpressionKind.NewInstance:
                    // A collection built in the query, such as the single row EF joins to.
                    DbNewInstanceExpression rows = (DbNewInstanceExpression)e;
                    if (rows.Arguments.Count == 0)
                    {
                        return "SELECT " + string.Join(", ", Columns(e.ResultType).Select(c => "NULL AS " + Quote(c))) + " FROM DUAL WHERE 1 = 0";
                    }
                    return string.Join(" UNION ALL ", rows.Arguments.Select(row => "SELECT " + Row(row, "") + " FROM DUAL"));
                default:
                    throw new NotSupportedException("Query expression " + e.ExpressionKind + " is not supported by the Oracle stand-in.");
            }
        }

        private string JoinColumns(IEnumerable<DbExpressionBinding> inputs)
        {
            return string.Join(", ", inputs.SelectMany(input => Columns(input.Expression.ResultType)
                .Select(c => Quote(input.VariableName) + "." + Quote(c) + " AS " + Quote(input.VariableName + "_" + c))));
        }

        private string OrderBy(IList<DbSortClause> keys)
        {
            return " ORDER BY " + string.Join(", ", keys.Select(k => Scalar(k.Expression) + (k.Ascending ? " ASC" : " DESC")));
        }

        private string Project(DbProjectExpression project)
        {
            string columns = Row(project.Projection, "");
            DbExpression input = project.Input.Expression;
            // A sort right below the projection keeps its order: the projection reads the sort's
            // input under the projection's own name.
            DbSortExpression sort = input as DbSortExpression;
            if (sort != null)
            {
                return "SELECT " + columns + " FROM " + FromWhere(sort.Input.Expression.BindAs(project.Input.VariableName))
                    + OrderBy(sort.SortOrder.Select(k => Rebind(k, sort.Input.VariableName, project.Input.VariableName)).ToList());
            }
            return "SELECT " + columns + " FROM " + FromWhere(project.Input);
        }

        private static DbSortClause Rebind(DbSortClause key, string from, string to)
        {
            DbExpression expression = new VariableRenamer(from, to).VisitExpression(key.Expression);
            return key.Ascending ? expression.ToSortClause() : expression.ToSortClauseDescending();
        }

        /// <summary>The select list of a projection, nested rows flattened under their names.</summary>
        private string Row(DbExpression projection, string prefix)
        {
            DbNewInstanceExpression row = projection as DbNewInstanceExpression;
            if (row != null && row.ResultType.EdmType is StructuralType)
            {
                List<EdmProperty> properties = ((StructuralType)row.ResultType.EdmType).Members.OfType<EdmProperty>().ToList();
                List<string> items = new List<string>();
                for (int i = 0; i < properties.Count; i++)
                {
                    items.Add(Row(row.Arguments[i], prefix.Length == 0 ? properties[i].Name : prefix + "_" + properties[i].Name));
                }
                return string.Join(", ", items);
            }
            if (projection.ResultType.EdmType is StructuralType)
            {
                // A whole row or entity of the input: each of its columns under the new prefix.
                string path = ColumnPath(projection);
                return string.Join(", ", Flatten(projection.ResultType, "").Select(c =>
                    path + Quote(c.Length == 0 ? "C" : ColumnName(projection, c)) + " AS " + Quote(prefix.Length == 0 ? c : prefix + "_" + c)));
            }
            return Scalar(projection) + " AS " + Quote(prefix.Length == 0 ? "C" : prefix);
        }

        /// <summary>For a row reached by variable.a.b, "variable." and, per column c, the name "a_b_c".</summary>
        private static string ColumnPath(DbExpression e)
        {
            List<string> path = PropertyPath(e);
            return Quote(path[0]) + ".";
        }

        private static string ColumnName(DbExpression e, string column)
        {
            List<string> path = PropertyPath(e);
            path.RemoveAt(0);
            path.Add(column);
            return string.Join("_", path);
        }

        private static List<string> PropertyPath(DbExpression e)
        {
            List<string> path = new List<string>();
            while (e is DbPropertyExpression)
            {
                DbPropertyExpression property = (DbPropertyExpression)e;
                path.Insert(0, property.Property.Name);
                e = property.Instance;
            }
            DbVariableReferenceExpression variable = e as DbVariableReferenceExpression;
            if (variable == null)
            {
                throw new NotSupportedException("A property of a " + e.ExpressionKind + " expression is not supported by the Oracle stand-in.");
            }
            path.Insert(0, variable.VariableName);
            return path;
        }

        private string GroupBy(DbGroupByExpression group)
        {
            List<EdmProperty> properties = ((RowType)((CollectionType)group.ResultType.EdmType).TypeUsage.EdmType).Properties.ToList();
            DbExpressionBinding input = DbExpressionBuilder.BindAs(group.Input.Expression, group.Input.VariableName);
            List<string> items = new List<string>();
            int i = 0;
            foreach (DbExpression key in group.Keys)
            {
                items.Add(Scalar(key) + " AS " + Quote(properties[i++].Name));
            }
            foreach (DbAggregate aggregate in group.Aggregates)
            {
                DbFunctionAggregate function = (DbFunctionAggregate)aggregate;
                string arguments = string.Join(", ", function.Arguments.Select(a => Scalar(new VariableRenamer(group.Input.GroupVariableName, group.Input.VariableName).VisitExpression(a))));
                items.Add(function.Function.Name.ToUpperInvariant() + "(" + (function.Distinct ? "DISTINCT " : "") + arguments + ") AS " + Quote(properties[i++].Name));
            }
            string sql = "SELECT " + string.Join(", ", items) + " FROM " + FromWhere(input);
            return group.Keys.Count == 0 ? sql : sql + " GROUP BY " + string.Join(", ", group.Keys.Select(Scalar));
        }

        #endregion

        #region scalar expressions

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    return Constant(((DbConstantExpression)e).Value);
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.ParameterReference:
                    return ":" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Property:
                    List<string> path = PropertyPath(e);
                    return Quote(path[0]) + "." + Quote(string.Join("_", path.Skip(1)));
                case DbExpressionKind.VariableReference:
                    return Quote(((DbVariableReferenceExpression)e).VariableName) + "." + Quote("C");
                case DbExpressionKind.Equals: return Binary(e, " = ");
                case DbExpressionKind.NotEquals: return Binary(e, " <> ");
                case DbExpressionKind.LessThan: return Binary(e, " < ");
                case DbExpressionKind.LessThanOrEquals: return Binary(e, " <= ");
                case DbExpressionKind.GreaterThan: return Binary(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals: return Binary(e, " >= ");
                case DbExpressionKind.And: return Binary(e, " AND ");
                case DbExpressionKind.Or: return Binary(e, " OR ");
                case DbExpressionKind.Plus: return Binary(e, " + ");
                case DbExpressionKind.Minus: return Binary(e, " - ");
                case DbExpressionKind.Multiply: return Binary(e, " * ");
                case DbExpressionKind.Divide: return Binary(e, " / ");
                case DbExpressionKind.Modulo:
                    return "MOD(" + Scalar(((DbArithmeticExpression)e).Arguments[0]) + ", " + Scalar(((DbArithmeticExpression)e).Arguments[1]) + ")";
                case DbExpressionKind.UnaryMinus:
                    return "(-" + Scalar(((DbArithmeticExpression)e).Arguments[0]) + ")";
                case DbExpressionKind.Not:
                    return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Scalar(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Like:
                    DbLikeExpression like = (DbLikeExpression)e;
                    return "(" + Scalar(like.Argument) + " LIKE " + Scalar(like.Pattern) + (like.Escape.ExpressionKind == DbExpressionKind.Null ? "" : " ESCAPE " + Scalar(like.Escape)) + ")";
                case DbExpressionKind.Case:
                    DbCaseExpression caseExpression = (DbCaseExpression)e;
                    StringBuilder sql = new StringBuilder("CASE");
                    for (int i = 0; i < caseExpression.When.Count; i++)
                    {
                        sql.Append(" WHEN ").Append(Scalar(caseExpression.When[i])).Append(" THEN ").Append(Scalar(caseExpression.Then[i]));
                    }
                    return sql.Append(" ELSE ").Append(Scalar(caseExpression.Else)).Append(" END").ToString();
                case DbExpressionKind.Cast:
                    return Cast((DbCastExpression)e);
                case DbExpressionKind.In:
                    DbInExpression inExpression = (DbInExpression)e;
                    return "(" + Scalar(inExpression.Item) + " IN (" + string.Join(", ", inExpression.List.Select(Scalar)) + "))";
                case DbExpressionKind.IsEmpty:
                    return "NOT EXISTS (" + Relational(((DbIsEmptyExpression)e).Argument) + ")";
                case DbExpressionKind.Element:
                    return "(" + Relational(((DbElementExpression)e).Argument) + ")";
                case DbExpressionKind.Function:
                    return Function((DbFunctionExpression)e);
                default:
                    throw new NotSupportedException("Expression " + e.ExpressionKind + " is not supported by the Oracle stand-in.");
            }
        }

        private string Binary(DbExpression e, string op)
        {
            DbBinaryExpression binary = e as DbBinaryExpression;
            if (binary != null)
            {
                return "(" + Scalar(binary.Left) + op + Scalar(binary.Right) + ")";
            }
            DbArithmeticExpression arithmetic = (DbArithmeticExpression)e;
            return "(" + Scalar(arithmetic.Arguments[0]) + op + Scalar(arithmetic.Arguments[1]) + ")";
        }

        /// <summary>Constants go in as parameters, so no value is written into the SQL text.</summary>
        private string Constant(object value)
        {
            if (value is bool)
            {
                return (bool)value ? "1" : "0";
            }
            string name = "c" + parameters.Count.ToString(CultureInfo.InvariantCulture);
            Client.OracleParameter parameter = new Client.OracleParameter(name, value);
            if (value is byte[]) parameter.DbType = System.Data.DbType.Binary;
            else if (value is DateTime) parameter.DbType = System.Data.DbType.DateTime;
            else if (value is int || value is short || value is long || value is byte) parameter.DbType = System.Data.DbType.Int64;
            else if (value is decimal || value is double || value is float) parameter.DbType = System.Data.DbType.Decimal;
            parameters.Add(parameter);
            return ":" + name;
        }

        private string Cast(DbCastExpression cast)
        {
            PrimitiveType type = cast.ResultType.EdmType as PrimitiveType;
            string target;
            switch (type == null ? PrimitiveTypeKind.String : type.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String: target = "VARCHAR2(4000)"; break;
                case PrimitiveTypeKind.DateTime: target = "DATE"; break;
                case PrimitiveTypeKind.Double:
                case PrimitiveTypeKind.Single: target = "DOUBLE"; break;
                case PrimitiveTypeKind.Decimal: target = "NUMBER(38, 4)"; break;
                default: target = "NUMBER(19)"; break;
            }
            return "CAST(" + Scalar(cast.Argument) + " AS " + target + ")";
        }

        private string Function(DbFunctionExpression function)
        {
            List<string> args = function.Arguments.Select(Scalar).ToList();
            if (function.Function.NamespaceName != "Edm")
            {
                return StoreFunctionName(function.Function) + "(" + string.Join(", ", args) + ")";
            }
            switch (function.Function.Name)
            {
                case "ToLower": return "LOWER(" + args[0] + ")";
                case "ToUpper": return "UPPER(" + args[0] + ")";
                case "Trim": return "TRIM(" + args[0] + ")";
                case "LTrim": return "LTRIM(" + args[0] + ")";
                case "RTrim": return "RTRIM(" + args[0] + ")";
                case "Length": return "LENGTH(" + args[0] + ")";
                case "Concat": return "(" + args[0] + " || " + args[1] + ")";
                case "Substring": return "SUBSTR(" + args[0] + ", " + args[1] + ", " + args[2] + ")";
                case "Left": return "SUBSTR(" + args[0] + ", 1, " + args[1] + ")";
                case "Right": return "SUBSTR(" + args[0] + ", -" + args[1] + ")";
                case "Replace": return "REPLACE(" + args[0] + ", " + args[1] + ", " + args[2] + ")";
                case "IndexOf": return "INSTR(" + args[1] + ", " + args[0] + ")";
                case "Contains": return "(INSTR(" + args[0] + ", " + args[1] + ") > 0)";
                case "StartsWith": return "(INSTR(" + args[0] + ", " + args[1] + ") = 1)";
                case "EndsWith": return "(SUBSTR(" + args[0] + ", -LENGTH(" + args[1] + ")) = " + args[1] + ")";
                case "Year": return "EXTRACT(YEAR FROM " + args[0] + ")";
                case "Month": return "EXTRACT(MONTH FROM " + args[0] + ")";
                case "Day": return "EXTRACT(DAY FROM " + args[0] + ")";
                case "Hour": return "EXTRACT(HOUR FROM " + args[0] + ")";
                case "Minute": return "EXTRACT(MINUTE FROM " + args[0] + ")";
                case "Second": return "EXTRACT(SECOND FROM " + args[0] + ")";
                case "TruncateTime": return "CAST(" + args[0] + " AS DATE)";
                case "CurrentDateTime": return "SYSDATE";
                case "Abs": return "ABS(" + args[0] + ")";
                case "Round": return "ROUND(" + string.Join(", ", args) + ")";
                case "Floor": return "FLOOR(" + args[0] + ")";
                case "Ceiling": return "CEIL(" + args[0] + ")";
                case "Count":
                case "BigCount": return "COUNT(" + args[0] + ")";
                case "Sum":
                case "Min":
                case "Max":
                case "Avg": return function.Function.Name.ToUpperInvariant() + "(" + args[0] + ")";
                default:
                    throw new NotSupportedException("Function Edm." + function.Function.Name + " is not supported by the Oracle stand-in.");
            }
        }

        #endregion

        /// <summary>Points references of one variable at another name.</summary>
        private sealed class VariableRenamer : DefaultExpressionVisitor
        {
            private readonly string from;
            private readonly string to;

            public VariableRenamer(string from, string to)
            {
                this.from = from;
                this.to = to;
            }

            public override DbExpression Visit(DbVariableReferenceExpression expression)
            {
                return expression.VariableName == from ? expression.ResultType.Variable(to) : expression;
            }

            public new DbExpression VisitExpression(DbExpression expression)
            {
                return base.VisitExpression(expression);
            }
        }
    }
}

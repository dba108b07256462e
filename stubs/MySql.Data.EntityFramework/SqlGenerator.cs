// Part of the stand-in for the MySql.Data.EntityFramework package (see MySqlProviderServices.cs):
// MySQL/MariaDB SQL for the command trees that Entity Framework hands to the provider. Every value
// goes in as a parameter.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using MySql.Data.MySqlClient;

namespace MySql.Data.EntityFramework
{
    internal class SqlGenerator
    {
        /// <summary>
        /// One SELECT under construction. Nodes of a query tree add to it while the clause they
        /// need is still free; otherwise it becomes a derived table of a new one.
        /// </summary>
        class Select
        {
            public string Columns, From, Alias, Where, GroupBy, OrderBy, Limit, Offset;

            public override string ToString()
            {
                string sql = "SELECT " + (Columns ?? "*") + " FROM " + From;
                if (Where != null) sql += " WHERE " + Where;
                if (GroupBy != null) sql += " GROUP BY " + GroupBy;
                if (OrderBy != null) sql += " ORDER BY " + OrderBy;
                if (Limit != null || Offset != null) sql += " LIMIT " + (Limit ?? "18446744073709551615");
                if (Offset != null) sql += " OFFSET " + Offset;
                return sql;
            }
        }

        readonly MySqlCommand command = new MySqlCommand();
        // Variable of the tree -> alias of the table or derived table it stands for; null in DML.
        readonly Dictionary<string, string> aliases = new Dictionary<string, string>();
        int aliasCount;

        public DbCommand Generate(DbCommandTree tree)
        {
            foreach (var parameter in tree.Parameters)
                command.Parameters.Add(new MySqlParameter { ParameterName = parameter.Key, DbType = DbTypeOf(parameter.Value) });

            if (tree is DbQueryCommandTree query)
                command.CommandText = Relational(query.Query).ToString();
            else if (tree is DbInsertCommandTree insert)
                command.CommandText = Insert(insert);
            else if (tree is DbUpdateCommandTree update)
                command.CommandText = Update(update);
            else if (tree is DbDeleteCommandTree delete)
                command.CommandText = "DELETE FROM " + Target(delete.Target) + " WHERE " + Scalar(delete.Predicate);
            else
                throw new NotSupportedException(tree.GetType().Name + " is not supported.");
            return command;
        }

        #region modification

        string Target(DbExpressionBinding target)
        {
            aliases[target.VariableName] = null;
            return Table(((DbScanExpression)target.Expression).Target);
        }

        string Insert(DbInsertCommandTree tree)
        {
            string table = Target(tree.Target);
            var clauses = tree.SetClauses.Cast<DbSetClause>().ToList();
            string sql = "INSERT INTO " + table + " (" + string.Join(", ", clauses.Select(c => Scalar(c.Property))) + ") VALUES ("
                + string.Join(", ", clauses.Select(c => Scalar(c.Value))) + ")";
            if (tree.Returning == null)
                return sql;
            // The store-generated key of the new row is LAST_INSERT_ID().
            var entitySet = ((DbScanExpression)tree.Target.Expression).Target;
            var identity = entitySet.ElementType.KeyMembers.Cast<EdmProperty>()
                .Single(p => p.StoreGeneratedPattern == StoreGeneratedPattern.Identity);
            return sql + Returning(tree.Returning, table, Quote(identity.Name) + " = LAST_INSERT_ID()");
        }

        string Update(DbUpdateCommandTree tree)
        {
            string table = Target(tree.Target);
            string where = Scalar(tree.Predicate);
            string sql = "UPDATE " + table + " SET "
                + string.Join(", ", tree.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Property) + " = " + Scalar(c.Value)))
                + " WHERE " + where;
            if (tree.Returning == null)
                return sql;
            return sql + Returning(tree.Returning, table, where);
        }

        /// <summary>
        /// Reads back the store-generated values of the row just written, if one was written.
        /// </summary>
        string Returning(DbExpression returning, string table, string where)
        {
            return "; SELECT " + Columns(returning) + " FROM " + table + " WHERE ROW_COUNT() > 0 AND " + where;
        }

        #endregion

        #region queries

        /// <summary>
        /// Opens the input of a node as the source of a SELECT and names its variable. The input's
        /// own SELECT is kept when fits says the node can add to it.
        /// </summary>
        Select Input(DbExpression input, string variable, Func<Select, bool> fits)
        {
            Select select;
            if (input is DbScanExpression scan)
                select = new Select { From = Table(scan.Target) + " AS " + Quote(variable), Alias = variable };
            else
            {
                select = Relational(input);
                if (!fits(select))
                    select = new Select { From = "(" + select + ") AS " + Quote(variable), Alias = variable };
            }
            aliases[variable] = select.Alias;
            return select;
        }

        static bool Plain(Select s)
        {
            return s.Columns == null && s.GroupBy == null && s.Limit == null && s.Offset == null;
        }

        /// <summary>
        /// Only scan, filter, project, sort, skip, limit and group-by are built here. The package
        /// also translates joins, apply and set operations, which throw NotSupportedException in
        /// this stub.
        /// </summary>
        Select Relational(DbExpression e)
        {
            Select select;
            switch (e)
            {
                case DbScanExpression scan:
                    return Input(scan, "Extent" + ++aliasCount, s => true);
                case DbFilterExpression filter:
                    select = Input(filter.Input.Expression, filter.Input.VariableName, Plain);
                    string predicate = Scalar(filter.Predicate);
                    select.Where = select.Where == null ? predicate : "(" + select.Where + ") AND " + predicate;
                    return select;
                case DbProjectExpression project:
                    select = Input(project.Input.Expression, project.Input.VariableName, s => s.Columns == null && s.GroupBy == null);
                    select.Columns = Columns(project.Projection);
                    return select;
                case DbSortExpression sort:
                    select = Input(sort.Input.Expression, sort.Input.VariableName, Plain);
                    select.OrderBy = OrderBy(sort.SortOrder);
                    return select;
                case DbSkipExpression skip:
                    select = Input(skip.Input.Expression, skip.Input.VariableName, Plain);
                    select.OrderBy = OrderBy(skip.SortOrder);
                    select.Offset = Scalar(skip.Count);
                    return select;
                case DbLimitExpression limit:
                    select = Input(limit.Argument, "Limit" + ++aliasCount, s => s.Limit == null);
                    select.Limit = Scalar(limit.Limit);
                    return select;
                case DbGroupByExpression groupBy:
                    select = Input(groupBy.Input.Expression, groupBy.Input.VariableName, Plain);
                    aliases[groupBy.Input.GroupVariableName] = select.Alias;
                    // Rows are grouped after any ordering, so an ordering of the input has no effect.
                    select.OrderBy = null;
                    var members = ((RowType)((CollectionType)groupBy.ResultType.EdmType).TypeUsage.EdmType).Properties;
                    var keys = groupBy.Keys.Select(Scalar).ToList();
                    var columns = keys.Concat(groupBy.Aggregates.Select(Aggregate))
                        .Select((sql, i) => sql + " AS " + Quote(members[i].Name));
                    select.Columns = string.Join(", ", columns);
                    select.GroupBy = keys.Count == 0 ? null : string.Join(", ", keys);
                    return select;
                default:
                    throw new NotSupportedException(e.ExpressionKind + " is not supported in a query.");
            }
        }

        string Columns(DbExpression projection)
        {
            var row = (DbNewInstanceExpression)projection;
            var members = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", row.Arguments.Select((a, i) => Scalar(a) + " AS " + Quote(members[i].Name)));
        }

        string OrderBy(IEnumerable<DbSortClause> clauses)
        {
            return string.Join(", ", clauses.Select(c => Scalar(c.Expression) + (c.Ascending ? " ASC" : " DESC")));
        }

        string Aggregate(DbAggregate aggregate)
        {
            var function = (DbFunctionAggregate)aggregate;
            string name = function.Function.Name == "BigCount" ? "COUNT" : function.Function.Name.ToUpperInvariant();
            return name + "(" + (function.Distinct ? "DISTINCT " : "") + Scalar(function.Arguments[0]) + ")";
        }

        #endregion

        #region scalar expressions

        string Scalar(DbExpression e)
        {
            switch (e)
            {
                case DbConstantExpression constant:
                    return Parameter(constant.Value, DbTypeOf(constant.ResultType));
                case DbNullExpression _:
                    return "NULL";
                case DbParameterReferenceExpression parameter:
                    return "@" + parameter.ParameterName;
                case DbPropertyExpression property:
                    string alias = aliases[((DbVariableReferenceExpression)property.Instance).VariableName];
                    return (alias == null ? "" : Quote(alias) + ".") + Quote(property.Property.Name);
                case DbComparisonExpression comparison:
                    return Binary(comparison, Operators[e.ExpressionKind]);
                case DbAndExpression and:
                    return Binary(and, "AND");
                case DbOrExpression or:
                    return Binary(or, "OR");
                case DbNotExpression not:
                    return "(NOT " + Scalar(not.Argument) + ")";
                case DbIsNullExpression isNull:
                    return "(" + Scalar(isNull.Argument) + " IS NULL)";
                case DbArithmeticExpression arithmetic:
                    if (e.ExpressionKind == DbExpressionKind.UnaryMinus)
                        return "(-" + Scalar(arithmetic.Arguments[0]) + ")";
                    return "(" + Scalar(arithmetic.Arguments[0]) + " " + Operators[e.ExpressionKind] + " " + Scalar(arithmetic.Arguments[1]) + ")";
                case DbCaseExpression @case:
                    string sql = "CASE";
                    for (int i = 0; i < @case.When.Count; i++)
                        sql += " WHEN " + Scalar(@case.When[i]) + " THEN " + Scalar(@case.Then[i]);
                    return sql + " ELSE " + Scalar(@case.Else) + " END";
                case DbCastExpression cast:
                    return "CAST(" + Scalar(cast.Argument) + " AS " + CastType(cast.ResultType) + ")";
                // Of the canonical Edm functions only Length and Substring are translated. The
                // package maps many more, such as ToUpper and Trim, and this stub throws for them.
                case DbFunctionExpression function when function.Function.NamespaceName == "Edm":
                    var arguments = function.Arguments.Select(Scalar).ToList();
                    switch (function.Function.Name)
                    {
                        case "Length": return "CHAR_LENGTH(" + arguments[0] + ")";
                        case "Substring": return "SUBSTRING(" + string.Join(", ", arguments) + ")";
                    }
                    break;
            }
            throw new NotSupportedException(e.ExpressionKind + " is not supported.");
        }

        static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, "=" }, { DbExpressionKind.NotEquals, "<>" },
            { DbExpressionKind.LessThan, "<" }, { DbExpressionKind.LessThanOrEquals, "<=" },
            { DbExpressionKind.GreaterThan, ">" }, { DbExpressionKind.GreaterThanOrEquals, ">=" },
            { DbExpressionKind.Plus, "+" }, { DbExpressionKind.Minus, "-" }, { DbExpressionKind.Multiply, "*" },
            { DbExpressionKind.Divide, "/" }, { DbExpressionKind.Modulo, "%" },
        };

        string Binary(DbBinaryExpression e, string op)
        {
            return "(" + Scalar(e.Left) + " " + op + " " + Scalar(e.Right) + ")";
        }

        string Parameter(object value, DbType type)
        {
            var parameter = new MySqlParameter { ParameterName = "@p" + command.Parameters.Count, DbType = type, Value = value };
            command.Parameters.Add(parameter);
            return parameter.ParameterName;
        }

        static string CastType(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean:
                case PrimitiveTypeKind.Int32:
                case PrimitiveTypeKind.Int64: return "SIGNED";
                case PrimitiveTypeKind.Byte: return "UNSIGNED";
                case PrimitiveTypeKind.Single:
                case PrimitiveTypeKind.Double: return "DOUBLE";
                case PrimitiveTypeKind.Decimal: return "DECIMAL(65, 30)";
                case PrimitiveTypeKind.DateTime: return "DATETIME";
                case PrimitiveTypeKind.String: return "CHAR";
            }
            throw new NotSupportedException("No cast to " + type.EdmType.Name + ".");
        }

        static DbType DbTypeOf(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Byte: return DbType.Byte;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.Single: return DbType.Single;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.String: return DbType.String;
            }
            throw new NotSupportedException("No parameter of type " + type.EdmType.Name + ".");
        }

        static string Table(EntitySetBase set)
        {
            return Quote(((EntitySet)set).Table ?? set.Name);
        }

        static string Quote(string name)
        {
            return "`" + name.Replace("`", "``") + "`";
        }

        #endregion
    }
}

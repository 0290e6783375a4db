// Stand-in for the MySQL provider of System.Data.Entity (EF4): SQL for MySQL/MariaDB from EF4's command trees.
// A relational node is kept as one open SELECT (FROM, WHERE, GROUP BY, ORDER BY, LIMIT) for as long as the next node
// can be added to it; otherwise that SELECT becomes a derived table. Correlated subqueries (EXISTS, scalar subqueries)
// therefore reference the outer row from their own SELECT, since MariaDB's derived tables cannot. Each row value
// (an entity, a projected row, a join's row of rows) is a tree of SQL expressions, flattened to aliases in SELECT lists.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;

namespace MySql.Data.Entity
{
    internal sealed class SqlGenerator
    {
        public readonly List<MySqlParameter> Parameters = new List<MySqlParameter>();
        public Type[] ColumnTypes = new Type[0];
        private readonly Dictionary<string, Val> vars = new Dictionary<string, Val>();
        private int aliases;
        private bool constantsAsParameters;

        private abstract class Val { }

        private sealed class Leaf : Val
        {
            public readonly string Sql; public readonly bool IsColumn;
            public Leaf(string sql, bool isColumn) { Sql = sql; IsColumn = isColumn; }
        }

        private sealed class RowVal : Val
        {
            public readonly List<KeyValuePair<string, Val>> Members = new List<KeyValuePair<string, Val>>();
            public Val this[string name] => Members.First(m => m.Key == name).Value;
            public IEnumerable<Leaf> Leaves() => Members.SelectMany(m => m.Value is RowVal r ? r.Leaves() : new[] { (Leaf)m.Value });
        }

        private sealed class Sel
        {
            public string From;
            public Val Row;
            public List<string> Where = new List<string>();
            public List<string> GroupBy;
            public List<KeyValuePair<string, bool>> OrderBy = new List<KeyValuePair<string, bool>>();
            public string Limit, Offset;
            public bool Distinct;
            public bool Flat => GroupBy == null && !Distinct && Limit == null && Offset == null;
        }

        public string Generate(DbCommandTree tree)
        {
            foreach (var p in tree.Parameters)
                Parameters.Add(new MySqlParameter { ParameterName = p.Key, DbType = DbTypeOf(p.Value) }); // EF copies values by this bare name
            switch (tree)
            {
                case DbQueryCommandTree q:
                    ColumnTypes = ClrTypes(((CollectionType)q.Query.ResultType.EdmType).TypeUsage).ToArray();
                    return Render(Build(q.Query), out _, true, null);
                case DbInsertCommandTree i:
                    constantsAsParameters = true;
                    return Insert(i);
                case DbUpdateCommandTree u:
                    constantsAsParameters = true;
                    return Update(u);
                case DbDeleteCommandTree d:
                    constantsAsParameters = true;
                    return "DELETE FROM " + Target(d.Target) + " WHERE " + Sql(d.Predicate);
                default:
                    throw new NotSupportedException("The MySQL provider stand-in does not run " + tree.GetType().Name + ".");
            }
        }

        // ---- DML ----

        private string Target(DbExpressionBinding target)
        {
            var set = ((DbScanExpression)target.Expression).Target;
            var row = new RowVal();
            foreach (var p in Properties(set.ElementType)) row.Members.Add(new KeyValuePair<string, Val>(p.Name, new Leaf(Q(p.Name), true)));
            vars[target.VariableName] = row;
            return TableOf(set);
        }

        private string Insert(DbInsertCommandTree tree)
        {
            string table = Target(tree.Target);
            var values = tree.SetClauses.Cast<DbSetClause>().ToDictionary(c => ((DbPropertyExpression)c.Property).Property.Name, c => Sql(c.Value));
            var sql = new StringBuilder("INSERT INTO " + table + " (" + string.Join(", ", values.Keys.Select(Q)) + ") VALUES (" + string.Join(", ", values.Values) + ")");
            if (tree.Returning != null)
            {
                var keys = ((DbScanExpression)tree.Target.Expression).Target.ElementType.KeyMembers
                    .Select(k => Q(k.Name) + " = " + (values.TryGetValue(k.Name, out var v) ? v : "LAST_INSERT_ID()"));
                sql.Append(";\n").Append(Returning(tree.Returning, table, string.Join(" AND ", keys)));
            }
            return sql.ToString();
        }

        private string Update(DbUpdateCommandTree tree)
        {
            string table = Target(tree.Target);
            var sets = tree.SetClauses.Cast<DbSetClause>().Select(c => Q(((DbPropertyExpression)c.Property).Property.Name) + " = " + Sql(c.Value)).ToList();
            if (sets.Count == 0)
            {
                string key = Q(((DbScanExpression)tree.Target.Expression).Target.ElementType.KeyMembers[0].Name);
                sets.Add(key + " = " + key);
            }
            string where = Sql(tree.Predicate);
            string sql = "UPDATE " + table + " SET " + string.Join(", ", sets) + " WHERE " + where;
            return tree.Returning == null ? sql : sql + ";\n" + Returning(tree.Returning, table, where);
        }

        private string Returning(DbExpression returning, string table, string where)
        {
            var row = (RowVal)Value(returning);
            ColumnTypes = ClrTypes(returning.ResultType).ToArray();
            return "SELECT " + string.Join(", ", row.Members.Select(m => ((Leaf)m.Value).Sql + " AS " + Q(m.Key))) +
                   " FROM " + table + " WHERE " + where + " AND ROW_COUNT() > 0";
        }

        // ---- relational nodes ----

        private Sel Build(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                {
                    var set = ((DbScanExpression)e).Target;
                    string t = NewAlias();
                    var row = new RowVal();
                    foreach (var p in Properties(set.ElementType)) row.Members.Add(new KeyValuePair<string, Val>(p.Name, new Leaf(Q(t) + "." + Q(p.Name), true)));
                    return new Sel { From = TableOf(set) + " AS " + Q(t), Row = row };
                }
                case DbExpressionKind.Filter:
                {
                    var f = (DbFilterExpression)e;
                    var s = Build(f.Input.Expression);
                    if (!s.Flat) s = Wrap(s);
                    s.Where.Add(Bound(f.Input.VariableName, s.Row, () => Sql(f.Predicate)));
                    return s;
                }
                case DbExpressionKind.Project:
                {
                    var p = (DbProjectExpression)e;
                    var s = Build(p.Input.Expression);
                    if (s.Distinct) s = Wrap(s);
                    s.Row = Bound(p.Input.VariableName, s.Row, () => Value(p.Projection));
                    return s;
                }
                case DbExpressionKind.Sort:
                {
                    var o = (DbSortExpression)e;
                    var s = Build(o.Input.Expression);
                    if (s.Distinct || s.Limit != null || s.Offset != null) s = Wrap(s);
                    s.OrderBy = Bound(o.Input.VariableName, s.Row, () => Keys(o.SortOrder));
                    return s;
                }
                case DbExpressionKind.Skip:
                {
                    var k = (DbSkipExpression)e;
                    var s = Build(k.Input.Expression);
                    if (s.Distinct || s.Limit != null || s.Offset != null) s = Wrap(s);
                    s.OrderBy = Bound(k.Input.VariableName, s.Row, () => Keys(k.SortOrder));
                    s.Offset = Sql(k.Count);
                    return s;
                }
                case DbExpressionKind.Limit:
                {
                    var l = (DbLimitExpression)e;
                    if (l.WithTies) throw new NotSupportedException("TOP ... WITH TIES is not supported by the MySQL provider stand-in.");
                    var s = Build(l.Argument);
                    if (s.Limit != null) s = Wrap(s);
                    s.Limit = Sql(l.Limit);
                    return s;
                }
                case DbExpressionKind.Distinct:
                {
                    var s = Build(((DbDistinctExpression)e).Argument);
                    if (s.Limit != null || s.Offset != null) s = Wrap(s);
                    s.Distinct = true;
                    s.OrderBy.Clear();
                    return s;
                }
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                case DbExpressionKind.FullOuterJoin:
                    return Join((DbJoinExpression)e);
                case DbExpressionKind.CrossJoin:
                {
                    var c = (DbCrossJoinExpression)e;
                    var sides = c.Inputs.Select(i => { var s = Build(i.Expression); return s.Flat ? s : Wrap(s); }).ToList();
                    var row = new RowVal();
                    for (int i = 0; i < sides.Count; i++) row.Members.Add(new KeyValuePair<string, Val>(c.Inputs[i].VariableName, sides[i].Row));
                    return new Sel { From = "(" + string.Join(" CROSS JOIN ", sides.Select(s => s.From)) + ")", Row = row, Where = sides.SelectMany(s => s.Where).ToList() };
                }
                case DbExpressionKind.CrossApply:
                case DbExpressionKind.OuterApply:
                    throw new NotSupportedException("MariaDB has no LATERAL join, so this query (CROSS/OUTER APPLY) cannot run on the MySQL provider stand-in.");
                case DbExpressionKind.UnionAll:
                {
                    // e.g. the plan compiler's union of the rows of a nested collection
                    var b = (DbBinaryExpression)e;
                    string op = " UNION ALL ";
                    string left = Render(Build(b.Left), out var shape, false, null);
                    string right = Render(Build(b.Right), out _, false, null);
                    string t = NewAlias();
                    return new Sel { From = "((" + left + ")" + op + "(" + right + ")) AS " + Q(t), Row = Qualify(shape, t) };
                }
                case DbExpressionKind.NewInstance:
                {
                    // A collection constructor, e.g. the single-row table the plan compiler joins aggregates to.
                    Val shape = new Leaf("C", true);
                    var rows = new List<string>();
                    foreach (var a in ((DbNewInstanceExpression)e).Arguments) rows.Add(Render(new Sel { Row = Value(a) }, out shape, false, null));
                    if (rows.Count == 0) rows.Add("SELECT NULL AS `C` FROM DUAL WHERE 1 = 0");
                    string t = NewAlias();
                    return new Sel { From = "(" + string.Join(" UNION ALL ", rows) + ") AS " + Q(t), Row = Qualify(shape, t) };
                }
                default:
                    throw new NotSupportedException("The MySQL provider stand-in does not translate a " + e.ExpressionKind + " of rows.");
            }
        }

        private Sel GroupBy(DbGroupByExpression g)
        {
            var s = Build(g.Input.Expression);
            if (!s.Flat) s = Wrap(s);
            s.OrderBy.Clear();
            var saved = Save(g.Input.VariableName, g.Input.GroupVariableName);
            vars[g.Input.VariableName] = s.Row;
            vars[g.Input.GroupVariableName] = s.Row;
            var names = ((RowType)((CollectionType)g.ResultType.EdmType).TypeUsage.EdmType).Properties;
            var row = new RowVal();
            s.GroupBy = new List<string>();
            int i = 0;
            foreach (var k in g.Keys)
            {
                string key = Sql(k);
                s.GroupBy.Add(key);
                row.Members.Add(new KeyValuePair<string, Val>(names[i++].Name, new Leaf(key, false)));
            }
            foreach (var a in g.Aggregates)
                row.Members.Add(new KeyValuePair<string, Val>(names[i++].Name, new Leaf(Aggregate(a), false)));
            Restore(saved);
            s.Row = row;
            return s;
        }

        private string Aggregate(DbAggregate a)
        {
            if (!(a is DbFunctionAggregate f)) throw new NotSupportedException("The MySQL provider stand-in does not translate a " + a.GetType().Name + ".");
            string arg = (f.Distinct ? "DISTINCT " : "") + Sql(f.Arguments[0]);
            switch (f.Function.Name)
            {
                case "Count": case "BigCount": return "COUNT(" + arg + ")";
                case "Sum": return "SUM(" + arg + ")";
                case "Min": return "MIN(" + arg + ")";
                case "Max": return "MAX(" + arg + ")";
                case "Avg": return "AVG(" + arg + ")";
                default: throw new NotSupportedException("The MySQL provider stand-in does not translate the aggregate " + f.Function.Name + ".");
            }
        }

        private Sel Join(DbJoinExpression j)
        {
            if (j.ExpressionKind == DbExpressionKind.FullOuterJoin)
                throw new NotSupportedException("MariaDB has no FULL OUTER JOIN, so this query cannot run on the MySQL provider stand-in.");
            bool outer = j.ExpressionKind == DbExpressionKind.LeftOuterJoin;
            var l = Build(j.Left.Expression);
            if (!l.Flat) l = Wrap(l);
            var r = Build(j.Right.Expression);
            // The right side of an outer join must give NULLs when nothing matches, so it may hold columns only.
            if (!r.Flat || (outer && !AllColumns(r.Row))) r = Wrap(r);
            var saved = Save(j.Left.VariableName, j.Right.VariableName);
            vars[j.Left.VariableName] = l.Row;
            vars[j.Right.VariableName] = r.Row;
            var on = new List<string> { Sql(j.JoinCondition) };
            Restore(saved);
            var where = new List<string>(l.Where);
            if (outer) on.AddRange(r.Where); else where.AddRange(r.Where);
            var row = new RowVal();
            row.Members.Add(new KeyValuePair<string, Val>(j.Left.VariableName, l.Row));
            row.Members.Add(new KeyValuePair<string, Val>(j.Right.VariableName, r.Row));
            return new Sel
            {
                From = "(" + l.From + (outer ? " LEFT OUTER JOIN " : " INNER JOIN ") + r.From + " ON " + string.Join(" AND ", on) + ")",
                Row = row,
                Where = where
            };
        }

        private static bool AllColumns(Val v) => v is Leaf leaf ? leaf.IsColumn : ((RowVal)v).Leaves().All(x => x.IsColumn);

        private List<KeyValuePair<string, bool>> Keys(IList<DbSortClause> keys) =>
            keys.Select(k => new KeyValuePair<string, bool>(Sql(k.Expression), !k.Ascending)).ToList();

        /// <summary>Turns an open SELECT into a derived table; its ordering, if any, goes on in hidden columns.</summary>
        private Sel Wrap(Sel s)
        {
            var hidden = new List<KeyValuePair<string, bool>>();
            string sql = Render(s, out var shape, false, hidden);
            string t = NewAlias();
            return new Sel
            {
                From = "(" + sql + ") AS " + Q(t),
                Row = Qualify(shape, t),
                OrderBy = hidden.Select(h => new KeyValuePair<string, bool>(Q(t) + "." + Q(h.Key), h.Value)).ToList()
            };
        }

        private string Render(Sel s, out Val shape, bool top, List<KeyValuePair<string, bool>> hidden)
        {
            var columns = new List<string>();
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            shape = Flatten(s.Row, "C", columns, used);
            if (hidden != null)
                foreach (var o in s.OrderBy)
                {
                    string alias = Unique("O", used);
                    columns.Add(o.Key + " AS " + Q(alias));
                    hidden.Add(new KeyValuePair<string, bool>(alias, o.Value));
                }
            if (columns.Count == 0) columns.Add("1 AS " + Q(Unique("C", used)));
            var sql = new StringBuilder("SELECT ");
            if (s.Distinct) sql.Append("DISTINCT ");
            sql.Append(string.Join(", ", columns));
            if (s.From != null) sql.Append(" FROM ").Append(s.From);
            if (s.Where.Count > 0) sql.Append(" WHERE ").Append(string.Join(" AND ", s.Where));
            if (s.GroupBy != null && s.GroupBy.Count > 0) sql.Append(" GROUP BY ").Append(string.Join(", ", s.GroupBy));
            if (s.OrderBy.Count > 0 && (top || s.Limit != null || s.Offset != null))
                sql.Append(" ORDER BY ").Append(string.Join(", ", s.OrderBy.Select(o => o.Key + (o.Value ? " DESC" : " ASC"))));
            if (s.Limit != null) sql.Append(" LIMIT ").Append(s.Limit);
            else if (s.Offset != null) sql.Append(" LIMIT 18446744073709551615");
            if (s.Offset != null) sql.Append(" OFFSET ").Append(s.Offset);
            return sql.ToString();
        }

        private static Val Flatten(Val v, string name, List<string> columns, HashSet<string> used)
        {
            if (v is Leaf leaf)
            {
                string alias = Unique(name, used);
                columns.Add(leaf.Sql + " AS " + Q(alias));
                return new Leaf(alias, true);
            }
            var row = new RowVal();
            foreach (var m in ((RowVal)v).Members) row.Members.Add(new KeyValuePair<string, Val>(m.Key, Flatten(m.Value, m.Key, columns, used)));
            return row;
        }

        private static Val Qualify(Val shape, string table)
        {
            if (shape is Leaf leaf) return new Leaf(Q(table) + "." + Q(leaf.Sql), true);
            var row = new RowVal();
            foreach (var m in ((RowVal)shape).Members) row.Members.Add(new KeyValuePair<string, Val>(m.Key, Qualify(m.Value, table)));
            return row;
        }

        private static string Unique(string name, HashSet<string> used)
        {
            if (name.Length > 50) name = name.Substring(0, 50);
            string alias = name;
            for (int i = 1; !used.Add(alias); i++) alias = name + "_" + i;
            return alias;
        }

        private string NewAlias() => "t" + (++aliases);

        private T Bound<T>(string name, Val row, Func<T> translate)
        {
            var saved = Save(name);
            vars[name] = row;
            try { return translate(); } finally { Restore(saved); }
        }

        private List<KeyValuePair<string, Val>> Save(params string[] names) =>
            names.Select(n => new KeyValuePair<string, Val>(n, vars.TryGetValue(n, out var v) ? v : null)).ToList();

        private void Restore(List<KeyValuePair<string, Val>> saved)
        {
            foreach (var s in saved) if (s.Value == null) vars.Remove(s.Key); else vars[s.Key] = s.Value;
        }

        // ---- scalar expressions ----

        private Val Value(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.VariableReference:
                    return vars[((DbVariableReferenceExpression)e).VariableName];
                case DbExpressionKind.Property:
                {
                    var p = (DbPropertyExpression)e;
                    var instance = Value(p.Instance) as RowVal;
                    if (instance == null) throw new NotSupportedException("The MySQL provider stand-in cannot take property " + p.Property.Name + " of a scalar.");
                    return instance[p.Property.Name];
                }
                case DbExpressionKind.NewInstance when e.ResultType.EdmType is RowType rowType:
                {
                    var n = (DbNewInstanceExpression)e;
                    var row = new RowVal();
                    for (int i = 0; i < n.Arguments.Count; i++) row.Members.Add(new KeyValuePair<string, Val>(rowType.Properties[i].Name, Value(n.Arguments[i])));
                    return row;
                }
                default:
                    return new Leaf(Scalar(e), false);
            }
        }

        private string Sql(DbExpression e)
        {
            var v = Value(e);
            if (v is Leaf leaf) return leaf.Sql;
            throw new NotSupportedException("The MySQL provider stand-in cannot use a row as a single value.");
        }

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                {
                    var c = (DbConstantExpression)e;
                    if (!constantsAsParameters) return Literal(c.Value);
                    var p = new MySqlParameter { ParameterName = "p" + Parameters.Count, DbType = DbTypeOf(c.ResultType), Value = c.Value };
                    Parameters.Add(p);
                    return "@" + p.ParameterName;
                }
                case DbExpressionKind.Null: return "NULL";
                case DbExpressionKind.ParameterReference: return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Equals: return Binary(e, " = ");
                case DbExpressionKind.NotEquals: return Binary(e, " <> ");
                case DbExpressionKind.LessThan: return Binary(e, " < ");
                case DbExpressionKind.LessThanOrEquals: return Binary(e, " <= ");
                case DbExpressionKind.GreaterThan: return Binary(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals: return Binary(e, " >= ");
                case DbExpressionKind.And: return Binary(e, " AND ");
                case DbExpressionKind.Or: return Binary(e, " OR ");
                case DbExpressionKind.Not: return "(NOT " + Sql(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                {
                    var v = Value(((DbIsNullExpression)e).Argument);
                    var leaves = v is Leaf leaf ? new[] { leaf } : ((RowVal)v).Leaves().ToArray();
                    return "(" + string.Join(" AND ", leaves.Select(x => x.Sql + " IS NULL")) + ")";
                }
                case DbExpressionKind.Like:
                {
                    var l = (DbLikeExpression)e;
                    return "(" + Sql(l.Argument) + " LIKE " + Sql(l.Pattern) + (l.Escape.ExpressionKind == DbExpressionKind.Null ? "" : " ESCAPE " + Sql(l.Escape)) + ")";
                }
                case DbExpressionKind.Plus: return Arithmetic(e, " + ");
                case DbExpressionKind.Minus: return Arithmetic(e, " - ");
                case DbExpressionKind.Multiply: return Arithmetic(e, " * ");
                case DbExpressionKind.Divide: return Arithmetic(e, IsIntegral(e.ResultType) ? " DIV " : " / ");
                case DbExpressionKind.Modulo: return Arithmetic(e, " % ");
                case DbExpressionKind.UnaryMinus: return "(-" + Sql(((DbArithmeticExpression)e).Arguments[0]) + ")";
                case DbExpressionKind.Case:
                {
                    var c = (DbCaseExpression)e;
                    var sql = new StringBuilder("(CASE");
                    for (int i = 0; i < c.When.Count; i++) sql.Append(" WHEN ").Append(Sql(c.When[i])).Append(" THEN ").Append(Sql(c.Then[i]));
                    return sql.Append(" ELSE ").Append(Sql(c.Else)).Append(" END)").ToString();
                }
                case DbExpressionKind.Cast: return Cast(Sql(((DbCastExpression)e).Argument), e.ResultType);
                case DbExpressionKind.Function: return Function((DbFunctionExpression)e);
                case DbExpressionKind.Element:
                {
                    var s = Build(((DbElementExpression)e).Argument);
                    if (s.Limit != null) s = Wrap(s);
                    s.Limit = "1";
                    return "(" + Render(s, out _, true, null) + ")";
                }
                case DbExpressionKind.IsEmpty:
                    return "(NOT EXISTS (" + Render(Build(((DbIsEmptyExpression)e).Argument), out _, false, null) + "))";
                default:
                    throw new NotSupportedException("The MySQL provider stand-in does not translate a " + e.ExpressionKind + " expression.");
            }
        }

        private string Binary(DbExpression e, string op)
        {
            var b = (DbBinaryExpression)e;
            return "(" + Sql(b.Left) + op + Sql(b.Right) + ")";
        }

        private string Arithmetic(DbExpression e, string op)
        {
            var a = ((DbArithmeticExpression)e).Arguments;
            return "(" + Sql(a[0]) + op + Sql(a[1]) + ")";
        }

        private static bool IsIntegral(TypeUsage t)
        {
            var k = ((PrimitiveType)t.EdmType).PrimitiveTypeKind;
            return k == PrimitiveTypeKind.Byte || k == PrimitiveTypeKind.SByte || k == PrimitiveTypeKind.Int16 || k == PrimitiveTypeKind.Int32 || k == PrimitiveTypeKind.Int64;
        }

        private static string Cast(string arg, TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return "(" + arg + " <> 0)";
                case PrimitiveTypeKind.Byte: return "CAST(" + arg + " AS UNSIGNED)";
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16:
                case PrimitiveTypeKind.Int32:
                case PrimitiveTypeKind.Int64: return "CAST(" + arg + " AS SIGNED)";
                case PrimitiveTypeKind.Decimal:
                    Facet p, s;
                    if (type.Facets.TryGetValue("Precision", false, out p) && p.Value != null && !p.IsUnbounded && type.Facets.TryGetValue("Scale", false, out s) && s.Value != null && !s.IsUnbounded)
                        return "CAST(" + arg + " AS DECIMAL(" + p.Value + ", " + s.Value + "))";
                    return "CAST(" + arg + " AS DECIMAL(65, 30))";
                case PrimitiveTypeKind.Double:
                case PrimitiveTypeKind.Single: return "CAST(" + arg + " AS DOUBLE)";
                case PrimitiveTypeKind.String: return "CAST(" + arg + " AS CHAR)";
                case PrimitiveTypeKind.DateTime: return "CAST(" + arg + " AS DATETIME)";
                case PrimitiveTypeKind.Time: return "CAST(" + arg + " AS TIME)";
                case PrimitiveTypeKind.Binary: return "CAST(" + arg + " AS BINARY)";
                default: return arg;
            }
        }

        private string Function(DbFunctionExpression f)
        {
            var a = f.Arguments.Select(Sql).ToArray();
            string args = string.Join(", ", a);
            if (f.Function.NamespaceName != "Edm") return f.Function.Name + "(" + args + ")";
            switch (f.Function.Name)
            {
                case "ToUpper": return "UPPER(" + args + ")";
                case "ToLower": return "LOWER(" + args + ")";
                case "Trim": return "TRIM(" + args + ")";
                case "LTrim": return "LTRIM(" + args + ")";
                case "RTrim": return "RTRIM(" + args + ")";
                case "Length": return "CHAR_LENGTH(" + args + ")";
                case "Substring": return "SUBSTRING(" + args + ")";
                case "IndexOf": return "LOCATE(" + args + ")";
                case "Concat": return "CONCAT(" + args + ")";
                case "Left": return "LEFT(" + args + ")";
                case "Right": return "RIGHT(" + args + ")";
                case "Replace": return "REPLACE(" + args + ")";
                case "Contains": return "(LOCATE(" + a[1] + ", " + a[0] + ") > 0)";
                case "StartsWith": return "(LEFT(" + a[0] + ", CHAR_LENGTH(" + a[1] + ")) = " + a[1] + ")";
                case "EndsWith": return "(RIGHT(" + a[0] + ", CHAR_LENGTH(" + a[1] + ")) = " + a[1] + ")";
                case "Year": case "Month": case "Day": case "Hour": case "Minute": case "Second": case "DayOfYear":
                    return f.Function.Name.ToUpperInvariant() + "(" + args + ")";
                case "Millisecond": return "(MICROSECOND(" + args + ") DIV 1000)";
                case "TruncateTime": return "CAST(DATE(" + args + ") AS DATETIME)";
                case "CurrentDateTime": return "NOW()";
                case "CurrentUtcDateTime": return "UTC_TIMESTAMP()";
                case "AddYears": return Add(a, "YEAR");
                case "AddMonths": return Add(a, "MONTH");
                case "AddDays": return Add(a, "DAY");
                case "AddHours": return Add(a, "HOUR");
                case "AddMinutes": return Add(a, "MINUTE");
                case "AddSeconds": return Add(a, "SECOND");
                case "AddMilliseconds": return "DATE_ADD(" + a[0] + ", INTERVAL (" + a[1] + ") * 1000 MICROSECOND)";
                case "DiffYears": return "(YEAR(" + a[1] + ") - YEAR(" + a[0] + "))";
                case "DiffMonths": return "((YEAR(" + a[1] + ") * 12 + MONTH(" + a[1] + ")) - (YEAR(" + a[0] + ") * 12 + MONTH(" + a[0] + ")))";
                case "DiffDays": return "DATEDIFF(" + a[1] + ", " + a[0] + ")";
                case "DiffHours": return "TIMESTAMPDIFF(HOUR, " + args + ")";
                case "DiffMinutes": return "TIMESTAMPDIFF(MINUTE, " + args + ")";
                case "DiffSeconds": return "TIMESTAMPDIFF(SECOND, " + args + ")";
                case "Abs": return "ABS(" + args + ")";
                case "Round": return "ROUND(" + args + ")";
                case "Floor": return "FLOOR(" + args + ")";
                case "Ceiling": return "CEILING(" + args + ")";
                case "Truncate": return "TRUNCATE(" + args + ")";
                case "Power": return "POW(" + args + ")";
                default: throw new NotSupportedException("The MySQL provider stand-in does not translate the function Edm." + f.Function.Name + ".");
            }
        }

        private static string Add(string[] a, string unit) => "DATE_ADD(" + a[0] + ", INTERVAL " + a[1] + " " + unit + ")";

        private static string Literal(object v)
        {
            switch (v)
            {
                case null: return "NULL";
                case bool b: return b ? "1" : "0";
                case string s: return "'" + s.Replace("\\", "\\\\").Replace("'", "''") + "'";
                case DateTime d: return "'" + d.ToString(d.Ticks % TimeSpan.TicksPerSecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'";
                case TimeSpan t: return "'" + (t < TimeSpan.Zero ? "-" : "") + ((long)Math.Abs(t.TotalHours)).ToString(CultureInfo.InvariantCulture) + t.ToString("\\:mm\\:ss", CultureInfo.InvariantCulture) + "'";
                case byte[] bytes: return "X'" + string.Concat(bytes.Select(x => x.ToString("X2"))) + "'";
                case Guid g: return "'" + g + "'";
                case double d: return d.ToString("R", CultureInfo.InvariantCulture);
                case float f: return f.ToString("R", CultureInfo.InvariantCulture);
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        // ---- metadata ----

        private static string Q(string name) => "`" + name.Replace("`", "``") + "`";

        private static string TableOf(EntitySetBase set)
        {
            MetadataProperty p;
            if (set.MetadataProperties.TryGetValue("DefiningQuery", false, out p) && p.Value != null) return "(" + p.Value + ")";
            if (set.MetadataProperties.TryGetValue("Table", false, out p) && p.Value != null) return Q((string)p.Value);
            return Q(set.Name);
        }

        private static IEnumerable<EdmProperty> Properties(EdmType type) => ((StructuralType)type).Members.OfType<EdmProperty>();

        private static IEnumerable<Type> ClrTypes(TypeUsage t)
        {
            if (t.EdmType is PrimitiveType p) return new[] { p.ClrEquivalentType };
            return Properties(t.EdmType).SelectMany(m => ClrTypes(m.TypeUsage));
        }

        private static DbType DbTypeOf(TypeUsage t)
        {
            switch (((PrimitiveType)t.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Byte: return DbType.Byte;
                case PrimitiveTypeKind.SByte: return DbType.SByte;
                case PrimitiveTypeKind.Int16: return DbType.Int16;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.Single: return DbType.Single;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.Time: return DbType.Time;
                case PrimitiveTypeKind.Guid: return DbType.Guid;
                default: return DbType.String;
            }
        }
    }
}

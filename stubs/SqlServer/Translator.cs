// Part of the SQL Server stand-in (see Program.cs): turns T-SQL queries, expressions and data changes,
// as parsed by ScriptDom, into SQLite SQL, and works out the T-SQL type of every result column.
using System.Globalization;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

/// <summary>
/// Translates T-SQL queries, conditions, expressions and INSERT, UPDATE and DELETE from ScriptDom
/// trees into SQLite text, and gives each piece a SqlType. For a SELECT, Specification has Table
/// register every FROM source in a QueryScope; Scalar and Bool then look names up there, moving
/// outward through Outer for subqueries. Each T-SQL variable or global becomes a :pN placeholder
/// added to Parameters, and a repeated name reuses its placeholder. Many built-ins turn into calls
/// to tsql_-prefixed functions, and CAST and CONVERT turn into tsql_convert.
/// </summary>
sealed record Column(string Name, SqlType Type);

/// <summary>A table as a query sees it: its T-SQL name (or alias), its SQLite alias and columns.</summary>
sealed class Source
{
    public string Name;
    public string Alias;
    public List<Column> Columns;
    public Column Find(string name) => Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
}

sealed class QueryScope
{
    public readonly List<Source> Sources = new();
    public QueryScope Outer;
    public List<Column> Output;
}

readonly record struct Sql(string Text, SqlType Type);

/// <summary>A translated query: its SQLite text, its result columns and, for SELECT @v = ..., the variables.</summary>
sealed record Query(string Text, List<Column> Columns, List<string> AssignTo);

sealed class Translator
{
    readonly Engine engine;
    readonly ExecScope exec;
    readonly Dictionary<string, string> placeholders = new(StringComparer.OrdinalIgnoreCase);
    public readonly List<KeyValuePair<string, object>> Parameters = new();

    public Translator(Engine engine, ExecScope exec)
    {
        this.engine = engine;
        this.exec = exec;
    }

    public static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

    static string Literal(string text) => "'" + text.Replace("'", "''") + "'";

    static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

    string Bind(string key, object value)
    {
        if (!placeholders.TryGetValue(key, out string ph))
        {
            ph = ":p" + placeholders.Count;
            placeholders[key] = ph;
            Parameters.Add(new(ph, value));
        }
        return ph;
    }

    // ---------------------------------------------------------------- queries

    public Query Translate(QueryExpression q, QueryScope outer = null)
    {
        switch (q)
        {
            case QuerySpecification spec:
                return Specification(spec, outer);
            case QueryParenthesisExpression paren:
            {
                Query inner = Translate(paren.QueryExpression, outer);
                return paren.OrderByClause == null ? inner : Wrap(inner, paren.OrderByClause, outer);
            }
            case BinaryQueryExpression bin:
            {
                Query first = Translate(bin.FirstQueryExpression, outer), second = Translate(bin.SecondQueryExpression, outer);
                string op = bin.BinaryQueryExpressionType switch
                {
                    BinaryQueryExpressionType.Union => bin.All ? "UNION ALL" : "UNION",
                    BinaryQueryExpressionType.Except => "EXCEPT",
                    _ => "INTERSECT",
                };
                // Result columns, types included, come only from the first query, while SQL Server
                // picks each union column's type by precedence across both inputs.
                Query union = new($"SELECT * FROM ({first.Text}) {op} SELECT * FROM ({second.Text})", first.Columns, null);
                return bin.OrderByClause == null ? union : Wrap(union, bin.OrderByClause, outer);
            }
            default:
                throw new SqlError(102, "Incorrect syntax: this query form is not supported by the stand-in.");
        }
    }

    Query Wrap(Query inner, OrderByClause order, QueryScope outer)
    {
        QueryScope scope = new() { Outer = outer };
        scope.Sources.Add(new Source { Name = "__q", Alias = "__q", Columns = inner.Columns });
        scope.Output = inner.Columns;
        return new Query($"SELECT * FROM ({inner.Text}) AS \"__q\"{OrderBy(order, scope)}", inner.Columns, null);
    }

    Query Specification(QuerySpecification spec, QueryScope outer)
    {
        QueryScope scope = new() { Outer = outer };
        string from = "";
        if (spec.FromClause != null)
            from = " FROM " + string.Join(", ", spec.FromClause.TableReferences.Select(t => Table(t, scope, false)));

        List<Column> columns = new();
        List<string> assign = null;
        List<string> items = new();
        foreach (SelectElement element in spec.SelectElements)
        {
            switch (element)
            {
                case SelectStarExpression star:
                    string qualifier = star.Qualifier?.Identifiers.Last().Value;
                    List<Source> sources = scope.Sources.Where(s => qualifier == null || Same(s.Name, qualifier)).ToList();
                    if (sources.Count == 0)
                        throw new SqlError(4104, $"The multi-part identifier \"{qualifier}\" could not be bound.");
                    foreach (Source s in sources)
                        foreach (Column c in s.Columns)
                        {
                            items.Add($"{Quote(s.Alias)}.{Quote(c.Name)} AS {Quote(c.Name)}");
                            columns.Add(c);
                        }
                    break;
                case SelectScalarExpression scalar:
                {
                    Sql e = Scalar(scalar.Expression, scope);
                    string name = scalar.ColumnName?.Value
                        ?? (scalar.Expression is ColumnReferenceExpression cr && cr.ColumnType == ColumnType.Regular
                            ? cr.MultiPartIdentifier.Identifiers.Last().Value : "");
                    items.Add(scalar.ColumnName != null || name.Length > 0 ? $"{e.Text} AS {Quote(name)}" : e.Text);
                    columns.Add(new Column(name, e.Type));
                    break;
                }
                case SelectSetVariable set:
                {
                    assign ??= new List<string>();
                    Variable v = exec.Get(set.Variable.Name);
                    Sql e = Scalar(set.Expression, scope);
                    if (set.AssignmentKind != AssignmentKind.Equals)
                        e = Arithmetic(new Sql(Bind(set.Variable.Name, v.Value), v.Type), e, set.AssignmentKind switch
                        {
                            AssignmentKind.AddEquals => BinaryExpressionType.Add,
                            AssignmentKind.SubtractEquals => BinaryExpressionType.Subtract,
                            AssignmentKind.MultiplyEquals => BinaryExpressionType.Multiply,
                            _ => BinaryExpressionType.Divide,
                        });
                    items.Add(e.Text);
                    columns.Add(new Column("", e.Type));
                    assign.Add(set.Variable.Name);
                    break;
                }
            }
        }
        if (assign != null && assign.Count != items.Count)
            throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
        scope.Output = columns;

        StringBuilder sql = new("SELECT ");
        if (spec.UniqueRowFilter == UniqueRowFilter.Distinct) sql.Append("DISTINCT ");
        sql.Append(string.Join(", ", items)).Append(from);
        if (spec.WhereClause != null) sql.Append(" WHERE ").Append(Bool(spec.WhereClause.SearchCondition, scope));
        if (spec.GroupByClause != null)
            sql.Append(" GROUP BY ").Append(string.Join(", ", spec.GroupByClause.GroupingSpecifications.Select(g =>
                g is ExpressionGroupingSpecification eg ? Scalar(eg.Expression, scope).Text
                    : throw new SqlError(102, "Incorrect syntax: this GROUP BY form is not supported by the stand-in."))));
        if (spec.HavingClause != null) sql.Append(" HAVING ").Append(Bool(spec.HavingClause.SearchCondition, scope));
        if (spec.OrderByClause != null) sql.Append(OrderBy(spec.OrderByClause, scope));
        // WITH TIES is not read, so LIMIT cuts off tied rows that SQL Server would return; TOP ...
        // PERCENT and OFFSET raise errors here, though SQL Server supports both.
        if (spec.TopRowFilter != null)
        {
            if (spec.TopRowFilter.Percent)
                throw new SqlError(102, "Incorrect syntax: TOP ... PERCENT is not supported by the stand-in.");
            sql.Append(" LIMIT ").Append(Scalar(spec.TopRowFilter.Expression, scope).Text);
        }
        if (spec.OffsetClause != null)
            throw new SqlError(102, "Incorrect syntax: OFFSET is not supported by the stand-in.");
        return new Query(sql.ToString(), columns, assign);
    }

    string OrderBy(OrderByClause order, QueryScope scope)
    {
        return " ORDER BY " + string.Join(", ", order.OrderByElements.Select(o =>
        {
            string text;
            // A single name that is a result column's alias means that column, as on SQL Server.
            if (o.Expression is ColumnReferenceExpression c && c.MultiPartIdentifier.Count == 1
                && scope.Output != null && scope.Output.Any(col => Same(col.Name, c.MultiPartIdentifier.Identifiers[0].Value))
                && !scope.Sources.Any(s => s.Find(c.MultiPartIdentifier.Identifiers[0].Value) != null))
                text = Quote(c.MultiPartIdentifier.Identifiers[0].Value);
            else if (o.Expression is IntegerLiteral ordinal)
                text = ordinal.Value;
            else
                text = Scalar(o.Expression, scope).Text;
            return text + (o.SortOrder == SortOrder.Descending ? " DESC" : "");
        }));
    }

    string Table(TableReference t, QueryScope scope, bool nested)
    {
        switch (t)
        {
            case NamedTableReference named:
            {
                TableInfo table = engine.Table(exec.Session, named.SchemaObject);
                string name = named.Alias?.Value ?? named.SchemaObject.BaseIdentifier.Value;
                scope.Sources.Add(new Source { Name = name, Alias = name, Columns = table.Columns });
                return $"{Quote(table.SqliteName)} AS {Quote(name)}";
            }
            case QueryDerivedTable derived:
            {
                Query inner = Translate(derived.QueryExpression, scope.Outer);
                List<Column> cols = derived.Columns.Count == 0 ? inner.Columns
                    : inner.Columns.Select((c, i) => new Column(derived.Columns[i].Value, c.Type)).ToList();
                string alias = derived.Alias.Value;
                scope.Sources.Add(new Source { Name = alias, Alias = alias, Columns = cols });
                return derived.Columns.Count == 0 ? $"({inner.Text}) AS {Quote(alias)}"
                    : $"(SELECT * FROM ({inner.Text})) AS {Quote(alias)}";
            }
            case QualifiedJoin join:
            {
                string left = Table(join.FirstTableReference, scope, false);
                string right = Table(join.SecondTableReference, scope, true);
                string kind = join.QualifiedJoinType switch
                {
                    QualifiedJoinType.LeftOuter => "LEFT OUTER JOIN",
                    QualifiedJoinType.RightOuter => "RIGHT OUTER JOIN",
                    QualifiedJoinType.FullOuter => "FULL OUTER JOIN",
                    _ => "INNER JOIN",
                };
                string text = $"{left} {kind} {right} ON {Bool(join.SearchCondition, scope)}";
                return nested ? "(" + text + ")" : text;
            }
            // CROSS APPLY and OUTER APPLY fall to the default case and raise error 102, though SQL
            // Server supports them.
            case UnqualifiedJoin cross when cross.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
            {
                string text = $"{Table(cross.FirstTableReference, scope, false)} CROSS JOIN {Table(cross.SecondTableReference, scope, true)}";
                return nested ? "(" + text + ")" : text;
            }
            case JoinParenthesisTableReference paren:
                return "(" + Table(paren.Join, scope, false) + ")";
            default:
                throw new SqlError(102, "Incorrect syntax: this table source is not supported by the stand-in.");
        }
    }

    // ---------------------------------------------------------------- data changes

    public string Insert(InsertSpecification insert)
    {
        if (insert.Target is not NamedTableReference target)
            throw new SqlError(102, "Incorrect syntax: INSERT needs a table.");
        TableInfo table = engine.Table(exec.Session, target.SchemaObject);
        List<Column> columns = insert.Columns.Count == 0 ? table.Columns
            : insert.Columns.Select(c => ColumnOf(table, c.MultiPartIdentifier.Identifiers.Last().Value)).ToList();
        QueryScope scope = new() { Output = new List<Column>() };
        string head = $"INSERT INTO {Quote(table.SqliteName)} ({string.Join(", ", columns.Select(c => Quote(c.Name)))}) ";
        switch (insert.InsertSource)
        {
            case ValuesInsertSource values when values.IsDefaultValues:
                return $"INSERT INTO {Quote(table.SqliteName)} DEFAULT VALUES";
            case ValuesInsertSource values:
                return head + "VALUES " + string.Join(", ", values.RowValues.Select(row =>
                {
                    // A count mismatch in either direction raises 110, while SQL Server raises 109
                    // when there are fewer values than columns and 110 when there are more values.
                    if (row.ColumnValues.Count != columns.Count)
                        throw new SqlError(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause.");
                    return "(" + string.Join(", ", row.ColumnValues.Select((v, i) => StoreAs(Scalar(v, scope), columns[i].Type))) + ")";
                }));
            case SelectInsertSource select:
                return head + Translate(select.Select).Text;
            default:
                throw new SqlError(102, "Incorrect syntax: this INSERT form is not supported by the stand-in.");
        }
    }

    public string Update(UpdateSpecification update)
    {
        // UPDATE with a FROM clause or TOP is refused here; SQL Server accepts both.
        if (update.Target is not NamedTableReference target || update.FromClause != null || update.TopRowFilter != null)
            throw new SqlError(102, "Incorrect syntax: this UPDATE form is not supported by the stand-in.");
        QueryScope scope = new() { Output = new List<Column>() };
        string table = Table(target, scope, false);
        Source source = scope.Sources[0];
        List<string> sets = new();
        foreach (SetClause clause in update.SetClauses)
        {
            if (clause is not AssignmentSetClause set || set.Column == null)
                throw new SqlError(102, "Incorrect syntax: this SET form is not supported by the stand-in.");
            Column column = source.Find(set.Column.MultiPartIdentifier.Identifiers.Last().Value)
                ?? throw new SqlError(207, $"Invalid column name '{set.Column.MultiPartIdentifier.Identifiers.Last().Value}'.");
            Sql value = Scalar(set.NewValue, scope);
            if (set.AssignmentKind != AssignmentKind.Equals)
                value = Arithmetic(new Sql(Quote(column.Name), column.Type), value,
                    set.AssignmentKind == AssignmentKind.AddEquals ? BinaryExpressionType.Add : BinaryExpressionType.Subtract);
            sets.Add($"{Quote(column.Name)} = {StoreAs(value, column.Type)}");
        }
        string where = update.WhereClause == null ? "" : " WHERE " + Bool(update.WhereClause.SearchCondition, scope);
        return $"UPDATE {table} SET {string.Join(", ", sets)}{where}";
    }

    public string Delete(DeleteSpecification delete)
    {
        // DELETE with a second FROM clause or TOP is refused here; SQL Server accepts both.
        if (delete.Target is not NamedTableReference target || delete.FromClause != null || delete.TopRowFilter != null)
            throw new SqlError(102, "Incorrect syntax: this DELETE form is not supported by the stand-in.");
        QueryScope scope = new() { Output = new List<Column>() };
        string table = Table(target, scope, false);
        string where = delete.WhereClause == null ? "" : " WHERE " + Bool(delete.WhereClause.SearchCondition, scope);
        return $"DELETE FROM {table}{where}";
    }

    static Column ColumnOf(TableInfo table, string name) =>
        table.Columns.FirstOrDefault(c => Same(c.Name, name)) ?? throw new SqlError(207, $"Invalid column name '{name}'.");

    /// <summary>A value written to a column of the given type: text turns into a date or a GUID there.</summary>
    static string StoreAs(Sql value, SqlType column)
    {
        if (value.Type != null && value.Type.IsString && (column.IsDate || column.Kind == TypeKind.Guid))
            return $"tsql_convert({Literal(column.Code)}, {value.Text}, NULL, {Literal(value.Type.Code)})";
        return value.Text;
    }

    // ---------------------------------------------------------------- expressions

    public string Bool(BooleanExpression b, QueryScope scope)
    {
        switch (b)
        {
            case BooleanComparisonExpression cmp:
            {
                (string l, string r) = Comparable(Scalar(cmp.FirstExpression, scope), Scalar(cmp.SecondExpression, scope));
                string op = cmp.ComparisonType switch
                {
                    BooleanComparisonType.Equals => "=",
                    BooleanComparisonType.NotEqualToBrackets or BooleanComparisonType.NotEqualToExclamation => "<>",
                    BooleanComparisonType.GreaterThan => ">",
                    BooleanComparisonType.LessThan => "<",
                    BooleanComparisonType.GreaterThanOrEqualTo or BooleanComparisonType.NotLessThan => ">=",
                    BooleanComparisonType.LessThanOrEqualTo or BooleanComparisonType.NotGreaterThan => "<=",
                    _ => throw new SqlError(102, "Incorrect syntax: this comparison is not supported by the stand-in."),
                };
                return $"({l} {op} {r})";
            }
            case BooleanBinaryExpression bin:
                return $"({Bool(bin.FirstExpression, scope)} {(bin.BinaryExpressionType == BooleanBinaryExpressionType.And ? "AND" : "OR")} {Bool(bin.SecondExpression, scope)})";
            case BooleanNotExpression not:
                return $"(NOT {Bool(not.Expression, scope)})";
            case BooleanParenthesisExpression paren:
                return Bool(paren.Expression, scope);
            case BooleanIsNullExpression isNull:
                return $"({Scalar(isNull.Expression, scope).Text} IS {(isNull.IsNot ? "NOT " : "")}NULL)";
            case BooleanTernaryExpression between:
            {
                Sql x = Scalar(between.FirstExpression, scope);
                (string a, string lo) = Comparable(x, Scalar(between.SecondExpression, scope));
                (_, string hi) = Comparable(x, Scalar(between.ThirdExpression, scope));
                return $"({a} {(between.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? "NOT " : "")}BETWEEN {lo} AND {hi})";
            }
            case LikePredicate like:
            {
                string escape = like.EscapeExpression == null ? "" : " ESCAPE " + Scalar(like.EscapeExpression, scope).Text;
                return $"({Scalar(like.FirstExpression, scope).Text} {(like.NotDefined ? "NOT " : "")}LIKE {Scalar(like.SecondExpression, scope).Text}{escape})";
            }
            case InPredicate inList:
            {
                Sql x = Scalar(inList.Expression, scope);
                string list = inList.Subquery != null
                    ? Translate(inList.Subquery.QueryExpression, scope).Text
                    : string.Join(", ", inList.Values.Select(v => Comparable(x, Scalar(v, scope)).Item2));
                return $"({x.Text} {(inList.NotDefined ? "NOT " : "")}IN ({list}))";
            }
            case ExistsPredicate exists:
                return $"(EXISTS ({Translate(exists.Subquery.QueryExpression, scope).Text}))";
            default:
                throw new SqlError(102, "Incorrect syntax: this condition is not supported by the stand-in.");
        }
    }

    /// <summary>Two sides of a comparison; text compared with a date is read as a date, as SQL Server does.</summary>
    static (string, string) Comparable(Sql a, Sql b)
    {
        if (a.Type != null && b.Type != null)
        {
            if (a.Type.IsDate && b.Type.IsString) return (a.Text, StoreAs(b, a.Type));
            if (b.Type.IsDate && a.Type.IsString) return (StoreAs(a, b.Type), b.Text);
        }
        return (a.Text, b.Text);
    }

    public Sql Scalar(ScalarExpression e, QueryScope scope)
    {
        switch (e)
        {
            case ColumnReferenceExpression c:
                return ColumnRef(c, scope);
            case StringLiteral s:
                return new Sql(Literal(s.Value), new SqlType(TypeKind.String, Math.Max(1, s.Value.Length)));
            case IntegerLiteral i:
                // A literal outside the int range is typed bigint here, while SQL Server types it
                // as decimal with scale 0.
                return new Sql(i.Value, long.Parse(i.Value, CultureInfo.InvariantCulture) is >= int.MinValue and <= int.MaxValue ? SqlType.Int : SqlType.BigInt);
            case NumericLiteral n:
                // Precision is always 38 and scale is the digit count after the point, so 1.5
                // becomes decimal(38,1), where SQL Server gives numeric(2,1).
                return new Sql(n.Value, new SqlType(TypeKind.Decimal, 0, false, 38, (byte)(n.Value.Contains('.') ? n.Value.Length - n.Value.IndexOf('.') - 1 : 0)));
            case RealLiteral r:
                return new Sql(r.Value, SqlType.Float);
            case MoneyLiteral m:
                // A money literal is typed decimal(19,4) here, not money as on SQL Server.
                return new Sql(m.Value.TrimStart('$'), new SqlType(TypeKind.Decimal, 0, false, 19, 4));
            case NullLiteral:
                return new Sql("NULL", null);
            case BinaryLiteral bin:
                return new Sql("X'" + bin.Value.Substring(2) + "'", new SqlType(TypeKind.Binary, 8000));
            case VariableReference v:
            {
                Variable variable = exec.Get(v.Name);
                return new Sql(Bind(v.Name, variable.Value), variable.Type);
            }
            // Only three globals are recognized; any other @@ name raises an error.
            case GlobalVariableExpression g:
                return g.Name.ToUpperInvariant() switch
                {
                    "@@FETCH_STATUS" => new Sql(Bind(g.Name, (long)exec.Session.FetchStatus), SqlType.Int),
                    "@@ROWCOUNT" => new Sql(Bind(g.Name, exec.RowCount), SqlType.Int),
                    "@@IDENTITY" => new Sql("last_insert_rowid()", new SqlType(TypeKind.Decimal, 0, false, 38, 0)),
                    _ => throw new SqlError(102, $"The global variable {g.Name} is not supported by the stand-in."),
                };
            case ParenthesisExpression p:
            {
                Sql inner = Scalar(p.Expression, scope);
                return new Sql("(" + inner.Text + ")", inner.Type);
            }
            case UnaryExpression u:
            {
                Sql inner = Scalar(u.Expression, scope);
                return u.UnaryExpressionType switch
                {
                    UnaryExpressionType.Negative => new Sql("(-" + inner.Text + ")", inner.Type),
                    UnaryExpressionType.BitwiseNot => new Sql("(~" + inner.Text + ")", inner.Type),
                    _ => inner,
                };
            }
            case BinaryExpression bin:
                return Arithmetic(Scalar(bin.FirstExpression, scope), Scalar(bin.SecondExpression, scope), bin.BinaryExpressionType);
            case SearchedCaseExpression sc:
                return Case("", sc.WhenClauses.Select(w => Bool(w.WhenExpression, scope)).ToList(), sc.WhenClauses.Select(w => w.ThenExpression), sc.ElseExpression, scope);
            case SimpleCaseExpression sc:
            {
                Sql input = Scalar(sc.InputExpression, scope);
                return Case(input.Text + " ", sc.WhenClauses.Select(w => Comparable(input, Scalar(w.WhenExpression, scope)).Item2).ToList(),
                    sc.WhenClauses.Select(w => w.ThenExpression), sc.ElseExpression, scope);
            }
            case ScalarSubquery sub:
            {
                Query q = Translate(sub.QueryExpression, scope);
                return new Sql("(" + q.Text + ")", q.Columns.FirstOrDefault()?.Type);
            }
            case CoalesceExpression co:
            {
                List<Sql> args = co.Expressions.Select(x => Scalar(x, scope)).ToList();
                return new Sql($"coalesce({string.Join(", ", args.Select(a => a.Text))})", args.Select(a => a.Type).FirstOrDefault(t => t != null));
            }
            case NullIfExpression ni:
            {
                Sql a = Scalar(ni.FirstExpression, scope);
                return new Sql($"nullif({a.Text}, {Scalar(ni.SecondExpression, scope).Text})", a.Type);
            }
            case IIfCall iif:
            {
                Sql a = Scalar(iif.ThenExpression, scope), b = Scalar(iif.ElseExpression, scope);
                return new Sql($"(CASE WHEN {Bool(iif.Predicate, scope)} THEN {a.Text} ELSE {b.Text} END)", a.Type ?? b.Type);
            }
            case ParameterlessCall pc:
                // USER, SESSION_USER and SYSTEM_USER all give the fixed text 'dbo' here, while SQL
                // Server returns the current user or login name.
                return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp
                    ? new Sql("tsql_getdate()", SqlType.DateTime) : new Sql("'dbo'", SqlType.NVarChar);
            case CastCall cast:
                return Convert(SqlType.FromReference(cast.DataType), Scalar(cast.Parameter, scope), null);
            case ConvertCall conv:
                return Convert(SqlType.FromReference(conv.DataType), Scalar(conv.Parameter, scope), conv.Style == null ? null : Scalar(conv.Style, scope).Text);
            case LeftFunctionCall left:
                return StringFunction("tsql_left", left.Parameters, scope);
            case RightFunctionCall right:
                return StringFunction("tsql_right", right.Parameters, scope);
            case FunctionCall f:
                return Function(f, scope);
            default:
                throw new SqlError(102, $"Incorrect syntax: {e.GetType().Name} is not supported by the stand-in.");
        }
    }

    /// <summary>A CASE; its type is that of its first result that has one.</summary>
    Sql Case(string input, List<string> conditions, IEnumerable<ScalarExpression> results, ScalarExpression otherwise, QueryScope scope)
    {
        List<Sql> thens = results.Select(r => Scalar(r, scope)).ToList();
        Sql? other = otherwise == null ? null : Scalar(otherwise, scope);
        string whens = string.Join(" ", conditions.Select((c, i) => $"WHEN {c} THEN {thens[i].Text}"));
        return new Sql($"(CASE {input}{whens}{(other == null ? "" : " ELSE " + other.Value.Text)} END)",
            thens.Select(t => t.Type).Append(other?.Type).FirstOrDefault(t => t != null));
    }

    Sql Convert(SqlType target, Sql value, string style) =>
        new($"tsql_convert({Literal(target.Code)}, {value.Text}, {style ?? "NULL"}, {Literal(value.Type?.Code ?? "")})", target);

    Sql StringFunction(string name, IList<ScalarExpression> args, QueryScope scope)
    {
        List<Sql> values = args.Select(a => Scalar(a, scope)).ToList();
        return new Sql($"{name}({string.Join(", ", values.Select(v => v.Text))})", values[0].Type is { IsString: true } t ? t : SqlType.NVarChar);
    }

    static int Rank(SqlType t) => t.Kind switch
    {
        TypeKind.Float => 7, TypeKind.Real => 6, TypeKind.Decimal => 5, TypeKind.BigInt => 4,
        TypeKind.Int => 3, TypeKind.SmallInt => 2, TypeKind.TinyInt => 1, _ => 0,
    };

    Sql Arithmetic(Sql a, Sql b, BinaryExpressionType op)
    {
        if (op == BinaryExpressionType.Add)
        {
            bool aText = a.Type?.IsString ?? false, bText = b.Type?.IsString ?? false;
            if ((aText && (bText || b.Type == null)) || (bText && a.Type == null))
            {
                SqlType t = a.Type is { IsString: true } ta && b.Type is { IsString: true } tb
                    ? new SqlType(TypeKind.String, Math.Min(8000, ta.Length + tb.Length), ta.Max || tb.Max) : SqlType.NVarChar;
                return new Sql($"({a.Text} || {b.Text})", t);
            }
        }
        if (op is BinaryExpressionType.Add or BinaryExpressionType.Subtract)
        {
            if (a.Type is { IsDate: true } && b.Type is { IsNumeric: true })
                return new Sql($"tsql_dateadd('day', {(op == BinaryExpressionType.Subtract ? "-" : "")}({b.Text}), {a.Text})", a.Type);
            if (b.Type is { IsDate: true } && a.Type is { IsNumeric: true } && op == BinaryExpressionType.Add)
                return new Sql($"tsql_dateadd('day', {a.Text}, {b.Text})", b.Type);
        }
        string symbol = op switch
        {
            BinaryExpressionType.Add => "+", BinaryExpressionType.Subtract => "-", BinaryExpressionType.Multiply => "*",
            BinaryExpressionType.Divide => "/", BinaryExpressionType.Modulo => "%", BinaryExpressionType.BitwiseAnd => "&",
            BinaryExpressionType.BitwiseOr => "|",
            _ => throw new SqlError(102, "Incorrect syntax: this operator is not supported by the stand-in."),
        };
        // The result takes one operand's type as it is, so decimal precision and scale are not
        // recomputed as SQL Server does: decimal(5,2) * decimal(5,2) stays decimal(5,2) here
        // instead of decimal(11,4).
        SqlType type = a.Type == null ? b.Type : b.Type == null ? a.Type : Rank(a.Type) >= Rank(b.Type) ? a.Type : b.Type;
        if (type is { Kind: TypeKind.Bit or TypeKind.TinyInt or TypeKind.SmallInt }) type = SqlType.Int;
        return new Sql($"({a.Text} {symbol} {b.Text})", type is { IsString: true } ? SqlType.Int : type);
    }

    Sql ColumnRef(ColumnReferenceExpression c, QueryScope scope)
    {
        if (c.ColumnType == ColumnType.Wildcard) return new Sql("*", null);
        IList<Identifier> ids = c.MultiPartIdentifier.Identifiers;
        string name = ids[^1].Value;
        string qualifier = ids.Count >= 2 ? ids[^2].Value : null;
        for (QueryScope s = scope; s != null; s = s.Outer)
        {
            if (qualifier != null)
            {
                Source src = s.Sources.FirstOrDefault(x => Same(x.Name, qualifier));
                if (src == null) continue;
                Column col = src.Find(name) ?? throw new SqlError(207, $"Invalid column name '{name}'.");
                return new Sql($"{Quote(src.Alias)}.{Quote(col.Name)}", col.Type);
            }
            List<Source> matches = s.Sources.Where(x => x.Find(name) != null).ToList();
            if (matches.Count > 1) throw new SqlError(209, $"Ambiguous column name '{name}'.");
            if (matches.Count == 1) return new Sql($"{Quote(matches[0].Alias)}.{Quote(name)}", matches[0].Find(name).Type);
        }
        if (qualifier != null)
            throw new SqlError(4104, $"The multi-part identifier \"{string.Join(".", ids.Select(i => i.Value))}\" could not be bound.");
        // Not a column of any source: a result column's alias, which SQLite resolves, or an error there.
        return new Sql("[" + name + "]", null);
    }

    Sql Function(FunctionCall f, QueryScope scope)
    {
        string name = f.FunctionName.Value.ToLowerInvariant();
        if (f.CallTarget != null)
        {
            UserFunction udf = engine.Function(name)
                ?? throw new SqlError(4121, $"Cannot find either column \"dbo\" or the user-defined function or aggregate \"dbo.{f.FunctionName.Value}\", or the name is ambiguous.");
            return new Sql($"{udf.SqliteName}({string.Join(", ", f.Parameters.Select(p => Scalar(p, scope).Text))})", udf.ReturnType);
        }
        string Part(int i) => Literal(f.Parameters[i] switch
        {
            ColumnReferenceExpression c => c.MultiPartIdentifier.Identifiers[0].Value,
            Literal l => l.Value,
            _ => throw new SqlError(1023, "Invalid parameter 1 specified for " + name + "."),
        });
        List<Sql> Args(int from = 0) => f.Parameters.Skip(from).Select(p => Scalar(p, scope)).ToList();
        string Join(List<Sql> a) => string.Join(", ", a.Select(x => x.Text));
        string over = f.OverClause == null ? "" : Over(f.OverClause, scope);
        string distinct = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
        switch (name)
        {
            case "getdate": case "sysdatetime": case "current_timestamp":
                return new Sql("tsql_getdate()", name == "sysdatetime" ? SqlType.DateTime2 : SqlType.DateTime);
            // SYSUTCDATETIME is typed datetime here, while SQL Server returns datetime2.
            case "getutcdate": case "sysutcdatetime":
                return new Sql("tsql_getutcdate()", SqlType.DateTime);
            case "dateadd":
            {
                List<Sql> a = Args(1);
                return new Sql($"tsql_dateadd({Part(0)}, {Join(a)})", a[1].Type is { IsDate: true } t ? t : SqlType.DateTime);
            }
            case "datediff":
                return new Sql($"tsql_datediff({Part(0)}, {Join(Args(1))})", SqlType.Int);
            case "datename":
                return new Sql($"tsql_datename({Part(0)}, {Join(Args(1))})", SqlType.NVarChar);
            case "datepart":
                return new Sql($"tsql_datepart({Part(0)}, {Join(Args(1))})", SqlType.Int);
            case "year": case "month": case "day":
                return new Sql($"tsql_datepart('{name}', {Join(Args())})", SqlType.Int);
            case "len":
                return new Sql($"tsql_len({Join(Args())})", SqlType.Int);
            case "substring": case "left": case "right":
                return StringFunction("tsql_" + name, f.Parameters, scope);
            case "charindex":
                return new Sql($"tsql_charindex({Join(Args())})", SqlType.Int);
            case "upper": case "lower": case "ltrim": case "rtrim": case "replace":
                return StringFunction(name, f.Parameters, scope);
            case "isnull":
            {
                List<Sql> a = Args();
                return new Sql($"coalesce({Join(a)})", a[0].Type ?? a[1].Type);
            }
            case "newid":
                return new Sql("tsql_newid()", SqlType.Guid);
            case "count": case "count_big":
            {
                string arg = f.Parameters.Count == 1 && f.Parameters[0] is ColumnReferenceExpression { ColumnType: ColumnType.Wildcard } ? "*" : Join(Args());
                return new Sql($"count({distinct}{arg}){over}", name == "count" ? SqlType.Int : SqlType.BigInt);
            }
            // SUM, AVG and ABS keep the argument's type, where SQL Server gives int for SUM and
            // AVG over tinyint or smallint and widens a decimal sum to precision 38.
            case "sum": case "avg": case "min": case "max": case "abs":
            {
                List<Sql> a = Args();
                return new Sql($"{name}({distinct}{Join(a)}){over}", a[0].Type);
            }
            case "row_number": case "rank": case "dense_rank":
                return new Sql($"{name}(){over}", SqlType.BigInt);
            case "scope_identity":
                return new Sql("last_insert_rowid()", new SqlType(TypeKind.Decimal, 0, false, 38, 0));
            case "object_id":
            {
                if (f.Parameters.Count < 1 || f.Parameters[0] is not StringLiteral objectName)
                    throw new SqlError(102, "OBJECT_ID takes a name in the stand-in.");
                // The result is 1 or NULL, not the object's real id, and a second argument naming
                // the object type is not read.
                return new Sql(engine.ObjectExists(exec.Session, objectName.Value) ? "1" : "NULL", SqlType.Int);
            }
            default:
                throw new SqlError(195, $"'{f.FunctionName.Value}' is not a recognized built-in function name.");
        }
    }

    string Over(OverClause over, QueryScope scope)
    {
        string partition = over.Partitions.Count == 0 ? "" : "PARTITION BY " + string.Join(", ", over.Partitions.Select(p => Scalar(p, scope).Text));
        string order = over.OrderByClause == null ? "" : OrderBy(over.OrderByClause, scope).Trim();
        return $" OVER ({partition}{(partition.Length > 0 && order.Length > 0 ? " " : "")}{order})";
    }
}

// Part of the SQL Server stand-in (see Program.cs): runs T-SQL batches, procedures and functions
// statement by statement on one in-memory SQLite database shared by every connection.
using System.Globalization;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

abstract record Result;
/// <summary>A result set: its columns and rows of client values (int, string, DateTime, Guid, ...).</summary>
sealed record RowsResult(List<Column> Columns, List<object[]> Rows) : Result;
/// <summary>The rows an INSERT (0xC3), DELETE (0xC4) or UPDATE (0xC5) touched.</summary>
sealed record CountResult(byte Command, long Count) : Result;
sealed record ErrorResult(int Number, string Message) : Result;

sealed record Param(string Name, SqlType Type, object Value);

sealed class TableInfo
{
    public string Name;
    public string SqliteName;
    public List<Column> Columns;
}

sealed class UserFunction
{
    public string SqliteName;
    public List<Column> Parameters;
    public SqlType ReturnType;
    public StatementList Body;
}

sealed class Procedure
{
    public string Name;
    public IList<ProcedureParameter> Parameters;
    public StatementList Body;
}

sealed class Cursor
{
    public SelectStatement Select;
    public List<object[]> Rows;
    public List<Column> Columns;
    public int Position;
}

sealed class Variable
{
    public SqlType Type;
    public object Value;
}

/// <summary>One client connection: its temp tables, cursors and @@FETCH_STATUS.</summary>
sealed class Session
{
    static int next;
    public readonly int Id = Interlocked.Increment(ref next);
    public int FetchStatus = -1;
    public readonly Dictionary<string, TableInfo> TempTables = new(StringComparer.OrdinalIgnoreCase);
    public readonly Dictionary<string, Cursor> Cursors = new(StringComparer.OrdinalIgnoreCase);
}

/// <summary>The variables and output of one batch, procedure or function call.</summary>
sealed class ExecScope
{
    public readonly Session Session;
    readonly Dictionary<string, Variable> variables = new(StringComparer.OrdinalIgnoreCase);
    public readonly List<Result> Output = new();
    public long RowCount;
    public object ReturnValue;
    public bool Returned, Breaking, Continuing;

    public ExecScope(Session session) => Session = session;

    public Variable Get(string name) =>
        variables.TryGetValue(name, out Variable v) ? v : throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");

    public void Declare(string name, SqlType type, object value)
    {
        if (!variables.TryAdd(name, new Variable { Type = type, Value = type.ToStorage(value) }))
            throw new SqlError(134, $"The variable name '{name}' has already been declared. Variable names must be unique within a query batch or stored procedure.");
    }
}

sealed class Engine
{
    readonly SqliteConnection db;
    readonly object gate = new();
    readonly Dictionary<string, TableInfo> tables = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, UserFunction> functions = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, Procedure> procedures = new(StringComparer.OrdinalIgnoreCase);
    Session transactionOwner;
    [ThreadStatic] static Session current;

    public Engine()
    {
        db = new SqliteConnection("Data Source=:memory:");
        db.Open();
        TsqlFunctions.Register(db);
    }

    // ---------------------------------------------------------------- entry points

    /// <summary>Runs a script's batches, split on lines that read GO; fails on the first error.</summary>
    public void RunScript(string text)
    {
        Session session = new();
        foreach (string batch in System.Text.RegularExpressions.Regex.Split(text, @"^\s*GO\s*$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase))
        {
            if (batch.Trim().Length == 0) continue;
            if (Batch(session, batch, null).OfType<ErrorResult>().FirstOrDefault() is ErrorResult error)
                throw new InvalidOperationException($"Msg {error.Number}: {error.Message}\n{batch}");
        }
    }

    /// <summary>A SQL batch, or the statement of sp_executesql with its parameters.</summary>
    public List<Result> Batch(Session session, string text, List<Param> parameters)
    {
        ExecScope scope = new(session);
        Run(scope, () =>
        {
            foreach (Param p in parameters ?? new List<Param>())
                scope.Declare(p.Name, p.Type, p.Value);
            foreach (TSqlStatement statement in Parse(text))
            {
                Execute(statement, scope);
                if (scope.Returned) break;
            }
        });
        return scope.Output;
    }

    /// <summary>A stored procedure called by name, with named parameters.</summary>
    public List<Result> Call(Session session, string name, List<Param> parameters)
    {
        ExecScope scope = new(session);
        Run(scope, () =>
        {
            string bare = name.Split('.').Last().Trim('[', ']');
            Procedure proc = procedures.GetValueOrDefault(bare) ?? throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
            foreach (ProcedureParameter p in proc.Parameters)
            {
                Param given = parameters.FirstOrDefault(x => string.Equals(x.Name, p.VariableName.Value, StringComparison.OrdinalIgnoreCase));
                object value = given != null ? given.Value
                    : p.Value != null ? Evaluate(p.Value, scope).Value
                    : throw new SqlError(201, $"Procedure or function '{proc.Name}' expects parameter '{p.VariableName.Value}', which was not supplied.");
                scope.Declare(p.VariableName.Value, SqlType.FromReference(p.DataType), value);
            }
            Block(proc.Body.Statements, scope);
        });
        return scope.Output;
    }

    void Run(ExecScope scope, Action action)
    {
        // Batches run one at a time under this lock, and while one session owns a transaction
        // every other session's batch waits here until End. SQL Server runs sessions side by side
        // and blocks only on conflicting locks.
        lock (gate)
        {
            while (transactionOwner != null && transactionOwner != scope.Session) Monitor.Wait(gate);
            Session saved = current;
            current = scope.Session;
            try
            {
                // Any error ends the rest of the batch or procedure in this stub. SQL Server ends
                // only the failing statement for errors such as 2627 or 515 and goes on with the
                // next one, unless XACT_ABORT is on.
                action();
            }
            catch (SqlError e)
            {
                scope.Output.Add(new ErrorResult(e.Number, e.Message));
            }
            catch (SqliteException e)
            {
                scope.Output.Add(Translate(e));
            }
            catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException or NotSupportedException or ArgumentException)
            {
                scope.Output.Add(new ErrorResult(50000, e.Message));
            }
            finally
            {
                current = saved;
            }
        }
    }

    static ErrorResult Translate(SqliteException e)
    {
        string m = e.Message;
        int at = m.IndexOf("constraint failed: ", StringComparison.Ordinal);
        string where = at < 0 ? "" : m.Substring(at + 19).Split(',')[0].Trim();
        string table = where.Split('.')[0], column = where.Contains('.') ? where.Split('.')[1] : "";
        // Every UNIQUE failure is reported as a primary key violation named PK_ plus the table.
        // SQL Server names the constraint that failed and says UNIQUE KEY for a unique constraint.
        if (m.Contains("UNIQUE constraint failed") || m.Contains("PRIMARY KEY constraint failed"))
            return new ErrorResult(2627, $"Violation of PRIMARY KEY constraint 'PK_{table}'. Cannot insert duplicate key in object 'dbo.{table}'.");
        if (m.Contains("NOT NULL constraint failed"))
            return new ErrorResult(515, $"Cannot insert the value NULL into column '{column}', table 'dbo.{table}'; column does not allow nulls.");
        if (m.Contains("no such column: "))
            return new ErrorResult(207, $"Invalid column name '{m.Substring(m.IndexOf("no such column: ", StringComparison.Ordinal) + 16).Trim('\'', '.')}'.");
        return new ErrorResult(50000, m.Replace("SQLite Error ", ""));
    }

    public void Begin(Session session)
    {
        lock (gate)
        {
            while (transactionOwner != null && transactionOwner != session) Monitor.Wait(gate);
            // A second Begin by the owning session adds no nesting level, so its first End commits
            // or rolls back everything. SQL Server counts nested BEGIN TRANSACTION in @@TRANCOUNT
            // and commits only when COMMIT brings that count to zero.
            if (transactionOwner == session) return;
            transactionOwner = session;
            NonQuery("BEGIN", null);
        }
    }

    public void End(Session session, bool commit)
    {
        lock (gate)
        {
            if (transactionOwner != session) return;
            NonQuery(commit ? "COMMIT" : "ROLLBACK", null);
            transactionOwner = null;
            Monitor.PulseAll(gate);
        }
    }

    /// <summary>What a reset or closed connection leaves behind: its temp tables, cursors, transaction.</summary>
    public void Reset(Session session)
    {
        End(session, false);
        lock (gate)
        {
            foreach (TableInfo t in session.TempTables.Values)
                NonQuery("DROP TABLE IF EXISTS " + Translator.Quote(t.SqliteName), null);
            session.TempTables.Clear();
            session.Cursors.Clear();
        }
    }

    // ---------------------------------------------------------------- catalog

    public TableInfo Table(Session session, SchemaObjectName name)
    {
        string bare = name.BaseIdentifier.Value;
        // A name starting with ## also goes to the session's own list, so a global temporary table
        // is seen only by the session that created it; in SQL Server every session can use it.
        TableInfo t = bare.StartsWith('#') ? session.TempTables.GetValueOrDefault(bare) : tables.GetValueOrDefault(bare);
        return t ?? throw new SqlError(208, $"Invalid object name '{bare}'.");
    }

    public bool ObjectExists(Session session, string name)
    {
        string bare = name.Split('.').Last().Trim('[', ']');
        return bare.StartsWith('#') ? session.TempTables.ContainsKey(bare)
            : tables.ContainsKey(bare) || functions.ContainsKey(bare) || procedures.ContainsKey(bare);
    }

    public UserFunction Function(string name) => functions.GetValueOrDefault(name);

    static IList<TSqlStatement> Parse(string text)
    {
        TSqlFragment fragment = new TSql160Parser(true).Parse(new StringReader(text), out IList<ParseError> errors);
        if (errors.Count > 0)
            throw new SqlError(102, $"Incorrect syntax near line {errors[0].Line}: {errors[0].Message}");
        return ((TSqlScript)fragment).Batches.SelectMany(b => b.Statements).ToList();
    }

    // ---------------------------------------------------------------- SQLite

    List<object[]> Rows(string sql, List<KeyValuePair<string, object>> parameters)
    {
        using SqliteCommand cmd = Command(sql, parameters);
        using SqliteDataReader reader = cmd.ExecuteReader();
        List<object[]> rows = new();
        while (reader.Read())
        {
            object[] row = new object[reader.FieldCount];
            for (int i = 0; i < row.Length; i++) row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
            rows.Add(row);
        }
        return rows;
    }

    int NonQuery(string sql, List<KeyValuePair<string, object>> parameters)
    {
        using SqliteCommand cmd = Command(sql, parameters);
        return cmd.ExecuteNonQuery();
    }

    SqliteCommand Command(string sql, List<KeyValuePair<string, object>> parameters)
    {
        SqliteCommand cmd = db.CreateCommand();
        cmd.CommandText = sql;
        foreach (KeyValuePair<string, object> p in parameters ?? new())
            cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
        return cmd;
    }

    (object Value, SqlType Type) Evaluate(ScalarExpression e, ExecScope scope)
    {
        Translator t = new(this, scope);
        Sql sql = t.Scalar(e, new QueryScope());
        return (Rows("SELECT " + sql.Text, t.Parameters)[0][0], sql.Type);
    }

    bool Test(BooleanExpression b, ExecScope scope)
    {
        Translator t = new(this, scope);
        string condition = t.Bool(b, new QueryScope());
        return Convert.ToInt64(Rows($"SELECT CASE WHEN {condition} THEN 1 ELSE 0 END", t.Parameters)[0][0], CultureInfo.InvariantCulture) == 1;
    }

    (List<object[]> Rows, Query Query) Select(QueryExpression q, ExecScope scope)
    {
        Translator t = new(this, scope);
        Query query = t.Translate(q);
        return (Rows(query.Text, t.Parameters), query);
    }

    // ---------------------------------------------------------------- statements

    void Block(IEnumerable<TSqlStatement> statements, ExecScope scope)
    {
        foreach (TSqlStatement s in statements)
        {
            Execute(s, scope);
            if (scope.Returned || scope.Breaking || scope.Continuing) return;
        }
    }

    void Execute(TSqlStatement statement, ExecScope scope)
    {
        Translator t = new(this, scope);
        switch (statement)
        {
            case SelectStatement select when select.Into == null:
            {
                (List<object[]> rows, Query query) = Select(select.QueryExpression, scope);
                scope.RowCount = rows.Count;
                if (query.AssignTo != null)
                {
                    foreach (object[] row in rows)
                        for (int i = 0; i < row.Length; i++)
                            Assign(scope, query.AssignTo[i], row[i]);
                    break;
                }
                List<Column> columns = query.Columns.Select((c, i) => c.Type != null ? c
                    : new Column(c.Name, SqlType.FromValues(rows.Select(r => r[i])))).ToList();
                scope.Output.Add(new RowsResult(columns, rows.Select(r => r.Select((v, i) => columns[i].Type.ToClient(v)).ToArray()).ToList()));
                break;
            }
            case InsertStatement insert:
                Changed(scope, 0xC3, NonQuery(t.Insert(insert.InsertSpecification), t.Parameters));
                break;
            case UpdateStatement update:
                Changed(scope, 0xC5, NonQuery(t.Update(update.UpdateSpecification), t.Parameters));
                break;
            case DeleteStatement delete:
                Changed(scope, 0xC4, NonQuery(t.Delete(delete.DeleteSpecification), t.Parameters));
                break;
            case CreateTableStatement create:
                CreateTable(scope, create);
                break;
            case DropTableStatement drop:
                foreach (SchemaObjectName name in drop.Objects)
                {
                    string bare = name.BaseIdentifier.Value;
                    Dictionary<string, TableInfo> owner = bare.StartsWith('#') ? scope.Session.TempTables : tables;
                    if (!owner.Remove(bare, out TableInfo table))
                    {
                        if (drop.IsIfExists) continue;
                        throw new SqlError(3701, $"Cannot drop the table '{bare}', because it does not exist or you do not have permission.");
                    }
                    NonQuery("DROP TABLE " + Translator.Quote(table.SqliteName), null);
                }
                break;
            case DeclareVariableStatement declare:
                foreach (DeclareVariableElement d in declare.Declarations)
                    scope.Declare(d.VariableName.Value, SqlType.FromReference(d.DataType), d.Value == null ? null : Evaluate(d.Value, scope).Value);
                break;
            case SetVariableStatement set when set.Expression != null && set.Variable != null:
            {
                ScalarExpression value = set.AssignmentKind == AssignmentKind.Equals ? set.Expression : new BinaryExpression
                {
                    FirstExpression = set.Variable,
                    SecondExpression = set.Expression,
                    BinaryExpressionType = set.AssignmentKind switch
                    {
                        AssignmentKind.AddEquals => BinaryExpressionType.Add,
                        AssignmentKind.SubtractEquals => BinaryExpressionType.Subtract,
                        AssignmentKind.MultiplyEquals => BinaryExpressionType.Multiply,
                        _ => BinaryExpressionType.Divide,
                    },
                };
                Assign(scope, set.Variable.Name, Evaluate(value, scope).Value);
                break;
            }
            case IfStatement ifs:
                if (Test(ifs.Predicate, scope)) Execute(ifs.ThenStatement, scope);
                else if (ifs.ElseStatement != null) Execute(ifs.ElseStatement, scope);
                break;
            case WhileStatement loop:
                while (!scope.Returned && Test(loop.Predicate, scope))
                {
                    Execute(loop.Statement, scope);
                    scope.Continuing = false;
                    if (scope.Breaking)
                    {
                        scope.Breaking = false;
                        break;
                    }
                }
                break;
            case BeginEndBlockStatement block:
                Block(block.StatementList.Statements, scope);
                break;
            case BreakStatement:
                scope.Breaking = true;
                break;
            case ContinueStatement:
                scope.Continuing = true;
                break;
            case ReturnStatement ret:
                scope.ReturnValue = ret.Expression == null ? null : Evaluate(ret.Expression, scope).Value;
                scope.Returned = true;
                break;
            case DeclareCursorStatement declareCursor:
                // Declaring a cursor name that is already in use replaces the cursor here, where
                // SQL Server raises error 16915.
                scope.Session.Cursors[declareCursor.Name.Value] = new Cursor { Select = declareCursor.CursorDefinition.Select };
                break;
            case OpenCursorStatement open:
            {
                Cursor cursor = CursorOf(scope, open.Cursor);
                (cursor.Rows, Query query) = Select(cursor.Select.QueryExpression, scope);
                cursor.Columns = query.Columns;
                cursor.Position = 0;
                break;
            }
            case FetchCursorStatement fetch:
            {
                Cursor cursor = CursorOf(scope, fetch.Cursor);
                if (cursor.Rows == null) throw new SqlError(16917, "Cursor is not open.");
                // Only FETCH NEXT is accepted; SQL Server also offers PRIOR, FIRST, LAST, ABSOLUTE
                // and RELATIVE on scrollable cursors.
                if (fetch.FetchType != null && fetch.FetchType.Orientation is not (FetchOrientation.Next or FetchOrientation.None))
                    throw new SqlError(16911, "fetch: The fetch type is not supported by the stand-in.");
                if (cursor.Position >= cursor.Rows.Count)
                {
                    scope.Session.FetchStatus = -1;
                    break;
                }
                object[] row = cursor.Rows[cursor.Position++];
                if (fetch.IntoVariables.Count != row.Length)
                    throw new SqlError(16924, "Cursorfetch: The number of variables declared in the INTO list must match that of selected columns.");
                for (int i = 0; i < row.Length; i++)
                    Assign(scope, fetch.IntoVariables[i].Name, row[i]);
                scope.Session.FetchStatus = 0;
                break;
            }
            case CloseCursorStatement close:
                CursorOf(scope, close.Cursor).Rows = null;
                break;
            case DeallocateCursorStatement deallocate:
                scope.Session.Cursors.Remove(deallocate.Cursor.Name.Value);
                break;
            case CreateFunctionStatement function:
                CreateFunction(function);
                break;
            // An existing procedure of the same name is replaced without error, and CreateFunction
            // does the same for functions. SQL Server's CREATE PROCEDURE or CREATE FUNCTION fails
            // with 2714 when the name is taken.
            case CreateProcedureStatement procedure:
                procedures[procedure.ProcedureReference.Name.BaseIdentifier.Value] = new Procedure
                {
                    Name = procedure.ProcedureReference.Name.BaseIdentifier.Value,
                    Parameters = procedure.Parameters,
                    Body = procedure.StatementList,
                };
                break;
            // PRINT sends no message and SET options such as NOCOUNT have no effect in this stub,
            // so row counts are still reported after SET NOCOUNT ON, unlike SQL Server.
            case PrintStatement:
            case PredicateSetStatement:
                break;
            default:
                throw new SqlError(102, $"Incorrect syntax: {statement.GetType().Name} is not supported by the stand-in.");
        }
    }

    static void Changed(ExecScope scope, byte command, int count)
    {
        scope.RowCount = count;
        scope.Output.Add(new CountResult(command, count));
    }

    static void Assign(ExecScope scope, string name, object value)
    {
        Variable v = scope.Get(name);
        v.Value = v.Type.ToStorage(value);
    }

    static Cursor CursorOf(ExecScope scope, CursorId id) =>
        scope.Session.Cursors.GetValueOrDefault(id.Name.Value) ?? throw new SqlError(16916, $"A cursor with the name '{id.Name.Value}' does not exist.");

    void CreateTable(ExecScope scope, CreateTableStatement create)
    {
        string name = create.SchemaObjectName.BaseIdentifier.Value;
        bool temp = name.StartsWith('#');
        if (ObjectExists(scope.Session, name))
            throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
        TableInfo table = new()
        {
            Name = name,
            SqliteName = temp ? $"tmp{scope.Session.Id}_{name.TrimStart('#')}" : name,
            Columns = new List<Column>(),
        };
        Translator t = new(this, scope);
        List<string> definitions = new();
        foreach (ColumnDefinition c in create.Definition.ColumnDefinitions)
        {
            SqlType type = SqlType.FromReference(c.DataType);
            table.Columns.Add(new Column(c.ColumnIdentifier.Value, type));
            // IDENTITY seed and increment are not read: IDENTITY(100,5) numbers from 1 by steps of
            // 1 here, where SQL Server gives 100, 105, 110. The column also becomes the table's
            // primary key even when the script declares none.
            List<string> parts = new() { Translator.Quote(c.ColumnIdentifier.Value) };
            // An IDENTITY column numbers the rows from 1, as SQLite's autoincrementing key does.
            parts.Add(c.IdentityOptions != null ? "INTEGER PRIMARY KEY AUTOINCREMENT" : type.SqliteDeclaration);
            foreach (ConstraintDefinition constraint in c.Constraints)
            {
                if (constraint is NullableConstraintDefinition { Nullable: false }) parts.Add("NOT NULL");
                if (constraint is UniqueConstraintDefinition unique && c.IdentityOptions == null)
                    parts.Add(unique.IsPrimaryKey ? "PRIMARY KEY" : "UNIQUE");
            }
            if (c.DefaultConstraint != null)
                parts.Add("DEFAULT (" + t.Scalar(c.DefaultConstraint.Expression, new QueryScope()).Text + ")");
            definitions.Add(string.Join(" ", parts));
        }
        foreach (ConstraintDefinition constraint in create.Definition.TableConstraints)
            if (constraint is UniqueConstraintDefinition unique)
                definitions.Add((unique.IsPrimaryKey ? "PRIMARY KEY (" : "UNIQUE (")
                    + string.Join(", ", unique.Columns.Select(x => Translator.Quote(x.Column.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
        NonQuery($"CREATE TABLE {Translator.Quote(table.SqliteName)} ({string.Join(", ", definitions)})", null);
        (temp ? scope.Session.TempTables : tables)[name] = table;
    }

    void CreateFunction(CreateFunctionStatement create)
    {
        // Only scalar functions can be created; SQL Server also has inline and multi-statement
        // table-valued functions.
        if (create.ReturnType is not ScalarFunctionReturnType returns)
            throw new SqlError(102, "Incorrect syntax: only scalar functions are supported by the stand-in.");
        UserFunction f = new()
        {
            SqliteName = "udf_" + create.Name.BaseIdentifier.Value.ToLowerInvariant(),
            Parameters = create.Parameters.Select(p => new Column(p.VariableName.Value, SqlType.FromReference(p.DataType))).ToList(),
            ReturnType = SqlType.FromReference(returns.DataType),
            Body = create.StatementList,
        };
        functions[create.Name.BaseIdentifier.Value] = f;
        db.CreateFunction<object>(f.SqliteName, args => CallFunction(f, args), false);
    }

    /// <summary>Runs a scalar function's body when SQLite meets a call of it in a statement.</summary>
    object CallFunction(UserFunction f, object[] args)
    {
        if (args.Length != f.Parameters.Count)
            throw new SqlError(313, "An insufficient number of arguments were supplied for the procedure or function.");
        ExecScope scope = new(current);
        for (int i = 0; i < args.Length; i++)
            scope.Declare(f.Parameters[i].Name, f.Parameters[i].Type, args[i] is DBNull ? null : args[i]);
        Block(f.Body.Statements, scope);
        return f.ReturnType.ToStorage(scope.ReturnValue) ?? DBNull.Value;
    }
}

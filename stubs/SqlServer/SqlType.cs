// Part of the SQL Server stand-in (see Program.cs): the T-SQL types it knows, how a value of each is
// kept in SQLite and how it is handed back to a client.
using System.Globalization;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

/// <summary>
/// Maps T-SQL types onto SQLite storage and back to CLR values for the client. Unlike SQL Server,
/// decimal, numeric and money values are kept as SQLite REAL (double), so they have double
/// precision rather than exact decimal digits. String and GUID columns always compare without
/// regard to case, whatever collation is declared.
/// </summary>
enum TypeKind { Int, BigInt, SmallInt, TinyInt, Bit, Decimal, Float, Real, String, DateTime, DateTime2, Date, Guid, Binary }

sealed record SqlType(TypeKind Kind, int Length = 0, bool Max = false, byte Precision = 18, byte Scale = 0)
{
    public static readonly SqlType Int = new(TypeKind.Int);
    public static readonly SqlType BigInt = new(TypeKind.BigInt);
    public static readonly SqlType Bit = new(TypeKind.Bit);
    public static readonly SqlType Float = new(TypeKind.Float);
    public static readonly SqlType DateTime = new(TypeKind.DateTime);
    public static readonly SqlType DateTime2 = new(TypeKind.DateTime2);
    public static readonly SqlType Guid = new(TypeKind.Guid);
    public static readonly SqlType NVarChar = new(TypeKind.String, 4000);
    public static readonly SqlType NVarCharMax = new(TypeKind.String, 0, true);

    public bool IsString => Kind == TypeKind.String;
    public bool IsDate => Kind is TypeKind.DateTime or TypeKind.DateTime2 or TypeKind.Date;
    public bool IsNumeric => Kind is TypeKind.Int or TypeKind.BigInt or TypeKind.SmallInt or TypeKind.TinyInt
        or TypeKind.Bit or TypeKind.Decimal or TypeKind.Float or TypeKind.Real;

    /// <summary>The column type SQLite is given for this type.</summary>
    public string SqliteDeclaration => Kind switch
    {
        TypeKind.Int or TypeKind.BigInt or TypeKind.SmallInt or TypeKind.TinyInt or TypeKind.Bit => "INTEGER",
        TypeKind.Decimal or TypeKind.Float or TypeKind.Real => "REAL",
        TypeKind.Binary => "BLOB",
        TypeKind.String or TypeKind.Guid => "TEXT COLLATE NOCASE",
        _ => "TEXT",
    };

    /// <summary>A compact name, used to hand a type to the SQLite functions (CONVERT, CAST).</summary>
    public string Code => Kind.ToString() + ":" + (Max ? -1 : Length) + ":" + Scale;

    public static SqlType FromCode(string code)
    {
        string[] p = code.Split(':');
        int len = int.Parse(p[1], CultureInfo.InvariantCulture);
        // A type rebuilt from its code always has precision 18, so a CAST or CONVERT to
        // decimal(p,s) reports precision 18 where SQL Server reports p.
        return new SqlType(Enum.Parse<TypeKind>(p[0]), Math.Max(len, 0), len < 0, 18, byte.Parse(p[2], CultureInfo.InvariantCulture));
    }

    public static SqlType FromReference(DataTypeReference reference)
    {
        if (reference is not SqlDataTypeReference sql)
            throw new SqlError(2715, $"Column, parameter, or variable: Cannot find data type {reference.Name.BaseIdentifier.Value}.");
        int? first = null;
        bool max = false;
        if (sql.Parameters.Count > 0)
        {
            if (sql.Parameters[0] is MaxLiteral) max = true;
            else first = int.Parse(sql.Parameters[0].Value, CultureInfo.InvariantCulture);
        }
        byte scale = sql.Parameters.Count > 1 ? byte.Parse(sql.Parameters[1].Value, CultureInfo.InvariantCulture) : (byte)0;
        // A varchar or nvarchar with no length gets 30 here in every context, while SQL Server
        // uses 30 only in CAST and CONVERT and 1 in declarations. Money and smallmoney become
        // decimal(19,4), so clients see decimal rather than SQL Server's money type.
        return sql.SqlDataTypeOption switch
        {
            SqlDataTypeOption.Int => Int,
            SqlDataTypeOption.BigInt => BigInt,
            SqlDataTypeOption.SmallInt => new SqlType(TypeKind.SmallInt),
            SqlDataTypeOption.TinyInt => new SqlType(TypeKind.TinyInt),
            SqlDataTypeOption.Bit => Bit,
            SqlDataTypeOption.Decimal or SqlDataTypeOption.Numeric => new SqlType(TypeKind.Decimal, 0, false, (byte)(first ?? 18), scale),
            SqlDataTypeOption.Money or SqlDataTypeOption.SmallMoney => new SqlType(TypeKind.Decimal, 0, false, 19, 4),
            SqlDataTypeOption.Float => Float,
            SqlDataTypeOption.Real => new SqlType(TypeKind.Real),
            SqlDataTypeOption.Char or SqlDataTypeOption.VarChar or SqlDataTypeOption.NChar or SqlDataTypeOption.NVarChar
                => new SqlType(TypeKind.String, first ?? (sql.SqlDataTypeOption is SqlDataTypeOption.VarChar or SqlDataTypeOption.NVarChar && sql.Parameters.Count == 0 ? 30 : 1), max),
            SqlDataTypeOption.Text or SqlDataTypeOption.NText => NVarCharMax,
            SqlDataTypeOption.DateTime or SqlDataTypeOption.SmallDateTime => DateTime,
            SqlDataTypeOption.DateTime2 => DateTime2,
            SqlDataTypeOption.Date => new SqlType(TypeKind.Date),
            SqlDataTypeOption.UniqueIdentifier => Guid,
            SqlDataTypeOption.Binary or SqlDataTypeOption.VarBinary or SqlDataTypeOption.Image
                => new SqlType(TypeKind.Binary, first ?? 1, max || sql.SqlDataTypeOption == SqlDataTypeOption.Image),
            _ => throw new SqlError(2715, $"Column, parameter, or variable: Cannot find data type {sql.SqlDataTypeOption}."),
        };
    }

    // ---- values: SQLite keeps integers, reals, text (dates as sortable text, GUIDs upper case) and blobs

    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fffffff";

    public static string FormatDate(System.DateTime d) => d.ToString(DateFormat, CultureInfo.InvariantCulture);

    public static System.DateTime ParseDate(string s)
    {
        s = s.Trim();
        string[] formats = { DateFormat, "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyy/MM/dd HH:mm:ss.FFFFFFF", "yyyy/MM/dd" };
        if (System.DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out System.DateTime d)
            || System.DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d))
            return d;
        throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
    }

    /// <summary>A client's or an expression's value in the form SQLite keeps for this type.</summary>
    public object ToStorage(object value)
    {
        if (value is null or DBNull) return null;
        switch (Kind)
        {
            case TypeKind.Int: case TypeKind.BigInt: case TypeKind.SmallInt: case TypeKind.TinyInt: case TypeKind.Bit:
                return value switch
                {
                    bool b => b ? 1L : 0L,
                    string s => long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long l) ? l
                        : throw new SqlError(245, $"Conversion failed when converting the nvarchar value '{s}' to data type int."),
                    double d => (long)Math.Truncate(d),
                    decimal m => (long)Math.Truncate(m),
                    _ => Convert.ToInt64(value, CultureInfo.InvariantCulture),
                };
            case TypeKind.Decimal: case TypeKind.Float: case TypeKind.Real:
                return value is string str
                    ? double.TryParse(str.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double x) ? x
                        : throw new SqlError(8114, $"Error converting data type nvarchar to {Kind.ToString().ToLowerInvariant()}.")
                    : Convert.ToDouble(value, CultureInfo.InvariantCulture);
            case TypeKind.String:
                string text = value switch
                {
                    string s => s,
                    double d => d.ToString("0.############", CultureInfo.InvariantCulture),
                    System.DateTime dt => FormatDate(dt),
                    System.Guid g => g.ToString().ToUpperInvariant(),
                    bool b => b ? "1" : "0",
                    byte[] bytes => System.Text.Encoding.Unicode.GetString(bytes),
                    _ => Convert.ToString(value, CultureInfo.InvariantCulture),
                };
                // Text longer than the declared length is cut off silently here, whereas SQL
                // Server raises a truncation error when such a value is inserted into or updated
                // in a table column.
                return !Max && Length > 0 && text.Length > Length ? text.Substring(0, Length) : text;
            case TypeKind.DateTime: case TypeKind.DateTime2:
                return FormatDate(value is System.DateTime d2 ? d2 : ParseDate(Convert.ToString(value, CultureInfo.InvariantCulture)));
            case TypeKind.Date:
                return FormatDate((value is System.DateTime d3 ? d3 : ParseDate(Convert.ToString(value, CultureInfo.InvariantCulture))).Date);
            case TypeKind.Guid:
                string gs = Convert.ToString(value, CultureInfo.InvariantCulture);
                return System.Guid.TryParse(gs, out System.Guid guid) ? guid.ToString().ToUpperInvariant()
                    : throw new SqlError(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
            default:
                return value is string bs ? System.Text.Encoding.Unicode.GetBytes(bs) : value;
        }
    }

    /// <summary>A stored value as the CLR value a client reads for this type.</summary>
    public object ToClient(object stored)
    {
        if (stored is null or DBNull) return null;
        return Kind switch
        {
            TypeKind.Int => (object)(int)Convert.ToInt64(ToStorage(stored), CultureInfo.InvariantCulture),
            TypeKind.BigInt => Convert.ToInt64(ToStorage(stored), CultureInfo.InvariantCulture),
            TypeKind.SmallInt => (short)Convert.ToInt64(ToStorage(stored), CultureInfo.InvariantCulture),
            TypeKind.TinyInt => (byte)Convert.ToInt64(ToStorage(stored), CultureInfo.InvariantCulture),
            TypeKind.Bit => Convert.ToInt64(ToStorage(stored), CultureInfo.InvariantCulture) != 0,
            TypeKind.Decimal => Math.Round((decimal)Convert.ToDouble(ToStorage(stored), CultureInfo.InvariantCulture), Scale),
            TypeKind.Float => Convert.ToDouble(ToStorage(stored), CultureInfo.InvariantCulture),
            TypeKind.Real => (float)Convert.ToDouble(ToStorage(stored), CultureInfo.InvariantCulture),
            TypeKind.String => (string)ToStorage(stored),
            TypeKind.DateTime or TypeKind.DateTime2 or TypeKind.Date => ParseDate((string)ToStorage(stored)),
            TypeKind.Guid => System.Guid.Parse((string)ToStorage(stored)),
            _ => stored as byte[] ?? System.Text.Encoding.Unicode.GetBytes(Convert.ToString(stored, CultureInfo.InvariantCulture)),
        };
    }

    /// <summary>The type of a column whose source gave no type, from the values SQLite returned.</summary>
    public static SqlType FromValues(IEnumerable<object> values)
    {
        SqlType type = null;
        foreach (object v in values)
        {
            SqlType t = v switch
            {
                long l when l is >= int.MinValue and <= int.MaxValue => Int,
                long => BigInt,
                double => Float,
                byte[] => new SqlType(TypeKind.Binary, 8000),
                string => NVarChar,
                _ => null,
            };
            if (t == null) continue;
            if (type == null || (type.Kind == TypeKind.Int && t.Kind == TypeKind.BigInt)) type = t;
        }
        return type ?? Int;
    }

}

/// <summary>An error reported to the client as SQL Server would, with its number.</summary>
sealed class SqlError : Exception
{
    public int Number { get; }
    public SqlError(int number, string message) : base(message) => Number = number;
}

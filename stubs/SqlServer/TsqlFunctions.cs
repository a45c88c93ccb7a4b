// Part of the SQL Server stand-in (see Program.cs): the T-SQL built-in functions whose rules SQLite
// lacks, registered on the SQLite connection under the names the translator gives them.
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class TsqlFunctions
{
    static bool Null(object v) => v is null or DBNull;

    static string Text(object v) => v switch
    {
        double d => d.ToString("0.############", CultureInfo.InvariantCulture),
        _ => System.Convert.ToString(v, CultureInfo.InvariantCulture),
    };

    static DateTime Date(object v) => v switch
    {
        long days => new DateTime(1900, 1, 1).AddDays(days),
        double days => new DateTime(1900, 1, 1).AddDays(days),
        _ => SqlType.ParseDate(Text(v)),
    };

    static long Number(object v) => v is string s ? long.Parse(s.Trim(), CultureInfo.InvariantCulture) : System.Convert.ToInt64(v, CultureInfo.InvariantCulture);

    public static void Register(SqliteConnection db)
    {
        db.CreateFunction("tsql_getdate", () => SqlType.FormatDate(DateTime.Now), false);
        db.CreateFunction("tsql_getutcdate", () => SqlType.FormatDate(DateTime.UtcNow), false);
        db.CreateFunction("tsql_newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
        db.CreateFunction<string, object, object, object>("tsql_dateadd", (part, n, d) =>
            Null(n) || Null(d) ? DBNull.Value : SqlType.FormatDate(DateAdd(part, Number(n), Date(d))), true);
        db.CreateFunction<string, object, object, object>("tsql_datediff", (part, a, b) =>
            Null(a) || Null(b) ? DBNull.Value : DateDiff(part, Date(a), Date(b)), true);
        db.CreateFunction<string, object, object>("tsql_datename", (part, d) =>
            Null(d) ? DBNull.Value : DateName(part, Date(d)), true);
        db.CreateFunction<string, object, object>("tsql_datepart", (part, d) =>
            Null(d) ? DBNull.Value : DatePart(part, Date(d)), true);
        db.CreateFunction<object, object>("tsql_len", s => Null(s) ? DBNull.Value : (long)Text(s).TrimEnd(' ').Length, true);
        db.CreateFunction<object, object, object>("tsql_left", (s, n) =>
            Null(s) || Null(n) ? DBNull.Value : Left(Text(s), Number(n)), true);
        db.CreateFunction<object, object, object>("tsql_right", (s, n) =>
            Null(s) || Null(n) ? DBNull.Value : Right(Text(s), Number(n)), true);
        db.CreateFunction<object, object, object, object>("tsql_substring", (s, start, length) =>
            Null(s) || Null(start) || Null(length) ? DBNull.Value : Substring(Text(s), Number(start), Number(length)), true);
        db.CreateFunction("tsql_charindex", (object[] a) =>
            a.Length < 2 || Null(a[0]) || Null(a[1]) ? DBNull.Value : CharIndex(Text(a[0]), Text(a[1]), a.Length > 2 && !Null(a[2]) ? Number(a[2]) : 1), true);
        db.CreateFunction<string, object, object, string, object>("tsql_convert", (target, value, style, source) =>
            Null(value) ? DBNull.Value : Convert(SqlType.FromCode(target), value, Null(style) ? 0 : (int)Number(style), source), false);
    }

    static object Left(string s, long n)
    {
        if (n < 0) throw new SqlError(536, "Invalid length parameter passed to the left function.");
        return s.Substring(0, (int)Math.Min(n, s.Length));
    }

    static object Right(string s, long n)
    {
        if (n < 0) throw new SqlError(536, "Invalid length parameter passed to the right function.");
        return s.Substring(s.Length - (int)Math.Min(n, s.Length));
    }

    /// <summary>SUBSTRING by T-SQL's rules: a start below 1 still counts toward the length.</summary>
    static object Substring(string s, long start, long length)
    {
        if (length < 0) throw new SqlError(537, "Invalid length parameter passed to the substring function.");
        long from = Math.Max(start, 1), to = Math.Min(start + length, s.Length + 1L);
        return to <= from ? "" : s.Substring((int)from - 1, (int)(to - from));
    }

    static object CharIndex(string find, string s, long start)
    {
        if (find.Length == 0) return 0L;
        int from = (int)Math.Max(start, 1) - 1;
        if (from >= s.Length) return 0L;
        return (long)(s.IndexOf(find, from, StringComparison.OrdinalIgnoreCase) + 1);
    }

    /// <summary>
    /// Only the parts listed here are recognized: microsecond and nanosecond, which SQL Server's
    /// date functions accept, raise error 155 in this stub, and so does iso_week, which SQL
    /// Server's DATEPART and DATENAME accept.
    /// </summary>
    static string Part(string part) => part.ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year",
        "qq" or "q" or "quarter" => "quarter",
        "mm" or "m" or "month" => "month",
        "dy" or "y" or "dayofyear" => "dayofyear",
        "dd" or "d" or "day" => "day",
        "wk" or "ww" or "week" => "week",
        "dw" or "w" or "weekday" => "weekday",
        "hh" or "hour" => "hour",
        "mi" or "n" or "minute" => "minute",
        "ss" or "s" or "second" => "second",
        "ms" or "millisecond" => "millisecond",
        _ => throw new SqlError(155, $"'{part}' is not a recognized datepart option."),
    };

    static DateTime DateAdd(string part, long n, DateTime d) => Part(part) switch
    {
        "year" => d.AddYears((int)n),
        "quarter" => d.AddMonths((int)n * 3),
        "month" => d.AddMonths((int)n),
        "week" => d.AddDays(n * 7),
        "hour" => d.AddHours(n),
        "minute" => d.AddMinutes(n),
        "second" => d.AddSeconds(n),
        "millisecond" => d.AddMilliseconds(n),
        _ => d.AddDays(n),
    };

    static long DateDiff(string part, DateTime a, DateTime b) => Part(part) switch
    {
        "year" => b.Year - a.Year,
        "quarter" => (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3,
        "month" => (b.Year - a.Year) * 12 + b.Month - a.Month,
        "week" => ((b.Date - a.Date).Days + (int)a.DayOfWeek - (int)b.DayOfWeek) / 7,
        "hour" => (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour,
        "minute" => (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute,
        "second" => (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond,
        "millisecond" => (long)(b - a).TotalMilliseconds,
        _ => (b.Date - a.Date).Days,
    };

    static long Trunc(DateTime d, long unit) => d.Ticks - d.Ticks % unit;

    /// <summary>
    /// The weekday number always counts Sunday as 1. SQL Server gives that only under its default
    /// us_english setting of DATEFIRST 7, and this stub does not follow SET DATEFIRST.
    /// </summary>
    static long DatePart(string part, DateTime d) => Part(part) switch
    {
        "year" => d.Year,
        "quarter" => (d.Month - 1) / 3 + 1,
        "month" => d.Month,
        "dayofyear" => d.DayOfYear,
        "week" => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
        "weekday" => (int)d.DayOfWeek + 1,
        "hour" => d.Hour,
        "minute" => d.Minute,
        "second" => d.Second,
        "millisecond" => d.Millisecond,
        _ => d.Day,
    };

    static string DateName(string part, DateTime d) => Part(part) switch
    {
        "month" => d.ToString("MMMM", CultureInfo.InvariantCulture),
        "weekday" => d.ToString("dddd", CultureInfo.InvariantCulture),
        string p => DatePart(p, d).ToString(CultureInfo.InvariantCulture),
    };

    /// <summary>CONVERT and CAST; a date turned into text takes the style's layout.</summary>
    static object Convert(SqlType target, object value, int style, string source)
    {
        SqlType from = source.Length == 0 ? null : SqlType.FromCode(source);
        if (target.IsString && from is { IsDate: true })
            return target.ToStorage(DateText(Date(value), style));
        if (target.IsDate)
            return SqlType.FormatDate(target.Kind == TypeKind.Date ? Date(value).Date : Date(value));
        return target.ToStorage(value);
    }

    /// <summary>
    /// Any style not listed, such as 101 or 103, falls to the style 0 layout "mon dd yyyy hh:miAM"
    /// here, whereas SQL Server gives each of those styles its own layout.
    /// </summary>
    static string DateText(DateTime d, int style) => style switch
    {
        20 or 120 => d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
        21 or 121 => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
        23 => d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
        102 => d.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture),
        111 => d.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
        112 => d.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
        8 or 108 => d.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
        126 => d.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture),
        _ => d.ToString("MMM", CultureInfo.InvariantCulture) + " " + d.Day.ToString(CultureInfo.InvariantCulture).PadLeft(2) + " "
             + d.Year + " " + d.ToString("%h", CultureInfo.InvariantCulture).PadLeft(2) + ":" + d.ToString("mmtt", CultureInfo.InvariantCulture),
    };
}

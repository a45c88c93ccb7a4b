/*
 * Each test writes an error or system log entry whose content is a fresh code, reads the log back
 * by date range, and picks out its own entry by that content. This keeps rows from other tests and
 * earlier runs out of the checks. The source stored with an entry is the class and method name
 * taken from MethodBase.GetCurrentMethod.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using MESClassLibrary.BLL.Log;
using Xunit;

namespace MESClassLibrary.Tests
{
    [Collection("Database")]
    public class LogTests
    {
        private static DataRow[] WithContent(DataTable t, string column, string content)
        {
            // A null cell is read as an empty string, so rows without content are skipped instead
            // of throwing.
            return t.Rows.Cast<DataRow>().Where(r => (r[column] as string ?? "").Contains(content)).ToArray();
        }

        /// <summary>The one row holding content that search finds with today as both bounds; yesterday as both finds none.</summary>
        private static DataRow FoundWithTodayOnly(Func<string, string, DataTable> search, string column, string content)
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd"), yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            // Single fails if the entry is missing or was logged twice.
            DataRow row = WithContent(search(today, today), column, content).Single();
            // Searching yesterday to yesterday must not find a row written today, so the range
            // check fails if the lower bound is ignored.
            Assert.Empty(WithContent(search(yesterday, yesterday), column, content));
            return row;
        }

        [Fact]
        public void J9_AddInfo_logs_the_error_with_its_source_and_today_as_both_bounds_finds_it()
        {
            string content = Db.Code("E");
            LogErrBLL.AddInfo(content, MethodBase.GetCurrentMethod());

            DataRow row = FoundWithTodayOnly(new LogErrBLL().SearchInfoByTime, "ErrContent", content);
            Assert.Equal("LogTests.J9_AddInfo_logs_the_error_with_its_source_and_today_as_both_bounds_finds_it", row["ErrSource"]);
        }

        [Fact]
        public void J9_a_failing_call_returns_null_and_leaves_its_error_in_the_log()
        {
            // An unparsable date makes the call return null instead of throwing.
            Assert.Null(new LogSysBLL().SearchInfoByTime("not a date", "0"));

            DataTable log = new LogErrBLL().SearchInfoByTime(DateTime.Today.ToString("yyyy-MM-dd"), "0");
            // The row is matched by source alone, so any earlier failure of the same call today
            // also satisfies this check.
            Assert.Contains(log.Rows.Cast<DataRow>(), r => (string)r["ErrSource"] == "LogSysBLL.SearchInfoByTime");
        }

        [Fact]
        public void J10_a_system_log_of_today_is_found_with_today_as_both_bounds()
        {
            string content = Db.Code("S");
            LogSysBLL.AddInfo(content, MethodBase.GetCurrentMethod());

            DataRow row = FoundWithTodayOnly(new LogSysBLL().SearchInfoByTime, "SysContent", content);
            Assert.Equal("LogTests.J10_a_system_log_of_today_is_found_with_today_as_both_bounds", row["SysSource"]);
        }
    }
}

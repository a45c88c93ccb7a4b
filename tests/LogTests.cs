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
            return t.Rows.Cast<DataRow>().Where(r => (r[column] as string ?? "").Contains(content)).ToArray();
        }

        [Fact]
        public void J9_AddInfo_logs_the_error_with_its_source_and_today_as_both_bounds_finds_it()
        {
            string content = Db.Code("E");
            LogErrBLL.AddInfo(content, MethodBase.GetCurrentMethod());
            string today = DateTime.Today.ToString("yyyy-MM-dd");

            DataRow row = WithContent(new LogErrBLL().SearchInfoByTime(today, today), "ErrContent", content).Single();
            Assert.Equal("LogTests.J9_AddInfo_logs_the_error_with_its_source_and_today_as_both_bounds_finds_it", row["ErrSource"]);
            string yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            Assert.Empty(WithContent(new LogErrBLL().SearchInfoByTime(yesterday, yesterday), "ErrContent", content));
        }

        [Fact]
        public void J9_a_failing_call_returns_null_and_leaves_its_error_in_the_log()
        {
            Assert.Null(new LogSysBLL().SearchInfoByTime("not a date", "0"));

            DataTable log = new LogErrBLL().SearchInfoByTime(DateTime.Today.ToString("yyyy-MM-dd"), "0");
            Assert.Contains(log.Rows.Cast<DataRow>(), r => (string)r["ErrSource"] == "LogSysBLL.SearchInfoByTime");
        }

        [Fact]
        public void J10_a_system_log_of_today_is_found_with_today_as_both_bounds()
        {
            string content = Db.Code("S");
            LogSysBLL.AddInfo(content, MethodBase.GetCurrentMethod());
            string today = DateTime.Today.ToString("yyyy-MM-dd");

            DataRow row = WithContent(new LogSysBLL().SearchInfoByTime(today, today), "SysContent", content).Single();
            Assert.Equal("LogTests.J10_a_system_log_of_today_is_found_with_today_as_both_bounds", row["SysSource"]);
            string yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            Assert.Empty(WithContent(new LogSysBLL().SearchInfoByTime(yesterday, yesterday), "SysContent", content));
        }
    }
}

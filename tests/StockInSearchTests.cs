/*
 * Checks the stock-in search against the database. Each test seeds six rows on its own day through
 * Rows, so rows from other tests stay out of its window. It then queries the business layer for a
 * day window built by Day and reads the paged JSON back through Page and Barcodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using MESClassLibrary.BLL.Stock;
using Xunit;

namespace MESClassLibrary.Tests
{
    /// <summary>
    /// Tests in the Database collection run one after another, so seeded rows and queries never
    /// overlap between them.
    /// </summary>
    [Collection("Database")]
    public class StockInSearchTests
    {
        private readonly StockInBLL bll = new StockInBLL();

        /// <summary>Stock-in rows of one day, each test its own day, and their inspections.</summary>
        private static string[] Rows(DateTime day)
        {
            string[] barcodes = Enumerable.Range(0, 6).Select(i => Db.Code("SB")).ToArray();
            // Only b0, b1 and b2 should match: b3 carries flag "0", b4 falls after the next
            // midnight, and b5 was inspected as 返修 rather than 合格.
            object[][] rows =
            {
                new object[] { barcodes[0], "1", day.AddHours(10), "合格", "白班", "红色，保险杠，前，A型" },
                new object[] { barcodes[1], "1", day.AddHours(11), "合格", "夜班", "蓝色，门槛，左，B型" },
                new object[] { barcodes[2], "1", day.AddHours(12), "合格", "白班", "红色，门槛，右，C型" },
                new object[] { barcodes[3], "0", day.AddHours(13), "合格", "白班", "红色，保险杠，前，A型" },
                new object[] { barcodes[4], "1", day.AddDays(1).AddHours(1), "合格", "白班", "红色，保险杠，前，A型" },
                new object[] { barcodes[5], "1", day.AddHours(14), "返修", "白班", "红色，保险杠，前，A型" },
            };
            foreach (object[] r in rows)
            {
                Db.StockIn((string)r[0], (string)r[1], (DateTime)r[2], (string)r[3], (string)r[4], (string)r[5]);
            }
            return barcodes;
        }

        private static string Day(DateTime day, int hour)
        {
            // Day(day, 24) gives the following midnight, such as 2002-05-07 00:00:00, which closes
            // the window before b4 at 01:00.
            return day.AddHours(hour).ToString("yyyy-MM-dd HH:mm:ss");
        }

        private static Dictionary<string, object> Page(string json)
        {
            return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
        }

        private static string[] Barcodes(Dictionary<string, object> page)
        {
            // JavaScriptSerializer turns a JSON array into an ArrayList of dictionaries, so each
            // row is cast back before its barcode is read in answer order.
            return ((ArrayList)page["rows"]).Cast<Dictionary<string, object>>().Select(r => (string)r["barcode"]).ToArray();
        }

        [Fact]
        public void J15_SearchInfo_pages_the_passing_rows_newest_first_with_their_inspection()
        {
            DateTime day = new DateTime(2002, 5, 6);
            string[] b = Rows(day);

            Dictionary<string, object> page = Page(bll.SearchInfo("1", "2", Day(day, 0), Day(day, 24), "", "", ""));
            // The total counts all three matches and comes back as a string, while this page holds
            // only the two newest: b2 at noon, then b1 at 11:00.
            Assert.Equal("3", page["total"]);
            Assert.Equal(new[] { b[2], b[1] }, Barcodes(page));
            Dictionary<string, object> first = ((ArrayList)page["rows"]).Cast<Dictionary<string, object>>().First();
            Assert.Equal("白班", first["workClass"]);
            Assert.Equal("红色，门槛，右，C型", first["productInfo"]);

            // SearchInfoAll returns model rows without paging, so they are sorted by seed position
            // and the check ignores the order they come back in.
            Assert.Equal(new[] { b[0], b[1], b[2] }, bll.SearchInfoAll(Day(day, 0), Day(day, 24), "", "", "").Select(m => m.barcode).OrderBy(x => Array.IndexOf(b, x)));
        }

        [Fact]
        public void J15_work_class_colour_and_product_filters_narrow_and_errors_give_empty_answers()
        {
            DateTime day = new DateTime(2002, 5, 8);
            string[] b = Rows(day);
            string from = Day(day, 0), to = Day(day, 24);

            // The night-shift b1 drops out under 白班, while 门槛 below matches both b1 and b2 by
            // product text.
            Assert.Equal(new[] { b[2], b[0] }, Barcodes(Page(bll.SearchInfo("1", "10", from, to, "白班", "", ""))));
            Assert.Equal(new[] { b[1] }, Barcodes(Page(bll.SearchInfo("1", "10", from, to, "", "蓝色", ""))));
            Assert.Equal(new[] { b[2], b[1] }, Barcodes(Page(bll.SearchInfo("1", "10", from, to, "", "", "门槛"))));
            Assert.Equal(new[] { b[2] }, bll.SearchInfoAll(from, to, "白班", "红色", "门槛").Select(m => m.barcode));

            // A filter matching nothing yields the literal "[]", and an unparsable start date
            // yields an empty string instead of JSON.
            Assert.Equal("[]", bll.SearchInfo("1", "10", from, to, "", "绿色", ""));
            Assert.Equal("", bll.SearchInfo("1", "10", "not a date", to, "", "", ""));
        }
    }
}

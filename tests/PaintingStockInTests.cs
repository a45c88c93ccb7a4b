/*
 * Shift and detail reads of painting stock-in are checked against rows stored through Db.StockIn
 * at chosen hours. Counts takes c1 and c2 from the first row of a result, and Added subtracts the
 * earlier pair from the later one. Evening and Morning read the clock on each use and pick the
 * expected result wherever a window moves with the time of day. Detail tests use fresh codes as
 * colours so that only their own groups are compared.
 */
using System;
using System.Data;
using System.Linq;
using MESClassLibrary.BLL.Painting;
using Xunit;

namespace MESClassLibrary.Tests
{
    /// <summary>
    /// The shift figures count every passing row of a window, so each test compares the counts
    /// before and after it stores its own rows. Which window a call reads depends on the time of day.
    /// </summary>
    [Collection("Database")]
    public class PaintingStockInTests
    {
        private readonly StockInBLL bll = new StockInBLL();
        /// <summary>
        /// These are fixed once, when the class is first used; Evening and Morning read
        /// DateTime.Now on every call.
        /// </summary>
        private static readonly DateTime Today = DateTime.Today, Yesterday = DateTime.Today.AddDays(-1);

        private static bool Evening
        {
            // Evening runs from 19:30 to 23:59:59 today, with both ends excluded.
            get { return DateTime.Now > Today.AddHours(19.5) && DateTime.Now < Today.AddSeconds(86399); }
        }

        private static bool Morning
        {
            // Morning runs from midnight to 07:30, with both ends excluded. Between 07:30 and
            // 19:30 inclusive, neither flag is set.
            get { return DateTime.Now > Today && DateTime.Now < Today.AddHours(7.5); }
        }

        private static void StockIn(DateTime time, string productInfo, int rows = 1, string pass = "1")
        {
            for (int i = 0; i < rows; i++)
            {
                // Every row gets its own barcode. The inspection result is the same fixed value
                // each time, and workClass is null.
                Db.StockIn(Db.Code("PB"), pass, time, "合格", null, productInfo);
            }
        }

        private static int[] Counts(DataTable t)
        {
            // c1 is the bumper count and c2 the sill count, as J12's sums show. A null table stays
            // null.
            return t == null ? null : new[] { (int)t.Rows[0]["c1"], (int)t.Rows[0]["c2"] };
        }

        private static int[] Added(int[] before, int[] after)
        {
            // A null reading after the change gives null. The earlier pair is read as non-null
            // whenever the later one is.
            return after == null ? null : new[] { after[0] - before[0], after[1] - before[1] };
        }

        [Fact]
        public void J12_the_day_shift_and_the_night_before_count_passing_bumpers_and_sills()
        {
            int[] a = Counts(bll.SearchInfoA()), bByA = Counts(bll.SearchInfoBByA());
            StockIn(Today.AddHours(12), "红色，保险杠，前，A型", 2);
            StockIn(Today.AddHours(12), "红色，门槛，左，B型");
            // A row whose pass flag is "0" must not be counted.
            StockIn(Today.AddHours(12), "红色，保险杠，前，A型", 1, "0");
            StockIn(Yesterday.AddHours(22), "白色，保险杠，后，C型", 3);
            StockIn(Yesterday.AddHours(22), "白色，门槛，右，D型");
            // The edges: 19:30:00 is the day shift's, 07:30:00 neither window's, 19:30:00 of yesterday the night's.
            StockIn(Today.AddHours(19.5), "红色，保险杠，前，A型");
            StockIn(Today.AddHours(7.5), "红色，门槛，左，B型");
            StockIn(Yesterday.AddHours(19.5), "红色，门槛，左，B型");

            // Day window: 2 bumpers at noon plus the 19:30 bumper make 3. The sill at noon makes
            // 1, and the 07:30 sill is left out.
            Assert.Equal(new[] { 3, 1 }, Added(a, Counts(bll.SearchInfoA())));
            // Night before: 3 bumpers at 22:00 yesterday. Sills are the 22:00 one plus yesterday's
            // 19:30 one, making 2.
            Assert.Equal(new[] { 3, 2 }, Added(bByA, Counts(bll.SearchInfoBByA())));
        }

        [Fact]
        public void J12_the_night_shift_and_the_day_before_follow_the_time_of_day()
        {
            int[] b = Counts(bll.SearchInfoB()), aByB = Counts(bll.SearchInfoAByB());
            StockIn(Today.AddHours(12), "红色，保险杠，前，A型", 2);
            StockIn(Today.AddHours(12), "红色，门槛，左，B型");
            StockIn(Today.AddHours(21), "蓝色，保险杠，前，A型");
            StockIn(Today.AddHours(21), "蓝色，门槛，左，B型", 2);
            StockIn(Yesterday.AddHours(22), "白色，保险杠，后，C型", 3);
            StockIn(Yesterday.AddHours(22), "白色，门槛，右，D型");
            StockIn(Yesterday.AddHours(12), "黑色，保险杠，后，C型");
            StockIn(Yesterday.AddHours(12), "黑色，门槛，右，D型", 3);

            // When the first reading is null, the second call is skipped and the result stays
            // null.
            int[] bAdded = b == null ? null : Added(b, Counts(bll.SearchInfoB()));
            int[] aByBAdded = aByB == null ? null : Added(aByB, Counts(bll.SearchInfoAByB()));
            // Evening: tonight's 21:00 rows give 1 bumper and 2 sills. Morning: last night's 22:00
            // rows give 3 and 1. In daytime the call is expected to return null.
            Assert.Equal(Evening ? new[] { 1, 2 } : Morning ? new[] { 3, 1 } : null, bAdded);
            // Evening: today's noon rows give 2 and 1. Morning: yesterday's noon rows give 1 and
            // 3.
            Assert.Equal(Evening ? new[] { 2, 1 } : Morning ? new[] { 1, 3 } : null, aByBAdded);
        }

        [Fact]
        public void J13_details_group_by_colour_and_part_type_sills_first()
        {
            string red = Db.Code("红"), green = Db.Code("绿"), evening = Db.Code("晚"), night = Db.Code("夜");
            StockIn(Today.AddHours(12), red + "，保险杠，前，Y型");
            StockIn(Today.AddHours(12), red + "，门槛，左，X型", 2);
            StockIn(Today.AddHours(12), green + "，保险杠，前，X型");
            StockIn(Today.AddHours(21), evening + "，门槛，左，E型");
            StockIn(Yesterday.AddHours(22), night + "，保险杠，后，M型", 2);

            DataRow[] day = bll.SearchDetailA().Rows.Cast<DataRow>().Where(r => r["color"].Equals(red) || r["color"].Equals(green)).ToArray();
            // Rows group by colour and part type, and totle counts the group's rows. The expected
            // order is the red sill group, then green X, then red Y.
            Assert.Equal(new[] { red + " X型 2", green + " X型 1", red + " Y型 1" }, day.Select(r => r["color"] + " " + r["ptype"] + " " + r["totle"]));
            // The id column rises in the same order as the rows.
            Assert.True((int)day[0]["id"] < (int)day[1]["id"] && (int)day[1]["id"] < (int)day[2]["id"]);

            string[] nightRows = bll.SearchDetailB().Rows.Cast<DataRow>().Where(r => r["color"].Equals(evening) || r["color"].Equals(night))
                .Select(r => r["color"] + " " + r["ptype"] + " " + r["totle"]).ToArray();
            // In the evening the night details show tonight's row. At any other time they show
            // last night's.
            Assert.Equal(Evening ? new[] { evening + " E型 1" } : new[] { night + " M型 2" }, nightRows);
        }

        [Fact]
        public void J14_SearchColor_gives_the_stock_in_row_of_a_barcode()
        {
            string barcode = Db.Code("C");
            // The 2003 time keeps this row out of every window the shift tests read.
            Db.Execute("insert into tb_StockIn(ID,barcode,pass,createTime,paintCode) values(@id,@b,'1',@t,'PC-9')", "@id", Db.Id(), "@b", barcode, "@t", new DateTime(2003, 1, 1));

            Assert.Equal("PC-9", bll.SearchColor(barcode).Rows.Cast<DataRow>().Single()["paintCode"]);
            // An unknown barcode gives an empty table, not null.
            Assert.Equal(0, bll.SearchColor(Db.Code("C")).Rows.Count);
        }
    }
}

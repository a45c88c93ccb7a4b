/*
 * Exercises BarCodeBLL's label writes and searches against the database server that the "Database"
 * collection starts once for all its classes. Each test seeds station, product or plan report rows
 * with direct SQL and adds labels through the Label helper, which calls Add_Info. It then checks
 * either the raw tb_BarCode row or what the BLL's searches return. Tests pick out their own rows
 * by station number, stock number or bar code rather than counting whole tables.
 */
using System;
using System.Data;
using System.Linq;
using MESClassLibrary.BLL.BasicInfo;
using MESClassLibrary.Model;
using Xunit;

namespace MESClassLibrary.Tests
{
    [Collection("Database")]
    public class BarCodeBLLTests
    {
        private readonly BarCodeBLL bll = new BarCodeBLL();

        /// <summary>
        /// Fails the test at once if Add_Info reports false, so later asserts never run against a
        /// row that was not stored. StockNo falls back to a Db.Code value only when stockNo is
        /// null; an empty string is kept as given.
        /// </summary>
        private BarCodeModel Label(string stationId, string barCode, int printType = 0, string stockNo = null, string planId = "")
        {
            BarCodeModel md = new BarCodeModel
            {
                ID = Db.Id(), StationID = stationId, OneBarCode = Db.Code("O"), BarCode = barCode, StockNo = stockNo ?? Db.Code("S"),
                PrintType = printType, Import = "0", StationID2 = "", PlanID = planId,
            };
            Assert.True(bll.Add_Info(md));
            return md;
        }

        /// <summary>
        /// Returns the new station's ID, which labels store. Callers keep the station number as
        /// well, because SearchInfo is called with the number.
        /// </summary>
        private static string Station(string stationNo)
        {
            string id = Db.Id();
            Db.Execute("insert into tb_Station(StationID,StationNo) values(@id,@no)", "@id", id, "@no", stationNo);
            return id;
        }

        /// <summary>
        /// Reads the stored row directly, bypassing the BLL; Rows[0] throws if no row has that ID.
        /// </summary>
        private static DataRow Stored(string id)
        {
            return Db.Query("select * from tb_BarCode where ID=@id", "@id", id).Rows[0];
        }

        [Fact]
        public void J7_a_label_is_stored_with_the_server_time_then_stamped_and_scrapped()
        {
            string stationNo = Db.Code("ST"), stationId = Station(stationNo);
            // The model sets no CreateTime, so the stored value comes from the database side. The
            // one-second margins on each side allow for clock and rounding differences.
            DateTime before = DateTime.Now.AddSeconds(-1);
            BarCodeModel md = Label(stationId, Db.Code("B"));
            Assert.InRange((DateTime)Stored(md.ID)["CreateTime"], before, DateTime.Now.AddSeconds(1));
            Assert.Equal(DBNull.Value, Stored(md.ID)["PrintTime"]);

            // A model carrying only StationID is all Update_Info is given; the next test shows
            // which rows it stamps.
            Assert.True(bll.Update_Info(new BarCodeModel { StationID = stationId }));
            Assert.IsType<DateTime>(Stored(md.ID)["PrintTime"]);

            Assert.Equal(md.BarCode, bll.SearchInfo(stationNo).Rows[0]["BarCode"]);
            Assert.Contains(bll.SearchInfoAll().Rows.Cast<DataRow>(), r => (string)r["BarCode"] == md.BarCode);
            // DelBarCode is keyed by bar code alone. Afterwards the label must be absent from all
            // three searches, not only from one.
            Assert.True(bll.DelBarCode(new BarCodeModel { BarCode = md.BarCode }));
            Assert.Equal(0, bll.SearchInfo(stationNo).Rows.Count);
            Assert.DoesNotContain(bll.SearchInfoAll().Rows.Cast<DataRow>(), r => (string)r["BarCode"] == md.BarCode);
            Assert.DoesNotContain(bll.SearchBarCode().Rows.Cast<DataRow>(), r => (string)r["BarCode"] == md.BarCode);
        }

        [Fact]
        public void J7_Update_Info_stamps_only_that_stations_unstamped_labels()
        {
            string station = Station(Db.Code("ST")), otherStation = Station(Db.Code("ST"));
            BarCodeModel stamped = Label(station, Db.Code("B"));
            // A fixed past time lets the assert tell an untouched stamp from a new one. If
            // Update_Info restamped labels that were already printed, PrintTime would no longer
            // equal this value.
            DateTime earlier = new DateTime(2020, 1, 2, 3, 4, 5);
            Db.Execute("update tb_BarCode set PrintTime=@t where ID=@id", "@t", earlier, "@id", stamped.ID);
            BarCodeModel fresh = Label(station, Db.Code("B"));
            BarCodeModel other = Label(otherStation, Db.Code("B"));

            Assert.True(bll.Update_Info(new BarCodeModel { StationID = station }));
            Assert.Equal(earlier, Stored(stamped.ID)["PrintTime"]);
            Assert.IsType<DateTime>(Stored(fresh.ID)["PrintTime"]);
            Assert.Equal(DBNull.Value, Stored(other.ID)["PrintTime"]);
        }

        [Fact]
        public void J8_SearchInfoByStock_gives_the_newest_label_of_the_shift_date_and_no_reprint()
        {
            // Labels made before 08:00 belong to the previous day's shift. At 07:30 the expected
            // date is yesterday; at 08:00 it is today.
            DateTime shiftDate = DateTime.Now.Hour >= 8 ? DateTime.Today : DateTime.Today.AddDays(-1);
            string stockNo = Db.Code("S"), station = Station(Db.Code("ST"));
            // The bar code is nine characters from Db.Code("X"), then the date as six digits
            // yyMMdd, then the serial 00001. This position is where the search is expected to read
            // the date.
            Func<DateTime, string> code = d => Db.Code("X").Substring(0, 9) + d.ToString("yyMMdd") + "00001";
            // Three labels on the shift date carry print types 0, 1 and 2, and one label is from
            // the day before. Only the type 1 label should come back: the reprint (type 2) is
            // excluded, the type 0 label was added earlier, and the fourth has the wrong date.
            Label(station, code(shiftDate), 0, stockNo);
            BarCodeModel newest = Label(station, code(shiftDate), 1, stockNo);
            Label(station, code(shiftDate), 2, stockNo);
            Label(station, code(shiftDate.AddDays(-1)), 0, stockNo);

            DataTable found = bll.SearchInfoByStock(stockNo);
            Assert.Equal(newest.ID, found.Rows.Cast<DataRow>().Single()["ID"]);

            // This stock has only a previous-day label and a reprint, so no label qualifies.
            string otherStock = Db.Code("S");
            Label(station, code(shiftDate.AddDays(-1)), 0, otherStock);
            Label(station, code(shiftDate), 2, otherStock);
            Assert.Equal(0, bll.SearchInfoByStock(otherStock).Rows.Count);
        }

        [Fact]
        public void J8_SearchInfo_lists_one_stations_labels_newest_first_with_print_type_labels()
        {
            string stationNo = Db.Code("ST"), station = Station(stationNo);
            string productStock = Db.Code("S");
            // The product shares its stock number with the auto label only, so only that row gets
            // a ProductName.
            Db.Execute("insert into tb_Product(ProductID,StockNo,ProductName) values(@id,@s,N'后保险杠')", "@id", Db.Id(), "@s", productStock);
            BarCodeModel auto = Label(station, Db.Code("B"), 0, productStock);
            BarCodeModel manual = Label(station, Db.Code("B"), 1);
            BarCodeModel reprint = Label(station, Db.Code("B"), 2);
            // A label on another station checks that SearchInfo filters by station.
            Label(Station(Db.Code("ST")), Db.Code("B"));

            DataRow[] rows = bll.SearchInfo(stationNo).Rows.Cast<DataRow>().ToArray();
            // Newest first is the reverse of add order. PrintType comes back as display text, not
            // the stored number: 2, 1 and 0 give these three strings.
            Assert.Equal(new[] { reprint.BarCode, manual.BarCode, auto.BarCode }, rows.Select(r => (string)r["BarCode"]));
            Assert.Equal(new[] { "补打", "手动打印", "自动打印" }, rows.Select(r => (string)r["PrintType"]));
            Assert.Equal("后保险杠", rows[2]["ProductName"]);
        }

        [Fact]
        public void J8_label_lookups_by_code_carry_material_and_batch_of_the_plan()
        {
            string planId = Db.Id(), station = Station(Db.Code("ST"));
            // The report's InjectionPlanID equals the label's PlanID. Through that match the three
            // lookups below are expected to carry MaterialName and BatchNo.
            Db.Execute("insert into tb_InjectPlanReport(ID,InjectionPlanID,MaterialName,BatchNo) values(@id,@plan,N'PP料',N'B-42')", "@id", Db.Id(), "@plan", planId);
            string barCode = Db.Code("LBL") + "00001";
            BarCodeModel md = Label(station, barCode, 0, null, planId);

            DataRow all = bll.SearchBarCode().Rows.Cast<DataRow>().Single(r => (string)r["BarCode"] == barCode);
            DataRow byOne = bll.SearchBarCodeByOne(md.OneBarCode).Rows.Cast<DataRow>().Single();
            DataRow byTwo = bll.SearchBarCodeByTwo(barCode).Rows.Cast<DataRow>().Single();
            foreach (DataRow r in new[] { all, byOne, byTwo })
            {
                Assert.Equal("PP料", r["MaterialName"]);
                Assert.Equal("B-42", r["BatchNo"]);
            }

            // SearchSerialNoByBarCode is given the bar code without its five-digit serial suffix
            // and must still find the label.
            Assert.Equal(md.ID, bll.SearchSerialNoByBarCode(barCode.Substring(0, barCode.Length - 5)).Rows.Cast<DataRow>().Single()["ID"]);
            Assert.Equal(md.ID, bll.SearchInfoByBarCode(barCode).Rows.Cast<DataRow>().Single()["ID"]);
            // With mode 1, SearchOneBarCode takes the OneBarCode and returns only that one column.
            // With mode 2 it takes the full BarCode and returns a row with its ID.
            DataRow one = bll.SearchOneBarCode(md.OneBarCode, 1).Rows.Cast<DataRow>().Single();
            Assert.Equal(md.OneBarCode, one["OneBarCode"]);
            Assert.Single(one.Table.Columns);
            Assert.Equal(md.ID, bll.SearchOneBarCode(barCode, 2).Rows.Cast<DataRow>().Single()["ID"]);
        }
    }
}

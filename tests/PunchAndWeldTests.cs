/*
 * Stations, devices, PLC addresses and plans are stored through SQL or the library with fresh
 * codes, so each test reads back only its own rows. Products go in through ProductBLL first,
 * because pairings and plans refer to ProductIDs and list the products' part numbers and names.
 * The tests cover pairings of up to five products at a station, press parts and PLC addresses per
 * device, device plans, and press and value records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Script.Serialization;
using MESClassLibrary.BLL.BasicInfo;
using MESClassLibrary.BLL.PunchAndWeld;
using MESClassLibrary.DAL.PunchAndWeld;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Xunit;

namespace MESClassLibrary.Tests
{
    [Collection("Database")]
    public class PunchAndWeldTests
    {
        /// <summary>
        /// Only products of this fixed type ID are listed as press parts in J17.
        /// </summary>
        private const string PressType = "3a8545ee-5979-4780-a5ca-6c5e75685ae2";

        private static tb_Product Product(string partNo, string name, string typeId = null, string deviceNo = null)
        {
            // Every product gets a fresh StockNo so ProductBLL.AddInfo's StockNo check passes.
            // Type and device are optional.
            tb_Product p = new tb_Product { ProductID = Db.Id(), PartNo = partNo, ProductName = name, ProductTypeID = typeId, DeviceNo = deviceNo, StockNo = Db.Code("S") };
            Assert.True(new ProductBLL().AddInfo(p));
            return p;
        }

        private static string Station(string stationNo)
        {
            string id = Db.Id();
            Db.Execute("insert into tb_Station(StationID,StationNo) values(@id,@no)", "@id", id, "@no", stationNo);
            return id;
        }

        private static string Device(string deviceNo, string name)
        {
            Db.Execute("insert into tb_PunchDevice(ID,DeviceNo,DeviceName) values(@id,@no,@n)", "@id", Db.Id(), "@no", deviceNo, "@n", name);
            // The device number is returned so a call can feed it straight into the next step.
            return deviceNo;
        }

        [Fact]
        public void J16_pairings_are_stored_listed_matched_updated_and_deleted()
        {
            PunchAndStationBLL bll = new PunchAndStationBLL();
            string prefix = Db.Code("PP"), stationNo = Db.Code("ST"), station = Station(stationNo);
            // The products are numbered prefix-1 to prefix-5, so the prefix filter below finds
            // only this test's pairing.
            tb_Product[] p = Enumerable.Range(1, 5).Select(i => Product(prefix + "-" + i, "件" + i)).ToArray();
            tb_PunchAndStation md = new tb_PunchAndStation { ID = Db.Id(), StationID = station, ProductID1 = p[0].ProductID, ProductID2 = p[1].ProductID };
            Assert.True(bll.AddInfo(md));

            Dictionary<string, object> page = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(bll.SearchInfoAll("1", "10", prefix));
            Assert.Equal("1", page["total"]);
            Dictionary<string, object> row = ((ArrayList)page["rows"]).Cast<Dictionary<string, object>>().Single();
            Assert.Equal(stationNo, row["StationNo"]);
            Assert.Equal(prefix + "-1", row["PartNo1"]);
            Assert.Equal("件2", row["ProductName2"]);
            // An empty third slot comes back as null.
            Assert.Null(row["PartNo3"]);

            // IsMath matches only in the stored order: products 1 then 2 is found, and 2 then 1 is
            // not.
            Assert.Equal("件2", bll.IsMath(prefix + "-1", prefix + "-2").Rows.Cast<DataRow>().Single()["ProductName2"]);
            Assert.Equal(0, bll.IsMath(prefix + "-2", prefix + "-1").Rows.Count);

            md.ProductID3 = p[2].ProductID;
            Assert.True(bll.UpdateInfo(md));
            Assert.Equal(prefix + "-3", ((ArrayList)new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(bll.SearchInfoAll("1", "10", prefix))["rows"]).Cast<Dictionary<string, object>>().Single()["PartNo3"]);

            Assert.True(bll.DeleteInfo(new tb_PunchAndStation { ID = md.ID }));
            // Once the pairing is deleted, the prefix filter gives the literal "[]".
            Assert.Equal("[]", bll.SearchInfoAll("1", "10", prefix));
        }

        [Fact]
        public void J16_AddInfo_and_UpdateInfo_refuse_a_pairing_another_row_holds()
        {
            PunchAndStationBLL bll = new PunchAndStationBLL();
            string prefix = Db.Code("PP"), station = Station(Db.Code("ST"));
            string[] ids = Enumerable.Range(1, 6).Select(i => Product(prefix + "-" + i, "件" + i).ProductID).ToArray();
            Assert.True(bll.AddInfo(new tb_PunchAndStation { ID = Db.Id(), StationID = station, ProductID1 = ids[0], ProductID2 = ids[1], ProductID3 = ids[2], ProductID4 = ids[3], ProductID5 = ids[4] }));
            // This pairing shares its first two products with the stored one and is refused, even
            // though its third product differs.
            Assert.False(bll.AddInfo(new tb_PunchAndStation { ID = Db.Id(), StationID = station, ProductID1 = ids[0], ProductID2 = ids[1], ProductID3 = ids[5] }));

            tb_PunchAndStation second = new tb_PunchAndStation { ID = Db.Id(), StationID = station, ProductID1 = ids[1], ProductID2 = ids[0] };
            // The same two products in reversed order count as a different pairing and are
            // accepted.
            Assert.True(bll.AddInfo(second));
            second.ProductID1 = ids[0];
            second.ProductID2 = ids[1];
            second.ProductID3 = ids[2];
            second.ProductID4 = ids[3];
            second.ProductID5 = ids[4];
            // Turning it into an exact copy of the five-product pairing is refused, and the stored
            // ProductID1 stays ids[1].
            Assert.False(bll.UpdateInfo(second));
            Assert.Equal(ids[1], Db.Query("select ProductID1 from tb_PunchAndStation where ID=@id", "@id", second.ID).Rows[0][0]);
        }

        [Fact]
        public void J17_devices_their_press_parts_and_PLC_addresses()
        {
            string deviceNo = Device(Db.Code("D"), Db.Code("冲压机"));
            // The stored name is read back so the lookup by name can be checked.
            string name = (string)Db.Query("select DeviceName from tb_PunchDevice where DeviceNo=@no", "@no", deviceNo).Rows[0][0];
            Assert.Contains(new PunchDeviceBLL().SearchInfo().Rows.Cast<DataRow>(), r => (string)r["DeviceNo"] == deviceNo);
            Assert.Equal(deviceNo, new PunchDeviceBLL().SearchDeviceNo(name).Rows.Cast<DataRow>().Single()["DeviceNo"]);

            Product("PA", "part b", PressType, deviceNo);
            Product("PB", "part a", PressType, deviceNo);
            Product("PC", "part c", Db.Id(), deviceNo);
            // The part of another type is left out. PB comes before PA, matching the names "part
            // a" before "part b" and not the part numbers.
            Assert.Equal(new[] { "PB", "PA" }, new PunchPartBLL().SearchPunchPart(deviceNo).Rows.Cast<DataRow>().Select(r => (string)r["PartNo"]));

            // The remainder lies between -999999 and 999999, so Math.Abs is safe. Multiplying by
            // 10 leaves room for three IDs. For example, a hash of -1234567 gives 234567, so
            // baseId is 2345670 and the IDs are 2345671 to 2345673.
            int baseId = Math.Abs(Guid.NewGuid().GetHashCode() % 1000000) * 10;
            foreach (object[] a in new[] { new object[] { baseId + 2, 1, "D2" }, new object[] { baseId + 1, 1, "D1" }, new object[] { baseId + 3, 0, "D3" } })
            {
                // Each array holds the ID, the RW flag and the address, and D2 is stored first.
                Db.Execute("insert into tb_PunchAddress(ID,DeviceNo,Address,RW) values(@id,@no,@a,@rw)", "@id", a[0], "@no", deviceNo, "@a", a[2], "@rw", a[1]);
            }
            // Only RW 1 addresses are listed. D1 comes first even though it was stored second,
            // since its ID and its address both sort lower.
            Assert.Equal(new[] { "D1", "D2" }, new PunchAdressDAL().SearchInfo(deviceNo, 1).Rows.Cast<DataRow>().Select(r => (string)r["Address"]));
        }

        [Fact]
        public void J18_a_devices_plans_are_added_found_counted_and_deleted()
        {
            PunchPlanBLL bll = new PunchPlanBLL();
            string deviceNo = Device(Db.Code("D"), "二号机");
            tb_Product product = Product(Db.Code("P"), "横梁");
            PunchPlanModel first = new PunchPlanModel { ID = Db.Id(), DeviceNo = deviceNo, ProductID = product.ProductID, PlanCount = 10 };
            PunchPlanModel second = new PunchPlanModel { ID = Db.Id(), DeviceNo = deviceNo, ProductID = product.ProductID, PlanCount = 20 };
            Assert.True(bll.AddInfo(first));
            Assert.True(bll.AddInfo(second));

            // Two unfinished plans exist, yet SearchPlan gives one row: the first plan, joined
            // with the product's PartNo and name. CompleteCount starts at 0.
            DataRow plan = bll.SearchPlan(deviceNo).Rows.Cast<DataRow>().Single();
            Assert.Equal(first.ID, plan["ID"]);
            Assert.Equal(product.PartNo, plan["PartNo"]);
            Assert.Equal("横梁", plan["ProductName"]);
            Assert.Equal(0, plan["CompleteCount"]);

            first.PlanCount = 50;
            Assert.True(bll.UpdateInfo(first));
            // UpdateInfo writes the new PlanCount of 50, and UpdateDty raises CompleteCount by 1.
            Assert.True(bll.UpdateDty(first));
            plan = bll.SearchPlan(deviceNo).Rows[0];
            Assert.Equal(50, plan["PlanCount"]);
            Assert.Equal(1, plan["CompleteCount"]);
            // SearchAllPlan lists both plans of the device, each with the device name.
            Assert.Equal(new[] { "二号机", "二号机" }, bll.SearchAllPlan().Rows.Cast<DataRow>().Where(r => (string)r["DeviceNo"] == deviceNo).Select(r => (string)r["DeviceName"]));

            Assert.True(bll.DelInfo(first));
            // With the first plan deleted, SearchPlan shows the second.
            Assert.Equal(second.ID, bll.SearchPlan(deviceNo).Rows[0]["ID"]);
            Db.Execute("update tb_PunchPlan set IsFinish=1 where ID=@id", "@id", second.ID);
            // A finished plan drops out of SearchPlan and out of SearchAllPlan.
            Assert.Equal(0, bll.SearchPlan(deviceNo).Rows.Count);
            Assert.DoesNotContain(bll.SearchAllPlan().Rows.Cast<DataRow>(), r => (string)r["DeviceNo"] == deviceNo);
        }

        [Fact]
        public void J19_press_records_and_value_records_are_stored()
        {
            string barCode = Db.Code("PR");
            DateTime before = DateTime.Now.AddSeconds(-1);
            Assert.True(new PunchRecordBLL().AddInfo(new PunchRecordModel { ID = Db.Id(), BarCode = barCode }));
            DataRow record = new PunchRecordBLL().SearchInfo(barCode).Rows.Cast<DataRow>().Single();
            // ScanTime is set when the record is stored and must fall within a second either side
            // of the call.
            Assert.InRange((DateTime)record["ScanTime"], before, DateTime.Now.AddSeconds(1));
            // A record without a barcode is refused.
            Assert.False(new PunchRecordBLL().AddInfo(new PunchRecordModel { ID = Db.Id(), BarCode = null }));

            string id = Db.Id();
            Assert.True(new PunchValueRecordBLL().AddInfo(new PunchValueRecordModel { ID = id, DeviceNo = "D1", Address = "DB1.0", ItemValue = "12.5" }));
            DataRow value = Db.Query("select * from tb_PunchValueRecord where ID=@id", "@id", id).Rows[0];
            Assert.Equal("12.5", value["ItemValue"]);
            // CreateTime is filled in even though the model never set it.
            Assert.IsType<DateTime>(value["CreateTime"]);
        }
    }
}

/*
 * Products and product types are stored through the library itself, each with fresh IDs, type
 * numbers and stock numbers. The tests then check ProductBLL's rules on StockNo and which fields
 * UpdateInfo writes. They also check the JSON pages and dropdown lists it builds, read back with
 * JavaScriptSerializer, and the DataTable lookups made by its SQL queries. AddType has to run
 * before AddProduct so that joins can find the type's number and name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Script.Serialization;
using MESClassLibrary.BLL;
using MESClassLibrary.BLL.BasicInfo;
using MESClassLibrary.EFModel;
using Xunit;

namespace MESClassLibrary.Tests
{
    [Collection("Database")]
    public class ProductBLLTests
    {
        private readonly ProductBLL bll = new ProductBLL();

        private static string AddType(string typeNo, string typeId = null)
        {
            // The type is stored through the generic BasicBLL, and J4 checks its name "类型" +
            // typeNo.
            typeId = typeId ?? Db.Id();
            Assert.True(new BasicBLL<tb_ProductType>().AddInfo(new tb_ProductType { ProductTypeID = typeId, ProductTypeNo = typeNo, ProductTypeName = "类型" + typeNo }));
            return typeId;
        }

        private tb_Product AddProduct(string typeId, string name, string partNo = null, string stockNo = null)
        {
            // PartNo and StockNo default to fresh codes, so AddInfo's StockNo check never clashes
            // with an earlier product. J3 checks that UpdateInfo leaves PicturePath as "a.pdf".
            tb_Product p = new tb_Product
            {
                ProductID = Db.Id(), ProductTypeID = typeId, ProductName = name,
                PartNo = partNo ?? Db.Code("P"), StockNo = stockNo ?? Db.Code("S"), PartName = "part", PicturePath = "a.pdf",
            };
            Assert.True(bll.AddInfo(p));
            return p;
        }

        private static Dictionary<string, object> Page(string json)
        {
            // JavaScriptSerializer turns a JSON object into a Dictionary and an array into an
            // ArrayList. That is why the rows are cast from ArrayList below.
            return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
        }

        private static List<Dictionary<string, object>> Items(string json)
        {
            return new JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>(json);
        }

        [Fact]
        public void J3_AddInfo_and_UpdateInfo_refuse_a_StockNo_another_product_holds()
        {
            string typeId = AddType(Db.Code("T"));
            tb_Product first = AddProduct(typeId, "first");
            tb_Product other = AddProduct(typeId, "other");

            // A new product with a StockNo that another product already holds is refused, even
            // with no type set.
            Assert.False(bll.AddInfo(new tb_Product { ProductID = Db.Id(), StockNo = first.StockNo, ProductName = "clash" }));
            // After the refusal, the StockNo still finds only the first product.
            Assert.Equal("first", bll.SearchInfoByStock(first.StockNo).Rows.Cast<DataRow>().Single()["ProductName"]);

            other.StockNo = first.StockNo;
            other.ProductName = "renamed";
            // The update is refused because the StockNo now clashes, and the stored row keeps its
            // old name.
            Assert.False(bll.UpdateInfo(other));
            Assert.Equal("other", bll.SearchInfoByID(other.ProductID).ProductName);
        }

        [Fact]
        public void J3_UpdateInfo_writes_its_listed_fields_only_UpdatePDF_the_path_and_DeleteInfo_removes()
        {
            string typeId = AddType(Db.Code("T"));
            tb_Product p = AddProduct(typeId, "before");

            p.ProductName = "after";
            p.Rows = 3;
            // DeviceNo is not among the fields UpdateInfo writes, so it stays null. A fresh
            // StockNo is accepted.
            p.DeviceNo = "not listed";
            p.StockNo = Db.Code("S");
            Assert.True(bll.UpdateInfo(p));
            tb_Product stored = bll.SearchInfoByID(p.ProductID);
            Assert.Equal("after", stored.ProductName);
            Assert.Equal(3, stored.Rows);
            Assert.Null(stored.DeviceNo);
            Assert.Equal(p.StockNo, stored.StockNo);
            Assert.Equal("a.pdf", stored.PicturePath);

            // UpdatePDF changes only PicturePath and leaves the name set by UpdateInfo.
            Assert.True(bll.UpdatePDF(p.ProductID, "b.pdf"));
            stored = bll.SearchInfoByID(p.ProductID);
            Assert.Equal("b.pdf", stored.PicturePath);
            Assert.Equal("after", stored.ProductName);

            // Deleting needs only ProductID. Afterwards SearchInfoByID returns null.
            Assert.True(bll.DeleteInfo(new tb_Product { ProductID = p.ProductID }));
            Assert.Null(bll.SearchInfoByID(p.ProductID));
        }

        [Fact]
        public void J4_SearchInfoAll_gives_a_page_with_the_total_and_type_names()
        {
            string typeNo = Db.Code("T"), typeId = AddType(typeNo);
            tb_Product a = AddProduct(typeId, "alpha", "PA-1");
            AddProduct(typeId, "beta", "PB-2");
            AddProduct(typeId, "gamma", "PC-3");

            // Page 2 with size 2 over three products holds one row. The total is the string "3"
            // and counts every match, not just this page.
            Dictionary<string, object> page = Page(bll.SearchInfoAll("2", "2", "", typeId, "", ""));
            Assert.Equal("3", page["total"]);
            Dictionary<string, object> row = (Dictionary<string, object>)((ArrayList)page["rows"]).Cast<object>().Single();
            Assert.Equal("类型" + typeNo, row["ProductTypeName"]);

            // SearchAll returns product objects rather than a table.
            Assert.Equal(a.ProductID, bll.SearchAll().Single(p => p.StockNo == a.StockNo).ProductID);
            Assert.Equal("alpha", bll.SearchInfoByID(a.ProductID).ProductName);
        }

        [Fact]
        public void J4_each_SearchInfoAll_filter_narrows_and_no_match_gives_an_empty_array()
        {
            // This product has no type, so the type filter below has to leave it out.
            AddProduct(null, "untyped");
            string typeId = AddType(Db.Code("T"));
            tb_Product a = AddProduct(typeId, "alpha", "PA-1");
            AddProduct(typeId, "beta", "PB-2");

            // The StockNo without its first character still matches, so this filter matches part
            // of a value. "lph" does the same for the name and "PB-" for PartNo.
            Assert.Equal("1", Page(bll.SearchInfoAll("1", "10", a.StockNo.Substring(1), typeId, "", ""))["total"]);
            Assert.Equal("1", Page(bll.SearchInfoAll("1", "10", "", typeId, "lph", ""))["total"]);
            Assert.Equal("1", Page(bll.SearchInfoAll("1", "10", "", typeId, "", "PB-"))["total"]);
            // With no match the result is the literal "[]", not a page whose total is 0.
            Assert.Equal("[]", bll.SearchInfoAll("1", "10", "", typeId, "zeta", ""));
        }

        [Fact]
        public void J5_dropdowns_list_the_products_of_the_given_types_only()
        {
            string no1 = Db.Code("T"), no2 = Db.Code("T"), no3 = Db.Code("T");
            tb_Product p1 = AddProduct(AddType(no1), "one", "P1");
            tb_Product p2 = AddProduct(AddType(no2), "two", "P2");
            AddProduct(AddType(no3), "three", "P3");

            // An empty second type number adds nothing. val is PartNo and text is PartNo, four
            // dashes, then the name.
            Dictionary<string, object> item = Items(bll.GetComboboxData(no1, "")).Single();
            Assert.Equal("P1", item["val"]);
            Assert.Equal("P1----one", item["text"]);
            // With two type numbers, both types' products are listed. The values are sorted
            // because the call's order is not checked.
            Assert.Equal(new[] { "P1", "P2" }, Items(bll.GetComboboxData(no1, no2)).Select(i => (string)i["val"]).OrderBy(v => v));

            // Here val is the ProductID and text is just the name.
            item = Items(bll.GetComboboxProduct(no2)).Single();
            Assert.Equal(p2.ProductID, item["val"]);
            Assert.Equal("two", item["text"]);

            // This list is keyed by StockNo. text joins PartNo and name with two dashes, and text1
            // joins StockNo and name.
            item = Items(bll.GetComboboxDataForStockNo(no1)).Single();
            Assert.Equal(p1.StockNo, item["val"]);
            Assert.Equal("P1--one", item["text"]);
            Assert.Equal(p1.StockNo + "--one", item["text1"]);
            Assert.Equal("P1", item["PartNo"]);
        }

        [Fact]
        public void J6_SQL_lookups_by_type_station_name_part_and_stock()
        {
            string typeNo = Db.Code("T"), typeId = AddType(typeNo), stationId = Db.Id(), stationNo = Db.Code("ST");
            string name = Db.Code("N"), partNo = Db.Code("P");
            tb_Product p = AddProduct(typeId, name, partNo);
            AddProduct(typeId, Db.Code("N"));
            Db.Execute("insert into tb_Station(StationID,StationNo) values(@id,@no)", "@id", stationId, "@no", stationNo);
            // Only the first product is tied to the station, by StockNo through tb_Plastic.
            Db.Execute("insert into tb_Plastic(StockNo,StationID) values(@s,@st)", "@s", p.StockNo, "@st", stationId);
            Db.Execute("insert into tb_Bom(BomID,PartNo1,PartNo2) values(@id,@p1,'CHILD-1')", "@id", Db.Id(), "@p1", partNo);
            Db.Execute("insert into tb_Bom(BomID,PartNo1,PartNo2) values(@id,@p1,'CHILD-2')", "@id", Db.Id(), "@p1", partNo);

            // The type number and station number together find only the product tied to the
            // station.
            DataRow row = bll.SearchInfoByType(typeNo, stationNo).Rows.Cast<DataRow>().Single();
            Assert.Equal(p.StockNo, row["StockNo"]);
            Assert.Equal(stationNo, row["StationNo"]);

            DataTable byType = bll.SearchInfoAllByType(typeNo);
            // Three rows: the product with two BOM children gives two, and the product without BOM
            // still gives one.
            Assert.Equal(3, byType.Rows.Count);
            // DataTable.Select filters by expression. The fresh partNo has no quotes in it, so the
            // string filter holds.
            Assert.Equal(new[] { "CHILD-1", "CHILD-2" }, byType.Select("PartNo = '" + partNo + "'").Select(r => (string)r["PartNo2"]).OrderBy(v => v));

            Assert.Equal(partNo, bll.SearchInfoByName(name, typeNo).Rows[0]["PartNo"]);
            Assert.Equal(p.ProductID, bll.SearchInfoByPartNo(partNo).Rows.Cast<DataRow>().Single()["ProductID"]);
            Assert.Equal(p.ProductID, bll.SearchIsImportByStockNo(p.StockNo).Rows.Cast<DataRow>().Single()["ProductID"]);
            Assert.Equal(p.ProductID, bll.SearchInfoByProductName(name).Rows.Cast<DataRow>().Single()["ProductID"]);
            Assert.Equal(p.ProductID, bll.SearchInfoByStock(p.StockNo).Rows.Cast<DataRow>().Single()["ProductID"]);
        }

        [Fact]
        public void J6_SearchInfoAll_lists_only_the_type_its_SQL_names_with_a_StockNo()
        {
            // A fixed type ID that the parameterless SearchInfoAll's query names.
            const string namedType = "f3bbde11-7188-4910-855d-806d92d142b9";
            tb_Product listed = AddProduct(namedType, "listed");
            tb_Product noStock = AddProduct(namedType, "no stock");
            // The StockNo is cleared directly, since AddProduct always sets one.
            Db.Execute("update tb_Product set StockNo = NULL where ProductID = @id", "@id", noStock.ProductID);
            tb_Product otherType = AddProduct(Db.Id(), "other type");

            List<string> ids = bll.SearchInfoAll().Rows.Cast<DataRow>().Select(r => (string)r["ProductID"]).ToList();
            Assert.Contains(listed.ProductID, ids);
            Assert.DoesNotContain(noStock.ProductID, ids);
            Assert.DoesNotContain(otherType.ProductID, ids);
        }
    }
}

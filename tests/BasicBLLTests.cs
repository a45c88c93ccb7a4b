/*
 * Tests the generic BasicBLL<T> over several entity types. One class checks, outside the
 * "Database" collection, that a key search on a property the entity lacks yields an empty list.
 * The collection class runs adds, single-column updates, deletes, paged searches, and key,
 * substring and time-range searches against the database server.
 */
using System;
using System.Linq;
using MESClassLibrary.BLL;
using MESClassLibrary.EFModel;
using Xunit;

namespace MESClassLibrary.Tests
{
    public class BasicBLLTests
    {
        [Fact]
        public void SearchInfoByKey_on_a_property_the_entity_lacks_gives_an_empty_list()
        {
            // This class is outside the "Database" collection, so it runs without that
            // collection's fixture starting the server.
            Assert.Empty(new BasicBLL<tb_Product>().SearchInfoByKey("NoSuchProperty", "x"));
        }
    }

    [Collection("Database")]
    public class BasicBLLDatabaseTests
    {
        [Fact]
        public void J1_entity_writes_add_update_the_named_column_and_delete()
        {
            BasicBLL<tb_ProductType> bll = new BasicBLL<tb_ProductType>();
            string id = Db.Id();
            Assert.True(bll.AddInfo(new tb_ProductType { ProductTypeID = id, ProductTypeNo = "N1", ProductTypeName = "old", Des = "kept" }));

            // Only the column named in the second argument is written. ProductTypeNo and Des, left
            // null in this model, keep N1 and kept.
            Assert.True(bll.UpdateInfo(new tb_ProductType { ProductTypeID = id, ProductTypeName = "new" }, "ProductTypeName"));
            tb_ProductType stored = bll.SearchInfoByID(id);
            Assert.Equal("new", stored.ProductTypeName);
            Assert.Equal("N1", stored.ProductTypeNo);
            Assert.Equal("kept", stored.Des);

            Assert.True(bll.DelInfo(new tb_ProductType { ProductTypeID = id }));
            Assert.Null(bll.SearchInfoByID(id));
        }

        [Fact]
        public void J1_adding_a_key_twice_and_writing_a_missing_row_give_false()
        {
            BasicBLL<tb_ProductType> bll = new BasicBLL<tb_ProductType>();
            string id = Db.Id();
            Assert.True(bll.AddInfo(new tb_ProductType { ProductTypeID = id, ProductTypeName = "first" }));
            // A duplicate key gives false rather than an exception, and the first row stays
            // unchanged.
            Assert.False(bll.AddInfo(new tb_ProductType { ProductTypeID = id, ProductTypeName = "second" }));
            Assert.Equal("first", bll.SearchInfoByID(id).ProductTypeName);

            // An update or delete that matches no stored row also gives false.
            Assert.False(bll.UpdateInfo(new tb_ProductType { ProductTypeID = Db.Id(), ProductTypeName = "x" }, "ProductTypeName"));
            Assert.False(bll.DelInfo(new tb_ProductType { ProductTypeID = Db.Id() }));
        }

        [Fact]
        public void J2_SearchInfo_pages_the_rows_in_use_and_SearchInfoAll_pages_every_row()
        {
            BasicBLL<tb_CommonlyInspection> bll = new BasicBLL<tb_CommonlyInspection>();
            string version = Db.Code("V");
            for (int i = 0; i < 3; i++)
            {
                Assert.True(bll.AddInfo(new tb_CommonlyInspection { ID = Db.Id(), VersionID = version, CreateTime = DateTime.Now, IsUseing = 1 }));
            }
            Assert.True(bll.AddInfo(new tb_CommonlyInspection { ID = Db.Id(), VersionID = version, CreateTime = DateTime.Now, IsUseing = 0 }));

            int total;
            // Three rows are in use, so page 2 at 2 per page holds one row. The total counts every
            // row in use, 3, not only the page.
            Assert.Single(bll.SearchInfo(2, 2, out total));
            Assert.Equal(3, total);
            Assert.All(bll.SearchInfo(1, 10, out total), r => Assert.Equal(1, r.IsUseing));

            // SearchInfoAll ignores IsUseing: four rows give two on page 2 and a total of 4.
            Assert.Equal(2, bll.SearchInfoAll(2, 2, out total).Count);
            Assert.Equal(4, total);
        }

        [Fact]
        public void J2_key_contains_ID_and_all_searches_find_what_was_stored()
        {
            BasicBLL<tb_ProductType> bll = new BasicBLL<tb_ProductType>();
            string id = Db.Id(), no = Db.Code("K");
            Assert.True(bll.AddInfo(new tb_ProductType { ProductTypeID = id, ProductTypeNo = no, ProductTypeName = "门槛 " + no }));

            Assert.Equal(id, bll.SearchInfoByKey("ProductTypeNo", no).Single().ProductTypeID);
            // Dropping the first two characters makes the search text a proper part of
            // ProductTypeName, which also begins with other text.
            Assert.Equal(id, bll.SearchInfoContains("ProductTypeName", no.Substring(2)).Single().ProductTypeID);
            Assert.Equal(no, bll.SearchInfoByID(id).ProductTypeNo);
            Assert.Contains(bll.SearchAllInfo(), t => t.ProductTypeID == id);
        }

        [Fact]
        public void J2_SearchInfoByTime_keeps_the_rows_inside_both_bounds()
        {
            string code = Db.Code("T");
            DateTime start = new DateTime(2001, 3, 4, 9, 30, 0), end = new DateTime(2001, 3, 4, 18, 0, 0);
            // The five times sit one second before start, at start, inside the window, at end and
            // one second after. Only the middle three should come back, which shows both bounds
            // are inclusive.
            foreach (DateTime t in new[] { start.AddSeconds(-1), start, start.AddHours(2), end, end.AddSeconds(1) })
            {
                Db.Execute("insert into tb_StockIn(ID,barcode,pass,createTime) values(@id,@b,'1',@t)", "@id", Db.Id(), "@b", code, "@t", t);
            }

            var found = new BasicBLL<tb_StockIn>().SearchInfoByTime("createTime", start, end);
            // OrderBy makes the comparison independent of the order the search returns rows in.
            Assert.Equal(new[] { start, start.AddHours(2), end }, found.Select(r => r.createTime.Value).OrderBy(t => t));
        }

        [Fact]
        public void J2_SearchInfo_on_an_entity_without_IsUseing_gives_null_and_no_total()
        {
            int total;
            // tb_ProductType has no IsUseing property, so SearchInfo gives null and sets total to
            // 0 rather than failing.
            Assert.Null(new BasicBLL<tb_ProductType>().SearchInfo(1, 10, out total));
            Assert.Equal(0, total);
        }
    }
}

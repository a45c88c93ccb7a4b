using System;
using MESClassLibrary.BLL;
using MESClassLibrary.BLL.BasicInfo;
using MESClassLibrary.EFModel;
using Xunit;

namespace MESClassLibrary.Tests
{
    [Collection("Database")]
    public class ProductBLLTests
    {
        [Fact]
        public void A_product_added_through_EF_is_found_by_the_SQL_and_EF_lookups()
        {
            string typeId = Guid.NewGuid().ToString(), productId = Guid.NewGuid().ToString(), stockNo = "S" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.True(new BasicBLL<tb_ProductType>().AddInfo(new tb_ProductType { ProductTypeID = typeId, ProductTypeNo = "T1", ProductTypeName = "保险杠" }));
            ProductBLL bll = new ProductBLL();
            Assert.True(bll.AddInfo(new tb_Product { ProductID = productId, ProductTypeID = typeId, StockNo = stockNo, PartNo = "P-1", ProductName = "前保险杠" }));

            var rows = bll.SearchInfoByStock(stockNo).Rows;
            Assert.Single(rows);
            Assert.Equal("前保险杠", rows[0]["ProductName"]);
            Assert.Equal(stockNo, bll.SearchInfoByID(productId).StockNo);
        }
    }
}

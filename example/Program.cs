/*
 * Main writes one station row with raw SQL, then stores a product type, a product and a barcode
 * label through the library, and reads the product and the station's labels back. One HHmmss stamp
 * makes the stock and station numbers of a run. typeId ties the product to its type, and stockNo
 * and stationId tie the label to the product and the station. The exit code is 1 when any store
 * step reports false and 0 otherwise.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.BLL;
using MESClassLibrary.BLL.BasicInfo;
using MESClassLibrary.DAL;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;

namespace Example
{
    /// <summary>
    /// A host program's use of MESClassLibrary: it stores a product and a printed label, then shows
    /// the product page and the station's label list.
    /// </summary>
    internal static class Program
    {
        private static int Main()
        {
            // At 14:05:09 this gives 140509, so stockNo is S140509 and stationNo ST140509; two
            // runs in the same second repeat both numbers.
            string run = DateTime.Now.ToString("HHmmss");
            string typeId = Guid.NewGuid().ToString(), stationId = Guid.NewGuid().ToString();
            string stockNo = "S" + run, stationNo = "ST" + run;

            // The library has no call that adds a station, so the host stores one itself.
            SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, "insert into tb_Station(StationID,StationNo) values(@id,@no)",
                new SqlParameter("@id", stationId), new SqlParameter("@no", stationNo));

            ProductBLL products = new ProductBLL();
            BarCodeBLL labels = new BarCodeBLL();
            // The && chain stops at the first false, so a failed type skips both the product and
            // the label; the station row written above stays stored either way.
            bool stored = new BasicBLL<tb_ProductType>().AddInfo(new tb_ProductType { ProductTypeID = typeId, ProductTypeNo = "BP", ProductTypeName = "保险杠" })
                && products.AddInfo(new tb_Product { ProductID = Guid.NewGuid().ToString(), ProductTypeID = typeId, StockNo = stockNo, PartNo = "5NA807221", ProductName = "前保险杠" })
                && labels.Add_Info(new BarCodeModel
                {
                    ID = Guid.NewGuid().ToString(), StationID = stationId, StockNo = stockNo, OneBarCode = "1" + run,
                    BarCode = "5NA807221" + DateTime.Now.ToString("yyMMdd") + "00001", PrintType = 0, Import = "0", StationID2 = "", PlanID = "",
                });
            if (!stored)
            {
                Console.WriteLine("Storing the product or the label failed; see the LogErr table.");
                return 1;
            }

            Console.WriteLine("Products: " + products.SearchInfoAll("1", "10", stockNo, typeId, "", ""));
            Console.WriteLine("Labels of station " + stationNo + ":");
            foreach (DataRow row in labels.SearchInfo(stationNo).Rows)
            {
                Console.WriteLine("  {0}  {1}  {2}  {3}", row["BarCode"], row["ProductName"], row["PrintType"], row["CreateTime"]);
            }
            return 0;
        }
    }
}

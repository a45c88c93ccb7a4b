/*
 * Maintains tb_PunchAndStation rows, each tying a station to up to five products, and lists them
 * as paged JSON. Adding and updating first look for a clashing row and return false if one exists,
 * before the generic BasicBLL write runs; adds check through Entity Framework and updates through
 * a SQL query. Listing joins the station and product tables in SQL, filters by the first part
 * number and pages the result in memory. IsMath hands two part numbers to PunchAndStationDAL.
 * Every method logs exceptions to the error log and returns false or null.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using MESClassLibrary.DAL.PunchAndWeld;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchAndStationBLL
    {
        /// <summary>
        /// A generic helper shared by AddInfo, UpdateInfo and DeleteInfo that performs the actual
        /// writes of tb_PunchAndStation entities.
        /// </summary>
        BasicBLL<tb_PunchAndStation> db = new BasicBLL<tb_PunchAndStation>();

        public bool AddInfo(tb_PunchAndStation md)
        {
            try
            {
                // A new context per call, used only for the duplicate read and not for the insert.
                WELVENEXEntities db1 = new WELVENEXEntities();
                // A row counts as a duplicate when the station, first product and second product
                // all match; products three to five are not compared. A second row with the same
                // station and first two products is refused even if its other products differ.
                List<tb_PunchAndStation> ret = db1.tb_PunchAndStation.Where(p=>p.StationID==md.StationID&&p.ProductID1==md.ProductID1&&p.ProductID2==md.ProductID2).ToList();
                 if (ret != null)
                  {
                    if (ret.Count()>0 ) 
                        return false;
                  }
                // Reached only when no matching row exists; the result of BasicBLL.AddInfo is
                // returned as is.
                return db.AddInfo(md);
              
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        public string SearchInfoAll(string page, string pagesize, string partNo1)
        {
            try
            {
                // Returned unchanged when the query finds no rows, so callers get an empty JSON
                // array instead of a paged object.
                string json = "[]";
                int total = 0;
                List<PunchAndStationModel1> model = new List<PunchAndStationModel1>();
                // tb_Product is joined five times under different aliases, once per ProductID
                // column. Every join is outer, so a row with empty product slots or no station
                // still appears, with null names.
                string comm = @"SELECT dbo.tb_PunchAndStation.ID, dbo.tb_Station.StationNo, tb_Product_1.PartNo AS PartNo1, 
                                tb_Product_1.ProductName AS ProductName1, tb_Product_2.PartNo AS PartNo2, 
                                tb_Product_2.ProductName AS ProductName2, tb_Product_3.PartNo AS PartNo3, 
                                tb_Product_3.ProductName AS ProductName3, tb_Product_4.PartNo AS PartNo4, 
                                tb_Product_4.ProductName AS ProductName4, dbo.tb_Product.PartNo AS PartNo5, 
                                dbo.tb_Product.ProductName AS ProductName5
                                FROM dbo.tb_Product AS tb_Product_3 RIGHT OUTER JOIN
                                dbo.tb_PunchAndStation LEFT OUTER JOIN
                                dbo.tb_Product ON dbo.tb_PunchAndStation.ProductID5 = dbo.tb_Product.ProductID LEFT OUTER JOIN
                                dbo.tb_Product AS tb_Product_4 ON dbo.tb_PunchAndStation.ProductID4 = tb_Product_4.ProductID ON 
                                tb_Product_3.ProductID = dbo.tb_PunchAndStation.ProductID3 LEFT OUTER JOIN
                                dbo.tb_Product AS tb_Product_2 ON dbo.tb_PunchAndStation.ProductID2 = tb_Product_2.ProductID LEFT OUTER JOIN
                                dbo.tb_Station ON dbo.tb_PunchAndStation.StationID = dbo.tb_Station.StationID LEFT OUTER JOIN
                                dbo.tb_Product AS tb_Product_1 ON dbo.tb_PunchAndStation.ProductID1 = tb_Product_1.ProductID where 1=1";
                List<SqlParameter> parameters = new List<SqlParameter>();
                // The filter is added only for a non-blank part number. The value is sent as a
                // parameter and wrapped in % on the SQL side, so it matches anywhere within
                // PartNo1.
                if (!string.IsNullOrWhiteSpace(partNo1)) {
                    comm += " And tb_Product_1.PartNo  like '%' + @PartNo1 + '%' ";
                    parameters.Add(new SqlParameter("@PartNo1", partNo1));
                }

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, comm, parameters.ToArray()).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    model = Tool.ConvertTo<PunchAndStationModel1>(dt).ToList<PunchAndStationModel1>();
                }

                if (model.Count > 0)
                {
                    // total is taken before paging, so it counts all matching rows, not just the
                    // current page.
                    total = model.Count;
                    // Pages are 1-based: page "3" with pagesize "20" skips 40 rows and takes the
                    // next 20. A page past the end gives an empty rows list with the full total.
                    // Non-numeric page text throws and ends in the catch, which returns null.
                    int count = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    model = model.Skip(count).Take(Convert.ToInt32(pagesize)).ToList<PunchAndStationModel1>();

                    JsonDataModel<PunchAndStationModel1> jsmd = new JsonDataModel<PunchAndStationModel1>();
                    jsmd.total = total.ToString();
                    jsmd.rows = model;
                    // The JSON carries total as a string and rows as the current page, following
                    // the shape of JsonDataModel.
                    json = JSONTools.ScriptSerialize(jsmd);
                }

                return json;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Refuses the update when another row already holds the same five product IDs, then writes
        /// only the station and product columns.
        /// </summary>
        public bool UpdateInfo(tb_PunchAndStation md)
        {
            try
            {
                List<PunchAndStationModel> model = new List<PunchAndStationModel>();
                // The select list repeats the listing query, but only the row count matters here.
                // The final condition excludes the row being edited, so saving a row unchanged is
                // not a clash. The station is not part of the match.
                string comm = @"SELECT  dbo.tb_PunchAndStation.ID, dbo.tb_Station.StationNo, tb_Product_1.PartNo AS PartNo1, 
                                tb_Product_1.ProductName AS ProductName1, tb_Product_2.PartNo AS PartNo2, 
                                tb_Product_2.ProductName AS ProductName2, tb_Product_3.PartNo AS PartNo3, 
                                tb_Product_3.ProductName AS ProductName3, tb_Product_4.PartNo AS PartNo4, 
                                tb_Product_4.ProductName AS ProductName4, dbo.tb_Product.PartNo AS PartNo5, 
                                dbo.tb_Product.ProductName AS ProductName5,dbo.tb_PunchAndStation.ProductID1, 
                                dbo.tb_PunchAndStation.ProductID2,dbo.tb_PunchAndStation.ProductID3, 
                                dbo.tb_PunchAndStation.ProductID4,dbo.tb_PunchAndStation.ProductID5
                                FROM   dbo.tb_Product AS tb_Product_3 RIGHT OUTER JOIN
                                dbo.tb_PunchAndStation LEFT OUTER JOIN
                                dbo.tb_Product ON dbo.tb_PunchAndStation.ProductID5 = dbo.tb_Product.ProductID LEFT OUTER JOIN
                                dbo.tb_Product AS tb_Product_4 ON dbo.tb_PunchAndStation.ProductID4 = tb_Product_4.ProductID ON 
                                tb_Product_3.ProductID = dbo.tb_PunchAndStation.ProductID3 LEFT OUTER JOIN
                                dbo.tb_Product AS tb_Product_2 ON dbo.tb_PunchAndStation.ProductID2 = tb_Product_2.ProductID LEFT OUTER JOIN
                                dbo.tb_Station ON dbo.tb_PunchAndStation.StationID = dbo.tb_Station.StationID LEFT OUTER JOIN
                                dbo.tb_Product AS tb_Product_1 ON dbo.tb_PunchAndStation.ProductID1 = tb_Product_1.ProductID where 1=1 and 
                                ProductID1=@ProductID1 and ProductID2=@ProductID2 and ProductID3=@ProductID3 and ProductID4=@ProductID4 and ProductID5=@ProductID5 and ID <> @ID ";
                // The IDs are passed as strings. A null ID is sent as an empty string, which matches
                // no stored ID.
                SqlParameter[] Parameters = new SqlParameter[] {
                    new SqlParameter("@ProductID1", md.ProductID1 ?? ""),
                    new SqlParameter("@ProductID2", md.ProductID2 ?? ""),
                    new SqlParameter("@ProductID3", md.ProductID3 ?? ""),
                    new SqlParameter("@ProductID4", md.ProductID4 ?? ""),
                    new SqlParameter("@ProductID5", md.ProductID5 ?? ""),
                    new SqlParameter("@ID", md.ID ?? "")
                    };
                // Any row returned means a clash, and the update is skipped.
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, comm, Parameters).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    return false;
                }
                // The column list limits which fields BasicBLL.UpdateInfo is asked to write.
                return db.UpdateInfo(md, new string[]{
                   "StationID","ProductID1", "ProductID2", "ProductID3", "ProductID4","ProductID5"
                });
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        public bool DeleteInfo(tb_PunchAndStation md)
        {
            try
            {
                // Deletion goes straight to BasicBLL, with no existence check at this layer.
                return db.DelInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 是否匹配2颗料号
        /// </summary>
        /// <param name="partNo1"></param>
        /// <param name="partNo2"></param>
        /// <returns></returns>
        public DataTable IsMath(string partNo1,string partNo2)
        {
            try
            {
                PunchAndStationDAL da = new PunchAndStationDAL();
                // A new DAL per call; the two part numbers are passed in the order given.
                return da.IsMath(partNo1, partNo2);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

/*
 * Reads and writes printed barcode records in tb_BarCode through SqlHelper, using parameterized
 * SQL text. An insert records a print and takes its creation time from the server. Lookups return
 * DataTables keyed by stock number, station, one-dimensional code, full barcode or barcode prefix.
 * Updates either stamp PrintTime or soft-delete a barcode by setting IsDel. SearchInfoByStock
 * first asks the database for its clock through GetDateTime to decide which day's barcodes to
 * match. Every method catches any exception and logs it with LogErrBLL.AddInfo; queries then
 * return null, writes return false, and GetDateTime returns the local clock.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using MESClassLibrary.Model;
using System.Reflection;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.DAL.BasicInfo
{
    /// <summary>
    /// Has no instance fields, only the static table name, so an instance carries nothing between
    /// calls. Each call passes SqlHelper.GetConnSting() to SqlHelper itself.
    /// </summary>
    public class BarCodeDAl
    {
        /// <summary>
        /// Public, static and writable. Only the queries built by concatenation read it:
        /// SearchInfoByStock, AddInfo, SearchSerialNoByBarCode and SearchInfoByBarCode. The other
        /// statements name tb_BarCode or dbo.tb_BarCode directly.
        /// </summary>
        public static string TableName = "tb_BarCode";

        /// <summary>
        /// 根据物料获取指定日期的打印条码
        /// </summary>
        /// <param name="StockNo"></param>
        /// <returns></returns>
        public DataTable SearchInfoByStock(string StockNo)
        {
            string str = "";
            try
            {
                // The hour test uses the database clock, not the local one, so the chosen day
                // agrees with the GETDATE() calls inside the SQL. If that lookup fails,
                // GetDateTime returns the local time instead.
                DateTime dt = GetDateTime();
                // Hours 8 through 23 match barcodes carrying today's date. Hours 0 through 7 take
                // the else branch and match the previous day's date; at 03:00, for example,
                // yesterday's barcodes are searched.
                if (dt.Hour >= 8 && dt.Hour <= 23)
                {
                    // Takes six characters of BarCode, starting 10 from its end, and compares them
                    // with a yyMMdd string built from GETDATE(). Month and day are left-padded by
                    // RIGHT('00'+...,2), so month 3 becomes '03'. For a 20-character barcode the
                    // substring starts at position 10 and reads positions 10 to 15, leaving five
                    // characters after the date. PrintType 2 rows are excluded and the newest
                    // match by CreateTime wins.
                    str = "select top 1 * from " + TableName +
                    " where StockNo=@StockNo " +
                    "and PrintType <>2 " +
                    "and substring([BarCode],len( [BarCode])-10,6)=  right(DATENAME(yy, GETDATE()),2)" +
                    "+ RIGHT('00'+CAST(MONTH(GETDATE()) AS VARCHAR(2)),2)" +
                    "+RIGHT('00'+CAST(Day(GETDATE()) AS VARCHAR(2)),2) order by [CreateTime] desc";
                }else{
                    // Same match as the branch above, but with DATEADD(dd,-1, GETDATE()) in every
                    // date part. Year, month and day therefore roll back together across month and
                    // year boundaries.
                    str = "select top 1 * from " + TableName +
                   " where StockNo=@StockNo " +
                   "and PrintType <>2 " +
                   "and substring([BarCode],len( [BarCode])-10,6)=  right(DATENAME(yy, DATEADD(dd,-1, GETDATE())),2)" +
                    "+ RIGHT('00'+CAST(MONTH(DATEADD(dd,-1, GETDATE())) AS VARCHAR(2)),2)" +
                    "+RIGHT('00'+CAST(Day(DATEADD(dd,-1, GETDATE())) AS VARCHAR(2)),2) order by [CreateTime] desc";
                }
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@StockNo",SqlDbType.VarChar)
                };
                parameters[0].Value = StockNo;
                // Returns the first table of the dataset; null comes only from the catch below.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                // Logs the full exception text with the current method and returns null, so
                // callers see null for any failure.
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 增加打印记录
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(BarCodeModel md)
        {
            try
            {
                string str = "";
                SqlParameter[] parameters = null;
                // CreateTime is not a parameter: the VALUES list fills it with the server's
                // getdate(), so row times follow the database clock. PrintTime is not inserted;
                // UpdateInfo later fills it on rows where it is null.
                str = "INSERT INTO " + TableName + " (ID,StationID,OneBarCode,[BarCode],[StockNo],[PrintType],[CreateTime],[IsImport],StationID2,PlanID";

                str += ") VALUES (";
                str += "@ID,";
                str += "@StationID,";
                str += "@OneBarCode,";
                str += "@BarCode,";
                str += "@StockNo,";
                str += "@PrintType,";
                str += "(select getdate()),";
                str += "@IsImport,";
                str += "@StationID2,";
                str += "@PlanID)";
                // The order of this array must match the index assignments below. Index 6 is
                // IsImport: it is fed from md.Import and typed SqlDbType.Text, while the rest are
                // VarChar or Int.
                parameters = new SqlParameter[] { 
                 new SqlParameter("@ID",SqlDbType.VarChar),  
                 new SqlParameter("@StationID", SqlDbType.VarChar),   
                 new SqlParameter("@OneBarCode", SqlDbType.VarChar),   
                 new SqlParameter("@BarCode", SqlDbType.VarChar),   
                 new SqlParameter("@StockNo", SqlDbType.VarChar), 
                 new SqlParameter("@PrintType",SqlDbType.Int),  
                 new SqlParameter("@IsImport",SqlDbType.Text),
                 new SqlParameter("@StationID2",SqlDbType.VarChar),
                 new SqlParameter("@PlanID",SqlDbType.VarChar)
                };
                parameters[0].Value = md.ID;
                parameters[1].Value = md.StationID;
                parameters[2].Value = md.OneBarCode;
                parameters[3].Value = md.BarCode;
                parameters[4].Value = md.StockNo;
                parameters[5].Value = md.PrintType;
                parameters[6].Value = md.Import;
                parameters[7].Value = md.StationID2;
                parameters[8].Value = md.PlanID;
                // Returns true once the statement runs without an exception; the affected row
                // count is not checked. Any exception is logged and reported as false.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, str, parameters);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 按工站号获取打印条码
        /// </summary>
        /// <param name="stationNo"></param>
        /// <returns></returns>
        public DataTable SearchInfo(string stationNo)
        {
            try
            {
                // Lists at most the 100 newest barcodes for one station number, keeping only rows
                // with IsDel=0. The CASE turns PrintType 0, 1 and 2 into display labels and yields
                // NULL for any other value. The StationNo filter sits in WHERE on the left-joined
                // tb_Station, so barcodes with no matching station are dropped. A missing product
                // only leaves ProductName null.
                string str = @"SELECT top 100 dbo.tb_BarCode.BarCode, dbo.tb_Product.ProductName, 
                CASE dbo.tb_BarCode.PrintType WHEN 0 THEN '自动打印' when 1 then '手动打印' when 2 then '补打' END AS PrintType, 
                dbo.tb_BarCode.CreateTime
                FROM dbo.tb_BarCode LEFT OUTER JOIN
                dbo.tb_Product ON dbo.tb_BarCode.StockNo = dbo.tb_Product.StockNo LEFT OUTER JOIN
                dbo.tb_Station ON dbo.tb_BarCode.StationID = dbo.tb_Station.StationID
                where dbo.tb_Station.StationNo=@stationNo and IsDel=0 " +
                "   order by [CreateTime] desc";
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@stationNo",SqlDbType.VarChar)
                };
                parameters[0].Value = stationNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 获取全部打印条码
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoAll()
        {
            try
            {
                // Same labels and joins as SearchInfo, but with no station filter and no row
                // limit. Returns PrintTime in place of CreateTime while still ordering newest
                // first by CreateTime.
                string str = @"SELECT  dbo.tb_BarCode.BarCode, dbo.tb_Product.ProductName, 
                CASE dbo.tb_BarCode.PrintType WHEN 0 THEN '自动打印' when 1 then '手动打印' when 2 then '补打' END AS PrintType, 
                dbo.tb_BarCode.PrintTime
                FROM dbo.tb_BarCode LEFT OUTER JOIN
                dbo.tb_Product ON dbo.tb_BarCode.StockNo = dbo.tb_Product.StockNo LEFT OUTER JOIN
                dbo.tb_Station ON dbo.tb_BarCode.StationID = dbo.tb_Station.StationID
                where IsDel=0 " +
                "   order by [CreateTime] desc";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str, null).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// //全部打印条码
        /// </summary>
        /// <returns></returns>
        public DataTable SearchBarCode()
        {
            try
            {
                // Caps the result at the 1000 newest live barcodes. Adds OneBarCode, PlanID, and
                // the material name and batch number from tb_InjectPlanReport, matched on PlanID =
                // InjectionPlanID. Barcodes without a plan row keep null in those two columns. If
                // several report rows share one InjectionPlanID, the barcode appears once per row.
                string str = @"SELECT   TOP (1000) dbo.tb_BarCode.BarCode, dbo.tb_Product.ProductName, 
                CASE dbo.tb_BarCode.PrintType WHEN 0 THEN '自动打印' WHEN 1 THEN '手动打印' WHEN 2 THEN '补打' END AS PrintType,
                 dbo.tb_BarCode.PrintTime, dbo.tb_BarCode.OneBarCode, dbo.tb_BarCode.PlanID, 
                dbo.tb_InjectPlanReport.MaterialName, dbo.tb_InjectPlanReport.BatchNo
                FROM dbo.tb_BarCode LEFT OUTER JOIN
                dbo.tb_InjectPlanReport ON dbo.tb_BarCode.PlanID = dbo.tb_InjectPlanReport.InjectionPlanID LEFT OUTER JOIN
                dbo.tb_Product ON dbo.tb_BarCode.StockNo = dbo.tb_Product.StockNo LEFT OUTER JOIN
                dbo.tb_Station ON dbo.tb_BarCode.StationID = dbo.tb_Station.StationID
                WHERE   (dbo.tb_BarCode.IsDel = 0)
                ORDER BY dbo.tb_BarCode.CreateTime DESC";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str, null).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 按一维码获取打印条码
        /// </summary>
        /// <param name="oneBarCode"></param>
        /// <returns></returns>
        public DataTable SearchBarCodeByOne(string oneBarCode)
        {
            try
            {
                // Same columns and joins as SearchBarCode, limited to live rows whose OneBarCode
                // equals the argument. Several rows come back, newest first, if one code was
                // printed more than once.
                string str = @"SELECT  dbo.tb_BarCode.BarCode, dbo.tb_Product.ProductName, 
                             CASE dbo.tb_BarCode.PrintType WHEN 0 THEN '自动打印' WHEN 1 THEN '手动打印' WHEN 2 THEN '补打' END AS PrintType,
                             dbo.tb_BarCode.PrintTime, dbo.tb_BarCode.OneBarCode,dbo.tb_BarCode.PlanID, 
                            dbo.tb_InjectPlanReport.MaterialName, dbo.tb_InjectPlanReport.BatchNo
                            FROM dbo.tb_BarCode LEFT OUTER JOIN
                            dbo.tb_InjectPlanReport ON dbo.tb_BarCode.PlanID = dbo.tb_InjectPlanReport.InjectionPlanID LEFT OUTER JOIN
                            dbo.tb_Product ON dbo.tb_BarCode.StockNo = dbo.tb_Product.StockNo LEFT OUTER JOIN
                            dbo.tb_Station ON dbo.tb_BarCode.StationID = dbo.tb_Station.StationID
                            WHERE dbo.tb_BarCode.IsDel = 0 and dbo.tb_BarCode.OneBarCode=@OneBarCode
                            ORDER BY dbo.tb_BarCode.CreateTime DESC";
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@OneBarCode",SqlDbType.VarChar)
                };
                parameters[0].Value = oneBarCode;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 按二维码获取打印条码
        /// </summary>
        /// <param name="BarCode"></param>
        /// <returns></returns>
        public DataTable SearchBarCodeByTwo(string BarCode)
        {
            try
            {
                // Works like SearchBarCodeByOne but matches on the full BarCode value.
                string str = @"SELECT  dbo.tb_BarCode.BarCode, dbo.tb_Product.ProductName, 
                             CASE dbo.tb_BarCode.PrintType WHEN 0 THEN '自动打印' WHEN 1 THEN '手动打印' WHEN 2 THEN '补打' END AS PrintType,
                             dbo.tb_BarCode.PrintTime, dbo.tb_BarCode.OneBarCode,dbo.tb_BarCode.PlanID, 
                            dbo.tb_InjectPlanReport.MaterialName, dbo.tb_InjectPlanReport.BatchNo
                            FROM dbo.tb_BarCode LEFT OUTER JOIN
                            dbo.tb_InjectPlanReport ON dbo.tb_BarCode.PlanID = dbo.tb_InjectPlanReport.InjectionPlanID LEFT OUTER JOIN
                            dbo.tb_Product ON dbo.tb_BarCode.StockNo = dbo.tb_Product.StockNo LEFT OUTER JOIN
                            dbo.tb_Station ON dbo.tb_BarCode.StationID = dbo.tb_Station.StationID
                            WHERE dbo.tb_BarCode.IsDel = 0 and dbo.tb_BarCode.BarCode=@BarCode
                            ORDER BY dbo.tb_BarCode.CreateTime DESC";
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@BarCode",SqlDbType.VarChar)
                };
                parameters[0].Value = BarCode;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 通过条码扣除末尾位数 获取本包装条码序列
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public DataTable SearchSerialNoByBarCode(string Code)
        {
            try
            {
                // Matches rows whose BarCode, minus its last five characters, equals Code; for a
                // 20-character barcode only its first 15 characters are compared. PrintType 2 rows
                // are skipped, soft-deleted rows are not. Only the newest remaining row is
                // returned, so it carries the latest barcode printed under that prefix.
                string str = "select "+
                    " top 1 "+
                    " * from " + TableName +
                    " where left([BarCode],len([BarCode])-5)=@Code " +
                    " and PrintType <> 2 " +
                    " order by [CreateTime] desc";
                SqlParameter[] parameters = new SqlParameter[] 
                {
                   new SqlParameter("@Code",SqlDbType.VarChar)
                };
                parameters[0].Value = Code;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 通过条码获取
        /// </summary>
        /// <param name="BarCode"></param>
        /// <returns></returns>
        public DataTable SearchInfoByBarCode(string BarCode)
        {
            try
            {
                // Exact BarCode lookup with no IsDel or PrintType filter, so scrapped rows and
                // reprints are included. The newest row by CreateTime is returned.
                string str = "select top 1  * from " + TableName + " where BarCode=@BarCode order by [CreateTime] desc ";
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@BarCode",SqlDbType.VarChar)
                };
                parameters[0].Value = BarCode;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 更新码垛时间
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(BarCodeModel md)
        {
            try
            {
                string str = "";
                SqlParameter[] parameters = null;
                // Stamps the current server time on every row of md.StationID whose PrintTime is
                // still null, so each barcode is stamped only once. Other fields of md are
                // ignored, and zero matching rows still returns true.
                str = "update tb_BarCode set PrintTime=(select getdate()) where [StationID]=@StationID and PrintTime is null";
                parameters = new SqlParameter[] { 
                 new SqlParameter("@StationID",SqlDbType.VarChar)  
                };
                parameters[0].Value = md.StationID;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, str, parameters);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 报废
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DelBarCode(BarCodeModel md)
        {
            try
            {
                string str = "";
                SqlParameter[] parameters = null;
                // Soft delete: sets IsDel=1 on every row with this BarCode and removes nothing.
                // The listing queries that filter IsDel=0 stop showing these rows;
                // SearchInfoByBarCode and SearchOneBarCode still find them.
                str = "update tb_BarCode set IsDel=1 where BarCode=@BarCode";
                parameters = new SqlParameter[] { 
                 new SqlParameter("@BarCode",SqlDbType.VarChar)  
                };
                parameters[0].Value = md.BarCode;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, str, parameters);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 获取服务器当前时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetDateTime()
        {
            string str = "";
            try
            {
                // Reads the database server's clock so time decisions agree with the GETDATE()
                // values used in this class's SQL.
                str = "select getdate() as time";
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str, null).Tables[0];
                DateTime dtime;
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The value goes through a string and back via Convert.ToDateTime, which
                    // parses with the current culture.
                    dtime = Convert.ToDateTime(dt.Rows[0]["time"].ToString());
                }
                else
                {
                    // An empty result falls back to the local machine clock, which may differ from
                    // the server's.
                    dtime = DateTime.Now;
                }
                return dtime;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                // On failure the method logs and returns local time instead of throwing, so
                // SearchInfoByStock can still pick a date window.
                return DateTime.Now;
            }
        }

        /// <summary>
        /// The argument a selects the query. With 1 it returns only the OneBarCode column of rows
        /// whose OneBarCode matches; with 2 it returns all columns of rows whose BarCode matches.
        /// Neither filters IsDel, and any other value of a leaves the query text empty.
        /// </summary>
        public DataTable SearchOneBarCode(string BarCode, int a)
        {
            try
            {
                string str = "";
                SqlParameter[] parameters = new SqlParameter[] { 
                        new SqlParameter("@barcode",SqlDbType.VarChar)  
                        };
                if (a == 1)
                {
                    str = @"select OneBarCode
                                from tb_BarCode
                                where OneBarCode = @barcode";
                    parameters[0].Value = BarCode;
                }
                if (a == 2)
                {
                    str = @"select *
                                from tb_BarCode
                                where barcode = @barcode";
                    parameters[0].Value = BarCode;
                }
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

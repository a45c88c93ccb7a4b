/*
 * Runs read-only product lookups as SQL text through SqlHelper.ExecuteDataset, using the
 * connection string from SqlHelper.GetConnSting, and returns the first DataTable of the result.
 * Each method except SearchInfoAll binds its inputs as VarChar SqlParameters instead of putting
 * them into the SQL text. Exceptions are logged through LogErrBLL with the reflected method and
 * turned into a null return. Callers therefore need to check for null as well as for a table with
 * zero rows. The methods keep no instance state, so any ProductDAL object can be used for any
 * call.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.DAL.BasicInfo
{
   public class ProductDAL
    {
        //页面检索
        public static string TableName = "tb_ProductType";
        /// <summary>
        /// Starts from tb_Plastic and left-joins station, product and product type; because the
        /// WHERE compares ProductTypeNo and StationNo, rows whose joined type or station is null
        /// drop out, so those joins filter like inner joins.
        /// </summary>
        public DataTable SearchInfoByType(string type, string stationNo)
        {
            try
            {
                string strSqlInfo = @"SELECT
                        dbo.tb_Product.PartName,
                        dbo.tb_Product.ProductName,
                        dbo.tb_ProductType.ProductTypeName,
                        dbo.tb_ProductType.ProductTypeNo,
                        dbo.tb_Product.PartNo,
                        dbo.tb_Station.StationNo,
                        dbo.tb_Plastic.StockNo
                      FROM dbo.tb_Plastic
                        LEFT OUTER JOIN dbo.tb_Station ON dbo.tb_Plastic.StationID = dbo.tb_Station.StationID
                        LEFT OUTER JOIN dbo.tb_Product ON dbo.tb_Plastic.StockNo = dbo.tb_Product.StockNo
                        LEFT OUTER JOIN dbo.tb_ProductType ON dbo.tb_Product.ProductTypeID = dbo.tb_ProductType.ProductTypeID
                      WHERE
                        dbo.tb_ProductType.ProductTypeNo = @ProductTypeNo
                        and StationNo = @StationNo";
                // The parameters are matched by name, so their order in the array does not affect
                // the query.
                SqlParameter[] parameters = new SqlParameter[2];
                parameters[0] = new SqlParameter("@ProductTypeNo", SqlDbType.VarChar) { Value = type };
                parameters[1] = new SqlParameter("@StationNo", SqlDbType.VarChar) { Value = stationNo };
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSqlInfo, parameters);
                // The SQL text holds one SELECT, so Tables[0] is its result; no matches give an
                // empty table, not null.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                // MethodInfo.GetCurrentMethod is the static member inherited from MethodBase, the
                // same call BasicBLL uses for its log entries.
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
 
        //页面检索
        public DataTable SearchInfoAllByType(string type)
        {
            try
            {
                // The right join keeps every product even when it has no BOM row, in which case
                // PartNo2 is null; DISTINCT applies to the whole listed column set, so a product
                // with two different PartNo2 values gives two rows.
                string strSqlInfo = @"SELECT
                        DISTINCT dbo.tb_Product.ProductName,
                        dbo.tb_ProductType.ProductTypeName,
                        dbo.tb_ProductType.ProductTypeNo,
                        dbo.tb_Product.PartNo,
                        dbo.tb_Bom.PartNo2,
                        dbo.tb_Product.StockNo
                      FROM dbo.tb_Bom
                        RIGHT OUTER JOIN dbo.tb_Product ON dbo.tb_Bom.PartNo1 = dbo.tb_Product.PartNo
                        LEFT OUTER JOIN dbo.tb_ProductType ON dbo.tb_Product.ProductTypeID = dbo.tb_ProductType.ProductTypeID
                      WHERE
                        dbo.tb_ProductType.ProductTypeNo = @ProductTypeNo
                      ORDER BY
                        StockNo";
                // Only the product type number filters this query; products with no type are
                // removed because their ProductTypeNo is null.
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@ProductTypeNo", SqlDbType.VarChar) { Value = type };
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSqlInfo, parameters);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        //页面检索
        public DataTable SearchInfoByName(string ProductName, string ProductTypeNo)
        {
            try
            {
                // SQL Server counts SUBSTRING positions from 1, so a start of 0 with length 4
                // yields only the first three characters, for example 'ABCDE' sorts by 'ABC'.
                string strSqlInfo = @"SELECT
                        dbo.tb_Product.PartName,
                        dbo.tb_Product.ProductName,
                        dbo.tb_ProductType.ProductTypeName,
                        dbo.tb_ProductType.ProductTypeNo,
                        dbo.tb_Product.PartNo,
                        dbo.tb_Product.StockNo
                      FROM dbo.tb_ProductType
                        RIGHT OUTER JOIN dbo.tb_Product ON dbo.tb_ProductType.ProductTypeID = dbo.tb_Product.ProductTypeID
                      where
                        dbo.tb_Product.ProductName = @ProductName
                        and dbo.tb_ProductType.ProductTypeNo = @ProductTypeNo
                      ORDER BY
                        SUBSTRING(ProductName, 0, 4)";
                // ProductName and ProductTypeNo must both match exactly; there is no partial
                // matching.
                SqlParameter[] parameters = new SqlParameter[2];
                parameters[0] = new SqlParameter("@ProductName", SqlDbType.VarChar) { Value = ProductName };
                parameters[1] = new SqlParameter("@ProductTypeNo", SqlDbType.VarChar) { Value = ProductTypeNo };
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSqlInfo, parameters);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }


        //页面检索
        public DataTable SearchInfoByPartNo(string partNo)
        {
            try
            {
                // Returns every tb_Product column for rows whose PartNo equals the input exactly.
                string strSqlInfo = "select * from [tb_Product] where [PartNo]=@partNo";
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@partNo", SqlDbType.VarChar) { Value = partNo };
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSqlInfo, parameters);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        //页面检索
        public DataTable SearchIsImportByStockNo(string StockNo)
        {
            try
            {
                // This runs the same SQL with the same parameter as SearchInfoByStock, so both
                // methods return the same table.
                string strSqlInfo = "select * from [tb_Product] where [StockNo]=@StockNo";
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@StockNo", SqlDbType.VarChar) { Value = StockNo };
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSqlInfo, parameters);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        //页面检索
        public DataTable SearchInfoByProductName(string ProductName)
        {
            try
            {
                // Matching is on the exact ProductName, so more than one row comes back when
                // several products share a name.
                string strSqlInfo = "select * from [tb_Product] where [ProductName]=@ProductName";
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@ProductName", SqlDbType.VarChar) { Value = ProductName };
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSqlInfo, parameters);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        //页面检索
        public DataTable SearchInfoAll()
        {
            try
            {
                // The filter is one fixed ProductTypeID literal plus a non-null StockNo, with rows
                // sorted by StockNo; there are no inputs, so null is passed as the parameter
                // array.
                string strSqlInfo = "select * from [tb_Product] where ProductTypeID='f3bbde11-7188-4910-855d-806d92d142b9' and StockNo is not null order by StockNo";
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSqlInfo, null);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        //根据备料单号检索
        public DataTable SearchInfoByStock(string StockNo)
        {
            try
            {
                // Exact match on StockNo; the result is a table, not one row, because the query
                // does not limit the number of rows.
                string strSqlInfo = "select * from [tb_Product] where [StockNo]=@StockNo";
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@StockNo", SqlDbType.VarChar) { Value = StockNo };
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSqlInfo, parameters);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

/*
 * Checks whether two part numbers are paired in tb_PunchAndStation. It joins the product table
 * twice, once for each product ID column, and returns both part numbers and product names for a
 * matching pair.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace MESClassLibrary.DAL.PunchAndWeld
{
    public class PunchAndStationDAL
    {

        /// <summary>
        /// 检查两个产品是否匹配
        /// </summary>
        /// <param name="partNo1"></param>
        /// <param name="partNo2"></param>
        /// <returns>返回两个产品的名字，出错返回null</returns>
        public DataTable IsMath(string partNo1, string partNo2)
        {
            try
            {
                // tb_Product_1 is the alias joined on ProductID1 and tb_Product the one joined on
                // ProductID2, so argument order matters: partNo1 must belong to ProductID1 and
                // partNo2 to ProductID2, and swapping them finds no row. Because the WHERE clause
                // tests columns from both joined tables, rows where a join found no product are
                // dropped, so the LEFT joins act as inner joins here.
                String sql = @"SELECT tb_Product_1.PartNo AS PartNo1, tb_Product_1.ProductName AS ProductName1, dbo.tb_Product.PartNo AS PartNo2, 
                            dbo.tb_Product.ProductName AS ProductName2
                            FROM dbo.tb_PunchAndStation LEFT OUTER JOIN
                            dbo.tb_Product ON dbo.tb_PunchAndStation.ProductID2 = dbo.tb_Product.ProductID LEFT OUTER JOIN
                            dbo.tb_Product AS tb_Product_1 ON dbo.tb_PunchAndStation.ProductID1 = tb_Product_1.ProductID
                            where tb_Product_1.PartNo=@partNo1 and dbo.tb_Product.PartNo =@partNo2";
                SqlParameter[] pars = null;
                pars = new SqlParameter[2];
                pars[0] = new SqlParameter("@partNo1", SqlDbType.VarChar);
                pars[0].Value = partNo1;
                pars[1] = new SqlParameter("@partNo2", SqlDbType.VarChar);
                pars[1].Value = partNo2;
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, pars).Tables[0];
                // An empty table means the pair is not listed; null means the query failed and was
                // logged.
                return dt;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        
    }
}

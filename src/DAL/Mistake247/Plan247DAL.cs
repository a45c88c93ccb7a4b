/*
 * Queries and updates order plan lines in tb_Plan_247, joined on PartNo to tb_Mistake_247.PartNo2
 * to bring in PartName2 and the related PartNo1. Lookups find lines by order number, by order and
 * part, or by PartNo1 among unfinished lines, ordered oldest first by CreateTime. UpdateCount adds
 * one to CompleteCount for an order and part, and SearchPlanIDByOrderNo returns the ID of those
 * lines. Each method catches any exception, logs it through LogErrBLL.AddInfo and returns null or
 * false.
 */
using System;
using System.Data;
using System.Linq;
using MESClassLibrary.BLL.Log;
using System.Reflection;
using System.Data.SqlClient;

namespace MESClassLibrary.DAL.Mistake247
{
    /// <summary>   
    /// Plan247DAL   
    /// </summary>   
    public class Plan247DAL
    {
        /// <summary>
        /// Static and writable, but no query here reads it; every statement names tb_Plan_247
        /// directly.
        /// </summary>
        public static string TableName = "tb_Plan_247";

        public Plan247DAL()
        { }

        /// <summary>
        /// Returns all lines of one order, oldest first, with ordered count, completed count and
        /// finish flag. A line whose PartNo has no tb_Mistake_247 entry keeps a null PartName2. A
        /// PartNo with several entries repeats the line once per entry.
        /// </summary>
        public DataTable SearhByOrderNo(string OrderNo)
        {
            try
            {
                string sql = @"SELECT dbo.tb_Plan_247.OrderNo, dbo.tb_Plan_247.PartNo, dbo.tb_Mistake_247.PartName2, 
                            dbo.tb_Plan_247.OrderCount,dbo.tb_Plan_247.IsFinish,dbo.tb_Plan_247.CompleteCount
                            FROM dbo.tb_Plan_247 LEFT OUTER JOIN
                            dbo.tb_Mistake_247 ON dbo.tb_Plan_247.PartNo = dbo.tb_Mistake_247.PartNo2
                            where dbo.tb_Plan_247.OrderNo=@OrderNo
                            ORDER BY dbo.tb_Plan_247.CreateTime";
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@OrderNo",SqlDbType.VarChar)
                };
                parameters[0].Value = OrderNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Same filter, join and order as SearhByOrderNo, but returns Item and OrderCount without
        /// the progress columns.
        /// </summary>
        public DataTable DetailOrderNo(string OrderNo)
        {
            try
            {
                string sql = @"SELECT dbo.tb_Plan_247.Item, dbo.tb_Plan_247.PartNo, dbo.tb_Mistake_247.PartName2, 
                            dbo.tb_Plan_247.OrderCount
                            FROM dbo.tb_Plan_247 LEFT OUTER JOIN
                            dbo.tb_Mistake_247 ON dbo.tb_Plan_247.PartNo = dbo.tb_Mistake_247.PartNo2
                            where dbo.tb_Plan_247.OrderNo=@OrderNo
                            ORDER BY dbo.tb_Plan_247.CreateTime";
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@OrderNo",SqlDbType.VarChar)
                };
                parameters[0].Value = OrderNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Returns the oldest unfinished line (IsFinish=0) of the given order whose part maps to
        /// partNo1. Filtering PartNo1 in WHERE drops plan lines with no tb_Mistake_247 match, so
        /// the left join acts as an inner one here. An empty table means the order has no open line
        /// for that part.
        /// </summary>
        public DataTable IsHavePlan(string partNo1,string orderNo)
        {
            try
            {
                string sql = @"SELECT top 1 dbo.tb_Plan_247.OrderNo, dbo.tb_Plan_247.Item, dbo.tb_Plan_247.PartNo, 
                            dbo.tb_Plan_247.OrderCount, dbo.tb_Plan_247.CompleteCount, dbo.tb_Mistake_247.PartNo1
                            FROM dbo.tb_Plan_247 LEFT OUTER JOIN
                            dbo.tb_Mistake_247 ON dbo.tb_Plan_247.PartNo = dbo.tb_Mistake_247.PartNo2
                            where PartNo1=@PartNo1 and OrderNo =@orderNo and IsFinish =0
                            ORDER BY dbo.tb_Plan_247.CreateTime";
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@PartNo1",SqlDbType.VarChar),
                    new SqlParameter("@orderNo",SqlDbType.VarChar)
                };
                parameters[0].Value = partNo1;
                parameters[1].Value = orderNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Works like IsHavePlan but across all orders. The first open line for partNo1 in
        /// CreateTime order is chosen, whichever order it belongs to.
        /// </summary>
        public DataTable SearchOrderNoByPart1(string partNo1)
        {
            try
            {
                string sql = @"SELECT top 1 dbo.tb_Plan_247.OrderNo, dbo.tb_Plan_247.Item, dbo.tb_Plan_247.PartNo, 
                            dbo.tb_Plan_247.OrderCount, dbo.tb_Plan_247.CompleteCount, dbo.tb_Mistake_247.PartNo1
                            FROM dbo.tb_Plan_247 LEFT OUTER JOIN
                            dbo.tb_Mistake_247 ON dbo.tb_Plan_247.PartNo = dbo.tb_Mistake_247.PartNo2
                            where PartNo1=@PartNo1 and IsFinish =0
                            ORDER BY dbo.tb_Plan_247.CreateTime ";
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@PartNo1",SqlDbType.VarChar)
                };
                parameters[0].Value = partNo1;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Returns lines matching both order and part, with OrderCount and the finish flag but not
        /// CompleteCount.
        /// </summary>
        public DataTable SearhCountByOrderNo(string OrderNo,string partNo)
        {
            try
            {
                string sql = @"SELECT dbo.tb_Plan_247.OrderNo, dbo.tb_Plan_247.PartNo, dbo.tb_Mistake_247.PartName2, 
                            dbo.tb_Plan_247.OrderCount,dbo.tb_Plan_247.IsFinish
                            FROM dbo.tb_Plan_247 LEFT OUTER JOIN
                            dbo.tb_Mistake_247 ON dbo.tb_Plan_247.PartNo = dbo.tb_Mistake_247.PartNo2
                            where dbo.tb_Plan_247.OrderNo=@OrderNo and dbo.tb_Plan_247.PartNo=@PartNo 
                            ORDER BY dbo.tb_Plan_247.CreateTime";
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@OrderNo",SqlDbType.VarChar),
                    new SqlParameter("@PartNo",SqlDbType.VarChar)
                };
                parameters[0].Value = OrderNo;
                parameters[1].Value = partNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Adds one to CompleteCount on every line with this order and part. Being a single
        /// statement, concurrent calls cannot overwrite each other's increment. It neither checks
        /// OrderCount nor changes IsFinish, and returns true even when no line matched. Arguments
        /// come as (partNo, orderNo), the reverse of the parameter array's order.
        /// </summary>
        public bool UpdateCount(string partNo,string orderNo)
        {
            try
            {
                string sql = @"update tb_Plan_247 set [CompleteCount]=[CompleteCount]+1 where OrderNo=@OrderNo and PartNo =@PartNo";
                SqlParameter[] parameters = null;
                parameters = new SqlParameter[] {
                 new SqlParameter("@OrderNo",SqlDbType.VarChar),  
                 new SqlParameter("@PartNo", SqlDbType.VarChar)
                };
                parameters[0].Value = orderNo;
                parameters[1].Value = partNo;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// Returns the ID column of lines matching order and part; several rows come back if the
        /// pair repeats. As in UpdateCount, partNo comes first among the arguments.
        /// </summary>
        public DataTable SearchPlanIDByOrderNo(string partNo, string orderNo)
        {
            try
            {
                string sql = @"select ID from tb_Plan_247 where OrderNo=@OrderNo and PartNo =@PartNo";
                SqlParameter[] parameters = null;
                parameters = new SqlParameter[] {
                 new SqlParameter("@OrderNo",SqlDbType.VarChar),  
                 new SqlParameter("@PartNo", SqlDbType.VarChar)
                };
                parameters[0].Value = orderNo;
                parameters[1].Value = partNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

    }
}

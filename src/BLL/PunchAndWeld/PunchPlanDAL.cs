/*
 * Reads and writes tb_PunchPlan through SqlHelper with parameterized SQL. Plans are looked up per
 * device or across all devices; in both cases only rows with IsFinish=0 are returned, oldest
 * CreateTime first, joined to tb_Product for part number and name. Add, edit and delete set or
 * match rows by ID, and UpdateDty adds one to CompleteCount in the database. Write methods return
 * true once the statement runs without an exception, whatever number of rows it touched.
 * Exceptions are logged to the error log and turn into false, or null for SearchPlan.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchPlanDAL
    {
        /// <summary>
        /// 通过机台条码号查询计划（一台机只存在一个计划）
        /// </summary>
        /// <returns></returns>
        public DataTable SearchPlan(string deviceNo)
        {
            try
            {
                // top 1 with order by CreateTime picks the oldest unfinished plan, so when a
                // device has several open plans the earliest is returned until it is finished. The
                // left join keeps a plan whose ProductID has no product row, with null PartNo and
                // ProductName.
                string comm = @"SELECT top 1 dbo.tb_PunchPlan.ID, dbo.tb_PunchPlan.DeviceNo, dbo.tb_PunchPlan.PlanCount, dbo.tb_PunchPlan.CompleteCount, 
                            dbo.tb_PunchPlan.BadCount, dbo.tb_PunchPlan.IsFinish, dbo.tb_Product.PartNo, dbo.tb_Product.ProductName
                            FROM dbo.tb_PunchPlan LEFT OUTER JOIN
                            dbo.tb_Product ON dbo.tb_PunchPlan.ProductID = dbo.tb_Product.ProductID where dbo.tb_PunchPlan.DeviceNo=@DeviceNo and IsFinish=0 order by CreateTime";
                SqlParameter[] Parameters = null;
                Parameters = new SqlParameter[] {
                    new SqlParameter("@DeviceNo",SqlDbType.VarChar)
                    };
                // deviceNo is sent as a varchar parameter and compared with =, so it must match
                // exactly.
                Parameters[0].Value = deviceNo;
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, comm, Parameters).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Unlike SearchPlan there is no try here, so an exception goes to the caller;
        /// PunchPlanBLL.SearchAllPlan catches and logs it.
        /// </summary>
        public DataTable SearchAllPlan()
        {
            string comm = @"SELECT dbo.tb_PunchPlan.ID, dbo.tb_PunchPlan.DeviceNo, dbo.tb_PunchPlan.PlanCount, dbo.tb_PunchPlan.CompleteCount, 
                            dbo.tb_PunchPlan.BadCount, dbo.tb_PunchPlan.IsFinish, dbo.tb_Product.PartNo, dbo.tb_Product.ProductName, 
                            dbo.tb_PunchDevice.DeviceName
                            FROM dbo.tb_PunchPlan LEFT OUTER JOIN
                            dbo.tb_PunchDevice ON dbo.tb_PunchPlan.DeviceNo = dbo.tb_PunchDevice.DeviceNo LEFT OUTER JOIN
                            dbo.tb_Product ON dbo.tb_PunchPlan.ProductID = dbo.tb_Product.ProductID where IsFinish=0 order by CreateTime";
            // The query has no placeholders, so no parameter array is passed.
            return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, comm, null).Tables[0];
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public bool AddInfo(PunchPlanModel md)
        {
            try
            {
               string comm  = ""; SqlParameter[] Parameters = null;

                   // Only ID, device, product and planned count are inserted; CompleteCount,
                   // BadCount, IsFinish and CreateTime are not set by this statement. The ID comes
                   // from md, so the caller has to supply a unique one.
                   comm = " insert into tb_PunchPlan(ID,DeviceNo,ProductID,PlanCount";
                   comm += ") VALUES (";
                   comm += "@ID,";
                   comm += "@DeviceNo,";
                   comm += "@ProductID,";
                   comm += "@PlanCount)";
                 // The Value assignments below index into this array by position, so its order
                 // must stay in step with them.
                 Parameters = new SqlParameter[]
                                {
                                 new SqlParameter("@ID",SqlDbType.VarChar),
                                 new SqlParameter("@DeviceNo",SqlDbType.VarChar),
                                 new SqlParameter("@ProductID",SqlDbType.VarChar),
                                 new SqlParameter("@PlanCount",SqlDbType.Int),
                                };
                 Parameters[0].Value = md.ID;
                 Parameters[1].Value = md.DeviceNo;
                 Parameters[2].Value = md.ProductID;
                 Parameters[3].Value = md.PlanCount;               
                 SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, comm, Parameters);
                 // The row count from ExecuteNonQuery is not checked; reaching this line only
                 // means no exception was thrown.
                 return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        public bool UpdateInfo(PunchPlanModel md)
        {
            try
            {
                // Only PlanCount changes, so an existing plan keeps its device and product.
                // Nothing here compares the new PlanCount with CompleteCount.
                string comm = "update tb_PunchPlan set PlanCount=@PlanCount where ID=@ID";
                SqlParameter[] Parameters = null;
                Parameters = new SqlParameter[] {
                    new SqlParameter("@ID",SqlDbType.VarChar),
                    new SqlParameter("@PlanCount",SqlDbType.Int)
                    };
                Parameters[0].Value = md.ID;
                Parameters[1].Value = md.PlanCount;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, comm, Parameters);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public bool DelInfo(PunchPlanModel md)
        {
            try
            {
                // Removes the row by ID whatever its IsFinish or CompleteCount, so a plan already
                // in progress is deleted too.
                string comm = "delete from tb_PunchPlan  where ID=@ID";
                SqlParameter[] Parameters = null;
                Parameters = new SqlParameter[] {
                    new SqlParameter("@ID",SqlDbType.VarChar)
                    };
               
                Parameters[0].Value = md.ID;

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, comm, Parameters);
                // An ID that matches no row still returns true.
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 完成数+1
        /// </summary>
        /// <returns></returns>
        public bool UpdateDty(PunchPlanModel md)
        {
            try
            {
                // The database computes the increment in one statement, so two calls arriving
                // together each add one rather than overwriting each other's value. Nothing here
                // compares CompleteCount with PlanCount or sets IsFinish.
                string comm = "update tb_PunchPlan set CompleteCount=CompleteCount+1 where ID=@ID";
                SqlParameter[] Parameters = null;
                Parameters = new SqlParameter[] {
                    new SqlParameter("@ID",SqlDbType.VarChar)
                    };
               
                Parameters[0].Value = md.ID;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, comm, Parameters);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
    }
}

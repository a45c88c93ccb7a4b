/*
 * Forwards plan queries, adds, edits, deletes and the completed-count increment to PunchPlanDAL,
 * held in a field for the object's life. Most DAL methods already catch and log their own errors
 * and return null or false. This layer's catch therefore only fires for what escapes them, such as
 * SearchAllPlan, which has no catch of its own in the DAL.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using System;
using System.Data;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchPlanBLL
    {
        /// <summary>
        /// PunchPlanDAL is declared in this same BLL namespace, so no DAL namespace import is
        /// needed for it.
        /// </summary>
        PunchPlanDAL da = new PunchPlanDAL();

        /// <summary>
        /// 通过机台条码号查询计划（一台机只存在一个计划）
        /// </summary>
        /// <returns></returns>
        public DataTable SearchPlan(string deviceNo)
        {
            try
            {
                // The DAL returns at most one row: the oldest unfinished plan for the device.
                return da.SearchPlan(deviceNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        public DataTable SearchAllPlan()
        {
            try
            {
                return da.SearchAllPlan();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public bool AddInfo(PunchPlanModel md)
        {
            try
            {
                // Since the DAL logs and returns false itself on an exception, a false here
                // normally comes from there rather than from this catch.
                return da.AddInfo(md);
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
                return da.UpdateInfo(md);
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
                return da.DelInfo(md);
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
                // Each successful call adds exactly one to the stored completed count, so calling
                // it twice for one part counts that part twice.
                return da.UpdateDty(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
    }
}

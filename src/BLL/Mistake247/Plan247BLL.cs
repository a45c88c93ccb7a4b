/*
 * Passes order-number and part-number lookups, and a count update for a plan, through to
 * Plan247DAL. Each method builds its own DAL instance and forwards the arguments unchanged. On an
 * exception it writes the error to the error log and returns null, or false for UpdateCount, so
 * callers must check for those values rather than catch.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Mistake247;
using System;
using System.Data;

namespace MESClassLibrary.BLL.Mistake247
{
    public class Plan247BLL
    {
        public DataTable SearhByOrderNo(string OrderNo)
        {
            // The DAL is created outside the try in every method here, so a failure in its
            // constructor would reach the caller instead of the log.
            Plan247DAL da = new Plan247DAL();

            try
            {
                return da.SearhByOrderNo(OrderNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        public DataTable DetailOrderNo(string OrderNo)
        {
            Plan247DAL da = new Plan247DAL();

            try
            {
                return da.DetailOrderNo(OrderNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        public DataTable IsHavePlan(string partNo1,string orderNo)
        {
            Plan247DAL da = new Plan247DAL();

            try
            {
                return da.IsHavePlan(partNo1, orderNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        public DataTable SearhCountByOrderNo(string OrderNo, string partNo)
        {
            Plan247DAL da = new Plan247DAL();

            try
            {
                return da.SearhCountByOrderNo(OrderNo, partNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// false covers both a DAL that reports no update and an exception, so the caller cannot
        /// tell the two apart.
        /// </summary>
        public bool UpdateCount(string partNo, string orderNo)
        {
            Plan247DAL da = new Plan247DAL();

            try
            {
                return da.UpdateCount(partNo, orderNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// Arguments go part number first, then order number, the reverse of SearhCountByOrderNo,
        /// which takes the order number first.
        /// </summary>
        public DataTable SearchPlanIDByOrderNo(string partNo, string orderNo)
        {
            Plan247DAL da = new Plan247DAL();

            try
            {
                return da.SearchPlanIDByOrderNo( partNo, orderNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

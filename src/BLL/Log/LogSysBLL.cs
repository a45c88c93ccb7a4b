/*
 * Handles system messages the same way LogErrBLL handles errors: SearchInfoByTime reads LogSysDAL
 * records between two day bounds, and the static AddInfo stores a message tagged with the calling
 * type and method. A failure while searching is written to the error log, not to this one.
 */
using MESClassLibrary.DAL.Log;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.Log
{
    public class LogSysBLL
    {

        /// <summary>
        /// 按照时间查询记录
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoByTime(string stime, string etime)
        {
            try
            {
                LogSysDAL da = new LogSysDAL();
                DateTime startTime = Convert.ToDateTime("1900-01-01 00:00:00");
                DateTime endTime = Convert.ToDateTime("2100-12-31 23:59:59");

                // "0" keeps the default lower bound; otherwise " 00:00:00" is appended, so the
                // start day counts from its first second.
                if (stime != "0")
                {
                    startTime = Convert.ToDateTime(stime+" 00:00:00");
                }
                if (etime != "0")
                {
                    // The end day gets " 23:59:59", so records from its last second are still
                    // inside the range.
                    endTime = Convert.ToDateTime(etime+" 23:59:59");
                }
                return da.Search_InfoByTime(startTime, endTime);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Each call stores a new record under a fresh GUID, and the source string is built from mb
        /// exactly as in LogErrBLL.AddInfo.
        /// </summary>
        public static void AddInfo(string sys, MethodBase mb)
        {
            try
            {
                LogSysDAL da = new LogSysDAL();
                LogSysModel log = new LogSysModel();
                log.ID = Guid.NewGuid().ToString();
                log.SysContent = sys;
                log.SysSource = mb.DeclaringType.Name + "." + mb.Name;
                // Errors from the store are swallowed, so a failed system log entry leaves no
                // trace and does not reach the caller.
                da.Add_Info(log);
            }
            catch (Exception ex)
            {
                
            }
        }
    }
}

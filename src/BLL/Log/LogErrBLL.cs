/*
 * Writes exception text to the error log and reads it back over a time window, both through
 * LogErrDAL. Nearly every other class here calls the static AddInfo from its catch block and
 * passes in the method that caught the error, so each stored record names where the failure
 * happened.
 */
using MESClassLibrary.DAL.Log;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL.Log
{
    public class LogErrBLL
    {

        /// <summary>
        /// 按照时间查询记录
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoByTime(string stime, string etime)
        {
            try
            {
                LogErrDAL da = new LogErrDAL();

                // These defaults stand in for an open bound, so the data layer always receives two
                // concrete DateTime values.
                DateTime startTime = Convert.ToDateTime("1900-01-01 00:00:00");
                DateTime endTime = Convert.ToDateTime("2100-12-31 23:59:59");

                // The string "0" means no start bound. Any other value is read as a day and gets "
                // 00:00:00" appended, so the range starts at that day's first second.
                if (stime != "0")
                {
                    startTime = Convert.ToDateTime(stime+" 00:00:00");
                }
                if (etime != "0")
                {
                    // The end day gets " 23:59:59", so records written in its last second still
                    // fall inside the range.
                    endTime = Convert.ToDateTime(etime+" 23:59:59");
                }

                return da.Search_InfoByTime(startTime, endTime);
            }
            catch (Exception ex)
            {
                // A date string that Convert.ToDateTime cannot parse lands here, and the caller
                // gets null rather than an empty table.
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Builds one error record with a fresh GUID as its ID and stores it. The source is the
        /// declaring type's name, a dot, then the method name, for example
        /// "LogSysBLL.SearchInfoByTime".
        /// </summary>
        public static void AddInfo(string err, MethodBase mb)
        {
            try
            {
                LogErrDAL da = new LogErrDAL();
                LogErrModel log = new LogErrModel();
                log.ID = Guid.NewGuid().ToString();
                log.ErrContent = err;
                log.ErrSource = mb.DeclaringType.Name + "." + mb.Name;

                // Any failure while storing, including a null method argument, is caught and
                // dropped, so logging never throws back into the caller's catch block.
                da.Add_Info(log);
            }
            catch (Exception ex)
            {
               
            }
        }
    }
}

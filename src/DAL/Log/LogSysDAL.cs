/*
 * Follows the same pattern as LogErrDAL, but for the LogSys table: it queries every row or a
 * CreateTime range, newest first, and inserts a row of ID, SysContent and SysSource. A failure in
 * any method here goes to LogErrBLL.AddInfo with the current method, so errors from the system log
 * end up in the error log. After a failure the queries return null and the insert returns false.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
namespace MESClassLibrary.DAL.Log
{
    public class LogSysDAL
    {
        /// <summary>
        /// Static and writable, shared by every instance; each SQL string reads it at the moment
        /// the method runs.
        /// </summary>
        public static string TableName = "LogSys";
        public string GetTableName()
        {
            return TableName;
        }

        /// <summary>
        /// 查询table 所有信息
        /// </summary>
        /// <returns></returns>
        public DataTable Search_Info()
        {
            try
            {
                // Sorted by CreateTime, whereas the error log sorts by ErrTime.
                String sql = @"select * from " + TableName + @" order by CreateTime desc";
                SqlParameter[] sqlpars = null;
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, sqlpars).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查询信息
        /// </summary>
        /// <param name="stime">开始时间</param>
        /// <param name="etime">结束时间</param>
        /// <returns></returns>
        public DataTable Search_InfoByTime(DateTime stime, DateTime etime)
        {
            try
            {
                // The range is inclusive at both ends. For example, with stime 08:00 and etime
                // 17:00, a row at exactly 17:00 is kept and one at 17:00:01 is dropped.
                String sql = @"select * from " + TableName + @"
                where CreateTime>=@stime and CreateTime<=@etime order by CreateTime desc";
                SqlParameter[] sqlpars = new SqlParameter[2];
                sqlpars[0] = new SqlParameter("@stime", SqlDbType.DateTime);
                sqlpars[0].Value = (stime);
                sqlpars[1] = new SqlParameter("@etime", SqlDbType.DateTime);
                sqlpars[1].Value = (etime);
                
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, sqlpars).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 增加日志信息
        /// </summary>
        /// <param name="mod"></param>
        /// <returns></returns>
        public bool Add_Info(MESClassLibrary.Model.LogSysModel mod)
        {
            try
            {
                string SQL = "";
                SqlParameter[] parameters = null;
                // CreateTime is not in the column list, so this insert never sets the time the
                // queries filter on.
                SQL = @"INSERT INTO " + TableName + @" (ID,SysContent,SysSource";
                SQL += @") VALUES (";

                SQL += @"@ID,";
                SQL += @"@SysContent,";
                SQL += @"@SysSource)";

                parameters = new SqlParameter[3];
                parameters[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                parameters[0].Value = mod.ID;
                parameters[1] = new SqlParameter("@SysContent", SqlDbType.VarChar);
                parameters[1].Value = mod.SysContent;
                parameters[2] = new SqlParameter("@SysSource", SqlDbType.VarChar);
                parameters[2].Value = mod.SysSource;


                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, SQL, parameters);
                return true;
            }
            catch (Exception ex)
            {
                // Unlike LogErrDAL.Add_Info, this catch logs the exception before returning false;
                // a null mod also ends up here.
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }

        }

    }
}

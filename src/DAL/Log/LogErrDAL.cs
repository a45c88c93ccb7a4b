/*
 * Reads and writes rows of the LogErr table through SqlHelper, using the connection string from
 * SqlHelper.GetConnSting for every call. The two query methods return a DataTable sorted newest
 * first by ErrTime, or null after passing the exception text to LogErrBLL.AddInfo. Add_Info
 * inserts one row and reports success as a bool. Only the table name is joined into the SQL text;
 * every value goes in as a parameter.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace MESClassLibrary.DAL.Log
{
    public class LogErrDAL
    {
        /// <summary>
        /// Public, static and writable, so whatever it holds when a method runs is the table that
        /// method queries or inserts into, for every instance.
        /// </summary>
        public static string TableName = "LogErr";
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
                String sql = @"select * from " + TableName + @" order by ErrTime desc";
                SqlParameter[] sqlpars = null;
                // A null parameter array is passed because the query has no placeholders;
                // Tables[0] is the single result set of the select.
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
                // Both bounds are inclusive, so a row whose ErrTime equals stime or etime is
                // returned; with stime later than etime the result is an empty table, not null.
                String sql = @"select * from " + TableName + @"
                where ErrTime>=@stime and ErrTime<=@etime order by ErrTime desc";
                SqlParameter[] sqlpars = new SqlParameter[2];
                sqlpars[0] = new SqlParameter("@stime", SqlDbType.DateTime);
                sqlpars[0].Value =( stime);
                sqlpars[1] = new SqlParameter("@etime", SqlDbType.DateTime);
                sqlpars[1].Value =(etime);
                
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
        public bool Add_Info(MESClassLibrary.Model.LogErrModel mod)
        {
            try
            {
                string SQL = "";
                SqlParameter[] parameters = null;
                // Only ID, ErrContent and ErrSource are written; ErrTime, which the queries sort
                // and filter on, is not set here.
                SQL = @"INSERT INTO " + TableName + @" (ID,ErrContent,ErrSource";
                SQL += @") VALUES (";

                SQL += @"@ID,";
                SQL += @"@ErrContent,";
                SQL += @"@ErrSource)";

                parameters = new SqlParameter[3];
                parameters[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                parameters[0].Value = mod.ID;
                parameters[1] = new SqlParameter("@ErrContent", SqlDbType.VarChar);
                parameters[1].Value = mod.ErrContent;
                parameters[2] = new SqlParameter("@ErrSource", SqlDbType.VarChar);
                parameters[2].Value = mod.ErrSource;


                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, SQL, parameters);
                return true;
            }
            catch (Exception)
            { 
                // Any failure, including a null mod whose ID read throws, yields false without
                // being passed to LogErrBLL.AddInfo, unlike the other methods in this file.
                return false;
            }

        }

    }
}

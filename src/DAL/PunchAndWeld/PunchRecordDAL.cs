/*
 * Stores and reads tb_PunchRecord rows by bar code: AddInfo inserts an ID and a BarCode, and
 * SearchInfo returns every row with a given bar code. Both methods log failures through
 * LogErrBLL.AddInfo; AddInfo then returns false and SearchInfo returns null.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace MESClassLibrary.DAL.PunchAndWeld
{
    public class PunchRecordDAL
    {

        public bool AddInfo(Model.PunchRecordModel md)
        {
            try
            {
                string SQL = "";
                SqlParameter[] parameters = null;
                // Only ID and BarCode are written; no other column of tb_PunchRecord is set here.
                SQL = @" insert into tb_PunchRecord(ID,BarCode";
                SQL += @") VALUES (";
                SQL += @"@ID,";
                SQL += @"@BarCode)";
                parameters = new SqlParameter[2];
                parameters[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                parameters[0].Value = md.ID;
                parameters[1] = new SqlParameter("@BarCode", SqlDbType.VarChar);
                parameters[1].Value = md.BarCode;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, SQL, parameters);
                // True means only that the statement ran without an exception; the affected row
                // count is not checked.
                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public DataTable SearchInfo(string barCode)
        {
            try
            {
                // Several rows can match one bar code, since AddInfo does not check for an
                // existing row before inserting. An empty table means the bar code has no record.
                String sql = @"SELECT  * from tb_PunchRecord where BarCode=@BarCode ";
                SqlParameter[] pars = null;
                pars = new SqlParameter[1];
                pars[0] = new SqlParameter("@BarCode", SqlDbType.VarChar);
                pars[0].Value = barCode;
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, pars).Tables[0];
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

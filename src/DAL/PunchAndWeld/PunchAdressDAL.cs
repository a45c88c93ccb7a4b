/*
 * Looks up tb_PunchAddress rows for one device, filtered by the RW column value passed in as i and
 * ordered by ID. On error it logs through LogErrBLL and returns null.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Data.SqlClient;

namespace MESClassLibrary.DAL.PunchAndWeld
{
    public class PunchAdressDAL
    {

        public DataTable SearchInfo(string deviceNo, int i)
        {
            try
            {
                String sql = @"SELECT  * from tb_PunchAddress where DeviceNo=@DeviceNo and RW=@RW order by ID";
                SqlParameter[] pars = null;
                pars = new SqlParameter[2];
                pars[0] = new SqlParameter("@DeviceNo", SqlDbType.VarChar);
                pars[0].Value = deviceNo;
                pars[1] = new SqlParameter("@RW", SqlDbType.Int);
                // i is bound as an int to RW, so only rows with exactly that RW value come back;
                // an unknown device gives an empty table, not null.
                pars[1].Value = i;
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

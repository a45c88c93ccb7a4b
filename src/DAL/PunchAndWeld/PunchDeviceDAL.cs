/*
 * Reads tb_PunchDevice, returning either every row or only the rows with a given DeviceName. Both
 * methods log any exception through LogErrBLL.AddInfo and return null instead of throwing.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Data.SqlClient;

namespace MESClassLibrary.DAL.PunchAndWeld
{
    public class PunchDeviceDAL
    {

        public DataTable SearchInfo()
        {
            try
            {
                // There is no filter and no ORDER BY, so row order is whatever the server returns.
                String sql = @"select * from tb_PunchDevice ";
                SqlParameter[] pars = null;
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, pars).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        public DataTable SearchDeviceNo(string deviceName)
        {
            try
            {
                // Matches on DeviceName exactly and returns every column of the matching rows;
                // more than one row comes back if a name is repeated in the table.
                String sql = @"select * from tb_PunchDevice  where DeviceName=@DeviceName";

                SqlParameter[] pars = null;
                pars = new SqlParameter[1];
                pars[0] = new SqlParameter("@DeviceName", SqlDbType.VarChar);
                pars[0].Value = deviceName;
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

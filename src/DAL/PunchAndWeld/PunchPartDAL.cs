/*
 * Lists the products of one fixed product type that are assigned to a given device, sorted by
 * ProductName, and returns null after logging if the query fails.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Data.SqlClient;
using MESClassLibrary.Model;

namespace MESClassLibrary.DAL.PunchAndWeld
{
    public class PunchPartDAL
    {
        public DataTable SearchPunchPart(string deviceNo)
        {
            try
            {
                // The ProductTypeID literal is fixed in the SQL, so only products of that one type
                // are returned.
                String sql = @"select * from tb_Product where ProductTypeID='3a8545ee-5979-4780-a5ca-6c5e75685ae2' and DeviceNo=@DeviceNo order by ProductName ";
                SqlParameter[] pars = null;
                pars = new SqlParameter[1];
                pars[0] = new SqlParameter("@DeviceNo", SqlDbType.VarChar);
                // A null deviceNo is sent as an empty string, which matches rows whose DeviceNo is
                // ''. A parameter with a null Value is treated by SqlClient as not supplied, and
                // the server would reject it.
                pars[0].Value = deviceNo ?? "";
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

/*
 * Records one value read at a device address into tb_PunchValueRecord, binding ID, DeviceNo,
 * Address and ItemValue as varchar parameters. It returns true on success. On any exception,
 * including a null model, it logs through LogErrBLL.AddInfo with the current method and returns
 * false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
namespace MESClassLibrary.DAL.PunchAndWeld
{
    public class PunchValueRecordDAL
    {
        public bool AddInfo(Model.PunchValueRecordModel md)
        {
            try
            {
                string SQL = "";
                SqlParameter[] parameters = null;
                SQL = @" insert into tb_PunchValueRecord(ID,DeviceNo,Address,ItemValue";
                SQL += @") VALUES (";
                SQL += @"@ID,";
                SQL += @"@DeviceNo,";
                SQL += @"@Address,";
                SQL += @"@ItemValue)";
                // SqlClient binds parameters to placeholders by name, not by position, so the
                // array only needs each of the four names once, in any order.
                parameters = new SqlParameter[4];
                parameters[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                parameters[0].Value = md.ID;
                parameters[1] = new SqlParameter("@DeviceNo", SqlDbType.VarChar);
                parameters[1].Value = md.DeviceNo;
                parameters[2] = new SqlParameter("@Address", SqlDbType.VarChar);
                parameters[2].Value = md.Address;
                parameters[3] = new SqlParameter("@ItemValue", SqlDbType.VarChar);
                // ItemValue is always sent as a varchar, whatever type the model holds.
                parameters[3].Value = md.ItemValue;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, SQL, parameters);
                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}

/*
 * Stores punch records and finds them by barcode through one PunchRecordDAL per object; exceptions
 * are logged to the error log and become false or null.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.PunchAndWeld;
using MESClassLibrary.Model;
using System;
using System.Data;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchRecordBLL
    {
        PunchRecordDAL da = new PunchRecordDAL();

        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public bool AddInfo(PunchRecordModel md)
        {
            try
            {
                // The DAL's boolean is returned as is, so false can mean either a failure reported
                // by the DAL or an exception caught below.
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        public DataTable SearchInfo(string barCode)
        {
            try
            {
                // The barcode is passed unchanged, with no trimming or blank check at this layer.
                return da.SearchInfo(barCode);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

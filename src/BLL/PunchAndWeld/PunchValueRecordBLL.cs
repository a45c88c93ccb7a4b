/*
 * Adds a pressing-value record through a PunchValueRecordDAL held for the object's life. An
 * exception is logged with "PunchValueRecordBLL.AddInfo" as its source, and the call returns
 * false.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.PunchAndWeld;
using MESClassLibrary.Model;
using System;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchValueRecordBLL
    {
        PunchValueRecordDAL da = new PunchValueRecordDAL();

        /// <summary>
        /// 添加,压入记录
        /// </summary>
        /// <returns></returns>
        public bool AddInfo(PunchValueRecordModel md)
        {
            try
            {
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
    }
}

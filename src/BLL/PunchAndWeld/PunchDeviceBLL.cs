/*
 * Wraps PunchDeviceDAL's device list and its lookup of a device number by device name, logging
 * exceptions to the error log and returning null.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.PunchAndWeld;
using System;
using System.Data;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchDeviceBLL
    {
        /// <summary>
        /// One DAL instance per PunchDeviceBLL object, shared by both methods.
        /// </summary>
        PunchDeviceDAL da = new PunchDeviceDAL();

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfo()
        {
            try
            {
                return da.SearchInfo();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// deviceName is passed unchanged; this layer returns null only when the DAL throws.
        /// </summary>
        public DataTable SearchDeviceNo(string deviceName)
        {
            try
            {
                return da.SearchDeviceNo(deviceName);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

/*
 * Looks up the parts for a device number through one PunchPartDAL held per object; an exception is
 * logged to the error log and turns into a null result.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.PunchAndWeld;
using System;
using System.Data;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchPartBLL
    {
        PunchPartDAL da = new PunchPartDAL();

        public DataTable SearchPunchPart(string deviceNo)
        {
            try
            {
                return da.SearchPunchPart(deviceNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

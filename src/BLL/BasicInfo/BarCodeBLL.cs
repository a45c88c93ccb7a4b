/*
 * Passes barcode, station and stock queries and record changes straight to one data-access object,
 * adding only error handling on top. Every public method wraps a single call to the matching
 * BarCodeDAl method in try/catch. On an exception it writes the exception text and the current
 * method to LogErrBLL.AddInfo, then returns null for DataTable queries or false for Add_Info,
 * Update_Info and DelBarCode. Callers therefore get no exceptions from this class and must treat a
 * null table or a false result as a possible logged failure.
 */
using System;
using System.Reflection;
using System.Data;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using MESClassLibrary.DAL.BasicInfo;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class BarCodeBLL
    {
        /// <summary>
        /// Created with each BarCodeBLL and reused by every method of that instance, so all calls
        /// from one instance go through the same data-access object.
        /// </summary>
        private BarCodeDAl db = new BarCodeDAl();
       
        /// <summary>
        /// 根据物料编码查找进料工站的信息
        /// </summary>
        public DataTable SearchInfoByStock(string StockNo)
        {
            // The stock number goes to the data layer unchanged, and this class does not check it
            // for empty or null input.
            try
            {
                return db.SearchInfoByStock(StockNo);
            }
            catch (Exception msg)
            {
                // GetCurrentMethod runs inside this catch block, so the log entry names this
                // business method, not the data-access method that threw.
                LogErrBLL.AddInfo(msg.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // A null result here can mean the query failed and was logged, so callers must
                // check for null before reading rows.
                return null;
            }
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public bool Add_Info(BarCodeModel md)
        {
            try
            {
                // False can come from either of two places: the data layer's own result, or the
                // catch below after an exception, so a false return alone does not say which
                // happened.
                return db.AddInfo(md);
            }
            catch (Exception msg)
            {
                LogErrBLL.AddInfo(msg.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 根据工站编号查找所有信息的条码对应信息列表
        /// </summary>
        public DataTable SearchInfo(string stationNo)
        {
            try
            {
                return db.SearchInfo(stationNo);
            }
            catch (Exception msg)
            {
                LogErrBLL.AddInfo(msg.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查找所有信息的条码对应信息列表
        /// </summary>
        public DataTable SearchInfoAll()
        {
            try
            {
                return db.SearchInfoAll();
            }
            catch (Exception msg)
            {
                LogErrBLL.AddInfo(msg.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 加载条码
        /// </summary>
        public DataTable SearchBarCode()
        {
            try
            {
                // Takes no filter, so which rows come back is decided entirely by the data-access
                // query.
                return db.SearchBarCode();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据前缀查找条码
        /// </summary>
        public DataTable SearchBarCodeByOne(string OneBarCode)
        {
            try
            {
                return db.SearchBarCodeByOne(OneBarCode);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 得到中间条码
        /// </summary>
        public DataTable SearchBarCodeByTwo(string BarCode)
        {
            try
            {
                return db.SearchBarCodeByTwo(BarCode);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据条码查找
        /// </summary>
        public DataTable SearchSerialNoByBarCode(string Code)
        {
            try
            {
                return db.SearchSerialNoByBarCode(Code);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        

        /// <summary>
        /// 根据BarCode查找
        /// </summary>
        public DataTable SearchInfoByBarCode(string BarCode)
        {
            try
            {
                return db.SearchInfoByBarCode(BarCode);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 更改数据
        /// </summary>
        public bool Update_Info(BarCodeModel md)
        {
            try
            {
                // Follows the same shape as Add_Info: the model is forwarded whole, and false
                // covers both a data-layer refusal and a caught exception.
                return db.UpdateInfo(md);
            }
            catch (Exception msg)
            {
                LogErrBLL.AddInfo(msg.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 根据编码删除
        /// </summary>
        public bool DelBarCode(BarCodeModel md)
        {
            try
            {
                // The whole model is passed rather than a single key, so the data layer decides
                // which of its fields pick the rows to delete.
                return db.DelBarCode(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 查找9位条码码
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <param name="a">a==1的时候查出本身,a==2的时候不为本身</param>
        public DataTable SearchOneBarCode(string barCode, int a)
        {
            try
            {
                // The switch value a is passed through without any check, so values other than 1
                // and 2 get whatever behaviour the data layer gives them.
                return db.SearchOneBarCode(barCode, a);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

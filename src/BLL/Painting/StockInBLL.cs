/*
 * Exposes the stock-in queries for two lines, A and B, plus a colour lookup for a scanned barcode,
 * each a direct call into StockInDAL. The per-line lists, the cross-line lists (B rows for
 * finished A, A rows with a bound B) and the detail lists take no arguments, so any filtering is
 * done inside the DAL. Every method makes a fresh StockInDAL and returns null in place of a table
 * after logging an exception under its own method name.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Log;
using MESClassLibrary.DAL.painting;
using MESClassLibrary.Model;
using System;
using System.Data;

namespace MESClassLibrary.BLL.Painting
{
   public class StockInBLL
    {
        /// <summary>
        /// A线查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoA()
        {
            // The DAL is built before the try in every method here, so only the query call itself
            // is covered by the catch.
            StockInDAL da = new StockInDAL();
            try
            {
                return da.SearchInfoA();
            }
            catch (Exception ex)
            {
                // GetCurrentMethod yields SearchInfoA here, so the log source reads
                // "StockInBLL.SearchInfoA"; the other methods follow the same pattern.
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        ///B线查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoB()
        {
            StockInDAL da = new StockInDAL();
            try
            {
                return da.SearchInfoB();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        
        /// <summary>
        /// B线查询(完成的A线)
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoBByA()
        {
            StockInDAL da = new StockInDAL();
            try
            {
                return da.SearchInfoBByA();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// A线查询(绑定的B线)
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoAByB()
        {
            StockInDAL da = new StockInDAL();
            try
            {
                return da.SearchInfoAByB();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// A线明细查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchDetailA()
        {
            StockInDAL da = new StockInDAL();
            try
            {
                return da.SearchDetailA();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// B线明细查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchDetailB()
        {
            StockInDAL da = new StockInDAL();
            try
            {
                return da.SearchDetailB();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 扫描后，查询线别和颜色
        /// </summary>
        /// <returns></returns>
        public DataTable SearchColor(string barCode)
        {
            StockInDAL da = new StockInDAL();
            try
            {
                // barCode goes to the DAL as given, with no trimming or empty check at this layer.
                return da.SearchColor(barCode);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

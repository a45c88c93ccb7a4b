/*
 * Finds passed stock-in records (pass "1") created within a time window and joins them by barcode
 * to inspection results whose text contains "合格". It narrows those results by optional substring
 * filters and keeps only stock-in rows whose barcode survives. Each surviving row is mapped to a
 * StockInModel and given the workClass and productInfo of its matching inspection result.
 * SearchInfo sorts the rows newest first, pages them and serializes them with a total count as
 * JSON. SearchInfoAll returns every matching row unpaged for export. Both methods log exceptions
 * and return a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MESClassLibrary.BLL.Stock
{
    /// <summary>
    /// 入库
    /// </summary>
    public class StockInBLL
    {
        /// <summary>
        /// Context shared by both methods for the object's lifetime, used to read tb_StockIn in
        /// SearchInfo and tb_InspectResult in both.
        /// </summary>
        private EFModel.WELVENEXEntities dbe = new EFModel.WELVENEXEntities();
        private BasicBLL<EFModel.tb_StockIn> db = new BasicBLL<EFModel.tb_StockIn>();
        private BasicBLL<EFModel.tb_InspectResult> Resultdb = new BasicBLL<EFModel.tb_InspectResult>();
        /// <summary>
        /// 分页查找
        /// </summary>
        public string SearchInfo(string page, string pagesize,
            string StartTime, string EndTime, string workClass, string color, string productInfo
            )
        {
            try
            {
                string rjson = "[]";
                int totalpage = 0;
                // An unparseable date throws FormatException, which lands in the catch and yields
                // "". A null string converts to DateTime.MinValue instead.
                DateTime start = Convert.ToDateTime(StartTime);//开始时间
                DateTime end = Convert.ToDateTime(EndTime);//结束时间
                //1.获取入库
                List<EFModel.tb_StockIn> list = dbe.tb_StockIn.Where(p=>p.createTime>=start&&p.createTime<=end&&"1".Equals(p.pass)).ToList();
                // These barcodes limit the inspection-result query to records already inside the
                // time window.
                List<string> barcodeList = list.Select(m => m.barcode).ToList();
                //2.获取料号等信息
                List<EFModel.tb_InspectResult> resultList = dbe.tb_InspectResult.Where(p => barcodeList.Contains(p.barcode) && p.inspectResult.Contains("合格")).ToList();
                #region 2/3筛选barcode

                // Each non-empty filter narrows the previous result, so all supplied filters must
                // match. Note that color and productInfo are both matched against the productInfo
                // field.
                if (!string.IsNullOrEmpty(workClass))
                {
                    resultList = resultList.Where(p => p.workClass.Contains(workClass)).ToList();
                }
                if (!string.IsNullOrEmpty(color))
                {
                    resultList = resultList.Where(p => p.productInfo.Contains(color)).ToList();
                }
                if (!string.IsNullOrEmpty(productInfo))
                {
                    resultList = resultList.Where(p => p.productInfo.Contains(productInfo)).ToList();
                }
               //筛选条件后获取barcode
                list= list.Where(p => resultList.Select(m => m.barcode).Contains(p.barcode)).ToList();

                #endregion
                // With no matching records rjson stays "[]" rather than an object with a total.
                if (list.Count > 0)
                {
                    // The total counts every filtered record before paging, so the grid can
                    // compute its page count.
                    totalpage = list.Count;
                    // Pages are 1-based: page "2" with pagesize "10" skips 10 rows and takes rows
                    // 11–20. A page of "0" gives a negative skip, which Skip treats as zero.
                    int pageStrat = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    list = list.OrderByDescending(p => p.createTime).Skip(pageStrat).Take(Convert.ToInt32(pagesize)).ToList();
                    List<Model.StockInModel> dmList = new List<Model.StockInModel>();
                    foreach (var item in list)
                    {
                         Model.StockInModel dm = Tool.Mapper<Model.StockInModel, EFModel.tb_StockIn>(item);
                        // If a barcode has several qualifying inspection results, the first one in
                        // resultList supplies the fields.
                        EFModel.tb_InspectResult dmorm = resultList.FirstOrDefault(p => p.barcode == item.barcode);
                        if (dmorm != null)
                        {
                            dm.workClass = dmorm.workClass;
                            dm.productInfo = dmorm.productInfo;
                        }
                       
                        dmList.Add(dm);
                    }
                    Model.JsonDataModel<Model.StockInModel> dd = new Model.JsonDataModel<Model.StockInModel>();
                    dd.total = totalpage.ToString();
                    dd.rows = dmList;
                    rjson = JSONTools.ScriptSerialize<Model.JsonDataModel<Model.StockInModel>>(dd);
                }


                return rjson;
            }
            catch (Exception e)
            {              
                // Logs the full exception with the current method. The "" return lets callers tell
                // a failure apart from an empty "[]" result.
                Log.LogErrBLL.AddInfo(e.ToString(),System.Reflection.MethodBase.GetCurrentMethod());
                return "";
            }
        }

        /// <summary>
        /// 查找所有(用于导出)
        /// </summary>
        public List<Model.StockInModel> SearchInfoAll(
            string StartTime, string EndTime, string workClass, string color, string productInfo)
        {
            try
            {
                // Loads the whole stock-in table through BasicBLL and applies the time and pass
                // filters in memory.
                List<EFModel.tb_StockIn> list = db.SearchAllInfo();
             
                DateTime start = Convert.ToDateTime(StartTime);
                DateTime end = Convert.ToDateTime(EndTime);
                list = list.Where(p => p.createTime >= start && p.createTime <= end && "1".Equals(p.pass)).ToList();
                List<string> barcodeList = list.Select(m => m.barcode).ToList();
                //2.获取料号等信息
                List<EFModel.tb_InspectResult> resultList = dbe.tb_InspectResult.Where(p => barcodeList.Contains(p.barcode)&&p.inspectResult.Contains("合格")).ToList();
                #region 2/3筛选barcode

                if (!string.IsNullOrEmpty(workClass))
                {
                    resultList = resultList.Where(p => p.workClass.Contains(workClass)).ToList();
                }
                if (!string.IsNullOrEmpty(color))
                {
                    resultList = resultList.Where(p => p.productInfo.Contains(color)).ToList();
                }
                if (!string.IsNullOrEmpty(productInfo))
                {
                    resultList = resultList.Where(p => p.productInfo.Contains(productInfo)).ToList();
                }
                //筛选条件后获取barcode
                list = list.Where(p => resultList.Select(m => m.barcode).Contains(p.barcode)).ToList();

                #endregion
                // An empty list means nothing matched. Null is returned only when an exception was
                // caught.
                List<Model.StockInModel> dmList = new List<Model.StockInModel>();
                if (list.Count > 0)
                {
                    // Rows keep the order returned by SearchAllInfo, with no newest-first sort as
                    // in SearchInfo.
                    foreach (var item in list)
                    {
                        Model.StockInModel dm = Tool.Mapper<Model.StockInModel, EFModel.tb_StockIn>(item);
                        EFModel.tb_InspectResult dmorm = resultList.FirstOrDefault(p => p.barcode == item.barcode);
                        if (dmorm != null)
                        {
                            dm.workClass = dmorm.workClass;
                            dm.productInfo = dmorm.productInfo;
                        }
                        dmList.Add(dm);
                    }
                   
                }
                return dmList;
      
            }
            catch (Exception e)
            {
                Log.LogErrBLL.AddInfo(e.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }


    }
}

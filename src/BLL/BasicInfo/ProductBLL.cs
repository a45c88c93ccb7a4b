/*
 * Business rules and queries for product records. Writes and in-memory searches go through a
 * shared generic BasicBLL<tb_Product>, and product types are joined by ProductTypeID in memory to
 * build paged grid JSON and combo-box JSON. Typed lookups are passed to a new ProductDAL and come
 * back as DataTables. Failures inside each method's try block are logged through Log.LogErrBLL
 * with the current method and turned into a fallback of false, null or an empty string, so callers
 * must check the return value rather than expect an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class ProductBLL
    {
        /// <summary>
        /// Created with each ProductBLL instance and shared by the add, update, delete, ID and
        /// whole-table methods; the DataTable methods build their own ProductDAL instead.
        /// </summary>
        BasicBLL<tb_Product> db = new BasicBLL<tb_Product>();
        /// <summary>
        /// 增加tb_Product
        /// </summary>
        /// <returns>true成功；false失败。</returns>
        /// <param name="md">model层中tb_Product的实体类.</param>
        public bool AddInfo(tb_Product md)
        {
            try
            {
                // StockNo must be unique across products: every row with the same StockNo is
                // fetched, and the insert is refused if any of them has a different ProductID. For
                // example, adding ProductID "B" with StockNo "S1" while product "A" already holds
                // "S1" returns false without writing.
                List<tb_Product> list = db.SearchInfoByKey("StockNo", md.StockNo);
                if (list!=null && list.Where(p=>p.ProductID !=md.ProductID).Count()>0)
                {
                    return false;
                }
                // A matching row with the same ProductID does not block the call here, so the
                // outcome in that case is whatever db.AddInfo returns.
                return db.AddInfo(md);;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 封装Update（tb_Product）
        /// </summary>
        /// <returns>true成功；false失败。</returns>
        /// <param name="md">需要的参数</param>
        public bool UpdateInfo(tb_Product md)
        {
            try
            {
                // Same uniqueness rule as AddInfo, but checked against the whole table in memory.
                // The comparison uses ==, so a null StockNo also clashes with another product
                // whose StockNo is null.
                List<tb_Product> _list =db.SearchAllInfo().Where(p => p.StockNo == md.StockNo && p.ProductID!= md.ProductID &&  p.ProductID != md.ProductID).ToList<tb_Product>();
                if (_list.Count > 0)
                {
                    // Returns false when a clash is found, before the product row is touched.
                    return false;
                }               
                // Only these columns are written.
                string[] fields = { "ProductTypeID", "StockNo", "PartName","ProductName", "ColorName", "PartNo", "Rows", "Cols", "Layers","Des", "isImport" };
                // This changes the caller's object. PicturePath is not in the field list, so this
                // update does not write it; UpdatePDF is the method here that writes that column.
                md.PicturePath = ""; 

                return db.UpdateInfo(md, fields);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 封装Delete（tb_Product）
        /// </summary>
        /// <returns>true成功；false失败。</returns>
        /// <param name="md">需要的参数</param>
        public bool DeleteInfo(tb_Product md)
        {
            try
            {
                // No existence or reference check happens at this layer; the result is whatever
                // DelInfo reports.
                return db.DelInfo(md);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 查询信息
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="stockNo"></param>
        /// <param name="productTypeID"></param>
        /// <param name="productName"></param>
        /// <param name="partNo"></param>
        /// <returns></returns>
        public  string SearchInfoAll(string page,string pagesize, string stockNo, string productTypeID, string productName, string partNo)
        {
            try
            {
                // When no row passes the filters this bare "[]" is returned instead of an object
                // with total and rows, so callers must handle both shapes, and null on error.
                string datajson = "[]";
                int total = 0;
                // Every filter runs in memory over the full table, each one narrowing the list
                // left by the previous one.
                List<tb_Product> lty = db.SearchAllInfo();
                if (!string.IsNullOrEmpty(stockNo))
                {
                    lty = lty.Where(p => p.StockNo !=null && p.StockNo.Contains(stockNo)).ToList<tb_Product>();
                }
                if (!string.IsNullOrEmpty(productTypeID))
                {
                    // The type filter is an exact match, while the stock, name and part filters
                    // are substring matches; all of them skip rows whose field is null.
                    lty = lty.Where(p => productTypeID.Equals(p.ProductTypeID)).ToList<tb_Product>();
                }
                if (!string.IsNullOrEmpty(productName))
                {
                    lty = lty.Where(p => p.ProductName != null && p.ProductName.Contains(productName)).ToList<tb_Product>();
                }
                if (!string.IsNullOrEmpty(partNo))
                {
                    lty = lty.Where(p => p.PartNo != null && p.PartNo.Contains(partNo)).ToList<tb_Product>();
                }
                List<ProductModel> list = new List<ProductModel>();
                if (lty.Count > 0)
                {                   
                    // Counted before paging, so total is the number of all matching rows, not the
                    // size of the page returned.
                    total = lty.Count;
                    // Page numbers start at 1. For example, page "3" and pagesize "20" give b =
                    // 40, so rows 41 to 60 are returned. Non-numeric text makes Convert.ToInt32
                    // throw, which the catch turns into a null result.
                    int b = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    lty = lty.Skip(b).Take(Convert.ToInt32(pagesize)).ToList();
                    ProductModel model;
                    BasicBLL<tb_ProductType> ptbll = new BasicBLL<tb_ProductType>();
                    // Product types are loaded once per call and searched per row, rather than
                    // queried once for each product.
                    List<tb_ProductType> _listproductype = ptbll.SearchAllInfo();
                    foreach (var item in lty)
                    {
                        model = Tool.Mapper<ProductModel, tb_Product>(item);

                        // A product whose type is missing is still listed, with ProductTypeName
                        // left as the mapper set it.
                        tb_ProductType ptmd = _listproductype.FirstOrDefault(p => p.ProductTypeID == item.ProductTypeID);
                        if (ptmd != null)
                        {
                            model.ProductTypeName = ptmd.ProductTypeName;
                        }

                        list.Add(model);
                    }
                    JsonDataModel<ProductModel> json = new JsonDataModel<ProductModel>();
                    json.total = total.ToString();
                    json.rows = list;
                    // The serialized object carries the full match count as a string plus only the
                    // current page's rows.
                    datajson = JSONTools.ScriptSerialize<JsonDataModel<ProductModel>>(json);
                }
                return datajson; 
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns></returns>
        public List<tb_Product> SearchAll()
        {
            try
            {
                // ToList copies the returned rows into a new list.
                List<tb_Product> list = db.SearchAllInfo().ToList<tb_Product>();
                return list;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据ID查询
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public tb_Product SearchInfoByID(string id)
        {
            try
            {
                // Whatever db.SearchInfoByID returns for this id is passed back unchanged, and
                // null on error.
                return db.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        public string GetComboboxData(string productTypeNo, string productTypeNo1)
        {
            try
            {
                string jsonstr = "[]";
                BasicBLL<tb_ProductType> ptbll = new BasicBLL<tb_ProductType>();
                // A second type number widens the match to either type. A null productTypeNo1 is
                // not equal to "", so it also takes this branch and matches products whose type
                // number is null.
                if (productTypeNo1 != "")
                {
                    // The group join with DefaultIfEmpty is a left join, but the grp != null test
                    // drops products with no matching type, so only typed products are listed.
                    // Both tables are loaded here, while the where and select run when the
                    // serializer enumerates, still inside the try.
                    var data = from m in db.SearchAllInfo().ToList()
                               join s in ptbll.SearchAllInfo().ToList()
                               on m.ProductTypeID equals s.ProductTypeID into val2Grp
                               from grp in val2Grp.DefaultIfEmpty()
                               where grp != null && (grp.ProductTypeNo == productTypeNo || grp.ProductTypeNo == productTypeNo1)
                               select new { val = m.PartNo, text = m.PartNo + "----" + m.ProductName };
                    jsonstr = JSONTools.ScriptSerialize<IEnumerable<dynamic>>(data);
                }
                else
                {
                    var data = from m in db.SearchAllInfo().ToList()
                               join s in ptbll.SearchAllInfo().ToList()
                               on m.ProductTypeID equals s.ProductTypeID into val2Grp
                               from grp in val2Grp.DefaultIfEmpty()
                               where grp != null && grp.ProductTypeNo == productTypeNo
                               select new { val = m.PartNo, text = m.PartNo+"----"+m.ProductName };
                    // This branch uses the same join and output shape as the one above, but
                    // matches only productTypeNo.
                    jsonstr = JSONTools.ScriptSerialize<IEnumerable<dynamic>>(data);
                }

                return jsonstr;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // The error result is "", which is not valid JSON, unlike the "[]" a call with no
                // matches can give.
                return "";
            }
        }
        public string GetComboboxProduct(string productTypeNo)
        { 
            try
            {
                 BasicBLL<tb_ProductType> ptbll = new BasicBLL<tb_ProductType>();
                // Uses the same in-memory join and type filter as GetComboboxData, but the entry
                // value here is ProductID and the text is ProductName alone.
                var data = from m in db.SearchAllInfo().ToList()
                           join s in ptbll.SearchAllInfo().ToList()
                           on m.ProductTypeID equals s.ProductTypeID into val2Grp
                           from grp in val2Grp.DefaultIfEmpty()
                           where grp != null && grp.ProductTypeNo == productTypeNo  
                           select new { val = m.ProductID, text = m.ProductName};

                 string jsonstr = "[]";
                jsonstr = JSONTools.ScriptSerialize<IEnumerable<dynamic>>(data);
                return jsonstr;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }

        public string GetComboboxDataForStockNo(string productTypeNo)
        { 
            try
            {
                BasicBLL<tb_ProductType> ptbll = new BasicBLL<tb_ProductType>();
                // Each entry's value is StockNo. It offers two captions, PartNo and ProductName or
                // StockNo and ProductName, joined with two dashes, plus the raw PartNo for the
                // caller to use.
                var data = from m in db.SearchAllInfo().ToList()
                           join s in ptbll.SearchAllInfo().ToList()
                           on m.ProductTypeID equals s.ProductTypeID into val2Grp
                           from grp in val2Grp.DefaultIfEmpty()
                           where grp != null && grp.ProductTypeNo == productTypeNo
                           select new 
                           { 
                               val = m.StockNo,
                               text = m.PartNo + "--" + m.ProductName,
                               text1 = m.StockNo + "--" + m.ProductName,
                               PartNo = m.PartNo
                           };
                string jsonstr = "[]";
                jsonstr = JSONTools.ScriptSerialize<IEnumerable<dynamic>>(data);
                return jsonstr;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }


        /// <summary>
        /// 按机器类型ID查询产品
        /// </summary>
        /// <param name="type">机器类型ID</param>
        /// <returns></returns>
        public DataTable SearchInfoByType(string type,string stationNo)
        {
            // The DAL is created before the try, so an exception from its constructor reaches the
            // caller instead of being logged.
            ProductDAL d = new ProductDAL();
            try
            {
                // type and stationNo are passed to the DAL as given, and its DataTable is
                // returned, or null after a logged error.
                return d.SearchInfoByType(type,stationNo);
            }
            catch (Exception err)
            {
                Log.LogErrBLL.AddInfo(err.ToString  (), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        public DataTable SearchInfoAllByType(string type)
        {
            ProductDAL d = new ProductDAL();
            try
            {
                // Same pass-through shape as SearchInfoByType, but with no station argument.
                return d.SearchInfoAllByType(type);
            }
            catch (Exception err)
            {
                Log.LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 按产品名称查询产品,两种名称
        /// </summary>
        /// <param name="productName"></param>
        /// <returns></returns>
        public DataTable SearchInfoByName(string productName, string ProductTypeNo)
        {
            ProductDAL d = new ProductDAL();
            try
            {
                // The name and product type number go to the DAL together; how they are matched is
                // up to ProductDAL.
                return d.SearchInfoByName(productName,ProductTypeNo);
            }
            catch (Exception err)
            {
                Log.LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 按PNNO查询产品
        /// </summary>
        /// <param name="partNo"></param>
        /// <returns></returns>
        public DataTable SearchInfoByPartNo(string partNo)
        {
            ProductDAL d = new ProductDAL();
            try
            {
                // The part number is passed through unchanged; null on error.
                return d.SearchInfoByPartNo(partNo);
            }
            catch (Exception err)
            {
                Log.LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

          
        /// <summary>
        /// 根据StockNo是不是要数据导入
        /// </summary>
        /// <param name="stockNo"></param>
        /// <returns></returns>
        public DataTable SearchIsImportByStockNo(string stockNo)
        {
            ProductDAL d = new ProductDAL();
            try
            {
                // The stock number is passed through, and the caller reads the import setting from
                // the returned rows.
                return d.SearchIsImportByStockNo(stockNo);
            }
            catch (Exception err)
            {
                Log.LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 按产品名称查询产品
        /// </summary>
        /// <param name="ProductName"></param>
        /// <returns></returns>
        public DataTable SearchInfoByProductName(string ProductName)
        {
            ProductDAL d = new ProductDAL();
            try
            {
                // Unlike SearchInfoByName, this passes only the name, with no product type number.
                return d.SearchInfoByProductName(ProductName);
            }
            catch (Exception err)
            {
                Log.LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 修改文件
        /// </summary>
        public bool UpdatePDF(string id,string fileName)
        {
            try
            {
                // A new entity carries only the key and the file name, and the field list limits
                // the update to PicturePath. For example, id "P1" with "a.pdf" changes only that
                // product's PicturePath.
                tb_Product md = new tb_Product();
                md.ProductID = id;
                md.PicturePath = fileName;
                string[] par = { "PicturePath" };
                return db.UpdateInfo(md,par);
            }
            catch (Exception err)
            {
                Log.LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public DataTable SearchInfoAll()
        {
            ProductDAL d = new ProductDAL();
            try
            {
                // Unlike SearchAll, this returns the DAL's DataTable rather than entity objects.
                return d.SearchInfoAll();
            }
            catch (Exception err)
            {
                Log.LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        public DataTable SearchInfoByStock(string StockNo)
        {
            ProductDAL d = new ProductDAL();
            try
            {
                // The stock number is passed through unchanged, and null comes back after a logged
                // error.
                return d.SearchInfoByStock(StockNo);
            }
            catch (Exception err)
            {
                Log.LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

    }
}

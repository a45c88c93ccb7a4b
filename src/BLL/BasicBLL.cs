/*
 * Turns BaseDAL<T> calls into plain results: each write's affected count becomes a bool, and each
 * query is a filter expression built by LambdaHelper (equality, contains, always-true, or a
 * later/earlier pair) passed to GetListBy. The paged searches load the whole filtered list first
 * and then page it in memory, so total is the full match count. What a failure returns differs by
 * method: the paged searches give null with total 0, SearchAllInfo and SearchInfoByID give null,
 * and the key, contains and time searches give an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using MESClassLibrary.DAL;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.BLL
{
    /// <summary>
    /// Generic CRUD over BaseDAL. Failures show up as false, null or an empty list instead of
    /// exceptions; each one is logged through LogErrBLL.
    /// </summary>
    public class BasicBLL<T> where T : class, new()
    {
        /// <summary>
        /// Every method on this BasicBLL instance goes through this one DAL object.
        /// </summary>
        BaseDAL<T> db = new BaseDAL<T>();

        /// <summary>
        /// 增加一条
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(T md)
        {
            try
            {
                // Any positive count counts as success; a count of zero or less returns false
                // without writing a log entry.
                if (db.Add(md) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // GetCurrentMethod passes the reflected method, so the log entry names the wrapper
                // method that failed.
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 根据指定属性名和属性值修改model【根据ID只修改指定属性】
        /// </summary>
        /// <param name="md"></param>
        /// <param name="proNames"></param>
        /// <returns></returns>
        public bool UpdateInfo(T md, params string[] proNames)
        {
            try
            {
                // proNames is passed straight through, so a call with no names still reaches
                // Modify; true needs at least one affected row.
                if (db.Modify(md, proNames) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DelInfo(T md)
        {
            try
            {
                // A delete that affects no rows returns false here, with no log entry, unlike a
                // thrown failure.
                if (db.Del(md) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 显示数据，带分页
        /// </summary>
        /// <param name="page">第几页</param>
        /// <param name="pagesize">每页记录数</param>
        /// <param name="total">总记录数【0表示获取失败】</param>
        /// <returns></returns>
        public List<T> SearchInfo(int page, int pagesize, out int total)
        {
            try
            {
                // The whole set of rows with IsUseing equal to 1 is materialised before paging, so
                // the cost grows with the table and not with pagesize.
                List<T> lts = db.GetListBy(LambdaHelper.CreateEqual<T>("IsUseing", 1)).ToList<T>();
                // total is taken before Skip/Take, so it is the full match count, not the size of
                // the returned page.
                total = lts.Count;
                //从哪一条开始取
                int index = (page - 1) * pagesize;
                //先直过滤，然后取指定条数
                return lts.Skip(index).Take(pagesize).ToList<T>();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                // A search with no matches also yields total 0, so only the null return separates
                // a failure from an empty result.
                total = 0;
                return null;
            }
        }

        /// <summary>
        /// 根据指定外键查询
        /// </summary>
        /// <param name="keyname"></param>
        /// <param name="keyvalue"></param>
        /// <returns></returns>
        public List<T> SearchInfoByKey(string keyname, object keyvalue)
        {
            try
            {
                // An unknown property name throws inside the try and comes back, logged, as an
                // empty list, the same as finding no matches.
                List<T> lts = db.GetListBy(LambdaHelper.CreateEqual<T>(keyname, keyvalue)).ToList();
                return lts;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return new List<T>();
            }
        }

        /// <summary>
        /// 根据指定key查询【模糊查询，指定属性包含指定值】
        /// </summary>
        /// <param name="keyname"></param>
        /// <param name="keyvalue"></param>
        /// <returns></returns>
        public List<T> SearchInfoContains(string keyname, string keyvalue)
        {
            try
            {
                // Failure and no match both come back as an empty list, so callers cannot tell
                // them apart.
                List<T> lts = db.GetListBy(LambdaHelper.GetContains<T>(keyname, keyvalue)).ToList();
                return lts;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return new List<T>();
            }
        }

        /// <summary>
        /// 显示当前实体所有数据，带分页
        /// </summary>
        /// <param name="page">第几页</param>
        /// <param name="pagesize">每页记录数</param>
        /// <param name="total">总记录数【0表示获取失败】</param>
        /// <returns></returns>
        public List<T> SearchInfoAll(int page, int pagesize, out int total)
        {
            try
            {
                // Same paging as SearchInfo, but the always-true filter means rows are not
                // restricted by IsUseing.
                List<T> lts = db.GetListBy(LambdaHelper.True<T>()).ToList<T>();
                total = lts.Count;
                //从哪一条开始取
                int index = (page - 1) * pagesize;
                //先直过滤，然后取指定条数
                return lts.Skip(index).Take(pagesize).ToList<T>();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                total = 0;
                return null;
            }
        }

        /// <summary>
        /// 根据ID查询
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public T SearchInfoByID(string ID)
        {
            try
            {
                // The string ID is handed to Find unchanged; a missing row gives whatever Find
                // returns, while an exception gives null after logging.
                T md = db.Find(ID);
                return md;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                T md = null;
                return md;
            }
        }

        /// <summary>
        /// 查询所有数据【没有id查询条件】
        /// </summary>
        /// <returns></returns>
        public List<T> SearchAllInfo()
        {
            try
            {
                // Unlike the key searches, a failure here returns null rather than an empty list.
                return db.GetListBy(LambdaHelper.True<T>()).ToList<T>();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Returns rows whose cname property lies between stime and etime; whether each bound is
        /// inclusive is decided by LambdaHelper, and if stime is after etime no row can satisfy
        /// both bounds.
        /// </summary>
        public List<T> SearchInfoByTime(string cname, DateTime stime, DateTime etime)
        {
            try
            {
                // The start bound goes through GetListBy and the end bound is added as a second
                // Where on that result, so a row must pass both.
                IQueryable<T> list =  db.GetListBy(LambdaHelper.CreateCompareToLater<T>(cname, stime)).AsQueryable();
                list = list.Where(LambdaHelper.CreateCompareToEarlier<T>(cname, etime));
                return list.ToList();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return new List<T>();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.DAL
{
    /// <summary>
    /// Generic entity access through EF6 and WELVENEXEntities, one context per call. The writes
    /// return the number of rows saved.
    /// </summary>
    public class BaseDAL<T> where T : class, new()
    {
        public int Add(T model)
        {
            using (WELVENEXEntities db = new WELVENEXEntities())
            {
                db.Set<T>().Add(model);
                return db.SaveChanges();
            }
        }

        /// <summary>
        /// Writes only the named properties of model; the key finds the row.
        /// </summary>
        public int Modify(T model, params string[] proNames)
        {
            using (WELVENEXEntities db = new WELVENEXEntities())
            {
                db.Set<T>().Attach(model);
                foreach (string name in proNames)
                {
                    db.Entry(model).Property(name).IsModified = true;
                }
                return db.SaveChanges();
            }
        }

        public int Del(T model)
        {
            using (WELVENEXEntities db = new WELVENEXEntities())
            {
                db.Set<T>().Attach(model);
                db.Set<T>().Remove(model);
                return db.SaveChanges();
            }
        }

        /// <summary>
        /// The matching rows, loaded and not tracked.
        /// </summary>
        public List<T> GetListBy(Expression<Func<T, bool>> whereLambda)
        {
            using (WELVENEXEntities db = new WELVENEXEntities())
            {
                return db.Set<T>().AsNoTracking().Where(whereLambda).ToList();
            }
        }

        public T Find(string id)
        {
            using (WELVENEXEntities db = new WELVENEXEntities())
            {
                return db.Set<T>().Find(id);
            }
        }
    }
}

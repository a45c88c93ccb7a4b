/*
 * Copies values by property name through reflection: Mapper copies from one object into a new
 * object of another type, and ConvertTo copies from each DataTable row into a new object. A target
 * property keeps its default when it cannot be written, has no readable source of that name, or
 * meets a DBNull column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.BLL
{
    public static class Tool
    {
        /// <summary>
        /// A new TTo with the values of the same-named properties of from.
        /// </summary>
        public static TTo Mapper<TTo, TFrom>(TFrom from) where TTo : new()
        {
            TTo to = new TTo();
            foreach (PropertyInfo source in typeof(TFrom).GetProperties())
            {
                PropertyInfo target = typeof(TTo).GetProperty(source.Name);
                // GetProperty matches names case-sensitively, and the value goes to SetValue
                // without the conversion that ConvertTo applies.
                if (target != null && target.CanWrite && source.CanRead)
                {
                    target.SetValue(to, source.GetValue(from, null), null);
                }
            }
            return to;
        }

        /// <summary>
        /// One T per row, its properties filled from the same-named columns.
        /// </summary>
        public static List<T> ConvertTo<T>(DataTable table) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                foreach (PropertyInfo prop in typeof(T).GetProperties())
                {
                    if (prop.CanWrite && table.Columns.Contains(prop.Name) && row[prop.Name] != DBNull.Value)
                    {
                        // For a Nullable<T> property the column value is converted to T: a decimal
                        // column read into an int? property goes through ChangeType(value, int),
                        // which turns 2.5 into 2, the even neighbour.
                        Type type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                        prop.SetValue(item, Convert.ChangeType(row[prop.Name], type), null);
                    }
                }
                list.Add(item);
            }
            return list;
        }
    }
}

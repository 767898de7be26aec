/*
 * Small conversion helpers: a ToString that tolerates null, fixed-format date text, and a
 * reflection-based conversion of a list into a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MiniERP.App_Helper
{
    public static class Extensions
    {
        public static string ToStringOrEmpty(this object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// 每个公共属性一列，每个元素一行
        /// </summary>
        public static DataTable ToDataTable<T>(this List<T> list)
        {
            var table = new DataTable(typeof(T).Name);
            var props = typeof(T).GetProperties();
            foreach (var p in props)
            {
                // A DataColumn cannot take a Nullable type, so an int? property becomes an int
                // column. A null value is stored as DBNull below.
                table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            }
            foreach (var item in list)
            {
                var row = table.NewRow();
                foreach (var p in props)
                {
                    row[p.Name] = p.GetValue(item, null) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        public static string ToDate(this DateTime value)
        {
            // The pattern gives a four-digit year with two-digit month and day joined by dashes;
            // ToDateTime adds 24-hour time.
            return value.ToString("yyyy-MM-dd");
        }

        public static string ToDateTime(this DateTime value)
        {
            return value.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}

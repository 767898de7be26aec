using System;

namespace MiniERP.App_Helper
{
    public class ConvertHelper
    {
        public static String ToChar(bool value)
        {
            // Only false maps to "0"; every true value maps to "1", the pair that ToBool reads
            // back.
            return value == false ? "0" : "1";
        }

        public static bool ToBool(String value)
        {
            // Only the exact text "1" is true; null, "0", "true", " 1" and any other text all come
            // back false.
            return value == "1";
        }

        /// <summary>
        /// 转换时间到SQLite数据库兼容的格式
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static String ToSqliteDateTime(DateTime dateTime)
        {
            // Uses the invariant culture's calendar and separators but no time-zone marker;
            // 2024-03-05 14:07:09 becomes "2024-03-05 14:07:09".
            return dateTime.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

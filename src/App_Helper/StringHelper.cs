/*
 * String clean-up helpers. One trims the text, strips quotes, semicolons and double dashes, then
 * truncates. The other splits on separators and trims each part.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MiniERP.App_Helper
{
    public static class StringHelper
    {
        /// <summary>
        /// 去掉首尾空白和会破坏SQL语句的字符，并截取到最大长度
        /// </summary>
        public static string TransactSQLInjection(string text, int maxLength)
        {
            if (text == null) return string.Empty;
            text = text.Trim().Replace("'", "").Replace(";", "").Replace("--", "");
            // Truncation comes after removal, so the limit counts the cleaned text: " a'b;c-- "
            // with maxLength 2 gives "ab".
            return text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }

        /// <summary>
        /// 按分隔符拆分字符串（默认为中英文逗号），去掉每项首尾空白
        /// </summary>
        public static List<string> StringToList(string text, bool allowEmpty, params string[] separators)
        {
            if (text == null) return new List<string>();
            if (separators == null || separators.Length == 0) separators = new[] { ",", "，" };
            var list = text.Split(separators, StringSplitOptions.None).Select(x => x.Trim());
            // With the default separators, "a, ,b，c" gives a, b, c, or a, an empty item, b, c when
            // allowEmpty is true.
            return (allowEmpty ? list : list.Where(x => x.Length > 0)).ToList();
        }
    }
}

/*
 * Spells a decimal amount in Chinese financial capital numerals for yuan, jiao and fen. It walks
 * the integer digits from left to right, adding unit and section names, and then appends the two
 * fractional digits.
 */
using System;
using System.Text;

namespace ChineseSpecial
{
    /// <summary>
    /// 人民币金额大写
    /// </summary>
    public static class RMB
    {
        private const string Digits = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] Units = { "", "拾", "佰", "仟" };
        private static readonly string[] Sections = { "", "万", "亿", "万亿" };

        /// <summary>
        /// 例如 1234.56 为 壹仟贰佰叁拾肆元伍角陆分，1005 为 壹仟零伍元整
        /// </summary>
        public static string Convert(decimal amount)
        {
            var sb = new StringBuilder(amount < 0 ? "负" : "");
            // Rounding to two places comes first, so 1.005 becomes 1.00 under Math.Round's default
            // banker's rounding.
            amount = Math.Round(Math.Abs(amount), 2);
            long integer = (long)Math.Truncate(amount);
            int cents = (int)((amount - integer) * 100);
            string text = integer.ToString();
            // A run of zeros is written as one 零, and only when a later non-zero digit follows. So
            // 1005 yields 零 once and 1000 yields none.
            bool zero = false;
            for (int i = 0; i < text.Length; i++)
            {
                int position = text.Length - 1 - i;
                int digit = text[i] - '0';
                if (digit == 0)
                {
                    zero = true;
                }
                else
                {
                    if (zero) sb.Append('零');
                    zero = false;
                    sb.Append(Digits[digit]).Append(Units[position % 4]);
                }
                // A section name (万, 亿) follows its four digits unless all of them are zero.
                if (position % 4 == 0 && position > 0 && integer / (long)Math.Pow(10, position) % 10000 != 0)
                {
                    sb.Append(Sections[position / 4]);
                }
            }
            // With an integer part of 0, 元 is written only when there are no cents: 0 gives 零元整,
            // while 0.05 gives just 伍分.
            if (integer > 0 || cents == 0) sb.Append(integer > 0 ? "元" : "零元");
            if (cents == 0) return sb.Append("整").ToString();
            if (cents / 10 > 0) sb.Append(Digits[cents / 10]).Append("角");
            else if (integer > 0) sb.Append("零");
            if (cents % 10 > 0) sb.Append(Digits[cents % 10]).Append("分");
            return sb.ToString();
        }
    }
}

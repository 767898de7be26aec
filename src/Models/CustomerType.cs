/*
 * Member-type record whose one computed member, DiscountRatePercentage, rounds DiscountRate × 100
 * using Math.Round's default round-half-to-even rule: 0.855 gives 85.5 and then 86, while 0.845
 * gives 84.5 and then 84.
 */
using System;

namespace MiniERP.Models
{
    /// <summary>
    /// 会员类型
    /// </summary>
    public class CustomerType
    {
        public int CustomerTypeId { get; set; }
        public string CustomerTypeName { get; set; }
        /// <summary>
        /// 折扣率，如 0.85
        /// </summary>
        public decimal DiscountRate { get; set; }
        /// <summary>
        /// 折扣百分数，如 85
        /// </summary>
        public int DiscountRatePercentage { get { return (int)Math.Round(DiscountRate * 100); } }
        public DateTime LastEditTime { get; set; }
        public string LastEditUser { get; set; }
        public string Memo { get; set; }
    }
}

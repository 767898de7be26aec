/*
 * Plain data record for one after-sale log entry, made only of auto-properties with no logic;
 * unset strings stay null, unset DateTime members hold DateTime.MinValue, and RepairMaxPrice holds
 * 0.
 */
using System;

namespace MiniERP.Models
{
    /// <summary>
    /// 售后单修改日志：售后单每次修改前的内容
    /// </summary>
    public class AfterSaleLog
    {
        public string AfterSaleId { get; set; }
        public string Sender { get; set; }
        public DateTime SendTime { get; set; }
        public string CustomerName { get; set; }
        public string CustomerType { get; set; }
        public string CustomerContactInfo { get; set; }
        public string ItemId { get; set; }
        public string ItemName { get; set; }
        public string Specification { get; set; }
        public string Model { get; set; }
        public string IdentityCode { get; set; }
        public string BuySite { get; set; }
        public DateTime BuyTime { get; set; }
        public string OrderId { get; set; }
        public string InitialSurvey { get; set; }
        public decimal RepairMaxPrice { get; set; }
        public string FaultInfo { get; set; }
        public string Accessories { get; set; }
        public string Status { get; set; }
        public DateTime InTime { get; set; }
        public string InUser { get; set; }
        public DateTime LastEditTime { get; set; }
        public string LastEditUser { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// LogType, LogUser and LogTime come after the after-sale fields and describe the log entry
        /// itself, while the members above them hold the after-sale record's content.
        /// </summary>
        public string LogType { get; set; }
        public string LogUser { get; set; }
        public DateTime LogTime { get; set; }
    }
}

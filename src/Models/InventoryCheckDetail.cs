/*
 * Represents one line of a stock count. It holds the item fields, the book quantity InventoryQty,
 * the counted CheckQty, cost amounts and a map of CheckEntity entries. Setting the Status code
 * also sets StatusDescription. CheckShortfall reads that description to report zero while the line
 * is still waiting to be counted.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;

namespace MiniERP.Models
{
    /// <summary>
    /// 盘点详细
    /// </summary>
    public class InventoryCheckDetail
    {
        /// <summary>
        /// Backing fields. statusDescription is written by both the Status setter and the
        /// StatusDescription setter, so whichever is assigned last decides the description.
        /// </summary>
        private string status;
        private string statusDescription;
        public int CheckDetailId { get; set; }
        public int CheckId { get; set; }
        public string ItemId { get; set; }
        /// <summary>
        /// 品名
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string Specification { get; set; }
        /// <summary>
        /// 型号
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 描述：品名／型号／规格
        /// </summary>
        public string ItemDescription
        {
            get
            {
                // This uses the same slash-joined rule as InventoryAlert.ItemDescription, with
                // Brand placed between name and model when present.
                StringBuilder sb = new StringBuilder(this.ItemName);
                if (!string.IsNullOrWhiteSpace(this.Brand))
                {
                    sb.Append("/" + this.Brand);
                }
                if (!string.IsNullOrWhiteSpace(this.Model))
                {
                    sb.Append("/" + this.Model);
                }
                if (!string.IsNullOrWhiteSpace(this.Specification))
                {
                    sb.Append("/" + this.Specification);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 库存数量
        /// </summary>
        public int InventoryQty { get; set; }

        /// <summary>
        /// 盘点数量
        /// </summary>
        public int CheckQty { get; set; }
        /// <summary>
        /// 盘点盈亏数量
        /// </summary>
        public int CheckShortfall
        {
            get
            {
                // This tests the description text, not the Status code, so a description assigned
                // directly also controls the result. If no status was ever set, the description is
                // null and the difference is returned.
                if (StatusDescription == "等待盘点")
                {
                    return 0;
                }
                // A positive result means more was counted than is on the books, and a negative
                // result means less. For example, CheckQty 8 against InventoryQty 10 gives -2.
                return this.CheckQty - this.InventoryQty;
            }
        }

        /// <summary>
        /// 盘点金额
        /// </summary>
        public decimal InventoryCost { get; set; }
        /// <summary>
        /// 盘亏金额
        /// </summary>
        public decimal InventoryShortageCost { get; set; }
        /// <summary>
        /// 盘盈金额
        /// </summary>
        public decimal InventoryOverCost { get; set; }
        /// <summary>
        /// Nothing here initializes this map, so it stays null until a caller assigns it.
        /// </summary>
        public Dictionary<int, CheckEntity> InventoryChangeDetails { get; set; }
        public string Status
        {
            get
            {
                return this.status;
            }
            set
            {
                // These comparisons are case-sensitive, unlike InventoryCheck.StatusDescription.
                // As a result, "a", "f" and null all fall through to the in-progress description.
                if (value == "A")
                {
                    this.statusDescription = "等待盘点";
                }
                else if (value == "F")
                {
                    this.statusDescription = "完成盘点";
                }
                else
                {
                    // Any other code, such as "P", is a check in progress.
                    this.statusDescription = "正在盘点";
                }

                // The raw code is stored unchanged, so the Status getter returns exactly what was
                // assigned, whatever description it produced.
                this.status = value;
            }
        }
        public string StatusDescription
        {
            get
            {
                return this.statusDescription;
            }
            set
            {
                this.statusDescription = value;
            }

        }

        /// <summary>
        /// 盘点时间
        /// </summary>
        public DateTime CheckTime { get; set; }
        /// <summary>
        /// 盘点员
        /// </summary>
        public string CheckUser { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// Holds the figures for one entry in InventoryChangeDetails: book and counted quantities,
        /// the unit cost and the identity codes.
        /// </summary>
        public class CheckEntity
        {
            /// <summary>
            /// 库存数量
            /// </summary>
            public int InventoryQty { get; set; }
            /// <summary>
            /// 详细盘点数量
            /// </summary>
            public int Qty { get; set; }
            /// <summary>
            /// 当成存数量减少时，返还金额
            /// </summary>
            public decimal UnitCost { get; set; }
            /// <summary>
            /// 出库标识码
            /// </summary>
            public List<string> IdentityCodes { get; set; } 
        }
    }
}

/*
 * Holds one stock alert for an item in a warehouse. It carries the item's identifying fields, a
 * day limit, lower and upper stock bounds, and the latest inbound time and user. ItemDescription
 * is the only computed member and combines the item fields into one display label.
 */
using System;
using System.Text;

namespace MiniERP.Models
{
    /// <summary>
    /// 库存预警
    /// </summary>
    public class InventoryAlert
    {
        public int AlertId { get; set; }

        public string ItemId { get; set; }
        /// <summary>
        /// 产品品名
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
       
        public string ItemDescription
        {
            get
            {
                // The label starts with ItemName and then adds Brand, Model and Specification in
                // that order, each after a slash, skipping any that is null, empty or whitespace.
                // For example, name "Bolt", blank brand, model "M8" and spec "20mm" give
                // "Bolt/M8/20mm". A null ItemName starts the builder empty, so brand "X" alone
                // gives "/X".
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

        public int WarehouseId { get; set; }
        /// <summary>
        /// 所属库房
        /// </summary>
        public string WarehouseName { get; set; }
        /// <summary>
        /// 天数限制
        /// </summary>
        public int DaysLimit { get; set; }

        /// <summary>
        /// 库存下限
        /// </summary>
        public int LowerLimit { get; set; }

        /// <summary>
        /// 库存上限
        /// </summary>
        public int UpperLimit { get; set; }

        /// <summary>
        /// 最近入库时间
        /// </summary>
        public DateTime InTime { get; set; }

        /// <summary>
        /// 入库人
        /// </summary>
        public string InUser { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; } 
    }
    
}

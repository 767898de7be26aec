using System;
using System.Collections.Generic;

namespace MiniERP.Models
{
    /// <summary>
    /// 盘点单
    /// </summary>
    public class InventoryCheck
    {

        /// <summary>
        /// 盘点Id号
        /// </summary>
        public int CheckId { get; set; }

        /// <summary>
        /// 盘点范围：全部产品或类别
        /// </summary>
        public string CheckRange { get; set; }

        /// <summary>
        /// WarehouseName is the display form of this id.
        /// </summary>
        public int WarehouseId { get; set; }
        /// <summary>
        /// 盘点的库房
        /// </summary>
        public string WarehouseName { get; set; }

        /// <summary>
        /// 制单日期
        /// </summary>
        public DateTime InDate { get; set; }

        /// <summary>
        /// 状态：等待盘点，盘点中，完成盘点
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 进度：已盘点产品数
        /// </summary>
        public string Progress { get; set; }

        /// <summary>
        ///盘盈数量 
        /// </summary>
        public int InventoryOver { get; set; }

        /// <summary>
        ///盘亏数量 
        /// </summary>
        public int InventoryShortage { get; set; }

        /// <summary>
        /// Unlike the shortage and over totals, this total has no stated meaning beyond the cost of
        /// the check.
        /// </summary>
        public decimal InventoryCost { get; set; }

        /// <summary>
        ///盘亏总金额 
        /// </summary>
        public decimal InventoryShortageCost { get; set; }
        /// <summary>
        ///盘盈总金额 
        /// </summary>
        public decimal InventoryOverCost { get; set; }

        /// <summary>
        /// 状态说明
        /// </summary>
        public string StatusDescription
        {
            get
            {
                // A missing status gives an empty description rather than a stage.
                if (Status == null)
                {
                    return string.Empty;
                }
                // Comparison ignores case, so "a" and "A" both read as waiting.
                if (Status.Equals("A", StringComparison.CurrentCultureIgnoreCase))
                {
                    return "等待盘点";
                }
                if (Status.Equals("P", StringComparison.CurrentCultureIgnoreCase))
                {
                    return "正在盘点";
                }
                // Any status other than null, "A" or "P" reads as finished, including unknown
                // codes.
                return "完成盘点";
            }
        }

        /// <summary>
        /// 开始盘点时间
        /// </summary>
        public DateTime InTime { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string InUser { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 盘点详细
        /// </summary>
        public List<InventoryCheckDetail> Details { get; set; } 
    }
}

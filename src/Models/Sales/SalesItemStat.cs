/*
 * Carries per-item sales figures: quantity with unit, price and margin, with no computed members.
 */
namespace MiniERP.Models.Sales
{
    public class SalesItemStat
    {
        public string ItemId { get; set; }
        public string ItemDescription { get; set; }
        public int Qty { get; set; }
        public string Unit { get; set; }
        public decimal Price { get; set; }
        public decimal Margin { get; set; }
    }
}

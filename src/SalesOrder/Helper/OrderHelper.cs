/*
 * Fetches sales orders from the web API and flattens them into one row per order line. OrderFilter
 * holds the query conditions, and GetOrder turns them into the query string for api/SalesOrder/Get
 * and awaits ApiHelper.GetAsync for a list of SalesOrderSearch. MergeOrder then expands each
 * order's Details into rows, repeating the order-level fields on every row.
 */
using MiniERP.App_Helper;
using MiniERP.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MiniERP.SalesOrder.Helper
{
    /// <summary>
    /// Most string conditions start as empty strings, but Brand, Specification and Model start as
    /// null; GetOrder sends both as empty values. Seller and Category default to 0 and are sent as
    /// 0.
    /// </summary>
    public class OrderFilter
    {
        public DateTime BeginTime { get; set; }

        public DateTime EndTime { get; set; }

        private string _searchKey = string.Empty;
        public string SearchKey
        {
            get { return _searchKey; }
            set { _searchKey = value; }
        }
        private int _seller;
        public int Seller
        {
            get { return _seller; }
            set { _seller = value; }
        }
        private string _orderType = string.Empty;

        public string OrderType
        {
            get { return _orderType; }
            set { _orderType = value; }
        }
        private string _inUser = string.Empty;

        public string InUser
        {
            get { return _inUser; }
            set { _inUser = value; }
        }
        private string _customerId = string.Empty;

        public string CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }
        private string _customerName = string.Empty;

        public string CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }
        public int Category { get; set; }
        public string Brand { get; set; }
        public string Specification { get; set; }
        public string Model { get; set; }
    }

    public class OrderHelper
    {
        /// <summary>
        /// Only the dates are set here, so every other condition goes out with its default: empty
        /// text, or 0 for seller and category.
        /// </summary>
        public async Task<List<SalesOrderSearch>> GetOrder(DateTime beginTime, DateTime endTime, bool includeDetail = false)
        {
            var filter = new OrderFilter();
            filter.BeginTime = beginTime;
            filter.EndTime = endTime;
            var orders = await GetOrder(filter, includeDetail);
            return orders;
        }

        /// <summary>
        /// 按条件获取订单信息
        /// </summary>
        /// <param name="filter">查询条件</param>
        /// <param name="includeDetail">包含订单明细信息</param>
        /// <returns>按查询条件返回的订单信息</returns>
        public async Task<List<SalesOrderSearch>> GetOrder(OrderFilter filter, bool includeDetail = false)
        {
            // Text values are escaped, so a key or name holding '&', '=' or '#' stays one value.
            string url = string.Format("api/SalesOrder/Get?begin={0}&end={1}&key={2}&orderType={3}&seller={4}&customerId={5}&customerName={6}&inuser={7}&category={8}&brand={9}&specification={10}&model={11}&includedetail={12}",
                filter.BeginTime.ToString("yyyy-MM-dd"), filter.EndTime.ToString("yyyy-MM-dd"),
                Uri.EscapeDataString(filter.SearchKey ?? string.Empty),
                Uri.EscapeDataString(filter.OrderType ?? string.Empty),
                filter.Seller,
                Uri.EscapeDataString(filter.CustomerId ?? string.Empty),
                Uri.EscapeDataString(filter.CustomerName ?? string.Empty),
                Uri.EscapeDataString(filter.InUser ?? string.Empty),
                filter.Category,
                Uri.EscapeDataString(filter.Brand ?? string.Empty),
                Uri.EscapeDataString(filter.Specification ?? string.Empty),
                Uri.EscapeDataString(filter.Model ?? string.Empty),
                includeDetail);

            // The dates are formatted as yyyy-MM-dd, so any time of day in BeginTime or EndTime is
            // dropped. includeDetail is written with bool formatting, as True or False.
            var orders = await ApiHelper.GetAsync<List<SalesOrderSearch>>(url, false);
            return orders;
        }

        /// <summary>
        /// Each order's Details must be non-null, or this throws. An order with no details adds no
        /// rows. For example, orders with 3 and 2 details give 5 rows, and the first three rows
        /// share the first order's header fields.
        /// </summary>
        public List<SalesOrderDetailMerge> MergeOrder(List<SalesOrderSearch> orders)
        {
            var result = new List<SalesOrderDetailMerge>();
            foreach (var order in orders)
            {
                foreach (var detail in order.Details)
                {
                    var item = new SalesOrderDetailMerge();
                    item.OrderId = order.OrderId;
                    item.OrderDate = order.OrderDate;
                    item.OrderType = order.OrderType;
                    item.ShippingInfo = order.ShippingInfo;
                    item.CustomerName = order.CustomerName;
                    item.CustomerContactInfo = order.CustomerContactInfo;
                    item.PaymentMethod = order.PaymentMethod;
                    item.TotalCost = order.TotalCost;
                    item.Receivable = order.Receivable;
                    item.ActualPaid = order.ActualPaid;
                    item.Seller = order.Seller;
                    item.SellerName = order.SellerName;
                    item.InTime = order.InTime;
                    item.InUser = order.InUser;
                    // Both the order and the detail have a Memo, so they are kept apart as
                    // OrderMemo and DetailMemo.
                    item.OrderMemo = order.Memo;

                    // The line-level fields come from the detail, so the per-line amounts are
                    // separate from the order totals that are repeated on each row.
                    item.ItemId = detail.ItemId;
                    item.ItemName = detail.ItemName;
                    item.Brand = detail.Brand;
                    item.Specification = detail.Specification;
                    item.Model = detail.Model;
                    item.WarehouseName = detail.WarehouseName;
                    item.Unit = detail.Unit;
                    item.IdentityCode = detail.IdentityCode;
                    item.Qty = detail.Qty;
                    item.UnitCost = detail.UnitCost;
                    item.ListPrice = detail.ListPrice;
                    item.UnitPrice = detail.UnitPrice;
                    item.PriceTaxTotal = detail.PriceTaxTotal;
                    item.DetailMemo = detail.Memo;
                    result.Add(item);
                }
            }
            // Rows keep the order of the input orders, with each order's details in their original
            // sequence.
            return result;
        }
    }
}

/*
 * Data classes for stock records, items, prices, sales orders and their detail rows, refunds,
 * related parties, users, roles and warehouses, with no persistence logic of their own. A few
 * read-only properties derive values from the stored fields on every read, such as days in stock,
 * a "name/brand/model/spec" label, per-row and per-order margins, and text for "1" flags. These
 * have no setters, so their value always follows the current field values. Inventory.DeepCopy is
 * the one copy helper, and it has to be kept in step with Inventory's settable properties by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MiniERP.Models
{
    /// <summary>
    /// One stock record. It holds ids (WarehouseId, RelatedPartyId, InUser) next to their display
    /// names (WarehouseName, RelatedPartyName, InUserName), and nothing here keeps each pair in
    /// agreement.
    /// </summary>
    public class Inventory
    {
        public Int32 InventoryId { get; set; }
        public String ItemId { get; set; }
        public String InventoryType { get; set; }
        public int WarehouseId { get; set; }
        public int RelatedPartyId { get; set; }
        public DateTime InDate { get; set; }
        /// <summary>
        /// Recomputed from the local clock on each read, so the value grows by one each day without
        /// any change to the record.
        /// </summary>
        public int InDays
        {
            // TimeSpan.Days truncates toward zero. An InDate three days back at 18:00, read at
            // 00:00 today, gives a span of 2 days 6 hours, so the result is 2. An InDate after
            // today gives a negative number.
            get { return Convert.ToInt32((DateTime.Today - InDate).Days); }
        }
        public int DaysLimit { get; set; }
        public int LowerLimit { get; set; }
        public int UpperLimit { get; set; }
        public int InQty { get; set; }
        public int AvailableQty { get; set; }
        public Decimal UnitCost { get; set; }
        public DateTime InTime { get; set; }
        public String InUser { get; set; }
        public String Memo { get; set; }
        public String InUserName { get; set; }
        public String ItemName { get; set; }
        public String Brand { get; set; }
        public String Specification { get; set; }
        public String Model { get; set; }
        public String WarehouseName { get; set; }
        public String RelatedPartyName { get; set; }
        public String IdentityCode { get; set; }
        /// <summary>
        /// DeepCopy gives the copy its own List instance for this property.
        /// </summary>
        public List<Identity> Identities { get; set; }
        /// <summary>
        /// Builds ItemName, then appends "/Brand", "/Model" and "/Specification", in that order,
        /// skipping each one that is null, empty or whitespace. For example, ItemName "Pen", Brand
        /// " ", Model "X1" and Specification "Blue" give "Pen/X1/Blue". A null ItemName starts the
        /// builder empty, so Brand "A" alone gives "/A".
        /// </summary>
        public String ItemDescription
        {
            get
            {
                var sb = new StringBuilder(this.ItemName);
                if (!String.IsNullOrWhiteSpace(this.Brand))
                {
                    sb.Append("/" + this.Brand);
                }
                if (!String.IsNullOrWhiteSpace(this.Model))
                {
                    sb.Append("/" + this.Model);
                }
                if (!String.IsNullOrWhiteSpace(this.Specification))
                {
                    sb.Append("/" + this.Specification);
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Copies each settable property one by one. InDays and ItemDescription are not copied;
        /// they recompute from the copied fields. A property added to Inventory but not listed here
        /// is left at its default on the copy.
        /// </summary>
        public Inventory DeepCopy()
        {
            return new Inventory
                       {
                           InventoryId = this.InventoryId,
                           ItemId = this.ItemId,
                           InventoryType = this.InventoryType,
                           WarehouseId = this.WarehouseId,
                           RelatedPartyId = this.RelatedPartyId,
                           InDate = this.InDate,
                           InQty = this.InQty,
                           AvailableQty = this.AvailableQty,
                           UnitCost = this.UnitCost,
                           InTime = this.InTime,
                           InUser = this.InUser,
                           Memo = this.Memo,
                           DaysLimit = this.DaysLimit,
                           LowerLimit = this.LowerLimit,
                           UpperLimit = this.UpperLimit,
                           InUserName = this.InUserName,
                           ItemName = this.ItemName,
                           Brand = this.Brand,
                           Model = this.Model,
                           Specification = this.Specification,
                           WarehouseName = this.WarehouseName,
                           RelatedPartyName = this.RelatedPartyName,
                           IdentityCode = this.IdentityCode,
                           Identities = this.Identities == null ? null : new List<Identity>(this.Identities)
                       };
        }
    }
    /// <summary>
    /// 库存转移
    /// </summary>
    public class InventoryTransfer
    {
        public int InventoryId { get; set; }
        public int WarehouseId { get; set; }
        public int TransferCount { get; set; }
        /// <summary>
        /// Unlike Inventory.Identities, this holds plain ints rather than Identity objects.
        /// </summary>
        public List<int> Identities { get; set; }
    }
    /// <summary>
    /// 库存移转记录
    /// </summary>
    public class InventoryTransferLog
    {
        public String TransferType { get; set; }
        public String ItemId { get; set; }
        public String ItemName { get; set; }
        public String WarehouseName { get; set; }
        public String RelatedPartyName { get; set; }
        public int TransferCount { get; set; }
        /// <summary>
        /// Here the identities are carried as a single string rather than a list.
        /// </summary>
        public String Identities { get; set; }
        public DateTime InTime { get; set; }
        public String InUser { get; set; }
        public String Memo { get; set; }
    }
    /// <summary>
    /// 产品基本信息
    /// </summary>
    public class ItemBase
    {
        public String ItemId { get; set; }
        public String ItemName { get; set; }
        public String Brand { get; set; }
        public string Model { get; set; }
        public String Specification { get; set; }
        /// <summary>
        /// Nothing in this class requires MinPrice to be at most ListPrice; both are plain stored
        /// values.
        /// </summary>
        public Decimal MinPrice { get; set; }
        public Decimal ListPrice { get; set; }
        public String Unit { get; set; }
        /// <summary>
        /// Besides catalogue fields, ItemBase also carries stock-location fields (quantity,
        /// inventory, warehouse, party, in-date, identity code).
        /// </summary>
        public Int32 AvailableQty { get; set; }
        public Int32 InventoryId { get; set; }
        public int WarehouseId { get; set; }
        public String WarehouseName { get; set; }
        public int RelatedPartyId { get; set; }
        public String RelatedPartyName { get; set; }
        public DateTime InDate { get; set; }
        public String IdentityCode { get; set; }
        /// <summary>
        /// Uses the same format and order as Inventory.ItemDescription, so an item and its stock
        /// rows give identical labels.
        /// </summary>
        public String ItemDescription
        {
            get
            {
                var sb = new StringBuilder(this.ItemName);
                if (!String.IsNullOrWhiteSpace(this.Brand))
                {
                    sb.Append("/" + this.Brand);
                }
                if (!String.IsNullOrWhiteSpace(this.Model))
                {
                    sb.Append("/" + this.Model);
                }
                if (!String.IsNullOrWhiteSpace(this.Specification))
                {
                    sb.Append("/" + this.Specification);
                }
                return sb.ToString();
            }
        }
    }
    /// <summary>
    /// 产品信息
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Item adds category, barcode, flag, cost and limit fields to ItemBase.
        /// </summary>
        public Int32 CategoryId { get; set; }
        public String CategoryName { get; set; }
        public String Barcode { get; set; }
        public String SearchKey { get; set; }
        /// <summary>
        /// A string flag in which only the exact value "1" means stopped.
        /// </summary>
        public String DiscontinuedSell { get; set; }
        public String DiscontinuedSellDescription
        {
            get
            {
                // Any other value, including null, "0" or "Y", reads as still sellable.
                if (DiscontinuedSell == "1") return "停止";
                else return "可销售";
            }
        }
        public String DiscontinuedBuy { get; set; }
        public String DiscontinuedBuyDescription
        {
            get
            {
                // Same rule as DiscontinuedSellDescription: only "1" gives the stopped text, and
                // anything else, null included, gives the purchasable text.
                if (DiscontinuedBuy == "1") return "停止";
                else return "可采购";
            }
        }
        public String AllowNegativeInventory { get; set; }
        public Boolean IsAllowNegativeInventory
        {
            // True only for exactly "1"; "true", "Y" and null all give false.
            get { return AllowNegativeInventory == "1"; }
        }
        public DateTime LastEditTime { get; set; }
        public String LastEditUser { get; set; }
        public String Memo { get; set; }
        /// <summary>
        /// AvgCost and TotalCost are stored values; this class does not derive either one from the
        /// other.
        /// </summary>
        public Decimal AvgCost { get; set; }
        public Decimal TotalCost { get; set; }
        public int DaysLimit { get; set; }
        public int LowerLimit { get; set; }
        public int UpperLimit { get; set; }
    }
    /// <summary>
    /// 搜索key-value结构
    /// </summary>
    public class KeyValue
    {
        public String Key { get; set; }
        public String Value { get; set; }
        public String Memo { get; set; }
        /// <summary>
        /// Returning Value means a control that shows items through ToString displays Value, not
        /// Key; if Value is null, the result is null.
        /// </summary>
        public override string ToString()
        {
            return this.Value;
        }
    }
    /// <summary>
    /// 登陆信息
    /// </summary>
    public class LoginInfo
    {
        public String UserId { get; set; }
        public String UserName { get; set; }
        public String CompanyId { get; set; }
        public String CompanyName { get; set; }
        public DateTime ExpiryDate { get; set; }
        /// <summary>
        /// AlterPassword.UpdatePasswod overwrites this with the server's reply after a successful
        /// change.
        /// </summary>
        public String Password { get; set; }
        public String RoleName { get; set; }
        /// <summary>
        /// Rights are held as plain strings here, not as Rights objects.
        /// </summary>
        public List<String> Rights { get; set; }
    }
    /// <summary>
    /// 销售订单主体
    /// </summary>
    public class SalesOrder
    {
        public String OrderId { get; set; }
        public DateTime OrderDate { get; set; }
        public String OrderType { get; set; }
        public String ShippingInfo { get; set; }
        public String CustomerId { get; set; }
        public String CustomerName { get; set; }
        public String CustomerContactInfo { get; set; }
        public String PaymentMethod { get; set; }
        public Decimal TotalCost { get; set; }
        public Decimal Receivable { get; set; }
        /// <summary>
        /// Debt is a stored figure on this class, whereas SalesOrderSearch derives its unpaid
        /// amount from DebtAmount and Repayment.
        /// </summary>
        public Decimal Debt { get; set; }
        public Decimal ActualPaid { get; set; }
        /// <summary>
        /// Seller is an int id; the matching display text is in SellerName.
        /// </summary>
        public int Seller { get; set; }
        public String SellerName { get; set; }
        public DateTime InTime { get; set; }
        public String InUser { get; set; }
        public String Memo { get; set; }
        public List<SalesOrderDetail> Details { get; set; }
    }
    /// <summary>
    /// 销售订单明细
    /// </summary>
    public class SalesOrderDetail
    {
        public int DetailId { get; set; }
        public int InventoryId { get; set; }
        public String ItemId { get; set; }
        public int WarehouseId { get; set; }
        public int RelatedPartyId { get; set; }
        public int Qty { get; set; }
        public Decimal ListPrice { get; set; }
        public Decimal UnitPrice { get; set; }
        /// <summary>
        /// PriceTaxTotal is stored, not computed from Qty and UnitPrice, so nothing here keeps the
        /// three in agreement.
        /// </summary>
        public Decimal PriceTaxTotal { get; set; }
        public String Memo { get; set; }
        public String IdentityCode { get; set; }
    }

    /// <summary>
    /// 销售订单和明细合参
    /// </summary>
    public class SalesOrderDetailMerge
    {
        public String OrderId { get; set; }
        public DateTime OrderDate { get; set; }
        public String OrderType { get; set; }
        public String ShippingInfo { get; set; }
        public String CustomerName { get; set; }
        public String CustomerContactInfo { get; set; }
        public String PaymentMethod { get; set; }
        public Decimal TotalCost { get; set; }
        public Decimal Receivable { get; set; }
        public Decimal ActualPaid { get; set; }
        public int Seller { get; set; }
        public String SellerName { get; set; }
        public DateTime InTime { get; set; }
        public String InUser { get; set; }
        /// <summary>
        /// Order-level and row-level memos are kept apart as OrderMemo and DetailMemo and are
        /// combined only by the Memo property below.
        /// </summary>
        public String OrderMemo { get; set; }
        public String ItemId { get; set; }
        public String ItemName { get; set; }
        public String Brand { get; set; }
        public String Specification { get; set; }
        public String Model { get; set; }
        public String WarehouseName { get; set; }
        public String RelatedPartyName { get; set; }
        public String Unit { get; set; }
        public String IdentityCode { get; set; }
        public int Qty { get; set; }
        public Decimal UnitCost { get; set; }
        public Decimal ListPrice { get; set; }
        public Decimal UnitPrice { get; set; }

        public Decimal PriceTaxTotal { get; set; }

        public String DetailMemo { get; set; }
        public Decimal TotalMargin
        {
            // Margin for the whole row, not per unit. For example, UnitPrice 12.50, UnitCost 10.00
            // and Qty 4 give (2.50)*4 = 10.00; selling below cost gives a negative value.
            get { return ((UnitPrice - UnitCost)*Qty); }
        }
        public string Memo
        {
            get
            {
                // A whitespace-only OrderMemo counts as blank, so the result is just DetailMemo,
                // or "" when that is null.
                if (string.IsNullOrWhiteSpace(this.OrderMemo))
                {
                    return this.DetailMemo ?? string.Empty;
                }
                else
                {
                    // Appended as given, so OrderMemo "rush" with a null DetailMemo gives "rush;
                    // ", with a trailing separator.
                    return this.OrderMemo + "; " + this.DetailMemo;
                }
            }
        }
    }

    /// <summary>
    /// A detail row widened with item, cost, stock and refund fields. OrderId here is a new
    /// property, since SalesOrderDetail has none.
    /// </summary>
    public class SalesOrderDetailSearch : SalesOrderDetail
    {
        public string OrderId { set; get; }
        public String ItemName { get; set; }
        public String Brand { get; set; }
        public String Specification { get; set; }
        public String Model { get; set; }
        public String Unit { get; set; }
        public Decimal UnitCost { get; set; }
        public String WarehouseName { get; set; }
        public String RelatedPartyName { get; set; }
        public int AvailableQty { get; set; }
        /// <summary>
        /// 退货数量
        /// </summary>
        public int RefundQty { get; set; }
        /// <summary>
        /// Uses the same "/"-joined format and order as ItemBase.ItemDescription.
        /// </summary>
        public String ItemDescription
        {
            get
            {
                var sb = new StringBuilder(this.ItemName);
                if (!String.IsNullOrWhiteSpace(this.Brand))
                {
                    sb.Append("/" + this.Brand);
                }
                if (!String.IsNullOrWhiteSpace(this.Model))
                {
                    sb.Append("/" + this.Model);
                }
                if (!String.IsNullOrWhiteSpace(this.Specification))
                {
                    sb.Append("/" + this.Specification);
                }
                return sb.ToString();
            }
        }
    }

    /// <summary>
    /// 统计查询订单主体
    /// </summary>
    public class SalesOrderSearch
    {
        public string OrderId { get; set; }
        public DateTime OrderDate { get; set; }
        public string OrderType { get; set; }
        public string ShippingInfo { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerContactInfo { get; set; }
        public string PaymentMethod { get; set; }
        public decimal TotalCost { get; set; }
        public decimal Receivable { get; set; }
        /// <summary>
        /// Two computed properties follow. DebtUnpaid is DebtAmount minus Repayment: a debt of 500
        /// with 200 repaid gives 300, and overpayment goes negative because nothing clamps it.
        /// TotalMargin is ActualPaid minus TotalCost at whole-order level: paid 1,200.00 at cost
        /// 950.00 gives 250.00.
        /// </summary>
        public decimal ActualPaid { get; set; }
        /// <summary>
        /// 销售总欠款金额
        /// </summary>
        public decimal DebtAmount { get; set; }
        /// <summary>
        /// 欠款已付金额
        /// </summary>
        public decimal Repayment { get; set; }
        /// <summary>
        /// 未付金额
        /// </summary>
        public decimal DebtUnpaid { get { return this.DebtAmount - this.Repayment; } }
        public int Seller { get; set; }
        public string SellerName { get; set; }
        public DateTime InTime { get; set; }
        public string InUser { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// 毛利
        /// </summary>
        public decimal TotalMargin { get { return this.ActualPaid - this.TotalCost; } }
        /// <summary>
        /// Detail rows use the widened SalesOrderDetailSearch type, so each row can carry
        /// RefundQty.
        /// </summary>
        public List<SalesOrderDetailSearch> Details { get; set; }
    }

    /// <summary>
    /// One aggregated statistics row per Key. Margin is derived on read as Amount minus TotalCost,
    /// so Amount 3,000 with TotalCost 2,400 gives 600; OrderCount is not part of that calculation.
    /// </summary>
    public class SalesOrderStat
    {
        public String Key { get; set; }
        public int OrderCount { get; set; }
        /// <summary>
        /// 销售额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 成本
        /// </summary>
        public decimal TotalCost { get; set; }
        /// <summary>
        /// 利润
        /// </summary>        
        public decimal Margin { get { return this.Amount - this.TotalCost; } }
    }
    /// <summary>
    /// 产品售价
    /// </summary>
    public class Price
    {
        public String ItemId { get; set; }
        public Decimal MinPrice { get; set; }
        public Decimal ListPrice { get; set; }
        public DateTime LastEditTime { get; set; }
        public String LastEditUser { get; set; }
        public String Memo { get; set; }
    }
    /// <summary>
    /// Declared without an access modifier, so this class is internal to its assembly, unlike the
    /// public classes around it.
    /// </summary>
    class Product
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string Download { get; set; }
        public string DownloadBackup { get; set; }
        public string Md5 { get; set; }
        public string Version { get; set; }
        public string VersionType { get; set; }
        public string ChangeLog { get; set; }
        public string Description { get; set; }
    }
    /// <summary>
    /// 往来单位
    /// </summary>
    public class RelatedParty
    {
        public int RelatedPartyId { get; set; }
        public String RelatedPartyName { get; set; }
        public String ShortName { get; set; }
        public String ContactPerson { get; set; }
        public String ContactPersonPost { get; set; }
        public String ContactInfo { get; set; }
        public String Address { get; set; }
        public String SearchKey { get; set; }
        public String BankName { get; set; }
        public String BankCardNumber { get; set; }
        public String BankAccountUserName { get; set; }
        public String TaxNumber { get; set; }
        public String Province { get; set; }
        public String CompanyType { get; set; }
        /// <summary>
        /// DisplayOrder is a plain stored int; this class does no sorting of its own.
        /// </summary>
        public int DisplayOrder { get; set; }
        public DateTime LastEditTime { get; set; }
        public String LastEditUser { get; set; }
        public String Memo { get; set; }
    }
    /// <summary>
    /// 权限
    /// </summary>
    public class Rights
    {
        /// <summary>
        /// Both ids and names are strings; Role.Rights and LoginInfo.Rights hold plain strings
        /// rather than instances of this class.
        /// </summary>
        public string RightId { get; set; }
        public string RightName { get; set; }
    }
    /// <summary>
    /// 系统权限角色
    /// </summary>
    public class Role
    {
        public Int32 RoleId { get; set; }
        public String RoleName { get; set; }
        public String CompanyId { get; set; }
        public String DefaultForm { get; set; }
        /// <summary>
        /// A list of strings, the same shape as LoginInfo.Rights.
        /// </summary>
        public List<String> Rights { get; set; }
        public String Memo { get; set; }
    }

    /// <summary>
    /// TotalMargin is TotalCost minus ActualRefund, so TotalCost 100 with ActualRefund 80 gives 20.
    /// TheoryRefund is not used in that calculation.
    /// </summary>
    public class SalesRefund
    {
        public Int32 RefundId { get; set; }
        public Decimal TotalCost { get; set; }
        public Decimal TheoryRefund { get; set; }
        public Decimal ActualRefund { get; set; }
        public DateTime RefundDate { get; set; }
        public DateTime InTime { get; set; }
        public String OrderId { get; set; }
        public String InUser { get; set; }
        public String Memo { get; set; }
        public Decimal TotalMargin { get { return this.TotalCost - this.ActualRefund; } }
        public List<SalesRefundDetail> Details { get; set; }
        /// <summary>
        /// The nested order is a separate object from OrderId; nothing here keeps the two in
        /// agreement.
        /// </summary>
        public SalesOrderSearch SalesOrder { get; set; }
    }

    /// <summary>
    /// Links to its refund and order row by id (RefundId, OrderDetailId) and also holds the order
    /// row itself in OrderDetail; the ids and the object are set independently.
    /// </summary>
    public class SalesRefundDetail
    {
        public Int32 RefundDetailId { get; set; }
        public Int32 RefundId { get; set; }
        public Int32 OrderDetailId { get; set; }
        public Int32 RefundQty { get; set; }
        public Decimal UnitRefund { get; set; }
        public String Memo { get; set; }
        public SalesOrderDetailSearch OrderDetail { get; set; }
    }
    /// <summary>
    /// 移库打印信息
    /// </summary>
    public class TransferPrintInfo
    {
        /// <summary>
        /// Index is a stored number for each printed line; this class does not assign it.
        /// </summary>
        public int Index { get; set; }
        public string OrgWarehouseName { get; set; }
        public string NewWarehouseName { get; set; }
        public string ItemId { get; set; }
        public String ItemName { get; set; }
        public String Brand { get; set; }
        public String Specification { get; set; }
        public String Model { get; set; }
        public Int32 Count { get; set; }
        public String IdentityCode { get; set; }
        public String Memo { get; set; }
    }
    /// <summary>
    /// 系统用户
    /// </summary>
    public class User
    {
        public String UserId { get; set; }
        public String Password { get; set; }
        public String Email { get; set; }
        public String CompanyId { get; set; }
        public String UserName { get; set; }
        public int RoleId { get; set; }
        public String RoleName { get; set; }
        public String Memo { get; set; }
    }
    /// <summary>
    /// DisplayOrder, LastEditTime and LastEditUser follow the same pattern as RelatedParty.
    /// </summary>
    public class Warehouse
    {
        public int WarehouseId { get; set; }
        public String WarehouseName { get; set; }
        public String Director { get; set; }
        public int DisplayOrder { get; set; }
        public DateTime LastEditTime { get; set; }
        public String LastEditUser { get; set; }
        public String Memo { get; set; }
    }
}

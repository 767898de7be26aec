// The stand-in of MiniERP's web API server: it serves the client's api/ calls on data held in
// memory, loaded at start from data.json beside it (or the file given with --data FILE), and
// writes nothing back.
using System.Text;
using System.Text.Json;
using MiniERP.Models;
using MiniERP.Models.Sales;

var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();

var json = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
var dataFile = builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data.json");
var db = JsonSerializer.Deserialize<Store>(File.ReadAllText(dataFile), json);
var gate = new SemaphoreSlim(1);

T Copy<T>(T value) => JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(value));
int NextId(IEnumerable<int> ids) => ids.DefaultIfEmpty().Max() + 1;
IResult Fail(int status, string message) => Results.Json(new { Message = message }, statusCode: status);
IResult Done(string message) => Results.Json(message);
bool OnDays(DateTime time, DateTime begin, DateTime end) =>
    (begin == DateTime.MinValue || time.Date >= begin) && (end == DateTime.MinValue || time.Date <= end);
bool Before(DateTime time, DateTime begin, DateTime end) =>
    (begin == DateTime.MinValue || time >= begin) && (end == DateTime.MinValue || time < end);
bool Has(string text, string part) => text != null && text.Contains(part, StringComparison.OrdinalIgnoreCase);
bool Matches(Item item, string key) => string.IsNullOrEmpty(key) || Has(item.ItemId, key) || Has(item.ItemName, key) || Has(item.Barcode, key) || Has(item.SearchKey, key);
int Stock(string itemId, int warehouseId) =>
    db.Inventories.Where(x => x.ItemId == itemId && (warehouseId == 0 || x.WarehouseId == warehouseId)).Sum(x => x.AvailableQty);
bool InCategory(int categoryId, int parent)
{
    for (var c = db.Categories.FirstOrDefault(x => x.CategoryId == categoryId); c != null; c = db.Categories.FirstOrDefault(x => x.CategoryId == c.ParentId))
    {
        if (c.CategoryId == parent) return true;
    }
    return false;
}
IEnumerable<SalesOrderSearch> OrdersBetween(DateTime begin, DateTime end) => db.SalesOrders.Where(o => Before(o.OrderDate, begin, end));

// Every call needs the Basic credentials of a user; calls are served one at a time.
app.Use(async (context, next) =>
{
    var header = context.Request.Headers.Authorization.ToString();
    var pair = header.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(header[6..])).Split(':', 2) : new string[0];
    var user = db.Users.FirstOrDefault(u => pair.Length == 2 && u.UserId == pair[0] && u.Password == pair[1]);
    if (user == null)
    {
        await Fail(401, "用户名或密码错误。").ExecuteAsync(context);
        return;
    }
    context.Items["user"] = user;
    await gate.WaitAsync();
    try { await next(context); } finally { gate.Release(); }
});
LoginInfo Caller(HttpContext context) => (LoginInfo)context.Items["user"];

app.MapGet("api/Users/Login", (HttpContext c) => Caller(c));
app.MapPost("api/Users/UpdatePassword", (HttpContext c, Dictionary<string, string> change) =>
{
    var user = Caller(c);
    if (user.Password != change.GetValueOrDefault("oldPassword")) return Results.Json("");
    user.Password = change["newPassword"];
    return Results.Json(user.Password);
});

app.MapGet("api/Configs/Get", () => db.Configs);
app.MapPost("api/Configs/BatchUpdate", (List<Config> list) =>
{
    foreach (var config in list)
    {
        db.Configs.RemoveAll(x => x.ConfigName == config.ConfigName);
        db.Configs.Add(config);
    }
    return Done("保存成功");
});
app.MapPost("api/Logs/CreateError", (Error error) =>
{
    db.Errors.Add(error);
    Console.WriteLine($"客户端错误：{error.ExceptionType} {error.Message}");
    return Done("添加成功");
});

app.MapGet("api/Warehouses/Get", () => db.Warehouses.OrderBy(x => x.DisplayOrder).ToList());
app.MapPost("api/Warehouses/Create", (Warehouse warehouse) =>
{
    if (string.IsNullOrWhiteSpace(warehouse.WarehouseName)) return Fail(400, "仓库名称不能为空。");
    warehouse.WarehouseId = NextId(db.Warehouses.Select(x => x.WarehouseId));
    db.Warehouses.Add(warehouse);
    return Done("添加成功");
});
app.MapGet("api/Categories/Get", () => db.Categories);
app.MapGet("api/RelatedParties/Get", () => db.RelatedParties.OrderBy(x => x.DisplayOrder).ToList());
app.MapPost("api/RelatedParties/Create", (RelatedParty party) =>
{
    if (string.IsNullOrWhiteSpace(party.RelatedPartyName)) return Fail(400, "供应商名称不能为空。");
    party.RelatedPartyId = NextId(db.RelatedParties.Select(x => x.RelatedPartyId));
    db.RelatedParties.Add(party);
    return Done("添加成功");
});

app.MapGet("api/CustomerType/Get", () => db.CustomerTypes);
app.MapGet("api/CustomerType/Get/{id:int}", (int id) =>
{
    var type = db.CustomerTypes.FirstOrDefault(x => x.CustomerTypeId == id);
    return type == null ? Fail(404, "会员类型不存在。") : Results.Json(type);
});
app.MapPost("api/CustomerType/Create", (CustomerType type) =>
{
    type.CustomerTypeId = NextId(db.CustomerTypes.Select(x => x.CustomerTypeId));
    db.CustomerTypes.Add(type);
    return Done("添加成功");
});
app.MapPost("api/CustomerType/Update", (CustomerType type) =>
{
    int index = db.CustomerTypes.FindIndex(x => x.CustomerTypeId == type.CustomerTypeId);
    if (index < 0) return Fail(404, "会员类型不存在。");
    db.CustomerTypes[index] = type;
    return Done("更新成功");
});
app.MapGet("api/CustomerType/Delete/{id:int}", (int id) =>
    db.CustomerTypes.RemoveAll(x => x.CustomerTypeId == id) == 0 ? Fail(404, "会员类型不存在。") : Done("删除成功"));

app.MapGet("api/AfterSale/GetLog", (string id, DateTime begin, DateTime end) =>
    db.AfterSaleLogs.Where(x => (string.IsNullOrEmpty(id) || Has(x.AfterSaleId, id)) && OnDays(x.LogTime, begin, end)).ToList());

app.MapGet("api/SalesOrder/Get", (DateTime begin, DateTime end, string key, string orderType, int seller, string customerId,
    string customerName, string inuser, int category, string brand, string specification, string model, bool includedetail) =>
{
    bool DetailHas(SalesOrderSearch o, Func<SalesOrderDetailSearch, bool> test) => o.Details != null && o.Details.Any(test);
    var orders = OrdersBetween(begin, end).Where(o =>
        (string.IsNullOrEmpty(key) || Has(o.OrderId, key) || Has(o.CustomerName, key) || DetailHas(o, d => Has(d.ItemId, key) || Has(d.ItemName, key)))
        && (string.IsNullOrEmpty(orderType) || o.OrderType == orderType)
        && (seller == 0 || o.Seller == seller)
        && (string.IsNullOrEmpty(customerId) || o.CustomerId == customerId)
        && (string.IsNullOrEmpty(customerName) || Has(o.CustomerName, customerName))
        && (string.IsNullOrEmpty(inuser) || o.InUser == inuser)
        && (category == 0 || DetailHas(o, d => db.Items.Any(i => i.ItemId == d.ItemId && InCategory(i.CategoryId, category))))
        && (string.IsNullOrEmpty(brand) || DetailHas(o, d => d.Brand == brand))
        && (string.IsNullOrEmpty(specification) || DetailHas(o, d => d.Specification == specification))
        && (string.IsNullOrEmpty(model) || DetailHas(o, d => d.Model == model)))
        .Select(Copy).ToList();
    if (!includedetail) orders.ForEach(o => o.Details = null);
    return orders;
});
app.MapGet("api/SalesOrder/GetItemStat", (DateTime begin, DateTime end) =>
    OrdersBetween(begin, end).SelectMany(o => o.Details ?? new List<SalesOrderDetailSearch>()).GroupBy(d => d.ItemId)
        .Select(g => new SalesItemStat
        {
            ItemId = g.Key,
            ItemDescription = g.First().ItemDescription,
            Unit = g.First().Unit,
            Qty = g.Sum(d => d.Qty),
            Price = g.Sum(d => d.UnitPrice * d.Qty),
            Margin = g.Sum(d => (d.UnitPrice - d.UnitCost) * d.Qty)
        })
        .OrderByDescending(x => x.Qty).ToList());

app.MapGet("api/SalesRefund/Get", (DateTime begin, DateTime end, bool includeDetail) =>
    db.SalesRefunds.Where(r => OnDays(r.RefundDate, begin, end)).Select(Copy).Select(r =>
    {
        r.SalesOrder = Copy(db.SalesOrders.FirstOrDefault(o => o.OrderId == r.OrderId));
        if (!includeDetail) r.Details = null;
        r.Details?.ForEach(d => d.OrderDetail = r.SalesOrder?.Details?.FirstOrDefault(x => x.DetailId == d.OrderDetailId));
        return r;
    }).ToList());
app.MapGet("api/SalesRefund/Delete/{id:int}", (int id) =>
    db.SalesRefunds.RemoveAll(x => x.RefundId == id) == 0 ? Fail(404, "退货单不存在。") : Done("删除成功"));

// A 15-character serial code also finds the item whose barcode it starts with (a phone's IMEI
// starts with its model's 8-digit code, which stock-in takes as a new item's barcode).
app.MapGet("api/Items/GetItemBase", (string search) =>
    db.Items.Where(i => Matches(i, search) || (search.Length == 15 && !string.IsNullOrEmpty(i.Barcode) && search.StartsWith(i.Barcode))).Select(i =>
    {
        ItemBase item = Copy<ItemBase>(i);
        item.AvailableQty = Stock(i.ItemId, 0);
        return item;
    }).ToList());
app.MapGet("api/Items/Get", (int category, int warehouseId, string key) =>
    db.Items.Where(i => (category == 0 || InCategory(i.CategoryId, category)) && Matches(i, key)).Select(i =>
    {
        var item = Copy(i);
        item.AvailableQty = Stock(i.ItemId, warehouseId);
        item.CategoryName = db.Categories.FirstOrDefault(c => c.CategoryId == i.CategoryId)?.CategoryName;
        return item;
    }).ToList());
app.MapPost("api/Items/Create", (HttpContext c, Item item) =>
{
    if (string.IsNullOrEmpty(item.ItemId))
    {
        var prefix = db.Categories.FirstOrDefault(x => x.CategoryId == item.CategoryId)?.ItemPrefix;
        int number = 1;
        while (db.Items.Any(x => x.ItemId == prefix + number.ToString("0000"))) number++;
        item.ItemId = prefix + number.ToString("0000");
    }
    item.LastEditTime = DateTime.Now;
    item.LastEditUser = Caller(c).UserId;
    db.Items.Add(item);
    db.Prices.Add(new Price { ItemId = item.ItemId, MinPrice = item.MinPrice, ListPrice = item.ListPrice, LastEditTime = item.LastEditTime, LastEditUser = item.LastEditUser, Memo = "新增商品" });
    return Done("添加成功");
});
app.MapGet("api/Prices/Log/{itemId}", (string itemId) => db.Prices.Where(x => x.ItemId == itemId).OrderByDescending(x => x.LastEditTime).ToList());

app.MapPost("api/Inventories/CreateBatch", (List<MiniERP.Models.Inventory> list) =>
{
    var skipped = new List<string>();
    foreach (var inventory in list)
    {
        var held = db.Inventories.Where(x => x.ItemId == inventory.ItemId && x.Identities != null).SelectMany(x => x.Identities).Select(x => x.IdentityCode).ToHashSet();
        foreach (var identity in (inventory.Identities ?? new List<Identity>()).Where(x => held.Contains(x.IdentityCode)).ToList())
        {
            skipped.Add(identity.IdentityCode);
            inventory.Identities.Remove(identity);
            inventory.InQty--;
            inventory.AvailableQty--;
        }
        if (inventory.InQty <= 0) continue;
        inventory.InventoryId = NextId(db.Inventories.Select(x => x.InventoryId));
        db.Inventories.Add(inventory);
        db.TransferLogs.Add(new InventoryTransferLog
        {
            TransferType = string.IsNullOrEmpty(inventory.InventoryType) ? "入库" : inventory.InventoryType,
            ItemId = inventory.ItemId,
            ItemName = db.Items.FirstOrDefault(x => x.ItemId == inventory.ItemId)?.ItemName,
            WarehouseName = db.Warehouses.FirstOrDefault(x => x.WarehouseId == inventory.WarehouseId)?.WarehouseName,
            RelatedPartyName = db.RelatedParties.FirstOrDefault(x => x.RelatedPartyId == inventory.RelatedPartyId)?.RelatedPartyName,
            TransferCount = inventory.InQty,
            Identities = string.Join(",", (inventory.Identities ?? new List<Identity>()).Select(x => x.IdentityCode)),
            InTime = inventory.InTime,
            InUser = inventory.InUser,
            Memo = inventory.Memo
        });
    }
    return Results.Json(skipped);
});
app.MapGet("api/Inventories/Get", () => db.Inventories.Select(Copy).Select(x =>
{
    var item = db.Items.FirstOrDefault(i => i.ItemId == x.ItemId);
    x.ItemName = item?.ItemName;
    x.Brand = item?.Brand;
    x.Model = item?.Model;
    x.Specification = item?.Specification;
    x.WarehouseName = db.Warehouses.FirstOrDefault(w => w.WarehouseId == x.WarehouseId)?.WarehouseName;
    x.RelatedPartyName = db.RelatedParties.FirstOrDefault(r => r.RelatedPartyId == x.RelatedPartyId)?.RelatedPartyName;
    return x;
}).ToList());
app.MapGet("api/Inventories/TransferLog", (string itemId) => db.TransferLogs.Where(x => x.ItemId == itemId).OrderByDescending(x => x.InTime).ToList());
app.MapGet("api/Inventories/GetAlert", (string itemId, int warehouseId) =>
    db.InventoryAlerts.Where(x => x.ItemId == itemId && (warehouseId == 0 || x.WarehouseId == warehouseId)).ToList());
app.MapPost("api/Inventories/CreateAlert", (List<InventoryAlert> list) =>
{
    foreach (var alert in list)
    {
        db.InventoryAlerts.RemoveAll(x => x.ItemId == alert.ItemId && x.WarehouseId == alert.WarehouseId);
        alert.AlertId = NextId(db.InventoryAlerts.Select(x => x.AlertId));
        db.InventoryAlerts.Add(alert);
    }
    return Done("保存成功");
});

app.Run();

/// <summary>
/// The data the stand-in holds; users are kept as the LoginInfo that Login answers.
/// </summary>
class Store
{
    public List<LoginInfo> Users { get; set; } = new();
    public List<Config> Configs { get; set; } = new();
    public List<Error> Errors { get; set; } = new();
    public List<Warehouse> Warehouses { get; set; } = new();
    public List<Category> Categories { get; set; } = new();
    public List<RelatedParty> RelatedParties { get; set; } = new();
    public List<CustomerType> CustomerTypes { get; set; } = new();
    public List<AfterSaleLog> AfterSaleLogs { get; set; } = new();
    public List<SalesOrderSearch> SalesOrders { get; set; } = new();
    public List<SalesRefund> SalesRefunds { get; set; } = new();
    public List<Item> Items { get; set; } = new();
    public List<Price> Prices { get; set; } = new();
    public List<MiniERP.Models.Inventory> Inventories { get; set; } = new();
    public List<InventoryTransferLog> TransferLogs { get; set; } = new();
    public List<InventoryAlert> InventoryAlerts { get; set; } = new();
}

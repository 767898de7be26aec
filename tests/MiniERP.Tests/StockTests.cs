/*
 * Exercises the item search, item history, stock alert and stock-in windows end to end on the
 * shared UI thread that Ui runs. Each test signs in, opens a real form, sets private controls by
 * reflection through Ui.Get and Ui.Type, and calls private handlers through Ui.Call. It then waits
 * with Ui.Until or Ui.Said for asynchronous loads and message boxes. Several results are checked
 * against the server through ApiHelper. The StockIn helper takes over Ui.OnDialog, so every
 * GetQuantityAndPrice dialog that a stock-in step opens must have an answer queued before the Add
 * that opens it.
 */
using MiniERP.App_Helper;
using MiniERP.Controls;
using MiniERP.Forms;
using MiniERP.Item;
using MiniERP.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace MiniERP.Tests
{
    /// <summary>
    /// J10–J13 against the stand-in: item search and history, stock alerts and stock-in.
    /// </summary>
    public class StockTests
    {
        /// <summary>
        /// Serial codes typed into the stock-in search; each gives a row with the code in
        /// columnIdentityCode and quantity 1. Serial is submitted in the first stock-in test and
        /// reused there to provoke the server's duplicate refusal.
        /// </summary>
        private const string Serial = "860000000000002";
        private const string SecondSerial = "860000000000003";

        /// <summary>
        /// Reads ItemId from each row's bound Models.Item, in grid order; the cast throws if the
        /// rows are bound to another type.
        /// </summary>
        private static List<string> ItemIds(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => ((Models.Item)r.DataBoundItem).ItemId).ToList();
        }

        [Fact]
        public void ItemSearchFiltersByCategoryWarehouseKeyAndStock()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var form = new ItemSearch { IsDoubleClickClose = true };
                form.Show();
                var search = Ui.Get<ItemSearchUC>(form, "itemSearchUC1");
                var tree = Ui.Get<ItemCategoryUC>(search, "itemCategoryUC1");
                var grid = Ui.Get<DataGridView>(search, "dataGridView1");
                // Clears DataSource before starting a search so the wait only ends on the new
                // result; without this, Until would return at once with the previous list.
                Func<Action, Task<List<string>>> run = async start =>
                {
                    grid.DataSource = null;
                    start();
                    await Ui.Until(() => grid.DataSource != null, "the items");
                    return ItemIds(grid);
                };

                // Find matches the node Name among top-level nodes only, and Single throws unless
                // exactly one node is keyed "1".
                var phones = tree.Nodes.Find("1", false).Single();
                Assert.Equal("智能手机", phones.Nodes[0].Text);
                // The handler is private, so it is invoked by reflection with the tree as sender;
                // clicking the category lists its items.
                var found = await run(() => Ui.Call(search, "itemCategoryUC1_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(phones, MouseButtons.Left, 1, 0, 0)));
                Assert.Contains("ZN0001", found);
                Assert.DoesNotContain("PJ0001", found);
                Assert.Equal(string.Format("共{0}种商品", found.Count), search.StatusText);
                Assert.Equal(search.StatusText, form.BaseStatusText);

                // Resetting the category to 0 lets the key search reach PJ0001, which the category
                // search above excluded.
                search.SelectedCategory = 0;
                Ui.Type(search, "txtKey", "充电");
                Assert.Equal(new[] { "PJ0001" }, await run(() => Ui.Click(Ui.Get<Button>(search, "btSearch"))));

                Ui.Type(search, "txtKey", "ZN0001");
                // Narrows to items with stock in the first warehouse; Search(0) starts the load
                // directly, without the button.
                form.SelectedInventory = "有库存";
                search.SetWarehouseSelectedIndex(1);
                Assert.Equal(new[] { "ZN0001" }, await run(() => search.Search(0)));
                Assert.True(((Models.Item)grid.Rows[0].DataBoundItem).AvailableQty >= 5);
                search.SetWarehouseSelectedIndex(2);
                Assert.Empty(await run(() => search.Search(0)));
                // Checked without waiting, so changing SelectedInventory is expected to re-filter
                // the loaded list on the spot: ZN0001 has no stock in the second warehouse, so it
                // now shows.
                form.SelectedInventory = "无库存";
                Assert.Equal(new[] { "ZN0001" }, ItemIds(grid));

                // SelectedItem follows the current cell's row; with IsDoubleClickClose set, the
                // double-click ends the dialog with OK.
                grid.CurrentCell = grid.Rows[0].Cells[1];
                Assert.Equal("ZN0001", form.SelectedItem.ItemId);
                Ui.Call(search, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 0));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            });
        }

        [Fact]
        public void ItemSearchHandsBackTheTickedItems()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var form = new ItemSearch { IsShowCheckBoxColumn = true };
                form.Show();
                var search = Ui.Get<ItemSearchUC>(form, "itemSearchUC1");
                var grid = Ui.Get<DataGridView>(search, "dataGridView1");
                form.Search();
                // At least two rows are needed because the first two are ticked below.
                await Ui.Until(() => grid.Rows.Count >= 2, "the items");
                grid.Rows[0].Cells["ColumnCheck"].Value = true;
                grid.Rows[1].Cells["ColumnCheck"].Value = true;
                // Row 1 is deselected yet still expected in SelectedItems, so the result follows
                // the ticks in ColumnCheck, not the row selection.
                grid.Rows[1].Selected = false;
                Assert.Equal(ItemIds(grid).Take(2), form.SelectedItems.Select(i => i.ItemId));
            });
        }

        [Fact]
        public void ItemHistoryShowsPriceAndTransferLogs()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var form = new ItemHistory("ZN0001", "手机A", "标准", "P1");
                form.Show();
                var prices = Ui.Get<DataGridView>(form, "dgvPriceLog");
                var transfers = Ui.Get<DataGridView>(form, "dgvInventoryTransferLog");
                // Both grids fill asynchronously; exactly two price rows are expected for ZN0001.
                await Ui.Until(() => prices.Rows.Count == 2 && transfers.Rows.Count > 0, "the logs");
                Assert.Equal(new[] { 12m, 11m }, prices.Rows.Cast<DataGridViewRow>().Select(r => ((Price)r.DataBoundItem).ListPrice));
                var times = transfers.Rows.Cast<DataGridViewRow>().Select(r => ((InventoryTransferLog)r.DataBoundItem).InTime).ToList();
                // Comparing against a descending sort of the same list requires transfer rows
                // ordered newest InTime first.
                Assert.Equal(times.OrderByDescending(t => t), times);
            });
        }

        [Fact]
        public void InventoryAlertRefusesThenSavesForOneOrAllWarehouses()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                // Fills every field, submits and waits for the message. A refused save leaves the
                // dialog open, so one form is reused for each attempt in turn.
                Func<Inventory.InventoryAlertAdd, string, string, string, bool, int, string, Task> save = async (form, lower, upper, days, all, warehouse, message) =>
                {
                    Ui.Type(form, "txtLowerLimit", lower);
                    Ui.Type(form, "txtUpperLimit", upper);
                    Ui.Type(form, "txtDaysLimit", days);
                    Ui.Get<CheckBox>(form, "ckbAllWarehouse").Checked = all;
                    Ui.Get<ComboBox>(form, "comboWarehouse").SelectedIndex = warehouse;
                    Ui.Click(Ui.Get<Button>(form, "btSubmit"));
                    await Ui.Said(message);
                };
                var items = new Inventory.InventoryAlertAdd(new List<string> { "ZN0001", "PJ0001" }, 0);
                items.Show();
                Assert.Equal("共2种商品", Ui.Get<TextBox>(items, "txtItemDesc").Text);
                // Each attempt fixes the previous fault: negative lower limit, upper not above
                // lower (5 and 5), zero days, then warehouse index 0, meaning none chosen.
                await save(items, "-1", "10", "30", false, 1, "预警下限需要为大于或等于零的整数");
                await save(items, "5", "5", "30", false, 1, "预警上限需要为大于预警下限的整数");
                await save(items, "5", "10", "0", false, 1, "入库天数需要为大于零的整数");
                await save(items, "5", "10", "30", false, 0, "请选择仓库");
                // With ckbAllWarehouse ticked, the setting is saved for every warehouse and the
                // dialog closes with OK.
                await save(items, "2", "20", "60", true, 1, "保存成功");
                await Ui.Until(() => items.DialogResult == DialogResult.OK, "the dialog to close");
                // warehouseId=0 is expected to return one alert per warehouse, so the count must
                // equal Resources.WarehouseList and each lower limit must be 2.
                var alerts = await ApiHelper.GetAsync<List<InventoryAlert>>("api/Inventories/GetAlert?itemId=PJ0001&warehouseId=0");
                Assert.Equal(Resources.WarehouseList.Count, alerts.Count);
                Assert.All(alerts, a => Assert.Equal(2, a.LowerLimit));

                // Overwrites only the first warehouse's alert for ZN0001 with lower limit 1; the
                // others keep 2 from the save for all warehouses.
                var one = new Inventory.InventoryAlertAdd("ZN0001", "手机A", 1);
                one.Show();
                await save(one, "1", "10", "30", false, 1, "保存成功");

                // Each warehouse reads back its own setting.
                var check = new Inventory.InventoryAlertAdd("ZN0001", "手机A", 2);
                check.Show();
                var lowerLimit = Ui.Get<TextBox>(check, "txtLowerLimit");
                // The setting loads asynchronously, and again after the warehouse changes, hence
                // the waits.
                await Ui.Until(() => lowerLimit.Text == "2", "the setting of the second warehouse");
                Ui.Get<ComboBox>(check, "comboWarehouse").SelectedIndex = 1;
                await Ui.Until(() => lowerLimit.Text == "1", "the setting of the first warehouse");
            });
        }

        [Fact]
        public void QuantityAndPriceDialogRefusesBadInput()
        {
            Ui.Run(async () =>
            {
                var form = new GetQuantityAndPrice("ZN0001", "手机A", "主仓", Serial, 5, 6.5m, EnumHelper.FunctionModule.InventoryAdd);
                form.Show();
                // Read-only here, with a serial code passed. Text set from code still reaches the
                // check, so the typed zero is refused.
                Assert.True(Ui.Get<MyTextBox>(form, "txtQuantity").ReadOnly);
                // The price is shown with two decimals: 6.5 becomes "6.50".
                Assert.Equal("6.50", Ui.Get<MyTextBox>(form, "txtPrice").Text);
                var ok = Ui.Get<Button>(form, "btOK");
                Ui.Type(form, "txtQuantity", "0");
                Ui.Click(ok);
                await Ui.Said("数量必须为大于零的整数");
                Ui.Type(form, "txtQuantity", "1");
                Ui.Type(form, "txtPrice", "-1");
                Ui.Click(ok);
                await Ui.Said("价格必须为大于或等于零的数字");
                Ui.Type(form, "txtPrice", "7");
                Ui.Type(form, "txtMemo", "a'b");
                Ui.Click(ok);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // The memo comes back with the apostrophe removed, "a'b" becoming "ab", and the
                // price is parsed as decimal 7.
                Assert.Equal(new object[] { 1, 7m, "ab" }, new object[] { form.Quantity, form.Price, form.Memo });
            });
        }

        /// <summary>
        /// Drives the stock-in window: GetQuantityAndPrice answers with the next quantity, price
        /// and same-setup choice; ItemEditor, WarehouseMaintain and RelatedPartyMaintain are
        /// handled by the given action.
        /// </summary>
        private class StockIn
        {
            public readonly Inventory.InventoryBatchAdd Form = new Inventory.InventoryBatchAdd();
            /// <summary>
            /// Quantity, price and same-setup choice. Each GetQuantityAndPrice takes one answer,
            /// and Dequeue throws if a dialog opens with the queue empty.
            /// </summary>
            public readonly Queue<Tuple<string, string, bool>> Answers = new Queue<Tuple<string, string, bool>>();
            /// <summary>
            /// Must be set before any other dialog appears: a null action throws when invoked.
            /// </summary>
            public Action<Form> OtherDialog;

            public StockIn()
            {
                // Ui.Run resets OnDialog for every test, so a StockIn has to be built inside the
                // test body.
                Ui.OnDialog = dialog =>
                {
                    var ask = dialog as GetQuantityAndPrice;
                    if (ask == null)
                    {
                        OtherDialog(dialog);
                        return;
                    }
                    var answer = Answers.Dequeue();
                    // A read-only quantity is left as is, so answers for serial-code rows carry an
                    // empty quantity.
                    if (!Ui.Get<MyTextBox>(ask, "txtQuantity").ReadOnly) Ui.Type(ask, "txtQuantity", answer.Item1);
                    Ui.Type(ask, "txtPrice", answer.Item2);
                    ask.EnabledSameSetup = answer.Item3;
                    Ui.Click(Ui.Get<Button>(ask, "btOK"));
                };
            }

            public DataGridView Grid { get { return Ui.Get<DataGridView>(Form, "dgInventoryDetail"); } }

            public string Total { get { return Ui.Get<TextBox>(Form, "txtTotalPrice").Text; } }

            /// <summary>
            /// Clearing first makes a repeated search string still a change of Text. The caller
            /// supplies the condition because a repeat may merge into an existing row rather than
            /// add one.
            /// </summary>
            public async Task Add(string search, Func<bool> added)
            {
                var box = Ui.Get<DelayTextBox>(Form, "txtSearch");
                box.Text = "";
                box.Text = search;
                await Ui.Until(added, "the row of " + search);
            }

            public object Cell(int row, string column)
            {
                // Returns null past the last row so conditions can poll before the row exists.
                return Grid.Rows.Count > row ? Grid.Rows[row].Cells[column].Value : null;
            }

            public void Menu(int row, string item)
            {
                // Right-clicks 2 px inside column 1 of the row so the MouseDown handler targets
                // that row before the menu item's OnClick runs.
                var cell = Grid.GetCellDisplayRectangle(1, row, false);
                Ui.Call(Form, "dgInventoryDetail_MouseDown", Grid, new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0));
                Ui.Call(Grid.ContextMenuStrip.Items[item], "OnClick", EventArgs.Empty);
            }

            public async Task Submit(string message)
            {
                // The confirmation before submitting is answered OK.
                Ui.Answer = DialogResult.OK;
                Ui.Click(Ui.Get<Button>(Form, "btnSubmit"));
                await Ui.Said(message);
            }
        }

        [Fact]
        public void StockInMergesRowsAndSubmitsWithSerialCodes()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var stock = new StockIn();
                stock.Form.Show();
                // Same-setup is on, so the second add of ZN0001 opens no dialog and reuses 2 at 6;
                // the rows merge into quantity 4, totalling 24.
                stock.Answers.Enqueue(Tuple.Create("2", "6", true));
                await stock.Add("ZN0001", () => stock.Grid.Rows.Count == 1);
                await stock.Add("ZN0001", () => 4.Equals(stock.Cell(0, "columnQuantity")));
                Assert.Equal(1, stock.Grid.Rows.Count);
                Assert.Equal("24.00元 （贰拾肆元整）", stock.Total);

                // The remembered quantity doesn't apply to a serial code, nor does an edited one.
                await stock.Add(SecondSerial, () => stock.Grid.Rows.Count == 2);
                // The remembered setup still supplies price 6 without a dialog, but the serial row
                // gets quantity 1.
                Assert.Equal(1, stock.Cell(1, "columnQuantity"));
                stock.Grid.Rows[1].Cells["columnQuantity"].Value = "3";
                // The edit to 3 is refused and reverted: the total stays 24 + 6 = 30.
                Ui.Call(stock.Form, "dgInventoryDetail_CellEndEdit", stock.Grid, new DataGridViewCellEventArgs(stock.Grid.Columns["columnQuantity"].Index, 1));
                await Ui.Said("数量只能为“1”");
                Assert.Equal("30.00元 （叁拾元整）", stock.Total);

                // Deleting the remembered setup makes the next add ask again, hence the queued
                // answer.
                stock.Menu(0, "menuDeleteDetailSetup");
                stock.Answers.Enqueue(Tuple.Create("", "6", false));
                await stock.Add(Serial, () => stock.Grid.Rows.Count == 3);
                Assert.Equal(new object[] { 1, Serial }, new[] { "columnQuantity", "columnIdentityCode" }.Select(c => stock.Grid.Rows[2].Cells[c].Value));
                // Total count is 4 + 1 + 1 = 6.
                Assert.Equal("6", Ui.Get<TextBox>(stock.Form, "txtTotalCount").Text);

                await stock.Submit("添加成功");
                // The summary shows 24 + 6 + 6 = 36.
                Assert.Contains(Ui.Messages, m => m.Contains("入库总额\t：36.00元 （叁拾陆元整）"));
                await Ui.Until(() => stock.Grid.Rows.Count == 0, "the page cleared");
                // Both serial codes at one price make one record, apart from the plain row's.
                var logs = await ApiHelper.GetAsync<List<InventoryTransferLog>>("api/Inventories/TransferLog?itemId=ZN0001");
                Assert.Contains(logs, l => l.Identities == SecondSerial + "," + Serial && l.TransferCount == 2);
                Assert.Contains(logs, l => l.Identities == "" && l.TransferCount == 4);

                // The same serial code again is skipped by the server and its row stays; the
                // other row is inserted and leaves the page.
                stock.Answers.Enqueue(Tuple.Create("1", "5", false));
                // Same-setup is off from here on, so every add needs its own queued answer.
                await stock.Add("PJ0001", () => stock.Grid.Rows.Count == 1);
                stock.Answers.Enqueue(Tuple.Create("", "6", false));
                await stock.Add(Serial, () => stock.Grid.Rows.Count == 2);
                // The server reports the serial code already stored; the message names it.
                await stock.Submit("下面串号已存在");
                Assert.Contains(Ui.Messages, m => m.Contains(Serial));
                await Ui.Until(() => stock.Grid.Rows.Count == 1, "the inserted row removed");
                Assert.Equal(Serial, stock.Cell(0, "columnIdentityCode"));

                // Two rows with one serial code stop the submit before anything is sent.
                stock.Answers.Enqueue(Tuple.Create("", "6", false));
                await stock.Add(Serial, () => stock.Grid.Rows.Count == 2);
                await stock.Submit("存在重复的串码");
                // Both rows remain because nothing was sent.
                Assert.Equal(2, stock.Grid.Rows.Count);

                // Kept before the delete, because the grid's menu is expected to be disposed once
                // the row is removed.
                var menu = stock.Grid.ContextMenuStrip;
                stock.Menu(1, "menuDeleteDetail");
                Assert.Equal(1, stock.Grid.Rows.Count);
                Assert.True(menu.IsDisposed);

                // Closed before it focuses its search box, the window ends quietly.
                var closed = new Inventory.InventoryBatchAdd();
                closed.Show();
                closed.Close();
                // Outlasts the delayed focus, so any error from it lands inside this test.
                await Task.Delay(300);
            });
        }

        [Fact]
        public void StockInTotalsReadInChineseCapitals()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var stock = new StockIn();
                stock.Form.Show();
                // One unit at 1005 makes the total equal the price; each edit below keeps quantity
                // 1.
                stock.Answers.Enqueue(Tuple.Create("1", "1005", false));
                await stock.Add("PJ0001", () => stock.Grid.Rows.Count == 1);
                Assert.Equal("1005.00元 （壹仟零伍元整）", stock.Total);
                // Cover zeros inside the number, jiao and fen, fen alone, and zero.
                var totals = new Dictionary<string, string>
                {
                    { "1234.56", "1234.56元 （壹仟贰佰叁拾肆元伍角陆分）" },
                    { "100010.5", "100010.50元 （壹拾万零壹拾元伍角）" },
                    { "0.05", "0.05元 （伍分）" },
                    { "0", "0.00元 （零元整）" }
                };
                foreach (var price in totals)
                {
                    // A string is written, then the end-edit handler is called to recompute the
                    // total, as after a user edit.
                    stock.Grid.Rows[0].Cells["ColumnPrice"].Value = price.Key;
                    Ui.Call(stock.Form, "dgInventoryDetail_CellEndEdit", stock.Grid, new DataGridViewCellEventArgs(stock.Grid.Columns["ColumnPrice"].Index, 0));
                    Assert.Equal(price.Value, stock.Total);
                }
            });
        }

        [Fact]
        public void StockInAddsMissingItemsWarehousesAndSuppliers()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var warehouses = Resources.WarehouseList;
                // An empty list makes the window prompt for a warehouse first and open
                // WarehouseMaintain. The finally block reloads the list from the server.
                Resources.WarehouseList = new List<Warehouse>();
                try
                {
                    var stock = new StockIn();
                    // Runs as an async void action: each await hands the UI loop back, so the
                    // timer can answer the message boxes these steps raise.
                    stock.OtherDialog = async dialog =>
                    {
                        if (dialog is Setup.WarehouseMaintain)
                        {
                            Ui.Click(Ui.Get<Button>(dialog, "btAdd"));
                            await Ui.Said("仓库名称不能为空");
                            Ui.Type(dialog, "txtWarehouseName", "三号仓");
                            Ui.Click(Ui.Get<Button>(dialog, "btAdd"));
                            await Ui.Said("添加成功");
                            // The stock-in window binds its combo only after the list has grown by
                            // the new warehouse.
                            await Ui.Until(() => Resources.WarehouseList.Count == warehouses.Count + 1, "the new warehouse");
                            dialog.Close();
                        }
                        else if (dialog is ItemEditor)
                        {
                            // Opened because NEWCODE1 matches no item and the add-item question
                            // gets the default Yes; the barcode arrives pre-filled.
                            Assert.Equal("NEWCODE1", ((ItemEditor)dialog).Barcode);
                            var save = Ui.Get<Button>(dialog, "btSave");
                            Ui.Click(save);
                            await Ui.Said("商品名称不能为空");
                            Ui.Type(dialog, "txtItemName", "数据线");
                            Ui.Type(dialog, "txtListPrice", "十元");
                            Ui.Click(save);
                            await Ui.Said("价格必须为数字");
                            Ui.Type(dialog, "txtListPrice", "15");
                            // A category has to be chosen before the save can go through.
                            Ui.Get<ComboBox>(dialog, "comboCategory").SelectedValue = 3;
                            Ui.Click(save);
                        }
                    };
                    stock.Form.Show();
                    await Ui.Said("请先添加仓库");
                    await Ui.Until(() => Ui.Get<ComboBox>(stock.Form, "comboWarehouse").Items.Count == warehouses.Count + 1, "the warehouses bound");

                    stock.Answers.Enqueue(Tuple.Create("3", "8", false));
                    // After the new item is saved, its row is added with the queued 3 at 8.
                    await stock.Add("NEWCODE1", () => stock.Grid.Rows.Count == 1);
                    Assert.Contains(Ui.Messages, m => m.Contains("未找到相关商品，是否添加？"));
                    // The new item gets the next id, PJ0002.
                    Assert.Equal("PJ0002", stock.Grid.Rows[0].Cells["columnItemId"].Value);

                    var suppliers = new Setup.RelatedPartyMaintain();
                    suppliers.Show();
                    Ui.Type(suppliers, "txtRelatedPartyName", "广州配件厂");
                    Ui.Click(Ui.Get<Button>(suppliers, "btAdd"));
                    await Ui.Said("添加成功");
                    var grid = Ui.Get<DataGridView>(suppliers, "dataGridView1");
                    // Two rows are expected once the supplier is added.
                    await Ui.Until(() => grid.Rows.Count == 2, "the new supplier");

                    var stockList = new Inventory.InventoryMaintain();
                    stockList.Show();
                    var records = Ui.Get<DataGridView>(stockList, "dataGridView1");
                    await Ui.Until(() => records.Rows.Count > 0, "the stock records");
                    Assert.Equal("主仓", ((Models.Inventory)records.Rows[0].DataBoundItem).WarehouseName);
                }
                finally
                {
                    // Restores the warehouse list replaced above, even after a failure.
                    await Resources.LoadWarehouseList();
                }
            });
        }
    }
}

/*
 * Builds a stock-in order on screen from searched items and posts it to the server as a list of
 * inventory records. After the search box's delay, an item lookup fills the left list. A
 * double-click, or a lookup with exactly one hit, adds a grid row whose quantity, price and memo
 * come from a prompt dialog or from the per-item setup remembered in DictOrderDetailSetup. Every
 * change to the rows or to their quantity and price ends in CalcTotal, which refreshes the two
 * read-only totals. Submitting folds serial-coded rows of the same item and unit cost into one
 * record, then either clears the page or keeps only the rows whose serial codes the server reports
 * as skipped.
 */
using MiniERP.App_Helper;
using MiniERP.Controls;
using MiniERP.Forms;
using MiniERP.Item;
using MiniERP.Models;
using MiniERP.Setup;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MiniERP.Inventory
{
    public partial class InventoryBatchAdd : FormBase
    {
        /// <summary>
        /// Remembered quantity, price and memo per item, keyed by ItemId. Entries are added only
        /// when the prompt dialog closes with EnabledSameSetup still set. DeleteDetailSetup removes
        /// single entries and InitPageData empties the whole map.
        /// </summary>
        private Dictionary<string, OrderDetailSetup> DictOrderDetailSetup = new Dictionary<string, OrderDetailSetup>();

        public InventoryBatchAdd()
        {
            InitializeComponent();
            // The delayed-change event is wired here and not in InitializeComponent, so it can
            // only be attached once txtSearch has been created by that call.
            txtSearch.OnDelayTextChanged += new DelayTextBox.DelayTextChangedHandle(txtSearch_OnDelayTextChanged);
        }

        private void InventoryBatchAdd_Load(object sender, EventArgs e)
        {
            // Warehouses come from the Resources list synchronously, while suppliers are fetched
            // by an async void call. Load therefore carries on, and moves focus to the search box,
            // before the supplier combo is filled.
            BindWarehouse();
            BindRelatedParty();
            comboInventoryType.BindConfigValue(MiniERP.App_Helper.Config.Instance.InventoryTypeList, true, string.Empty);
            OnSearchFocus();
        }

        private DialogResult AddWarehouse()
        {
            // Callers ignore the returned result and re-read the list whatever the user did in the
            // dialog.
            return new MiniERP.Setup.WarehouseMaintain { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }

        private DialogResult AddRelatedParty()
        {
            return new MiniERP.Setup.RelatedPartyMaintain { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }

        /// <summary>
        /// While the cached list is null or empty, this opens the warehouse maintenance dialog and
        /// calls itself again. The prompt repeats until Resources.WarehouseList yields at least one
        /// entry.
        /// </summary>
        private void BindWarehouse()
        {
            try
            {
                List<Warehouse> list = Resources.WarehouseList;
                if (list == null || list.Count == 0)
                {
                    AppUtility.MessageBoxInformation("请先添加仓库！");
                    AddWarehouse();
                    BindWarehouse();
                }
                else
                {
                    comboWarehouse.DataSource = list;
                    comboWarehouse.DisplayMember = "WarehouseName";
                    // ValueMember makes SelectedValue the WarehouseId, which btSubmit_Click
                    // converts to an int for every record it builds.
                    comboWarehouse.ValueMember = "WarehouseId";
                }
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
        }

        /// <summary>
        /// Same retry pattern as BindWarehouse, but against the server list. The recursive call is
        /// not awaited, so each retry runs as a separate fire-and-forget operation, and exceptions
        /// are shown by its own catch.
        /// </summary>
        private async void BindRelatedParty()
        {
            try
            {
                List<RelatedParty> relatedPartyList = await ApiHelper.GetAsync<List<RelatedParty>>("api/RelatedParties/Get", false);
                if (relatedPartyList == null || relatedPartyList.Count == 0)
                {
                    AppUtility.MessageBoxInformation("请先添加供应商！");
                    AddRelatedParty();
                    BindRelatedParty();
                }
                else
                {
                    comboRelatedParty.DataSource = relatedPartyList;
                    comboRelatedParty.DisplayMember = "ShortName";
                    // SelectedValue becomes RelatedPartyId, which btSubmit_Click reads with
                    // Convert.ToInt32.
                    comboRelatedParty.ValueMember = "RelatedPartyId";
                }
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
        }

        private async void txtSearch_OnDelayTextChanged(object sender, DelayTextChangedEventArgs e)
        {
            try
            {
                // The delayed text is URL-escaped before it goes into the query string, and a null
                // text is sent as an empty search.
                List<Models.ItemBase> itemsBase = await ApiHelper.GetAsync<List<Models.ItemBase>>("api/Items/GetItemBase?search=" + Uri.EscapeDataString(e.Text ?? string.Empty), false);
                listItems.Items.Clear();
                if (itemsBase.Count == 0)
                {
                    if (MessageBox.Show("未找到相关商品，是否添加？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // A 15-character search text gives its first 8 characters as the barcode,
                        // e.g. "123456789012345" gives "12345678". Longer than 5 characters gives
                        // the whole text, e.g. "ABC123". Anything shorter, such as "ABC12", leaves
                        // the barcode empty.
                        string barcode = this.txtSearch.Text.Trim().Length == 15 ? this.txtSearch.Text.Trim().Substring(0, 8) : (this.txtSearch.Text.Trim().Length > 5 ? this.txtSearch.Text.Trim() : string.Empty);
                        ItemEditor ItemEditor = new ItemEditor { StartPosition = FormStartPosition.CenterParent, Barcode = barcode };
                        if (ItemEditor.ShowDialog() == DialogResult.OK)
                        {
                            // After the new item is saved, the same lookup runs again with the
                            // unchanged event text, so the new item can be listed and, as the only
                            // hit, added at once.
                            this.txtSearch_OnDelayTextChanged(sender, e);
                        }
                    }
                    return;
                }
                foreach (ItemBase item in itemsBase)
                {
                    ListViewItem lvitem = new ListViewItem();
                    // Tag carries the whole ItemBase, which listItems_MouseDoubleClick reads back
                    // to build the grid row.
                    lvitem.Tag = item;
                    lvitem.Name = item.InventoryId.ToString();
                    lvitem.Text = item.ItemId;
                    lvitem.SubItems.Add(item.ItemDescription);
                    lvitem.SubItems.Add(item.Unit);
                    listItems.Items.Add(lvitem);
                }
                if (itemsBase.Count == 1)
                {
                    this.listItems.Items[0].Selected = true;
                    // A single hit is added without a click. The handler is called directly with
                    // null arguments, which is possible because it reads only the list's
                    // selection.
                    listItems_MouseDoubleClick(null, null);
                }
            }
            catch (Exception ex1)
            {
                AppUtility.MessageBoxError(ex1);
            }
        }

        /// <summary>
        /// Adds the selected list item to the grid, either as a new row or by merging it into a
        /// matching row, and then refreshes the totals and focus.
        /// </summary>
        private void listItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listItems.SelectedItems.Count == 0)
            {
                return;
            }

            try
            {
                ListViewItem lvitem = listItems.SelectedItems[0];
                ItemBase itemBase = lvitem.Tag as ItemBase;
                if (itemBase == null)
                {
                    AppUtility.MessageBoxInformation("加载数据出错，请重新尝试！");
                    return;
                }

                // The new row's number is one more than the current row count, e.g. 3 rows give 4.
                // Existing rows are not renumbered.
                int index = dgInventoryDetail.Rows.Count + 1;
                // A 15-character search text is taken as the serial code, the same length rule
                // that turns into an 8-character barcode when nothing is found.
                string identityCode = this.txtSearch.Text.Trim().Length == 15 ? this.txtSearch.Text.Trim() : string.Empty;
                int quantity;
                decimal price;
                string memo;
                OrderDetailSetup orderDetailSetup;
                // A remembered setup is reused silently, so the same quantity, price and memo
                // apply to each later add of this item; a serial-coded row still gets quantity 1.
                if (DictOrderDetailSetup.TryGetValue(itemBase.ItemId, out orderDetailSetup))
                {
                    quantity = string.IsNullOrWhiteSpace(identityCode) ? orderDetailSetup.Quantity : 1;
                    price = orderDetailSetup.Price;
                    memo = orderDetailSetup.Memo;
                }
                else
                {
                    // 获取待入库的数量和价格
                    GetQuantityAndPrice getQuantityAndPrice = new GetQuantityAndPrice(itemBase.ItemId, itemBase.ItemDescription, comboWarehouse.Text, identityCode, itemBase.AvailableQty, 0, EnumHelper.FunctionModule.InventoryAdd) { StartPosition = FormStartPosition.CenterParent, EnabledSameSetup = true };
                    // Cancelling the dialog adds nothing. This return also skips the refocus at
                    // the end of the method.
                    if (getQuantityAndPrice.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    if (getQuantityAndPrice.EnabledSameSetup)
                    {
                        // Add cannot hit an existing key here, because the TryGetValue above just
                        // missed. The stored quantity is the dialog's value even when this add
                        // carries a serial code.
                        DictOrderDetailSetup.Add(itemBase.ItemId, new OrderDetailSetup { Quantity = getQuantityAndPrice.Quantity, Price = getQuantityAndPrice.Price, Memo = getQuantityAndPrice.Memo });
                    }
                    quantity = getQuantityAndPrice.Quantity;
                    price = getQuantityAndPrice.Price;
                    memo = getQuantityAndPrice.Memo;
                }
                bool isToAdd = true;
                // Only rows without a serial code are merged. A serial-coded add always becomes
                // its own row.
                if (string.IsNullOrWhiteSpace(identityCode))
                {
                    //如果不是按串码入库，验证之前是否已经添加过
                    foreach (DataGridViewRow r in this.dgInventoryDetail.Rows)
                    {
                        // A row matches on the same item, the same unit price and an empty serial
                        // code. Adding 3 at 2.00 to a row holding 5 at 2.00 gives 8, with a total
                        // of 16. The same item at another price gets a new row.
                        if (r.Cells["ColumnItemId"].Value.ToString() == itemBase.ItemId
                            && decimal.Parse(r.Cells["ColumnPrice"].Value.ToString()) == price
                            && string.IsNullOrWhiteSpace(r.Cells["columnIdentityCode"].Value.ToStringOrEmpty()))
                        {
                            isToAdd = false;
                            int newQuantity = int.Parse(r.Cells["columnQuantity"].Value.ToString()) + quantity;
                            r.Cells["columnQuantity"].Value = newQuantity;
                            // The merged total is stored as a decimal, while new rows hold "0.00"
                            // strings. CalcTotal converts through ToString, so it accepts both
                            // forms.
                            r.Cells["ColumnTotalPrice"].Value = newQuantity * price;
                            break;
                        }
                    }
                }

                if (isToAdd)
                {
                    DataGridViewRow row = CreateDataGridViewRow(index, itemBase, quantity, price, identityCode, memo);
                    dgInventoryDetail.Rows.Add(row);
                }
                CalcTotal();
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
            // Runs after both a successful add and a shown error, so the next scan or typed text
            // goes straight to the search box.
            OnSearchFocus();
        }

        /// <summary>
        /// Builds a detached row with one cloned template cell per grid column, in column order.
        /// The cells are then filled by position 0 to 8, which must follow the column order in
        /// InitializeComponent. Price and total are stored as "0.00" text, e.g. 3 at 2.5 gives
        /// "2.50" and "7.50". Tag holds the ItemId.
        /// </summary>
        private DataGridViewRow CreateDataGridViewRow(int index, ItemBase itemBase, int quantity, decimal price, string identityCode, string memo)
        {
            DataGridViewRow row = new DataGridViewRow();
            row.Tag = itemBase.ItemId;
            foreach (DataGridViewColumn column in this.dgInventoryDetail.Columns)
            {
                row.Cells.Add((DataGridViewCell)column.CellTemplate.Clone());
            }
            row.Cells[0].Value = index;
            row.Cells[1].Value = itemBase.ItemId;
            row.Cells[2].Value = itemBase.ItemDescription;
            row.Cells[3].Value = quantity;
            row.Cells[4].Value = itemBase.Unit;
            row.Cells[5].Value = price.ToString("0.00");
            row.Cells[6].Value = (quantity * price).ToString("0.00");
            row.Cells[7].Value = identityCode;
            row.Cells[8].Value = memo;
            return row;
        }

        /// <summary>
        /// 文本框获取焦点
        /// </summary>
        private void OnSearchFocus()
        {
            // Focus is set on a background thread after about 100 ms and marshalled back with
            // Invoke, so it takes effect after the calling handler has returned. IsBackground
            // keeps this thread from holding the process open.
            new Thread(new ThreadStart(() =>
            {
                Thread.Sleep(100);
                try
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.txtSearch.Focus();
                        this.txtSearch.SelectAll();
                    }));
                }
                catch (Exception) when (this.IsDisposed || !this.IsHandleCreated)
                {
                    // The form was closed during the delay, so there is nothing left to focus.
                }
            })) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Sums the total and quantity cells of every row, e.g. row totals "7.50" and 16 give
        /// 23.50. An empty grid gives 0 and "0.00". The amount text is followed by the result of
        /// ChineseSpecial.RMB.Convert for the same sum.
        /// </summary>
        private void CalcTotal()
        {
            decimal price = 0;
            int quantity = 0;
            foreach (DataGridViewRow row in this.dgInventoryDetail.Rows)
            {
                price += Convert.ToDecimal(row.Cells["ColumnTotalPrice"].Value.ToString());
                quantity += Convert.ToInt32(row.Cells["columnQuantity"].Value.ToString());
            }
            this.txtTotalCount.Text = quantity.ToString();
            this.txtTotalPrice.Text = price.ToString("0.00") + "元 （" + ChineseSpecial.RMB.Convert(price) + "）";
        }

        /// <summary>
        /// Rebuilds the context menu on each right-click. On a cell, the clicked row becomes the
        /// only selected row, so both menu actions, which work on SelectedRows, act on it. Off the
        /// cells, the menu is set to null and nothing appears.
        /// </summary>
        private void dgInventoryDetail_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) { return; }
            DataGridView.HitTestInfo info = this.dgInventoryDetail.HitTest(e.X, e.Y);
            // The menu of the previous right-click is released before it is replaced.
            this.dgInventoryDetail.ContextMenuStrip?.Dispose();
            if (info.Type == DataGridViewHitTestType.Cell)
            {
                this.dgInventoryDetail.CurrentRow.Selected = false;
                this.dgInventoryDetail.Rows[info.RowIndex].Selected = true;
                ContextMenuStrip menu = new ContextMenuStrip();

                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = "移除商品";
                item.Name = "menuDeleteDetail";
                item.Click += new EventHandler(this.DeleteDetail);
                menu.Items.Add(item);

                item = new ToolStripMenuItem();
                item.Text = "清除设置";
                item.Name = "menuDeleteDetailSetup";
                item.Click += new EventHandler(this.DeleteDetailSetup);
                menu.Items.Add(item);

                this.dgInventoryDetail.ContextMenuStrip = menu;
            }
            else
            {
                this.dgInventoryDetail.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Deletes the selected rows. With MultiSelect off this is at most one row. The remaining
        /// rows keep their old numbers, and only the totals are recomputed.
        /// </summary>
        private void DeleteDetail(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dgInventoryDetail.SelectedRows)
            {
                this.dgInventoryDetail.Rows.Remove(row);
            }
            CalcTotal();
        }

        /// <summary>
        /// Forgets the remembered setup of the selected row's item, so that item's next add opens
        /// the prompt again. Rows already in the grid are not changed, and an item with no entry is
        /// skipped by Dictionary.Remove.
        /// </summary>
        private void DeleteDetailSetup(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dgInventoryDetail.SelectedRows)
            {
                DictOrderDetailSetup.Remove(row.Cells["ColumnItemId"].Value.ToString());
            }
        }

        /// <summary>
        /// Validates and confirms the order, turns the grid rows into inventory records, posts them
        /// in one request and applies the server's answer. The finally block restores the button
        /// and focus after every outcome, including the early returns.
        /// </summary>
        private async void btSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgInventoryDetail.Rows.Count == 0)
                {
                    AppUtility.MessageBoxInformation($"请先添加商品到订单列表中！");
                    return;
                }
                string inventoryType = AppUtility.TransactSQLInjection(this.comboInventoryType.Text, 10); //入库类型
                // Date drops the time of day, while InTime below records the moment of submission,
                // one value shared by every record in the batch.
                DateTime inDate = this.dateTimeInDate.Value.Date;
                StringBuilder content = new StringBuilder();
                content.AppendLine("请确认入库信息:");
                content.AppendLine();
                content.AppendLine("供应商\t：" + this.comboRelatedParty.Text);
                content.AppendLine("收货仓库\t：" + this.comboWarehouse.Text);
                content.AppendLine("入库日期\t：" + inDate.ToString("yyyy年MM月dd日"));
                content.AppendLine("入库类型\t：" + inventoryType);
                content.AppendLine("入库总数\t：" + this.txtTotalCount.Text);
                content.AppendLine("入库总额\t：" + this.txtTotalPrice.Text);
                content.AppendLine();
                content.AppendLine("确认正确无误并提交？");
                if (MessageBox.Show(content.ToString(), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
                {
                    return;
                }
                // The button is disabled across the awaited post so that a second click cannot
                // send the batch twice.
                this.btnSubmit.Enabled = false;
                this.btnSubmit.Text = "正在提交";
                //参数设置
                int warehouseId = Convert.ToInt32(this.comboWarehouse.SelectedValue);   //入库的仓库编号
                int relatedPartyId = Convert.ToInt32(this.comboRelatedParty.SelectedValue);
                DateTime inTime = DateTime.Now;
                string inUser = ApiHelper.LoginInfo.UserId;

                var ListInventory = new List<Models.Inventory>();
                foreach (DataGridViewRow r in this.dgInventoryDetail.Rows)
                {
                    //数据初始化
                    var itemId = r.Cells["ColumnItemId"].Value.ToString();
                    var price = decimal.Parse(r.Cells["ColumnPrice"].Value.ToString());
                    int quantity = int.Parse(r.Cells["columnQuantity"].Value.ToString());
                    string identityCode = r.Cells["columnIdentityCode"].Value.ToStringOrEmpty();
                    string memo = AppUtility.TransactSQLInjection(r.Cells["columnMemo"].Value.ToStringOrEmpty(), 255);
                    List<Identity> IdentityList = new List<Identity>();

                    // A serial code is rejected when a record built earlier in this loop for the
                    // same item already holds it. The offending row is selected so it can be found
                    // and removed.
                    if (!string.IsNullOrWhiteSpace(identityCode))   //如果按串码入库，则检查是否已存在
                    {
                        Identity orderDetailIdentity = new Identity { IdentityCode = identityCode, WrapCode = "1" };
                        var inventoryListAdded = ListInventory.Where(x => x.ItemId == itemId).ToList();
                        foreach (Models.Inventory ListInventoryItem in inventoryListAdded)
                        {
                            if (ListInventoryItem.Identities.SingleOrDefault(x => x.IdentityCode == identityCode) != null)
                            {
                                AppUtility.MessageBoxInformation($"存在重复的串码: {identityCode}{Environment.NewLine}请先移除重复串码后再提交订单！");
                                r.Selected = true;
                                this.btnSubmit.Enabled = true;
                                this.btnSubmit.Text = "提交";
                                return;
                            }
                        }
                        //遍历找出之前是否也添加过价格一样的商品
                        // Only a serial-coded record takes the row; rows without a serial code
                        // stay records of their own.
                        Models.Inventory existItemInventory = inventoryListAdded.SingleOrDefault(x => x.UnitCost == price && x.Identities.Count > 0);
                        if (existItemInventory != null)
                        {
                            existItemInventory.InQty = existItemInventory.InQty + quantity;
                            existItemInventory.AvailableQty = existItemInventory.AvailableQty + quantity;
                            existItemInventory.Identities.Add(orderDetailIdentity);
                            continue;
                        }
                        else
                        {
                            IdentityList.Add(orderDetailIdentity);
                        }
                    }

                    // Rows without a serial code each become a record with an empty identity list.
                    // A serial-coded row that found no matching record starts one holding its
                    // single code.
                    Models.Inventory inventory = new Models.Inventory
                    {
                        ItemId = itemId,
                        WarehouseId = warehouseId,
                        RelatedPartyId = relatedPartyId,
                        InventoryType = inventoryType,
                        InDate = inDate,
                        InQty = quantity,
                        AvailableQty = quantity,
                        UnitCost = price,
                        InTime = inTime,
                        InUser = inUser,
                        Memo = memo,
                        Identities = IdentityList
                    };
                    ListInventory.Add(inventory);
                }
                var response = await ApiHelper.PostAsync(ListInventory, "api/Inventories/CreateBatch", false);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The body is read as the list of serial codes the server did not insert.
                    var Skipped = await ApiHelper.GetResponseMessage<List<string>>(response);

                    // The page is cleared only when nothing was skipped. Otherwise only the rows
                    // of the skipped codes stay on screen, since the rest were inserted.
                    if (Skipped.Count == 0)
                    {
                        AppUtility.MessageBoxInformation($"添加成功！");
                        //初始化页面
                        this.InitPageData();
                    }
                    else
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        foreach (var item in Skipped)
                        {
                            stringBuilder.AppendLine(item);
                        }
                        AppUtility.MessageBoxInformation($"下面串号已存在，不能重复插入，其余已插入成功！{Environment.NewLine}{stringBuilder.ToString().TrimEnd(',')}", "提示 - （按 Ctrl + C 可复制）");
                        // The rows are copied to a list first, so rows can be removed from the
                        // grid while iterating. A row stays only when its serial code is in the
                        // skipped list.
                        foreach (var row in this.dgInventoryDetail.Rows.Cast<DataGridViewRow>().ToList())
                        {
                            if (!Skipped.Contains(row.Cells["columnIdentityCode"].Value.ToStringOrEmpty())) this.dgInventoryDetail.Rows.Remove(row);
                        }
                        CalcTotal();
                    }
                }
                else
                {
                    // A status other than 200 is passed whole to ApiHelper.MessageBox, and the
                    // grid is left unchanged for another attempt.
                    ApiHelper.MessageBox(response);
                }
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
            finally
            {
                this.btnSubmit.Enabled = true;
                this.btnSubmit.Text = "提交";
                OnSearchFocus();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clearing also drops every remembered item setup, not just the rows.
            InitPageData();
        }

        /// <summary>
        /// 初始化页面数据
        /// </summary>
        private void InitPageData()
        {
            this.txtSearch.Text = string.Empty;
            this.dgInventoryDetail.Rows.Clear();
            this.listItems.Items.Clear();
            this.DictOrderDetailSetup.Clear();
            this.txtTotalCount.Text = "0";
            // The totals are reset to plain "0" here, not to the formatted text that CalcTotal
            // produces.
            this.txtTotalPrice.Text = "0";
            OnSearchFocus();
        }

        private void btnItemMaintain_Click(object sender, EventArgs e)
        {
            ItemSearch itemMaintain = new ItemSearch { IsDoubleClickClose = true };
            AppUtility.FormShowDialog(itemMaintain, FormStartPosition.CenterParent);
            // SelectedItem stays null when the picker closes without a choice, and the search box
            // is then left unchanged.
            if (itemMaintain.SelectedItem != null)
            {
                txtSearch.Text = itemMaintain.SelectedItem.ItemId;
            }
        }

        private void btnInventoryHistory_Click(object sender, EventArgs e)
        {
            AppUtility.FormShowDialog(new InventoryMaintain(), FormStartPosition.CenterParent);
        }

        private void toolWarehouse_Click(object sender, EventArgs e)
        {
            AppUtility.FormShowDialog(new WarehouseMaintain(), FormStartPosition.CenterParent);
        }

        private void toolRelatedParty_Click(object sender, EventArgs e)
        {
            AppUtility.FormShowDialog(new RelatedPartyMaintain(), FormStartPosition.CenterParent);
        }

        /// <summary>
        /// Only quantity and price edits are handled. A quantity that is not an integer gets error
        /// text and leaves the total unchanged. A valid pair stores the total as an unformatted
        /// decimal, e.g. 4 at 2.5 gives 10.0, and then recomputes the totals.
        /// </summary>
        private void dgInventoryDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int columnQuantityIndex = dgInventoryDetail.Columns["columnQuantity"].Index;
            int columnPriceIndex = dgInventoryDetail.Columns["ColumnPrice"].Index;
            if (e.ColumnIndex == columnQuantityIndex || e.ColumnIndex == columnPriceIndex)
            {
                int quantity;
                if (!int.TryParse(dgInventoryDetail.Rows[e.RowIndex].Cells[columnQuantityIndex].Value.ToString(), out quantity))
                {
                    dgInventoryDetail.Rows[e.RowIndex].Cells[columnQuantityIndex].ErrorText = "数量必须为整数！";
                }
                else
                {
                    if (e.ColumnIndex == columnQuantityIndex)
                    {
                        // Serial-coded rows must have quantity 1, so a larger value is reset to 1,
                        // and the total below is computed from 1.
                        if (quantity > 1 && !string.IsNullOrWhiteSpace(dgInventoryDetail.Rows[e.RowIndex].Cells[dgInventoryDetail.Columns["columnIdentityCode"].Index].Value.ToStringOrEmpty()))
                        {
                            AppUtility.MessageBoxInformation("根据串号入库时，数量只能为“1”，系统已重置为“1”。");
                            dgInventoryDetail.Rows[e.RowIndex].Cells[columnQuantityIndex].Value = 1;
                            quantity = 1;
                        }
                        // The quantity error is cleared only when the quantity column itself was
                        // edited. A price edit leaves an earlier quantity error in place.
                        dgInventoryDetail.Rows[e.RowIndex].Cells[columnQuantityIndex].ErrorText = string.Empty;
                    }
                    decimal unitPrice;
                    if (!decimal.TryParse(dgInventoryDetail.Rows[e.RowIndex].Cells[columnPriceIndex].Value.ToString(), out unitPrice))
                    {
                        dgInventoryDetail.Rows[e.RowIndex].Cells[columnPriceIndex].ErrorText = "价格输入有误！";
                    }
                    else
                    {
                        dgInventoryDetail.Rows[e.RowIndex].Cells[columnPriceIndex].ErrorText = string.Empty;
                        dgInventoryDetail.Rows[e.RowIndex].Cells[dgInventoryDetail.Columns["ColumnTotalPrice"].Index].Value = unitPrice * quantity;
                        CalcTotal();
                    }
                }
            }
        }

        /// <summary>
        /// 商品下单默认设置的备忘
        /// </summary>
        struct OrderDetailSetup
        {
            /// <summary>
            /// 商品编号
            /// </summary>
            public string ItemId { get; set; }
            /// <summary>
            /// 价格
            /// </summary>
            public decimal Price { get; set; }
            /// <summary>
            /// 采购数量
            /// </summary>
            public int Quantity { get; set; }
            /// <summary>
            /// 备忘
            /// </summary>
            public string Memo { get; set; }
        }
    }
}

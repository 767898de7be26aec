/*
 * An item picker with a category tree on the left and a filterable grid on the right. A tree click
 * or the search button requests items for a category, the chosen warehouse and a keyword, and
 * stores them in items. BindItems then applies the stock filter locally, rebinds the grid, and
 * copies the count into StatusText and the host FormBase's status bar. Hosts read the choice
 * through SelectedItem or SelectedItems. When IsDoubleClickClose is set, a row double-click can
 * also close the host dialog.
 */
using MiniERP.App_Helper;
using MiniERP.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MiniERP.Item
{
    /// <summary>
    /// 商品查询控件：左边类别树，右边按仓库、库存和关键字查询的商品列表
    /// </summary>
    public class ItemSearchUC : UserControl
    {
        private SplitContainer splitContainer1;
        private ItemCategoryUC itemCategoryUC1;
        private Panel panelSearch;
        private Label label1;
        private ComboBox comboWarehouse;
        private Label label2;
        private ComboBox comboInventory;
        private Label label3;
        private TextBox txtKey;
        private Button btSearch;
        private DataGridView dataGridView1;
        private DataGridViewCheckBoxColumn ColumnCheck;
        private DataGridViewTextBoxColumn ColumnItemId;
        private DataGridViewTextBoxColumn ColumnItemDescription;
        private DataGridViewTextBoxColumn ColumnUnit;
        private DataGridViewTextBoxColumn ColumnCategoryName;
        private DataGridViewTextBoxColumn ColumnAvailableQty;
        private DataGridViewTextBoxColumn ColumnListPrice;
        private DataGridViewTextBoxColumn ColumnMinPrice;

        // The last search result; the stock filter narrows it without a new request.
        private List<Models.Item> items = new List<Models.Item>();

        public ItemSearchUC()
        {
            InitializeComponent();
            dataGridView1.AutoGenerateColumns = false;
            // Setting the index raises SelectedIndexChanged, so BindItems already runs here on the
            // still empty list.
            comboInventory.SelectedIndex = 0;
            // In the designer UsageMode is DesignTime, so the warehouse lookup runs only in the
            // running application.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                comboWarehouse.DataSource = Resources.GetWarehouseList(true);
                comboWarehouse.DisplayMember = "WarehouseName";
                comboWarehouse.ValueMember = "WarehouseId";
            }
        }

        [DefaultValue(false)]
        public bool IsDoubleClickClose { get; set; }

        [DefaultValue(false)]
        public bool IsShowCheckBoxColumn
        {
            get { return ColumnCheck.Visible; }
            set { ColumnCheck.Visible = value; }
        }

        /// <summary>
        /// 状态栏文字，如“共3种商品”
        /// </summary>
        public string StatusText { get; private set; }

        /// <summary>
        /// 类别树选中的类别，未选中为0
        /// </summary>
        public int SelectedCategory
        {
            // The tree node's Name holds the category id; a node name that is not a number makes
            // Convert.ToInt32 throw.
            get { return itemCategoryUC1.SelectedNode == null ? 0 : Convert.ToInt32(itemCategoryUC1.SelectedNode.Name); }
            // Find searches every level for the id; with no match FirstOrDefault yields null,
            // which clears the selection.
            set { itemCategoryUC1.SelectedNode = itemCategoryUC1.Nodes.Find(value.ToString(), true).FirstOrDefault(); }
        }

        public Models.Item SelectedItem
        {
            get { return dataGridView1.CurrentRow == null ? null : dataGridView1.CurrentRow.DataBoundItem as Models.Item; }
        }

        /// <summary>
        /// 显示勾选列时为勾选的行，否则为选中的行
        /// </summary>
        public List<Models.Item> SelectedItems
        {
            get
            {
                // A never-ticked checkbox cell holds null, which Convert.ToBoolean turns into
                // false, so such rows are left out.
                return dataGridView1.Rows.Cast<DataGridViewRow>()
                    .Where(r => IsShowCheckBoxColumn ? Convert.ToBoolean(r.Cells[ColumnCheck.Index].Value) : r.Selected)
                    .Select(r => r.DataBoundItem as Models.Item).ToList();
            }
        }

        /// <summary>
        /// 库存筛选：全部、有库存、无库存
        /// </summary>
        public string SelectedInventory
        {
            get { return comboInventory.Text; }
            set { comboInventory.SelectedItem = value; }
        }

        public void SetWarehouseSelectedIndex(int index)
        {
            comboWarehouse.SelectedIndex = index;
        }

        public async void Search(int categoryId)
        {
            btSearch.Enabled = false;
            try
            {
                string key = AppUtility.TransactSQLInjection(txtKey.Text, 50);
                // A null SelectedValue is sent as 0. EscapeDataString keeps the keyword inside its
                // parameter, turning "red pen" into "red%20pen".
                string url = string.Format("api/Items/Get?category={0}&warehouseId={1}&key={2}", categoryId, comboWarehouse.SelectedValue ?? 0, Uri.EscapeDataString(key));
                // If the request throws, items keeps the previous result and the grid is left as
                // it was.
                items = await ApiHelper.GetAsync<List<Models.Item>>(url, false);
                BindItems();
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
            finally
            {
                btSearch.Enabled = true;
            }
        }

        private void BindItems()
        {
            // For AvailableQty values 5, 0 and -2, 有库存 keeps only the 5, 无库存 keeps 0 and -2, and
            // 全部 keeps all three.
            var list = items.Where(x => SelectedInventory == "有库存" ? x.AvailableQty > 0
                : SelectedInventory == "无库存" ? x.AvailableQty <= 0 : true).ToList();
            dataGridView1.DataSource = new BindingCollection<Models.Item>(list);
            StatusText = string.Format("共{0}种商品", list.Count);
            // Before the control sits on a FormBase, only StatusText changes.
            var form = FindForm() as FormBase;
            if (form != null)
            {
                form.BaseStatusText = StatusText;
            }
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            Search(SelectedCategory);
        }

        private void itemCategoryUC1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            Search(Convert.ToInt32(e.Node.Name));
        }

        private void comboInventory_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindItems();
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header row, so double-clicking a column header never closes
            // the dialog.
            if (e.RowIndex >= 0 && IsDoubleClickClose && ParentForm != null)
            {
                ParentForm.DialogResult = DialogResult.OK;
                ParentForm.Close();
            }
        }

        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A ticked box counts at once, not only when the cell is left.
            if (dataGridView1.IsCurrentCellDirty)
            {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Panel2 gets the grid before panelSearch. The later control docks first, so the search
        /// bar takes the top and the Fill grid gets the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.itemCategoryUC1 = new ItemCategoryUC();
            this.panelSearch = new Panel();
            this.label1 = new Label();
            this.comboWarehouse = new ComboBox();
            this.label2 = new Label();
            this.comboInventory = new ComboBox();
            this.label3 = new Label();
            this.txtKey = new TextBox();
            this.btSearch = new Button();
            this.dataGridView1 = new DataGridView();
            this.ColumnCheck = new DataGridViewCheckBoxColumn();
            this.ColumnItemId = new DataGridViewTextBoxColumn();
            this.ColumnItemDescription = new DataGridViewTextBoxColumn();
            this.ColumnUnit = new DataGridViewTextBoxColumn();
            this.ColumnCategoryName = new DataGridViewTextBoxColumn();
            this.ColumnAvailableQty = new DataGridViewTextBoxColumn();
            this.ColumnListPrice = new DataGridViewTextBoxColumn();
            this.ColumnMinPrice = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelSearch.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.itemCategoryUC1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.panelSearch);
            this.splitContainer1.Size = new Size(968, 530);
            this.splitContainer1.SplitterDistance = 180;
            // 
            // itemCategoryUC1
            // 
            this.itemCategoryUC1.Dock = DockStyle.Fill;
            this.itemCategoryUC1.Name = "itemCategoryUC1";
            this.itemCategoryUC1.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.itemCategoryUC1_NodeMouseClick);
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.label1);
            this.panelSearch.Controls.Add(this.comboWarehouse);
            this.panelSearch.Controls.Add(this.label2);
            this.panelSearch.Controls.Add(this.comboInventory);
            this.panelSearch.Controls.Add(this.label3);
            this.panelSearch.Controls.Add(this.txtKey);
            this.panelSearch.Controls.Add(this.btSearch);
            this.panelSearch.Dock = DockStyle.Top;
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new Size(784, 34);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 11);
            this.label1.Name = "label1";
            this.label1.Text = "仓库：";
            // 
            // comboWarehouse
            // 
            this.comboWarehouse.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboWarehouse.Location = new Point(48, 7);
            this.comboWarehouse.Name = "comboWarehouse";
            this.comboWarehouse.Size = new Size(100, 20);
            this.comboWarehouse.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(160, 11);
            this.label2.Name = "label2";
            this.label2.Text = "库存：";
            // 
            // comboInventory
            // 
            this.comboInventory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboInventory.Items.AddRange(new object[] { "全部", "有库存", "无库存" });
            this.comboInventory.Location = new Point(202, 7);
            this.comboInventory.Name = "comboInventory";
            this.comboInventory.Size = new Size(80, 20);
            this.comboInventory.TabIndex = 2;
            this.comboInventory.SelectedIndexChanged += new EventHandler(this.comboInventory_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(294, 11);
            this.label3.Name = "label3";
            this.label3.Text = "关键字：";
            // 
            // txtKey
            // 
            this.txtKey.Location = new Point(348, 7);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new Size(160, 21);
            this.txtKey.TabIndex = 3;
            // 
            // btSearch
            // 
            this.btSearch.Location = new Point(520, 6);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new Size(75, 23);
            this.btSearch.TabIndex = 4;
            this.btSearch.Text = "查询";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new EventHandler(this.btSearch_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnCheck,
                this.ColumnItemId,
                this.ColumnItemDescription,
                this.ColumnUnit,
                this.ColumnCategoryName,
                this.ColumnAvailableQty,
                this.ColumnListPrice,
                this.ColumnMinPrice});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            // 
            // ColumnCheck
            // 
            this.ColumnCheck.HeaderText = "选择";
            this.ColumnCheck.Name = "ColumnCheck";
            this.ColumnCheck.Visible = false;
            this.ColumnCheck.Width = 40;
            // 
            // ColumnItemId
            // 
            this.ColumnItemId.DataPropertyName = "ItemId";
            this.ColumnItemId.HeaderText = "编号";
            this.ColumnItemId.Name = "ColumnItemId";
            this.ColumnItemId.ReadOnly = true;
            this.ColumnItemId.Width = 90;
            // 
            // ColumnItemDescription
            // 
            this.ColumnItemDescription.DataPropertyName = "ItemDescription";
            this.ColumnItemDescription.HeaderText = "商品描述";
            this.ColumnItemDescription.Name = "ColumnItemDescription";
            this.ColumnItemDescription.ReadOnly = true;
            this.ColumnItemDescription.Width = 220;
            // 
            // ColumnUnit
            // 
            this.ColumnUnit.DataPropertyName = "Unit";
            this.ColumnUnit.HeaderText = "单位";
            this.ColumnUnit.Name = "ColumnUnit";
            this.ColumnUnit.ReadOnly = true;
            this.ColumnUnit.Width = 50;
            // 
            // ColumnCategoryName
            // 
            this.ColumnCategoryName.DataPropertyName = "CategoryName";
            this.ColumnCategoryName.HeaderText = "类别";
            this.ColumnCategoryName.Name = "ColumnCategoryName";
            this.ColumnCategoryName.ReadOnly = true;
            this.ColumnCategoryName.Width = 90;
            // 
            // ColumnAvailableQty
            // 
            this.ColumnAvailableQty.DataPropertyName = "AvailableQty";
            this.ColumnAvailableQty.HeaderText = "可用库存";
            this.ColumnAvailableQty.Name = "ColumnAvailableQty";
            this.ColumnAvailableQty.ReadOnly = true;
            this.ColumnAvailableQty.Width = 70;
            // 
            // ColumnListPrice
            // 
            this.ColumnListPrice.DataPropertyName = "ListPrice";
            this.ColumnListPrice.HeaderText = "零售价";
            this.ColumnListPrice.Name = "ColumnListPrice";
            this.ColumnListPrice.ReadOnly = true;
            this.ColumnListPrice.Width = 70;
            // 
            // ColumnMinPrice
            // 
            this.ColumnMinPrice.DataPropertyName = "MinPrice";
            this.ColumnMinPrice.HeaderText = "最低价";
            this.ColumnMinPrice.Name = "ColumnMinPrice";
            this.ColumnMinPrice.ReadOnly = true;
            this.ColumnMinPrice.Width = 70;
            // 
            // ItemSearchUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ItemSearchUC";
            this.Size = new Size(968, 530);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

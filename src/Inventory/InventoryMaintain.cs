/*
 * A read-only grid of inventory receipt records, filled once when the form opens. The Load handler
 * fetches the whole list from the API and binds it through a BindingCollection. The grid shows
 * just the twelve columns declared in InitializeComponent, because column auto-generation is
 * switched off in the constructor.
 */
using MiniERP.App_Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiniERP.Inventory
{
    /// <summary>
    /// 入库记录
    /// </summary>
    public class InventoryMaintain : FormBase
    {
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColumnInventoryId;
        private DataGridViewTextBoxColumn ColumnItemId;
        private DataGridViewTextBoxColumn ColumnItemDescription;
        private DataGridViewTextBoxColumn ColumnWarehouseName;
        private DataGridViewTextBoxColumn ColumnRelatedPartyName;
        private DataGridViewTextBoxColumn ColumnInventoryType;
        private DataGridViewTextBoxColumn ColumnInDate;
        private DataGridViewTextBoxColumn ColumnInQty;
        private DataGridViewTextBoxColumn ColumnAvailableQty;
        private DataGridViewTextBoxColumn ColumnUnitCost;
        private DataGridViewTextBoxColumn ColumnInUser;
        private DataGridViewTextBoxColumn ColumnMemo;

        public InventoryMaintain()
        {
            InitializeComponent();
            // Must be false before Load sets DataSource, or the grid adds a column for every
            // public property besides the twelve declared.
            dataGridView1.AutoGenerateColumns = false;
        }

        private async void InventoryMaintain_Load(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the request or the binding ends in the error box, and the
                // grid stays unbound.
                var list = await ApiHelper.GetAsync<List<Models.Inventory>>("api/Inventories/Get", false);
                dataGridView1.DataSource = new BindingCollection<Models.Inventory>(list);
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
        }


        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.ColumnInventoryId = CreateColumn("InventoryId", "编号", 50);
            this.ColumnItemId = CreateColumn("ItemId", "商品编号", 80);
            this.ColumnItemDescription = CreateColumn("ItemDescription", "商品描述", 200);
            this.ColumnWarehouseName = CreateColumn("WarehouseName", "仓库", 80);
            this.ColumnRelatedPartyName = CreateColumn("RelatedPartyName", "供应商", 120);
            this.ColumnInventoryType = CreateColumn("InventoryType", "入库类型", 70);
            this.ColumnInDate = CreateColumn("InDate", "入库日期", 80);
            this.ColumnInQty = CreateColumn("InQty", "入库数量", 60);
            this.ColumnAvailableQty = CreateColumn("AvailableQty", "可用数量", 60);
            this.ColumnUnitCost = CreateColumn("UnitCost", "单价", 60);
            this.ColumnInUser = CreateColumn("InUser", "入库人", 60);
            this.ColumnMemo = CreateColumn("Memo", "备注", 150);
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnInventoryId,
                this.ColumnItemId,
                this.ColumnItemDescription,
                this.ColumnWarehouseName,
                this.ColumnRelatedPartyName,
                this.ColumnInventoryType,
                this.ColumnInDate,
                this.ColumnInQty,
                this.ColumnAvailableQty,
                this.ColumnUnitCost,
                this.ColumnInUser,
                this.ColumnMemo});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // InventoryMaintain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(960, 480);
            this.Controls.Add(this.dataGridView1);
            this.Name = "InventoryMaintain";
            this.Text = "入库记录";
            this.Load += new EventHandler(this.InventoryMaintain_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

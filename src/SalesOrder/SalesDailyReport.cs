/*
 * Daily sales report window that loads the chosen day's orders through OrderHelper, merges them
 * into detail rows, and binds those rows to a read-only grid that shows row numbers and totals for
 * quantity and margin. Load runs the same search as the button, so the picker's initial date is
 * shown as soon as the form opens.
 */
using MiniERP.App_Helper;
using MiniERP.Controls;
using MiniERP.Models;
using MiniERP.SalesOrder.Helper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiniERP.SalesOrder
{
    /// <summary>
    /// 销售日报：所选日期的订单明细，每行一条明细
    /// </summary>
    public class SalesDailyReport : FormBase
    {
        private Panel panelSearch;
        private Label label1;
        private DateTimePicker dateDay;
        private Button btSearch;
        private MiniDataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColumnOrderId;
        private DataGridViewTextBoxColumn ColumnOrderDate;
        private DataGridViewTextBoxColumn ColumnCustomerName;
        private DataGridViewTextBoxColumn ColumnItemId;
        private DataGridViewTextBoxColumn ColumnItemName;
        private DataGridViewTextBoxColumn ColumnQty;
        private DataGridViewTextBoxColumn ColumnUnitPrice;
        private DataGridViewTextBoxColumn ColumnTotalMargin;
        private DataGridViewTextBoxColumn ColumnSellerName;
        private DataGridViewTextBoxColumn ColumnMemo;

        public SalesDailyReport()
        {
            InitializeComponent();
            // Turned off so that the grid shows only the ten columns built in InitializeComponent
            // and adds no column for each bound property.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.ShowRowNumber();
            dataGridView1.ShowSummary(new[] { "ColumnQty", "ColumnTotalMargin" });
        }

        private void SalesDailyReport_Load(object sender, EventArgs e)
        {
            btSearch_Click(null, null);
        }

        private async void btSearch_Click(object sender, EventArgs e)
        {
            btSearch.Enabled = false;
            try
            {
                // Date drops the time of day, so the query runs from that midnight up to the next
                // one; a picker value of 15:30 still covers the whole day.
                var day = dateDay.Value.Date;
                var helper = new OrderHelper();
                var list = helper.MergeOrder(await helper.GetOrder(day, day.AddDays(1), true));
                // The status text counts the merged detail rows, not the orders.
                dataGridView1.DataSource = new BindingCollection<SalesOrderDetailMerge>(list);
                BaseStatusText = string.Format("共{0}条明细", list.Count);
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


        private void InitializeComponent()
        {
            this.panelSearch = new Panel();
            this.label1 = new Label();
            this.dateDay = new DateTimePicker();
            this.btSearch = new Button();
            this.dataGridView1 = new MiniDataGridView();
            this.ColumnOrderId = CreateColumn("OrderId", "订单编号", 100);
            this.ColumnOrderDate = CreateColumn("OrderDate", "日期", 80);
            this.ColumnCustomerName = CreateColumn("CustomerName", "客户", 100);
            this.ColumnItemId = CreateColumn("ItemId", "商品编号", 80);
            this.ColumnItemName = CreateColumn("ItemName", "商品名称", 150);
            this.ColumnQty = CreateColumn("Qty", "数量", 60);
            this.ColumnUnitPrice = CreateColumn("UnitPrice", "单价", 70);
            this.ColumnTotalMargin = CreateColumn("TotalMargin", "毛利", 70);
            this.ColumnSellerName = CreateColumn("SellerName", "业务员", 70);
            this.ColumnMemo = CreateColumn("Memo", "备注", 150);
            this.ColumnOrderDate.DefaultCellStyle.Format = "yyyy-MM-dd";
            this.panelSearch.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.label1);
            this.panelSearch.Controls.Add(this.dateDay);
            this.panelSearch.Controls.Add(this.btSearch);
            this.panelSearch.Dock = DockStyle.Top;
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new Size(960, 36);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "日期：";
            // 
            // dateDay
            // 
            this.dateDay.Format = DateTimePickerFormat.Short;
            this.dateDay.Location = new Point(54, 8);
            this.dateDay.Name = "dateDay";
            this.dateDay.Size = new Size(100, 21);
            this.dateDay.TabIndex = 1;
            // 
            // btSearch
            // 
            this.btSearch.Location = new Point(170, 7);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new Size(75, 23);
            this.btSearch.TabIndex = 2;
            this.btSearch.Text = "查询";
            this.btSearch.Click += new EventHandler(this.btSearch_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnOrderId,
                this.ColumnOrderDate,
                this.ColumnCustomerName,
                this.ColumnItemId,
                this.ColumnItemName,
                this.ColumnQty,
                this.ColumnUnitPrice,
                this.ColumnTotalMargin,
                this.ColumnSellerName,
                this.ColumnMemo});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.TabIndex = 3;
            // 
            // SalesDailyReport
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(960, 520);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panelSearch);
            this.Name = "SalesDailyReport";
            this.Text = "销售日报";
            this.Load += new EventHandler(this.SalesDailyReport_Load);
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

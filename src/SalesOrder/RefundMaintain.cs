/*
 * Shows the sales refunds entered in a chosen date range and the order each one belongs to. The
 * query button loads every refund with its details from the API into the upper grid and fills the
 * totals boxes. Each row's Tag keeps its SalesRefund object. Selecting a row reads that object
 * back to fill the detail grid from its Details, with no new request. Right-clicking a cell offers
 * a delete that calls the API and then runs the query again.
 */
namespace MiniERP.SalesOrder
{
    using Extensions.HttpClientExtensions;
    using MiniControls;
    using MiniERP.App_Helper;
    using MiniERP.Controls;
    using MiniERP.Models;
    using MiniERP.Properties;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class RefundMaintain : FormBase
    {
        /// <summary>
        /// Supplies the begin and end date strings for the query; Load sets its begin date to one
        /// month back.
        /// </summary>
        private MyDateRange myDateRange1;
        private Label label1;
        private Button btSelectOrder;
        private SplitContainer splitBody;
        private SplitContainer splitRefund;
        /// <summary>
        /// Holds one row per refund, with the SalesRefund in the row's Tag; MultiSelect is off, so
        /// SelectedRows holds at most one row.
        /// </summary>
        private DataGridView dgSalesRufund;
        /// <summary>
        /// Rebuilt from the Details of the refund selected in the upper grid each time the
        /// selection changes.
        /// </summary>
        private DataGridView dgSalesRufundDetail;
        private DataGridViewTextBoxColumn columnIndex;
        private DataGridViewTextBoxColumn columnItemId;
        private DataGridViewTextBoxColumn columnItemDescription;
        private DataGridViewTextBoxColumn columnQty;
        private DataGridViewTextBoxColumn columnRefundQty;
        private DataGridViewTextBoxColumn columnUnit;
        private DataGridViewTextBoxColumn columnListPrice;
        private DataGridViewTextBoxColumn columnUnitPrice;
        private DataGridViewTextBoxColumn columnUnitRefund;
        private DataGridViewTextBoxColumn columnAmount;
        private DataGridViewTextBoxColumn columnRefundAmount;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private TextBox txtTotalRefundMargin;
        private Label label10;
        private TextBox txtTotalMargin;
        private Label label8;
        private TextBox txtTotalRefundAmount;
        private Label label6;
        private Label label3;
        private TextBox txtTotalAmount;
        private Label label4;
        private TextBox txtOrderCount;
        private Label label2;
        private Label label5;
        private Label label7;
        private Label label9;
        private Label label11;
        /// <summary>
        /// Hidden at Load when the identity-code option in Config is off.
        /// </summary>
        private DataGridViewTextBoxColumn columnIdentityCode;
        private DataGridViewTextBoxColumn columnMemo;
        private SplitContainer splitMain;
        private DataGridViewTextBoxColumn ColumnOrderId;
        private DataGridViewTextBoxColumn ColumnOrderDate;
        private DataGridViewTextBoxColumn ColumnOrderType;
        private DataGridViewTextBoxColumn ColumnCustomerName;
        private DataGridViewTextBoxColumn ColumnTotalCost;
        private DataGridViewTextBoxColumn ColumnOrderAmount;
        private DataGridViewTextBoxColumn ColumnOrderMargin;
        private DataGridViewTextBoxColumn ColumnRefundDate;
        private DataGridViewTextBoxColumn ColumnRefundCost;
        private DataGridViewTextBoxColumn ColumnTheoryRefund;
        private DataGridViewTextBoxColumn ColumnActualRefund;
        private DataGridViewTextBoxColumn ColumnRefundMargin;
        private DataGridViewTextBoxColumn ColumnRefundMemo;
        private DataGridViewTextBoxColumn ColumnInUserName;
        private DataGridViewTextBoxColumn ColumnInTime;
        private IContainer components = null;

        public RefundMaintain()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Clears both grids, fetches refunds with their details, adds one row per refund and sums
        /// the totals. Any failure, including a refund without a SalesOrder, is shown in an error
        /// box, and the button is turned back on in both cases.
        /// </summary>
        private async void btSelectOrder_Click(object sender, EventArgs e)
        {
            // Turned off while the request is awaited so a second click cannot start a query that
            // overlaps this one.
            this.btSelectOrder.Enabled = false;
            this.dgSalesRufund.Rows.Clear();
            this.dgSalesRufundDetail.Rows.Clear();
            try
            {
                // Counts refund rows, so two refunds of one order count as 2.
                int refundCount = 0;
                decimal totalAmount = 0m;
                decimal totalRefundAmount = 0m;
                decimal totalMargin = 0m;
                decimal totalRefundMargin = 0m;
                var countedOrders = new HashSet<string>();
                // Details are requested now so that selecting a row can fill the detail grid
                // without another call.
                string url = $"api/SalesRefund/Get?begin={this.myDateRange1.BeginDateString}&end={this.myDateRange1.EndDateString}&includeDetail={true}";
                List<SalesRefund> list = await ApiHelper.GetAsync<List<SalesRefund>>(url, false);

                // The row builder writes cells 0 to 14 by index. With no columns, nothing is added
                // and the totals boxes keep their old text.
                if (this.dgSalesRufund.ColumnCount > 0)
                {
                    foreach (SalesRefund refund in list)
                    {
                        DataGridViewRow grdrow = this.CreateSalesRefundRow(refund);
                        this.dgSalesRufund.Rows.Add(grdrow);
                        refundCount++;

                        // Sales and margin totals come from each refund's own order, counted once
                        // even when several refunds point at it. Every refund must carry its
                        // SalesOrder, or the loop throws and the error box is shown.
                        if (countedOrders.Add(refund.SalesOrder.OrderId))
                        {
                            // Example: refunds of 30 and 20 both on one order paid at 100 give a
                            // sales total of 100 and a refund total of 50.
                            totalAmount += refund.SalesOrder.ActualPaid;    //计算销售总金额
                            totalMargin += refund.SalesOrder.TotalMargin;   //计算订单总毛利
                        }
                        totalRefundAmount += refund.ActualRefund;           //计算退货总金额
                        totalRefundMargin += refund.TotalMargin;            //计算退货总毛利
                    }

                    this.txtOrderCount.Text = refundCount.ToString();
                    // Two decimals, so 1234.5 shows as "1234.50".
                    this.txtTotalAmount.Text = totalAmount.ToString("0.00");
                    this.txtTotalRefundAmount.Text = totalRefundAmount.ToString("0.00");
                    this.txtTotalMargin.Text = totalMargin.ToString("0.00");
                    this.txtTotalRefundMargin.Text = totalRefundMargin.ToString("0.00");
                }
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
            this.btSelectOrder.Enabled = true;
        }

        /// <summary>
        /// Builds a detached row by cloning each column's cell template so every cell has its
        /// column's type. The Tag keeps the model for selection and delete. Cell indexes follow the
        /// column order given to AddRange in InitializeComponent, so reordering those columns means
        /// changing these indexes too.
        /// </summary>
        private DataGridViewRow CreateSalesRefundRow(SalesRefund model)
        {
            DataGridViewRow row = new DataGridViewRow();
            row.Tag = model;
            foreach (DataGridViewColumn column in this.dgSalesRufund.Columns)
            {
                row.Cells.Add(column.CellTemplate.Clone() as DataGridViewCell);
            }

            row.Cells[0].Value = model.SalesOrder.OrderId;
            row.Cells[1].Value = model.SalesOrder.OrderDate.ToDate();
            row.Cells[2].Value = model.SalesOrder.OrderType;
            row.Cells[3].Value = model.SalesOrder.CustomerName;
            row.Cells[4].Value = model.SalesOrder.TotalCost;
            row.Cells[5].Value = model.SalesOrder.ActualPaid;
            row.Cells[6].Value = model.SalesOrder.TotalMargin;
            row.Cells[7].Value = model.RefundDate.ToDate();
            row.Cells[8].Value = model.TotalCost;
            row.Cells[9].Value = model.TheoryRefund;
            row.Cells[10].Value = model.ActualRefund;
            row.Cells[11].Value = model.TotalMargin;
            row.Cells[12].Value = model.Memo;
            row.Cells[13].Value = model.InUser;
            row.Cells[14].Value = model.InTime.ToDateTime();
            return row;
        }

        /// <summary>
        /// Acts only when a row is selected; otherwise the detail grid keeps what it showed before.
        /// </summary>
        private void dgSalesRufund_SelectionChanged(object sender, EventArgs e)
        {
            if ((this.dgSalesRufund.SelectedRows != null) && (this.dgSalesRufund.SelectedRows.Count > 0))
            {
                this.dgSalesRufundDetail.Rows.Clear();
                DataGridViewRow selectedRow = this.dgSalesRufund.SelectedRows[0];
                // Numbering starts at 1 for the sequence column.
                int index = 1;
                foreach (SalesRefundDetail detail in (selectedRow.Tag as SalesRefund).Details)
                {
                    this.dgSalesRufundDetail.Rows.Add(this.CreateSalesRefundDetailRow(index, detail));
                    index++;
                }
            }
        }

        /// <summary>
        /// Builds a detail row the same way as the refund row, but without a Tag.
        /// </summary>
        private DataGridViewRow CreateSalesRefundDetailRow(int index, SalesRefundDetail model)
        {
            DataGridViewRow row = new DataGridViewRow();
            foreach (DataGridViewColumn column in this.dgSalesRufundDetail.Columns)
            {
                row.Cells.Add(column.CellTemplate.Clone() as DataGridViewCell);
            }

            row.Cells[0].Value = index;
            row.Cells[1].Value = model.OrderDetail.ItemId;
            row.Cells[2].Value = model.OrderDetail.ItemDescription;
            row.Cells[3].Value = model.OrderDetail.Qty;
            row.Cells[4].Value = model.RefundQty;
            row.Cells[5].Value = model.OrderDetail.Unit;
            row.Cells[6].Value = model.OrderDetail.ListPrice;
            row.Cells[7].Value = model.OrderDetail.UnitPrice;
            row.Cells[8].Value = model.UnitRefund;
            // Purchase amount, e.g. unit price 12.50 times quantity 4 gives 50.00.
            row.Cells[9].Value = model.OrderDetail.UnitPrice * model.OrderDetail.Qty;
            // Refund amount, e.g. refund price 10 times refund quantity 2 gives 20.
            row.Cells[10].Value = model.UnitRefund * model.RefundQty;
            row.Cells[11].Value = model.Memo;
            row.Cells[12].Value = model.OrderDetail.IdentityCode;
            row.Cells[13].Value = model.OrderDetail.Memo;
            return row;
        }

        /// <summary>
        /// Handles right clicks only. A click on a cell moves the selection to that row, so the
        /// delete works on the row under the pointer, and attaches a fresh one-item menu. A click
        /// anywhere else removes the menu, so nothing pops up.
        /// </summary>
        private void dgSalesRufund_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo info = this.dgSalesRufund.HitTest(e.X, e.Y);
                // The menu of the previous right click is released before it is replaced.
                this.dgSalesRufund.ContextMenuStrip?.Dispose();
                if (info.Type == DataGridViewHitTestType.Cell)
                {
                    this.dgSalesRufund.CurrentRow.Selected = false;
                    this.dgSalesRufund.Rows[info.RowIndex].Selected = true;
                    ContextMenuStrip strip = new ContextMenuStrip();
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    item.Text = "删除退货单";
                    item.Name = "menuDeleteRefund";
                    item.Click += new EventHandler(this.DeleteSalesRefund);
                    strip.Items.Add(item);
                    this.dgSalesRufund.ContextMenuStrip = strip;
                }
                else
                {
                    this.dgSalesRufund.ContextMenuStrip = null;
                }
            }
        }

        /// <summary>
        /// Sends the delete request for each selected row, at most one since MultiSelect is off,
        /// and reports success or the error message for each. A failure does not stop the loop. The
        /// query then runs again to rebuild both grids and the totals.
        /// </summary>
        private async void DeleteSalesRefund(object sender, EventArgs e)
        {
            foreach (DataGridViewRow selectedRow in this.dgSalesRufund.SelectedRows)
            {
                int refundId = (selectedRow.Tag as SalesRefund).RefundId;
                try
                {
                    await ApiHelper.GetAsync<string>($"api/SalesRefund/Delete/{refundId}", false);
                    AppUtility.MessageBoxInformation("删除成功！");
                }
                catch (Exception ex)
                {
                    AppUtility.MessageBoxError(ex.Message);
                }
            }
            // Null sender and args are fine because the query handler uses neither.
            this.btSelectOrder_Click(null, null);
        }

        private void RefundMaintain_Load(object sender, EventArgs e)
        {
            this.myDateRange1.EnableForceDate = true;
            // AddMonths clamps the day, so a form opened on the 31st of a month whose previous
            // month has 30 days starts on the 30th.
            this.myDateRange1.BeginDate = DateTime.Today.AddMonths(-1);
            if (!MiniERP.App_Helper.Config.Instance.EnableIdentityCode)
            {
                this.columnIdentityCode.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three nested horizontal splits. splitMain's fixed top panel holds the date
        /// range and query button. splitBody divides the refund area from the detail grid.
        /// splitRefund puts the refund grid above a fixed strip of totals boxes. It also wires the
        /// click, selection, mouse-down and load handlers, and the column order it gives to each
        /// grid fixes the cell indexes used by the row builders.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            DataGridViewCellStyle style6 = new DataGridViewCellStyle();
            DataGridViewCellStyle style7 = new DataGridViewCellStyle();
            DataGridViewCellStyle style8 = new DataGridViewCellStyle();
            DataGridViewCellStyle style9 = new DataGridViewCellStyle();
            DataGridViewCellStyle style10 = new DataGridViewCellStyle();
            DataGridViewCellStyle style12 = new DataGridViewCellStyle();
            this.splitMain = new SplitContainer();
            this.label1 = new Label();
            this.btSelectOrder = new Button();
            this.splitBody = new SplitContainer();
            this.splitRefund = new SplitContainer();
            this.dgSalesRufund = new DataGridView();
            this.dgSalesRufundDetail = new DataGridView();
            this.columnIndex = new DataGridViewTextBoxColumn();
            this.columnItemId = new DataGridViewTextBoxColumn();
            this.columnItemDescription = new DataGridViewTextBoxColumn();
            this.columnQty = new DataGridViewTextBoxColumn();
            this.columnRefundQty = new DataGridViewTextBoxColumn();
            this.columnUnit = new DataGridViewTextBoxColumn();
            this.columnListPrice = new DataGridViewTextBoxColumn();
            this.columnUnitPrice = new DataGridViewTextBoxColumn();
            this.columnUnitRefund = new DataGridViewTextBoxColumn();
            this.columnAmount = new DataGridViewTextBoxColumn();
            this.columnRefundAmount = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.columnIdentityCode = new DataGridViewTextBoxColumn();
            this.columnMemo = new DataGridViewTextBoxColumn();
            this.txtTotalRefundMargin = new TextBox();
            this.label10 = new Label();
            this.txtTotalMargin = new TextBox();
            this.label8 = new Label();
            this.txtTotalRefundAmount = new TextBox();
            this.label6 = new Label();
            this.label3 = new Label();
            this.txtTotalAmount = new TextBox();
            this.label4 = new Label();
            this.txtOrderCount = new TextBox();
            this.label2 = new Label();
            this.label5 = new Label();
            this.label7 = new Label();
            this.label9 = new Label();
            this.label11 = new Label();
            this.ColumnOrderId = new DataGridViewTextBoxColumn();
            this.ColumnOrderDate = new DataGridViewTextBoxColumn();
            this.ColumnOrderType = new DataGridViewTextBoxColumn();
            this.ColumnCustomerName = new DataGridViewTextBoxColumn();
            this.ColumnTotalCost = new DataGridViewTextBoxColumn();
            this.ColumnOrderAmount = new DataGridViewTextBoxColumn();
            this.ColumnOrderMargin = new DataGridViewTextBoxColumn();
            this.ColumnRefundDate = new DataGridViewTextBoxColumn();
            this.ColumnRefundCost = new DataGridViewTextBoxColumn();
            this.ColumnTheoryRefund = new DataGridViewTextBoxColumn();
            this.ColumnActualRefund = new DataGridViewTextBoxColumn();
            this.ColumnRefundMargin = new DataGridViewTextBoxColumn();
            this.ColumnRefundMemo = new DataGridViewTextBoxColumn();
            this.ColumnInUserName = new DataGridViewTextBoxColumn();
            this.ColumnInTime = new DataGridViewTextBoxColumn();
            this.myDateRange1 = new MyDateRange();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            ((ISupportInitialize)this.splitMain).BeginInit();
            this.splitMain.SuspendLayout();
            this.splitBody.Panel1.SuspendLayout();
            this.splitBody.Panel2.SuspendLayout();
            ((ISupportInitialize)this.splitBody).BeginInit();
            this.splitBody.SuspendLayout();
            this.splitRefund.Panel1.SuspendLayout();
            this.splitRefund.Panel2.SuspendLayout();
            ((ISupportInitialize)this.splitRefund).BeginInit();
            this.splitRefund.SuspendLayout();
            ((ISupportInitialize)this.dgSalesRufund).BeginInit();
            ((ISupportInitialize)this.dgSalesRufundDetail).BeginInit();
            base.SuspendLayout();
            this.splitMain.Dock = DockStyle.Fill;
            this.splitMain.FixedPanel = FixedPanel.Panel1;
            this.splitMain.IsSplitterFixed = true;
            this.splitMain.Location = new Point(0, 0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = Orientation.Horizontal;
            this.splitMain.Panel1.Controls.Add(this.btSelectOrder);
            this.splitMain.Panel1.Controls.Add(this.myDateRange1);
            this.splitMain.Panel1.Controls.Add(this.label1);
            this.splitMain.Panel2.Controls.Add(this.splitBody);
            this.splitMain.Size = new Size(0x3b0, 0x217);
            this.splitMain.SplitterDistance = 0x27;
            this.splitMain.SplitterWidth = 1;
            this.splitMain.TabIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x10, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x41, 12);
            this.label1.TabIndex = 0x51;
            this.label1.Text = "退货日期：";
            this.btSelectOrder.Font = new Font("SimSun", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btSelectOrder.Location = new Point(0x10a, 9);
            this.btSelectOrder.Margin = new Padding(0, 2, 0, 0);
            this.btSelectOrder.Name = "btSelectOrder";
            this.btSelectOrder.Size = new Size(0x36, 0x18);
            this.btSelectOrder.TabIndex = 0x52;
            this.btSelectOrder.Text = "查询";
            this.btSelectOrder.UseVisualStyleBackColor = false;
            this.btSelectOrder.Click += new EventHandler(this.btSelectOrder_Click);
            this.splitBody.Dock = DockStyle.Fill;
            this.splitBody.Location = new Point(0, 0);
            this.splitBody.Name = "splitBody";
            this.splitBody.Orientation = Orientation.Horizontal;
            this.splitBody.Panel1.Controls.Add(this.splitRefund);
            this.splitBody.Panel2.Controls.Add(this.dgSalesRufundDetail);
            this.splitBody.Size = new Size(0x3b0, 0x1df);
            this.splitBody.SplitterDistance = 0x10d;
            this.splitBody.SplitterWidth = 1;
            this.splitBody.TabIndex = 0;
            this.splitRefund.Dock = DockStyle.Fill;
            this.splitRefund.FixedPanel = FixedPanel.Panel2;
            this.splitRefund.IsSplitterFixed = true;
            this.splitRefund.Location = new Point(0, 0);
            this.splitRefund.Name = "splitRefund";
            this.splitRefund.Orientation = Orientation.Horizontal;
            this.splitRefund.Panel1.Controls.Add(this.dgSalesRufund);
            this.splitRefund.Panel2.Controls.Add(this.txtTotalRefundMargin);
            this.splitRefund.Panel2.Controls.Add(this.label10);
            this.splitRefund.Panel2.Controls.Add(this.txtTotalMargin);
            this.splitRefund.Panel2.Controls.Add(this.label8);
            this.splitRefund.Panel2.Controls.Add(this.txtTotalRefundAmount);
            this.splitRefund.Panel2.Controls.Add(this.label6);
            this.splitRefund.Panel2.Controls.Add(this.label3);
            this.splitRefund.Panel2.Controls.Add(this.txtTotalAmount);
            this.splitRefund.Panel2.Controls.Add(this.label4);
            this.splitRefund.Panel2.Controls.Add(this.txtOrderCount);
            this.splitRefund.Panel2.Controls.Add(this.label2);
            this.splitRefund.Panel2.Controls.Add(this.label5);
            this.splitRefund.Panel2.Controls.Add(this.label7);
            this.splitRefund.Panel2.Controls.Add(this.label9);
            this.splitRefund.Panel2.Controls.Add(this.label11);
            this.splitRefund.Size = new Size(0x3b0, 0x10d);
            this.splitRefund.SplitterDistance = 0xe9;
            this.splitRefund.SplitterWidth = 1;
            this.splitRefund.TabIndex = 0;
            this.dgSalesRufund.AllowUserToAddRows = false;
            this.dgSalesRufund.AllowUserToDeleteRows = false;
            this.dgSalesRufund.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSalesRufund.Columns.AddRange(new DataGridViewColumn[] { this.ColumnOrderId, this.ColumnOrderDate, this.ColumnOrderType, this.ColumnCustomerName, this.ColumnTotalCost, this.ColumnOrderAmount, this.ColumnOrderMargin, this.ColumnRefundDate, this.ColumnRefundCost, this.ColumnTheoryRefund, this.ColumnActualRefund, this.ColumnRefundMargin, this.ColumnRefundMemo, this.ColumnInUserName, this.ColumnInTime });
            this.dgSalesRufund.Dock = DockStyle.Fill;
            this.dgSalesRufund.Location = new Point(0, 0);
            this.dgSalesRufund.MultiSelect = false;
            this.dgSalesRufund.Name = "dgSalesRufund";
            this.dgSalesRufund.ReadOnly = true;
            this.dgSalesRufund.RowHeadersVisible = false;
            this.dgSalesRufund.RowTemplate.Height = 0x17;
            this.dgSalesRufund.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgSalesRufund.Size = new Size(0x3b0, 0xe9);
            this.dgSalesRufund.TabIndex = 0;
            this.dgSalesRufund.SelectionChanged += new EventHandler(this.dgSalesRufund_SelectionChanged);
            this.dgSalesRufund.MouseDown += new MouseEventHandler(this.dgSalesRufund_MouseDown);
            this.dgSalesRufundDetail.AllowUserToAddRows = false;
            this.dgSalesRufundDetail.AllowUserToDeleteRows = false;
            this.dgSalesRufundDetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSalesRufundDetail.Columns.AddRange(new DataGridViewColumn[] { this.columnIndex, this.columnItemId, this.columnItemDescription, this.columnQty, this.columnRefundQty, this.columnUnit, this.columnListPrice, this.columnUnitPrice, this.columnUnitRefund, this.columnAmount, this.columnRefundAmount, this.dataGridViewTextBoxColumn1, this.columnIdentityCode, this.columnMemo });
            this.dgSalesRufundDetail.Dock = DockStyle.Fill;
            this.dgSalesRufundDetail.Location = new Point(0, 0);
            this.dgSalesRufundDetail.MultiSelect = false;
            this.dgSalesRufundDetail.Name = "dgSalesRufundDetail";
            this.dgSalesRufundDetail.RowHeadersVisible = false;
            this.dgSalesRufundDetail.RowTemplate.Height = 0x17;
            this.dgSalesRufundDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgSalesRufundDetail.Size = new Size(0x3b0, 0xe1);
            this.dgSalesRufundDetail.TabIndex = 0x36;
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.columnIndex.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.columnIndex.DefaultCellStyle = style;
            this.columnIndex.FillWeight = 30f;
            this.columnIndex.HeaderText = "序号";
            this.columnIndex.Name = "columnIndex";
            this.columnIndex.ReadOnly = true;
            this.columnIndex.Width = 0x36;
            this.columnItemId.HeaderText = "编号";
            this.columnItemId.Name = "columnItemId";
            this.columnItemId.ReadOnly = true;
            this.columnItemId.Width = 0x37;
            this.columnItemDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.columnItemDescription.HeaderText = "商品描述";
            this.columnItemDescription.Name = "columnItemDescription";
            this.columnItemDescription.ReadOnly = true;
            this.columnItemDescription.Width = 0x4e;
            style2.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.columnQty.DefaultCellStyle = style2;
            this.columnQty.HeaderText = "购买数量";
            this.columnQty.Name = "columnQty";
            this.columnQty.ReadOnly = true;
            this.columnQty.Width = 80;
            style3.Alignment = DataGridViewContentAlignment.MiddleRight;
            style3.Font = new Font("SimSun", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.columnRefundQty.DefaultCellStyle = style3;
            this.columnRefundQty.HeaderText = "退货数量";
            this.columnRefundQty.Name = "columnRefundQty";
            this.columnRefundQty.Width = 80;
            style4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.columnUnit.DefaultCellStyle = style4;
            this.columnUnit.HeaderText = "单位";
            this.columnUnit.Name = "columnUnit";
            this.columnUnit.ReadOnly = true;
            this.columnUnit.Width = 0x37;
            style5.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.columnListPrice.DefaultCellStyle = style5;
            this.columnListPrice.HeaderText = "原价";
            this.columnListPrice.Name = "columnListPrice";
            this.columnListPrice.ReadOnly = true;
            this.columnListPrice.Width = 60;
            style6.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.columnUnitPrice.DefaultCellStyle = style6;
            this.columnUnitPrice.HeaderText = "购买价";
            this.columnUnitPrice.Name = "columnUnitPrice";
            this.columnUnitPrice.ReadOnly = true;
            this.columnUnitPrice.Width = 70;
            style7.Alignment = DataGridViewContentAlignment.MiddleRight;
            style7.Font = new Font("SimSun", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            style7.NullValue = null;
            this.columnUnitRefund.DefaultCellStyle = style7;
            this.columnUnitRefund.HeaderText = "退货价";
            this.columnUnitRefund.Name = "columnUnitRefund";
            this.columnUnitRefund.Width = 70;
            this.columnAmount.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            style8.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.columnAmount.DefaultCellStyle = style8;
            this.columnAmount.HeaderText = "购买金额";
            this.columnAmount.Name = "columnAmount";
            this.columnAmount.ReadOnly = true;
            this.columnAmount.Width = 0x4e;
            this.columnRefundAmount.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            style9.Alignment = DataGridViewContentAlignment.MiddleRight;
            style9.Font = new Font("SimSun", 9f, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0x86);
            this.columnRefundAmount.DefaultCellStyle = style9;
            this.columnRefundAmount.HeaderText = "退货金额";
            this.columnRefundAmount.Name = "columnRefundAmount";
            this.columnRefundAmount.ReadOnly = true;
            this.columnRefundAmount.Width = 0x4e;
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            style10.Font = new Font("SimSun", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = style10;
            this.dataGridViewTextBoxColumn1.HeaderText = "退货说明";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 0x4e;
            this.columnIdentityCode.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.columnIdentityCode.HeaderText = "串号";
            this.columnIdentityCode.Name = "columnIdentityCode";
            this.columnIdentityCode.ReadOnly = true;
            this.columnIdentityCode.Width = 0x36;
            this.columnMemo.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.columnMemo.HeaderText = "备注";
            this.columnMemo.Name = "columnMemo";
            this.columnMemo.ReadOnly = true;
            this.columnMemo.Width = 0x36;
            this.txtTotalRefundMargin.Location = new Point(0x277, 8);
            this.txtTotalRefundMargin.Name = "txtTotalRefundMargin";
            this.txtTotalRefundMargin.ReadOnly = true;
            this.txtTotalRefundMargin.Size = new Size(60, 0x15);
            this.txtTotalRefundMargin.TabIndex = 0x1c;
            this.txtTotalRefundMargin.TextAlign = HorizontalAlignment.Right;
            this.label10.AutoSize = true;
            this.label10.Location = new Point(0x23c, 12);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x41, 12);
            this.label10.TabIndex = 0x1b;
            this.label10.Text = "退货毛利：";
            this.txtTotalMargin.Location = new Point(0x1f2, 8);
            this.txtTotalMargin.Name = "txtTotalMargin";
            this.txtTotalMargin.ReadOnly = true;
            this.txtTotalMargin.Size = new Size(50, 0x15);
            this.txtTotalMargin.TabIndex = 0x19;
            this.txtTotalMargin.TextAlign = HorizontalAlignment.Right;
            this.label8.AutoSize = true;
            this.label8.Location = new Point(0x1b7, 12);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x41, 12);
            this.label8.TabIndex = 0x18;
            this.label8.Text = "订单毛利：";
            this.txtTotalRefundAmount.Location = new Point(0x15a, 8);
            this.txtTotalRefundAmount.Name = "txtTotalRefundAmount";
            this.txtTotalRefundAmount.ReadOnly = true;
            this.txtTotalRefundAmount.Size = new Size(0x41, 0x15);
            this.txtTotalRefundAmount.TabIndex = 0x16;
            this.txtTotalRefundAmount.TextAlign = HorizontalAlignment.Right;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0x11f, 12);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x41, 12);
            this.label6.TabIndex = 0x15;
            this.label6.Text = "退货总额：";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x107, 12);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x11, 12);
            this.label3.TabIndex = 20;
            this.label3.Text = "元";
            this.txtTotalAmount.Location = new Point(0xc5, 8);
            this.txtTotalAmount.Name = "txtTotalAmount";
            this.txtTotalAmount.ReadOnly = true;
            this.txtTotalAmount.Size = new Size(0x41, 0x15);
            this.txtTotalAmount.TabIndex = 0x13;
            this.txtTotalAmount.TextAlign = HorizontalAlignment.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x8a, 12);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x41, 12);
            this.label4.TabIndex = 0x12;
            this.label4.Text = "销售总额：";
            this.txtOrderCount.Location = new Point(0x45, 8);
            this.txtOrderCount.Name = "txtOrderCount";
            this.txtOrderCount.ReadOnly = true;
            this.txtOrderCount.Size = new Size(0x2d, 0x15);
            this.txtOrderCount.TabIndex = 0x10;
            this.txtOrderCount.TextAlign = HorizontalAlignment.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 12);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x41, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "订单总数：";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0x19c, 12);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x11, 12);
            this.label5.TabIndex = 0x17;
            this.label5.Text = "元";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(0x224, 12);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x11, 12);
            this.label7.TabIndex = 0x1a;
            this.label7.Text = "元";
            this.label9.AutoSize = true;
            this.label9.Location = new Point(0x2b3, 12);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x11, 12);
            this.label9.TabIndex = 0x1d;
            this.label9.Text = "元";
            this.label11.AutoSize = true;
            this.label11.Location = new Point(0x72, 12);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x11, 12);
            this.label11.TabIndex = 0x11;
            this.label11.Text = "单";
            this.ColumnOrderId.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnOrderId.HeaderText = "订单编号";
            this.ColumnOrderId.Name = "ColumnOrderId";
            this.ColumnOrderId.ReadOnly = true;
            this.ColumnOrderId.Width = 0x4e;
            this.ColumnOrderDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            style12.NullValue = null;
            this.ColumnOrderDate.DefaultCellStyle = style12;
            this.ColumnOrderDate.HeaderText = "订单日期";
            this.ColumnOrderDate.Name = "ColumnOrderDate";
            this.ColumnOrderDate.ReadOnly = true;
            this.ColumnOrderDate.Width = 0x4e;
            this.ColumnOrderType.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnOrderType.HeaderText = "订单类型";
            this.ColumnOrderType.Name = "ColumnOrderType";
            this.ColumnOrderType.ReadOnly = true;
            this.ColumnOrderType.Width = 0x4e;
            this.ColumnCustomerName.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnCustomerName.HeaderText = "客户姓名";
            this.ColumnCustomerName.Name = "ColumnCustomerName";
            this.ColumnCustomerName.ReadOnly = true;
            this.ColumnCustomerName.Width = 0x4e;
            this.ColumnTotalCost.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnTotalCost.HeaderText = "订单成本";
            this.ColumnTotalCost.Name = "ColumnTotalCost";
            this.ColumnTotalCost.ReadOnly = true;
            this.ColumnTotalCost.Width = 0x4e;
            this.ColumnOrderAmount.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnOrderAmount.HeaderText = "订单金额";
            this.ColumnOrderAmount.Name = "ColumnOrderAmount";
            this.ColumnOrderAmount.ReadOnly = true;
            this.ColumnOrderAmount.Width = 0x4e;
            this.ColumnOrderMargin.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnOrderMargin.HeaderText = "订单毛利";
            this.ColumnOrderMargin.Name = "ColumnOrderMargin";
            this.ColumnOrderMargin.ReadOnly = true;
            this.ColumnOrderMargin.Width = 0x4e;
            this.ColumnRefundDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnRefundDate.HeaderText = "退货日期";
            this.ColumnRefundDate.Name = "ColumnRefundDate";
            this.ColumnRefundDate.ReadOnly = true;
            this.ColumnRefundDate.Width = 0x4e;
            this.ColumnRefundCost.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnRefundCost.HeaderText = "退货成本";
            this.ColumnRefundCost.Name = "ColumnRefundCost";
            this.ColumnRefundCost.ReadOnly = true;
            this.ColumnRefundCost.Width = 0x4e;
            this.ColumnTheoryRefund.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnTheoryRefund.HeaderText = "应退款";
            this.ColumnTheoryRefund.Name = "ColumnTheoryRefund";
            this.ColumnTheoryRefund.ReadOnly = true;
            this.ColumnTheoryRefund.Width = 0x42;
            this.ColumnActualRefund.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnActualRefund.HeaderText = "实际退款";
            this.ColumnActualRefund.Name = "ColumnActualRefund";
            this.ColumnActualRefund.ReadOnly = true;
            this.ColumnActualRefund.Width = 0x4e;
            this.ColumnRefundMargin.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnRefundMargin.HeaderText = "退货毛利";
            this.ColumnRefundMargin.Name = "ColumnRefundMargin";
            this.ColumnRefundMargin.ReadOnly = true;
            this.ColumnRefundMargin.Width = 0x4e;
            this.ColumnRefundMemo.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnRefundMemo.HeaderText = "退货原因";
            this.ColumnRefundMemo.Name = "ColumnRefundMemo";
            this.ColumnRefundMemo.ReadOnly = true;
            this.ColumnRefundMemo.Width = 0x4e;
            this.ColumnInUserName.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnInUserName.HeaderText = "录入人";
            this.ColumnInUserName.Name = "ColumnInUserName";
            this.ColumnInUserName.ReadOnly = true;
            this.ColumnInUserName.Width = 0x42;
            this.ColumnInTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnInTime.HeaderText = "录入时间";
            this.ColumnInTime.Name = "ColumnInTime";
            this.ColumnInTime.ReadOnly = true;
            this.ColumnInTime.Width = 0x4e;
            this.myDateRange1.BeginDate = null;
            this.myDateRange1.EnableDate = false;
            this.myDateRange1.EndDate = null;
            this.myDateRange1.Location = new Point(0x49, 9);
            this.myDateRange1.Name = "myDateRange1";
            this.myDateRange1.Size = new Size(190, 0x18);
            this.myDateRange1.TabIndex = 80;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x3b0, 0x217);
            base.Controls.Add(this.splitMain);
            base.Name = "RefundMaintain";
            this.Text = "退货维护";
            base.Load += new EventHandler(this.RefundMaintain_Load);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel1.PerformLayout();
            this.splitMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitMain).EndInit();
            this.splitMain.ResumeLayout(false);
            this.splitBody.Panel1.ResumeLayout(false);
            this.splitBody.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitBody).EndInit();
            this.splitBody.ResumeLayout(false);
            this.splitRefund.Panel1.ResumeLayout(false);
            this.splitRefund.Panel2.ResumeLayout(false);
            this.splitRefund.Panel2.PerformLayout();
            ((ISupportInitialize)this.splitRefund).EndInit();
            this.splitRefund.ResumeLayout(false);
            ((ISupportInitialize)this.dgSalesRufund).EndInit();
            ((ISupportInitialize)this.dgSalesRufundDetail).EndInit();
            base.ResumeLayout(false);
        }
    }
}

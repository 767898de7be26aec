/*
 * Shows warehouses in a read-only grid and adds new ones from a small form below it. On load the
 * list is fetched from api/Warehouses/Get and bound to the grid. The Add button checks the name,
 * posts a new Warehouse to api/Warehouses/Create and, on an OK reply, reloads the shared warehouse
 * list in Resources, clears the name box and fetches the grid again.
 */
using MiniERP.App_Helper;
using MiniERP.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace MiniERP.Setup
{
    /// <summary>
    /// 仓库维护：仓库列表和添加仓库
    /// </summary>
    public class WarehouseMaintain : FormBase
    {
        private SplitContainer splitContainer1;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColumnWarehouseId;
        private DataGridViewTextBoxColumn ColumnWarehouseName;
        private DataGridViewTextBoxColumn ColumnDirector;
        private DataGridViewTextBoxColumn ColumnDisplayOrder;
        private DataGridViewTextBoxColumn ColumnMemo;
        private Label label1;
        private TextBox txtWarehouseName;
        private Label label2;
        private TextBox txtDirector;
        private Label label3;
        private Controls.MyTextBox txtDisplayOrder;
        private Label label4;
        private TextBox txtMemo;
        private Button btAdd;

        public WarehouseMaintain()
        {
            InitializeComponent();
            // With column generation off, the grid shows only the five designer columns and adds
            // none per Warehouse property.
            dataGridView1.AutoGenerateColumns = false;
        }

        private void WarehouseMaintain_Load(object sender, EventArgs e)
        {
            BindWarehouse();
        }

        /// <summary>
        /// Being async void, nothing is awaited by callers, so errors must be caught here; after an
        /// add, the grid refresh may finish after btAdd_Click has returned.
        /// </summary>
        private async void BindWarehouse()
        {
            try
            {
                var list = await ApiHelper.GetAsync<List<Warehouse>>("api/Warehouses/Get", false);
                dataGridView1.DataSource = new BindingCollection<Warehouse>(list);
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
        }

        private async void btAdd_Click(object sender, EventArgs e)
        {
            // The emptiness check runs on the value after TransactSQLInjection, so input it
            // reduces to nothing is rejected as well.
            string warehouseName = AppUtility.TransactSQLInjection(txtWarehouseName.Text, 50);
            if (string.IsNullOrEmpty(warehouseName))
            {
                AppUtility.MessageBoxInformation("仓库名称不能为空！");
                txtWarehouseName.Focus();
                return;
            }
            int displayOrder;
            // A failed parse leaves displayOrder at 0, so empty or non-numeric text such as "abc"
            // saves order 0.
            int.TryParse(txtDisplayOrder.Text.Trim(), out displayOrder);
            var warehouse = new Warehouse
            {
                WarehouseName = warehouseName,
                Director = AppUtility.TransactSQLInjection(txtDirector.Text, 50),
                DisplayOrder = displayOrder,
                Memo = AppUtility.TransactSQLInjection(txtMemo.Text, 255),
                LastEditTime = DateTime.Now,
                LastEditUser = ApiHelper.LoginInfo.UserId
            };
            // Disabled during the post so further clicks, or Enter through AcceptButton, cannot
            // send the same warehouse again meanwhile.
            btAdd.Enabled = false;
            try
            {
                var response = await ApiHelper.PostAsync(warehouse, "api/Warehouses/Create");
                ApiHelper.MessageBox(response);
                // On any other status the inputs stay filled for correction; on success only the
                // name is cleared, while director, order and memo keep their values.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The shared list is what the stock-in screen binds its warehouses from.
                    await Resources.LoadWarehouseList();
                    txtWarehouseName.Text = string.Empty;
                    BindWarehouse();
                }
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
            finally
            {
                // Runs after errors too, so a failed post never leaves the button disabled.
                btAdd.Enabled = true;
            }
        }

        /// <summary>
        /// Panel2 is fixed, so resizing the window grows only the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.dataGridView1 = new DataGridView();
            this.ColumnWarehouseId = CreateColumn("WarehouseId", "编号", 60);
            this.ColumnWarehouseName = CreateColumn("WarehouseName", "仓库名称", 120);
            this.ColumnDirector = CreateColumn("Director", "负责人", 100);
            this.ColumnDisplayOrder = CreateColumn("DisplayOrder", "显示顺序", 70);
            this.ColumnMemo = CreateColumn("Memo", "备注", 180);
            this.label1 = new Label();
            this.txtWarehouseName = new TextBox();
            this.label2 = new Label();
            this.txtDirector = new TextBox();
            this.label3 = new Label();
            this.txtDisplayOrder = new Controls.MyTextBox();
            this.label4 = new Label();
            this.txtMemo = new TextBox();
            this.btAdd = new Button();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.txtWarehouseName);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.txtDirector);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this.txtDisplayOrder);
            this.splitContainer1.Panel2.Controls.Add(this.label4);
            this.splitContainer1.Panel2.Controls.Add(this.txtMemo);
            this.splitContainer1.Panel2.Controls.Add(this.btAdd);
            this.splitContainer1.Size = new Size(560, 360);
            this.splitContainer1.SplitterDistance = 250;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnWarehouseId,
                this.ColumnWarehouseName,
                this.ColumnDirector,
                this.ColumnDisplayOrder,
                this.ColumnMemo});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Text = "仓库名称：";
            // 
            // txtWarehouseName
            // 
            this.txtWarehouseName.Location = new Point(78, 14);
            this.txtWarehouseName.Name = "txtWarehouseName";
            this.txtWarehouseName.Size = new Size(160, 21);
            this.txtWarehouseName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(262, 18);
            this.label2.Name = "label2";
            this.label2.Text = "负责人：";
            // 
            // txtDirector
            // 
            this.txtDirector.Location = new Point(318, 14);
            this.txtDirector.Name = "txtDirector";
            this.txtDirector.Size = new Size(100, 21);
            this.txtDirector.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 48);
            this.label3.Name = "label3";
            this.label3.Text = "显示顺序：";
            // 
            // txtDisplayOrder
            // 
            this.txtDisplayOrder.Format = MiniERP.Controls.FormatType.Integer;
            this.txtDisplayOrder.Location = new Point(78, 44);
            this.txtDisplayOrder.Name = "txtDisplayOrder";
            this.txtDisplayOrder.Size = new Size(60, 21);
            this.txtDisplayOrder.TabIndex = 3;
            this.txtDisplayOrder.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(150, 48);
            this.label4.Name = "label4";
            this.label4.Text = "备注：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new Point(194, 44);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new Size(224, 21);
            this.txtMemo.TabIndex = 4;
            // 
            // btAdd
            // 
            this.btAdd.Location = new Point(440, 42);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new Size(75, 23);
            this.btAdd.TabIndex = 5;
            this.btAdd.Text = "添加";
            this.btAdd.Click += new EventHandler(this.btAdd_Click);
            // 
            // WarehouseMaintain
            // 
            this.AcceptButton = this.btAdd;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(560, 360);
            this.Controls.Add(this.splitContainer1);
            this.Name = "WarehouseMaintain";
            this.Text = "仓库维护";
            this.Load += new EventHandler(this.WarehouseMaintain_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

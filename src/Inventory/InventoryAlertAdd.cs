/*
 * Windows Forms dialog that sets stock alert thresholds (age limit in days, lower and upper
 * quantity limits, memo) for one item or a batch of items, in one warehouse or in all of them. A
 * constructor records the item ids and a warehouse id to preselect. On Load, Bind fills the
 * warehouse combo, and BindInventoryAlert prefills the fields from the server; it runs again
 * whenever the selection changes. btSubmit_Click validates the input, builds one InventoryAlert
 * per item and warehouse pair, and posts the whole list in one request.
 */
using MiniERP.App_Helper;
using MiniERP.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiniERP.Inventory
{
    /// <summary>
    /// Callers can check for DialogResult.OK, which is set only after the server answers 200 OK.
    /// </summary>
    public class InventoryAlertAdd : FormBase
    {
        // 构造函数
        public InventoryAlertAdd(string itemId, string itemDescription, int warehouseId)
        {
            // InitializeComponent creates the text boxes, so it has to run before they are filled.
            InitializeComponent();
            this.txtItemId.Text = itemId;
            this.txtItemDesc.Text = itemDescription;

            // A single item is wrapped in a list so that prefill and submit follow the same path
            // as for a batch.
            this.ItemList = new List<string>();
            this.ItemList.Add(itemId);
            this.WarehouseId = warehouseId;
        }

        // 构造函数
        public InventoryAlertAdd(List<string> items, int warehouseId)
        {
            InitializeComponent();
            // With no items, a message is shown and the constructor returns before ItemList and
            // WarehouseId are assigned.
            if (items == null || items.Count == 0)
            {
                AppUtility.MessageBoxInformation("至少需要选择一个设置的商品。");
                this.Close();
                return;
            }
            // For items ["A01","B02","C03"], this shows "A01...C03", and the description shows
            // "共3种商品". A single-item list shows "A01...A01".
            this.txtItemId.Text = $"{items[0]}...{items[items.Count - 1]}";
            this.txtItemDesc.Text = $"共{items.Count}种商品";

            // This keeps a reference to the caller's list rather than a copy.
            this.ItemList = items;
            this.WarehouseId = warehouseId;
        }

        // 加载事件
        private void InventoryAlertAdd_Load(object sender, EventArgs e)
        {
            Bind();
        }

        // 获取仓库Id
        private int WarehouseId { get; set; }

        // 获取商品编号集合
        private List<string> ItemList { get; set; }

        // 绑定库存预警
        private async void BindInventoryAlert()
        {
            // Only the first item's existing setting in the selected warehouse is loaded, so with
            // several items the fields show that item's values.
            var list = await ApiHelper.GetAsync<List<InventoryAlert>>($"api/Inventories/GetAlert?itemId={this.ItemList[0]}&warehouseId={(this.comboWarehouse.SelectedItem as Warehouse)?.WarehouseId ?? 0}", false);
            // If no setting exists for this warehouse, the fields keep whatever they already hold.
            if (list.Count > 0)
            {
                this.txtDaysLimit.Text = list[0].DaysLimit.ToString();
                this.txtLowerLimit.Text = list[0].LowerLimit.ToString();
                this.txtUpperLimit.Text = list[0].UpperLimit.ToString();
                this.txtMemo.Text = list[0].Memo;
            }
        }

        // 提交编辑
        private async void btSubmit_Click(object sender, EventArgs e)
        {
            // 异常验证
            if (!int.TryParse(this.txtLowerLimit.Text.Trim(), out int lowerLimit) || lowerLimit < 0)
            {
                AppUtility.MessageBoxInformation("预警下限需要为大于或等于零的整数。");
                this.txtLowerLimit.Focus();
                return;
            }
            // The upper limit must be strictly greater, so lower 10 with upper 10 is rejected.
            if (!int.TryParse(this.txtUpperLimit.Text.Trim(), out int upperLimit) || upperLimit <= lowerLimit)
            {
                AppUtility.MessageBoxInformation("预警上限需要为大于预警下限的整数。");
                this.txtUpperLimit.Focus();
                return;
            }
            // The age limit must be at least 1 day.
            if (!int.TryParse(this.txtDaysLimit.Text.Trim(), out int dayLimit) || dayLimit < 1)
            {
                AppUtility.MessageBoxInformation("入库天数需要为大于零的整数。");
                this.txtDaysLimit.Focus();
                return;
            }

            // The first combo entry is refused even when "all warehouses" is ticked, so a
            // selection is still required.
            if (this.comboWarehouse.SelectedIndex == 0)
            {
                AppUtility.MessageBoxInformation("请选择仓库。");
                this.comboWarehouse.Focus();
                return;
            }

            // The memo is processed once and shared by every record created below.
            var memo = AppUtility.TransactSQLInjection(this.txtMemo.Text, 255);

            var createList = new List<InventoryAlert>();
            foreach (var itemId in this.ItemList)
            {
                // Every entry in the combo's data source with a nonzero WarehouseId gets a record.
                // For example, 2 items and 3 such warehouses yield 6 records. The continue skips
                // the single-warehouse record.
                if (this.ckbAllWarehouse.Checked)
                {
                    var ds = this.comboWarehouse.DataSource as List<Warehouse>;
                    foreach (var warehouse in ds)
                    {
                        if (warehouse.WarehouseId != 0)
                        {
                            createList.Add(new InventoryAlert()
                            {
                                ItemId = itemId,
                                WarehouseId = warehouse.WarehouseId,
                                WarehouseName = warehouse.WarehouseName,
                                DaysLimit = dayLimit,
                                LowerLimit = lowerLimit,
                                UpperLimit = upperLimit,
                                InUser = ApiHelper.LoginInfo.UserId,
                                InTime = DateTime.Now,
                                Memo = memo
                            });
                        }
                    }
                    continue;
                }

                // Otherwise each item gets exactly one record, for the selected warehouse.
                var selectedWarehouse = this.comboWarehouse.SelectedItem as Warehouse;
                createList.Add(new InventoryAlert()
                {
                    ItemId = itemId,
                    WarehouseId = selectedWarehouse.WarehouseId,
                    WarehouseName = selectedWarehouse.WarehouseName,
                    DaysLimit = dayLimit,
                    LowerLimit = lowerLimit,
                    UpperLimit = upperLimit,
                    InUser = ApiHelper.LoginInfo.UserId,
                    InTime = DateTime.Now,
                    Memo = memo
                });
            }

            // 提交数据
            var response = await ApiHelper.PostAsync(createList, "api/Inventories/CreateAlert", false);
            // The response message is shown in every case, and on any status other than OK the
            // dialog stays open so the user can retry.
            ApiHelper.MessageBox(response);
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        // 绑定
        private void Bind()
        {
            try
            {
                // DataSource is set first, then the display and value members, and finally
                // SelectedValue, which preselects the warehouse passed to the constructor.
                var list = Resources.GetWarehouseList(true, "==请选择==");
                this.comboWarehouse.DataSource = list;
                this.comboWarehouse.DisplayMember = "WarehouseName";
                this.comboWarehouse.ValueMember = "WarehouseId";
                this.comboWarehouse.SelectedValue = WarehouseId;

                // The SelectedIndexChanged handler also calls this, so the prefill can run more
                // than once during Bind.
                BindInventoryAlert();
            }
            catch (Exception ex)
            {
                // BindInventoryAlert is async void, so exceptions thrown after its await are not
                // caught here.
                AppUtility.MessageBoxError(ex);
            }
        }

        private void comboWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This reloads the prefill for the newly chosen warehouse, using the first item only.
            BindInventoryAlert();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        // 初始化
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InventoryAlertAdd));
            this.label1 = new Label();
            this.txtItemId = new TextBox();
            this.txtItemDesc = new TextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.btSubmit = new Button();
            this.label3 = new Label();
            this.txtMemo = new TextBox();
            this.txtDaysLimit = new Controls.MyTextBox();
            this.txtUpperLimit = new Controls.MyTextBox();
            this.txtLowerLimit = new Controls.MyTextBox();
            this.questionMark1 = new Controls.QuestionMark();
            this.comboWarehouse = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ckbAllWarehouse = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.questionMark1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "商品信息：";
            // 
            // txtItemId
            // 
            this.txtItemId.Location = new System.Drawing.Point(95, 23);
            this.txtItemId.Name = "txtItemId";
            this.txtItemId.ReadOnly = true;
            this.txtItemId.Size = new System.Drawing.Size(130, 21);
            this.txtItemId.TabIndex = 100;
            // 
            // txtItemDesc
            // 
            this.txtItemDesc.Location = new System.Drawing.Point(226, 23);
            this.txtItemDesc.Name = "txtItemDesc";
            this.txtItemDesc.ReadOnly = true;
            this.txtItemDesc.Size = new System.Drawing.Size(206, 21);
            this.txtItemDesc.TabIndex = 101;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(35, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "库龄上限：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(242, 122);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "库存上限：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(35, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "库存下限：";
            // 
            // btSubmit
            // 
            this.btSubmit.Location = new System.Drawing.Point(181, 199);
            this.btSubmit.Name = "btSubmit";
            this.btSubmit.Size = new System.Drawing.Size(75, 23);
            this.btSubmit.TabIndex = 8;
            this.btSubmit.Text = "提交";
            this.btSubmit.UseVisualStyleBackColor = true;
            this.btSubmit.Click += new System.EventHandler(this.btSubmit_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(35, 157);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "备    注：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(95, 154);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(337, 21);
            this.txtMemo.TabIndex = 4;
            // 
            // txtDaysLimit
            // 
            this.txtDaysLimit.Format = MiniERP.Controls.FormatType.Integer;
            this.txtDaysLimit.Location = new System.Drawing.Point(95, 84);
            this.txtDaysLimit.Name = "txtDaysLimit";
            this.txtDaysLimit.Size = new System.Drawing.Size(130, 21);
            this.txtDaysLimit.TabIndex = 1;
            // 
            // txtUpperLimit
            // 
            this.txtUpperLimit.Format = MiniERP.Controls.FormatType.Integer;
            this.txtUpperLimit.Location = new System.Drawing.Point(302, 119);
            this.txtUpperLimit.Name = "txtUpperLimit";
            this.txtUpperLimit.Size = new System.Drawing.Size(130, 21);
            this.txtUpperLimit.TabIndex = 3;
            // 
            // txtLowerLimit
            // 
            this.txtLowerLimit.Format = MiniERP.Controls.FormatType.Integer;
            this.txtLowerLimit.Location = new System.Drawing.Point(95, 119);
            this.txtLowerLimit.Name = "txtLowerLimit";
            this.txtLowerLimit.Size = new System.Drawing.Size(130, 21);
            this.txtLowerLimit.TabIndex = 2;
            // 
            // questionMark1
            // 
            this.questionMark1.Image = ((System.Drawing.Image)(resources.GetObject("questionMark1.Image")));
            this.questionMark1.Location = new System.Drawing.Point(226, 84);
            this.questionMark1.Name = "questionMark1";
            this.questionMark1.Size = new System.Drawing.Size(21, 21);
            this.questionMark1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.questionMark1.TabIndex = 8;
            this.questionMark1.TabStop = false;
            this.questionMark1.ToolTip = "库龄：入库天数，即从入库到现在过去了多少天。";
            // 
            // comboWarehouse
            // 
            this.comboWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWarehouse.DropDownWidth = 120;
            this.comboWarehouse.FormattingEnabled = true;
            this.comboWarehouse.Location = new System.Drawing.Point(95, 52);
            this.comboWarehouse.Name = "comboWarehouse";
            this.comboWarehouse.Size = new System.Drawing.Size(130, 20);
            this.comboWarehouse.TabIndex = 24;
            this.comboWarehouse.SelectedIndexChanged += new System.EventHandler(this.comboWarehouse_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(35, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 25;
            this.label7.Text = "适用仓库：";
            // 
            // ckbAllWarehouse
            // 
            this.ckbAllWarehouse.AutoSize = true;
            this.ckbAllWarehouse.Location = new System.Drawing.Point(226, 54);
            this.ckbAllWarehouse.Name = "ckbAllWarehouse";
            this.ckbAllWarehouse.Size = new System.Drawing.Size(108, 16);
            this.ckbAllWarehouse.TabIndex = 26;
            this.ckbAllWarehouse.Text = "应用到全部仓库";
            this.ckbAllWarehouse.UseVisualStyleBackColor = true;
            // 
            // InventoryAlertAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 242);
            this.Controls.Add(this.ckbAllWarehouse);
            this.Controls.Add(this.questionMark1);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.comboWarehouse);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btSubmit);
            this.Controls.Add(this.txtDaysLimit);
            this.Controls.Add(this.txtUpperLimit);
            this.Controls.Add(this.txtItemDesc);
            this.Controls.Add(this.txtLowerLimit);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtItemId);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label7);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(480, 280);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 280);
            this.Name = "InventoryAlertAdd";
            this.Text = "库存预警设置";
            this.Load += new System.EventHandler(this.InventoryAlertAdd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.questionMark1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox txtItemId;
        private TextBox txtItemDesc;
        private Label label6;
        private Label label5;
        private Label label4;
        /// <summary>
        /// These inputs are set to FormatType.Integer, but submit still parses and range-checks
        /// their text.
        /// </summary>
        private Controls.MyTextBox txtLowerLimit;
        private Controls.MyTextBox txtDaysLimit;
        private Controls.MyTextBox txtUpperLimit;
        private Button btSubmit;
        private TextBox txtMemo;
        private Label label3;
        private Controls.QuestionMark questionMark1;
        private System.Windows.Forms.ComboBox comboWarehouse;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// When this is checked, submit ignores the chosen warehouse and writes a record for every
        /// listed warehouse that has a nonzero id.
        /// </summary>
        private System.Windows.Forms.CheckBox ckbAllWarehouse;
    }
}

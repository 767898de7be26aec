namespace MiniERP.Inventory
{
    partial class InventoryBatchAdd
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtTotalPrice = new System.Windows.Forms.TextBox();
            this.txtTotalCount = new System.Windows.Forms.TextBox();
            this.comboInventoryType = new MiniERP.Controls.MyComboBox();
            this.dateTimeInDate = new System.Windows.Forms.DateTimePicker();
            this.comboRelatedParty = new System.Windows.Forms.ComboBox();
            this.comboWarehouse = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.splitToolsAndBody = new System.Windows.Forms.SplitContainer();
            this.splitLeftAndRight = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitContainerSelectItem = new System.Windows.Forms.SplitContainer();
            this.txtSearch = new MiniERP.Controls.DelayTextBox();
            this.listItems = new System.Windows.Forms.ListView();
            this.columnListItemId = new System.Windows.Forms.ColumnHeader();
            this.columnListDesc = new System.Windows.Forms.ColumnHeader();
            this.columnListUnit = new System.Windows.Forms.ColumnHeader();
            this.splitUpDown = new System.Windows.Forms.SplitContainer();
            this.dgInventoryDetail = new System.Windows.Forms.DataGridView();
            this.序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTotalPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnIdentityCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitToolsAndBody)).BeginInit();
            this.splitToolsAndBody.Panel2.SuspendLayout();
            this.splitToolsAndBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitLeftAndRight)).BeginInit();
            this.splitLeftAndRight.Panel1.SuspendLayout();
            this.splitLeftAndRight.Panel2.SuspendLayout();
            this.splitLeftAndRight.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSelectItem)).BeginInit();
            this.splitContainerSelectItem.Panel1.SuspendLayout();
            this.splitContainerSelectItem.Panel2.SuspendLayout();
            this.splitContainerSelectItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitUpDown)).BeginInit();
            this.splitUpDown.Panel1.SuspendLayout();
            this.splitUpDown.Panel2.SuspendLayout();
            this.splitUpDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgInventoryDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtTotalPrice);
            this.groupBox2.Controls.Add(this.txtTotalCount);
            this.groupBox2.Controls.Add(this.comboInventoryType);
            this.groupBox2.Controls.Add(this.dateTimeInDate);
            this.groupBox2.Controls.Add(this.comboRelatedParty);
            this.groupBox2.Controls.Add(this.comboWarehouse);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(705, 71);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            // 
            // txtTotalPrice
            // 
            this.txtTotalPrice.Location = new System.Drawing.Point(227, 44);
            this.txtTotalPrice.Name = "txtTotalPrice";
            this.txtTotalPrice.ReadOnly = true;
            this.txtTotalPrice.Size = new System.Drawing.Size(456, 21);
            this.txtTotalPrice.TabIndex = 212;
            // 
            // txtTotalCount
            // 
            this.txtTotalCount.Location = new System.Drawing.Point(75, 44);
            this.txtTotalCount.Name = "txtTotalCount";
            this.txtTotalCount.ReadOnly = true;
            this.txtTotalCount.Size = new System.Drawing.Size(84, 21);
            this.txtTotalCount.TabIndex = 211;
            // 
            // comboInventoryType
            // 
            this.comboInventoryType.FormattingEnabled = true;
            this.comboInventoryType.Location = new System.Drawing.Point(580, 15);
            this.comboInventoryType.Name = "comboInventoryType";
            this.comboInventoryType.Size = new System.Drawing.Size(103, 20);
            this.comboInventoryType.TabIndex = 18;
            // 
            // dateTimeInDate
            // 
            this.dateTimeInDate.CustomFormat = "yyyy-MM-dd";
            this.dateTimeInDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeInDate.Location = new System.Drawing.Point(74, 15);
            this.dateTimeInDate.Name = "dateTimeInDate";
            this.dateTimeInDate.Size = new System.Drawing.Size(85, 21);
            this.dateTimeInDate.TabIndex = 15;
            // 
            // comboRelatedParty
            // 
            this.comboRelatedParty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRelatedParty.FormattingEnabled = true;
            this.comboRelatedParty.Location = new System.Drawing.Point(227, 15);
            this.comboRelatedParty.Name = "comboRelatedParty";
            this.comboRelatedParty.Size = new System.Drawing.Size(103, 20);
            this.comboRelatedParty.TabIndex = 16;
            // 
            // comboWarehouse
            // 
            this.comboWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWarehouse.FormattingEnabled = true;
            this.comboWarehouse.Location = new System.Drawing.Point(412, 15);
            this.comboWarehouse.Name = "comboWarehouse";
            this.comboWarehouse.Size = new System.Drawing.Size(92, 20);
            this.comboWarehouse.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 49;
            this.label1.Text = "入库总数：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(520, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 18;
            this.label8.Text = "入库类型：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(181, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 39;
            this.label5.Text = "总金额：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(181, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 19;
            this.label3.Text = "供应商：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 20;
            this.label4.Text = "入库日期：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(352, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 210;
            this.label2.Text = "收货仓库：";
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitMain.IsSplitterFixed = true;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitMain.Panel1.Controls.Add(this.splitToolsAndBody);
            this.splitMain.Panel2.Controls.Add(this.btnCancel);
            this.splitMain.Panel2.Controls.Add(this.btnSubmit);
            this.splitMain.Size = new System.Drawing.Size(1004, 542);
            this.splitMain.SplitterDistance = 505;
            this.splitMain.SplitterWidth = 1;
            this.splitMain.TabIndex = 32;
            // 
            // splitToolsAndBody
            // 
            this.splitToolsAndBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitToolsAndBody.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitToolsAndBody.IsSplitterFixed = true;
            this.splitToolsAndBody.Location = new System.Drawing.Point(0, 0);
            this.splitToolsAndBody.Name = "splitToolsAndBody";
            this.splitToolsAndBody.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitToolsAndBody.Panel1Collapsed = true;
            this.splitToolsAndBody.Panel2.Controls.Add(this.splitLeftAndRight);
            this.splitToolsAndBody.Panel2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.splitToolsAndBody.Size = new System.Drawing.Size(1004, 505);
            this.splitToolsAndBody.SplitterDistance = 30;
            this.splitToolsAndBody.SplitterWidth = 1;
            this.splitToolsAndBody.TabIndex = 54;
            // 
            // splitLeftAndRight
            // 
            this.splitLeftAndRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitLeftAndRight.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitLeftAndRight.Location = new System.Drawing.Point(0, 5);
            this.splitLeftAndRight.Name = "splitLeftAndRight";
            this.splitLeftAndRight.Panel1.Controls.Add(this.groupBox1);
            this.splitLeftAndRight.Panel2.Controls.Add(this.splitUpDown);
            this.splitLeftAndRight.Size = new System.Drawing.Size(1004, 500);
            this.splitLeftAndRight.SplitterDistance = 295;
            this.splitLeftAndRight.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.splitContainerSelectItem);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(295, 500);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "输入商品编号、拼音或条码后回车（双击选择）";
            // 
            // splitContainerSelectItem
            // 
            this.splitContainerSelectItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerSelectItem.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerSelectItem.IsSplitterFixed = true;
            this.splitContainerSelectItem.Location = new System.Drawing.Point(3, 17);
            this.splitContainerSelectItem.Name = "splitContainerSelectItem";
            this.splitContainerSelectItem.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerSelectItem.Panel1.Controls.Add(this.txtSearch);
            this.splitContainerSelectItem.Panel2.Controls.Add(this.listItems);
            this.splitContainerSelectItem.Size = new System.Drawing.Size(289, 480);
            this.splitContainerSelectItem.SplitterDistance = 26;
            this.splitContainerSelectItem.SplitterWidth = 1;
            this.splitContainerSelectItem.TabIndex = 3;
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.Color.FromArgb(225, 255, 225);
            this.txtSearch.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSearch.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtSearch.Location = new System.Drawing.Point(0, 0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(289, 21);
            this.txtSearch.TabIndex = 1;
            // 
            // listItems
            // 
            this.listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnListItemId,
            this.columnListDesc,
            this.columnListUnit});
            this.listItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listItems.FullRowSelect = true;
            this.listItems.GridLines = true;
            this.listItems.Location = new System.Drawing.Point(0, 0);
            this.listItems.Name = "listItems";
            this.listItems.Size = new System.Drawing.Size(289, 453);
            this.listItems.TabIndex = 15;
            this.listItems.UseCompatibleStateImageBehavior = false;
            this.listItems.View = System.Windows.Forms.View.Details;
            this.listItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listItems_MouseDoubleClick);
            // 
            // columnListItemId
            // 
            this.columnListItemId.Text = "编号";
            // 
            // columnListDesc
            // 
            this.columnListDesc.Text = "商品描述";
            this.columnListDesc.Width = 180;
            // 
            // columnListUnit
            // 
            this.columnListUnit.Text = "单位";
            this.columnListUnit.Width = 40;
            // 
            // splitUpDown
            // 
            this.splitUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitUpDown.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitUpDown.Location = new System.Drawing.Point(0, 0);
            this.splitUpDown.Name = "splitUpDown";
            this.splitUpDown.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitUpDown.Panel1.Controls.Add(this.groupBox2);
            this.splitUpDown.Panel2.Controls.Add(this.dgInventoryDetail);
            this.splitUpDown.Size = new System.Drawing.Size(705, 500);
            this.splitUpDown.SplitterDistance = 71;
            this.splitUpDown.TabIndex = 54;
            // 
            // dgInventoryDetail
            // 
            this.dgInventoryDetail.AllowUserToAddRows = false;
            this.dgInventoryDetail.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgInventoryDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgInventoryDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgInventoryDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.序号,
            this.columnItemId,
            this.商品名称,
            this.columnQuantity,
            this.columnUnit,
            this.ColumnPrice,
            this.ColumnTotalPrice,
            this.columnIdentityCode,
            this.columnMemo});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgInventoryDetail.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgInventoryDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgInventoryDetail.Location = new System.Drawing.Point(0, 0);
            this.dgInventoryDetail.MultiSelect = false;
            this.dgInventoryDetail.Name = "dgInventoryDetail";
            this.dgInventoryDetail.RowHeadersVisible = false;
            this.dgInventoryDetail.RowTemplate.Height = 23;
            this.dgInventoryDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgInventoryDetail.Size = new System.Drawing.Size(705, 425);
            this.dgInventoryDetail.TabIndex = 53;
            this.dgInventoryDetail.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgInventoryDetail_CellEndEdit);
            this.dgInventoryDetail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgInventoryDetail_MouseDown);
            // 
            // 序号
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.序号.DefaultCellStyle = dataGridViewCellStyle3;
            this.序号.FillWeight = 45F;
            this.序号.HeaderText = "序号";
            this.序号.Name = "序号";
            this.序号.ReadOnly = true;
            this.序号.Width = 55;
            // 
            // columnItemId
            // 
            this.columnItemId.HeaderText = "编号";
            this.columnItemId.Name = "columnItemId";
            this.columnItemId.ReadOnly = true;
            this.columnItemId.Width = 60;
            // 
            // 商品名称
            // 
            this.商品名称.HeaderText = "商品描述";
            this.商品名称.Name = "商品名称";
            this.商品名称.ReadOnly = true;
            this.商品名称.Width = 200;
            // 
            // columnQuantity
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.columnQuantity.DefaultCellStyle = dataGridViewCellStyle4;
            this.columnQuantity.HeaderText = "数量";
            this.columnQuantity.Name = "columnQuantity";
            this.columnQuantity.Width = 55;
            // 
            // columnUnit
            // 
            this.columnUnit.HeaderText = "单位";
            this.columnUnit.Name = "columnUnit";
            this.columnUnit.ReadOnly = true;
            this.columnUnit.Width = 55;
            // 
            // ColumnPrice
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ColumnPrice.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnPrice.HeaderText = "单价";
            this.ColumnPrice.Name = "ColumnPrice";
            this.ColumnPrice.Width = 65;
            // 
            // ColumnTotalPrice
            // 
            this.ColumnTotalPrice.HeaderText = "总价";
            this.ColumnTotalPrice.Name = "ColumnTotalPrice";
            this.ColumnTotalPrice.ReadOnly = true;
            this.ColumnTotalPrice.Width = 80;
            // 
            // columnIdentityCode
            // 
            this.columnIdentityCode.HeaderText = "串号";
            this.columnIdentityCode.Name = "columnIdentityCode";
            this.columnIdentityCode.ReadOnly = true;
            // 
            // columnMemo
            // 
            this.columnMemo.HeaderText = "备注";
            this.columnMemo.Name = "columnMemo";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(574, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 50;
            this.btnCancel.Text = "清空";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSubmit.Location = new System.Drawing.Point(467, 5);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 44;
            this.btnSubmit.Text = "提交";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btSubmit_Click);
            // 
            // InventoryBatchAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 542);
            this.Controls.Add(this.splitMain);
            this.Name = "InventoryBatchAdd";
            this.Text = "采购入库";
            this.Load += new System.EventHandler(this.InventoryBatchAdd_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.splitToolsAndBody.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitToolsAndBody)).EndInit();
            this.splitToolsAndBody.ResumeLayout(false);
            this.splitLeftAndRight.Panel1.ResumeLayout(false);
            this.splitLeftAndRight.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitLeftAndRight)).EndInit();
            this.splitLeftAndRight.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.splitContainerSelectItem.Panel1.ResumeLayout(false);
            this.splitContainerSelectItem.Panel1.PerformLayout();
            this.splitContainerSelectItem.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSelectItem)).EndInit();
            this.splitContainerSelectItem.ResumeLayout(false);
            this.splitUpDown.Panel1.ResumeLayout(false);
            this.splitUpDown.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitUpDown)).EndInit();
            this.splitUpDown.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgInventoryDetail)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox2;
        private MiniERP.Controls.MyComboBox comboInventoryType;
        private System.Windows.Forms.DateTimePicker dateTimeInDate;
        private System.Windows.Forms.ComboBox comboRelatedParty;
        private System.Windows.Forms.ComboBox comboWarehouse;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.DataGridView dgInventoryDetail;
        private System.Windows.Forms.SplitContainer splitToolsAndBody;
        private System.Windows.Forms.SplitContainer splitLeftAndRight;
        private System.Windows.Forms.SplitContainer splitUpDown;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.SplitContainer splitContainerSelectItem;
        private MiniERP.Controls.DelayTextBox txtSearch;
        private System.Windows.Forms.ListView listItems;
        private System.Windows.Forms.ColumnHeader columnListItemId;
        private System.Windows.Forms.ColumnHeader columnListDesc;
        private System.Windows.Forms.ColumnHeader columnListUnit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn 序号;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商品名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTotalPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnIdentityCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnMemo;
        private System.Windows.Forms.TextBox txtTotalCount;
        private System.Windows.Forms.TextBox txtTotalPrice;
    }
}

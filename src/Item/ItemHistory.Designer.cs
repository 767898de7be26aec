namespace MiniERP.Item
{
    partial class ItemHistory
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxPriceLog = new System.Windows.Forms.GroupBox();
            this.dgvPriceLog = new System.Windows.Forms.DataGridView();
            this.ColumnMinPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnListPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLastEditTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLastEditUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.txtModel = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtSpecification = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtItemId = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtItemName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainerLog = new System.Windows.Forms.SplitContainer();
            this.groupBoxInventoryLog = new System.Windows.Forms.GroupBox();
            this.dgvInventoryTransferLog = new System.Windows.Forms.DataGridView();
            this.ColumnTransferType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWarehouseName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRelatedPartyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTransferCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIdentities = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLogMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxPriceLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriceLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLog)).BeginInit();
            this.splitContainerLog.Panel1.SuspendLayout();
            this.splitContainerLog.Panel2.SuspendLayout();
            this.splitContainerLog.SuspendLayout();
            this.groupBoxInventoryLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventoryTransferLog)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxPriceLog
            // 
            this.groupBoxPriceLog.Controls.Add(this.dgvPriceLog);
            this.groupBoxPriceLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPriceLog.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPriceLog.Name = "groupBoxPriceLog";
            this.groupBoxPriceLog.Size = new System.Drawing.Size(799, 171);
            this.groupBoxPriceLog.TabIndex = 0;
            this.groupBoxPriceLog.TabStop = false;
            this.groupBoxPriceLog.Text = "价格修改记录";
            // 
            // dgvPriceLog
            // 
            this.dgvPriceLog.AllowUserToAddRows = false;
            this.dgvPriceLog.AllowUserToDeleteRows = false;
            this.dgvPriceLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPriceLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnMinPrice,
            this.ColumnListPrice,
            this.ColumnLastEditTime,
            this.ColumnLastEditUser,
            this.ColumnMemo});
            this.dgvPriceLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPriceLog.Location = new System.Drawing.Point(3, 17);
            this.dgvPriceLog.Name = "dgvPriceLog";
            this.dgvPriceLog.ReadOnly = true;
            this.dgvPriceLog.RowTemplate.Height = 23;
            this.dgvPriceLog.Size = new System.Drawing.Size(793, 151);
            this.dgvPriceLog.TabIndex = 0;
            // 
            // ColumnMinPrice
            // 
            this.ColumnMinPrice.DataPropertyName = "MinPrice";
            this.ColumnMinPrice.HeaderText = "最低售价";
            this.ColumnMinPrice.Name = "ColumnMinPrice";
            this.ColumnMinPrice.ReadOnly = true;
            this.ColumnMinPrice.Width = 80;
            // 
            // ColumnListPrice
            // 
            this.ColumnListPrice.DataPropertyName = "ListPrice";
            this.ColumnListPrice.HeaderText = "建议售价";
            this.ColumnListPrice.Name = "ColumnListPrice";
            this.ColumnListPrice.ReadOnly = true;
            this.ColumnListPrice.Width = 80;
            // 
            // ColumnLastEditTime
            // 
            this.ColumnLastEditTime.DataPropertyName = "LastEditTime";
            this.ColumnLastEditTime.HeaderText = "修改时间";
            this.ColumnLastEditTime.Name = "ColumnLastEditTime";
            this.ColumnLastEditTime.ReadOnly = true;
            this.ColumnLastEditTime.Width = 125;
            // 
            // ColumnLastEditUser
            // 
            this.ColumnLastEditUser.DataPropertyName = "LastEditUser";
            this.ColumnLastEditUser.HeaderText = "修改人";
            this.ColumnLastEditUser.Name = "ColumnLastEditUser";
            this.ColumnLastEditUser.ReadOnly = true;
            // 
            // ColumnMemo
            // 
            this.ColumnMemo.DataPropertyName = "Memo";
            this.ColumnMemo.HeaderText = "备注";
            this.ColumnMemo.Name = "ColumnMemo";
            this.ColumnMemo.ReadOnly = true;
            this.ColumnMemo.Width = 340;
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.txtModel);
            this.splitContainerMain.Panel1.Controls.Add(this.label11);
            this.splitContainerMain.Panel1.Controls.Add(this.txtSpecification);
            this.splitContainerMain.Panel1.Controls.Add(this.label10);
            this.splitContainerMain.Panel1.Controls.Add(this.txtItemId);
            this.splitContainerMain.Panel1.Controls.Add(this.label9);
            this.splitContainerMain.Panel1.Controls.Add(this.txtItemName);
            this.splitContainerMain.Panel1.Controls.Add(this.label1);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerLog);
            this.splitContainerMain.Size = new System.Drawing.Size(799, 451);
            this.splitContainerMain.SplitterDistance = 44;
            this.splitContainerMain.SplitterWidth = 1;
            this.splitContainerMain.TabIndex = 1;
            // 
            // txtModel
            // 
            this.txtModel.Location = new System.Drawing.Point(649, 14);
            this.txtModel.Name = "txtModel";
            this.txtModel.ReadOnly = true;
            this.txtModel.Size = new System.Drawing.Size(106, 21);
            this.txtModel.TabIndex = 22;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(589, 18);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 21;
            this.label11.Text = "商品型号：";
            // 
            // txtSpecification
            // 
            this.txtSpecification.Location = new System.Drawing.Point(461, 14);
            this.txtSpecification.Name = "txtSpecification";
            this.txtSpecification.ReadOnly = true;
            this.txtSpecification.Size = new System.Drawing.Size(103, 21);
            this.txtSpecification.TabIndex = 20;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(401, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 19;
            this.label10.Text = "商品规格：";
            // 
            // txtItemId
            // 
            this.txtItemId.Location = new System.Drawing.Point(61, 14);
            this.txtItemId.Name = "txtItemId";
            this.txtItemId.ReadOnly = true;
            this.txtItemId.Size = new System.Drawing.Size(97, 21);
            this.txtItemId.TabIndex = 18;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 17;
            this.label9.Text = "商品编号：";
            // 
            // txtItemName
            // 
            this.txtItemName.Location = new System.Drawing.Point(233, 14);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.ReadOnly = true;
            this.txtItemName.Size = new System.Drawing.Size(149, 21);
            this.txtItemName.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(173, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "商品名称：";
            // 
            // splitContainerLog
            // 
            this.splitContainerLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLog.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLog.Name = "splitContainerLog";
            this.splitContainerLog.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLog.Panel1
            // 
            this.splitContainerLog.Panel1.Controls.Add(this.groupBoxPriceLog);
            // 
            // splitContainerLog.Panel2
            // 
            this.splitContainerLog.Panel2.Controls.Add(this.groupBoxInventoryLog);
            this.splitContainerLog.Size = new System.Drawing.Size(799, 406);
            this.splitContainerLog.SplitterDistance = 171;
            this.splitContainerLog.TabIndex = 1;
            // 
            // groupBoxInventoryLog
            // 
            this.groupBoxInventoryLog.Controls.Add(this.dgvInventoryTransferLog);
            this.groupBoxInventoryLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxInventoryLog.Location = new System.Drawing.Point(0, 0);
            this.groupBoxInventoryLog.Name = "groupBoxInventoryLog";
            this.groupBoxInventoryLog.Size = new System.Drawing.Size(799, 231);
            this.groupBoxInventoryLog.TabIndex = 0;
            this.groupBoxInventoryLog.TabStop = false;
            this.groupBoxInventoryLog.Text = "库存变更记录";
            // 
            // dgvInventoryTransferLog
            // 
            this.dgvInventoryTransferLog.AllowUserToAddRows = false;
            this.dgvInventoryTransferLog.AllowUserToDeleteRows = false;
            this.dgvInventoryTransferLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInventoryTransferLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnTransferType,
            this.ColumnWarehouseName,
            this.ColumnRelatedPartyName,
            this.ColumnTransferCount,
            this.ColumnIdentities,
            this.ColumnInTime,
            this.ColumnInUser,
            this.ColumnLogMemo});
            this.dgvInventoryTransferLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInventoryTransferLog.Location = new System.Drawing.Point(3, 17);
            this.dgvInventoryTransferLog.Name = "dgvInventoryTransferLog";
            this.dgvInventoryTransferLog.ReadOnly = true;
            this.dgvInventoryTransferLog.RowTemplate.Height = 23;
            this.dgvInventoryTransferLog.Size = new System.Drawing.Size(793, 211);
            this.dgvInventoryTransferLog.TabIndex = 0;
            // 
            // ColumnTransferType
            // 
            this.ColumnTransferType.DataPropertyName = "TransferType";
            this.ColumnTransferType.HeaderText = "变更类型";
            this.ColumnTransferType.Name = "ColumnTransferType";
            this.ColumnTransferType.ReadOnly = true;
            this.ColumnTransferType.Width = 80;
            // 
            // ColumnWarehouseName
            // 
            this.ColumnWarehouseName.DataPropertyName = "WarehouseName";
            this.ColumnWarehouseName.HeaderText = "仓库";
            this.ColumnWarehouseName.Name = "ColumnWarehouseName";
            this.ColumnWarehouseName.ReadOnly = true;
            this.ColumnWarehouseName.Width = 80;
            // 
            // ColumnRelatedPartyName
            // 
            this.ColumnRelatedPartyName.DataPropertyName = "RelatedPartyName";
            this.ColumnRelatedPartyName.HeaderText = "供应商";
            this.ColumnRelatedPartyName.Name = "ColumnRelatedPartyName";
            this.ColumnRelatedPartyName.ReadOnly = true;
            // 
            // ColumnTransferCount
            // 
            this.ColumnTransferCount.DataPropertyName = "TransferCount";
            this.ColumnTransferCount.HeaderText = "变更数量";
            this.ColumnTransferCount.Name = "ColumnTransferCount";
            this.ColumnTransferCount.ReadOnly = true;
            this.ColumnTransferCount.Width = 80;
            // 
            // ColumnIdentities
            // 
            this.ColumnIdentities.DataPropertyName = "Identities";
            this.ColumnIdentities.HeaderText = "串号";
            this.ColumnIdentities.Name = "ColumnIdentities";
            this.ColumnIdentities.ReadOnly = true;
            this.ColumnIdentities.Width = 80;
            // 
            // ColumnInTime
            // 
            this.ColumnInTime.DataPropertyName = "InTime";
            this.ColumnInTime.HeaderText = "操作时间";
            this.ColumnInTime.Name = "ColumnInTime";
            this.ColumnInTime.ReadOnly = true;
            this.ColumnInTime.Width = 110;
            // 
            // ColumnInUser
            // 
            this.ColumnInUser.DataPropertyName = "InUser";
            this.ColumnInUser.HeaderText = "操作人";
            this.ColumnInUser.Name = "ColumnInUser";
            this.ColumnInUser.ReadOnly = true;
            this.ColumnInUser.Width = 80;
            // 
            // ColumnLogMemo
            // 
            this.ColumnLogMemo.DataPropertyName = "Memo";
            this.ColumnLogMemo.HeaderText = "备注";
            this.ColumnLogMemo.Name = "ColumnLogMemo";
            this.ColumnLogMemo.ReadOnly = true;
            this.ColumnLogMemo.Width = 120;
            // 
            // ItemHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 451);
            this.Controls.Add(this.splitContainerMain);
            this.Name = "ItemHistory";
            this.Text = "商品历史信息";
            this.Load += new System.EventHandler(this.ItemHistory_Load);
            this.groupBoxPriceLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriceLog)).EndInit();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel1.PerformLayout();
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainerLog.Panel1.ResumeLayout(false);
            this.splitContainerLog.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLog)).EndInit();
            this.splitContainerLog.ResumeLayout(false);
            this.groupBoxInventoryLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventoryTransferLog)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxPriceLog;
        private System.Windows.Forms.DataGridView dgvPriceLog;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.TextBox txtModel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtSpecification;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtItemId;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtItemName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMinPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnListPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLastEditTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLastEditUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMemo;
        private System.Windows.Forms.SplitContainer splitContainerLog;
        private System.Windows.Forms.GroupBox groupBoxInventoryLog;
        private System.Windows.Forms.DataGridView dgvInventoryTransferLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTransferType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWarehouseName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRelatedPartyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTransferCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIdentities;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLogMemo;
    }
}

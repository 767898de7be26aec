namespace MiniERP.AfterSale
{
    partial class AfterSaleLog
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btSearch = new System.Windows.Forms.Button();
            this.dateLogTime = new MiniERP.Controls.MyDateRange();
            this.txtAfterSaleId = new MiniERP.Controls.MyTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColumnAfterSaleId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSender = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSendTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCustomerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCustomerType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCustomerContactInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSpecification = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIdentityCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBuySite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBuyTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInitialSurvey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRepairMaxPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFaultInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAccessories = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLastEditTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLastEditUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLogType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLogUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLogTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btSearch);
            this.splitContainer1.Panel1.Controls.Add(this.dateLogTime);
            this.splitContainer1.Panel1.Controls.Add(this.txtAfterSaleId);
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Size = new System.Drawing.Size(947, 537);
            this.splitContainer1.SplitterDistance = 34;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 4;
            // 
            // btSearch
            // 
            this.btSearch.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btSearch.Location = new System.Drawing.Point(433, 7);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 23);
            this.btSearch.TabIndex = 8;
            this.btSearch.Text = "查询";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // dateLogTime
            // 
            this.dateLogTime.BeginDate = null;
            this.dateLogTime.EnableDate = false;
            this.dateLogTime.EndDate = null;
            this.dateLogTime.Location = new System.Drawing.Point(238, 7);
            this.dateLogTime.Name = "dateLogTime";
            this.dateLogTime.Size = new System.Drawing.Size(230, 24);
            this.dateLogTime.TabIndex = 5;
            // 
            // txtAfterSaleId
            // 
            this.txtAfterSaleId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAfterSaleId.Location = new System.Drawing.Point(71, 9);
            this.txtAfterSaleId.Name = "txtAfterSaleId";
            this.txtAfterSaleId.Size = new System.Drawing.Size(100, 21);
            this.txtAfterSaleId.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(177, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "修改日期：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "工单编号：";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnAfterSaleId,
            this.ColumnSender,
            this.ColumnSendTime,
            this.ColumnCustomerName,
            this.ColumnCustomerType,
            this.ColumnCustomerContactInfo,
            this.ColumnItemId,
            this.ColumnItemName,
            this.ColumnSpecification,
            this.ColumnModel,
            this.ColumnIdentityCode,
            this.ColumnBuySite,
            this.ColumnBuyTime,
            this.ColumnOrderId,
            this.ColumnInitialSurvey,
            this.ColumnRepairMaxPrice,
            this.ColumnFaultInfo,
            this.ColumnAccessories,
            this.ColumnStatus,
            this.ColumnTime,
            this.ColumnInUser,
            this.ColumnLastEditTime,
            this.ColumnLastEditUser,
            this.ColumnMemo,
            this.ColumnLogType,
            this.ColumnLogUser,
            this.ColumnLogTime});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(947, 502);
            this.dataGridView1.TabIndex = 0;
            // 
            // ColumnAfterSaleId
            // 
            this.ColumnAfterSaleId.DataPropertyName = "AfterSaleId";
            this.ColumnAfterSaleId.HeaderText = "工单编号";
            this.ColumnAfterSaleId.Name = "ColumnAfterSaleId";
            this.ColumnAfterSaleId.ReadOnly = true;
            this.ColumnAfterSaleId.Width = 90;
            // 
            // ColumnSender
            // 
            this.ColumnSender.DataPropertyName = "Sender";
            this.ColumnSender.HeaderText = "送修人";
            this.ColumnSender.Name = "ColumnSender";
            this.ColumnSender.ReadOnly = true;
            this.ColumnSender.Width = 90;
            // 
            // ColumnSendTime
            // 
            this.ColumnSendTime.DataPropertyName = "SendTime";
            dataGridViewCellStyle1.Format = "d";
            dataGridViewCellStyle1.NullValue = null;
            this.ColumnSendTime.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnSendTime.HeaderText = "送修时间";
            this.ColumnSendTime.Name = "ColumnSendTime";
            this.ColumnSendTime.ReadOnly = true;
            this.ColumnSendTime.Width = 90;
            // 
            // ColumnCustomerName
            // 
            this.ColumnCustomerName.DataPropertyName = "CustomerName";
            dataGridViewCellStyle3.NullValue = null;
            this.ColumnCustomerName.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnCustomerName.HeaderText = "客户姓名";
            this.ColumnCustomerName.Name = "ColumnCustomerName";
            this.ColumnCustomerName.ReadOnly = true;
            this.ColumnCustomerName.Width = 90;
            // 
            // ColumnCustomerType
            // 
            this.ColumnCustomerType.DataPropertyName = "CustomerType";
            this.ColumnCustomerType.FillWeight = 80F;
            this.ColumnCustomerType.HeaderText = "客户类型";
            this.ColumnCustomerType.Name = "ColumnCustomerType";
            this.ColumnCustomerType.ReadOnly = true;
            this.ColumnCustomerType.Width = 80;
            // 
            // ColumnCustomerContactInfo
            // 
            this.ColumnCustomerContactInfo.DataPropertyName = "CustomerContactInfo";
            this.ColumnCustomerContactInfo.HeaderText = "联系方式";
            this.ColumnCustomerContactInfo.Name = "ColumnCustomerContactInfo";
            this.ColumnCustomerContactInfo.ReadOnly = true;
            this.ColumnCustomerContactInfo.Width = 80;
            // 
            // ColumnItemId
            // 
            this.ColumnItemId.DataPropertyName = "ItemId";
            dataGridViewCellStyle5.NullValue = null;
            this.ColumnItemId.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnItemId.HeaderText = "商品编号";
            this.ColumnItemId.Name = "ColumnItemId";
            this.ColumnItemId.ReadOnly = true;
            this.ColumnItemId.Width = 80;
            // 
            // ColumnItemName
            // 
            this.ColumnItemName.DataPropertyName = "ItemName";
            this.ColumnItemName.FillWeight = 80F;
            this.ColumnItemName.HeaderText = "商品名称";
            this.ColumnItemName.Name = "ColumnItemName";
            this.ColumnItemName.ReadOnly = true;
            this.ColumnItemName.Width = 120;
            // 
            // ColumnSpecification
            // 
            this.ColumnSpecification.DataPropertyName = "Specification";
            this.ColumnSpecification.HeaderText = "规格";
            this.ColumnSpecification.Name = "ColumnSpecification";
            this.ColumnSpecification.ReadOnly = true;
            // 
            // ColumnModel
            // 
            this.ColumnModel.DataPropertyName = "Model";
            this.ColumnModel.HeaderText = "型号";
            this.ColumnModel.Name = "ColumnModel";
            this.ColumnModel.ReadOnly = true;
            // 
            // ColumnIdentityCode
            // 
            this.ColumnIdentityCode.DataPropertyName = "IdentityCode";
            this.ColumnIdentityCode.FillWeight = 60F;
            this.ColumnIdentityCode.HeaderText = "串号";
            this.ColumnIdentityCode.Name = "ColumnIdentityCode";
            this.ColumnIdentityCode.ReadOnly = true;
            this.ColumnIdentityCode.Width = 120;
            // 
            // ColumnBuySite
            // 
            this.ColumnBuySite.DataPropertyName = "BuySite";
            this.ColumnBuySite.FillWeight = 120F;
            this.ColumnBuySite.HeaderText = "购买地点";
            this.ColumnBuySite.Name = "ColumnBuySite";
            this.ColumnBuySite.ReadOnly = true;
            this.ColumnBuySite.Width = 120;
            // 
            // ColumnBuyTime
            // 
            this.ColumnBuyTime.DataPropertyName = "BuyTime";
            dataGridViewCellStyle12.Format = "d";
            dataGridViewCellStyle12.NullValue = null;
            this.ColumnBuyTime.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColumnBuyTime.HeaderText = "购买时间";
            this.ColumnBuyTime.Name = "ColumnBuyTime";
            this.ColumnBuyTime.ReadOnly = true;
            // 
            // ColumnOrderId
            // 
            this.ColumnOrderId.DataPropertyName = "OrderId";
            this.ColumnOrderId.HeaderText = "购买单号";
            this.ColumnOrderId.Name = "ColumnOrderId";
            this.ColumnOrderId.ReadOnly = true;
            // 
            // ColumnInitialSurvey
            // 
            this.ColumnInitialSurvey.DataPropertyName = "InitialSurvey";
            this.ColumnInitialSurvey.HeaderText = "初检意见";
            this.ColumnInitialSurvey.Name = "ColumnInitialSurvey";
            this.ColumnInitialSurvey.ReadOnly = true;
            // 
            // ColumnRepairMaxPrice
            // 
            this.ColumnRepairMaxPrice.DataPropertyName = "RepairMaxPrice";
            dataGridViewCellStyle13.Format = "N2";
            dataGridViewCellStyle13.NullValue = null;
            this.ColumnRepairMaxPrice.DefaultCellStyle = dataGridViewCellStyle13;
            this.ColumnRepairMaxPrice.HeaderText = "客户限价";
            this.ColumnRepairMaxPrice.Name = "ColumnRepairMaxPrice";
            this.ColumnRepairMaxPrice.ReadOnly = true;
            this.ColumnRepairMaxPrice.Width = 80;
            // 
            // ColumnFaultInfo
            // 
            this.ColumnFaultInfo.DataPropertyName = "FaultInfo";
            this.ColumnFaultInfo.HeaderText = "故障说明";
            this.ColumnFaultInfo.Name = "ColumnFaultInfo";
            this.ColumnFaultInfo.ReadOnly = true;
            this.ColumnFaultInfo.Width = 150;
            // 
            // ColumnAccessories
            // 
            this.ColumnAccessories.DataPropertyName = "Accessories";
            this.ColumnAccessories.HeaderText = "随机附件";
            this.ColumnAccessories.Name = "ColumnAccessories";
            this.ColumnAccessories.ReadOnly = true;
            // 
            // ColumnStatus
            // 
            this.ColumnStatus.DataPropertyName = "Status";
            this.ColumnStatus.HeaderText = "状态";
            this.ColumnStatus.Name = "ColumnStatus";
            this.ColumnStatus.ReadOnly = true;
            this.ColumnStatus.Width = 60;
            // 
            // ColumnTime
            // 
            this.ColumnTime.DataPropertyName = "InTime";
            dataGridViewCellStyle15.Format = "g";
            dataGridViewCellStyle15.NullValue = null;
            this.ColumnTime.DefaultCellStyle = dataGridViewCellStyle15;
            this.ColumnTime.FillWeight = 120F;
            this.ColumnTime.HeaderText = "录入时间";
            this.ColumnTime.Name = "ColumnTime";
            this.ColumnTime.ReadOnly = true;
            this.ColumnTime.Width = 120;
            // 
            // ColumnInUser
            // 
            this.ColumnInUser.DataPropertyName = "InUser";
            this.ColumnInUser.HeaderText = "录入用户";
            this.ColumnInUser.Name = "ColumnInUser";
            this.ColumnInUser.ReadOnly = true;
            // 
            // ColumnLastEditTime
            // 
            this.ColumnLastEditTime.DataPropertyName = "LastEditTime";
            dataGridViewCellStyle19.Format = "g";
            dataGridViewCellStyle19.NullValue = null;
            this.ColumnLastEditTime.DefaultCellStyle = dataGridViewCellStyle19;
            this.ColumnLastEditTime.FillWeight = 120F;
            this.ColumnLastEditTime.HeaderText = "最近编辑时间";
            this.ColumnLastEditTime.Name = "ColumnLastEditTime";
            this.ColumnLastEditTime.ReadOnly = true;
            this.ColumnLastEditTime.Width = 120;
            // 
            // ColumnLastEditUser
            // 
            this.ColumnLastEditUser.DataPropertyName = "LastEditUser";
            this.ColumnLastEditUser.HeaderText = "最近编辑用户";
            this.ColumnLastEditUser.Name = "ColumnLastEditUser";
            this.ColumnLastEditUser.ReadOnly = true;
            this.ColumnLastEditUser.Width = 110;
            // 
            // ColumnMemo
            // 
            this.ColumnMemo.DataPropertyName = "Memo";
            this.ColumnMemo.HeaderText = "备注";
            this.ColumnMemo.Name = "ColumnMemo";
            this.ColumnMemo.ReadOnly = true;
            // 
            // ColumnLogType
            // 
            this.ColumnLogType.DataPropertyName = "LogType";
            this.ColumnLogType.HeaderText = "操作";
            this.ColumnLogType.Name = "ColumnLogType";
            this.ColumnLogType.ReadOnly = true;
            this.ColumnLogType.Width = 60;
            // 
            // ColumnLogUser
            // 
            this.ColumnLogUser.DataPropertyName = "LogUser";
            this.ColumnLogUser.HeaderText = "操作人";
            this.ColumnLogUser.Name = "ColumnLogUser";
            this.ColumnLogUser.ReadOnly = true;
            this.ColumnLogUser.Width = 70;
            // 
            // ColumnLogTime
            // 
            this.ColumnLogTime.DataPropertyName = "LogTime";
            this.ColumnLogTime.HeaderText = "操作时间";
            this.ColumnLogTime.Name = "ColumnLogTime";
            this.ColumnLogTime.ReadOnly = true;
            this.ColumnLogTime.Width = 120;
            // 
            // AfterSaleLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(947, 537);
            this.Controls.Add(this.splitContainer1);
            this.Name = "AfterSaleLog";
            this.Text = "售后单修改日志";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MiniERP.Controls.MyTextBox txtAfterSaleId;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private Controls.MyDateRange dateLogTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAfterSaleId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSender;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSendTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomerName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomerType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomerContactInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSpecification;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIdentityCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBuySite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBuyTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOrderId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInitialSurvey;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRepairMaxPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFaultInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAccessories;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLastEditTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLastEditUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMemo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLogType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLogUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLogTime;



    }
}

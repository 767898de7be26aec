using System.ComponentModel;
using MiniERP.Controls;

namespace MiniERP.Forms.Widgets
{
    partial class LatestSalesItem
    {
        private IContainer components;
        private MiniDataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnItemDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMargin;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridView1 = new MiniDataGridView();
            ColumnItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColumnItemDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColumnQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColumnUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColumnPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColumnMargin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(dataGridView1);
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ColumnItemId, ColumnItemDescription, ColumnQty, ColumnUnit, ColumnPrice, ColumnMargin });
            dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView1.Location = new System.Drawing.Point(0, 0);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowTemplate.Height = 23;
            dataGridView1.Size = new System.Drawing.Size(448, 252);
            dataGridView1.TabIndex = 0;
            // 
            // ColumnItemId
            // 
            ColumnItemId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            ColumnItemId.DataPropertyName = "ItemId";
            ColumnItemId.HeaderText = "编号";
            ColumnItemId.Name = "ColumnItemId";
            ColumnItemId.ReadOnly = true;
            ColumnItemId.Width = 54;
            // 
            // ColumnItemDescription
            // 
            ColumnItemDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            ColumnItemDescription.DataPropertyName = "ItemDescription";
            ColumnItemDescription.HeaderText = "商品描述";
            ColumnItemDescription.Name = "ColumnItemDescription";
            ColumnItemDescription.ReadOnly = true;
            ColumnItemDescription.Width = 78;
            // 
            // ColumnQty
            // 
            ColumnQty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            ColumnQty.DataPropertyName = "Qty";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColumnQty.DefaultCellStyle = dataGridViewCellStyle1;
            ColumnQty.HeaderText = "数量";
            ColumnQty.Name = "ColumnQty";
            ColumnQty.ReadOnly = true;
            ColumnQty.Width = 54;
            // 
            // ColumnUnit
            // 
            ColumnUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            ColumnUnit.DataPropertyName = "Unit";
            ColumnUnit.HeaderText = "单位";
            ColumnUnit.Name = "ColumnUnit";
            ColumnUnit.ReadOnly = true;
            ColumnUnit.Width = 54;
            // 
            // ColumnPrice
            // 
            ColumnPrice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            ColumnPrice.DataPropertyName = "Price";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColumnPrice.DefaultCellStyle = dataGridViewCellStyle2;
            ColumnPrice.HeaderText = "金额";
            ColumnPrice.Name = "ColumnPrice";
            ColumnPrice.ReadOnly = true;
            ColumnPrice.Width = 54;
            // 
            // ColumnMargin
            // 
            ColumnMargin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            ColumnMargin.DataPropertyName = "Margin";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColumnMargin.DefaultCellStyle = dataGridViewCellStyle3;
            ColumnMargin.HeaderText = "毛利";
            ColumnMargin.Name = "ColumnMargin";
            ColumnMargin.ReadOnly = true;
            ColumnMargin.Width = 54;
            // 
            // LatestSalesItem
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "LatestSalesItem";
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }
    }
}

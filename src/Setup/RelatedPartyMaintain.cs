/*
 * Supplier maintenance window whose upper pane lists suppliers loaded from the API and whose lower
 * pane adds a new supplier. A successful add clears the name box and reloads the list through the
 * same BindRelatedParty call that Load uses. The lower pane is the split container's fixed panel,
 * so resizing the window only grows or shrinks the grid.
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
    /// 供应商维护：供应商列表和添加供应商
    /// </summary>
    public class RelatedPartyMaintain : FormBase
    {
        private SplitContainer splitContainer1;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColumnRelatedPartyId;
        private DataGridViewTextBoxColumn ColumnRelatedPartyName;
        private DataGridViewTextBoxColumn ColumnShortName;
        private DataGridViewTextBoxColumn ColumnContactPerson;
        private DataGridViewTextBoxColumn ColumnContactInfo;
        private DataGridViewTextBoxColumn ColumnAddress;
        private Label label1;
        private TextBox txtRelatedPartyName;
        private Label label2;
        private TextBox txtShortName;
        private Label label3;
        private TextBox txtContactPerson;
        private Label label4;
        private TextBox txtContactInfo;
        private Label label5;
        private TextBox txtAddress;
        private Label label6;
        private TextBox txtMemo;
        private Button btAdd;

        public RelatedPartyMaintain()
        {
            InitializeComponent();
            dataGridView1.AutoGenerateColumns = false;
        }

        private void RelatedPartyMaintain_Load(object sender, EventArgs e)
        {
            BindRelatedParty();
        }

        /// <summary>
        /// This method is async void and its callers don't await it, so control returns to them at
        /// the first await; load failures are shown here because an exception escaping an async
        /// void method would not reach the caller.
        /// </summary>
        private async void BindRelatedParty()
        {
            try
            {
                var list = await ApiHelper.GetAsync<List<RelatedParty>>("api/RelatedParties/Get", false);
                dataGridView1.DataSource = new BindingCollection<RelatedParty>(list);
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
        }

        private async void btAdd_Click(object sender, EventArgs e)
        {
            // Only the name is required: if the result of this call is empty, the add stops here.
            // Each field is passed through the same call, each with its own length argument.
            string relatedPartyName = AppUtility.TransactSQLInjection(txtRelatedPartyName.Text, 100);
            if (string.IsNullOrEmpty(relatedPartyName))
            {
                AppUtility.MessageBoxInformation("供应商名称不能为空！");
                txtRelatedPartyName.Focus();
                return;
            }
            // LastEditTime comes from the client clock and LastEditUser from the logged-in user's
            // id, so ApiHelper.LoginInfo must already be set.
            var relatedParty = new RelatedParty
            {
                RelatedPartyName = relatedPartyName,
                ShortName = AppUtility.TransactSQLInjection(txtShortName.Text, 50),
                ContactPerson = AppUtility.TransactSQLInjection(txtContactPerson.Text, 50),
                ContactInfo = AppUtility.TransactSQLInjection(txtContactInfo.Text, 100),
                Address = AppUtility.TransactSQLInjection(txtAddress.Text, 255),
                Memo = AppUtility.TransactSQLInjection(txtMemo.Text, 255),
                LastEditTime = DateTime.Now,
                LastEditUser = ApiHelper.LoginInfo.UserId
            };
            btAdd.Enabled = false;
            try
            {
                var response = await ApiHelper.PostAsync(relatedParty, "api/RelatedParties/Create");
                // The response message is shown for every status, but the form resets only on 200
                // OK; even then only the name box is cleared and the other boxes keep their text.
                ApiHelper.MessageBox(response);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    txtRelatedPartyName.Text = string.Empty;
                    // BindRelatedParty isn't awaited, so the finally block re-enables the button
                    // before the reloaded list arrives.
                    BindRelatedParty();
                }
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
            finally
            {
                btAdd.Enabled = true;
            }
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.dataGridView1 = new DataGridView();
            this.ColumnRelatedPartyId = CreateColumn("RelatedPartyId", "编号", 60);
            this.ColumnRelatedPartyName = CreateColumn("RelatedPartyName", "供应商名称", 150);
            this.ColumnShortName = CreateColumn("ShortName", "简称", 100);
            this.ColumnContactPerson = CreateColumn("ContactPerson", "联系人", 100);
            this.ColumnContactInfo = CreateColumn("ContactInfo", "联系方式", 100);
            this.ColumnAddress = CreateColumn("Address", "地址", 180);
            this.label1 = new Label();
            this.txtRelatedPartyName = new TextBox();
            this.label2 = new Label();
            this.txtShortName = new TextBox();
            this.label3 = new Label();
            this.txtContactPerson = new TextBox();
            this.label4 = new Label();
            this.txtContactInfo = new TextBox();
            this.label5 = new Label();
            this.txtAddress = new TextBox();
            this.label6 = new Label();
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
            this.splitContainer1.Panel2.Controls.Add(this.txtRelatedPartyName);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.txtShortName);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this.txtContactPerson);
            this.splitContainer1.Panel2.Controls.Add(this.label4);
            this.splitContainer1.Panel2.Controls.Add(this.txtContactInfo);
            this.splitContainer1.Panel2.Controls.Add(this.label5);
            this.splitContainer1.Panel2.Controls.Add(this.txtAddress);
            this.splitContainer1.Panel2.Controls.Add(this.label6);
            this.splitContainer1.Panel2.Controls.Add(this.txtMemo);
            this.splitContainer1.Panel2.Controls.Add(this.btAdd);
            this.splitContainer1.Size = new Size(640, 400);
            this.splitContainer1.SplitterDistance = 260;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnRelatedPartyId,
                this.ColumnRelatedPartyName,
                this.ColumnShortName,
                this.ColumnContactPerson,
                this.ColumnContactInfo,
                this.ColumnAddress});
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
            this.label1.Text = "供应商名称：";
            // 
            // txtRelatedPartyName
            // 
            this.txtRelatedPartyName.Location = new Point(90, 14);
            this.txtRelatedPartyName.Name = "txtRelatedPartyName";
            this.txtRelatedPartyName.Size = new Size(220, 21);
            this.txtRelatedPartyName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(330, 18);
            this.label2.Name = "label2";
            this.label2.Text = "简称：";
            // 
            // txtShortName
            // 
            this.txtShortName.Location = new Point(390, 14);
            this.txtShortName.Name = "txtShortName";
            this.txtShortName.Size = new Size(220, 21);
            this.txtShortName.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 48);
            this.label3.Name = "label3";
            this.label3.Text = "联系人：";
            // 
            // txtContactPerson
            // 
            this.txtContactPerson.Location = new Point(90, 44);
            this.txtContactPerson.Name = "txtContactPerson";
            this.txtContactPerson.Size = new Size(220, 21);
            this.txtContactPerson.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(330, 48);
            this.label4.Name = "label4";
            this.label4.Text = "联系方式：";
            // 
            // txtContactInfo
            // 
            this.txtContactInfo.Location = new Point(390, 44);
            this.txtContactInfo.Name = "txtContactInfo";
            this.txtContactInfo.Size = new Size(220, 21);
            this.txtContactInfo.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 78);
            this.label5.Name = "label5";
            this.label5.Text = "地址：";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new Point(90, 74);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new Size(520, 21);
            this.txtAddress.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 108);
            this.label6.Name = "label6";
            this.label6.Text = "备注：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new Point(90, 104);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new Size(420, 21);
            this.txtMemo.TabIndex = 6;
            // 
            // btAdd
            // 
            this.btAdd.Location = new Point(535, 102);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new Size(75, 23);
            this.btAdd.TabIndex = 7;
            this.btAdd.Text = "添加";
            this.btAdd.Click += new EventHandler(this.btAdd_Click);
            // 
            // RelatedPartyMaintain
            // 
            this.AcceptButton = this.btAdd;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(640, 400);
            this.Controls.Add(this.splitContainer1);
            this.Name = "RelatedPartyMaintain";
            this.Text = "供应商维护";
            this.Load += new EventHandler(this.RelatedPartyMaintain_Load);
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

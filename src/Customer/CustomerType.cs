/*
 * Manages customer types in a form backed by an HTTP API: the top grid lists every type fetched
 * from the server, highest discount first, and the bottom panel adds, updates or deletes one type.
 * The isAdd flag decides whether submit posts to Create or Update. Reset and a successful delete
 * set it to true, and a grid click sets it to false. In update mode the record id is carried in
 * the name box's Tag, from loading a row to saving or deleting it. Discounts are typed as whole
 * percentages and sent as fractions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using MiniERP.App_Helper;
using MiniERP.Controls;
using MiniERP.Models;
using Newtonsoft.Json;
namespace MiniERP.Customer
{
    public class CustomerType : FormBase
    {
        private IContainer components = null;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView1;
        private Button btnReset;
        private Button btnSubmit;
        private TextBox txtMemo;
        private TextBox txtCustomerTypeName;
        private Label label3;
        private Label label2;
        private Label label1;
        private MyTextBox txtDiscountRate;
        private Label label4;
        private Button btnDelete;
        private DataGridViewTextBoxColumn ColumnCustomerTypeId;
        private DataGridViewTextBoxColumn ColumnCustomerTypeName;
        private DataGridViewTextBoxColumn ColumnDiscountRate;
        private DataGridViewTextBoxColumn ColumnLastEditUser;
        private DataGridViewTextBoxColumn ColumnLastEditTime;
        private DataGridViewTextBoxColumn ColumnMemo;

        /// <summary>
        /// True means submit creates a new type. False, set by a grid row click, means submit
        /// updates the type whose id is held in txtCustomerTypeName.Tag.
        /// </summary>
        bool isAdd = true;

        public CustomerType()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Submit stays disabled until the first list fetch finishes, and the finally block in
        /// BindCustomerType re-enables it even on error. The fetch is not awaited, so reset runs at
        /// once.
        /// </summary>
        private void CustomerType_Load(object sender, EventArgs e)
        {
            dataGridView1.AutoGenerateColumns = false;

            btnSubmit.Enabled = false;
            _ = BindCustomerType();

            btnReset_Click(null, null);
        }

        /// <summary>
        /// Reassigning DataSource rebuilds the grid rows and drops the selection, which is why Save
        /// restores the selection by index after calling this.
        /// </summary>
        async Task BindCustomerType()
        {
            try
            {
                var list =
                    await
                    ApiHelper.GetAsync<List<Models.CustomerType>>("api/CustomerType/Get");
                // The comparison puts y before x, which gives descending order. For example, a
                // type with 0.95 is listed before one with 0.80.
                list.Sort((x, y) => y.DiscountRate.CompareTo(x.DiscountRate));
                            
                dataGridView1.DataSource = new BindingCollection<Models.CustomerType>(list);
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);

            }
            finally
            {
                btnSubmit.Enabled = true;
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Emptiness is checked on the value returned by TransactSQLInjection, which uses a
            // limit of 50 here and 255 for the memo.
            string customerTypeName = AppUtility.TransactSQLInjection(txtCustomerTypeName.Text,50);
            int discountRate;
            string memo = AppUtility.TransactSQLInjection(txtMemo.Text,255);
            if (string.IsNullOrEmpty(customerTypeName))
            {
                AppUtility.MessageBoxInformation("类型名称不能为空！");
                txtCustomerTypeName.Focus();
                return;
            }

            // The text is trimmed, and only integers above zero pass. "0", "-5" and "9.5" are
            // rejected, and no upper bound is applied.
            if (!int.TryParse(txtDiscountRate.Text.Trim(), out discountRate) || discountRate <= 0)
            {
                AppUtility.MessageBoxInformation("折扣必须为大于零的数字！");
                txtDiscountRate.Focus();
                return;
            }

            Models.CustomerType customerType = new Models.CustomerType()
                                                   {
                                                       CustomerTypeName = customerTypeName,
                                                       DiscountRate = discountRate*0.01M,
                                                       LastEditTime = DateTime.Now,
                                                       LastEditUser =
                                                        ApiHelper.LoginInfo.UserId,
                                                       Memo = memo
                                                   };

            Save(customerType);



        }

        /// <summary>
        /// Because this is async void, exceptions cannot reach the caller, so every failure,
        /// including those from the reload, is reported by the catch block.
        /// </summary>
        async void Save(Models.CustomerType model)
        {
            try
            {
                if (isAdd)
                {

                    HttpResponseMessage response =
                        await
                        ApiHelper.PostAsync(model, "api/CustomerType/Create");
                    ApiHelper.MessageBox(response);
                }
                else
                {
                    model.CustomerTypeId = Convert.ToInt32(txtCustomerTypeName.Tag);

                    HttpResponseMessage response =
                        await
                        ApiHelper.PostAsync(model, "api/CustomerType/Update");
                    ApiHelper.MessageBox(response);

                }


                #region 更新dataGridView的选定项



                // The index is taken before the reload rebuilds the rows, and the same position is
                // selected afterwards. Because the list is re-sorted by discount, the row at that
                // index can hold a different type after a discount change.
                int index = 0;
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    index = dataGridView1.SelectedRows[0].Cells[0].RowIndex;
                }
                await BindCustomerType();
                // This guards against the list having shrunk, for example if another user deleted
                // rows.
                if (dataGridView1.Rows.Count > index)
                {
                    dataGridView1.Rows[index].Selected = true;
                }

                #endregion


            }
            catch (Exception ex)
            {

                AppUtility.MessageBoxError(ex);
            }
        }

        /// <summary>
        /// This returns to add mode. Tag is not cleared, but Save ignores it while isAdd is true.
        /// The default of 100 submits as 1.00M.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            isAdd = true;
            txtCustomerTypeName.Text = "";
            txtDiscountRate.Text = "100";
            txtMemo.Text = "";
            btnDelete.Enabled = false;
            btnSubmit.Text = "添加";
        }

        /// <summary>
        /// A RowIndex of -1 is a header click and is ignored. The id is read from the hidden id
        /// column by its name. The mode switches at once, while the fields fill asynchronously.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex == -1)
            {
                return;
            }
            string id =
                dataGridView1.Rows[e.RowIndex].Cells["ColumnCustomerTypeId"].Value.ToString();

            BindCustomerType(id);
            isAdd = false;
            btnDelete.Enabled = true;
            btnSubmit.Text = "更新";
        }

        /// <summary>
        /// This fills the editor and stores the id in Tag for Save and delete. The percentage shown
        /// matches the form in which submit expects input.
        /// </summary>
        async void BindCustomerType(string id)
        {
            try
            {
                var model =
                    await
                    ApiHelper.GetAsync<Models.CustomerType>(string.Format("api/CustomerType/Get/{0}", id));

                txtCustomerTypeName.Text = model.CustomerTypeName;
                txtCustomerTypeName.Tag = model.CustomerTypeId;
                txtDiscountRate.Text = (model.DiscountRatePercentage).ToString();
                txtMemo.Text = model.Memo;
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
        }

        async void btnDelete_Click(object sender, EventArgs e)
        {
            if (AppUtility.MessageBoxQuestion(string.Format("确定要删除“{0}”的会员类型吗？",
                                                            txtCustomerTypeName.Text.Trim())) ==
                DialogResult.Yes)
            {

                #region 套路一：压根就想禁用按钮，请在入口添加 btnDelete.Enabled = false;  在finally语句块里面 btnDelete.Enabled = true;在需要确认后执行的语句添加return语句。

                // The button stays disabled while the delete request runs, which blocks a second
                // click. A failure re-enables it in the finally block; a success leaves add mode.
                btnDelete.Enabled = false;

                try
                {
                    // The id comes from Tag, which was set by the last row load, and the returned
                    // string is not used.
                    await
                        ApiHelper.GetAsync<string>(string.Format("api/CustomerType/Delete/{0}",
                                                         txtCustomerTypeName.Tag));
                    AppUtility.MessageBoxInformation("删除成功！");
                    // The deleted record can no longer be updated or deleted, so the form goes
                    // back to add mode.
                    btnReset_Click(null, null);
                    await BindCustomerType();
                }
                catch (Exception ex)
                {

                    // Unlike the other handlers, this one shows only the exception message in an
                    // information box.
                    AppUtility.MessageBoxInformation(ex.Message);
                }
                finally
                {

                    btnDelete.Enabled = !isAdd;
                }

                #endregion


            }





        }

        /// <summary>
        /// The components container is disposed only when Dispose is called explicitly, not from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid sits in the top panel and the editor in the bottom panel, whose height is
        /// fixed. Columns bind by DataPropertyName, and the discount column shows
        /// DiscountRatePercentage. The hidden id column must keep its name, because the CellClick
        /// handler looks it up by that name.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            this.splitContainer1 = new SplitContainer();
            this.dataGridView1 = new DataGridView();
            this.btnDelete = new Button();
            this.label4 = new Label();
            this.txtDiscountRate = new MyTextBox();
            this.btnReset = new Button();
            this.btnSubmit = new Button();
            this.txtMemo = new TextBox();
            this.txtCustomerTypeName = new TextBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.ColumnCustomerTypeId = new DataGridViewTextBoxColumn();
            this.ColumnCustomerTypeName = new DataGridViewTextBoxColumn();
            this.ColumnDiscountRate = new DataGridViewTextBoxColumn();
            this.ColumnLastEditUser = new DataGridViewTextBoxColumn();
            this.ColumnLastEditTime = new DataGridViewTextBoxColumn();
            this.ColumnMemo = new DataGridViewTextBoxColumn();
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
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.btnDelete);
            this.splitContainer1.Panel2.Controls.Add(this.label4);
            this.splitContainer1.Panel2.Controls.Add(this.txtDiscountRate);
            this.splitContainer1.Panel2.Controls.Add(this.btnReset);
            this.splitContainer1.Panel2.Controls.Add(this.btnSubmit);
            this.splitContainer1.Panel2.Controls.Add(this.txtMemo);
            this.splitContainer1.Panel2.Controls.Add(this.txtCustomerTypeName);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Size = new Size(644, 392);
            this.splitContainer1.SplitterDistance = 276;
            this.splitContainer1.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnCustomerTypeId,
                this.ColumnCustomerTypeName,
                this.ColumnDiscountRate,
                this.ColumnLastEditUser,
                this.ColumnLastEditTime,
                this.ColumnMemo});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = defaultCellStyle;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidth = 5;
            this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(644, 276);
            this.dataGridView1.TabIndex = 100;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new Point(94, 77);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 105;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(575, 18);
            this.label4.Name = "label4";
            this.label4.Size = new Size(11, 12);
            this.label4.TabIndex = 104;
            this.label4.Text = "%";
            // 
            // txtDiscountRate
            // 
            this.txtDiscountRate.ForeColor = Color.Black;
            this.txtDiscountRate.Format = FormatType.Integer;
            this.txtDiscountRate.Location = new Point(384, 14);
            this.txtDiscountRate.Name = "txtDiscountRate";
            this.txtDiscountRate.Size = new Size(189, 21);
            this.txtDiscountRate.TabIndex = 2;
            this.txtDiscountRate.Text = "100";
            // 
            // btnReset
            // 
            this.btnReset.Location = new Point(12, 77);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(75, 23);
            this.btnReset.TabIndex = 102;
            this.btnReset.Text = "重置";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Font = new Font("SimSun", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnSubmit.Location = new Point(263, 77);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new Size(75, 23);
            this.btnSubmit.TabIndex = 5;
            this.btnSubmit.Text = "添加";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new Point(84, 43);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new Size(489, 21);
            this.txtMemo.TabIndex = 3;
            // 
            // txtCustomerTypeName
            // 
            this.txtCustomerTypeName.Location = new Point(84, 14);
            this.txtCustomerTypeName.Name = "txtCustomerTypeName";
            this.txtCustomerTypeName.Size = new Size(234, 21);
            this.txtCustomerTypeName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(45, 46);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "备注：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(337, 18);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "折扣：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(21, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "类型名称：";
            // 
            // ColumnCustomerTypeId
            // 
            this.ColumnCustomerTypeId.DataPropertyName = "CustomerTypeId";
            this.ColumnCustomerTypeId.HeaderText = "CustomerTypeId";
            this.ColumnCustomerTypeId.Name = "ColumnCustomerTypeId";
            this.ColumnCustomerTypeId.ReadOnly = true;
            this.ColumnCustomerTypeId.Visible = false;
            // 
            // ColumnCustomerTypeName
            // 
            this.ColumnCustomerTypeName.DataPropertyName = "CustomerTypeName";
            this.ColumnCustomerTypeName.HeaderText = "类型名称";
            this.ColumnCustomerTypeName.Name = "ColumnCustomerTypeName";
            this.ColumnCustomerTypeName.ReadOnly = true;
            this.ColumnCustomerTypeName.Width = 130;
            // 
            // ColumnDiscountRate
            // 
            this.ColumnDiscountRate.DataPropertyName = "DiscountRatePercentage";
            this.ColumnDiscountRate.HeaderText = "折扣";
            this.ColumnDiscountRate.Name = "ColumnDiscountRate";
            this.ColumnDiscountRate.ReadOnly = true;
            this.ColumnDiscountRate.Width = 60;
            // 
            // ColumnLastEditUser
            // 
            this.ColumnLastEditUser.DataPropertyName = "LastEditUser";
            this.ColumnLastEditUser.HeaderText = "最近编辑用户";
            this.ColumnLastEditUser.Name = "ColumnLastEditUser";
            this.ColumnLastEditUser.ReadOnly = true;
            this.ColumnLastEditUser.Width = 120;
            // 
            // ColumnLastEditTime
            // 
            this.ColumnLastEditTime.DataPropertyName = "LastEditTime";
            this.ColumnLastEditTime.HeaderText = "最近编辑时间";
            this.ColumnLastEditTime.Name = "ColumnLastEditTime";
            this.ColumnLastEditTime.ReadOnly = true;
            this.ColumnLastEditTime.Width = 120;
            // 
            // ColumnMemo
            // 
            this.ColumnMemo.DataPropertyName = "Memo";
            this.ColumnMemo.HeaderText = "备注";
            this.ColumnMemo.Name = "ColumnMemo";
            this.ColumnMemo.ReadOnly = true;
            this.ColumnMemo.Width = 200;
            // 
            // CustomerType
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(644, 392);
            this.Controls.Add(this.splitContainer1);
            this.Name = "CustomerType";
            this.Text = "会员类型";
            this.Load += new EventHandler(this.CustomerType_Load);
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

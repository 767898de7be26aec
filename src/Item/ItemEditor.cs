/*
 * A dialog that creates one item. On load the category, brand, specification and unit lists are
 * bound. On save, the name and prices are checked and each text field passes through
 * AppUtility.TransactSQLInjection. The values are then put into an Item stamped with the logged-in
 * user and the current time, and posted to the API. A caller may preset Barcode, and gets
 * DialogResult.OK only when the server answers 200.
 */
using MiniERP.App_Helper;
using MiniERP.Controls;
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace MiniERP.Item
{
    /// <summary>
    /// 新增商品
    /// </summary>
    public class ItemEditor : FormBase
    {
        private Label label1;
        private ComboBox comboCategory;
        private Label label2;
        private TextBox txtItemName;
        private Label label3;
        private ComboBox comboBrand;
        private Label label4;
        private TextBox txtModel;
        private Label label5;
        private ComboBox comboSpecification;
        private Label label6;
        private ComboBox comboUnit;
        private Label label7;
        private TextBox txtBarcode;
        private Label label8;
        private MyTextBox txtListPrice;
        private Label label9;
        private MyTextBox txtMinPrice;
        private Label label10;
        private TextBox txtMemo;
        private Button btSave;

        public ItemEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 条码，由调用者填入
        /// </summary>
        public string Barcode
        {
            get { return txtBarcode.Text; }
            set { txtBarcode.Text = value; }
        }

        private void ItemEditor_Load(object sender, EventArgs e)
        {
            comboCategory.DataSource = Resources.GetCategoryList();
            comboCategory.DisplayMember = "CategoryName";
            comboCategory.ValueMember = "CategoryId";
            AppUtility.BindComboBox(comboBrand, Config.Instance.BrandList);
            AppUtility.BindComboBox(comboSpecification, Config.Instance.SpecificationList);
            AppUtility.BindComboBox(comboUnit, Config.Instance.ItemUnitList);
        }

        private async void btSave_Click(object sender, EventArgs e)
        {
            // The empty check runs on the helper's result rather than the raw text, so whatever
            // the helper returns decides whether the name is accepted.
            string itemName = AppUtility.TransactSQLInjection(txtItemName.Text, 50);
            if (string.IsNullOrEmpty(itemName))
            {
                AppUtility.MessageBoxInformation("商品名称不能为空！");
                txtItemName.Focus();
                return;
            }
            decimal listPrice, minPrice;
            // The || short-circuits, so a bad list price skips parsing the min price. Either
            // failure puts the focus on the list price box, even when only the min price is wrong.
            if (!decimal.TryParse(txtListPrice.Text.Trim(), out listPrice) || !decimal.TryParse(txtMinPrice.Text.Trim(), out minPrice))
            {
                AppUtility.MessageBoxInformation("价格必须为数字！");
                txtListPrice.Focus();
                return;
            }
            // If the category list is empty, SelectedValue is null and Convert.ToInt32 gives 0.
            // Brand, specification and unit take the combo's Text, so a typed value that is not in
            // the list is saved as typed.
            var item = new Models.Item
            {
                CategoryId = Convert.ToInt32(comboCategory.SelectedValue),
                ItemName = itemName,
                Brand = AppUtility.TransactSQLInjection(comboBrand.Text, 50),
                Model = AppUtility.TransactSQLInjection(txtModel.Text, 50),
                Specification = AppUtility.TransactSQLInjection(comboSpecification.Text, 50),
                Unit = AppUtility.TransactSQLInjection(comboUnit.Text, 10),
                Barcode = AppUtility.TransactSQLInjection(txtBarcode.Text, 50),
                ListPrice = listPrice,
                MinPrice = minPrice,
                Memo = AppUtility.TransactSQLInjection(txtMemo.Text, 255),
                LastEditUser = ApiHelper.LoginInfo.UserId,
                LastEditTime = DateTime.Now
            };
            // A disabled button raises no Click, so a second click cannot post the item again
            // while the request is pending. The finally block re-enables it on success, on failure
            // and when the form closes.
            btSave.Enabled = false;
            try
            {
                var response = await ApiHelper.PostAsync(item, "api/Items/Create");
                // The response is shown whatever its status. Only 200 OK closes the dialog. Any
                // other status leaves the form open with its fields intact for correction.
                ApiHelper.MessageBox(response);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
            finally
            {
                btSave.Enabled = true;
            }
        }

        /// <summary>
        /// Category uses DropDownList, while brand, specification and unit keep the default
        /// editable style, which is why save reads their Text.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.comboCategory = new ComboBox();
            this.label2 = new Label();
            this.txtItemName = new TextBox();
            this.label3 = new Label();
            this.comboBrand = new ComboBox();
            this.label4 = new Label();
            this.txtModel = new TextBox();
            this.label5 = new Label();
            this.comboSpecification = new ComboBox();
            this.label6 = new Label();
            this.comboUnit = new ComboBox();
            this.label7 = new Label();
            this.txtBarcode = new TextBox();
            this.label8 = new Label();
            this.txtListPrice = new MyTextBox();
            this.label9 = new Label();
            this.txtMinPrice = new MyTextBox();
            this.label10 = new Label();
            this.txtMemo = new TextBox();
            this.btSave = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Text = "类别：";
            // 
            // comboCategory
            // 
            this.comboCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboCategory.Location = new Point(90, 16);
            this.comboCategory.Name = "comboCategory";
            this.comboCategory.Size = new Size(150, 20);
            this.comboCategory.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(24, 50);
            this.label2.Name = "label2";
            this.label2.Text = "名称：";
            // 
            // txtItemName
            // 
            this.txtItemName.Location = new Point(90, 46);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Size = new Size(360, 21);
            this.txtItemName.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(24, 80);
            this.label3.Name = "label3";
            this.label3.Text = "品牌：";
            // 
            // comboBrand
            // 
            this.comboBrand.Location = new Point(90, 76);
            this.comboBrand.Name = "comboBrand";
            this.comboBrand.Size = new Size(150, 20);
            this.comboBrand.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(250, 80);
            this.label4.Name = "label4";
            this.label4.Text = "型号：";
            // 
            // txtModel
            // 
            this.txtModel.Location = new Point(300, 76);
            this.txtModel.Name = "txtModel";
            this.txtModel.Size = new Size(150, 21);
            this.txtModel.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(24, 110);
            this.label5.Name = "label5";
            this.label5.Text = "规格：";
            // 
            // comboSpecification
            // 
            this.comboSpecification.Location = new Point(90, 106);
            this.comboSpecification.Name = "comboSpecification";
            this.comboSpecification.Size = new Size(150, 20);
            this.comboSpecification.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(250, 110);
            this.label6.Name = "label6";
            this.label6.Text = "单位：";
            // 
            // comboUnit
            // 
            this.comboUnit.Location = new Point(300, 106);
            this.comboUnit.Name = "comboUnit";
            this.comboUnit.Size = new Size(150, 20);
            this.comboUnit.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(24, 140);
            this.label7.Name = "label7";
            this.label7.Text = "条码：";
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new Point(90, 136);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new Size(360, 21);
            this.txtBarcode.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(24, 170);
            this.label8.Name = "label8";
            this.label8.Text = "零售价：";
            // 
            // txtListPrice
            // 
            this.txtListPrice.Format = FormatType.Decimal;
            this.txtListPrice.Location = new Point(90, 166);
            this.txtListPrice.Name = "txtListPrice";
            this.txtListPrice.Size = new Size(150, 21);
            this.txtListPrice.TabIndex = 8;
            this.txtListPrice.Text = "0.00";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(250, 170);
            this.label9.Name = "label9";
            this.label9.Text = "最低价：";
            // 
            // txtMinPrice
            // 
            this.txtMinPrice.Format = FormatType.Decimal;
            this.txtMinPrice.Location = new Point(300, 166);
            this.txtMinPrice.Name = "txtMinPrice";
            this.txtMinPrice.Size = new Size(150, 21);
            this.txtMinPrice.TabIndex = 9;
            this.txtMinPrice.Text = "0.00";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(24, 200);
            this.label10.Name = "label10";
            this.label10.Text = "备注：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new Point(90, 196);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new Size(360, 21);
            this.txtMemo.TabIndex = 10;
            // 
            // btSave
            // 
            this.btSave.Location = new Point(200, 232);
            this.btSave.Name = "btSave";
            this.btSave.Size = new Size(75, 23);
            this.btSave.TabIndex = 11;
            this.btSave.Text = "保存";
            this.btSave.Click += new EventHandler(this.btSave_Click);
            // 
            // ItemEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 272);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboCategory);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtItemName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBrand);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtModel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboSpecification);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboUnit);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtBarcode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtListPrice);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtMinPrice);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.btSave);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItemEditor";
            this.Text = "新增商品";
            this.Load += new EventHandler(this.ItemEditor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

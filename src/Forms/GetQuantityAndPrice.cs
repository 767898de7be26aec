/*
 * A modal dialog that shows an item, its warehouse, available quantity and identity code
 * read-only, and asks for quantity, price and memo. The constructor fills the fields, defaults the
 * quantity to 1 and locks it when an identity code is given. btOK_Click validates the inputs, then
 * sets Quantity, Price and Memo and closes with DialogResult.OK. Cancel closes through
 * CancelButton and leaves those properties at their defaults: 0, 0 and null.
 */
using MiniERP.App_Helper;
using MiniERP.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiniERP.Forms
{
    /// <summary>
    /// 询问商品的数量、单价和备注；有串码时数量固定为1
    /// </summary>
    public class GetQuantityAndPrice : FormBase
    {
        private Label label1;
        private TextBox txtItem;
        private Label label2;
        private TextBox txtWarehouse;
        private Label label3;
        private TextBox txtAvailableQty;
        private Label label4;
        private TextBox txtIdentityCode;
        private Label label5;
        private MyTextBox txtQuantity;
        private Label lblPrice;
        private MyTextBox txtPrice;
        private Label label7;
        private TextBox txtMemo;
        private CheckBox ckbSameSetup;
        private Button btOK;
        private Button btCancel;

        public GetQuantityAndPrice(string itemId, string itemDescription, string warehouseName, string identityCode, int availableQty, decimal price, EnumHelper.FunctionModule module)
        {
            InitializeComponent();
            txtItem.Text = itemId + " " + itemDescription;
            txtWarehouse.Text = warehouseName;
            txtAvailableQty.Text = availableQty.ToString();
            txtIdentityCode.Text = identityCode;
            txtQuantity.Text = "1";
            txtQuantity.ReadOnly = !string.IsNullOrEmpty(identityCode);
            // Shown with two decimals, so 12.5 appears as 12.50.
            txtPrice.Text = price.ToString("0.00");
            // Only InventoryAdd labels the field as a purchase price; every other module shows a
            // unit price.
            lblPrice.Text = module == EnumHelper.FunctionModule.InventoryAdd ? "进价：" : "单价：";
        }

        /// <summary>
        /// 相同商品不再询问
        /// </summary>
        public bool EnabledSameSetup
        {
            // Lets the caller read whether the user asked not to be prompted again for the same
            // item.
            get { return ckbSameSetup.Checked; }
            set { ckbSameSetup.Checked = value; }
        }

        public int Quantity { get; private set; }

        public decimal Price { get; private set; }

        public string Memo { get; private set; }

        private void btOK_Click(object sender, EventArgs e)
        {
            int quantity;
            // The trimmed text must parse as a whole number of at least 1. On failure the message
            // shows, focus returns to the field and the dialog stays open.
            if (!int.TryParse(txtQuantity.Text.Trim(), out quantity) || quantity <= 0)
            {
                AppUtility.MessageBoxInformation("数量必须为大于零的整数！");
                txtQuantity.Focus();
                return;
            }
            decimal price;
            // Zero is accepted; a negative or non-numeric price keeps the dialog open with focus
            // on the price.
            if (!decimal.TryParse(txtPrice.Text.Trim(), out price) || price < 0)
            {
                AppUtility.MessageBoxInformation("价格必须为大于或等于零的数字！");
                txtPrice.Focus();
                return;
            }
            Quantity = quantity;
            Price = price;
            Memo = AppUtility.TransactSQLInjection(txtMemo.Text, 255);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtItem = new TextBox();
            this.label2 = new Label();
            this.txtWarehouse = new TextBox();
            this.label3 = new Label();
            this.txtAvailableQty = new TextBox();
            this.label4 = new Label();
            this.txtIdentityCode = new TextBox();
            this.label5 = new Label();
            this.txtQuantity = new MyTextBox();
            this.lblPrice = new Label();
            this.txtPrice = new MyTextBox();
            this.label7 = new Label();
            this.txtMemo = new TextBox();
            this.ckbSameSetup = new CheckBox();
            this.btOK = new Button();
            this.btCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Text = "商品：";
            // 
            // txtItem
            // 
            this.txtItem.Location = new Point(90, 16);
            this.txtItem.Name = "txtItem";
            this.txtItem.ReadOnly = true;
            this.txtItem.Size = new Size(260, 21);
            this.txtItem.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(24, 50);
            this.label2.Name = "label2";
            this.label2.Text = "仓库：";
            // 
            // txtWarehouse
            // 
            this.txtWarehouse.Location = new Point(90, 46);
            this.txtWarehouse.Name = "txtWarehouse";
            this.txtWarehouse.ReadOnly = true;
            this.txtWarehouse.Size = new Size(100, 21);
            this.txtWarehouse.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(196, 50);
            this.label3.Name = "label3";
            this.label3.Text = "可用数量：";
            // 
            // txtAvailableQty
            // 
            this.txtAvailableQty.Location = new Point(262, 46);
            this.txtAvailableQty.Name = "txtAvailableQty";
            this.txtAvailableQty.ReadOnly = true;
            this.txtAvailableQty.Size = new Size(88, 21);
            this.txtAvailableQty.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(24, 80);
            this.label4.Name = "label4";
            this.label4.Text = "串码：";
            // 
            // txtIdentityCode
            // 
            this.txtIdentityCode.Location = new Point(90, 76);
            this.txtIdentityCode.Name = "txtIdentityCode";
            this.txtIdentityCode.ReadOnly = true;
            this.txtIdentityCode.Size = new Size(260, 21);
            this.txtIdentityCode.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(24, 110);
            this.label5.Name = "label5";
            this.label5.Text = "数量：";
            // 
            // txtQuantity
            // 
            this.txtQuantity.Format = FormatType.Integer;
            this.txtQuantity.Location = new Point(90, 106);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Size = new Size(100, 21);
            this.txtQuantity.TabIndex = 1;
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new Point(196, 110);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Text = "单价：";
            // 
            // txtPrice
            // 
            this.txtPrice.Format = FormatType.Decimal;
            this.txtPrice.Location = new Point(250, 106);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new Size(100, 21);
            this.txtPrice.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(24, 140);
            this.label7.Name = "label7";
            this.label7.Text = "备注：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new Point(90, 136);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new Size(260, 21);
            this.txtMemo.TabIndex = 3;
            // 
            // ckbSameSetup
            // 
            this.ckbSameSetup.AutoSize = true;
            this.ckbSameSetup.Location = new Point(90, 166);
            this.ckbSameSetup.Name = "ckbSameSetup";
            this.ckbSameSetup.TabIndex = 4;
            this.ckbSameSetup.Text = "相同商品不再询问";
            // 
            // btOK
            // 
            this.btOK.Location = new Point(110, 196);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(75, 23);
            this.btOK.TabIndex = 5;
            this.btOK.Text = "确定";
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(200, 196);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.TabIndex = 6;
            this.btCancel.Text = "取消";
            // 
            // GetQuantityAndPrice
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(380, 236);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtItem);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtWarehouse);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAvailableQty);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtIdentityCode);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtQuantity);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.ckbSameSetup);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetQuantityAndPrice";
            this.Text = "数量和价格";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Main window that shows the logged-in company and user, refreshes the sales widget on load, and
 * opens feature windows when NotifyHelper raises start-menu requests. Status messages raised
 * through NotifyHelper are written into the status strip. The constructor reads
 * ApiHelper.LoginInfo, so the form must be created after login has filled it; a null LoginInfo
 * throws a NullReferenceException there.
 */
using MiniERP.App_Helper;
using MiniERP.Forms.Widgets;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MiniERP
{
    /// <summary>
    /// 主窗口：开始菜单、首页小部件和状态栏
    /// </summary>
    public class MainForm : Form
    {
        private Panel panelTitle;
        private TitleBarButton titleBarButton1;
        private Label lblCompany;
        private LatestSalesItem latestSalesItem1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblUser;
        private ToolStripStatusLabel lblStatus;

        public MainForm()
        {
            InitializeComponent();
            lblCompany.Text = ApiHelper.LoginInfo.CompanyName;
            lblUser.Text = "当前用户：" + ApiHelper.LoginInfo.UserName;
            // These are static events, so they keep a reference to this form until FormClosed
            // removes both handlers; without that, a closed form would stay reachable and its
            // handlers would keep running.
            NotifyHelper.OnOpenDockContent += NotifyHelper_OnOpenDockContent;
            NotifyHelper.OnChangedBaseStatus += NotifyHelper_OnChangedBaseStatus;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            latestSalesItem1.RefreshData();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            NotifyHelper.OnOpenDockContent -= NotifyHelper_OnOpenDockContent;
            NotifyHelper.OnChangedBaseStatus -= NotifyHelper_OnChangedBaseStatus;
        }

        private void NotifyHelper_OnChangedBaseStatus(object sender, NotifyHelper.MessageEventArgs e)
        {
            lblStatus.Text = e.Message;
        }

        private void NotifyHelper_OnOpenDockContent(object sender, NotifyHelper.DockContentEventArgs e)
        {
            // Each listed StartMenu value opens one window; any other value does nothing.
            switch (e.DockContent)
            {
                case TitleBarButton.StartMenu.CustomerType:
                    AppUtility.FormShow(new Customer.CustomerType());
                    break;
                case TitleBarButton.StartMenu.AfterSaleLog:
                    AppUtility.FormShow(new AfterSale.AfterSaleLog());
                    break;
                case TitleBarButton.StartMenu.InventoryBatchAdd:
                    AppUtility.FormShow(new Inventory.InventoryBatchAdd());
                    break;
                case TitleBarButton.StartMenu.InventoryAlert:
                    // The items are picked first, by ticking them.
                    var picker = new Item.ItemSearch { IsDoubleClickClose = true, IsShowCheckBoxColumn = true };
                    // InventoryAlertAdd opens only if the picker returns OK and at least one item
                    // was ticked, and it receives only the ticked items' ItemIds.
                    if (AppUtility.FormShowDialog(picker) == DialogResult.OK && picker.SelectedItems.Count > 0)
                    {
                        AppUtility.FormShowDialog(new Inventory.InventoryAlertAdd(picker.SelectedItems.Select(x => x.ItemId).ToList(), 0));
                    }
                    break;
                case TitleBarButton.StartMenu.ItemSearch:
                    AppUtility.FormShow(new Item.ItemSearch());
                    break;
                case TitleBarButton.StartMenu.ItemHistory:
                    var itemSearch = new Item.ItemSearch { IsDoubleClickClose = true };
                    // This is the single-selection variant: ItemHistory opens only when the search
                    // returns OK with an item chosen, and it gets that item's id, name,
                    // specification and model.
                    if (AppUtility.FormShowDialog(itemSearch) == DialogResult.OK && itemSearch.SelectedItem != null)
                    {
                        var item = itemSearch.SelectedItem;
                        AppUtility.FormShow(new Item.ItemHistory(item.ItemId, item.ItemName, item.Specification, item.Model));
                    }
                    break;
                case TitleBarButton.StartMenu.RefundMaintain:
                    AppUtility.FormShow(new SalesOrder.RefundMaintain());
                    break;
                case TitleBarButton.StartMenu.SalesDailyReport:
                    AppUtility.FormShow(new SalesOrder.SalesDailyReport());
                    break;
                case TitleBarButton.StartMenu.AlterPassword:
                    AppUtility.FormShowDialog(new Account.AlterPassword());
                    break;
            }
        }

        /// <summary>
        /// Builds the title panel docked at the top, the sales widget, and the status strip, whose
        /// status label has Spring set so it takes the strip's remaining width.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTitle = new Panel();
            this.titleBarButton1 = new TitleBarButton();
            this.lblCompany = new Label();
            this.latestSalesItem1 = new LatestSalesItem();
            this.statusStrip1 = new StatusStrip();
            this.lblUser = new ToolStripStatusLabel();
            this.lblStatus = new ToolStripStatusLabel();
            this.panelTitle.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.titleBarButton1);
            this.panelTitle.Controls.Add(this.lblCompany);
            this.panelTitle.Dock = DockStyle.Top;
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new Size(800, 36);
            // 
            // titleBarButton1
            // 
            this.titleBarButton1.Location = new Point(6, 6);
            this.titleBarButton1.Name = "titleBarButton1";
            this.titleBarButton1.Size = new Size(75, 25);
            this.titleBarButton1.TabIndex = 0;
            this.titleBarButton1.Text = "开始";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Font = new Font("SimSun", 10.5F, FontStyle.Bold);
            this.lblCompany.Location = new Point(96, 11);
            this.lblCompany.Name = "lblCompany";
            // 
            // latestSalesItem1
            // 
            this.latestSalesItem1.Location = new Point(12, 48);
            this.latestSalesItem1.Name = "latestSalesItem1";
            this.latestSalesItem1.Size = new Size(448, 280);
            this.latestSalesItem1.TabIndex = 1;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.lblUser, this.lblStatus });
            this.statusStrip1.Name = "statusStrip1";
            // 
            // lblUser
            // 
            this.lblUser.Name = "lblUser";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Spring = true;
            this.lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 560);
            this.Controls.Add(this.latestSalesItem1);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.statusStrip1);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = AppUtility.ProductName;
            this.Load += new EventHandler(this.MainForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * A button that opens a context menu of the StartMenu entries. When an entry is chosen, it is
 * passed to NotifyHelper.OpenDockContent with the button as sender. The menu is built once in the
 * constructor from AppUtility.GetDictionaryFromEnum: each item takes its text from the entry value
 * and its Name from the key. MenuItem_Click turns that Name back into a StartMenu through
 * AppUtility.ParseEnum.
 */
using MiniERP.App_Helper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiniERP
{
    /// <summary>
    /// 主窗口的开始按钮：点击弹出功能菜单，选择后通知主窗口打开对应窗口
    /// </summary>
    public class TitleBarButton : Button
    {
        public enum StartMenu
        {
            [Description("会员类型")]
            CustomerType,
            [Description("售后单修改日志")]
            AfterSaleLog,
            [Description("采购入库")]
            InventoryBatchAdd,
            [Description("库存预警设置")]
            InventoryAlert,
            [Description("商品查询")]
            ItemSearch,
            [Description("商品历史信息")]
            ItemHistory,
            [Description("退货维护")]
            RefundMaintain,
            [Description("销售日报")]
            SalesDailyReport,
            [Description("修改密码")]
            AlterPassword
        }

        public TitleBarButton()
        {
            Menu = new ContextMenuStrip();
            foreach (var entry in AppUtility.GetDictionaryFromEnum(typeof(StartMenu)))
            {
                Menu.Items.Add(new ToolStripMenuItem(entry.Value, null, MenuItem_Click) { Name = entry.Key });
            }
        }

        /// <summary>
        /// 开始菜单
        /// </summary>
        public ContextMenuStrip Menu { get; private set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The menu opens at the button's bottom-left corner, just below it.
            Menu.Show(this, new Point(0, Height));
        }

        private void MenuItem_Click(object sender, EventArgs e)
        {
            var entry = AppUtility.ParseEnum(((ToolStripItem)sender).Name, StartMenu.CustomerType);
            NotifyHelper.OpenDockContent(this, new NotifyHelper.DockContentEventArgs(entry));
        }
    }
}

/*
 * Base form with a status text relayed to NotifyHelper and a factory for read-only text grid
 * columns.
 */
using MiniERP.App_Helper;
using System.Windows.Forms;

namespace MiniERP
{
    /// <summary>
    /// 所有功能窗口的基类
    /// </summary>
    public class FormBase : Form
    {
        private string baseStatusText;

        /// <summary>
        /// 状态栏文字，设置时通知主窗口
        /// </summary>
        public string BaseStatusText
        {
            get { return baseStatusText; }
            set
            {
                baseStatusText = value;
                // Notifies on every assignment, even when the text is unchanged.
                NotifyHelper.ChangedBaseStatus(this, new NotifyHelper.MessageEventArgs(value));
            }
        }

        /// <summary>
        /// 只读的表格文本列，名称为 "Column" 加绑定的属性名
        /// </summary>
        protected static DataGridViewTextBoxColumn CreateColumn(string name, string headerText, int width)
        {
            // CreateColumn("ItemId", "Item", 80) gives a column named ColumnItemId bound to the
            // ItemId property.
            return new DataGridViewTextBoxColumn { Name = "Column" + name, DataPropertyName = name, HeaderText = headerText, Width = width, ReadOnly = true };
        }
    }
}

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
                NotifyHelper.ChangedBaseStatus(this, new NotifyHelper.MessageEventArgs(value));
            }
        }
    }
}

/*
 * A dashboard widget frame: a fixed 25-pixel header holds the bold title and the 刷新 and 更多 links
 * above an empty body panel. The links call the virtual RefreshData and OpenMore, which do nothing
 * until a subclass overrides them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MiniERP.Forms.Widgets
{
    /// <summary>
    /// 首页小部件：上方标题和“刷新”“更多”链接，下方为部件内容
    /// </summary>
    public class WidgetBase : UserControl
    {
        protected SplitContainer splitContainer1;
        private Label lblTitle;
        private LinkLabel linkRefresh;
        private LinkLabel linkMore;

        public WidgetBase()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public virtual void RefreshData()
        {
        }

        public virtual void OpenMore()
        {
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.lblTitle = new Label();
            this.linkRefresh = new LinkLabel();
            this.linkMore = new LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.lblTitle);
            this.splitContainer1.Panel1.Controls.Add(this.linkRefresh);
            this.splitContainer1.Panel1.Controls.Add(this.linkMore);
            this.splitContainer1.Size = new Size(448, 280);
            this.splitContainer1.SplitterDistance = 25;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("SimSun", 9F, FontStyle.Bold);
            this.lblTitle.Location = new Point(3, 6);
            this.lblTitle.Name = "lblTitle";
            // 
            // linkRefresh
            // 
            this.linkRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkRefresh.AutoSize = true;
            this.linkRefresh.Location = new Point(370, 6);
            this.linkRefresh.Name = "linkRefresh";
            this.linkRefresh.Text = "刷新";
            this.linkRefresh.LinkClicked += (sender, e) => RefreshData();
            // 
            // linkMore
            // 
            this.linkMore.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkMore.AutoSize = true;
            this.linkMore.Location = new Point(410, 6);
            this.linkMore.Name = "linkMore";
            this.linkMore.Text = "更多";
            this.linkMore.LinkClicked += (sender, e) => OpenMore();
            // 
            // WidgetBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "WidgetBase";
            this.Size = new Size(448, 280);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

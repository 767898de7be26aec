/*
 * A user control with two date pickers separated by a dash and a check box that turns the range on
 * or off. EnableDate and EnableForceDate together make up InForce. InForce decides whether the
 * pickers are enabled and whether BeginDate and EndDate return dates or null. EnableForceDate also
 * hides the check box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiniERP.Controls
{
    /// <summary>
    /// 日期范围：勾选后（或强制启用时）两个日期才生效
    /// </summary>
    public class MyDateRange : UserControl
    {
        private CheckBox ckbEnable;
        private DateTimePicker dateBegin;
        private Label label1;
        private DateTimePicker dateEnd;
        private bool enableForceDate;

        public MyDateRange()
        {
            InitializeComponent();
            // The range starts off, so the pickers are disabled and both dates read as null until
            // the box is checked.
            EnableDate = false;
        }

        /// <summary>
        /// 日期是否生效
        /// </summary>
        public bool EnableDate
        {
            get { return ckbEnable.Checked; }
            set { ckbEnable.Checked = value; UpdateEnabled(); }
        }

        /// <summary>
        /// 日期始终生效，隐藏勾选框
        /// </summary>
        public bool EnableForceDate
        {
            get { return enableForceDate; }
            set { enableForceDate = value; ckbEnable.Visible = !value; UpdateEnabled(); }
        }

        private bool InForce { get { return EnableForceDate || EnableDate; } }

        public DateTime? BeginDate
        {
            // Only the date part is returned. The setter ignores null and keeps the picker's
            // current value.
            get { return InForce ? dateBegin.Value.Date : (DateTime?)null; }
            set { if (value.HasValue) dateBegin.Value = value.Value; }
        }

        public DateTime? EndDate
        {
            get { return InForce ? dateEnd.Value.Date : (DateTime?)null; }
            set { if (value.HasValue) dateEnd.Value = value.Value; }
        }

        public string BeginDateString
        {
            // Empty whenever the range is not in force.
            get { return BeginDate.HasValue ? BeginDate.Value.ToString("yyyy-MM-dd") : string.Empty; }
        }

        public string EndDateString
        {
            get { return EndDate.HasValue ? EndDate.Value.ToString("yyyy-MM-dd") : string.Empty; }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // The two pickers share the width beside the check box.
            dateBegin.Width = dateEnd.Width = (Width - 25) / 2;
            label1.Left = dateBegin.Right;
            dateEnd.Left = label1.Right;
        }

        private void UpdateEnabled()
        {
            dateBegin.Enabled = InForce;
            dateEnd.Enabled = InForce;
        }

        private void InitializeComponent()
        {
            this.ckbEnable = new CheckBox();
            this.dateBegin = new DateTimePicker();
            this.label1 = new Label();
            this.dateEnd = new DateTimePicker();
            this.SuspendLayout();
            // 
            // ckbEnable
            // 
            this.ckbEnable.Location = new Point(0, 4);
            this.ckbEnable.Name = "ckbEnable";
            this.ckbEnable.Size = new Size(16, 16);
            this.ckbEnable.CheckedChanged += (sender, e) => UpdateEnabled();
            // 
            // dateBegin
            // 
            this.dateBegin.CustomFormat = "yyyy-MM-dd";
            this.dateBegin.Format = DateTimePickerFormat.Custom;
            this.dateBegin.Location = new Point(17, 1);
            this.dateBegin.Name = "dateBegin";
            this.dateBegin.Size = new Size(82, 21);
            // 
            // label1
            // 
            this.label1.Location = new Point(99, 5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(8, 12);
            this.label1.Text = "-";
            // 
            // dateEnd
            // 
            this.dateEnd.CustomFormat = "yyyy-MM-dd";
            this.dateEnd.Format = DateTimePickerFormat.Custom;
            this.dateEnd.Location = new Point(107, 1);
            this.dateEnd.Name = "dateEnd";
            this.dateEnd.Size = new Size(82, 21);
            // 
            // MyDateRange
            // 
            this.Controls.Add(this.ckbEnable);
            this.Controls.Add(this.dateBegin);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateEnd);
            this.Name = "MyDateRange";
            this.Size = new Size(190, 24);
            this.ResumeLayout(false);
        }
    }
}

/*
 * A 21×21 picture box that shows an icon. Its ToolTip text appears on hover and also when it is
 * clicked.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MiniERP.Controls
{
    public class QuestionMark : PictureBox
    {
        private ToolTip tip = new ToolTip();
        private string toolTip;
        public QuestionMark()
        {
            Image = MiniERP.Properties.Resources.question;
            SizeMode = PictureBoxSizeMode.CenterImage;
            this.Width = 21;
            this.Height = 21;
            this.Click += new EventHandler(QuestionMark_Click);
            // ToolTip is still null here, so no hover text shows until the property is set.
            tip.SetToolTip(this, ToolTip);
        }

        void QuestionMark_Click(object sender, EventArgs e)
        {
            tip.Show(ToolTip, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The ToolTip component belongs to this control and is released with it.
                tip.Dispose();
            }
            base.Dispose(disposing);
        }

        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value;
                // Registers the new text again so the hover text matches the click text.
                tip.SetToolTip(this, value);
            }
        }
    }
}

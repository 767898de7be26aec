/*
 * Text box that normalises and flags its content according to Format. Each Text assignment stores
 * the value, then rewrites date, time, date-time and decimal text into one fixed pattern when it
 * parses. Leaving the control expands eight-digit dates and rounds decimals through that same
 * setter. Each text change turns parseable text black and unparseable text red.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace MiniERP.Controls
{
    public class MyTextBox : TextBox
    {
        /// <summary>
        /// DefaultValue only guides the designer; the property itself starts at the enum's zero
        /// value.
        /// </summary>
        [DefaultValue(FormatType.Text)]
        [Bindable(true)]
        [Category("MyProperty"), Description("文本格式")]
        public FormatType Format { get; set; }

        public MyTextBox()
        {
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The raw value is stored first so the switch can read it back through the getter;
                // a successful parse then overwrites it, so one assignment may change the text
                // twice.
                base.Text = value;
                switch (this.Format)
                {
                    case FormatType.Date:
                        DateTime regDtDate;
                        // Parsing uses the current culture; for example "2024/1/5" becomes
                        // "2024-01-05", while text that does not parse is kept as given.
                        if (DateTime.TryParse(Text, out regDtDate))
                        {
                            base.Text = regDtDate.ToString("yyyy-MM-dd");
                        }
                        break;
                    case FormatType.Time:
                        DateTime regDtTime;
                        if (DateTime.TryParse(Text, out regDtTime))
                        {
                            base.Text = regDtTime.ToString("HH:mm:ss");
                        }
                        break;
                    case FormatType.DateTime:
                        DateTime regDtDateTime;
                        if (DateTime.TryParse(Text, out regDtDateTime))
                        {
                            base.Text = regDtDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        break;
                    case FormatType.Decimal:
                        decimal regDec;
                        // Always two decimals: "3" becomes "3.00" and "12.5" becomes "12.50".
                        if (decimal.TryParse(Text, out regDec))
                        {
                            base.Text = regDec.ToString("0.00");
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Normalises the entry when focus leaves, before base.OnLeave raises Leave, so handlers
        /// see the rewritten text.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            string s = Text;
            switch (this.Format)
            {
                case FormatType.Date:
                    // Eight characters that are not yet a date are split as 4-2-2, e.g. "20240115"
                    // becomes "2024-01-15", while "2024-1-5" is left as it is. Assigning Text also
                    // runs the setter's reformatting.
                    DateTime date;
                    if (this.Text.Length == 8 && !DateTime.TryParse(s, out date))
                    {
                        // If the split still does not parse, as "abcdefgh" becoming "abcd-ef-gh",
                        // the setter keeps it and the text turns red.
                        this.Text = s.Substring(0, 4) + "-" + s.Substring(4, 2) + "-" + s.Substring(6);
                    }
                    break;
                case FormatType.Decimal:
                    decimal d;
                    // Time and date-time text get no case here; decimal text such as "7" is
                    // rewritten as "7.00".
                    if (decimal.TryParse(Text, out d))
                    {
                        this.Text = d.ToString("0.00");
                    }
                    break;
                default:
                    break;
            }
            base.OnLeave(e);
        }

        /// <summary>
        /// Empty text fails every parse, so an empty box with a checked format is marked red.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (Format == FormatType.Date)
            {
                DateTime regDt;
                if (DateTime.TryParse(Text, out regDt))
                {
                    this.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    this.ForeColor = System.Drawing.Color.Red;
                }
            }
            else if (Format == FormatType.Time)
            {
                DateTime regDt;
                if (DateTime.TryParse(Text, out regDt))
                {
                    this.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    this.ForeColor = System.Drawing.Color.Red;
                }
            }
            else if (Format == FormatType.DateTime)
            {
                DateTime regDt;
                if (DateTime.TryParse(Text, out regDt))
                {
                    this.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    this.ForeColor = System.Drawing.Color.Red;
                }
            }
            // A fresh if starts here, but the date branches above never match Decimal or Integer,
            // so only one colour applies.
            if (Format == FormatType.Decimal)
            {
                decimal regDec;
                if (decimal.TryParse(Text, out regDec))
                {
                    this.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    this.ForeColor = System.Drawing.Color.Red;
                }
            }
            else if (Format == FormatType.Integer)
            {
                // Integer text is only checked, never reformatted, so "1.0" stays as typed and
                // shows red.
                int regInt;
                if (int.TryParse(Text, out regInt))
                {
                    this.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    this.ForeColor = System.Drawing.Color.Red;
                }
            }
            // The colour is set before TextChanged is raised; other formats leave ForeColor as it
            // was.
            base.OnTextChanged(e);
        }
    }
}

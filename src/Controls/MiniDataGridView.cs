/*
 * Extends DataGridView with two optional features that callers switch on after construction. One
 * draws 1-based row numbers into the row headers. The other attaches a SummaryControlContainer as
 * a child control placed in front of the grid.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MiniERP.Controls
{
    public class MiniDataGridView : DataGridView
    {
        public MiniDataGridView()
            : base()
        { 
        }
        public void ShowRowNumber() 
        {
            // Each call adds another handler, so the number is painted once per call.
            this.RowPostPaint += new DataGridViewRowPostPaintEventHandler(MiniDataGridView_RowPostPaint);
        }

        void MiniDataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // The box spans the row header minus 4 pixels, so the right-aligned number sits 4
            // pixels inside the header edge.
            Rectangle rectangle = new
                   Rectangle(e.RowBounds.Location.X,
                       e.RowBounds.Location.Y,
                       RowHeadersWidth - 4,
                       e.RowBounds.Height);
            // RowIndex is zero-based, so row 0 is labelled 1.
            TextRenderer.DrawText(e.Graphics,
                (e.RowIndex + 1).ToString(),
                this.DefaultCellStyle.Font,
                rectangle,
                this.DefaultCellStyle.ForeColor,
                TextFormatFlags.Right |
                   TextFormatFlags.VerticalCenter);
        }
        public void ShowSummary(string[] SummaryColumns)
        {
            // Passes fixed header settings: shown, with the given text, in bold.
            SummaryControlContainer summaryControl = new SummaryControlContainer(this, true, "合计", true, SummaryColumns);
            this.Controls.Add(summaryControl);
            summaryControl.BringToFront();
            summaryControl.Show();
        }
        /// <summary>
        /// Lets the caller choose whether the header shows, its text and its boldness.
        /// </summary>
        public void ShowSummary(bool DisplaySumRowHeader, string SumRowHeaderText, bool SumRowHeaderTextBold, string[] SummaryColumns) 
        {
            SummaryControlContainer summaryControl = new SummaryControlContainer(this, DisplaySumRowHeader, SumRowHeaderText, SumRowHeaderTextBold, SummaryColumns);
            this.Controls.Add(summaryControl);
            summaryControl.BringToFront();
            summaryControl.Show();
        }
    }
}

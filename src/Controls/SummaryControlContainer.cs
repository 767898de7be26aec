/*
 * Draws a summary strip, one grid row tall, along the bottom of a DataGridView's client area. The
 * strip shows an optional row-header caption and the total of each named column beneath that
 * column. The constructor hooks grid events that change values, rows, widths or scrolling so the
 * strip repaints, and size changes so it moves. OnPaint recomputes every total through Sum on each
 * paint; nothing is cached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiniERP.Controls
{
    /// <summary>
    /// 表格底部的合计行：在指定列下方显示该列的合计
    /// </summary>
    public class SummaryControlContainer : Control
    {
        private readonly DataGridView grid;
        private readonly bool displaySumRowHeader;
        private readonly string sumRowHeaderText;
        private readonly bool sumRowHeaderTextBold;
        private readonly string[] summaryColumns;

        public SummaryControlContainer(DataGridView grid, bool displaySumRowHeader, string sumRowHeaderText, bool sumRowHeaderTextBold, string[] summaryColumns)
        {
            this.grid = grid;
            this.displaySumRowHeader = displaySumRowHeader;
            this.sumRowHeaderText = sumRowHeaderText;
            this.sumRowHeaderTextBold = sumRowHeaderTextBold;
            this.summaryColumns = summaryColumns;
            this.Height = grid.RowTemplate.Height;
            this.BackColor = SystemColors.Control;
            this.DoubleBuffered = true;
            PlaceAtBottom();

            // Repaint whenever the sums or the column positions may have changed.
            grid.RowsAdded += (sender, e) => Invalidate();
            grid.RowsRemoved += (sender, e) => Invalidate();
            grid.CellValueChanged += (sender, e) => Invalidate();
            grid.DataBindingComplete += (sender, e) => Invalidate();
            grid.ColumnWidthChanged += (sender, e) => Invalidate();
            // Horizontal scrolling moves the column rectangles that the totals align to.
            grid.Scroll += (sender, e) => Invalidate();
            grid.SizeChanged += (sender, e) => PlaceAtBottom();
        }

        private void PlaceAtBottom()
        {
            SetBounds(0, grid.ClientSize.Height - Height, grid.ClientSize.Width, Height);
        }

        /// <summary>
        /// 列的合计，不能转为数字的单元格不计
        /// </summary>
        public decimal Sum(string columnName)
        {
            decimal sum = 0;
            foreach (DataGridViewRow row in grid.Rows)
            {
                decimal value;
                // The new-row placeholder is skipped, and a null cell converts to an empty string
                // that fails to parse. So 3, "abc", null and 2.5 sum to 5.5.
                if (!row.IsNewRow && decimal.TryParse(Convert.ToString(row.Cells[columnName].Value), out value))
                {
                    sum += value;
                }
            }
            return sum;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A fresh font in the chosen style is made for each paint and disposed at the end.
            var font = new Font(grid.DefaultCellStyle.Font ?? Font, sumRowHeaderTextBold ? FontStyle.Bold : FontStyle.Regular);
            if (displaySumRowHeader)
            {
                // Without visible row headers, the caption gets a fixed 40-pixel box.
                int width = grid.RowHeadersVisible ? grid.RowHeadersWidth : 40;
                TextRenderer.DrawText(e.Graphics, sumRowHeaderText, font, new Rectangle(0, 0, width, Height), ForeColor, TextFormatFlags.VerticalCenter);
            }
            foreach (string columnName in summaryColumns)
            {
                var column = grid.Columns[columnName];
                // With cutOverflow false, a partly scrolled column still returns its full
                // rectangle. A column entirely out of view returns an empty one and is skipped.
                var rect = grid.GetColumnDisplayRectangle(column.Index, false);
                if (column.Visible && rect.Width > 0)
                {
                    // The 0.## format shows up to two decimals and drops trailing zeros, so 10.00
                    // shows as 10.
                    TextRenderer.DrawText(e.Graphics, Sum(columnName).ToString("0.##"), font, new Rectangle(rect.X, 0, rect.Width - 2, Height), ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                }
            }
            font.Dispose();
        }
    }
}

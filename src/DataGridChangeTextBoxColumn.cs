/*
 * Draws a DataGrid column whose float values are shown as percentages, red when negative and green
 * otherwise, while null or non-float cells fall back to the normal text-box painting.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PocketGPW
{
    public class DataGridChangeTextBoxColumn : DataGridTextBoxColumn
    {
        private DataGrid _dg;
        private StringFormat _sf;
        private SolidBrush _foreBrushNegative = new SolidBrush(Color.Red);
        private SolidBrush _foreBrushPositive = new SolidBrush(Color.Green);
        /// <summary>
        /// The grid is kept only for its Font, and the StringFormat centers the text both ways in
        /// the cell.
        /// </summary>
        public DataGridChangeTextBoxColumn(DataGrid dg)
        {
            _dg = dg;
            _sf = new StringFormat();
            _sf.Alignment = StringAlignment.Center;
            _sf.LineAlignment = StringAlignment.Center;
        }

        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
        {
            object change = base.PropertyDescriptor.GetValue(source.List[rowNum]);

            if (change != null)
            {
                if (change is float)
                {
                    g.FillRectangle(backBrush, bounds);
                    // Zero counts as positive, so 0 is drawn green, while -1.5 is drawn red as
                    // "-1.5%".
                    g.DrawString(change + "%", _dg.Font, ((float)change < 0) ? _foreBrushNegative : _foreBrushPositive, bounds, _sf);
                    return;
                }
            }
            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
        }
    }
}

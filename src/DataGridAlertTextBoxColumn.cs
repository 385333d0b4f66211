/*
 * A DataGrid column that paints a centered red "A" in each cell whose bound value is the boolean
 * true, and leaves the cell blank otherwise. The grid's font is used for the letter, while the red
 * brush and the centered format are built once and reused on every paint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PocketGPW
{
    public class DataGridAlertTextBoxColumn : DataGridTextBoxColumn
    {
        /// <summary>
        /// kontrolowana przez mnie datagrid
        /// </summary>
        private DataGrid _dg;
        /// <summary>
        /// format stringa
        /// </summary>
        private StringFormat _sf;
        private SolidBrush _foreBrush = new SolidBrush(Color.Red);

        public DataGridAlertTextBoxColumn( DataGrid dg )
        {
            _dg = dg;
            _sf = new StringFormat();
            _sf.Alignment = StringAlignment.Center;
            _sf.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// rysuje "A" na czerwono, gdy wartosc komorki to true
        /// </summary>
        protected override void Paint(
            Graphics g,
            Rectangle bounds,
            CurrencyManager source,
            int rowNum,
            Brush backBrush,
            Brush foreBrush,
            bool alignToRight )
        {
            g.FillRectangle( backBrush, bounds );

            object o = PropertyDescriptor.GetValue( source.List[ rowNum ] );
            // Any null or non-bool value, such as the string "true", draws nothing, and the
            // foreBrush argument is ignored in favour of the red brush.
            g.DrawString( ( o != null && o is bool && (bool)o ) ? "A" : "" , _dg.Font, _foreBrush, bounds, _sf );
        }
    }
}

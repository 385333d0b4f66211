/*
 * Draws a grid cell that shows a centered "N" when the row's bound value has text and nothing
 * otherwise, so the column marks which rows have a note without showing the note itself. The
 * constructor fixes the grid and the centering format once, and Paint reuses them for every cell.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PocketGPW
{
    #region Class: DataGridNoteTextBoxColumn

    /// <summary>
    /// Data grid notes text box column.
    /// </summary>
    public class DataGridNoteTextBoxColumn : DataGridTextBoxColumn
    {

        #region Fields

        DataGrid _dg;
        /// <summary>
        /// Centers the marker on both axes inside the cell bounds; it is built once and shared by
        /// every paint.
        /// </summary>
        StringFormat _sf;

        #endregion


        #region Constructors - public

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="dg">Parent data grid.</param>
        public DataGridNoteTextBoxColumn(DataGrid dg)
        {
            this._dg = dg;

            _sf = new StringFormat();
            _sf.Alignment = StringAlignment.Center;
            _sf.LineAlignment = StringAlignment.Center;
        }

        #endregion


        #region Methods: Paint

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            g.FillRectangle(backBrush, bounds);

            // - - - check note
            object noteObj = base.PropertyDescriptor.GetValue(source.List[rowNum]);

            // A null or empty value counts as no note; any other value is turned to text and
            // checked only for its length.
            bool existsNote = noteObj != null && noteObj.ToString().Length > 0;

            g.DrawString(existsNote ? "N" : string.Empty, this._dg.Font, foreBrush, bounds, this._sf);
        }

        #endregion
    }

    #endregion
}

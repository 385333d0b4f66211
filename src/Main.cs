/*
 * Runs the stock list window: the grid shows the Stocks table through the binding source, with
 * three custom columns added after the designer's two, while a background thread downloads quotes
 * in a loop. Each pass reads the index table, then one page per share row of type "S", picks
 * values out by match position with regular expressions, and writes them into the rows inside
 * Invoke, so the data set and grid are touched only on the UI thread. After a row is filled its
 * alerts are checked, its Alert flag is set, and a notification is queued. The thread then waits a
 * number of minutes from settings, or until the Refresh menu sets a flag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.Text.RegularExpressions;
using System.Globalization;

namespace PocketGPW
{
    #region Class: Main

    /// <summary>
    /// Pocket GPW main form class.
    /// </summary>
    public partial class Main : Form
    {

        #region Regular expressions

        /// <summary>
        /// Indices regular expression.
        /// </summary>
        /// <remarks>
        /// This is to get: identifier, time, open, lowest, highest, last, change and turnover value.
        /// </remarks>
        private static readonly Regex _rxIndices = new Regex(@"((|\s)*)(</td><td.*?>)(?<value>(-|\d|\,|\:|\/|\s)+)|(href\s*=\s*(?:\""\S*(?<value>PL\d{10})\S*\""))", RegexOptions.IgnoreCase | RegexOptions.Multiline);


        /// <summary>
        /// Quotations regular expression.
        /// </summary>
        /// <remarks>
        /// This is to get: last, change, lowest, highest, volume and turnover value.
        /// </remarks>
        private static readonly Regex _rxQuotations = new Regex(@"(<td>(?<value>(\+|-|\d|\,|\:|\/|\s)+)</td>)|<td.*?>\S*\s\((?<value>(\+|-|\d|\,)+)\%\)</td>", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        #endregion


        #region Constants

        /// <summary>
        /// Each ratio is a column width over 240 pixels: times 240 they give 85, 50, 45, 15 and 15
        /// for Name, Last, Change, Alert and Note, 210 in all. Main_Resize multiplies them by the
        /// screen's working width, so on a 480-pixel screen Name gets 170.
        /// </summary>
        const float ColumnNameRatio = 0.35416666F;
        const float ColumnLastRatio = 0.20833333F;
        const float ColumnChangeRatio = 0.1875F;
        const float ColumnAlertRatio = 0.0625F;
        const float ColumnNoteRatio = 0.0625F;

        #endregion


        #region Fields

        // - - - stock editor
        StockEditor _stockEditor;

        // - - - main thread
        Thread _thread;

        // - - - thread control
        bool _threadInProgress;
        /// <summary>
        /// Set by the Refresh menu to end the wait between downloads early; Run clears it after the
        /// wait loop exits.
        /// </summary>
        bool _forceThreadRefresh;
        /// <summary>
        /// Seconds waited since the last pass, counted by Run and compared with the refresh setting
        /// in minutes times 60.
        /// </summary>
        int _threadSecondsCounter;

        // - - - notification window
        Notification _notification;

        // - - - custom grid columns
        DataGridNoteTextBoxColumn _dgntbcNote;
        DataGridAlertTextBoxColumn _dgatbcAlert;
        DataGridChangeTextBoxColumn _dgctbcChange;

        #endregion


        #region Constructors - public

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Main()
        {
            // Visual Studio designer - support
            InitializeComponent();

            // - - - program icon
            this.Icon = Properties.Resources.Icon;


            // - - - turnover change column - for dynamic change
            _dgctbcChange = new DataGridChangeTextBoxColumn(_dg);

            _dgctbcChange.Format = "";
            _dgctbcChange.FormatInfo = null;
            _dgctbcChange.HeaderText = "Zmiana";
            _dgctbcChange.MappingName = "Change";
            _dgctbcChange.NullText = "";
            _dgctbcChange.Width = 45;

            // Added after the designer's Name and Last styles, so Change, then Alert, then Note
            // appear to their right.
            _dgts.GridColumnStyles.Add(_dgctbcChange);


            // - - - alert status column
            _dgatbcAlert = new DataGridAlertTextBoxColumn(_dg);

            _dgatbcAlert.Format = "";
            _dgatbcAlert.FormatInfo = null;
            _dgatbcAlert.HeaderText = " ";
            _dgatbcAlert.MappingName = "Alert";
            _dgatbcAlert.NullText = "";
            _dgatbcAlert.Width = 15;

            _dgts.GridColumnStyles.Add(_dgatbcAlert);


            // - - - note status column
            _dgntbcNote = new DataGridNoteTextBoxColumn(_dg);

            _dgntbcNote.Format = "";
            _dgntbcNote.FormatInfo = null;
            _dgntbcNote.HeaderText = " ";
            _dgntbcNote.MappingName = "Note";
            _dgntbcNote.NullText = "";
            _dgntbcNote.Width = 15;

            _dgts.GridColumnStyles.Add(_dgntbcNote);

            // The style is named as the binding source names its list, which Mono does by the
            // item type rather than by the table.
            _dgts.MappingName = _bs.GetListName(null);
        }

        #endregion


        #region Methods - event handlers

        /// <summary>
        /// Stocks and Alerts are filled before the thread starts, so the first download already
        /// finds each row and its alerts. The notification is built before the thread too, since
        /// ShowNotification uses it.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            // - - - bind stocks from database
            // The grid is unbound while the table fills: Mono's DataGrid fails on rows that come
            // into a bound binding source that allows no new rows.
            _dg.DataSource = null;
            _taStocks.Fill(_ds.Stocks);
            _dg.DataSource = _bs;
            // - - - alerts from database, in force from the first download
            new PocketGPWDataSetTableAdapters.AlertsTableAdapter().Fill(_ds.Alerts);


            // - - - notification window
            _notification = new Notification();

            _notification.Caption = "Pocket GPW";
            _notification.Critical = false;
            _notification.TitleTime = true;
            _notification.Icon = Properties.Resources.Icon;
            _notification.LeftSoftKey = new NotificationSoftKey(NotificationSoftKeyType.Dismiss, "View");
            _notification.RightSoftKey = new NotificationSoftKey(NotificationSoftKeyType.Dismiss, "Dismiss");
            _notification.LeftSoftKeyClick += new EventHandler(_notification_LeftSoftKeyClick);


            // - - - run main thread
            _thread = new Thread(Run);
            // A background thread does not keep the process alive after the form closes.
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// Aborts the download thread; any exception from the abort is swallowed and closing is
        /// never cancelled.
        /// </summary>
        private void Main_Closing(object sender, CancelEventArgs e)
        {
            if (this._thread != null)
            {
                try
                {
                    // - - - thread abort
                    this._thread.Abort();
                    this._thread = null;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns until the constructor has made the custom columns, since Resize can be raised
        /// before they exist. Widths follow the screen's working width, not the form's.
        /// </summary>
        private void Main_Resize(object sender, EventArgs e)
        {
            if (this._dgatbcAlert == null || this._dgntbcNote == null)
                return;

            int parentWidth = Screen.PrimaryScreen.WorkingArea.Width;

            _dgtbcName.Width = (int)(parentWidth * ColumnNameRatio);
            _dgtbcLast.Width = (int)(parentWidth * ColumnLastRatio);
            _dgctbcChange.Width = (int)(parentWidth * ColumnChangeRatio);
            _dgatbcAlert.Width = (int)(parentWidth * ColumnAlertRatio);
            _dgntbcNote.Width = (int)(parentWidth * ColumnNoteRatio);
        }

        private void _miExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void _miAbout_Click(object sender, EventArgs e)
        {
            using (About about = new About())
            {
                about.ShowDialog(this, " - informacje");
            }
        }

        private void _miAdd_Click(object sender, EventArgs e)
        {
            this.StockEdit();
        }

        private void _miRemove_Click(object sender, EventArgs e)
        {
            this.StockRemove();
        }

        private void _miView_Click(object sender, EventArgs e)
        {
            this.StockView();
        }

        /// <summary>
        /// Brings the form forward when the notification's left key is pressed; an exception from
        /// activation is ignored.
        /// </summary>
        void _notification_LeftSoftKeyClick(object sender, EventArgs e)
        {
            try
            {
                this.Activate();
            }
            catch { }

        }

        #endregion


        #region Methods - Stock view/edit

        /// <summary>
        /// Maps the grid's current row index into the Stocks default view, so it relies on the grid
        /// listing rows in that view's order. A negative index means no row is selected. The grid
        /// is repainted after the dialog closes so edits made there show.
        /// </summary>
        private void StockView()
        {
            if (this._dg.CurrentRowIndex < 0)
                return;


            DataRowView row = this._ds.Stocks.DefaultView[this._dg.CurrentRowIndex];

            using (StockViewer sv = new StockViewer(this._ds, this._taStocks, row["StockId"].ToString()))
            {
                sv.ShowDialog(this, " - " + row["StockId"]);
            }

            _dg.Invalidate();
        }

        private void StockRemove()
        {
            if (this._dg.CurrentRowIndex < 0)
                return;


            // The row is deleted by the grid's index in the default view; the Update below writes
            // the deletion to the database.
            _ds.Stocks.DefaultView.Delete(this._dg.CurrentRowIndex);
            // Bound again, Mono's DataGrid takes a row that is there: it keeps a removed last row current.
            _dg.DataSource = null;
            _dg.DataSource = _bs;

            _taStocks.Update(_ds.Stocks);
        }

        private void StockEdit()
        {
            // One editor is made on first use and shown modelessly every time after, so it keeps
            // its state between uses.
            if (this._stockEditor == null)
                this._stockEditor = new StockEditor(this._ds, this._taStocks);

            this._stockEditor.Show();
        }

        #endregion


        #region Methods - main thread

        /// <summary>
        /// Waits five seconds before the first pass. Each pass sets the in-progress flag, shows the
        /// status bar, downloads indices and then each share, hides the bar, clears the flag and
        /// waits.
        /// </summary>
        private void Run()
        {
            // - - - wait for refreshing..
            Thread.Sleep(5000);

            // An exception in one download is swallowed, and the next download goes on. The loop
            // never exits, and it ends only when the thread is aborted.
            while (true)
            {
                // Read by the Refresh menu, which ignores clicks while a pass runs.
                _threadInProgress = true;

                // - - - show something
                BeginInvoke(new Action<string>(StatusBarText), "Pobieranie notowań...");
                BeginInvoke(new Action<bool>(StatusBarVisibility), true);

                try
                {
                    // - - - download indices
                    DownloadIndices();
                }
                catch { }

                try
                {
                    // - - - download stock rows
                    // A copy made on the UI thread is iterated, so rows that the user adds or
                    // removes meanwhile do not break the loop.
                    foreach (DataRow row in ((DataTable)Invoke(new Func<DataTable>(_ds.Stocks.Copy))).Rows)
                    {
                        // Only rows of type "S" get their own download; other rows are filled by
                        // DownloadIndices, which finds them by identifier.
                        switch (row["Type"].ToString())
                        {
                            case "S":
                                try
                                {
                                    DownloadStock(row["StockId"].ToString());
                                }
                                catch { }
                                break;
                        }
                    }
                }
                catch { }

                // - - - hide status bar
                BeginInvoke(new Action<bool>(StatusBarVisibility), false);

                _threadInProgress = false;

                // - - - main loop
                while ((!_forceThreadRefresh) && 
                        ((SettingsHelper.GetInt32(SettingsHelper.Keys.Refresh) != 0 && _threadSecondsCounter < SettingsHelper.GetInt32(SettingsHelper.Keys.Refresh) * 60) 
                        || 
                        SettingsHelper.GetInt32(SettingsHelper.Keys.Refresh) == 0))
                {
                    // With Refresh at 0 the counter stays 0 and only a forced refresh ends the
                    // wait. With Refresh at 5 the loop ends after 300 one-second sleeps, about
                    // five minutes, unless the flag is set first.
                    if (SettingsHelper.GetInt32(SettingsHelper.Keys.Refresh) == 0)
                        _threadSecondsCounter = 0;
                    else
                        _threadSecondsCounter++;

                    Thread.Sleep(1000);
                }

                // Both are reset so the next wait starts from zero; a Refresh click made during
                // the wait is consumed here.
                _forceThreadRefresh = false;
                _threadSecondsCounter = 0;
            }
        }

        /// <summary>
        /// Downloads the index table, strips CDATA markers and non-breaking space entities so the
        /// pattern sees bare cell values, and returns silently if the request can't be made, fails
        /// or yields nothing.
        /// </summary>
        private void DownloadIndices()
        {
            HttpWebRequest request = HTTPHelper.CreateRequest("http://www.gpw.pl/ajaxindex.php?action=GPWIndexes&start=showTable&tab=indexes&lang=PL&target_page_portfolio=portfele_indeksow&full=0");

            if (request == null)
                return;


            // - - - receive response

            HttpWebResponse response;

            string source;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch { return; }


            source = HTTPHelper.ReadResponse(response).
                Replace("<![CDATA[", string.Empty).
                Replace("]]>", string.Empty).
                Replace("&nbsp;", string.Empty);

            response.Close();
            request.Abort();

            if (source.Length == 0)
                return;

            // The rows are read and written on the UI thread, where the grid is bound to them.
            Invoke(new Action(delegate
            {
                PocketGPWDataSet.StocksRow stockRow = null;

                // - - - decimal values format info
                NumberFormatInfo decimalFormatInfo = new NumberFormatInfo();
                // With a comma for decimals and a space between groups, "1 234,56" parses as
                // 1234.56.
                decimalFormatInfo.NumberDecimalSeparator = ",";
                decimalFormatInfo.NumberGroupSeparator = " ";

                // - - - identifiers
                MatchCollection mc_Indices = _rxIndices.Matches(source);
                for (int i = 0; i < mc_Indices.Count; i++)
                {
                    Match m_Indices = mc_Indices[i];
                    if (m_Indices.Groups.Count > 0 && m_Indices.Groups["value"].Value != "---")
                    {
                        // Each index takes 11 matches in a row: position 0 is the identifier from
                        // the link, which picks the row, and positions 2 and 4 to 10 fill its
                        // fields, while 1, 3 and 9 are skipped. A value of "---" leaves the field
                        // as it was. An identifier not in Stocks gives a null row, and the rest of
                        // that group is skipped.
                        switch (i % 11)
                        {
                            case 0:
                                // - - - get row
                                stockRow = _ds.Stocks.FindByStockId(m_Indices.Groups["value"].Value);
                                break;

                            case 2:
                                // - - - broker time
                                if (stockRow == null)
                                    break;

                                stockRow.SetField<string>("Time", m_Indices.Groups["value"].Value);
                                break;

                            case 4:
                                // - - - open 
                                if (stockRow == null)
                                    break;

                                stockRow.SetField<decimal>("Open", Convert.ToDecimal(m_Indices.Groups["value"].Value, decimalFormatInfo));
                                break;

                            case 5:
                                // - - - low
                                if (stockRow == null)
                                    break;

                                stockRow.SetField<decimal>("Low", Convert.ToDecimal(m_Indices.Groups["value"].Value, decimalFormatInfo));
                                break;

                            case 6:
                                // - - - high
                                if (stockRow == null)
                                    break;

                                stockRow.SetField<decimal>("High", Convert.ToDecimal(m_Indices.Groups["value"].Value, decimalFormatInfo));
                                break;

                            case 7:
                                // - - - last
                                if (stockRow == null)
                                    break;

                                stockRow.SetField<decimal>("Last", Convert.ToDecimal(m_Indices.Groups["value"].Value, decimalFormatInfo));
                                break;

                            case 8:
                                // - - - change
                                if (stockRow == null)
                                    break;

                                stockRow.SetField<decimal>("Change", Convert.ToDecimal(m_Indices.Groups["value"].Value, decimalFormatInfo));
                                break;

                            case 10:
                                // - - - turnover value
                                if (stockRow != null)
                                    stockRow.SetField<decimal>("TurnoverValue", Convert.ToDecimal(m_Indices.Groups["value"].Value, decimalFormatInfo));
                                break;
                        }
                    }


                    // - - - check alert
                    if (stockRow != null && i % 11 == 10)
                    {
                        // Cleared first so a row whose alerts no longer hold loses its mark; the
                        // first alert that holds sets it and ends the loop, so each row queues at
                        // most one notification.
                        stockRow.SetField<bool>("Alert", false);

                        // - - - alerts
                        PocketGPWDataSet.AlertsRow[] alerts = stockRow.GetAlertsRows();

                        foreach (PocketGPWDataSet.AlertsRow alert in alerts)
                        {
                            // A parameter name that is not listed maps to an empty column name. A
                            // parameter with no value, such as an index's volume, meets no alert.
                            if (stockRow.IsNull(ConvertParameterToColumn(alert["Parameter"].ToString())))
                                continue;
                            double currentValue = Convert.ToDouble(stockRow[ConvertParameterToColumn(alert["Parameter"].ToString())]);

                            if (CheckAlert(currentValue, alert))
                            {
                                stockRow.SetField<bool>("Alert", true);

                                // Queued rather than called, so the notification is shown only
                                // after this Invoke returns and frees the UI thread.
                                BeginInvoke(new Action<string, double, PocketGPWDataSet.AlertsRow>(ShowNotification), stockRow["Name"].ToString(), currentValue, alert);

                                break;
                            }
                        }
                    }
                }


                // - - - update database
                _taStocks.Update(_ds.Stocks);


                // - - - invalidate
                BeginInvoke(new Action(_dg.Invalidate));
            }));
        }

        /// <summary>
        /// Follows the same steps as DownloadIndices for one share's page, but the row is found
        /// once by id before parsing and matches are read by absolute position.
        /// </summary>
        private void DownloadStock(string id)
        {
            HttpWebRequest request = HTTPHelper.CreateRequest(string.Format("http://www.gpw.pl/ajaxindex.php?action=GPWListaSp&start=quotationsTab&gls_isin={0}&lang=PL", id));

            if (request == null)
                return;


            // - - - receive response

            HttpWebResponse response;

            string source;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch { return; }

            // Dots become commas before parsing, so "12.50" reaches Convert as "12,50" and parses
            // as 12.5 with the comma-decimal format.
            source = HTTPHelper.ReadResponse(response).
                Replace("<![CDATA[", string.Empty).
                Replace("]]>", string.Empty).
                Replace("&nbsp;", string.Empty).
                Replace(".", ",");

            response.Close();
            request.Abort();

            if (source.Length == 0)
                return;


            // The rows are read and written on the UI thread, where the grid is bound to them.
            Invoke(new Action(delegate
            {
                // - - - get stock row
                PocketGPWDataSet.StocksRow stockRow = _ds.Stocks.FindByStockId(id);

                // A share removed from Stocks since the copy was made is skipped here.
                if (stockRow == null)
                    return;


                // - - - decimal values format info
                NumberFormatInfo decimalFormatInfo = new NumberFormatInfo();
                decimalFormatInfo.NumberDecimalSeparator = ",";
                decimalFormatInfo.NumberGroupSeparator = " ";


                // - - - retrive stock data
                MatchCollection mc_Quotations = _rxQuotations.Matches(source);
                for (int j = 0; j < mc_Quotations.Count; j++)
                {
                    Match m_Quotations = mc_Quotations[j];
                    if (m_Quotations.Groups.Count > 0)
                    {
                        // Positions 0, 1 and 4 to 7 fill Last, Change, Low, High, Volume and
                        // TurnoverValue; positions 2, 3 and any match past 7 are ignored.
                        switch (j)
                        {
                            case 0:
                                // - - - last 
                                if (stockRow == null)
                                    break;

                                stockRow.SetField<decimal>("Last", Convert.ToDecimal(m_Quotations.Groups["value"].Value, decimalFormatInfo));
                                break;

                            case 1:
                                // - - - change
                                if (stockRow == null)
                                    break;

                                stockRow.SetField<decimal>("Change", Convert.ToDecimal(m_Quotations.Groups["value"].Value, decimalFormatInfo));
                                break;

                            case 4:
                                // - - - low
                                if (stockRow == null)
                                    break;

                                stockRow.SetField<decimal>("Low", Convert.ToDecimal(m_Quotations.Groups["value"].Value, decimalFormatInfo));
                                break;

                            case 5:
                                // - - - high
                                if (stockRow == null)
                                    break;

                                stockRow.SetField<decimal>("High", Convert.ToDecimal(m_Quotations.Groups["value"].Value, decimalFormatInfo));
                                break;

                            // Volume is parsed as a decimal first, so grouped or fractional text
                            // converts, and is then rounded to the nearest int.
                            case 6:
                                // - - - volume 
                                stockRow.SetField<int>("Volume", Convert.ToInt32(Convert.ToDecimal(m_Quotations.Groups["value"].Value, decimalFormatInfo)));
                                break;

                            case 7:
                                // - - - turnover
                                if (stockRow != null)
                                    stockRow.SetField<decimal>("TurnoverValue", Convert.ToDecimal(m_Quotations.Groups["value"].Value, decimalFormatInfo));
                                break;
                        }
                    }
                }



                // - - - alert
                stockRow.SetField<bool>("Alert", false);

                // - - - alerts
                PocketGPWDataSet.AlertsRow[] alerts = stockRow.GetAlertsRows();

                // Same rule as for indices: the flag was just cleared, and the first alert that
                // holds sets it and queues one notification.
                foreach (PocketGPWDataSet.AlertsRow alert in alerts)
                {
                    // A parameter with no value, such as a share's open, meets no alert.
                    if (stockRow.IsNull(ConvertParameterToColumn(alert["Parameter"].ToString())))
                        continue;
                    double currentValue = Convert.ToDouble(stockRow[ConvertParameterToColumn(alert["Parameter"].ToString())]);

                    if (CheckAlert(currentValue, alert))
                    {
                        stockRow.SetField<bool>("Alert", true);

                        BeginInvoke(new Action<string, double, PocketGPWDataSet.AlertsRow>(ShowNotification), stockRow["Name"].ToString(), currentValue, alert);

                        break;
                    }
                }


                // - - - update database
                _taStocks.Update(_ds.Stocks);


                // - - - invalidate
                BeginInvoke(new Action(_dg.Invalidate));
            }));
        }

        /// <summary>
        /// Compares the current value with the alert's Value as doubles by the stored operator;
        /// with Value 10 and "&lt;", 9.5 holds but 10 does not. An unknown operator never holds.
        /// </summary>
        private bool CheckAlert(double currentValue, PocketGPWDataSet.AlertsRow alert)
        {
            double alertValue = Convert.ToDouble(alert["Value"]);
            string comparision = alert["Comparision"].ToString();

            switch (comparision)
            {
                case "<":
                    return currentValue < alertValue;

                case "<=":
                    return currentValue <= alertValue;

                case "=":
                    return currentValue == alertValue;

                case ">":
                    return currentValue > alertValue;

                case ">=":
                    return currentValue >= alertValue;

                case "<>":
                    return currentValue != alertValue;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps the stored parameter names to Stocks columns; any other name gives an empty string.
        /// </summary>
        private string ConvertParameterToColumn(string propertyName)
        {
            switch (propertyName)
            {
                case "Kurs ostatni":
                    return "Last";
                case "Kurs otwarcia":
                    return "Open";
                case "Wolumen obr.":
                    return "Volume";
                case "Zmiana":
                    return "Change";
            }

            return string.Empty;
        }

        private void ShowNotification(string name, double currentValue, PocketGPWDataSet.AlertsRow alert)
        {
            // No notification is shown while the main form has focus, or with notifications off.
            if (this.Focused || !SettingsHelper.GetBoolean(SettingsHelper.Keys.Notifications))
                return;


            // A visible notification is hidden first, so setting Visible again below shows the new
            // text.
            if (_notification.Visible)
                _notification.Visible = false;

            // - - - notification text
            string text =
                "<html><body><b>" + name + "</b>:<br/>" + alert["Parameter"] + " " + alert["Comparision"] + " " + alert["Value"] + " <font color=\"#FF0000\">(" + currentValue + ")</font></body></html>";

            _notification.Text = text;

            // - - - show
            _notification.Visible = true;
        }

        /// <summary>
        /// Called through BeginInvoke from the download thread, so the status bar is set only on
        /// the UI thread.
        /// </summary>
        private void StatusBarVisibility(bool visible)
        {
            _sb.Visible = visible;
        }

        private void StatusBarText(string text)
        {
            _sb.Text = text;
        }

        #endregion


        #region Methods: Window

        private void _dg_DoubleClick(object sender, EventArgs e)
        {
            this.StockView();
        }

        private void _miSettings_Click(object sender, EventArgs e)
        {
            using (SettingsEditor se = new SettingsEditor())
            {
                se.ShowDialog(this, " - opcje");
            }
        }

        /// <summary>
        /// Ignored while a pass runs; otherwise the flag ends Run's wait within about a second and
        /// starts a new pass.
        /// </summary>
        private void _miRefresh_Click(object sender, EventArgs e)
        {
            if (this._threadInProgress)
                return;

            this._forceThreadRefresh = true;
        }

        #endregion
    }

    #endregion
}

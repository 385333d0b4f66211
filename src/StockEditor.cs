/*
 * A form for picking stocks to add to the Stocks table. Choosing a combo entry downloads that
 * index's or letter's company list on a background thread, parses it with a regex and caches it
 * per entry in _stocks. Results return to the UI thread through BeginInvoke, which fills the
 * checkable list, filtered by the keyword box and by stocks already stored. The Add menu writes
 * checked entries as new rows, saves them through the table adapter and hides the form, so the
 * cache survives while the instance is reshown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Net;

namespace PocketGPW
{
    public class StockEditor : Form
    {
        private class Stock
        {
            public string Id { get; set; }

            public string Name { get; set; }
        }

        private IContainer components;

        private MainMenu _mm;

        private MenuItem _miAdd;

        private MenuItem _miCancel;

        private ListView _lv;

        private Label _lbl;

        private ColumnHeader _ch;

        private Panel _p;

        private Panel _pTop;

        private TextBox _tbKeyword;

        private ComboBox _cb;

        private PocketGPWDataSet _ds;

        private PocketGPW.PocketGPWDataSetTableAdapters.StocksTableAdapter _taStocks;

        private Thread _thread;

        /// <summary>
        /// Cache keyed by source text: a present key means that entry is not downloaded again.
        /// </summary>
        private Dictionary<string, List<Stock>> _stocks;

        private string _source;

        private string _source_type;

        /// <summary>
        /// Takes from each link a 12-character id (two letters, nine letters or digits, one digit)
        /// inside the href, and the link text as the name, only where the link closes a cell that
        /// ends its row.
        /// </summary>
        private static readonly Regex _rxMembers = new Regex("<a\\s*href\\s*=\\s*(?:\\\"\\S*(?<id>[A-Z]{2}[A-Z0-9]{9}[0-9])\\S*\\\")>(?<name>.*?)</a></td>\\s*</tr>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            _mm = new MainMenu();
            _miAdd = new MenuItem();
            _miCancel = new MenuItem();
            _lv = new ListView();
            _ch = new ColumnHeader();
            _lbl = new Label();
            _p = new Panel();
            _cb = new ComboBox();
            _pTop = new Panel();
            _tbKeyword = new TextBox();
            _p.SuspendLayout();
            _pTop.SuspendLayout();
            base.SuspendLayout();
            _mm.MenuItems.Add(_miAdd);
            _mm.MenuItems.Add(_miCancel);
            _miAdd.Enabled = false;
            _miAdd.Text = "Dodaj";
            _miAdd.Click += new EventHandler(_miAdd_Click);
            _miCancel.Text = "Anuluj";
            _miCancel.Click += new EventHandler(_miCancel_Click);
            _lv.CheckBoxes = true;
            _lv.Columns.Add(_ch);
            _lv.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            _lv.FullRowSelect = true;
            _lv.Location = new Point(0, 52);
            _lv.Name = "_lv";
            _lv.Size = new Size(240, 196);
            _lv.TabIndex = 1;
            _lv.View = View.Details;
            _ch.Text = "Nazwa";
            _ch.Width = 240;
            _lbl.Dock = DockStyle.Top;
            _lbl.Location = new Point(0, 0);
            _lbl.Name = "_lbl";
            _lbl.Size = new Size(240, 20);
            _lbl.Text = "Prosze czekać...";
            _lbl.Visible = false;
            _p.Controls.Add(_cb);
            _p.Controls.Add(_lv);
            _p.Controls.Add(_pTop);
            _p.Dock = DockStyle.Fill;
            _p.Location = new Point(0, 20);
            _p.Name = "_p";
            _p.Size = new Size(240, 248);
            _cb.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            _cb.Items.Add("WIG20");
            _cb.Items.Add("mWIG40");
            _cb.Items.Add("sWIG80");
            _cb.Items.Add("0-9");
            _cb.Items.Add("A");
            _cb.Items.Add("B");
            _cb.Items.Add("C");
            _cb.Items.Add("D");
            _cb.Items.Add("E");
            _cb.Items.Add("F");
            _cb.Items.Add("G");
            _cb.Items.Add("H");
            _cb.Items.Add("I");
            _cb.Items.Add("J");
            _cb.Items.Add("K");
            _cb.Items.Add("L");
            _cb.Items.Add("M");
            _cb.Items.Add("N");
            _cb.Items.Add("O");
            _cb.Items.Add("P");
            _cb.Items.Add("Q");
            _cb.Items.Add("R");
            _cb.Items.Add("S");
            _cb.Items.Add("T");
            _cb.Items.Add("U");
            _cb.Items.Add("V");
            _cb.Items.Add("W");
            _cb.Items.Add("Y");
            _cb.Items.Add("Z");
            _cb.Location = new Point(3, 27);
            _cb.Name = "_cb";
            _cb.Size = new Size(234, 24);
            _cb.TabIndex = 3;
            _cb.SelectedIndexChanged += new EventHandler(_cb_SelectedIndexChanged);
            _pTop.Controls.Add(_tbKeyword);
            _pTop.Dock = DockStyle.Top;
            _pTop.Location = new Point(0, 0);
            _pTop.Name = "_pTop";
            _pTop.Size = new Size(240, 27);
            _tbKeyword.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            _tbKeyword.Location = new Point(3, 3);
            _tbKeyword.Name = "_tbKeyword";
            _tbKeyword.Size = new Size(234, 25);
            _tbKeyword.TabIndex = 0;
            _tbKeyword.TextChanged += new EventHandler(_tbKeyword_TextChanged);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.AutoScroll = true;
            base.ClientSize = new Size(240, 268);
            base.Controls.Add(_p);
            base.Controls.Add(_lbl);
            base.Menu = _mm;
            base.Name = "StockEditor";
            Text = "Pocket GPW - dodaj";
            base.Activated += new EventHandler(StockEditor_Activated);
            _p.ResumeLayout(false);
            _pTop.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public StockEditor(PocketGPWDataSet ds, PocketGPW.PocketGPWDataSetTableAdapters.StocksTableAdapter taStocks)
        {
            InitializeComponent();
            base.Icon = PocketGPW.Properties.Resources.Icon;
            _ds = ds;
            _taStocks = taStocks;
            _stocks = new Dictionary<string, List<Stock>>();
            // Every row added by this form is stored with Type "S".
            _source_type = "S";
        }

        private void _miAdd_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in _lv.Items)
            {
                if (item.Checked)
                {
                    item.Checked = false;
                    // Stocks already in the data set are skipped, so pressing Add twice never
                    // duplicates a row; the item is still unchecked.
                    if (_ds.Stocks.Where((PocketGPWDataSet.StocksRow dr) => dr["StockId"].ToString() == item.Tag.ToString()).Count() > 0)
                    {
                        continue;
                    }
                    DataRow dataRow = _ds.Stocks.NewStocksRow();
                    dataRow["StockId"] = item.Tag;
                    dataRow["Name"] = item.Text;
                    dataRow["Type"] = _source_type;
                    _ds.Stocks.Rows.Add(dataRow);
                }
            }
            // Update runs even when nothing was checked, and the form is hidden, not closed.
            _taStocks.Update(_ds.Stocks);
            Hide();
        }

        private void _miCancel_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void DownloadStocks()
        {
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse response = null;
            string text = string.Empty;
            // Letter mode is the default: "B" gives letter=B, "0-9" is sent as letter 1, and
            // longer text such as "WIG20" switches to index mode with index=WIG20.
            string url = "http://www.gpw.pl/ajaxindex.php?action=GPWCompanySearch&start=listForLetter&letter=" + _source + "&listTemplateName=GPWCompanySearch%2FajaxList_PL";
            if (_source == "0-9")
            {
                // _source itself is overwritten, so the results are cached and shown under key
                // "1".
                _source = "1";
                url = "http://www.gpw.pl/ajaxindex.php?action=GPWCompanySearch&start=listForLetter&letter=" + _source + "&listTemplateName=GPWCompanySearch%2FajaxList_PL";
            }
            if (_source.Length > 1)
            {
                url = "http://www.gpw.pl/ajaxindex.php?action=GPWCompanySearch&start=listForIndex&index=" + _source + "&listTemplateName=GPWCompanySearch/ajaxList_PL";
            }
            try
            {
                httpWebRequest = HTTPHelper.CreateRequest(url);
                if (httpWebRequest == null)
                {
                    BeginInvoke(new Action(DownloadError));
                    return;
                }
                response = (HttpWebResponse)httpWebRequest.GetResponse();
                // CDATA markers and &nbsp; are stripped so the regex sees plain link markup.
                text = HTTPHelper.ReadResponse(response).Replace("<![CDATA[", string.Empty).Replace("]]>", string.Empty)
                    .Replace("&nbsp;", string.Empty);
                response.Close();
                // An empty answer lists no company: an empty list is shown, and nothing is stored.
                if (text == string.Empty)
                {
                    BeginInvoke(new Action(DownloadSuccess));
                }
            }
            catch
            {
                // Any failure shows the error box; text stays empty, so the method returns below
                // without touching the cache.
                BeginInvoke(new Action(DownloadError));
            }
            finally
            {
                if (httpWebRequest != null)
                {
                    httpWebRequest.Abort();
                }
            }
            if (text == string.Empty)
            {
                return;
            }
            List<Stock> list = new List<Stock>();
            foreach (Match item in _rxMembers.Matches(text))
            {
                if (item.Groups.Count > 0)
                {
                    list.Add(new Stock
                    {
                        Id = item.Groups["id"].Value,
                        Name = item.Groups["name"].Value
                    });
                }
            }
            // The list is stored even when no link matched, so an entry with zero companies is
            // cached and not fetched again.
            _stocks[_source] = list;
            // Controls are touched only through BeginInvoke, since this runs on a background
            // thread.
            BeginInvoke(new Action(DownloadSuccess));
        }

        private void DownloadError()
        {
            MessageBox.Show("Wystąpił błąd. Proszę spróbować ponownie.", "Pocket GPW", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            _lbl.Visible = false;
            _p.Visible = true;
            _miAdd.Enabled = true;
        }

        /// <summary>
        /// Runs on the UI thread after a download or directly for a cached entry, and enables Add,
        /// which starts disabled.
        /// </summary>
        private void DownloadSuccess()
        {
            ReloadListView(_source);
            _lbl.Visible = false;
            _p.Visible = true;
            _miAdd.Enabled = true;
        }

        private void ReloadListView(string key)
        {
            _lv.Items.Clear();
            if (key == null || !_stocks.ContainsKey(key))
            {
                return;
            }
            foreach (Stock item in _stocks[key])
            {
                // Stocks already in the table are left out, and the keyword is a case-insensitive
                // substring match: "ban" keeps "BANK XYZ" but not "ORLEN".
                if (!_ds.Stocks.Rows.Contains(item.Id) && (_tbKeyword.Text.Length <= 0 || item.Name.ToLower().Contains(_tbKeyword.Text.ToLower())))
                {
                    _lv.Items.Add(new ListViewItem(item.Name)
                    {
                        Tag = item.Id
                    });
                }
            }
        }

        private void StockEditor_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Filtering only reruns over the cached list of the current source; nothing is downloaded.
        /// </summary>
        private void _tbKeyword_TextChanged(object sender, EventArgs e)
        {
            ReloadListView(_source);
        }

        private void _cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            _source = ((ComboBox)sender).Text;
            if (!_stocks.ContainsKey(_source))
            {
                // While downloading, the panel is hidden behind the wait label until
                // DownloadSuccess or DownloadError restores it.
                _lbl.Visible = true;
                _p.Visible = false;
                _thread = new Thread(DownloadStocks);
                _thread.IsBackground = true;
                _thread.Start();
            }
            else
            {
                DownloadSuccess();
            }
        }
    }
}

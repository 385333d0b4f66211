/*
 * Shows one stock's row from a shared data set in a tabbed form with details, a note, alerts and a
 * chart. The constructor loads the alerts and fills the labels. The note and alert buttons edit
 * rows, write them back through the table adapters, and FillAlerts then rebuilds the list from the
 * data set. Opening the chart tab queues a background download, and its result is passed back to
 * the UI thread with BeginInvoke. _chartDownloaded is set when a download starts and is cleared
 * only on failure, so a chart that loaded is not fetched again.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Threading;

namespace PocketGPW
{
	public partial class StockViewer : Form
	{
		private PocketGPWDataSet _ds;
		private PocketGPWDataSetTableAdapters.StocksTableAdapter _taStocks;
		private PocketGPWDataSetTableAdapters.AlertsTableAdapter _taAlerts;
		private string _stockId;
		private bool _chartDownloaded;

		public StockViewer(PocketGPWDataSet ds, PocketGPWDataSetTableAdapters.StocksTableAdapter taStocks,
			string stockId)
		{
			InitializeComponent();

			Icon = Properties.Resources.Icon;

			_ds = ds;
			_taStocks = taStocks;
			_stockId = stockId;

			_taAlerts = new PocketGPWDataSetTableAdapters.AlertsTableAdapter();
			_taAlerts.ClearBeforeFill = true;
			// With ClearBeforeFill set, every alert row in the shared data set is replaced, not
			// only this stock's rows.
			_taAlerts.Fill(_ds.Alerts);

			var dr = _ds.Stocks.FindByStockId(_stockId);
			if (dr == null)
			{
				// The stock is missing from the data set, so the form closes as it loads, and no
				// label is filled.
				Load += delegate { Close(); };
				return;
			}

			_lblName.Text = dr["Name"].ToString();
			// Each value is appended to the caption set in the designer, so "Kurs otwarcia:" with
			// 12.5 becomes "Kurs otwarcia: 12.5"; a DBNull value appends nothing after the space.
			_lblOpen.Text += " " + dr["Open"];
			_lblLast.Text += " " + dr["Last"];
			_lblChange.Text += " " + dr["Change"] + "%";
			_lblTime.Text += " " + dr["Time"];
			_lblLow.Text += " " + dr["Low"];
			_lblHigh.Text += " " + dr["High"];
			_lblTurnoverValue.Text += " " + dr["TurnoverValue"];
			_lblVolume.Text += " " + dr["Volume"];

			// Hides these two labels when the column is null, so no bare caption is left showing.
			_lblTurnoverValue.Visible = dr["TurnoverValue"] != DBNull.Value;
			_lblVolume.Visible = dr["Volume"] != DBNull.Value;
			_tbNote.Text = dr["Note"].ToString();

			_cbAlertParameter.SelectedIndex = 0;
			_cbAlertComparision.SelectedIndex = 0;

			FillAlerts();
		}

		private void FillAlerts()
		{
			_lvAlerts.Items.Clear();
			var alerts = _ds.Alerts.Where(adr => adr["StockId"].ToString() == _stockId);
			foreach (var adr in alerts)
			{
				var lvi = new ListViewItem(new string[]
				{
					adr["Parameter"].ToString(),
					adr["Comparision"].ToString(),
					adr["Value"].ToString()
				});
				// The stock id is kept on the item so removal can find the row by id plus the
				// three texts shown.
				lvi.Tag = adr["StockId"];
				_lvAlerts.Items.Add(lvi);
			}
		}

		private void _miOk_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void _btnNoteSave_Click(object sender, EventArgs e)
		{
			_ds.Stocks.FindByStockId(_stockId)["Note"] = _tbNote.Text;
			// Update writes every pending change in the Stocks table, not just this note.
			_taStocks.Update(_ds.Stocks);
		}

		private void _btnNoteRemove_Click(object sender, EventArgs e)
		{
			_tbNote.Text = string.Empty;
			_ds.Stocks.FindByStockId(_stockId)["Note"] = String.Empty;
			_taStocks.Update(_ds.Stocks);
		}

		private void _btnAlertAdd_Click(object sender, EventArgs e)
		{
			try
			{
				// Parses only to validate, using the current culture's number format. Any failure
				// shows the warning and adds no row.
				Convert.ToSingle(_tbAlertValue.Text);
			}
			catch
			{
				MessageBox.Show("Wartość musi być poprawną liczbą rzeczywistą.", "Pocket GPW",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}

			var adr = _ds.Alerts.NewAlertsRow();
			adr["StockId"] = _stockId;
			adr["Parameter"] = _cbAlertParameter.SelectedItem.ToString();
			adr["Comparision"] = _cbAlertComparision.SelectedItem.ToString();
			adr["Value"] = Convert.ToSingle(_tbAlertValue.Text);
			_ds.Alerts.Rows.Add(adr);
			_taAlerts.Update(_ds.Alerts);

			FillAlerts();
		}

		private void _btnAlertRemove_Click(object sender, EventArgs e)
		{
			if (_lvAlerts.SelectedIndices.Count <= 0)
				return;

			var lvi = _lvAlerts.Items[_lvAlerts.SelectedIndices[0]];

			// Matches on the texts shown in the list. If two alerts are identical, only the first
			// matching row is removed.
			var adr = _ds.Alerts.Where(
				adrs => adrs["StockId"].ToString() == lvi.Tag.ToString() &&
				adrs["Parameter"].ToString() == lvi.SubItems[0].Text &&
				adrs["Comparision"].ToString() == lvi.SubItems[1].Text &&
				adrs["Value"].ToString() == lvi.SubItems[2].Text).FirstOrDefault();
			if (adr == null)
				return;

			_ds.Alerts.RemoveAlertsRow(adr);
			_taAlerts.Update(_ds.Alerts);

			FillAlerts();
		}

		private void _lvAlerts_SelectedIndexChanged(object sender, EventArgs e)
		{
			_btnAlertRemove.Enabled = _lvAlerts.SelectedIndices.Count > 0;
		}

		private void _tc_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_tc.SelectedTab == _tpChart && !_chartDownloaded)
				ThreadPool.QueueUserWorkItem(new WaitCallback(DownloadChart));
		}

		private void DownloadChart(object state)
		{
			// Set before downloading so later tab switches do not queue another download;
			// DownloadChartError clears it.
			_chartDownloaded = true;

			// Seconds since the Unix epoch are sent as t so each request URL differs.
			long ts = (long)TimeSpan.FromTicks(DateTime.UtcNow.Ticks - DateTime.Parse("1970-01-01").Ticks).TotalSeconds;

			Image img = ImageHelper.FromUri(new Uri(String.Format("http://m.gpw.pl/html/cache/mcharts/{0}.png?t={1}", _stockId, ts)));

			try
			{
				// This runs on a pool thread, so results go back through BeginInvoke. The empty
				// catch swallows its exceptions, such as when the form has no handle.
				if (img == null)
					BeginInvoke(new Action(DownloadChartError));
				else
					BeginInvoke(new Action<Image>(DownloadChartSuccess), img);
			}
			catch
			{ }
		}

		private void DownloadChartError()
		{
			MessageBox.Show("Wykres chwilowo niedostępny. Proszę spróbować ponownie później.", "Pocket GPW",
				MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			// Clearing the flag lets the next visit to the chart tab retry.
			_chartDownloaded = false;
		}

		private void DownloadChartSuccess(Image chart)
		{
			_pb.Image = chart;
		}
	}
}

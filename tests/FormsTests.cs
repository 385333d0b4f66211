/*
 * Drives the program's forms through the shared test base. Each test opens the main window with
 * StartMain, reaches private controls and handlers by reflection with Get and Call, and checks
 * both what the forms show and what reaches the database. Saved reads the stored Stocks and Alerts
 * through fresh table adapters, so an assertion on it sees only what was written to the database,
 * not the main window's in-memory dataset. Dialogs closes message boxes and collects their texts,
 * and Pump waits for results that arrive after the call that started them, such as company lists
 * and charts.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PocketGPW.PocketGPWDataSetTableAdapters;
using Xunit;

namespace PocketGPW.Tests
{
    public class FormsTests : ProgramTest
    {
        /// <summary>
        /// Builds a viewer on the main window's own dataset and stocks adapter, so edits made in
        /// the viewer also show in main's rows, as Row(main, ...) checks later, as well as in the
        /// database.
        /// </summary>
        private static StockViewer OpenViewer(Main main, string id)
        {
            StockViewer viewer = new StockViewer(Get<PocketGPWDataSet>(main, "_ds"), Get<StocksTableAdapter>(main, "_taStocks"), id);
            viewer.Show();
            return viewer;
        }

        /// <summary>
        /// Loads a fresh dataset from the database through new adapters, so a comparison with it
        /// shows whether a change was saved rather than only kept in memory.
        /// </summary>
        private static PocketGPWDataSet Saved()
        {
            PocketGPWDataSet ds = new PocketGPWDataSet();
            new StocksTableAdapter().Fill(ds.Stocks);
            new AlertsTableAdapter().Fill(ds.Alerts);
            return ds;
        }

        [Fact]
        public void AddShares_ListsAnIndexOrALetter_FiltersByKeyword_AndSavesTickedOnesOnceAsShares()
        {
            Main main = StartMain();
            // Opening Dodaj... creates the editor held in main's _stockEditor field, which the
            // test reads back instead of constructing its own.
            Get<MenuItem>(main, "_miAdd").PerformClick();
            StockEditor editor = Get<StockEditor>(main, "_stockEditor");
            ComboBox choice = Get<ComboBox>(editor, "_cb");
            ListView list = Get<ListView>(editor, "_lv");
            Func<string[]> listed = () => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

            // Picking an index starts loading its members, and the items arrive only after the
            // selection returns, hence the wait until the list fills.
            choice.SelectedItem = "WIG20";
            Assert.True(Pump(() => list.Items.Count > 0));
            Assert.Equal(new[] { "ALFA BANK", "BETA ENERGIA" }, listed());
            // The keyword filter applies at once, without pumping, and ignores case: lower-case
            // beta keeps BETA ENERGIA.
            Get<TextBox>(editor, "_tbKeyword").Text = "beta";
            Assert.Equal(new[] { "BETA ENERGIA" }, listed());
            list.Items[0].Checked = true;
            Get<MenuItem>(editor, "_miAdd").PerformClick();

            // After adding, the editor hides itself and the ticked company is stored with Type S,
            // the same type Watch gives shares.
            Assert.False(editor.Visible);
            Assert.Equal("S", Saved().Stocks.FindByStockId("PLBETA000012")["Type"]);
            // Clearing the keyword shows that the added company is no longer offered, so only ALFA
            // BANK is left of the WIG20 list.
            Get<TextBox>(editor, "_tbKeyword").Text = "";
            Assert.Equal(new[] { "ALFA BANK" }, listed());

            choice.SelectedItem = "0-9";
            // The list still holds the previous choice's items until the new ones replace them, so
            // the wait also requires the first item to differ from ALFA BANK.
            Assert.True(Pump(() => list.Items.Count > 0 && list.Items[0].Text != "ALFA BANK"));
            Assert.Equal(new[] { "4FUN STUDIO" }, listed());
            choice.SelectedItem = "A";
            // The list is not sorted by name: ALFA BANK is expected before AGRO POL.
            Assert.True(Pump(() => listed().SequenceEqual(new[] { "ALFA BANK", "AGRO POL" })));
        }

        [Fact]
        public void AddShares_WithTheSiteDown_ShowsTheErrorAndKeepsGoing()
        {
            Main main = StartMain();
            Get<MenuItem>(main, "_miAdd").PerformClick();
            StockEditor editor = Get<StockEditor>(main, "_stockEditor");
            // Stopping the site makes the next download fail, which the editor reports in a
            // message box instead of throwing.
            Site.Stop();

            var shown = Dialogs(() => Get<ComboBox>(editor, "_cb").SelectedItem = "WIG20");

            Assert.Equal(new[] { "Wystąpił błąd. Proszę spróbować ponownie." }, shown);
            Assert.True(Get<Panel>(editor, "_p").Visible);

            // A site that answers with an empty page: the list shows no company.
            TcpListener emptySite = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // the proxy below.
            emptySite.Start();
            new Thread(delegate ()
            {
                using (TcpClient client = emptySite.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream);
                    // Reads the request headers up to the blank line before answering, so the
                    // reply is not written while the client is still sending.
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    // A 200 reply with Content-Length 0 gives the program a successful but empty
                    // body.
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 0\r\n\r\n");
                    stream.Write(answer, 0, answer.Length);
                }
            }) { IsBackground = true }.Start();
            // Pointing the default proxy at this listener routes the editor's next request to it
            // instead of the stopped site; the listener accepts only one connection.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)emptySite.LocalEndpoint).Port);
            Get<ComboBox>(editor, "_cb").SelectedItem = "A";
            Assert.True(Pump(() => Get<Panel>(editor, "_p").Visible, 5));
            Assert.Empty(Get<ListView>(editor, "_lv").Items);
            emptySite.Stop();
        }

        [Fact]
        public void Note_IsSavedAndRemoved()
        {
            Main main = StartMain();
            StockViewer viewer = OpenViewer(main, "PL9999999995");

            Get<TextBox>(viewer, "_tbNote").Text = "Kupić w marcu";
            // The click handlers are invoked directly by reflection with a null sender, so no
            // button has to be pressed.
            Call(viewer, "_btnNoteSave_Click", null, EventArgs.Empty);
            Assert.Equal("Kupić w marcu", Saved().Stocks.FindByStockId("PL9999999995")["Note"]);
            // A second viewer on the same id reads the note from main's shared row, showing the
            // save reached the dataset as well as the database.
            Assert.Equal("Kupić w marcu", OpenViewer(main, "PL9999999995").Controls.Find("_tbNote", true)[0].Text);

            Call(viewer, "_btnNoteRemove_Click", null, EventArgs.Empty);
            // Removing stores an empty string, not DBNull, in the Note column.
            Assert.Equal("", Saved().Stocks.FindByStockId("PL9999999995")["Note"]);
        }

        [Fact]
        public void Alerts_AreAddedListedAndRemoved_AndAValueThatIsNoNumberIsRefused()
        {
            Main main = StartMain();
            StockViewer viewer = OpenViewer(main, "PL9999999987");
            ListView alerts = Get<ListView>(viewer, "_lvAlerts");
            Get<ComboBox>(viewer, "_cbAlertParameter").SelectedItem = "Zmiana";
            Get<ComboBox>(viewer, "_cbAlertComparision").SelectedItem = ">=";

            Get<TextBox>(viewer, "_tbAlertValue").Text = "abc";
            // A value that does not parse is refused with a message box, and nothing is written to
            // Alerts.
            Assert.Equal(new[] { "Wartość musi być poprawną liczbą rzeczywistą." }, Dialogs(() => Call(viewer, "_btnAlertAdd_Click", null, EventArgs.Empty)));
            Assert.Empty(Saved().Alerts);

            Get<TextBox>(viewer, "_tbAlertValue").Text = "1.5";
            Call(viewer, "_btnAlertAdd_Click", null, EventArgs.Empty);
            // Adding twice with the same inputs stores two alerts; duplicates are not merged, as
            // the count of two below shows.
            Call(viewer, "_btnAlertAdd_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "Zmiana", ">=", "1.5" }, alerts.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            Assert.Equal(2, Saved().Alerts.Count(a => a["Value"].Equals(1.5m) && a["Comparision"].Equals(">=")));

            Get<TabControl>(viewer, "_tc").SelectedIndex = 2;
            // Only the first item is selected, so removal takes out exactly one of the two equal
            // alerts from the list, the database and main's row.
            alerts.Items[0].Selected = true;
            Call(viewer, "_btnAlertRemove_Click", null, EventArgs.Empty);
            Assert.Single(alerts.Items.Cast<ListViewItem>());
            Assert.Single(Saved().Alerts);
            Assert.Single(Row(main, "PL9999999987").GetAlertsRows());
        }

        [Fact]
        public void Chart_OfAShareIsShown_AndItsAbsenceIsWarned()
        {
            // The assertions below expect the site to serve a chart for ALFA BANK but none for
            // ZETA.
            Watch("PLALFA000017", "ALFA BANK");
            Watch("PLZETA000010", "ZETA");
            Main main = StartMain();
            StockViewer viewer = OpenViewer(main, "PLALFA000017");
            // Selecting tab 3 starts the chart download; the image arrives later, hence the wait,
            // and is 220 pixels wide.
            Get<TabControl>(viewer, "_tc").SelectedIndex = 3;
            Assert.True(Pump(() => Get<PictureBox>(viewer, "_pb").Image != null));
            Assert.Equal(220, Get<PictureBox>(viewer, "_pb").Image.Width);

            StockViewer unknownViewer = OpenViewer(main, "PLZETA000010");
            // For ZETA the tab switch shows a warning instead, and _chartDownloaded stays false.
            var shown = Dialogs(() => Get<TabControl>(unknownViewer, "_tc").SelectedIndex = 3);
            Assert.Equal(new[] { "Wykres chwilowo niedostępny. Proszę spróbować ponownie później." }, shown);
            Assert.False(Get<bool>(unknownViewer, "_chartDownloaded"));
        }

        [Fact]
        public void Settings_AreStoredAndShownAgain_AndDefaultWhenNoneAreStored()
        {
            // With the settings key deleted when the test was set up, the helper falls back to its
            // defaults: refresh 2 and notifications on.
            Assert.Equal(2, SettingsHelper.GetInt32(SettingsHelper.Keys.Refresh));
            Assert.True(SettingsHelper.GetBoolean(SettingsHelper.Keys.Notifications));
            Main main = StartMain();

            // The settings window opens as a dialog; Dialogs hands it to the lambda, which changes
            // the choices and presses OK before the window is closed.
            Dialogs(() => Get<MenuItem>(main, "_miSettings").PerformClick(), editor =>
            {
                Assert.Equal("Pocket GPW - opcje", editor.Text);
                Assert.Equal("2 minuty", Get<ComboBox>(editor, "_cbRefresh").Text);
                // Combo index 3 is stored as the integer 5 and shown again as 5 minut.
                Get<ComboBox>(editor, "_cbRefresh").SelectedIndex = 3;
                Get<CheckBox>(editor, "_cbNotifications").Checked = false;
                Call(editor, "_miOk_Click", null, EventArgs.Empty);
            });

            Assert.Equal(5, SettingsHelper.GetInt32(SettingsHelper.Keys.Refresh));
            Assert.False(SettingsHelper.GetBoolean(SettingsHelper.Keys.Notifications));
            // A new editor reads the stored values back rather than taking them from the closed
            // window.
            SettingsEditor again = new SettingsEditor();
            again.Show();
            Assert.Equal("5 minut", Get<ComboBox>(again, "_cbRefresh").Text);
            Assert.False(Get<CheckBox>(again, "_cbNotifications").Checked);

            // The worker reads Refresh while the window's thread reads the other settings.
            int wrong = 0;
            Thread worker = new Thread(() => { for (int i = 0; i < 3000; i++) if (SettingsHelper.GetInt32(SettingsHelper.Keys.Refresh) != 5) Interlocked.Increment(ref wrong); });
            worker.Start();
            // The two loops of 3000 reads interleave; any read returning other than the stored 5
            // or false increments wrong, through Interlocked because both threads update it.
            for (int i = 0; i < 3000; i++)
                if (SettingsHelper.GetBoolean(SettingsHelper.Keys.Notifications))
                    Interlocked.Increment(ref wrong);
            worker.Join();
            Assert.Equal(0, wrong);
        }

        [Fact]
        public void About_ShowsTheVersionAndPictures()
        {
            Main main = StartMain();
            string version = null;

            // The about window is a dialog too; its version label and second picture are read
            // inside the callback, before Dialogs closes it.
            Dialogs(() => Get<MenuItem>(main, "_miAbout").PerformClick(), about =>
            {
                version = Get<Label>(about, "_lblVersion").Text;
                Assert.NotNull(Get<PictureBox>(about, "_pb2").Image);
            });

            Assert.Equal("Wersja: 1.0.0.0", version);
        }
    }
}

/*
 * Checks the main window: its grid of watched stocks, the background download of quotes into the
 * dataset and database, removal and viewing of rows, alerts and the notification they raise, and
 * exit. Each test starts the window with StartMain on the freshly created database and waits with
 * Pump for the worker thread, whose running state it reads from _threadInProgress before asking
 * for a refresh. Quote changes are made in the site's data file with SetQuote, and the private
 * CheckAlert and ConvertParameterToColumn are called directly by reflection.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Xunit;

namespace PocketGPW.Tests
{
    public class MainTests : ProgramTest
    {
        [Fact]
        public void Start_ShowsTheWatchListFromTheDatabaseInColumnsSizedToTheScreen()
        {
            Main main = StartMain();

            DataGridTableStyle style = Get<DataGrid>(main, "_dg").TableStyles[0];
            Assert.Equal(new[] { "Nazwa", "Wartość", "Zmiana", " ", " " }, style.GridColumnStyles.Cast<DataGridColumnStyle>().Select(c => c.HeaderText));
            // A new database holds only the four indices, in this order, before any share is
            // watched.
            Assert.Equal(new[] { "WIG", "WIG20", "mWIG40", "sWIG80" }, Get<PocketGPWDataSet>(main, "_ds").Stocks.Select(r => r["Name"].ToString()));

            // After a resize and event handling, the first column's width is a fixed fraction of
            // the screen's working-area width, not of the window's 200.
            main.Width = 200;
            Application.DoEvents();
            Assert.Equal((int)(Screen.PrimaryScreen.WorkingArea.Width * 0.35416666F), style.GridColumnStyles[0].Width);
        }

        [Fact]
        public void Quotes_AreDownloadedAfterStartSavedAndRefreshedOnDemand()
        {
            Watch("PLBETA000012", "BETA ENERGIA");
            Main main = StartMain();
            bool changedOffTheWindowsThread = false;
            // Records whether any list change reached the binding source while InvokeRequired was
            // true, that is from a thread other than the window's; the assertion requires the
            // worker to hand its updates to that thread.
            Get<BindingSource>(main, "_bs").ListChanged += delegate { changedOffTheWindowsThread |= main.InvokeRequired; };

            // The wait needs both a share's Volume and an index's Last filled, since the test
            // checks both kinds of row.
            Assert.True(Pump(() => Row(main, "PLBETA000012")["Volume"] != DBNull.Value && Row(main, "PL9999999987")["Last"] != DBNull.Value, 15));
            Assert.False(changedOffTheWindowsThread);
            PocketGPWDataSet.StocksRow index = Row(main, "PL9999999987"), share = Row(main, "PLBETA000012");
            // Prices come back as decimals and Change as a float, so the expected values use the m
            // and f suffixes.
            Assert.Equal(new object[] { "17:15:00", 2401.50m, 2380.10m, 2415.75m, 2390.40m, -0.40f, 987654.32m },
                new[] { "Time", "Open", "Low", "High", "Last", "Change", "TurnoverValue" }.Select(c => index[c]));
            Assert.Equal(new object[] { 11.80m, -1.67f, 11.70m, 12.15m, 503021, 5980.44m },
                new[] { "Last", "Change", "Low", "High", "Volume", "TurnoverValue" }.Select(c => share[c]));
            // Reading the database confirms the quote was saved and not only kept in the dataset;
            // the stored number comes back as a double.
            Assert.Equal(11.8, Convert.ToDouble(Sql("SELECT Last FROM Stocks WHERE StockId = @p0", "PLBETA000012")));

            // The refresh is requested only after the first download ends, so the click is not
            // made while one is still running.
            Assert.True(Pump(() => !Get<bool>(main, "_threadInProgress"), 5));
            // Field 8 of each ISIN's line in the data file is changed; the asserts after the
            // refresh show it arriving as Last.
            SetQuote("PL9999999987", 8, "2500.00");
            SetQuote("PLBETA000012", 8, "13.00");
            Get<MenuItem>(main, "_miRefresh").PerformClick();
            Assert.True(Pump(() => Row(main, "PLBETA000012")["Last"].Equals(13.00m), 5));
            Assert.Equal(2500.00m, Row(main, "PL9999999987")["Last"]);
        }

        [Fact]
        public void Remove_DeletesTheSelectedRowAndItsAlertsFromTheDatabase()
        {
            Watch("PLBETA000012", "BETA ENERGIA");
            Sql("INSERT INTO Alerts (StockId, Parameter, Comparision, Value) VALUES (@p0, 'Kurs ostatni', '>', 10)", "PLBETA000012");
            Main main = StartMain();

            // Row index 4 is BETA ENERGIA, after the four indices.
            Get<DataGrid>(main, "_dg").CurrentRowIndex = 4;
            Get<MenuItem>(main, "_miRemove").PerformClick();

            Assert.Null(Row(main, "PLBETA000012"));
            // COUNT(*) comes back as a long, hence 4L; the alert on the removed share is deleted
            // with it.
            Assert.Equal(4L, Sql("SELECT COUNT(*) FROM Stocks"));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM Alerts"));

            // The grid's current row is one that is still there (the first, bound again), and Pokaż... shows it.
            Assert.Equal(new[] { "Pocket GPW - PL9999999995" }, Dialogs(() => Get<MenuItem>(main, "_miView").PerformClick()));
        }

        [Fact]
        public void View_ShowsTheSelectedRowsQuote()
        {
            // The quote is written before start, so the row already holds these values when the
            // window loads it.
            Sql("UPDATE Stocks SET Open = 2401.5, Last = 2390.4, Change = -0.4, Time = '17:15:00', Low = 2380.1, High = 2415.75, TurnoverValue = 987654.32 WHERE StockId = @p0", "PL9999999987");
            Main main = StartMain();
            // Row 1 is WIG20, whose id PL9999999987 appears in the viewer's caption.
            Get<DataGrid>(main, "_dg").CurrentRowIndex = 1;
            string[] labels = null;

            var shown = Dialogs(() => Get<MenuItem>(main, "_miView").PerformClick(),
                viewer => labels = new[] { "_lblName", "_lblOpen", "_lblLast", "_lblChange", "_lblTime", "_lblLow", "_lblHigh", "_lblTurnoverValue" }
                    .Select(l => Get<Label>(viewer, l).Text).ToArray());

            Assert.Equal(new[] { "Pocket GPW - PL9999999987" }, shown);
            // Change is shown with a percent sign, and the turnover label breaks its line with CR
            // LF.
            Assert.Equal(new[] { "WIG20", "Kurs otwarcia: 2401.5", "Kurs ostatni: 2390.4", "Zmiana: -0.4%", "Czas ost. trans.: 17:15:00",
                "Kurs min.: 2380.1", "Kurs max.: 2415.75", "Wartość obr.\r\n(w tys. zł): 987654.32" }, labels);
            Assert.Equal("Pocket GPW", main.Text);
        }

        [Fact]
        public void AlertsSavedEarlier_MarkTheRowAndNotifyOnlyWithNotificationsOn()
        {
            // An alert on a value that is not downloaded (a share's open) neither stops the
            // share's other alerts nor the next share's download.
            Watch("PLALFA000017", "ALFA BANK");
            Sql("INSERT INTO Alerts (StockId, Parameter, Comparision, Value) VALUES (@p0, 'Kurs otwarcia', '>', 1), (@p0, 'Kurs ostatni', '>', 40)", "PLALFA000017");
            Watch("PLBETA000012", "BETA ENERGIA");
            Sql("INSERT INTO Alerts (StockId, Parameter, Comparision, Value) VALUES (@p0, 'Kurs ostatni', '<', 12)", "PLBETA000012");
            // Notifications are off when the window starts, so the first download marks rows but
            // shows nothing.
            SettingsHelper.Set(SettingsHelper.Keys.Notifications, false);
            Main main = StartMain();
            Notification notification = Get<Notification>(main, "_notification");

            Assert.True(Pump(() => Row(main, "PLBETA000012")["Alert"].Equals(true), 15));
            // ALFA BANK is marked by its Kurs ostatni alert, even though the Kurs otwarcia alert
            // is stored before it.
            Assert.Equal(true, Row(main, "PLALFA000017")["Alert"]);
            // A second of pumping gives a notification time to appear if one would, before
            // asserting that it stayed hidden.
            Pump(() => false, 1);
            Assert.False(notification.Visible);

            // The setting is switched on with the window running, and the next refresh picks it up
            // without a restart.
            SettingsHelper.Set(SettingsHelper.Keys.Notifications, true);
            Assert.True(Pump(() => !Get<bool>(main, "_threadInProgress"), 5));
            Get<MenuItem>(main, "_miRefresh").PerformClick();
            Assert.True(Pump(() => notification.Visible && notification.Text.Contains("BETA ENERGIA"), 5));
            // The notification text is HTML: the name in bold, then the alert's parameter,
            // relation and value, and the current value 11.8 in brackets.
            Assert.Contains("<b>BETA ENERGIA</b>:<br/>Kurs ostatni < 12", notification.Text);
            Assert.Contains("(11.8)", notification.Text);
            Assert.Equal(true, Row(main, "PLBETA000012")["Alert"]);
        }

        [Fact]
        public void LeftSoftKeyOfTheNotification_BringsTheMainWindowForward()
        {
            Main main = StartMain();
            Notification notification = Get<Notification>(main, "_notification");
            notification.Text = "<html><body>x</body></html>";
            notification.Visible = true;
            bool raised = false;
            notification.LeftSoftKeyClick += delegate { raised = true; };

            // The wParam carries _id shifted left by 8 bits, e.g. an _id of 3 gives 768; sending
            // it to the notification's message window raises LeftSoftKeyClick.
            Microsoft.WindowsCE.Forms.Message command = Microsoft.WindowsCE.Forms.Message.Create(
                Get<MessageWindow>(notification, "_messageWindow").Hwnd, 0x0111, new IntPtr(Get<int>(notification, "_id") << 8), IntPtr.Zero);
            MessageWindow.SendMessage(ref command);

            Assert.True(raised);
            // Main's handler, which activates its window, comes first (no window manager here
            // tells whether a window was activated).
            Delegate mainHandler = Get<EventHandler>(notification, "LeftSoftKeyClick").GetInvocationList()[0];
            Assert.Same(main, mainHandler.Target);
            Assert.Equal("_notification_LeftSoftKeyClick", mainHandler.Method.Name);
        }

        [Fact]
        public void Exit_ClosesTheWindowAndStopsTheWorker()
        {
            Main main = StartMain();
            Thread worker = Get<Thread>(main, "_thread");

            // Exit disposes the window at once, but the worker thread may end later, so it gets up
            // to three seconds.
            Get<MenuItem>(main, "_miExit").PerformClick();

            Assert.True(main.IsDisposed);
            Assert.True(Pump(() => !worker.IsAlive, 3));
        }

        [Fact]
        public void CheckAlert_ComparesByTheStoredRelation()
        {
            // CheckAlert needs no shown window, so Main is only constructed.
            Main main = new Main();
            PocketGPWDataSet.AlertsRow alert = new PocketGPWDataSet().Alerts.NewAlertsRow();
            alert["Value"] = 12.3m;
            // check sets the alert's relation, then calls CheckAlert with the current value first
            // and the alert second.
            Func<string, double, bool> check = (relation, value) =>
            {
                alert["Comparision"] = relation;
                return (bool)Call(main, "CheckAlert", value, alert);
            };

            // Each line checks one relation at and around the stored 12.3; for example < is true
            // for 12.2 but false for 12.3, so equality is excluded.
            Assert.True(check("<", 12.2) && !check("<", 12.3));
            Assert.True(check("<=", 12.3) && !check("<=", 12.4));
            Assert.True(check("=", 12.3) && !check("=", 12.31));
            Assert.True(check(">", 12.4) && !check(">", 12.3));
            Assert.True(check(">=", 12.3) && !check(">=", 12.2));
            Assert.True(check("<>", 12.2) && !check("<>", 12.3));
            // An unknown relation gives false rather than an exception.
            Assert.False(check("?", 12.3));
            // Each parameter name maps to its column, and an unknown one maps to an empty string.
            Assert.Equal(new[] { "Last", "Open", "Volume", "Change", "" },
                new[] { "Kurs ostatni", "Kurs otwarcia", "Wolumen obr.", "Zmiana", "Inny" }.Select(p => (string)Call(main, "ConvertParameterToColumn", p)));
        }
    }
}

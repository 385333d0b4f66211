using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PocketGPW.Tests
{
    /// <summary>
    /// Each test starts with a new database made from the program's script, no stored settings, and
    /// the stand-in site on a copy of its data file, reached as the program's proxy.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        protected static readonly string ProgramDir = Path.GetDirectoryName(typeof(Main).Assembly.Location);
        protected readonly string DataFile = Path.GetTempFileName();
        protected readonly GpwServer.GpwServer Site;

        protected ProgramTest()
        {
            string database = Path.Combine(ProgramDir, "PocketGPW.sdf");
            File.Delete(database);
            Sql(File.ReadAllText(Path.Combine(ProgramDir, "PocketGPW.sql")));
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\PocketGPW", false);
            File.Copy(Path.Combine(ProgramDir, "gpw.txt"), DataFile, true);
            Site = new GpwServer.GpwServer(DataFile);
            Site.Start(0);
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", Site.Port);
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.Dispose();
            Site.Stop();
            File.Delete(DataFile);
        }

        /// <summary>
        /// Runs SQL on the program's database, with the values as @p0, @p1...; gives the first
        /// value that it reads.
        /// </summary>
        protected static object Sql(string sql, params object[] values)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(ProgramDir, "PocketGPW.sdf")))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// A watched share, as Menu > Dodaj... saves it.
        /// </summary>
        protected static void Watch(string id, string name)
        {
            Sql("INSERT INTO Stocks (StockId, Name, Type) VALUES (@p0, @p1, 'S')", id, name);
        }

        /// <summary>
        /// Changes one field (by its place in the data file's line) of that ISIN on the site.
        /// </summary>
        protected void SetQuote(string isin, int field, string value)
        {
            File.WriteAllLines(DataFile, File.ReadAllLines(DataFile).Select(line =>
            {
                string[] fields = line.Split(';');
                if (fields.Length > 1 && fields[1] == isin)
                    fields[field] = value;
                return string.Join(";", fields);
            }));
        }

        /// <summary>
        /// Handles the window's messages until the condition holds or the time is up.
        /// </summary>
        protected static bool Pump(Func<bool> until, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return until();
        }

        protected static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static).GetValue(target);
        }

        protected static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Runs the action and closes every dialog that it opens, after handing each form to
        /// inside; gives each message box's text, or each other dialog's caption.
        /// </summary>
        protected static List<string> Dialogs(Action action, Action<Form> inside = null)
        {
            List<string> shown = new List<string>();
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Visible).ToArray())
                {
                    before.Add(dialog);
                    FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    shown.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
                    if (message == null && inside != null)
                        inside(dialog);
                    dialog.Close();
                }
            };
            timer.Start();
            try
            {
                action();
                Pump(() => shown.Count > 0, 5);
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }

        /// <summary>
        /// The main window, shown and loaded as the program starts it.
        /// </summary>
        protected static Main StartMain()
        {
            Main main = new Main();
            main.Show();
            Application.DoEvents();
            return main;
        }

        protected static PocketGPWDataSet.StocksRow Row(Main main, string id)
        {
            return Get<PocketGPWDataSet>(main, "_ds").Stocks.FindByStockId(id);
        }
    }
}

/*
 * Keeps the watch list and its price alerts in memory as two typed tables, joined by a StockId
 * relation: Stocks keyed by StockId, and Alerts keyed by an auto-numbered AlertId. It also moves
 * both tables to and from the database file beside the program. Each table adapter fills its table
 * with one SELECT and saves it with Update, which runs the INSERT, UPDATE or DELETE command
 * matching each changed row's state. Database.Command builds those commands' parameters from a
 * column list. The two tables are saved by separate Update calls on separate connections, with no
 * transaction joining them.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;

namespace PocketGPW
{
    /// <summary>
    /// Typed data set of the watch list (Stocks) and the price alerts of its rows (Alerts).
    /// </summary>
    public partial class PocketGPWDataSet : DataSet
    {
        private StocksDataTable tableStocks;
        private AlertsDataTable tableAlerts;

        public PocketGPWDataSet()
        {
            this.DataSetName = "PocketGPWDataSet";
            // Both tables join the set before the relation is added, as a relation can only link
            // columns of tables in this data set.
            this.tableStocks = new StocksDataTable();
            base.Tables.Add(this.tableStocks);
            this.tableAlerts = new AlertsDataTable();
            base.Tables.Add(this.tableAlerts);
            // Relation only, with no constraint, as the designer makes it.
            this.Relations.Add(new DataRelation("FK_Alerts_Stocks", this.tableStocks.Columns["StockId"], this.tableAlerts.Columns["StockId"], false));
        }

        public StocksDataTable Stocks
        {
            get { return this.tableStocks; }
        }

        public AlertsDataTable Alerts
        {
            get { return this.tableAlerts; }
        }

        public partial class StocksDataTable : TypedTableBase<StocksRow>
        {
            public StocksDataTable()
            {
                this.TableName = "Stocks";
                // Kept for the primary key below, which makes StockId unique and non-null: adding
                // a second row with the same StockId throws ConstraintException, and Rows.Find
                // searches by it.
                DataColumn columnStockId = this.Columns.Add("StockId", typeof(string));
                this.Columns.Add("Name", typeof(string));
                this.Columns.Add("Type", typeof(string));
                this.Columns.Add("Time", typeof(string));
                this.Columns.Add("Open", typeof(decimal));
                this.Columns.Add("Low", typeof(decimal));
                this.Columns.Add("High", typeof(decimal));
                this.Columns.Add("Last", typeof(decimal));
                this.Columns.Add("Change", typeof(float));
                this.Columns.Add("TurnoverValue", typeof(decimal));
                this.Columns.Add("Volume", typeof(int));
                this.Columns.Add("Alert", typeof(bool));
                // Assigning a longer note throws ArgumentException instead of cutting the text.
                this.Columns.Add("Note", typeof(string)).MaxLength = 1000;
                this.PrimaryKey = new DataColumn[] { columnStockId };
            }

            public StocksRow NewStocksRow()
            {
                // NewRow builds the row through NewRowFromBuilder, so the cast holds; the row
                // stays detached until it is added to Rows.
                return (StocksRow)this.NewRow();
            }

            public StocksRow FindByStockId(string StockId)
            {
                // Gives null when no row has that key.
                return (StocksRow)this.Rows.Find(StockId);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new StocksRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(StocksRow);
            }
        }

        public partial class AlertsDataTable : TypedTableBase<AlertsRow>
        {
            public AlertsDataTable()
            {
                this.TableName = "Alerts";
                DataColumn columnAlertId = this.Columns.Add("AlertId", typeof(int));
                columnAlertId.AutoIncrement = true;
                // Seed -1 and step -1 give rows made here the keys -1, -2, -3 and so on. Counting
                // down keeps them apart from the keys Fill reads, as long as those are positive,
                // and the insert replaces each one with the key the database returns.
                columnAlertId.AutoIncrementSeed = -1;
                columnAlertId.AutoIncrementStep = -1;
                this.Columns.Add("StockId", typeof(string));
                this.Columns.Add("Parameter", typeof(string));
                this.Columns.Add("Comparision", typeof(string));
                this.Columns.Add("Value", typeof(decimal));
                this.PrimaryKey = new DataColumn[] { columnAlertId };
            }

            public AlertsRow NewAlertsRow()
            {
                return (AlertsRow)this.NewRow();
            }

            /// <summary>
            /// Marks the row deleted, so that the adapter's next Update removes it from the database.
            /// </summary>
            public void RemoveAlertsRow(AlertsRow row)
            {
                // A row still in state Added, never saved, is removed from the table at once, so
                // Update issues no DELETE for it.
                row.Delete();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new AlertsRow(builder);
            }

            /// <summary>
            /// GetChildRows builds its result array with the child table's row type, taken from
            /// here; this is why StocksRow.GetAlertsRows can cast to AlertsRow[]. Without this
            /// override that array would be DataRow[] and the cast would throw.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(AlertsRow);
            }
        }

        public partial class StocksRow : DataRow
        {
            internal StocksRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public AlertsRow[] GetAlertsRows()
            {
                // Finds, through the relation, the alerts whose StockId equals this row's; a stock
                // with no alerts gives an empty array.
                return (AlertsRow[])base.GetChildRows(this.Table.ChildRelations["FK_Alerts_Stocks"]);
            }
        }

        public partial class AlertsRow : DataRow
        {
            internal AlertsRow(DataRowBuilder rb)
                : base(rb)
            {
            }
        }
    }
}

namespace PocketGPW.PocketGPWDataSetTableAdapters
{
    /// <summary>
    /// Reads and writes the Stocks table of the program's database.
    /// </summary>
    public partial class StocksTableAdapter : System.ComponentModel.Component
    {
        /// <summary>
        /// Serves both as the SQL column list and as the parameter names for Database.Command,
        /// which splits it on ", ", so the items must stay separated by exactly a comma and a
        /// space.
        /// </summary>
        private const string Columns = "StockId, Name, Type, Time, Open, Low, High, Last, Change, TurnoverValue, Volume, Alert, Note";

        private SqlCeDataAdapter _adapter = new SqlCeDataAdapter();

        public StocksTableAdapter()
        {
            // Each adapter holds its own connection, left closed; Fill and Update open it for the
            // call and close it again.
            SqlCeConnection connection = new SqlCeConnection(Database.ConnectionString);
            _adapter.SelectCommand = new SqlCeCommand("SELECT " + Columns + " FROM Stocks", connection);
            _adapter.InsertCommand = Database.Command(connection, "INSERT INTO Stocks (" + Columns + ") VALUES (@StockId, @Name, @Type, @Time, @Open, @Low, @High, @Last, @Change, @TurnoverValue, @Volume, @Alert, @Note)", Columns);
            // The row is found by its original StockId, so changing a stock's key in memory
            // updates the stored row instead of missing it.
            _adapter.UpdateCommand = Database.Command(connection, "UPDATE Stocks SET StockId = @StockId, Name = @Name, Type = @Type, Time = @Time, Open = @Open, Low = @Low, High = @High, Last = @Last, Change = @Change, TurnoverValue = @TurnoverValue, Volume = @Volume, Alert = @Alert, Note = @Note WHERE StockId = @Original_StockId", Columns + ", Original_StockId");
            _adapter.DeleteCommand = Database.Command(connection, "DELETE FROM Stocks WHERE StockId = @Original_StockId", "Original_StockId");
        }

        /// <summary>
        /// False by default. Fill then refreshes rows whose key is already in the table and adds
        /// the others, while rows that are gone from the database stay.
        /// </summary>
        public bool ClearBeforeFill { get; set; }

        public int Fill(PocketGPWDataSet.StocksDataTable dataTable)
        {
            if (this.ClearBeforeFill)
                dataTable.Clear();
            return _adapter.Fill(dataTable);
        }

        public int Update(PocketGPWDataSet.StocksDataTable dataTable)
        {
            // Runs one command per changed row, chosen by the row's state, then accepts that row's
            // changes. A command that affects no rows raises DBConcurrencyException. Returns the
            // number of rows saved.
            return _adapter.Update(dataTable);
        }
    }

    /// <summary>
    /// Reads and writes the Alerts table of the program's database.
    /// </summary>
    public partial class AlertsTableAdapter : System.ComponentModel.Component
    {
        private SqlCeDataAdapter _adapter = new SqlCeDataAdapter();

        public AlertsTableAdapter()
        {
            SqlCeConnection connection = new SqlCeConnection(Database.ConnectionString);
            _adapter.SelectCommand = new SqlCeCommand("SELECT AlertId, StockId, Parameter, Comparision, Value FROM Alerts", connection);
            // The new row takes the key that the database gave it, so that it can be removed later.
            _adapter.InsertCommand = Database.Command(connection, "INSERT INTO Alerts (StockId, Parameter, Comparision, Value) VALUES (@StockId, @Parameter, @Comparision, @Value); SELECT last_insert_rowid() AS AlertId", "StockId, Parameter, Comparision, Value");
            // The insert's trailing SELECT returns one record, and FirstReturnedRecord copies its
            // AlertId column into the row. A row saved as -1 thus takes the database's key, for
            // example 7, before its changes are accepted.
            _adapter.InsertCommand.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
            // Updates and deletes find the row by its original AlertId, which is the database's
            // key once the insert has written it back.
            _adapter.UpdateCommand = Database.Command(connection, "UPDATE Alerts SET StockId = @StockId, Parameter = @Parameter, Comparision = @Comparision, Value = @Value WHERE AlertId = @Original_AlertId", "StockId, Parameter, Comparision, Value, Original_AlertId");
            _adapter.DeleteCommand = Database.Command(connection, "DELETE FROM Alerts WHERE AlertId = @Original_AlertId", "Original_AlertId");
        }

        public bool ClearBeforeFill { get; set; }

        public int Fill(PocketGPWDataSet.AlertsDataTable dataTable)
        {
            if (this.ClearBeforeFill)
                dataTable.Clear();
            return _adapter.Fill(dataTable);
        }

        /// <summary>
        /// Saves only Alerts; stock rows go through StocksTableAdapter.Update. The data set's
        /// relation carries no constraint, so it forces no order on the two calls.
        /// </summary>
        public int Update(PocketGPWDataSet.AlertsDataTable dataTable)
        {
            return _adapter.Update(dataTable);
        }
    }

    internal static class Database
    {
        /// <summary>
        /// The database file lies beside the program.
        /// </summary>
        internal static readonly string ConnectionString = "Data Source=" + Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "PocketGPW.sdf");

        /// <summary>
        /// A command whose parameters, named "@" and the column, take the row's values of those
        /// columns; an "Original_" column takes the row's original value.
        /// </summary>
        internal static SqlCeCommand Command(SqlCeConnection connection, string sql, string columns)
        {
            SqlCeCommand command = new SqlCeCommand(sql, connection);
            // "Change, Original_StockId" splits into two items, while a list written "a,b" without
            // the space would give a single name.
            foreach (string column in columns.Split(new string[] { ", " }, StringSplitOptions.None))
            {
                // "Original_StockId" becomes @Original_StockId, bound to the StockId column's
                // original value, the key the row had when last filled or saved. "Name" becomes
                // @Name, bound to its current value.
                bool original = column.StartsWith("Original_");
                // No parameter type is set, so it is taken from the value at run time.
                command.Parameters.Add(new SqlCeParameter()
                {
                    ParameterName = "@" + column,
                    SourceColumn = original ? column.Substring("Original_".Length) : column,
                    SourceVersion = original ? DataRowVersion.Original : DataRowVersion.Current
                });
            }
            return command;
        }
    }
}

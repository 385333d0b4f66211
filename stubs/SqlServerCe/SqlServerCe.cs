// Stand-in for System.Data.SqlServerCe (SQL Server Compact), which is not served for this platform.
// It holds only the members that PocketGPW's table adapters call, and hands their SQL on to SQLite
// through Mono.Data.Sqlite, whose classes are sealed and so are wrapped here.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection
    {
        internal readonly SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }
    }

    public sealed class SqlCeParameter
    {
        internal readonly SqliteParameter Inner = new SqliteParameter();

        public string ParameterName
        {
            get { return Inner.ParameterName; }
            set { Inner.ParameterName = value; }
        }

        public string SourceColumn
        {
            get { return Inner.SourceColumn; }
            set { Inner.SourceColumn = value; }
        }

        public DataRowVersion SourceVersion
        {
            get { return Inner.SourceVersion; }
            set { Inner.SourceVersion = value; }
        }
    }

    public sealed class SqlCeParameterCollection
    {
        private readonly SqliteCommand _command;

        internal SqlCeParameterCollection(SqliteCommand command)
        {
            _command = command;
        }

        public SqlCeParameter Add(SqlCeParameter value)
        {
            _command.Parameters.Add(value.Inner);
            return value;
        }
    }

    public sealed class SqlCeCommand
    {
        internal readonly SqliteCommand Inner;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            Inner = new SqliteCommand(commandText, connection.Inner);
            Parameters = new SqlCeParameterCollection(Inner);
        }

        public SqlCeParameterCollection Parameters { get; private set; }

        public UpdateRowSource UpdatedRowSource
        {
            get { return Inner.UpdatedRowSource; }
            set { Inner.UpdatedRowSource = value; }
        }
    }

    public sealed class SqlCeDataAdapter
    {
        private readonly SqliteDataAdapter _inner = new SqliteDataAdapter();

        public SqlCeCommand SelectCommand { get; set; }
        public SqlCeCommand InsertCommand { get; set; }
        public SqlCeCommand UpdateCommand { get; set; }
        public SqlCeCommand DeleteCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            _inner.SelectCommand = SelectCommand.Inner;
            return _inner.Fill(dataTable);
        }

        /// <summary>
        /// Here all three commands must be set, or reading Inner throws NullReferenceException.
        /// SqlCeDataAdapter needs only the command that some changed row calls for, and throws
        /// InvalidOperationException when that one is missing.
        /// </summary>
        public int Update(DataTable dataTable)
        {
            _inner.InsertCommand = InsertCommand.Inner;
            _inner.UpdateCommand = UpdateCommand.Inner;
            _inner.DeleteCommand = DeleteCommand.Inner;
            return _inner.Update(dataTable);
        }
    }
}

// Stand-in for the Access (Jet) engine behind System.Data.OleDb, which Mono does not implement
// ("OleDb is not implemented"). These types take the place of System.Data's OleDb types in the
// program (warning CS0436) and hand the work to SQLite through Mono.Data.Sqlite, turning the Jet
// SQL that the program writes into SQLite's: TOP n, LEFT/RIGHT compared with numbers, positional
// parameters. Only the members that DataAccess and FullMethod call are here.
namespace System.Data.OleDb
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using Mono.Data.Sqlite;

    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection() : this("")
        {
        }

        /// <summary>
        /// Only the Data Source part of the connection string is read: the path of the file.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            Match source = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            Sqlite = new SqliteConnection("Data Source=" + source.Groups[1].Value.Trim());
        }

        public ConnectionState State
        {
            get { return Sqlite.State; }
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }

        /// <summary>
        /// Only the Tables schema is known. As in OLE DB, TABLE_NAME is its third column.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema != OleDbSchemaGuid.Tables) throw new NotSupportedException(schema.ToString());
            return Sqlite.GetSchema("Tables");
        }
    }

    public sealed class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        /// <summary>
        /// As under OLE DB, the name is not used: values are bound in the order they are added.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
        }
    }

    public sealed class OleDbCommand
    {
        public OleDbCommand()
        {
            Parameters = new OleDbParameterCollection();
        }

        public OleDbCommand(string commandText, OleDbConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Sqlite())
                return command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = Sqlite())
                return command.ExecuteScalar();
        }

        /// <summary>
        /// Gives the column schema of the result; rows are read through OleDbDataAdapter. A column
        /// that does not exist makes it fail.
        /// </summary>
        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            using (SqliteCommand command = Sqlite())
            using (SqliteDataReader reader = command.ExecuteReader(behavior))
                return new OleDbDataReader(reader.GetSchemaTable());
        }

        internal SqliteCommand Sqlite()
        {
            SqliteCommand command = new SqliteCommand(ToSqlite(CommandText), Connection.Sqlite);
            foreach (object value in Parameters.Values)
                command.Parameters.Add(new SqliteParameter { Value = value });
            return command;
        }

        /// <summary>
        /// Jet SQL to SQLite: "SELECT TOP n ..." becomes "SELECT ... LIMIT n"; LEFT(x, n) and
        /// RIGHT(x, n) become substr read as a number, since Access compares the numeric text they
        /// give with a number ("RIGHT(code, 5) &lt;&gt; 00000"); named parameters become "?",
        /// which binds them by position. True and False are SQLite keywords already.
        /// </summary>
        internal static string ToSqlite(string sql)
        {
            sql = Regex.Replace(sql, @"'[^']*'|@\w+", m => m.Value[0] == '@' ? "?" : m.Value);
            sql = Regex.Replace(sql, @"\bLEFT\s*\(([^,()]+),\s*(\d+)\s*\)", "CAST(substr($1, 1, $2) AS NUMERIC)", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bRIGHT\s*\(([^,()]+),\s*(\d+)\s*\)", "CAST(substr($1, -$2) AS NUMERIC)", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*?)\s*;?\s*$", "SELECT $2 LIMIT $1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }

    public sealed class OleDbDataReader
    {
        private readonly DataTable _schema;

        internal OleDbDataReader(DataTable schema)
        {
            _schema = schema;
        }

        public DataTable GetSchemaTable()
        {
            return _schema;
        }

        public void Close()
        {
        }
    }

    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand _command;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            _command = selectCommand;
        }

        public int Fill(DataTable dataTable)
        {
            using (SqliteCommand command = _command.Sqlite())
            using (SqliteDataReader reader = command.ExecuteReader())
                dataTable.Load(reader);
            return dataTable.Rows.Count;
        }
    }
}

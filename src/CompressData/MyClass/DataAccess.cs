namespace CompressData.MyClass
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.OleDb;
    using System.IO;

    /// <summary>
    /// Runs one command on the program's Access file: Createcommand sets its text, AddParametr
    /// adds its values in the order of the command's parameters, and one of the Execute calls runs
    /// it on a connection opened for that call.
    /// </summary>
    public class DataAccess
    {
        /// <summary>
        /// The Access file, from the DataBase setting; a relative path is taken from the program's
        /// folder. A file that does not exist yet is made from Schema.sql beside the program.
        /// </summary>
        public static string DataBase = ConfigurationManager.AppSettings["DataBase"];

        private OleDbCommand _command;

        public void Createcommand(string sql)
        {
            _command = new OleDbCommand(sql, null);
        }

        public void AddParametr(string name, object value)
        {
            _command.Parameters.AddWithValue(name, value);
        }

        public void CmdExeNonQuery()
        {
            using (_command.Connection = Open())
                _command.ExecuteNonQuery();
        }

        public DataTable ExecuteDataTable()
        {
            DataTable table = new DataTable();
            using (_command.Connection = Open())
                new OleDbDataAdapter(_command).Fill(table);
            return table;
        }

        /// <summary>
        /// An empty result gives 0.
        /// </summary>
        public int CmdExeScalar()
        {
            using (_command.Connection = Open())
                return Convert.ToInt32(_command.ExecuteScalar());
        }

        public string CmdExeScalar_str()
        {
            using (_command.Connection = Open())
                return Convert.ToString(_command.ExecuteScalar());
        }

        private static OleDbConnection Open()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string file = Path.Combine(folder, DataBase);
            bool isNew = !File.Exists(file);
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
            connection.Open();
            if (isNew)
            {
                foreach (string sql in File.ReadAllText(Path.Combine(folder, "Schema.sql")).Split(';'))
                    if (sql.Trim() != "") new OleDbCommand(sql, connection).ExecuteNonQuery();
            }
            return connection;
        }
    }
}

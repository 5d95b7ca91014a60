// Stand-in for System.Data.OleDb, which throws NotImplementedException under Mono and has no Jet engine here.
// It hands the site's calls on to SQLite through Mono.Data.Sqlite, and translates the Jet SQL that SQLite lacks:
// "select top N ..." becomes "... limit N", mid( becomes substr(, isnull(x) becomes (x is null).
// Compiled into the site's own assembly, so these types take the place of System.Data's.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbException : Exception
    {
        public OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b.ConnectionString = connectionString;
            // Only the Data Source key is read here and Provider and any other keys are ignored,
            // whereas OleDb uses Provider to choose the driver.
            Sqlite = new SqliteConnection("Data Source=" + b["Data Source"] + ";Version=3;Journal Mode=Wal");
        }
        public void Open() { Sqlite.Open(); }
        public void Close() { Sqlite.Close(); }
        public void Dispose() { Sqlite.Dispose(); }

        internal static string Translate(string sql)
        {
            Match top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = "select " + sql.Substring(top.Length) + " limit " + top.Groups[1].Value;
            sql = Regex.Replace(sql, @"\bmid\(", "substr(", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\bisnull\(([^()]*)\)", "($1 is null)", RegexOptions.IgnoreCase);
        }
    }

    public class OleDbParameterCollection
    {
        private SqliteCommand command;
        internal OleDbParameterCollection(SqliteCommand command) { this.command = command; }
        // Jet binds "?" by position, so the name is not used.
        public void AddWithValue(string name, object value)
        {
            // Returns nothing here; the OleDb method returns the OleDbParameter it added.
            command.Parameters.Add(new SqliteParameter { Value = value ?? DBNull.Value });
        }
    }

    public class OleDbCommand
    {
        private SqliteCommand command;
        public OleDbParameterCollection Parameters;

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            command = new SqliteCommand(OleDbConnection.Translate(sql), connection.Sqlite);
            Parameters = new OleDbParameterCollection(command);
        }
        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            try { return new OleDbDataReader(command.ExecuteReader(behavior)); }
            catch (SqliteException e) { throw new OleDbException(e.Message, e); }
        }
        public int ExecuteNonQuery()
        {
            try { return command.ExecuteNonQuery(); }
            catch (SqliteException e) { throw new OleDbException(e.Message, e); }
        }
    }

    public class OleDbDataReader
    {
        private SqliteDataReader reader;
        internal OleDbDataReader(SqliteDataReader reader) { this.reader = reader; }

        public object this[string name] { get { return reader[name]; } }
        public bool Read() { return reader.Read(); }
        public void Close() { reader.Close(); }
        public object GetValue(int i) { return reader.GetValue(i); }
        /// <summary>
        /// Any column type is converted with Convert.ToString here, whereas OleDb's GetString
        /// throws InvalidCastException for a column that is not a string.
        /// </summary>
        public string GetString(int i) { return Convert.ToString(reader.GetValue(i)); }
        /// <summary>
        /// Likewise converts here instead of throwing on a column that is not an integer.
        /// </summary>
        public int GetInt32(int i) { return Convert.ToInt32(reader.GetValue(i)); }
        public bool IsDBNull(int i) { return reader.IsDBNull(i); }
    }

    public class OleDbDataAdapter
    {
        private SqliteDataAdapter adapter;
        public OleDbDataAdapter(string sql, OleDbConnection connection)
        {
            adapter = new SqliteDataAdapter(OleDbConnection.Translate(sql), connection.Sqlite);
        }
        public int Fill(DataTable table)
        {
            try { return adapter.Fill(table); }
            catch (SqliteException e) { throw new OleDbException(e.Message, e); }
        }
    }
}

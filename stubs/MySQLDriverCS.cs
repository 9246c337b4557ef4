// Stand-in for the MySQLDriverCS driver, which no package registry serves. It hands every call
// on to the served MySqlConnector package.
using System;
using MySqlConnector;

namespace MySQLDriverCS
{
    public class MySQLConnectionString
    {
        public MySQLConnectionString(string host, string database, string user, string password)
        {
            AsString = new MySqlConnectionStringBuilder
            {
                Server = host,
                Database = database,
                UserID = user,
                Password = password
            }.ConnectionString;
        }

        public string AsString { get; }
    }

    public class MySQLConnection : IDisposable
    {
        internal readonly MySqlConnection Inner;

        public MySQLConnection(string connectionString)
        {
            Inner = new MySqlConnection(connectionString);
        }

        public void Open() { Inner.Open(); }

        public void Close() { Inner.Close(); }

        public void Dispose() { Inner.Dispose(); }
    }

    public class MySQLCommand : IDisposable
    {
        private readonly MySqlCommand inner;

        public MySQLCommand(string sql, MySQLConnection connection)
        {
            inner = new MySqlCommand(sql, connection.Inner);
        }

        public int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }

        public MySQLDataReader ExecuteReaderEx() { return new MySQLDataReader(inner.ExecuteReader()); }

        public void Dispose() { inner.Dispose(); }
    }

    public class MySQLDataReader
    {
        private readonly MySqlDataReader inner;

        internal MySQLDataReader(MySqlDataReader reader) { inner = reader; }

        public bool Read() { return inner.Read(); }

        /// <summary>The column as text; NULL reads as an empty string.</summary>
        public string GetString(int i) { return inner.IsDBNull(i) ? "" : Convert.ToString(inner.GetValue(i)); }

        public void Close() { inner.Close(); }
    }
}

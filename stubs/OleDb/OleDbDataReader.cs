// Stands in for System.Data.OleDb.OleDbDataReader of the Jet 4.0 provider: reads the rows of a
// SQLite query (Mono.Data.Sqlite) with the members the program calls.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader
    {
        private readonly SqliteCommand _command;
        private readonly SqliteDataReader _reader;

        internal OleDbDataReader(SqliteCommand command)
        {
            _command = command;
            _reader = command.ExecuteReader();
        }

        public bool HasRows { get { return _reader.HasRows; } }

        public bool Read() { return _reader.Read(); }

        /// <summary>
        /// Close also disposes the command the reader came from, unlike OleDb, where closing a
        /// reader leaves its command usable.
        /// </summary>
        public void Close()
        {
            _reader.Close();
            _command.Dispose();
        }

        public int GetInt32(int i) { return _reader.GetInt32(i); }

        public string GetString(int i) { return _reader.GetString(i); }

        public byte GetByte(int i) { return _reader.GetByte(i); }

        public double GetDouble(int i) { return _reader.GetDouble(i); }

        public DateTime GetDateTime(int i) { return _reader.GetDateTime(i); }

        public bool GetBoolean(int i) { return _reader.GetBoolean(i); }

        public object GetValue(int i) { return _reader.GetValue(i); }

        public bool IsDBNull(int i) { return _reader.IsDBNull(i); }
    }
}

// Stands in for System.Data.OleDb.OleDbCommand, OleDbParameter and OleDbParameterCollection of the
// Jet 4.0 provider: the Access SQL is translated by JetDialekt and run by SQLite. Only the members
// the program calls are here.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class OleDbCommand
    {
        private readonly OleDbConnection _connection;
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            _connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return _parameters; }
        }

        public int ExecuteNonQuery()
        {
            int anzahl;
            using (SqliteCommand cmd = sqliteCommand())
                anzahl = cmd.ExecuteNonQuery();
            Match neu = JetDialekt.Tabelle.Match(CommandText);
            if (neu.Success)
            {
                using (SqliteCommand cmd = new SqliteCommand("INSERT OR REPLACE INTO " + OleDbConnection.Tabellenanlage + " (Name, Erstellt) VALUES (?, datetime('now', 'localtime'));", _connection.Sqlite))
                {
                    cmd.Parameters.Add(new SqliteParameter(null, neu.Groups[1].Value));
                    cmd.ExecuteNonQuery();
                }
            }
            return anzahl;
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(sqliteCommand());
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = sqliteCommand())
            {
                object wert = cmd.ExecuteScalar();
                // Jet has no 64-bit integers: counters and counts come back as Int32.
                return (wert is long) ? Convert.ToInt32(wert) : wert;
            }
        }

        /// <summary>
        /// OleDb binds parameters by their position, not by name; so does this command.
        /// </summary>
        private SqliteCommand sqliteCommand()
        {
            SqliteCommand cmd = new SqliteCommand(JetDialekt.Uebersetze(CommandText, _connection.Sqlite), _connection.Sqlite);
            foreach (OleDbParameter p in _parameters.Liste)
                cmd.Parameters.Add(new SqliteParameter(null, p.Value));
            return cmd;
        }
    }

    internal sealed class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Liste = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value)
        {
            Liste.Add(value);
            return value;
        }

        public void Clear()
        {
            Liste.Clear();
        }
    }

    internal sealed class OleDbParameter
    {
        internal readonly object Value;

        /// <summary>
        /// The name only documents the SQL: the value is bound by its position.
        /// </summary>
        public OleDbParameter(string name, object value)
        {
            Value = value;
        }
    }
}

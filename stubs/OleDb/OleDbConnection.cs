// Stands in for System.Data.OleDb.OleDbConnection and OleDbSchemaGuid with the Jet 4.0 provider
// (Mono implements no OleDb and there is no Jet engine here). The database is a SQLite file,
// reached through Mono.Data.Sqlite; only the members the program calls are here.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class OleDbConnection
    {
        // SQLite keeps no creation time of a table, so the replacement writes it here when it
        // runs a CREATE TABLE; GetOleDbSchemaTable reads it as DATE_CREATED.
        internal const string Tabellenanlage = "OleDbTabellen";

        internal readonly SqliteConnection Sqlite;

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(JetLike));
            SqliteFunction.RegisterFunction(typeof(JetText));
        }

        /// <summary>
        /// Only the data source is used; Provider, the Jet OLEDB keys and the password have no
        /// meaning for SQLite and are ignored.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
            jet.ConnectionString = connectionString;
            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = (string)jet["Data Source"];
            Sqlite = new SqliteConnection(sqlite.ConnectionString);
        }

        public ConnectionState State
        {
            get { return Sqlite.State; }
        }

        public void Open()
        {
            Sqlite.Open();
            // Jet always enforces the cascades that the schema declares; SQLite only when asked.
            using (SqliteCommand cmd = new SqliteCommand("PRAGMA foreign_keys = ON; CREATE TABLE IF NOT EXISTS " + Tabellenanlage + " (Name TEXT PRIMARY KEY, Erstellt DATETIME);", Sqlite))
                cmd.ExecuteNonQuery();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        /// <summary>
        /// OleDbSchemaGuid.Tables: one row per table with TABLE_NAME, TABLE_TYPE ("TABLE", or
        /// "SYSTEM TABLE" for the engine's own) and DATE_CREATED. Of the restrictions (catalog,
        /// schema, table name, table type) name and type are used; null lets every value pass.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable tabellen = new DataTable("Tables");
            tabellen.Columns.Add("TABLE_NAME", typeof(string));
            tabellen.Columns.Add("TABLE_TYPE", typeof(string));
            tabellen.Columns.Add("DATE_CREATED", typeof(DateTime));
            string sql = "SELECT m.name, t.Erstellt FROM sqlite_master AS m LEFT JOIN " + Tabellenanlage + " AS t ON t.Name = m.name WHERE m.type = 'table';";
            using (SqliteCommand cmd = new SqliteCommand(sql, Sqlite))
            using (SqliteDataReader rdr = cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    string name = rdr.GetString(0);
                    string typ = (name.StartsWith("sqlite_") || name == Tabellenanlage) ? "SYSTEM TABLE" : "TABLE";
                    if ((restrictions[2] == null || name.Equals((string)restrictions[2], StringComparison.OrdinalIgnoreCase))
                        && (restrictions[3] == null || typ.Equals(restrictions[3])))
                        tabellen.Rows.Add(name, typ, rdr.IsDBNull(1) ? (object)DBNull.Value : rdr.GetDateTime(1));
                }
            }
            return tabellen;
        }
    }

    internal static class OleDbSchemaGuid
    {
        // Only compared within this replacement.
        public static readonly Guid Tables = Guid.NewGuid();
    }
}

// Part of the stand-in for the Jet 4.0 OleDb provider (see OleDbConnection.cs): turns the Access
// SQL that the program sends into SQLite SQL, and gives SQLite Jet's text rules (LIKE and =
// ignore case, also beyond ASCII).
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetDialekt
    {
        private const RegexOptions Optionen = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        // A text literal; '' inside it is one quote. Split keeps the literals at the odd places.
        private static readonly Regex Literal = new Regex("('(?:[^']|'')*')");
        private static readonly Regex Morgen = new Regex(@"\bDateAdd\s*\(\s*'d'\s*,\s*(-?\d+)\s*,\s*Date\s*\(\s*\)\s*\)", Optionen);
        internal static readonly Regex Tabelle = new Regex(@"^\s*CREATE\s+TABLE\s+(\w+)", Optionen);
        private static readonly Regex Index = new Regex(@"^(\s*CREATE\s+INDEX\s+)(\w+)(\s+ON\s+)(\w+)", Optionen);
        private static readonly Regex Insert = new Regex(@"^\s*INSERT\s+INTO\s+(\w+)\s*\(([^)]*)\)\s*VALUES\s*\(", Optionen);
        private static readonly Regex Update = new Regex(@"^\s*UPDATE\s+(\w+)\s+SET\b", Optionen);
        private static readonly Regex Zuweisung = new Regex(@"(\w+)\s*=\s*$", Optionen);

        // Jet's column types and defaults; text columns compare as Jet does (JetText).
        private static readonly string[,] Tabellenteile =
        {
            { @"\bCOUNTER\s+PRIMARY\s+KEY\b", "INTEGER PRIMARY KEY AUTOINCREMENT" },
            { @"\bLONG\b", "INTEGER" },
            { @"\bBYTE\b", "TINYINT" },
            { @"\bBIT\b", "BOOLEAN" },
            { @"\bDATE\b", "DATETIME" },
            { @"\bMEMO\b", "TEXT COLLATE JET" },
            { @"\bVARCHAR\s*\(\s*\d+\s*\)", "$0 COLLATE JET" },
            { "\"\"", "''" },
        };

        // Applied outside the literals of every statement.
        private static readonly string[,] Ausdruecke =
        {
            { @"@@IDENTITY\b", "last_insert_rowid()" },
            { @"@\w+", "?" },
            // ISNULL is an operator word in SQLite; NULL IS (x) is true only for a null x.
            { @"\bISNULL\s*\(", "NULL IS (" },
            { @"\bDATE\s*\(\s*\)", "(datetime('now', 'localtime', 'start of day'))" },
            { @"\bNOW\s*\(\s*\)", "(datetime('now', 'localtime'))" },
            // Jet divides as floating point, SQLite as integers when both sides are.
            { @"/", "* 1.0 /" },
        };

        internal static string Uebersetze(string sql, SqliteConnection con)
        {
            sql = Morgen.Replace(sql, "(datetime('now', 'localtime', 'start of day', '$1 days'))");
            sql = Index.Replace(sql, "$1${4}_$2$3$4"); // Jet names an index per table, SQLite per database
            string[] teile = Literal.Split(sql);
            datumsLiterale(teile, con);
            bool tabelle = Tabelle.IsMatch(sql);
            bool update = Update.IsMatch(sql);
            for (int i = 0; i < teile.Length; i += 2)
            {
                string s = teile[i];
                s = ersetze(s, Ausdruecke);
                if (tabelle)
                    s = ersetze(s, Tabellenteile);
                // Jet joins text with +, SQLite with ||.
                if (i > 0)
                    s = Regex.Replace(s, @"^(\s*)\+", "$1||");
                if (i < teile.Length - 1)
                    s = Regex.Replace(s, @"\+(\s*)$", "||$1");
                // UPDATE T SET T.col = ...: SQLite takes no table name before the column to set.
                if (update)
                    s = Regex.Replace(s, @"(\bSET\s+|,\s*)\w+\.(\w+\s*=)", "$1$2", Optionen);
                teile[i] = s;
            }
            return string.Concat(teile);
        }

        private static string ersetze(string s, string[,] liste)
        {
            for (int i = 0; i < liste.GetLength(0); i++)
                s = Regex.Replace(s, liste[i, 0], liste[i, 1], Optionen);
            return s;
        }

        /// <summary>
        /// Jet turns a text written to a date column into a date, read in the short form of the
        /// culture (e.g. 13.12.2026); here it becomes the ISO text that SQLite sorts and compares.
        /// The column of each literal of an INSERT ... VALUES or UPDATE ... SET is looked up.
        /// </summary>
        private static void datumsLiterale(string[] teile, SqliteConnection con)
        {
            Match insert = Insert.Match(teile[0]);
            Match update = Update.Match(teile[0]);
            if (teile.Length < 2 || !(insert.Success || update.Success))
                return;
            HashSet<string> datumsSpalten = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (SqliteCommand cmd = new SqliteCommand("SELECT name FROM pragma_table_info(?) WHERE type = 'DATETIME';", con))
            {
                cmd.Parameters.Add(new SqliteParameter(null, (insert.Success ? insert : update).Groups[1].Value));
                using (SqliteDataReader rdr = cmd.ExecuteReader())
                    while (rdr.Read())
                        datumsSpalten.Add(rdr.GetString(0));
            }
            string[] spalten = insert.Groups[2].Value.Split(',');
            int wert = 0;
            for (int i = 1; i < teile.Length; i += 2)
            {
                string spalte = null;
                if (insert.Success)
                {
                    // The commas before the literal count the values before it.
                    wert += (i == 1 ? teile[0].Substring(insert.Length) : teile[i - 1]).Split(',').Length - 1;
                    if (wert < spalten.Length)
                        spalte = spalten[wert].Trim();
                }
                else
                {
                    Match m = Zuweisung.Match(teile[i - 1]);
                    if (m.Success)
                        spalte = m.Groups[1].Value;
                }
                DateTime datum;
                if (spalte != null && datumsSpalten.Contains(spalte)
                    && DateTime.TryParse(teile[i].Substring(1, teile[i].Length - 2), CultureInfo.CurrentCulture, DateTimeStyles.None, out datum))
                    teile[i] = datum.ToString("\\'yyyy-MM-dd HH:mm:ss\\'", CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// Jet's LIKE: % stands for any text, _ for one character, [abc] for one of the characters
    /// ([!abc] for none of them), so [_] and [%] are the characters themselves. Case is ignored.
    /// </summary>
    [SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class JetLike : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            // SQLite passes x LIKE y as like(y, x).
            if (args[0] is DBNull || args[1] is DBNull)
                return DBNull.Value;
            string muster = Convert.ToString(args[0], CultureInfo.InvariantCulture);
            StringBuilder rx = new StringBuilder("^");
            for (int i = 0; i < muster.Length; i++)
            {
                int ende = (muster[i] == '[' && i + 2 < muster.Length) ? muster.IndexOf(']', i + 2) : -1;
                if (muster[i] == '%')
                    rx.Append(".*");
                else if (muster[i] == '_')
                    rx.Append('.');
                else if (ende > 0)
                {
                    string menge = Regex.Replace(muster.Substring(i + 1, ende - i - 1), @"[\\\[\]^]", @"\$0");
                    rx.Append('[').Append(menge.StartsWith("!") ? "^" + menge.Substring(1) : menge).Append(']');
                    i = ende;
                }
                else
                    rx.Append(Regex.Escape(muster[i].ToString()));
            }
            string text = Convert.ToString(args[1], CultureInfo.InvariantCulture);
            return Regex.IsMatch(text, rx.Append("\\z").ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline) ? 1L : 0L;
        }
    }

    /// <summary>
    /// The collation JET of the text columns: = and ORDER BY ignore case, as in Jet.
    /// </summary>
    [SqliteFunction(Name = "JET", FuncType = FunctionType.Collation)]
    internal sealed class JetText : SqliteFunction
    {
        public override int Compare(string param1, string param2)
        {
            return string.Compare(param1, param2, CultureInfo.InvariantCulture, CompareOptions.IgnoreCase);
        }
    }
}

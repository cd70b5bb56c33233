/*
 * Keeps one shared OLE DB connection to an encrypted Jet database and provides all reads and
 * writes for people (Personen), keywords (Schlagworte) and favours (Gefallen), plus the link
 * tables between them. The Connection property opens the connection lazily, reopens it when it is
 * closed or broken, and on the first open builds the schema with doFirstStart if the Personen
 * table is missing. Each query method writes its SQL as text. Integers are appended directly,
 * strings go through sqlText, and only repeated link inserts and Restwert updates bind
 * OleDbParameter values. Reader methods return the open OleDbDataReader and leave closing it to
 * the caller. Inserting a person or a favour is gated by counts in Program.Lizenz; when a count is
 * not positive, a timed splash screen is shown instead. A favour's Richtung is 0 for rows counted
 * as "erwiesen" and 1 for rows counted as "angenommen", and the scoring queries rely on that
 * split.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace VeldaNia.Peanuts
{
    /// <summary>
    /// Database gateway used through a single instance. Its only state is the cached connection, so
    /// every method shares that connection and its open readers.
    /// </summary>
    class DB
    {
        /// <summary>
        /// Section key passed with every Program.LangRes.getText lookup in this class.
        /// </summary>
        private const string mysClassName = "DB";

        /// <summary>
        /// Does nothing; no database work happens until Connection is first read.
        /// </summary>
        internal DB()
        {
        }

        /// <summary>
        /// Cached connection. Null means the next Connection read creates a new one. Connection
        /// sets it back to null after a failure, and so does Close.
        /// </summary>
        private OleDbConnection _connection;
        /// <summary>
        /// Rebuilt on every read. The data source comes from Program.DatenbankPfad at that moment,
        /// so a path change applies to the next connection created.
        /// </summary>
        private string ConnectionString
        {
            get
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                // for Microsoft Access ( OLE DB )
                builder.ConnectionString = "Data Source=" + Program.DatenbankPfad;
                builder.Add("Provider", "Microsoft.Jet.Oledb.4.0");
                builder.Add("Jet OLEDB:Database Locking Mode", 1);
                builder.Add("Jet OLEDB:Encrypt Database", true);

                // The password is appended as raw text after the builder's output instead of
                // through Add, so it is not quoted or escaped by the builder.
                return builder.ConnectionString + ";" + "Jet OLEDB:Database Password=\"<DB_PASSWORD>\"";
            }
        }

        /// <summary>
        /// Returns the shared connection, opened when possible. Every query method calls this
        /// first, so a connection dropped by Close or by an error is recreated transparently. The
        /// return value is null after a failure, and the error has then already been shown in a
        /// message box.
        /// </summary>
        internal OleDbConnection Connection
        {
            get
            {
                try
                {
                    if (null == _connection)
                    {
                        _connection = new OleDbConnection(this.ConnectionString);
                    }
                    // Only Closed and Broken trigger an open. Any other state, including Open,
                    // returns the existing object unchanged.
                    switch (_connection.State)
                    {
                        case ConnectionState.Closed:
                        case ConnectionState.Broken:
                            // Opens the connection, then asks the schema for a table named
                            // Personen of type TABLE; the restriction array is catalog, schema,
                            // table name, table type. Any count other than one runs doFirstStart.
                            // doFirstStart reads this.Connection again while the state is already
                            // Open, so it gets this same object back. An InvalidOperationException
                            // thrown while the state is already Open is ignored.
                            try
                            {
                                // Verbindung öffnen
                                _connection.Open();
                                // prüfe, ob Tabellen vorhanden sind
                                DataTable res = _connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, "Personen", "TABLE" });
                                // wenn nicht, erstelle Struktur
                                if (1 != res.Rows.Count)
                                    doFirstStart(_connection);
                            }
                            catch (InvalidOperationException) when (_connection.State == ConnectionState.Open) { }
                            catch (Exception e)
                            {
                                // Dropping the cache makes the next read start from scratch. The
                                // "(2)" caption marks a failure during open or schema creation,
                                // and "(1)" below marks a failure outside it, such as building the
                                // connection.
                                this._connection = null;
                                MessageBox.Show(null, e.Message, e.GetType().Name + " (2)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                            break;
                    }
                }
                catch (Exception e)
                {
                    this._connection = null;
                    MessageBox.Show(null, e.Message, e.GetType().Name + " (1)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                // Null after any failure, so an OleDbCommand built from it has no connection and
                // throws when executed.
                return _connection;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal; for
        /// example, O'Neil becomes O''Neil. Null stays null, and StringBuilder.Append of a null
        /// string appends nothing, so a null field is written as an empty literal ''.
        /// </summary>
        private static string sqlText(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Any exception from closing is swallowed, including the one thrown when no connection
        /// exists yet. The cache is always cleared, so the next Connection read creates a fresh
        /// connection.
        /// </summary>
        internal void Close()
        {
            try
            {
                _connection.Close();
            }
            catch (Exception)
            {
            }
            _connection = null;
        }

        /// <summary>
        /// Builds the schema on a new database. The order matters: Personen, Schlagworte and
        /// Gefallen must exist before the link tables that reference them.
        /// </summary>
        private bool doFirstStart(OleDbConnection con)
        {
            // Personen holds one row per contact. ID is an autonumber, and every text column
            // defaults to an empty string so inserts may omit them.
            StringBuilder sb = new StringBuilder("CREATE TABLE Personen (");
            sb.Append("ID COUNTER PRIMARY KEY, "); // Identifikation
            sb.Append("Anrede LONG NOT NULL DEFAULT 0, ");
            sb.Append("Vorname VARCHAR(50) NOT NULL DEFAULT \"\", ");
            sb.Append("Name VARCHAR(50) NOT NULL DEFAULT \"\", ");
            sb.Append("Strasse VARCHAR(50) NOT NULL DEFAULT \"\", ");
            sb.Append("PLZ VARCHAR(10) NOT NULL DEFAULT \"\", ");
            sb.Append("Ort VARCHAR(50) NOT NULL DEFAULT \"\", ");
            sb.Append("EMail VARCHAR(100) NOT NULL DEFAULT \"\", ");
            sb.Append("Telefon VARCHAR(25) NOT NULL DEFAULT \"\", ");
            sb.Append("Mobil VARCHAR(25) NOT NULL DEFAULT \"\", ");
            sb.Append("Info MEMO DEFAULT \"\", ");
            sb.Append("Bewertung BYTE DEFAULT 1");
            sb.Append(");");
            // One command object is reused, and only its CommandText changes between statements.
            // Any statement that throws ends the method and propagates to the catch in Connection.
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX Bewertung ON Personen (Bewertung);";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX Name ON Personen (Name);";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX Ort ON Personen (Ort);";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX Vorname ON Personen (Vorname);";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX ID ON Personen (ID);";
            cmd.ExecuteNonQuery();
            // SchlagwortID is the parent keyword; 0 is the top level.
            cmd.CommandText = "CREATE TABLE Schlagworte (ID COUNTER PRIMARY KEY, Schlagwort VARCHAR(50) NOT NULL DEFAULT \"\", Beschreibung MEMO DEFAULT \"\", SchlagwortID LONG NOT NULL DEFAULT 0);";
            cmd.ExecuteNonQuery();
            // Links people to keywords with a per-link rating that defaults to 15. The composite
            // primary key allows each keyword only once per person, so inserting a duplicate pair
            // throws. Deleting a person or keyword cascades to these rows.
            sb = new StringBuilder("CREATE TABLE Personen_Schlagworte (");
            sb.Append("SchlagworteID LONG NOT NULL DEFAULT 0 REFERENCES Schlagworte (ID) ON UPDATE CASCADE ON DELETE CASCADE, ");// Schlagwort
            sb.Append("PersonenID LONG NOT NULL DEFAULT 0 REFERENCES Personen (ID) ON UPDATE CASCADE ON DELETE CASCADE, "); // Person
            sb.Append("Bewertung BYTE DEFAULT 15, ");
            sb.Append("PRIMARY KEY (SchlagworteID, PersonenID)");
            sb.Append(");");
            cmd.CommandText = sb.ToString();
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX SchlagworteID ON Personen_Schlagworte (SchlagworteID);";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX PersonenID ON Personen_Schlagworte (PersonenID);";
            cmd.ExecuteNonQuery();

            // Favours of one person. Richtung is the direction (0 or 1). Wert is the value, and
            // Restwert is what remains after later favours consume it. Datum defaults to the
            // current date and WiedervorlageDatum to the current date and time.
            sb = new StringBuilder("CREATE TABLE Gefallen (");
            sb.Append("ID COUNTER PRIMARY KEY, ");// Identifikation
            sb.Append("PersonenID LONG NOT NULL DEFAULT 0 REFERENCES Personen (ID) ON UPDATE CASCADE ON DELETE CASCADE, ");
            sb.Append("Datum DATE NOT NULL DEFAULT DATE(), ");
            sb.Append("Titel VARCHAR(250) NOT NULL DEFAULT \"\", ");
            sb.Append("Beschreibung MEMO DEFAULT \"\", ");
            sb.Append("Richtung INT NOT NULL DEFAULT 0, ");
            sb.Append("Wert LONG DEFAULT 10, ");
            sb.Append("Restwert LONG DEFAULT 10, ");
            sb.Append("Kompetenz LONG DEFAULT 0, ");
            sb.Append("Verlaesslichkeit LONG DEFAULT 0, ");
            sb.Append("Wiedervorlage LONG DEFAULT 2, ");
            sb.Append("WiedervorlageDatum DATE NOT NULL DEFAULT NOW(), ");
            sb.Append("Nutzbar BIT DEFAULT TRUE");
            sb.Append(");");
            cmd.CommandText = sb.ToString();
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX ID ON Gefallen (ID);";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX PersonenID ON Gefallen (PersonenID);";
            cmd.ExecuteNonQuery();

            // Tags favours with keywords. The key prevents duplicate tags, and the cascades remove
            // tags together with the favour or keyword.
            sb = new StringBuilder("CREATE TABLE Gefallen_Schlagworte (");
            sb.Append("GefallenID LONG NOT NULL DEFAULT 0 REFERENCES Gefallen (ID) ON UPDATE CASCADE ON DELETE CASCADE, ");// Gefallen
            sb.Append("SchlagworteID LONG NOT NULL DEFAULT 0 REFERENCES Schlagworte (ID) ON UPDATE CASCADE ON DELETE CASCADE, ");// Schlagwort
            sb.Append("PRIMARY KEY (GefallenID, SchlagworteID)");
            sb.Append(");");
            cmd.CommandText = sb.ToString();
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX GefallenID ON Gefallen_Schlagworte (GefallenID);";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX SchlagworteID ON Gefallen_Schlagworte (SchlagworteID);";
            cmd.ExecuteNonQuery();

            // Records which earlier favours (genutzterGefallen) a favour (neuerGefallen) consumes.
            // Both columns cascade from Gefallen, so deleting either favour removes the link.
            sb = new StringBuilder("CREATE TABLE Gefallen_Nutzung (");
            sb.Append("neuerGefallen LONG NOT NULL DEFAULT 0 REFERENCES Gefallen (ID) ON UPDATE CASCADE ON DELETE CASCADE, ");// Gefallen
            sb.Append("genutzterGefallen LONG NOT NULL DEFAULT 0 REFERENCES Gefallen (ID) ON UPDATE CASCADE ON DELETE CASCADE, ");// Nutzung
            sb.Append("PRIMARY KEY (neuerGefallen, genutzterGefallen)");
            sb.Append(");");
            cmd.CommandText = sb.ToString();
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX neuerGefallen ON Gefallen_Nutzung (neuerGefallen);";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX genutzterGefallen ON Gefallen_Nutzung (genutzterGefallen);";
            cmd.ExecuteNonQuery();

            // Always true when reached, since failures surface as exceptions. Connection ignores
            // the value.
            return true;
        }

        /// <summary>
        /// Returns one row with two counts over a LEFT JOIN. A person with several favours is
        /// counted once per favour, and a person with none once. For example, persons A with 3
        /// favours and B with none give AnzahlPersonen 4 and AnzahlGefallen 3.
        /// </summary>
        internal OleDbDataReader ReaderDemo
        {
            get
            {
                string sql = "SELECT Count(Personen.ID) AS AnzahlPersonen, Count(Gefallen.ID) AS AnzahlGefallen FROM Personen LEFT JOIN Gefallen ON Personen.ID = Gefallen.PersonenID;";
                OleDbCommand cmd = new OleDbCommand(sql, this.Connection);
                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// The short overloads pass empty strings for the missing lines.
        /// </summary>
        private void showDemo()
        {
            showDemo("", "", "");
        }

        private void showDemo(string Zeile1)
        {
            showDemo(Zeile1, "", "");
        }

        private void showDemo(string Zeile1, string Zeile2)
        {
            showDemo(Zeile1, Zeile2, "");
        }

        /// <summary>
        /// Shows the splash screen with up to three text lines for about six seconds and blocks the
        /// calling thread meanwhile. An empty or null first line is replaced by the localized
        /// restriction text, and null second or third lines become empty.
        /// </summary>
        private void showDemo(string Zeile1, string Zeile2, string Zeile3)
        {
            int seconds = 6;
            int ms = 30;
            if (Zeile1 == null || Zeile1.Equals(""))
                Zeile1 = Program.LangRes.getText("DemoEinschraenkung", mysClassName);
            if (Zeile2 == null)
                Zeile2 = "";
            if (Zeile3 == null)
                Zeile3 = "";
            Program.Splash.setLizenz(Zeile1, Zeile2, Zeile3, Program.LangRes.getText("Demoversion", mysClassName));
            Program.Splash.Show();
            Program.Splash.setProgressbar(0, ms);
            // Number of 30 ms steps in six seconds: 6 * 1000 / 30 = 200.
            int done = seconds * 1000 / ms;
            // x runs from 1 to done inclusive, so the bar reaches done/done on the last step. That
            // gives 200 sleeps of 30 ms, or 6000 ms in total.
            for (int z = done + 1, x = 1; x < z; x++)
            {
                Program.Splash.setProgressbar(x, done);
                try
                {
                    Thread.Sleep(ms);
                }
                catch (Exception) { }
            }
            Program.Splash.Hide();
        }

        /// <summary>
        /// True only when the licence still allows at least one new person; zero or a negative
        /// count blocks insertPerson.
        /// </summary>
        private bool canInsertPerson
        {
            get
            {
                return (0 < Program.Lizenz.maxNewPersonen);
            }
        }

        /// <summary>
        /// One row per person for a list control, sorted by name and then first name. Item is
        /// "Name, Vorname". Tooltip stacks phone, mobile and e-mail on three lines: the C# "\n"
        /// puts a real newline character inside the SQL string literal. The two counts give the
        /// person's favours per Richtung.
        /// </summary>
        internal OleDbDataReader ReaderPersonenItems
        {
            get
            {
                StringBuilder sb = new StringBuilder("SELECT Pers.ID AS ID, (Pers.Name + ', ' + Pers.Vorname) AS Item, ('");
                sb.Append(Program.LangRes.getText("Tel", mysClassName));
                sb.Append(" ' + Pers.Telefon + '\n");
                sb.Append(Program.LangRes.getText("Mobil", mysClassName));
                sb.Append(" ' + Pers.Mobil + '\n");
                sb.Append(Program.LangRes.getText("EMail", mysClassName));
                sb.Append(" ' + Pers.EMail) AS Tooltip, ");
                sb.Append("(SELECT count(*) FROM Gefallen WHERE ((Gefallen.PersonenID = Pers.ID) AND (Gefallen.Richtung = 0))) AS erwiesen, ");
                sb.Append("(SELECT count(*) FROM Gefallen WHERE ((Gefallen.PersonenID = Pers.ID) AND (Gefallen.Richtung = 1))) AS angenommen ");
                sb.Append("FROM Personen as Pers ORDER BY Pers.Name, Pers.Vorname;");
                OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Returns the full record of one person plus the two direction counts. There is at most
        /// one row, because ID is the primary key; an unknown ID gives an empty reader.
        /// </summary>
        internal OleDbDataReader getReaderPerson(int ID)
        {
            StringBuilder sb = new StringBuilder("SELECT Personen.ID as ID, Personen.Anrede AS Anrede, Personen.Vorname AS Vorname, Personen.Name AS Name, Personen.Strasse AS Strasse,");
            sb.Append(" Personen.PLZ AS PLZ, Personen.Ort AS Ort, Personen.EMail AS EMail,");
            sb.Append(" Personen.Telefon AS Telefon, Personen.Mobil AS Mobil,");
            sb.Append(" Personen.Info AS Info, ");
            sb.Append("(SELECT count(*) FROM Gefallen WHERE ((Gefallen.PersonenID = ");
            sb.Append(ID);
            sb.Append(") AND (Gefallen.Richtung = 0))) AS erwiesen, ");
            sb.Append("(SELECT count(*) FROM Gefallen WHERE ((Gefallen.PersonenID = ");
            sb.Append(ID);
            sb.Append(") AND (Gefallen.Richtung = 1))) AS angenommen, ");
            sb.Append("Personen.Bewertung AS Bewertung");
            sb.Append(" FROM Personen WHERE (Personen.ID = ");
            sb.Append(ID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Finds people linked to the keyword directly, plus people with a Richtung 1 favour tagged
        /// with it. The WHERE on Gefallen_Schlagworte drops the LEFT JOIN's unmatched rows, so the
        /// join behaves like an inner join. insertSchlagwort and updateSchlagwort use this to copy
        /// links from a parent keyword.
        /// </summary>
        internal OleDbDataReader getReaderPersonenFromSchlagworteID(int SchlagwortID)
        {
            StringBuilder sb = new StringBuilder("SELECT Personen.ID AS ID, Personen.Anrede AS Anrede, Personen.Vorname AS Vorname, Personen.Name AS Name, Personen.Strasse AS Strasse,");
            sb.Append(" Personen.PLZ AS PLZ, Personen.Ort AS Ort, Personen.EMail AS EMail,");
            sb.Append(" Personen.Telefon AS Telefon, Personen.Mobil AS Mobil, Personen.Info AS Info");
            sb.Append(" FROM Personen");
            sb.Append(" WHERE ((Personen.ID IN (SELECT Personen_Schlagworte.PersonenID FROM Personen_Schlagworte WHERE (SchlagworteID=");
            sb.Append(SchlagwortID);
            sb.Append(")))");
            sb.Append(" OR (Personen.ID in(SELECT Gefallen.PersonenID FROM Gefallen LEFT JOIN Gefallen_Schlagworte ON Gefallen.ID = Gefallen_Schlagworte.GefallenID WHERE ((Gefallen_Schlagworte.SchlagworteID=");
            sb.Append(SchlagwortID);
            sb.Append(") AND (Gefallen.Richtung = 1)))));");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Replaces a person's whole keyword set: first all existing links are deleted, then one
        /// row is inserted per dictionary key, using its byte value as the link rating. The delete
        /// and each insert swallow their own errors, so a failed row is silently skipped. A null
        /// dictionary throws when enumerated.
        /// </summary>
        internal void setSelectedSchlagworte(int PersonenID, Dictionary<int, byte> Schlagworte)
        {
            StringBuilder sb = new StringBuilder("DELETE FROM Personen_Schlagworte WHERE (PersonenID =");
            sb.Append(PersonenID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception) { }
            // PersonenID is fixed in the text. OLE DB binds parameters by position, not by name,
            // so @id must be added before @bewertung to match their order in the statement.
            sb = new StringBuilder("INSERT INTO Personen_Schlagworte (SchlagworteID, PersonenID, Bewertung) VALUES (@id, ");
            sb.Append(PersonenID);
            sb.Append(", @bewertung);");
            cmd = new OleDbCommand(sb.ToString(), this.Connection);
            foreach (int key in Schlagworte.Keys)
            {
                try
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new OleDbParameter("@id", key));
                    cmd.Parameters.Add(new OleDbParameter("@bewertung", Schlagworte[key]));
                    cmd.ExecuteNonQuery();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Returns the new person's ID, or 0 when the insert did not add exactly one row or the
        /// licence blocks it. In the blocked case a localized six-second splash is shown instead.
        /// CheckedSchlagworte must not be null, because it is passed straight to
        /// setSelectedSchlagworte.
        /// </summary>
        internal int insertPerson(int Anrede, string Vorname, string Name, string Strasse, string PLZ, string Ort, string EMail, string Telefon, string Mobil, string Info, byte Bewertung, Dictionary<int, byte> CheckedSchlagworte)
        {
            int Neu = 0;
            if (canInsertPerson)
            {
                StringBuilder sb = new StringBuilder("INSERT INTO Personen (Anrede, Vorname, Name, Strasse, PLZ, Ort, EMail, Telefon, Mobil, Info, Bewertung) VALUES (");
                sb.Append(Anrede);
                sb.Append(", '");
                sb.Append(sqlText(Vorname));
                sb.Append("', '");
                sb.Append(sqlText(Name));
                sb.Append("', '");
                sb.Append(sqlText(Strasse));
                sb.Append("', '");
                sb.Append(sqlText(PLZ));
                sb.Append("', '");
                sb.Append(sqlText(Ort));
                sb.Append("', '");
                sb.Append(sqlText(EMail));
                sb.Append("', '");
                sb.Append(sqlText(Telefon));
                sb.Append("', '");
                sb.Append(sqlText(Mobil));
                sb.Append("', '");
                sb.Append(sqlText(Info));
                sb.Append("', ");
                sb.Append(Bewertung);
                sb.Append(");");
                OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
                // The identity is fetched only after exactly one row was inserted.
                if (cmd.ExecuteNonQuery() == 1)
                {
                    cmd = new OleDbCommand("SELECT @@IDENTITY", this.Connection);
                    // SELECT @@IDENTITY on the same connection returns the autonumber just
                    // assigned to Personen.ID. The cast expects it to arrive as a boxed int.
                    Neu = (int)cmd.ExecuteScalar();
                    setSelectedSchlagworte(Neu, CheckedSchlagworte);
                }
            }
            else
            {
                showDemo(Program.LangRes.getText("insertPersonFailt", mysClassName), "", Program.LangRes.getText("AskVeldaNia", mysClassName));
            }
            return Neu;
        }

        /// <summary>
        /// Overwrites every field of the person. Success means exactly one row matched the ID. The
        /// keyword links are replaced whenever the dictionary is not null, even if the update
        /// matched no row; passing null leaves the links untouched.
        /// </summary>
        internal bool updatePerson(int ID, int Anrede, string Vorname, string Name, string Strasse, string PLZ, string Ort, string EMail, string Telefon, string Mobil, string Info, byte Bewertung, Dictionary<int, byte> CheckedSchlagworte)
        {
            bool Success = false;
            StringBuilder sb = new StringBuilder("UPDATE Personen SET Anrede=");
            sb.Append(Anrede);
            sb.Append(", Vorname='");
            sb.Append(sqlText(Vorname));
            sb.Append("', Name='");
            sb.Append(sqlText(Name));
            sb.Append("', Strasse='");
            sb.Append(sqlText(Strasse));
            sb.Append("', PLZ='");
            sb.Append(sqlText(PLZ));
            sb.Append("', Ort='");
            sb.Append(sqlText(Ort));
            sb.Append("', EMail='");
            sb.Append(sqlText(EMail));
            sb.Append("', Telefon='");
            sb.Append(sqlText(Telefon));
            sb.Append("', Mobil='");
            sb.Append(sqlText(Mobil));
            sb.Append("', Info='");
            sb.Append(sqlText(Info));
            sb.Append("', Bewertung=");
            sb.Append(Bewertung);
            sb.Append(" WHERE (Personen.ID = ");
            sb.Append(ID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            Success = (cmd.ExecuteNonQuery() == 1);
            if (CheckedSchlagworte != null)
                setSelectedSchlagworte(ID, CheckedSchlagworte);
            return Success;
        }

        /// <summary>
        /// The schema cascades make this one delete also remove the person's keyword links and
        /// favours, and through the favours their tags and Gefallen_Nutzung rows.
        /// </summary>
        internal void removePerson(int PersonenID)
        {
            StringBuilder sb = new StringBuilder("DELETE FROM Personen WHERE (Personen.ID=");
            sb.Append(PersonenID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Builds the scoring SELECT over all people, with no WHERE and no terminator; callers
        /// append the filter and the ";". erwiesen and angenommen count favours per Richtung. The
        /// Restwert and Wert columns sum those favours. Kompetenz averages the Richtung 1 favours'
        /// Kompetenz together with the person's keyword ratings. Verlaesslichkeit averages the
        /// Richtung 1 favours' Verlaesslichkeit with Personen.Bewertung. A non-null Schlagwort
        /// narrows only the Kompetenz and Verlaesslichkeit terms to matching keywords.
        /// </summary>
        private StringBuilder getSQLPersonenBewertung(string Schlagwort)
        {
            // Extra favour condition used when a keyword is given: the favour must be tagged with
            // a keyword whose text matches Schlagwort with LIKE. It stays empty for null, which
            // leaves the favour subqueries unfiltered.
            string SchlgwDiskriminator = (Schlagwort == null) ? "" : " AND (Gefallen.ID IN (SELECT Gefallen_Schlagworte.GefallenID FROM Schlagworte LEFT JOIN Gefallen_Schlagworte ON Schlagworte.ID = Gefallen_Schlagworte.SchlagworteID WHERE "
                + " (Schlagworte.Schlagwort LIKE '" + sqlText(Schlagwort) + "') GROUP BY Gefallen_Schlagworte.GefallenID))";
            StringBuilder sb = new StringBuilder("SELECT Personen.ID AS ID, ");
            sb.Append("Personen.Vorname AS Vorname, Personen.Name AS Name, ");
            sb.Append("(SELECT count(*) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 0))) AS erwiesen, ");
            // Sum over no rows yields Null, so each sum is wrapped as IIF(ISNULL(sum), 0, sum).
            // Without it, a person without favours would get Null instead of 0.
            sb.Append("(IIF(ISNULL((SELECT Sum(Gefallen.Restwert) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 0)))), 0, (SELECT Sum(Gefallen.Restwert) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 0))))) AS erwiesenRestwert, ");
            sb.Append("(SELECT count(*) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 1))) AS angenommen, ");
            sb.Append("(IIF(ISNULL((SELECT Sum(Gefallen.Restwert) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 1)))), 0, (SELECT Sum(Gefallen.Restwert) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 1))))) AS angenommenRestwert, ");
            // Kompetenz numerator: the summed favour Kompetenz plus the summed keyword-link
            // ratings. For example, accepted favours rated 5 and 7 plus one keyword link rated 15
            // give 27.
            sb.Append("(((IIF(ISNULL((SELECT Sum(Gefallen.Kompetenz) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 1)");
            sb.Append(SchlgwDiskriminator);
            sb.Append("))), 0, (SELECT Sum(Gefallen.Kompetenz) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 1)");
            sb.Append(SchlgwDiskriminator);
            // The RIGHT JOIN brings in Schlagworte so the keyword text can be filtered. The WHERE
            // on PersonenID keeps only this person's link rows.
            sb.Append(")))) + (IIF(ISNULL((SELECT Sum(Personen_Schlagworte.Bewertung) FROM Personen_Schlagworte RIGHT JOIN Schlagworte ON Schlagworte.ID = Personen_Schlagworte.SchlagworteID WHERE ((Personen_Schlagworte.PersonenID = Personen.ID");
            // The inserted text closes the PersonenID comparison and adds the LIKE condition, so
            // the parentheses that follow balance whether or not a keyword is given.
            if (Schlagwort != null)
            {
                sb.Append(") AND (Schlagworte.Schlagwort LIKE '");
                sb.Append(sqlText(Schlagwort));
                sb.Append("'");
            }
            sb.Append(")))), 0, (SELECT Sum(Personen_Schlagworte.Bewertung) FROM Personen_Schlagworte RIGHT JOIN Schlagworte ON Schlagworte.ID = Personen_Schlagworte.SchlagworteID WHERE ((Personen_Schlagworte.PersonenID = Personen.ID");
            if (Schlagwort != null)
            {
                sb.Append(") AND (Schlagworte.Schlagwort LIKE '");
                sb.Append(sqlText(Schlagwort));
                sb.Append("'");
            }
            sb.Append(")))))) ");
            sb.Append(" / ");
            sb.Append("(");
            // Kompetenz divisor: the number of matching favours plus the number of matching
            // keyword links, or 1 when both are zero so the division never hits zero. Continuing
            // the example, 2 favours plus 1 link give 27 / 3 = 9. A person with neither gets 0 / 1
            // = 0.
            sb.Append("IIF(((");
            sb.Append("(SELECT count(*) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 1)");
            sb.Append(SchlgwDiskriminator);
            sb.Append(")) + (SELECT count(Personen_Schlagworte.SchlagworteID) FROM Personen_Schlagworte RIGHT JOIN Schlagworte ON Schlagworte.ID = Personen_Schlagworte.SchlagworteID WHERE ((Personen_Schlagworte.PersonenID = Personen.ID");
            if (Schlagwort != null)
            {
                sb.Append(") AND (Schlagworte.Schlagwort LIKE '");
                sb.Append(sqlText(Schlagwort));
                sb.Append("'");
            }
            sb.Append(")))");
            sb.Append(") = 0), 1, (");
            sb.Append("(SELECT count(*) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 1)");
            sb.Append(SchlgwDiskriminator);
            sb.Append(")) + (SELECT count(Personen_Schlagworte.SchlagworteID) FROM Personen_Schlagworte RIGHT JOIN Schlagworte ON Schlagworte.ID = Personen_Schlagworte.SchlagworteID WHERE ((Personen_Schlagworte.PersonenID = Personen.ID");
            if (Schlagwort != null)
            {
                sb.Append(") AND (Schlagworte.Schlagwort LIKE '");
                sb.Append(sqlText(Schlagwort));
                sb.Append("'");
            }
            sb.Append(")))");
            sb.Append("))");
            sb.Append(")");
            sb.Append(") AS Kompetenz, ");
            // Verlaesslichkeit: (summed favour Verlaesslichkeit + Personen.Bewertung) / (favour
            // count + 1). The person's own rating counts as one extra sample, so the divisor is at
            // least 1. For example, favours 4 and 6 with Bewertung 2 give (10 + 2) / 3 = 4.
            sb.Append("(((IIF(ISNULL((SELECT Sum(Gefallen.Verlaesslichkeit) FROM Gefallen WHERE ((Gefallen.PersonenID=Personen.ID) AND (Gefallen.Richtung=1)");
            sb.Append(SchlgwDiskriminator);
            sb.Append("))), 0, (SELECT Sum(Gefallen.Verlaesslichkeit) FROM Gefallen WHERE ((Gefallen.PersonenID=Personen.ID) AND (Gefallen.Richtung=1)");
            sb.Append(SchlgwDiskriminator);
            sb.Append(")))) ");
            sb.Append("+ Personen.Bewertung)");
            sb.Append(" / ");
            sb.Append("((SELECT count(*) FROM Gefallen WHERE ((Gefallen.PersonenID=Personen.ID) AND (Gefallen.Richtung=1)");
            sb.Append(SchlgwDiskriminator);
            sb.Append(")) +1)) AS Verlaesslichkeit, ");
            // The Wert sums ignore the keyword filter, like the counts and Restwert sums above.
            sb.Append("(IIF(ISNULL((SELECT Sum(Gefallen.Wert) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 0)))), 0, (SELECT Sum(Gefallen.Wert) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 0))))) AS erwiesenWert, ");
            sb.Append("(IIF(ISNULL((SELECT Sum(Gefallen.Wert) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 1)))), 0, (SELECT Sum(Gefallen.Wert) FROM Gefallen WHERE((Gefallen.PersonenID = Personen.ID) AND (Gefallen.Richtung = 1))))) AS angenommenWert ");
            // The trailing space lets callers append " WHERE" or ";" directly.
            sb.Append("FROM Personen ");
            return sb;
        }

        /// <summary>
        /// Builds "SELECT Personen.ID ... WHERE (...)" with one LIKE predicate per enabled flag,
        /// joined by OR, and with no terminator, so it can also be nested as a subquery. The term
        /// is escaped once here and used as the LIKE pattern unchanged. At least one flag must be
        /// true, or nothing stands between the parentheses.
        /// </summary>
        private StringBuilder getSQLSearch(string Suchbegriff, bool searchPerson, bool searchName, bool searchVorname, bool searchOrt, bool searchSchlagworte, bool searchGefallen, bool searchErwiesen, bool searchAngenommen, bool searchNotizen)
        {
            Suchbegriff = sqlText(Suchbegriff);
            // Empty until the first predicate is written, so the first predicate gets no leading
            // OR and every later one does.
            string or = "";
            StringBuilder sb = new StringBuilder("SELECT Personen.ID as ID FROM Personen WHERE (");
            // searchPerson matches the combined "Name, Vorname" text and takes precedence;
            // searchName is consulted only when it is false.
            if (searchPerson)
            {
                sb.Append("((Personen.Name + ', ' + Personen.Vorname) LIKE '");
                sb.Append(Suchbegriff);
                sb.Append("')");
                or = " OR ";
            }
            else
            {
                if (searchName)
                {
                    sb.Append("(Personen.Name LIKE '");
                    sb.Append(Suchbegriff);
                    sb.Append("')");
                    or = " OR ";
                }
            }
            if (searchVorname)
            {
                sb.Append(or);
                sb.Append("(Personen.Vorname LIKE '");
                sb.Append(Suchbegriff);
                sb.Append("')");
                or = " OR ";
            }
            if (searchOrt)
            {
                sb.Append(or);
                sb.Append("(Personen.Ort LIKE '");
                sb.Append(Suchbegriff);
                sb.Append("')");
                or = " OR ";
            }
            // Keyword search matches people tagged directly with a matching keyword, and people
            // with a Richtung 1 favour tagged with one.
            if (searchSchlagworte)
            {
                sb.Append(or);
                sb.Append("(Personen.ID IN (SELECT Personen_Schlagworte.PersonenID FROM Personen_Schlagworte INNER JOIN Schlagworte ON Personen_Schlagworte.SchlagworteID = Schlagworte.ID WHERE (Schlagworte.Schlagwort LIKE '");
                sb.Append(Suchbegriff);
                sb.Append("')))");
                sb.Append(" OR ");
                sb.Append("(Personen.ID in (SELECT Gefallen.PersonenID FROM Gefallen WHERE (Gefallen.ID IN (SELECT Gefallen_Schlagworte.GefallenID FROM Gefallen_Schlagworte RIGHT JOIN Schlagworte ON Gefallen_Schlagworte.SchlagworteID = Schlagworte.ID WHERE ((Schlagworte.Schlagwort LIKE '");
                sb.Append(Suchbegriff);
                sb.Append("'))) AND (Gefallen.Richtung = 1)) GROUP BY Gefallen.PersonenID))");
                or = " OR ";
            }
            // searchGefallen matches favour titles in both directions and overrides the
            // direction-specific flags. Of those, searchErwiesen (Richtung 0) wins over
            // searchAngenommen (Richtung 1).
            if (searchGefallen)
            {
                sb.Append(or);
                sb.Append("(Personen.ID IN (");
                sb.Append("SELECT Gefallen.PersonenID FROM Gefallen WHERE (Gefallen.Titel LIKE '");
                sb.Append(Suchbegriff);
                sb.Append("')");
                sb.Append("))");
                or = " OR ";
            }
            else
            {
                if (searchErwiesen)
                {
                    sb.Append(or);
                    sb.Append("(Personen.ID IN (");
                    sb.Append("SELECT Gefallen.PersonenID FROM Gefallen WHERE ((Gefallen.Titel LIKE '");
                    sb.Append(Suchbegriff);
                    sb.Append("') AND (Gefallen.Richtung=0))");
                    sb.Append("))");
                    or = " OR ";
                }
                else
                {
                    if (searchAngenommen)
                    {
                        sb.Append(or);
                        sb.Append("(Personen.ID IN (");
                        sb.Append("SELECT Gefallen.PersonenID FROM Gefallen WHERE ((Gefallen.Titel LIKE '");
                        sb.Append(Suchbegriff);
                        sb.Append("') AND (Gefallen.Richtung=1))");
                        sb.Append("))");
                        or = " OR ";
                    }
                }
            }
            if (searchNotizen)
            {
                sb.Append(or);
                sb.Append("(Personen.Info LIKE '");
                sb.Append(Suchbegriff);
                sb.Append("')");
                or = " OR ";
            }
            sb.Append(")");
            return sb;
        }

        /// <summary>
        /// Scores a single person, or every person when PersonenID is below 1. Schlagwort, if not
        /// null, narrows the Kompetenz and Verlaesslichkeit terms as in getSQLPersonenBewertung.
        /// </summary>
        internal OleDbDataReader getReaderPersonenBewertungFromPersonenID(int PersonenID, string Schlagwort)
        {
            StringBuilder sb = getSQLPersonenBewertung(Schlagwort);
            if (PersonenID < 1)
                sb.Append(";");
            else
            {
                sb.Append(" WHERE (Personen.ID = ");
                sb.Append(PersonenID);
                sb.Append(");");
            }
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Scores people linked directly to keyword ID SchlagwortID. When Schlagwort is given, it
        /// also scores people whose Richtung 1 favours are tagged with a keyword whose text equals
        /// it exactly (= rather than LIKE). The ID and the text are used independently, so callers
        /// should pass the matching pair.
        /// </summary>
        internal OleDbDataReader getReaderPersonenBewertungFromSchlagwortID(int SchlagwortID, string Schlagwort)
        {
            StringBuilder sb = getSQLPersonenBewertung(Schlagwort);
            sb.Append(" WHERE ((Personen.ID IN (SELECT Personen_Schlagworte.PersonenID FROM Personen_Schlagworte WHERE (Personen_Schlagworte.SchlagworteID = ");
            sb.Append(SchlagwortID);
            sb.Append(")))");
            if (Schlagwort != null)
            {
                sb.Append("OR (Personen.ID in (SELECT Gefallen.PersonenID FROM Gefallen WHERE (Gefallen.ID IN (SELECT Gefallen_Schlagworte.GefallenID FROM Gefallen_Schlagworte RIGHT JOIN Schlagworte ON Gefallen_Schlagworte.SchlagworteID = Schlagworte.ID WHERE ((Schlagworte.Schlagwort = '");
                sb.Append(sqlText(Schlagwort));
                sb.Append("'))) AND (Gefallen.Richtung = 1)) GROUP BY Gefallen.PersonenID))");
            }
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Returns only the matching person IDs, using the search conditions described at
        /// getSQLSearch.
        /// </summary>
        internal OleDbDataReader ReaderSearch(string Suchbegriff, bool searchPerson, bool searchName, bool searchVorname, bool searchOrt, bool searchSchlagworte, bool searchGefallen, bool searchErwiesen, bool searchAngenommen, bool searchNotizen)
        {
            StringBuilder sb = getSQLSearch(Suchbegriff, searchPerson, searchName, searchVorname, searchOrt, searchSchlagworte, searchGefallen, searchErwiesen, searchAngenommen, searchNotizen);
            sb.Append(";");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Scores exactly the people the search finds, nesting the unterminated search SELECT as an
        /// IN subquery. The search term narrows the scores only when searchSchlagworte is set. Both
        /// builders escape the raw term themselves, so it is escaped once in each part and never
        /// twice.
        /// </summary>
        internal OleDbDataReader getReaderPersonenBewertungFromSuchbegriff(string Suchbegriff, bool searchPerson, bool searchName, bool searchVorname, bool searchOrt, bool searchSchlagworte, bool searchGefallen, bool searchErwiesen, bool searchAngenommen, bool searchNotizen)
        {
            StringBuilder sb = getSQLPersonenBewertung(searchSchlagworte ? Suchbegriff : null);
            sb.Append(" WHERE (Personen.ID IN (");
            sb.Append(getSQLSearch(Suchbegriff, searchPerson, searchName, searchVorname, searchOrt, searchSchlagworte, searchGefallen, searchErwiesen, searchAngenommen, searchNotizen));
            sb.Append("));");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Top-level keywords are those whose parent SchlagwortID is 0.
        /// </summary>
        internal OleDbDataReader ReaderSchlagwortHauptItems
        {
            get
            {
                return getSubSchlagworteReader(0);
            }
        }

        /// <summary>
        /// Direct children of a keyword, sorted by text. SubCount is the number of each child's own
        /// children, which the caller can use to tell whether a node has more levels below it.
        /// </summary>
        internal OleDbDataReader getSubSchlagworteReader(int SchlagwortID)
        {
            StringBuilder sb = new StringBuilder("SELECT Kat.ID AS ID, Kat.Schlagwort AS Schlagwort, Kat.Beschreibung AS Beschreibung,");
            sb.Append(" (SELECT count(*) FROM Schlagworte WHERE (Schlagworte.SchlagwortID = Kat.ID)) AS SubCount");
            sb.Append(" FROM Schlagworte AS Kat WHERE (Kat.SchlagwortID=");
            sb.Append(SchlagwortID);
            sb.Append(") ORDER BY Kat.Schlagwort;");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// The person's keyword IDs with the rating stored on each link.
        /// </summary>
        internal OleDbDataReader getReaderSelectedPersonenSchlagworteIDs(int PersonenID)
        {
            StringBuilder sb = new StringBuilder("SELECT Personen_Schlagworte.SchlagworteID as ID, Personen_Schlagworte.Bewertung as Bewertung FROM Personen_Schlagworte");
            sb.Append(" WHERE (Personen_Schlagworte.PersonenID = ");
            sb.Append(PersonenID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// IDs of the keywords tagging one favour.
        /// </summary>
        internal OleDbDataReader getReaderSelectedGefallenSchlagworteIDs(int GefallenID)
        {
            StringBuilder sb = new StringBuilder("SELECT Gefallen_Schlagworte.SchlagworteID as ID FROM Gefallen_Schlagworte");
            sb.Append(" WHERE (Gefallen_Schlagworte.GefallenID = ");
            sb.Append(GefallenID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// True when no other keyword under the same parent already has this exact text. The row
        /// with the given ID is excluded, so renaming a keyword to its current text is allowed;
        /// insertSchlagwort passes 0 for ID.
        /// </summary>
        internal bool isValidSchlagwort(int ID, string Schlagwort, int ParentID)
        {
            StringBuilder sb = new StringBuilder("SELECT count(*) AS Anzahl FROM Schlagworte WHERE ((Schlagworte.ID <> ");
            sb.Append(ID);
            sb.Append(") AND (Schlagworte.Schlagwort = '");
            sb.Append(sqlText(Schlagwort));
            sb.Append("') AND (Schlagworte.SchlagwortID = ");
            sb.Append(ParentID);
            sb.Append("));");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            OleDbDataReader rdr = cmd.ExecuteReader();
            bool res = true;
            // A count query always returns one row; the HasRows guard keeps res true otherwise.
            if (rdr.HasRows)
            {
                rdr.Read();
                res = (0 == rdr.GetInt32(0));
            }
            rdr.Close();
            return res;
        }

        internal OleDbDataReader getReaderSchlagwort(int ID)
        {
            StringBuilder sb = new StringBuilder("SELECT Kat.ID AS ID, Kat.Schlagwort AS Schlagwort, Kat.Beschreibung AS Beschreibung,");
            sb.Append(" Kat.SchlagwortID AS ParentID, (SELECT count(*) FROM Schlagworte WHERE (Schlagworte.SchlagwortID = Kat.ID)) AS SubCount");
            sb.Append(" FROM Schlagworte AS Kat WHERE (Kat.ID=");
            sb.Append(ID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Inserts a keyword under ParentID and returns its ID, or 0 when the name is taken under
        /// that parent or the insert failed. The &amp;&amp; short-circuits, so the prepared insert
        /// runs only after the duplicate check passes. Afterwards every person linked to the
        /// parent, directly or through an accepted favour, is also linked to the new keyword.
        /// </summary>
        internal int insertSchlagwort(string Schlagwort, string Beschreibung, int ParentID)
        {
            int ID = 0;
            StringBuilder sb = new StringBuilder("INSERT INTO Schlagworte (Schlagwort, Beschreibung, SchlagwortID)");
            sb.Append(" VALUES ('");
            sb.Append(sqlText(Schlagwort));
            sb.Append("', '");
            sb.Append(sqlText(Beschreibung));
            sb.Append("', ");
            sb.Append(ParentID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            if (isValidSchlagwort(0, Schlagwort, ParentID) && (cmd.ExecuteNonQuery() == 1))
            {
                // The ID is found by text and parent instead of @@IDENTITY. That pair is unique,
                // because the insert ran only after isValidSchlagwort confirmed it.
                sb = new StringBuilder("SELECT Schlagworte.ID AS ID FROM Schlagworte WHERE (Schlagworte.Schlagwort='");
                sb.Append(sqlText(Schlagwort));
                sb.Append("' AND Schlagworte.SchlagwortID=");
                sb.Append(ParentID);
                sb.Append(");");
                cmd = new OleDbCommand(sb.ToString(), this.Connection);
                ID = (int)(cmd.ExecuteScalar());
                OleDbDataReader rdr = getReaderPersonenFromSchlagworteID(ParentID);
                if (rdr.HasRows)
                {
                    // Bewertung is omitted, so these links take the schema default of 15. A person
                    // who already has the link makes the insert violate the primary key; the catch
                    // below skips that person.
                    sb = new StringBuilder("INSERT INTO Personen_Schlagworte (SchlagworteID, PersonenID) VALUES (");
                    sb.Append(ID);
                    sb.Append(", @id);");
                    cmd = new OleDbCommand(sb.ToString(), this.Connection);
                    while (rdr.Read())
                    {
                        try
                        {
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new OleDbParameter("@id", rdr.GetInt32(0)));
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception) { }
                    }
                }
                rdr.Close();
            }
            return ID;
        }

        /// <summary>
        /// Rewrites the keyword's text, description and parent without the duplicate-name check.
        /// Success reflects only that update. The people of the new parent are then linked to this
        /// keyword, as in insertSchlagwort, whether or not the update matched a row.
        /// </summary>
        internal bool updateSchlagwort(int ID, string Schlagwort, string Beschreibung, int ParentID)
        {
            bool Success = false;
            StringBuilder sb = new StringBuilder("UPDATE Schlagworte SET Schlagworte.Schlagwort='");
            sb.Append(sqlText(Schlagwort));
            sb.Append("', Schlagworte.Beschreibung='");
            sb.Append(sqlText(Beschreibung));
            sb.Append("', Schlagworte.SchlagwortID=");
            sb.Append(ParentID);
            sb.Append(" WHERE (Schlagworte.ID=");
            sb.Append(ID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);

            Success = (1 == cmd.ExecuteNonQuery());
            OleDbDataReader rdr = getReaderPersonenFromSchlagworteID(ParentID);
            if (rdr.HasRows)
            {
                sb = new StringBuilder("INSERT INTO Personen_Schlagworte (SchlagworteID, PersonenID) VALUES (");
                sb.Append(ID);
                sb.Append(", @id);");
                cmd = new OleDbCommand(sb.ToString(), this.Connection);
                while (rdr.Read())
                {
                    try
                    {
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new OleDbParameter("@id", rdr.GetInt32(0)));
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception) { }
                }
            }
            rdr.Close();
            return Success;
        }

        /// <summary>
        /// Deletes a keyword and its whole subtree depth-first: each child is removed recursively
        /// before its parent's row. The cascades remove link rows for every deleted keyword. Errors
        /// while reading children are swallowed, so the keyword itself is still deleted. Each level
        /// keeps its own reader open while the deeper levels run.
        /// </summary>
        internal void removeSchlagworte(int ID)
        {
            try
            {
                OleDbDataReader rdr = getSubSchlagworteReader(ID);
                int subID;
                if (rdr.HasRows)
                    while (rdr.Read())
                    {
                        subID = rdr.GetInt32(0);
                        removeSchlagworte(subID);
                    }
                rdr.Close();
            }
            catch (Exception) { }
            StringBuilder sb = new StringBuilder("DELETE FROM Schlagworte WHERE (Schlagworte.ID=");
            sb.Append(ID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// True only while the licence allows at least one more favour; otherwise insertGefallen
        /// shows the splash instead.
        /// </summary>
        private bool canInsertGefallen
        {
            get
            {
                return (0 < Program.Lizenz.maxNewGefallen);
            }
        }

        /// <summary>
        /// The full record of one favour, or an empty reader for an unknown ID.
        /// </summary>
        internal OleDbDataReader getReaderGefallenFromID(int GefallenID)
        {
            StringBuilder sb = new StringBuilder("SELECT Gefallen.ID AS ID, Gefallen.Datum AS Datum, Gefallen.Titel AS Titel, Gefallen.Beschreibung AS Beschreibung,");
            sb.Append(" Gefallen.Richtung AS Richtung, Gefallen.Wert AS Wert, Gefallen.Restwert AS Restwert, Gefallen.Kompetenz AS Kompetenz, Gefallen.Verlaesslichkeit AS Verlaesslichkeit, Gefallen.Wiedervorlage AS Wiedervorlage,");
            sb.Append(" Gefallen.WiedervorlageDatum AS WiedervorlageDatum, Gefallen.Nutzbar AS Nutzbar");
            sb.Append(" FROM Gefallen WHERE (Gefallen.ID = ");
            sb.Append(GefallenID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// All favours of a person, newest Datum first.
        /// </summary>
        internal OleDbDataReader getReaderGefallenFromPersonenID(int PersonenID)
        {
            StringBuilder sb = new StringBuilder("SELECT Gefallen.ID AS ID, Gefallen.Datum AS Datum, Gefallen.Titel AS Titel, Gefallen.Beschreibung AS Beschreibung,");
            sb.Append(" Gefallen.Richtung AS Richtung, Gefallen.Wert AS Wert, Gefallen.Restwert AS Restwert, Gefallen.Kompetenz AS Kompetenz, Gefallen.Verlaesslichkeit AS Verlaesslichkeit, Gefallen.Wiedervorlage AS Wiedervorlage,");
            sb.Append(" Gefallen.WiedervorlageDatum AS WiedervorlageDatum, Gefallen.Nutzbar AS Nutzbar");
            sb.Append(" FROM Gefallen WHERE (Gefallen.PersonenID = ");
            sb.Append(PersonenID);
            sb.Append(") ORDER BY Gefallen.Datum DESC;");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Returns the ID of the person's favour with the latest Datum. It returns 0 when the
        /// person has none or when any error occurs, and the reader is closed in every case.
        /// </summary>
        internal int getLatestGefallenIDFromPerson(int PersonenID)
        {
            int ID = 0;
            OleDbDataReader rdr = null;
            try
            {
                StringBuilder sb = new StringBuilder("SELECT Gefallen.ID AS ID FROM Gefallen WHERE (Gefallen.PersonenID = ");
                sb.Append(PersonenID);
                sb.Append(") ORDER BY Gefallen.Datum DESC;");
                OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
                rdr = cmd.ExecuteReader();
                if (rdr.HasRows && (rdr.Read()))
                {
                    ID = rdr.GetInt32(0);
                }
            }
            catch (Exception) { }
            finally
            {
                if (null != rdr)
                    rdr.Close();
            }
            return ID;
        }

        /// <summary>
        /// Lists the person's favours of the opposite direction as candidates to consume:
        /// angenommen true selects Richtung 0, and false selects Richtung 1. The link condition
        /// sits in the ON clause, so every candidate stays in the result. GefallenGenutzt is true
        /// only where a Gefallen_Nutzung row already says favour GefallenID uses it.
        /// </summary>
        internal OleDbDataReader getReaderGefallenNutzung(int PersonenID, int GefallenID, bool angenommen)
        {
            StringBuilder sb = new StringBuilder("SELECT Gefallen.ID AS ID, (Not IsNull(Gefallen_Nutzung.genutzterGefallen)) AS GefallenGenutzt");
            sb.Append(" FROM Gefallen LEFT JOIN Gefallen_Nutzung ON ((Gefallen.ID = Gefallen_Nutzung.genutzterGefallen) AND (Gefallen_Nutzung.neuerGefallen = ");
            sb.Append(GefallenID);
            sb.Append(")) WHERE ((Gefallen.PersonenID = ");
            sb.Append(PersonenID);
            sb.Append(") AND (Gefallen.Richtung = ");
            sb.Append(angenommen ? 0 : 1);
            sb.Append(")) ORDER BY Gefallen.Datum DESC;");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Replaces the favour's whole tag set, following the same delete-then-insert pattern as
        /// setSelectedSchlagworte, with per-row errors swallowed. SchlagworteIDs must not be null.
        /// </summary>
        internal void setSelectedGefallenSchlagworte(int GefallenID, LinkedList<int> SchlagworteIDs)
        {
            StringBuilder sb = new StringBuilder("DELETE FROM Gefallen_Schlagworte WHERE (GefallenID =");
            sb.Append(GefallenID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception) { }
            sb = new StringBuilder("INSERT INTO Gefallen_Schlagworte (SchlagworteID, GefallenID) VALUES (@id, ");
            sb.Append(GefallenID);
            sb.Append(");");
            cmd = new OleDbCommand(sb.ToString(), this.Connection);
            foreach (int SchID in SchlagworteIDs)
            {
                try
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new OleDbParameter("@id", SchID));
                    cmd.ExecuteNonQuery();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Returns the new favour's ID, or 0 when the insert did not add exactly one row or the
        /// licence blocks it. Datum and Termin are written as quoted text, so they must be in a
        /// form Jet converts to DATE. checkedSchlagworteIDs and llGenutzteGefallen must not be
        /// null.
        /// </summary>
        internal int insertGefallen(int PersonenID, string Datum, string Titel, string Beschreibung, int Richtung, int Wert, int Kompetenz, int Verlaesslichkeit, int Wiedervorlage, string Termin, bool Nutzbar, LinkedList<int> checkedSchlagworteIDs, LinkedList<GefallenItem> llGenutzteGefallen)
        {
            int Neu = 0;
            if (canInsertGefallen)
            {
                StringBuilder sb = new StringBuilder("INSERT INTO Gefallen (PersonenID, Datum, Titel, Beschreibung, Richtung, Wert, Restwert, Kompetenz, Verlaesslichkeit, Wiedervorlage, WiedervorlageDatum, Nutzbar) VALUES (");
                sb.Append(PersonenID);
                sb.Append(", '");
                sb.Append(sqlText(Datum));
                sb.Append("', '");
                sb.Append(sqlText(Titel));
                sb.Append("', '");
                sb.Append(sqlText(Beschreibung));
                sb.Append("', ");
                sb.Append(Richtung);
                sb.Append(", ");
                sb.Append(Wert);
                sb.Append(", ");
                // Wert is written a second time as Restwert, so a new favour starts with its whole
                // value remaining.
                sb.Append(Wert);
                sb.Append(", ");
                sb.Append(Kompetenz);
                sb.Append(", ");
                sb.Append(Verlaesslichkeit);
                sb.Append(", ");
                sb.Append(Wiedervorlage);
                sb.Append(", '");
                sb.Append(sqlText(Termin));
                sb.Append("', ");
                // A C# bool appends as True or False, which Jet SQL reads as boolean literals.
                sb.Append(Nutzbar);
                sb.Append(");");
                OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
                if (cmd.ExecuteNonQuery() == 1)
                {
                    cmd = new OleDbCommand("SELECT @@IDENTITY", this.Connection);
                    Neu = (int)cmd.ExecuteScalar();
                    setSelectedGefallenSchlagworte(Neu, checkedSchlagworteIDs);
                    if (llGenutzteGefallen.Count > 0)
                    {
                        sb = new StringBuilder("INSERT INTO Gefallen_Nutzung (neuerGefallen, genutzterGefallen) VALUES (");
                        sb.Append(Neu);
                        sb.Append(", @used);");
                        cmd = new OleDbCommand(sb.ToString(), this.Connection);
                        // The new favour's value is split evenly over the favours it consumes,
                        // using integer division. For example, Wert 10 over 3 used favours deducts
                        // 3 from each Restwert, and the remainder of 1 is deducted nowhere.
                        int WertAnteilNeu = Wert / llGenutzteGefallen.Count;
                        sb = new StringBuilder("UPDATE Gefallen SET Gefallen.Restwert = (Gefallen.Restwert - ");
                        sb.Append(WertAnteilNeu);
                        sb.Append(") WHERE (Gefallen.ID = @id);");
                        OleDbCommand updCmd = new OleDbCommand(sb.ToString(), this.Connection);
                        // The link insert and its Restwert deduction share one try, so if the link
                        // insert throws, that favour's deduction is skipped as well.
                        foreach (GefallenItem gfi in llGenutzteGefallen)
                        {
                            try
                            {
                                cmd.Parameters.Clear();
                                cmd.Parameters.Add(new OleDbParameter("@used", gfi.GefallenID));
                                cmd.ExecuteNonQuery();
                                updCmd.Parameters.Clear();
                                updCmd.Parameters.Add(new OleDbParameter("@id", gfi.GefallenID));
                                updCmd.ExecuteNonQuery();
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }
            else
            {
                showDemo(Program.LangRes.getText("insertGefallenFailt", mysClassName), "", Program.LangRes.getText("AskVeldaNia", mysClassName));
            }
            return Neu;
        }

        /// <summary>
        /// Rewrites every field of the favour, including the caller-supplied Restwert, and replaces
        /// its tags when the list is not null. It then rebalances the Restwert of the favours it
        /// consumes. The old even share, WertAlt divided by the old link count, is given back, and
        /// the new share Wert divided by the new count is taken. Success reflects only the first
        /// UPDATE.
        /// </summary>
        internal bool updateGefallen(int ID, string Datum, string Titel, string Beschreibung, int Richtung, int Wert, int Restwert, int Kompetenz, int Verlaesslichkeit, int Wiedervorlage, string Termin, bool Nutzbar, LinkedList<int> checkedSchlagworteIDs, LinkedList<GefallenItem> llGenutzteGefallen, int WertAlt)
        {
            bool Success = false;
            StringBuilder sb = new StringBuilder("UPDATE Gefallen SET Datum='");
            sb.Append(sqlText(Datum));
            sb.Append("', Titel='");
            sb.Append(sqlText(Titel));
            sb.Append("', Beschreibung='");
            sb.Append(sqlText(Beschreibung));
            sb.Append("', Richtung=");
            sb.Append(Richtung);
            sb.Append(", Wert=");
            sb.Append(Wert);
            sb.Append(", Restwert=");
            sb.Append(Restwert);
            sb.Append(", Kompetenz=");
            sb.Append(Kompetenz);
            sb.Append(", Verlaesslichkeit=");
            sb.Append(Verlaesslichkeit);
            sb.Append(", Wiedervorlage=");
            sb.Append(Wiedervorlage);
            sb.Append(", WiedervorlageDatum='");
            sb.Append(sqlText(Termin));
            sb.Append("', Nutzbar=");
            sb.Append(Nutzbar);
            sb.Append(" WHERE (Gefallen.ID = ");
            sb.Append(ID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            Success = (cmd.ExecuteNonQuery() == 1);
            if (checkedSchlagworteIDs != null)
            {
                setSelectedGefallenSchlagworte(ID, checkedSchlagworteIDs);
            }
            // vorhandene Einsatzungsanteile ermitteln
            sb = new StringBuilder("SELECT Gefallen.ID FROM Gefallen LEFT JOIN Gefallen_Nutzung ON Gefallen.ID = Gefallen_Nutzung.genutzterGefallen WHERE (Gefallen_Nutzung.neuerGefallen = ");
            sb.Append(ID); // alter Einsatz
            sb.Append(");");
            // Collects the favours this one consumed before the edit; afterwards their links are
            // deleted, so the new set can be written in full.
            OleDbCommand sel = new OleDbCommand(sb.ToString(), this.Connection);
            OleDbDataReader rdr = null;
            try
            {
                // Stays 0 when there were no old links, so nothing is given back.
                int WertAnteilAlt = 0;
                LinkedList<int> llGenutzterGefallenToUpdate = new LinkedList<int>();
                rdr = sel.ExecuteReader();
                if (rdr.HasRows)
                {
                    while (rdr.Read())
                    {
                        // die anteilig verbrauchten Gefallen speichern
                        llGenutzterGefallenToUpdate.AddFirst(rdr.GetInt32(0));
                    }
                    // alten Einsatzungsanteil ermitteln
                    WertAnteilAlt = WertAlt / llGenutzterGefallenToUpdate.Count;
                    // alten Einsatz löschen 
                    sb = new StringBuilder("DELETE FROM Gefallen_Nutzung WHERE (Gefallen_Nutzung.neuerGefallen = ");
                    sb.Append(ID); // alter Einsatz
                    sb.Append(");");
                    cmd = new OleDbCommand(sb.ToString(), this.Connection);
                    cmd.ExecuteNonQuery();
                }
                // Parameters bind by position, so @WertAnteilNeu must be added before @id. A
                // negative amount raises Restwert.
                OleDbCommand updCmd = new OleDbCommand("UPDATE Gefallen SET Gefallen.Restwert = (Gefallen.Restwert - @WertAnteilNeu) WHERE (Gefallen.ID = @id);", this.Connection);
                if (llGenutzteGefallen.Count > 0)
                {
                    sb = new StringBuilder("INSERT INTO Gefallen_Nutzung (neuerGefallen, genutzterGefallen) VALUES (");
                    sb.Append(ID);
                    sb.Append(", @used);");
                    cmd = new OleDbCommand(sb.ToString(), this.Connection);
                    int WertAnteilNeu = Wert / llGenutzteGefallen.Count;
                    int nuWertAnteil;
                    foreach (GefallenItem gfi in llGenutzteGefallen)
                    {
                        try
                        {
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new OleDbParameter("@used", gfi.GefallenID));
                            cmd.ExecuteNonQuery();
                            nuWertAnteil = 0;
                            // WertAnteilNeu abzügl. WertAnteilAlt abziehen, jeder dabei verbrauchte Gefallen hatte schon WertAnteilAlt in anspruch demnach also schon einen teil abgezogen.
                            if (llGenutzterGefallenToUpdate.Contains(gfi.GefallenID))
                            {
                                // A favour in both the old and new sets only needs the difference.
                                // For example, WertAlt 12 over {A, B} gives an old share of 6, and
                                // Wert 9 over {B, C, D} gives a new share of 3. B then changes by
                                // -(3 - 6) = +3, while C and D each lose 3. B is removed from the
                                // list so it is not refunded again below.
                                nuWertAnteil = WertAnteilNeu - WertAnteilAlt;
                                llGenutzterGefallenToUpdate.Remove(gfi.GefallenID);
                            }
                            else
                            {
                                nuWertAnteil = WertAnteilNeu;
                            }
                            updCmd.Parameters.Clear();
                            updCmd.Parameters.Add(new OleDbParameter("@WertAnteilNeu", nuWertAnteil));
                            updCmd.Parameters.Add(new OleDbParameter("@id", gfi.GefallenID));
                            updCmd.ExecuteNonQuery();
                        }
                        catch (Exception) { }
                    }
                }
                // The favours left here were used before but no longer are, so each gets its old
                // share back. Continuing the example, A gains 6.
                foreach (int GefallenID in llGenutzterGefallenToUpdate)
                {
                    updCmd.Parameters.Clear();
                    updCmd.Parameters.Add(new OleDbParameter("@WertAnteilNeu", -WertAnteilAlt));
                    updCmd.Parameters.Add(new OleDbParameter("@id", GefallenID));
                    updCmd.ExecuteNonQuery();
                }
            }
            catch (Exception) { }
            finally
            {
                if (null != rdr)
                    rdr.Close();
            }
            return Success;
        }

        /// <summary>
        /// Follow-ups that are due: Wiedervorlage above 0 and a WiedervorlageDatum before the start
        /// of tomorrow, which covers today and anything overdue, newest first. The WHERE on
        /// Gefallen columns drops people without favours despite the LEFT JOIN. Name is "Vorname
        /// Name".
        /// </summary>
        internal OleDbDataReader getReaderAktuelleWiedervorlagen()
        {
            string sql = "SELECT Gefallen.ID AS ID, Gefallen.Datum AS Datum, Gefallen.Titel AS Titel, Gefallen.Beschreibung AS Beschreibung, Gefallen.Kompetenz AS Kompetenz, Gefallen.Verlaesslichkeit AS Verlaesslichkeit, Gefallen.Wiedervorlage AS Wiedervorlage, Gefallen.WiedervorlageDatum AS WiedervorlageDatum, Gefallen.PersonenID AS PersonenID, Personen.Vorname + ' ' + Personen.Name AS Name FROM Personen LEFT JOIN Gefallen ON Personen.ID = Gefallen.PersonenID WHERE (((Gefallen.Wiedervorlage)>0) AND ((Gefallen.WiedervorlageDatum)<DateAdd('d',1,Date()))) ORDER BY Gefallen.WiedervorlageDatum DESC;";
            OleDbCommand cmd = new OleDbCommand(sql, this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// The same columns as the due list, restricted to one favour, whether or not it is due.
        /// </summary>
        internal OleDbDataReader getReaderAktuelleWiedervorlage(int GefallenID)
        {
            StringBuilder sb = new StringBuilder("SELECT Gefallen.ID AS ID, Gefallen.Datum AS Datum, Gefallen.Titel AS Titel, Gefallen.Beschreibung AS Beschreibung, Gefallen.Kompetenz AS Kompetenz, Gefallen.Verlaesslichkeit AS Verlaesslichkeit, Gefallen.Wiedervorlage AS Wiedervorlage, Gefallen.WiedervorlageDatum AS WiedervorlageDatum, Gefallen.PersonenID AS PersonenID, Personen.Vorname + ' ' + Personen.Name AS Name FROM Personen LEFT JOIN Gefallen ON Personen.ID = Gefallen.PersonenID WHERE (Gefallen.ID = ");
            sb.Append(GefallenID);
            sb.Append(") ORDER BY Gefallen.WiedervorlageDatum DESC;");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Changes only the description, the two ratings and the follow-up fields, leaving value,
        /// Restwert and links untouched. Success means exactly one row matched.
        /// </summary>
        internal bool updateWiedervorlage(int ID, string Beschreibung, int Kompetenz, int Verlaesslichkeit, int Wiedervorlage, string Termin)
        {
            bool Success = false;
            StringBuilder sb = new StringBuilder("UPDATE Gefallen SET Beschreibung='");
            sb.Append(sqlText(Beschreibung));
            sb.Append("', Kompetenz=");
            sb.Append(Kompetenz);
            sb.Append(", Verlaesslichkeit=");
            sb.Append(Verlaesslichkeit);
            sb.Append(", Wiedervorlage=");
            sb.Append(Wiedervorlage);
            sb.Append(", WiedervorlageDatum='");
            sb.Append(sqlText(Termin));
            sb.Append("' WHERE (Gefallen.ID = ");
            sb.Append(ID);
            sb.Append(");");
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), this.Connection);
            Success = (cmd.ExecuteNonQuery() == 1);
            return Success;
        }
    }
}

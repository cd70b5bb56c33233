using System;
using System.Data.OleDb;

namespace VeldaNia.Peanuts.View
{
    /// <summary>
    /// Eine Person in der Ergebnisliste mit ihren Bewertungen. Die Reihenfolge in der Liste
    /// folgt der Gewichtung, die an den Schiebereglern des Ergebnisfensters eingestellt ist.
    /// </summary>
    internal class ErgebnissItem : IComparable
    {
        private frmErgebnisse _Owner;
        private string _Schlagwort;
        private int _PersonenID;
        private string _Text = "";
        private int _erwiesen;
        private int _angenommen;
        private double _Kompetenz;
        private double _Verlaesslichkeit;
        private double _DefizitWert;

        /// <summary>
        /// Person über ihre ID laden; 0 steht für "keine Person" und liest nichts aus der Datenbank.
        /// </summary>
        internal ErgebnissItem(frmErgebnisse Owner, int PersonenID)
        {
            _Owner = Owner;
            _PersonenID = PersonenID;
            if (PersonenID > 0)
                refresh();
        }

        /// <summary>
        /// aktuelle Zeile eines Readers aus DB.getSQLPersonenBewertung übernehmen
        /// </summary>
        internal ErgebnissItem(frmErgebnisse Owner, OleDbDataReader Reader, string Schlagwort)
        {
            _Owner = Owner;
            _Schlagwort = Schlagwort;
            read(Reader);
        }

        /// <summary>
        /// Werte der Person neu aus der Datenbank lesen
        /// </summary>
        internal void refresh()
        {
            OleDbDataReader Reader = Program.Datenbank.getReaderPersonenBewertungFromPersonenID(_PersonenID, _Schlagwort);
            try
            {
                if (Reader.Read())
                    read(Reader);
            }
            finally
            {
                Reader.Close();
            }
        }

        /// <summary>
        /// Spalten: 0 ID, 1 Vorname, 2 Name, 3 erwiesen, 4 erwiesenRestwert, 5 angenommen,
        /// 6 angenommenRestwert, 7 Kompetenz, 8 Verlaesslichkeit
        /// </summary>
        private void read(OleDbDataReader Reader)
        {
            _PersonenID = Reader.GetInt32(0);
            _Text = Reader.GetString(2) + ", " + Reader.GetString(1);
            _erwiesen = Reader.GetInt32(3);
            _angenommen = Reader.GetInt32(5);
            // Defizit: was die Person an erwiesenen Gefallen noch schuldet, abzüglich dessen,
            // was an angenommenen Gefallen noch offen ist
            _DefizitWert = Reader.GetDouble(4) - Reader.GetDouble(6);
            _Kompetenz = Reader.GetDouble(7);
            _Verlaesslichkeit = Reader.GetDouble(8);
        }

        internal int PersonenID { get { return _PersonenID; } }
        internal string Text { get { return _Text; } }
        internal int erwiesen { get { return _erwiesen; } }
        internal int angenommen { get { return _angenommen; } }
        internal double Kompetenz { get { return _Kompetenz; } }
        internal double Verlaesslichkeit { get { return _Verlaesslichkeit; } }
        internal double DefizitWert { get { return _DefizitWert; } }

        /// <summary>
        /// gewichtete Summe der drei Spalten, je höher desto weiter oben
        /// </summary>
        private double Gewicht
        {
            get
            {
                return _Kompetenz * _Owner.GewichtungKompetenz
                    + _Verlaesslichkeit * _Owner.GewichtungVerlaesslichkeit
                    + _DefizitWert * _Owner.GewichtungDefizit;
            }
        }

        public int CompareTo(object obj)
        {
            ErgebnissItem item = (ErgebnissItem)obj;
            int Ergebnis = item.Gewicht.CompareTo(this.Gewicht);
            return Ergebnis != 0 ? Ergebnis : String.Compare(_Text, item._Text, StringComparison.CurrentCultureIgnoreCase);
        }

        public override string ToString()
        {
            return _Text;
        }

        public override bool Equals(object obj)
        {
            ErgebnissItem item = obj as ErgebnissItem;
            return item != null && item._PersonenID == _PersonenID;
        }

        public override int GetHashCode()
        {
            return _PersonenID;
        }
    }
}

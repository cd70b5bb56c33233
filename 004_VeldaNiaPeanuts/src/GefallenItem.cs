using System;
using System.Data.OleDb;
using System.Drawing;

namespace VeldaNia.Peanuts
{
    /// <summary>
    /// Ein Gefallen, wie ihn die Gefallen-Listen zeigen; liest sich selbst über seine ID aus der Datenbank.
    /// </summary>
    internal class GefallenItem : IComparable
    {
        /// <summary>
        /// Sortierungen der Gefallen-Liste; die Werte sind die Fälle in GefallenItemSorter.Compare.
        /// </summary>
        internal enum GefallenItemProperty
        {
            Bewertung = 0,
            Datum = 1,
            Richtung = 2,
            Titel = 3
        }

        private int _GefallenID = 0;
        private string _Text = "";
        private DateTime _Datum = DateTime.MinValue;
        private bool _angenommen = false;
        private int _Bewertung = (int)Bewertungen.unknown;

        /// <summary>
        /// ID 0 steht für "kein Gefallen" und liest nichts aus der Datenbank.
        /// </summary>
        internal GefallenItem(int GefallenID)
        {
            _GefallenID = GefallenID;
            if (GefallenID != 0)
            {
                OleDbDataReader reader = null;
                try
                {
                    // Spalten: 1 Datum, 2 Titel, 4 Richtung, 6 Restwert, 7 Kompetenz, 8 Verlaesslichkeit
                    reader = Program.Datenbank.getReaderGefallenFromID(GefallenID);
                    if (reader.HasRows && reader.Read())
                    {
                        _Datum = reader.GetDateTime(1);
                        _Text = reader.GetString(2);
                        _angenommen = (reader.GetInt32(4) == 1);
                        _Bewertung = getBewertung(reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8));
                    }
                }
                catch (Exception) { }
                finally
                {
                    if (reader != null) reader.Close();
                }
            }
        }

        /// <summary>
        /// Ein aufgebrauchter Gefallen (Restwert 0) ist nicht mehr nutzbar; ohne Kompetenz und
        /// Verlässlichkeit ist er unbewertet; sonst zählt deren Mittel auf der Skala 0 bis 40
        /// (wie die Schieberegler) in drei Stufen.
        /// </summary>
        private static int getBewertung(int Restwert, int Kompetenz, int Verlaesslichkeit)
        {
            if (Restwert <= 0) return (int)Bewertungen.nouse;
            if (Kompetenz + Verlaesslichkeit == 0) return (int)Bewertungen.unknown;
            int Mittel = (Kompetenz + Verlaesslichkeit) / 2;
            if (Mittel < 14) return (int)Bewertungen.bad;
            if (Mittel < 27) return (int)Bewertungen.intermediate;
            return (int)Bewertungen.good;
        }

        internal int GefallenID
        {
            get { return _GefallenID; }
        }

        internal string Text
        {
            get { return _Text; }
        }

        internal DateTime Datum
        {
            get { return _Datum; }
        }

        /// <summary>
        /// true: Gefallen angenommen (Richtung 1), false: Gefallen erwiesen (Richtung 0).
        /// </summary>
        internal bool angenommen
        {
            get { return _angenommen; }
        }

        internal int Bewertung
        {
            get { return _Bewertung; }
        }

        /// <summary>
        /// Nie null, damit das Zeichnen der Liste nicht scheitert, wenn ein Bewertungs-Icon fehlt.
        /// </summary>
        internal Icon Icon
        {
            get
            {
                Icon icon = BewertungsIcons.getIcon(_Bewertung);
                return (icon == null) ? SystemIcons.Application : icon;
            }
        }

        /// <summary>
        /// Neuere Gefallen zuerst, wie die Datenbank sie liefert.
        /// </summary>
        public int CompareTo(object obj)
        {
            GefallenItem other = obj as GefallenItem;
            return (other == null) ? -1 : other._Datum.CompareTo(_Datum);
        }

        public override string ToString()
        {
            return _Datum.ToShortDateString() + "  " + _Text;
        }
    }
}

/*
 * Wraps a numeric salutation ID: its display text comes from the language resources, and equality
 * and hashing depend only on that ID.
 */
using System.Data.OleDb;

namespace VeldaNia.Peanuts
{
    class Anrede
    {
        private int _ID;

        internal Anrede(int ID)
        {
            _ID = ID;
        }
        public override string ToString()
        {
            // The ID is padded to two digits, so 3 becomes the key "03" in the "Programm.Anreden"
            // section.
            return Program.LangRes.getText(_ID.ToString("00"), "Programm.Anreden");
            
        }

        internal int ID
        {
            get { return _ID; }
        }

        public override bool Equals(object obj)
        {
            bool b = false;
            Anrede an = obj as Anrede;
            if (an != null)
            {
                b = this._ID == an._ID;
            }
            return b;
        }


        public override int GetHashCode()
        {
            return _ID.GetHashCode();
        }

    }
}

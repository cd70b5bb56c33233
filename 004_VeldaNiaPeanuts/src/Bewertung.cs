/*
 * Loads one embedded icon per rating when the class is first used, then maps a rating to its icon.
 * The rating can be passed as an int or as a Bewertungen member. Any value other than bad,
 * intermediate, good or nouse gets the unknown icon.
 */
using System;
using System.IO;
using System.Drawing;

namespace VeldaNia.Peanuts
{
    class BewertungsIcons
    {
        private static Icon _nouse;
        private static Icon _good;
        private static Icon _intermediate;
        private static Icon _unknown;
        private static Icon _bad;
        static BewertungsIcons()
        {
            _nouse = loadIcon("nouse.ico");
            _good = loadIcon("good.ico");
            _intermediate = loadIcon("intermediate.ico");
            _unknown = loadIcon("unknown.ico");
            _bad = loadIcon("bad.ico");
        }
        /// <summary>
        /// The private constructor blocks instances, since every member is static.
        /// </summary>
        private BewertungsIcons()
        {
        }
        private static Icon loadIcon(String DateiName)
        {
            Icon iResult = null;
            Stream FileStream = null;
            // A missing or unreadable resource is swallowed, so that icon stays null and getIcon
            // can return null for it.
            try
            {
                // The resource name is prefixed with the namespace and the res folder, e.g.
                // "VeldaNia.Peanuts.res.good.ico".
                FileStream = typeof(BewertungsIcons).Assembly.GetManifestResourceStream("VeldaNia.Peanuts.res." + DateiName);
                iResult = new Icon(FileStream);
            }
            catch (Exception) { }
            finally
            {
                // The stream is closed even when building the Icon throws.
                if (FileStream != null)
                {
                    FileStream.Close();
                }
            }
            return iResult;
        }
        internal static Icon getIcon(int Value)
        {
            Icon iResult = null;
            switch (Value)
            {
                case (int)Bewertungen.bad:
                    iResult = _bad; break;
                case (int)Bewertungen.intermediate:
                    iResult = _intermediate; break;
                case (int)Bewertungen.good:
                    iResult = _good; break;
                case (int)Bewertungen.nouse:
                    iResult = _nouse; break;
                default:
                    // This case handles unknown (1) and any out-of-range number such as 7 or -1.
                    iResult = _unknown; break;
            }
            return iResult;
        }
        internal static Icon getIcon(Bewertungen Value)
        {
            return getIcon((int)Value);
        }
    }

    /// <summary>
    /// The int overload of getIcon switches on these numeric values.
    /// </summary>
    enum Bewertungen
    {
        bad = 0,
        unknown = 1,
        intermediate = 2,
        good = 3,
        nouse = 4
    }
}

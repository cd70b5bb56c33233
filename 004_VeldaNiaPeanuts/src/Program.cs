/*
 * Starts the program and keeps the objects that every window shares. Main chooses the database
 * path: a registry value under HKLM if there is one, else Peanuts.mdb in a VeldaNia folder under
 * the user's application data. Main then calls starten, which sets up the language, splash,
 * database, licence and forms of address in that order. It then runs the main window with the
 * command-line arguments and closes the database once that window's message loop ends. The static
 * fields are set only in starten, so they are null until it has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using VeldaNia.ML;

namespace VeldaNia.Peanuts
{
    /// <summary>
    /// Programmstart und die Objekte, die sich alle Fenster teilen
    /// </summary>
    static class Program
    {
        /// <summary>Schlüssel der Einstellungen unter HKCU (Sprache, Fensterposition) und HKLM (Datenbank)</summary>
        internal static string RegKeyHome = @"SOFTWARE\VeldaNia\" + Application.ProductName;
        /// <summary>Lizenzschlüssel neben dem Programm</summary>
        internal const string KeyDatei = "Peanuts.key";
        internal static string DatenbankPfad;
        internal static DB Datenbank;
        internal static if_LangRes LangRes;
        internal static clsLizenz Lizenz;
        internal static View.SplashForm Splash;
        internal static Anrede[] Anreden;

        /// <summary>
        /// aktuelle Sprache; beim Setzen wechselt die ML-Ressource die Sprache und LangRes wird neu geladen
        /// </summary>
        internal static string Sprache
        {
            get { return Languages.MLLanguages.Sprache; }
            set
            {
                Languages.MLLanguages.Sprache = value;
                // Compares against the language the ML resource reports after the assignment, not
                // against value itself. LangRes is reloaded only when it is missing or out of
                // step, so setting the current language again keeps the loaded resource.
                if (LangRes == null || !Languages.MLLanguages.Sprache.Equals(LangRes.Sprache))
                    LangRes = Languages.MLLanguages.getRessource(true);
            }
        }

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string Pfad = null;
            // The HKLM key may be missing. A missing or non-string value also leaves Pfad null,
            // which leads to the default path below.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(RegKeyHome);
            if (key != null)
                Pfad = key.GetValue("acd") as string;
            if (Pfad == null)
            {
                Pfad = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VeldaNia");
                // CreateDirectory does nothing when the folder exists. It makes sure the folder is
                // there so the database file can be created in it on first start.
                Directory.CreateDirectory(Pfad);
                Pfad = Path.Combine(Pfad, "Peanuts.mdb");
            }
            starten(Path.Combine(Application.StartupPath, "Peanuts.mlr"), Pfad, Path.Combine(Application.StartupPath, KeyDatei));
            Application.Run(new View.mdiPeanuts(args));
            // Runs only after Application.Run returns, that is, after the main window has closed.
            Datenbank.Close();
        }

        /// <summary>
        /// Sprachen, Splash, Datenbank (beim ersten Start angelegt), Lizenz und Anreden
        /// </summary>
        internal static void starten(string MLDatei, string DBDatei, string KeyDatei)
        {
            // die ML-Ressource gibt es nur einmal je Prozess
            if (Languages.MLLanguages == null)
                Languages.createLanguages(MLDatei);
            // CreateSubKey opens the HKCU key, or creates it, so GetValue never runs on a null
            // key. If no language is stored, null is passed to the Sprache setter.
            Sprache = Registry.CurrentUser.CreateSubKey(RegKeyHome).GetValue("language") as string;

            Version v = typeof(Program).Assembly.GetName().Version;
            Splash = new View.SplashForm(v.Major + "." + v.Minor + "." + v.Build);
            Splash.Show();
            Splash.setProgressbar(Splash.ProgressValue + 1, 90);

            DatenbankPfad = DBDatei;
            Datenbank = new DB();
            Splash.setProgressbar(Splash.ProgressValue + 1, 90);

            Lizenz = clsLizenz.openLizenz(KeyDatei);
            Splash.setLizenz(Lizenz.Name, Lizenz.Strasse, Lizenz.PLZOrt);

            List<Anrede> anreden = new List<Anrede>();
            // Every ID under "Programm.Anreden" must be an integer. int.Parse throws
            // FormatException for any other text, and that stops the start.
            foreach (string ID in LangRes.getIDs("Programm.Anreden"))
                anreden.Add(new Anrede(int.Parse(ID)));
            Anreden = anreden.ToArray();
        }
    }
}

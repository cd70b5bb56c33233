/*
 * Edits one person's fields and the keywords assigned to them, each keyword with its own rating.
 * All constructors fill the salutation list and the keyword tree. The editing constructors then
 * call loadData, which copies the person's row into the controls, checks their keywords and caches
 * each keyword's rating in _SchlagwortBewertungen. Selecting a tree node puts that cached rating
 * on the keyword slider, and moving the slider writes it back. The caller reads the results
 * through the internal properties, and CheckedSchlagworte merges the checked IDs with the cached
 * ratings.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using VeldaNia.Peanuts.Toolbox;

namespace VeldaNia.Peanuts.View
{
    /// <summary>
    /// Dialog für die Daten einer Person und ihre Schlagworte (je mit Bewertung).
    /// Den Datensatz schreibt der Aufrufer (DB.insertPerson/updatePerson) mit den Eigenschaften dieses Dialogs.
    /// </summary>
    internal partial class frmPerson : Form
    {
        /// <summary>
        /// Bewertung je Schlagwort-ID; Schlagworte ohne Eintrag bekommen den DB-Standard 15
        /// </summary>
        private Dictionary<int, byte> _SchlagwortBewertungen = new Dictionary<int, byte>();
        /// <summary>
        /// Used for a checked keyword with no cached rating, and shown on the slider when no node
        /// is selected.
        /// </summary>
        private const byte StandardBewertung = 15;

        /// <summary>
        /// neue Person
        /// </summary>
        internal frmPerson(PeanutsEvents PEvents)
        {
            InitializeComponent();
            autoBeschriftung.setBeschriftungen(this, Program.LangRes);
            cboAnrede.Items.AddRange(Program.Anreden);
            Schlagworte.fillTreeView(trvSchlagworte);
            trvSchlagworte.ExpandAll();
        }

        /// <summary>
        /// Person aus der Ergebnisliste bearbeiten
        /// </summary>
        internal frmPerson(PeanutsEvents PEvents, ErgebnissItem Item) : this(PEvents)
        {
            // The chained constructor has already filled the tree, which loadData needs before it
            // can check the person's keywords.
            loadData(Item.PersonenID);
        }

        /// <summary>
        /// Person aus der Personenliste der Toolbox bearbeiten
        /// </summary>
        internal frmPerson(PeanutsEvents PEvents, ToolBoxItem Item) : this(PEvents)
        {
            loadData(Item.dbID);
        }

        /// <summary>
        /// Uses two readers one after the other, closing the first before opening the second;
        /// finally closes whichever is still assigned. An exception ends loading and keeps whatever
        /// fields were filled so far.
        /// </summary>
        private void loadData(int PersonenID)
        {
            OleDbDataReader reader = null;
            try
            {
                reader = Program.Datenbank.getReaderPerson(PersonenID);
                if (reader.HasRows && reader.Read())
                {
                    // SelectedItem finds its item by Equals, so this selects only if Anrede
                    // equality matches this new instance to one of Program.Anreden.
                    cboAnrede.SelectedItem = new Anrede(reader.GetInt32(1));
                    txtVorname.Text = reader.GetString(2);
                    txtName.Text = reader.GetString(3);
                    txtStrasse.Text = reader.GetString(4);
                    txtPLZ.Text = reader.GetString(5);
                    txtOrt.Text = reader.GetString(6);
                    txtMail.Text = reader.GetString(7);
                    txtTelefon.Text = reader.GetString(8);
                    txtMobil.Text = reader.GetString(9);
                    // Column 10 (Info) may be NULL and is then shown as an empty string.
                    txtInfo.Text = reader.IsDBNull(10) ? "" : reader.GetString(10);
                    // TrackBar throws if the byte lies outside its Minimum..Maximum, and the catch
                    // below then ends loading.
                    trackBewertung.Value = reader.GetByte(13);
                }
                reader.Close();

                // Schlagworte der Person anhaken und ihre Bewertungen merken
                LinkedList<int> IDs = new LinkedList<int>();
                // Column 0 is the keyword ID and column 1 its rating for this person.
                reader = Program.Datenbank.getReaderSelectedPersonenSchlagworteIDs(PersonenID);
                while (reader.Read())
                {
                    IDs.AddLast(reader.GetInt32(0));
                    // The indexer overwrites, so a repeated ID keeps the rating of its last row.
                    _SchlagwortBewertungen[reader.GetInt32(0)] = reader.GetByte(1);
                }
                Schlagworte.setTreeSelections(trvSchlagworte, trvSchlagworte.Nodes, IDs);
                // Called by hand so the slider matches the current selection after loading; the
                // handler ignores its event args, so null is fine.
                trvSchlagworte_AfterSelect(trvSchlagworte, null);
            }
            catch (Exception) { }
            finally
            {
                if (reader != null) reader.Close();
            }
        }

        #region Eigenschaften für den Aufrufer
        /// <summary>
        /// ID der gewählten Anrede, 0 wenn keine gewählt ist
        /// </summary>
        internal int Anrede
        {
            get
            {
                Anrede an = cboAnrede.SelectedItem as Anrede;
                // Returns 0 both when nothing is selected and when the selected item is not an
                // Anrede.
                return (an == null) ? 0 : an.ID;
            }
        }

        internal string Vorname { get { return txtVorname.Text; } }
        internal string Nachname { get { return txtName.Text; } }
        internal string Strasse { get { return txtStrasse.Text; } }
        internal string PLZ { get { return txtPLZ.Text; } }
        internal string Ort { get { return txtOrt.Text; } }
        internal string EMail { get { return txtMail.Text; } }
        internal string Telefon { get { return txtTelefon.Text; } }
        internal string Mobil { get { return txtMobil.Text; } }
        internal string Info { get { return txtInfo.Text; } }

        internal byte Bewertung
        {
            get { return (byte)trackBewertung.Value; }
        }

        /// <summary>
        /// angehakte Schlagwort-IDs mit ihrer Bewertung
        /// </summary>
        internal Dictionary<int, byte> CheckedSchlagworte
        {
            get
            {
                LinkedList<int> IDs = new LinkedList<int>();
                Schlagworte.getTreeChecks(IDs, trvSchlagworte, trvSchlagworte.Nodes);
                Dictionary<int, byte> Checked = new Dictionary<int, byte>();
                foreach (int ID in IDs)
                {
                    byte b;
                    // Checked IDs {3, 7} with cached {3: 20, 9: 5} give {3: 20, 7: 15}; the rating
                    // kept for unchecked 9 is dropped.
                    Checked[ID] = _SchlagwortBewertungen.TryGetValue(ID, out b) ? b : StandardBewertung;
                }
                return Checked;
            }
        }
        #endregion

        #region Bewertung des gewählten Schlagwortes
        private int SelectedSchlagwortID
        {
            // Returns -1 when nothing is selected; otherwise it unboxes Tag, so every node must
            // carry an int Tag.
            get { return (trvSchlagworte.SelectedNode == null) ? -1 : (int)trvSchlagworte.SelectedNode.Tag; }
        }

        private void trvSchlagworte_AfterSelect(object sender, TreeViewEventArgs e)
        {
            byte b;
            trackSchlagwortBewertung.Enabled = (SelectedSchlagwortID > -1);
            // Setting Value raises ValueChanged, which stores the shown value for the selected ID,
            // so selecting an uncached keyword caches 15. With no selection, ID -1 finds no entry
            // and the handler skips it.
            trackSchlagwortBewertung.Value = _SchlagwortBewertungen.TryGetValue(SelectedSchlagwortID, out b) ? b : StandardBewertung;
        }

        private void trackSchlagwortBewertung_ValueChanged(object sender, EventArgs e)
        {
            if (SelectedSchlagwortID > -1)
            {
                // Keeps the rating per keyword, so switching nodes and coming back shows the value
                // last set.
                _SchlagwortBewertungen[SelectedSchlagwortID] = (byte)trackSchlagwortBewertung.Value;
            }
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace VeldaNia.Peanuts.View
{
    /// <summary>
    /// Ein Gefallen: als Dialog zum Anlegen/Bearbeiten (save schreibt ihn) und als andockbare Ansicht,
    /// die den gerade gewählten Gefallen der aktuellen Person zeigt.
    /// </summary>
    internal partial class frmGefallen : if_PeanutsView
    {
        /// <summary>
        /// Tage bis zur Wiedervorlage je Code (0 keine, 1 Tag, 2 Woche, 3 Monat, 4 Quartal); 5 = Termin aus dtTermin
        /// </summary>
        private static readonly int[] WiedervorlageTage = new int[] { 0, 1, 7, 30, 91 };

        /// <summary>
        /// true: andockbare Ansicht, die den PeanutsEvents folgt; false: Dialog
        /// </summary>
        private bool _isView = false;
        private int _PersonenID = 0;
        /// <summary>
        /// 0 = neuer Gefallen (bzw. in der Ansicht: keiner gewählt)
        /// </summary>
        private int _GefallenID = 0;
        /// <summary>
        /// gespeicherte Werte, die der Dialog nicht zeigt, aber updateGefallen braucht
        /// </summary>
        private int _WertAlt = 0;
        private int _Restwert = 0;
        private int _WiedervorlageAlt = -1;
        private bool _Nutzbar = true;

        private VeldaNia.ML.Languages.LangChangeHandler lch;
        private PeanutsEvents.SelectedGefallenChangedHandler _SelectedGefallenChangedHandler;
        private PeanutsEvents.aktuellePersonChangedHandler _aktuellePersonChangedHandler;
        private PeanutsEvents.GefallenDataChangedHandler _GefallenDataChangedHandler;

        #region Konstruktoren
        /// <summary>
        /// andockbare Ansicht (Ansicht › Gefallen)
        /// </summary>
        public frmGefallen() : base(new Size(600, 540))
        {
            InitializeComponent();
            _isView = true;
            this.HideOnClose = true;
            panButtons.Visible = false;
            panDaten.Enabled = false;
            panDaten.Visible = false;
            Schlagworte.fillTreeView(trvSchlagworte);
            trvSchlagworte.ExpandAll();

            this.LangChanged(null, null, Program.Sprache);
            this.lch = new VeldaNia.ML.Languages.LangChangeHandler(this.LangChanged);
            VeldaNia.ML.Languages.MLLanguages.addLangChangeListener(this.lch);

            _SelectedGefallenChangedHandler = new PeanutsEvents.SelectedGefallenChangedHandler(SelectedGefallenChanged);
            _aktuellePersonChangedHandler = new PeanutsEvents.aktuellePersonChangedHandler(aktuellePersonChanged);
            _GefallenDataChangedHandler = new PeanutsEvents.GefallenDataChangedHandler(GefallenDataChanged);
        }

        /// <summary>
        /// Dialog für einen neuen Gefallen der Person
        /// </summary>
        internal frmGefallen(int PersonenID) : base(new Size(600, 540))
        {
            InitializeComponent();
            autoBeschriftung.setBeschriftungen(this, Program.LangRes);
            _PersonenID = PersonenID;
            Schlagworte.fillTreeView(trvSchlagworte);
            trvSchlagworte.ExpandAll();
            aogRichtung.Selected = 0;
        }

        /// <summary>
        /// Dialog zum Bearbeiten eines Gefallens der Person
        /// </summary>
        internal frmGefallen(int PersonenID, int GefallenID) : this(PersonenID)
        {
            _GefallenID = GefallenID;
            loadData();
        }

        internal frmGefallen(int PersonenID, GefallenItem Item) : this(PersonenID, Item.GefallenID)
        {
        }
        #endregion

        #region Laden/Speichern
        /// <summary>
        /// liest den Gefallen _GefallenID in die Felder; die Ansicht zeigt ihre Felder nur, wenn er gefunden wird
        /// </summary>
        private void loadData()
        {
            bool gefunden = false;
            OleDbDataReader reader = null;
            try
            {
                reader = Program.Datenbank.getReaderGefallenFromID(_GefallenID);
                if (reader.HasRows && reader.Read())
                {
                    dtDatum.Value = reader.GetDateTime(1);
                    txtTitel.Text = reader.GetString(2);
                    txtBeschreibung.Text = reader.IsDBNull(3) ? "" : reader.GetString(3);
                    // erst abwählen, damit das Setzen die genutzten Gefallen immer neu lädt
                    aogRichtung.Selected = -1;
                    aogRichtung.Selected = reader.GetInt32(4);
                    _WertAlt = reader.GetInt32(5);
                    numWert.Value = _WertAlt;
                    _Restwert = reader.GetInt32(6);
                    trackKompetenz.Value = reader.GetInt32(7);
                    trackVerlaesslichkeit.Value = reader.GetInt32(8);
                    _WiedervorlageAlt = reader.GetInt32(9);
                    WiedervorlageOptionen[_WiedervorlageAlt].Checked = true;
                    dtTermin.Value = reader.GetDateTime(10);
                    _Nutzbar = reader.GetBoolean(11);
                    reader.Close();

                    LinkedList<int> IDs = new LinkedList<int>();
                    reader = Program.Datenbank.getReaderSelectedGefallenSchlagworteIDs(_GefallenID);
                    while (reader.Read())
                    {
                        IDs.AddLast(reader.GetInt32(0));
                    }
                    Schlagworte.setTreeSelections(trvSchlagworte, trvSchlagworte.Nodes, IDs);
                    gefunden = true;
                }
            }
            catch (Exception) { }
            finally
            {
                if (reader != null) reader.Close();
            }
            if (_isView) panDaten.Visible = gefunden;
        }

        /// <summary>
        /// die Gefallen der anderen Richtung, die dieser Gefallen vergilt; angehakt sind die schon genutzten
        /// </summary>
        private void loadGenutzteGefallen()
        {
            lstGenutzteGefallen.Items.Clear();
            OleDbDataReader reader = null;
            try
            {
                reader = Program.Datenbank.getReaderGefallenNutzung(_PersonenID, _GefallenID, aogRichtung.Selected == 1);
                while (reader.Read())
                {
                    lstGenutzteGefallen.Items.Add(new GefallenItem(reader.GetInt32(0)), Convert.ToBoolean(reader.GetValue(1)));
                }
            }
            catch (Exception) { }
            finally
            {
                if (reader != null) reader.Close();
            }
        }

        /// <summary>
        /// schreibt den Gefallen (neu: insertGefallen, sonst updateGefallen) und meldet die Änderung
        /// </summary>
        internal void save(bool isNew)
        {
            LinkedList<int> SchlagworteIDs = new LinkedList<int>();
            Schlagworte.getTreeChecks(SchlagworteIDs, trvSchlagworte, trvSchlagworte.Nodes);
            LinkedList<GefallenItem> GenutzteGefallen = new LinkedList<GefallenItem>();
            foreach (GefallenItem item in lstGenutzteGefallen.CheckedItems)
            {
                GenutzteGefallen.AddLast(item);
            }
            int Richtung = (aogRichtung.Selected == 1) ? 1 : 0;
            int Wert = (int)numWert.Value;

            // Wiedervorlage: ohne Option wie in ctrlWiedervorlage eine Woche; das Datum wird nur
            // neu berechnet, wenn die Option neu gewählt wurde, sonst bleibt der gespeicherte Termin
            int Wiedervorlage = Array.FindIndex(WiedervorlageOptionen, rb => rb.Checked);
            if (Wiedervorlage < 0) Wiedervorlage = 2;
            DateTime Termin = dtTermin.Value;
            if (Wiedervorlage < 5 && (isNew || Wiedervorlage != _WiedervorlageAlt))
            {
                Termin = DateTime.Now.AddDays(WiedervorlageTage[Wiedervorlage]);
            }

            try
            {
                if (isNew)
                {
                    _GefallenID = Program.Datenbank.insertGefallen(_PersonenID, dtDatum.Value.ToShortDateString(), txtTitel.Text, txtBeschreibung.Text,
                                                                  Richtung, Wert, trackKompetenz.Value, trackVerlaesslichkeit.Value,
                                                                  Wiedervorlage, Termin.ToShortDateString(), _Nutzbar, SchlagworteIDs, GenutzteGefallen);
                }
                else
                {
                    // was vom alten Wert schon verbraucht war, bleibt verbraucht
                    Program.Datenbank.updateGefallen(_GefallenID, dtDatum.Value.ToShortDateString(), txtTitel.Text, txtBeschreibung.Text,
                                                    Richtung, Wert, _Restwert + Wert - _WertAlt, trackKompetenz.Value, trackVerlaesslichkeit.Value,
                                                    Wiedervorlage, Termin.ToShortDateString(), _Nutzbar, SchlagworteIDs, GenutzteGefallen, _WertAlt);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(this, Program.LangRes.getText("DBFehler", "DB"), Program.LangRes.getText("DBFehler.Titel", "DB"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // die Person (Anzahlen, Bewertungen, Gefallen-Liste) und der Gefallen selbst haben sich geändert
            if (_GefallenID != 0 && this.PEvents != null)
            {
                this.PEvents.firePersonDataChanged(this, _PersonenID, true);
                this.PEvents.fireGefallenDataChanged(this, _GefallenID);
            }
        }

        private RadioButton[] WiedervorlageOptionen
        {
            get { return new RadioButton[] { rbKeine, rbTag, rbWoche, rbMonat, rbQuartal, rbTermin }; }
        }
        #endregion

        #region Events der Felder
        private void aogRichtung_SelectionChanged(object sender, EventArgs e)
        {
            loadGenutzteGefallen();
        }

        private void dtTermin_ValueChanged(object sender, EventArgs e)
        {
            // ein vom Benutzer gewähltes Datum gilt als Termin
            if (dtTermin.Focused) rbTermin.Checked = true;
        }
        #endregion

        #region Ansicht
        internal override PeanutsEvents PEvents
        {
            set
            {
                base.PEvents = value;
                // nur die Ansicht folgt der Auswahl; der Dialog braucht PEvents nur zum Melden in save
                if (_isView && this.PEvents != null)
                {
                    this.PEvents.SelectedGefallenChangedEvent += _SelectedGefallenChangedHandler;
                    this.PEvents.aktuellePersonChangedEvent += _aktuellePersonChangedHandler;
                    this.PEvents.GefallenDataChangedEvent += _GefallenDataChangedHandler;
                }
            }
        }

        internal override int deserialize(PeanutsEvents PEvents, string Data)
        {
            this.PEvents = PEvents;
            return 4;
        }

        private void LangChanged(VeldaNia.ML.Languages Src, string oldLang, string newLang)
        {
            Program.Sprache = newLang;
            autoBeschriftung.setBeschriftungen(this, Program.LangRes);
            this.TabText = this.Text;
        }

        private void aktuellePersonChanged(object Src, int PersonenID)
        {
            if (_PersonenID != PersonenID)
            {
                _PersonenID = PersonenID;
                loadData();
            }
        }

        private void SelectedGefallenChanged(object Src, int GefallenID)
        {
            _GefallenID = GefallenID;
            loadData();
        }

        private void GefallenDataChanged(object Src, int GefallenID)
        {
            if (_GefallenID == GefallenID) loadData();
        }

        private void frmGefallen_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_isView)
            {
                VeldaNia.ML.Languages.MLLanguages.removeLangChangeListener(this.lch);
                if (this.PEvents != null)
                {
                    this.PEvents.SelectedGefallenChangedEvent -= _SelectedGefallenChangedHandler;
                    this.PEvents.aktuellePersonChangedEvent -= _aktuellePersonChangedHandler;
                    this.PEvents.GefallenDataChangedEvent -= _GefallenDataChangedHandler;
                }
            }
        }
        #endregion
    }
}

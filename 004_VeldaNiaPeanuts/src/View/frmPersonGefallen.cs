/*
 * Shows one person's record in a dock panel: address fields filled from a database reader, an
 * owner-drawn sortable list of that person's Gefallen entries, and two TeeChart controls (one bar
 * chart, one chart holding two half pies) with the person's statistics. loadData reads the person
 * through Program.Datenbank, stores each loaded value in the control's Tag and always finishes, in
 * its finally block, by calling setChartValues; saveData compares the controls against those Tags
 * and writes back only when something differs. Three PeanutsEvents events are subscribed when
 * PEvents is assigned and removed in frm_FormClosed, and every handler ignores events whose source
 * is this form, so the form's own notifications do not make it reload. Creating or editing a
 * Gefallen opens a frmGefallen dialog while Program.Lizenz.isWorking is true, and a frmKaufen
 * dialog otherwise. LangChanged relabels controls, tooltips and chart texts on every language
 * change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;

using Steema.TeeChart.Styles;
using Steema.TeeChart.Drawing;


namespace VeldaNia.Peanuts.View {

    /*********************************************************************************
    * 
    * Das DockPanel, welches die Personendaten anzeigt
    * 
    *********************************************************************************/
    internal partial class frmPersonGefallen : if_PeanutsView {
        #region internal
        
        #region Felder
        #region private
        /// <summary>
        /// ID of the shown person; 0 means no person is loaded, which makes saveData do nothing,
        /// disables both context menu items and leaves the charts without statistics.
        /// </summary>
        private int _PersonenID = 0;
        /// <summary>
        /// Read from column 13 in loadData and handed back unchanged to updatePerson in saveData;
        /// no control on this form edits it.
        /// </summary>
        private byte _Bewertung = 15;
        #endregion
        
        #region internal
        #region unvisible
        /// <summary>
        /// Kept so that frm_FormClosed can remove the same delegate that the constructor
        /// registered.
        /// </summary>
        private VeldaNia.ML.Languages.LangChangeHandler lch;
        /// <summary>
        /// The three handler delegates are built once at the end of the constructor and kept, so
        /// the PEvents setter adds and frm_FormClosed removes the very same instances.
        /// </summary>
        private PeanutsEvents.aktuellePersonChangedHandler _aktuellePersonChangedHandler;
        private PeanutsEvents.PersonDataChangedHandler _PersonDataChangedHandler;
        private PeanutsEvents.GefallenDataChangedHandler _GefallenDataChangedHandler;
        #endregion
        
        #region visible
        #region TChart
        /// <summary>
        /// Placed by the constructor in layout column 4, row 11; its bar series has exactly two
        /// points, addressed by index 0 and 1.
        /// </summary>
        private Steema.TeeChart.TChart _tchartBars;
          private Steema.TeeChart.Styles.Bar _TCBar;
        
        /// <summary>
        /// Placed in layout column 5, row 11; both pies live in this one chart and get separate
        /// drawing rectangles from their BeforeDrawValues handlers.
        /// </summary>
        private Steema.TeeChart.TChart _tchartPies;
          private Steema.TeeChart.Styles.Pie _TCPieAnzahlGefallen;
          private Steema.TeeChart.Styles.Pie _TCPieWertGefallen;
        #endregion                                             
        #endregion
        #endregion
        #endregion
        
        #region Methoden
        #region private
        #region TChart
        /// <summary>
        /// Builds an empty, legend-less, transparent chart and puts it into the given tlpLayout
        /// cell; the 60x60 size only matters until Dock Fill makes the chart take the cell's size.
        /// </summary>
        private Steema.TeeChart.TChart createChart(int tlpCol, int tlpRow) {
            Steema.TeeChart.TChart chart = new Steema.TeeChart.TChart();
            chart.Size = new Size(60, 60);
            chart.BackColor = System.Drawing.Color.Transparent;
            chart.Chart.Series.Clear();
            chart.Legend.Visible = false;
            tlpLayout.Controls.Add(chart, tlpCol, tlpRow);
            chart.Dock = DockStyle.Fill;    // Koordinaten und Groesse uebernehmen
            chart.Visible = true;
            return chart;
        }
        #endregion
        
        #region TCBar
        /// <summary>
        /// Adds a bar series with two points to the chart; setChartValues and LangChanged rely on
        /// these two indices, so the number of Add calls must stay in step with them.
        /// </summary>
        private Steema.TeeChart.Styles.Bar createBar(Steema.TeeChart.TChart chart, Steema.TeeChart.PaintChartEventHandler BevoreDrawValuesHandler) {
            Steema.TeeChart.Styles.Bar TCBar = new Steema.TeeChart.Styles.Bar(chart.Chart);        
            if (BevoreDrawValuesHandler != null) {
                TCBar.BeforeDrawValues += new Steema.TeeChart.PaintChartEventHandler(BevoreDrawValuesHandler);
            }

            chart.Axes.Bottom.Labels.Angle = 65;
            // Bottom axis labels are switched off, so each point's name appears only through its
            // mark (see Marks.Style below).
            chart.Axes.Bottom.Labels.Style = Steema.TeeChart.AxisLabelStyle.None;
            TCBar.Add();
            TCBar.Add();
            // Marks show each point's Label, which LangChanged fills from the language resources.
            TCBar.Marks.Style = MarksStyles.Label;
            return TCBar;
        }
        #endregion        
        
        #region TCPie
        /// <summary>
        /// Adds a half pie (AngleSize 180, starting at angle 0) with two zero slices at index 0 and
        /// 1 that setChartValues overwrites; the handler decides where in the shared chart the pie
        /// is drawn.
        /// </summary>
        private Steema.TeeChart.Styles.Pie createPie(Steema.TeeChart.TChart chart, Steema.TeeChart.PaintChartEventHandler BevoreDrawValuesHandler) {
            Steema.TeeChart.Styles.Pie TCPie = new Steema.TeeChart.Styles.Pie(chart.Chart);
            TCPie.AngleSize = 180;
            TCPie.RotationAngle = 0;
            TCPie.ShowInLegend = true;
            if (BevoreDrawValuesHandler != null) {
                TCPie.BeforeDrawValues += new Steema.TeeChart.PaintChartEventHandler(BevoreDrawValuesHandler);
            }
            TCPie.Add(0);
            TCPie.Add(0);

            return TCPie;
        }
        
        /// <summary>
        /// Returns the rectangle one of the two pies is drawn into: side by side when the chart is
        /// wide, one above the other otherwise; move selects the second position.
        /// </summary>
        private Rectangle PieRect(Size ChartSize, bool move) {
            Rectangle rect;
            // More than 1.3 times wider than high counts as wide: 300x100 gives 300 > 130, while
            // 120x100 gives 120 < 130 and uses the stacked branch.
            if (ChartSize.Width > ChartSize.Height*1.3) {
                //es wird ein ganzer Kreis dargestellt; dazu ist die Breite des Charts groesser als seine Hoehe
                int dim = (ChartSize.Width+80)/2;
                // Example for 300x100: dim = (300+80)/2 = 190; move false gives (-20, 27, 190,
                // 190), move true gives (130, 25, 190, 190), so the second pie sits to the right.
                rect = new Rectangle((move ? dim - 60 : -20), (move ? ChartSize.Height/4 : ChartSize.Height/4 + 2), dim, dim);
            } else {
                //es wird ein halber Kreis dargestellt
                int dim = ChartSize.Height/2;
                // The pie diameter is the smaller of width and height, and dim is half of it.
                int diameter = ChartSize.Height;
                if (ChartSize.Width < ChartSize.Height) {
                    dim = ChartSize.Width/2;
                    diameter = ChartSize.Width;
                }
                // Spare height is split in thirds to move the pies down; for 80x100, diameter is
                // 80 and yDelta = (100-80)/3 = 6.
                int yDelta = (diameter < ChartSize.Height ? (ChartSize.Height - diameter)/3 : 0);
                // Continuing 80x100: dim = 40, so move false gives y = 40/4+6 = 16 and move true
                // gives y = 40+12 = 52, placing the second pie below the first.
                rect = new Rectangle(0, (move ? dim + yDelta*2 : dim/4+yDelta), ChartSize.Width, diameter);
            }

            return rect;
        }
        
        /// <summary>
        /// Runs before the first pie draws its values: points the chart's ChartRect at the unmoved
        /// rectangle and records rectAnzahl, the top part of it (width less 15, half height less
        /// 3), for the tooltip hit test in _tchartPies_MouseMove.
        /// </summary>
        private void TCPieAnzahlGefallen_BeforeDrawValues(Object sender, Graphics3D g) {
            Rectangle rect = PieRect(this._tchartPies.Size, false);
            this._tchartPies.Chart.ChartRect = rect;

            rectAnzahl = new Rectangle(rect.Location, new Size(rect.Width-15, rect.Height/2-3));
        }

        /// <summary>
        /// Same as the first pie's handler but with the moved rectangle; because each series sets
        /// ChartRect just before its own values are drawn, the two pies of one chart end up in
        /// different places.
        /// </summary>
        private void TCPieWertGefallen_BeforeDrawValues(Object sender, Graphics3D g) {
            Rectangle rect = PieRect(this._tchartPies.Size, true);
            this._tchartPies.Chart.ChartRect = rect;

            rectWert = new Rectangle(rect.Location, new Size(rect.Width-15, rect.Height/2-3));
        }
        #endregion
        
        #region TCBar
        /// <summary>
        /// Does nothing; it is only passed to createBar from the constructor.
        /// </summary>
        private void TCBar_BeforeDrawValues(Object sender, Graphics3D g) {
        }

        #endregion
        
        /// <summary>
        /// Hit-tests the mouse against rectAnzahl first and rectWert second, so a point in both
        /// shows the first pie's title; both rectangles stay zero-sized, matching nothing, until
        /// the pies have been drawn once.
        /// </summary>
        private void _tchartPies_MouseMove(object sender, MouseEventArgs e) {
            if (rectAnzahl.Contains(e.Location)) {
                this._tchartPies.Series.Chart.ToolTip.Text = this._TCPieAnzahlGefallen.Title;
                this._tchartPies.Series.Chart.ToolTip.Show();
            } else if (rectWert.Contains(e.Location)) {
                this._tchartPies.Series.Chart.ToolTip.Text = this._TCPieWertGefallen.Title;
                this._tchartPies.Series.Chart.ToolTip.Show();
            } else {
                // Outside both pies the text is cleared but Show is still called, which replaces a
                // title left from an earlier move.
                this._tchartPies.Series.Chart.ToolTip.Text = null;
                this._tchartPies.Series.Chart.ToolTip.Show();
            }
        }
        
        /// <summary>
        /// Called once from the constructor with a null source and old language, then again for
        /// every language change; it also writes the new language into the global Program.Sprache.
        /// </summary>
        private void LangChanged(VeldaNia.ML.Languages Src, string oldLang, string newLang) {
            Program.Sprache = newLang;      // Sprache uebernehmen

            autoBeschriftung.setBeschriftungen(this, Program.LangRes); // Beschriftungen setzen
            autoBeschriftung.setBeschriftungen(this.cmsGefallen, Program.LangRes, this.Name);
            // Reading Text and assigning TabText, whose setter writes both, keeps the tab caption
            // equal to the translated window text.
            this.TabText = this.Text;

            // Anreden wiederholen, damit sie korrekt sortiert wird
            Anrede selectedAnrede = this.cboAnrede.SelectedItem as Anrede;
            // Translation can change the display strings of the Anrede items, so sorting is
            // switched off and on to re-sort them; the selection is captured before and restored
            // by object after, because re-sorting can move it.
            this.cboAnrede.Sorted = false;
            this.cboAnrede.Sorted = true;
            if (selectedAnrede != null) this.cboAnrede.SelectedItem = selectedAnrede;
            
            // Tooltipps setzen
            ttippSortierung.ToolTipTitle = "";
            // Each tooltip text is looked up under the section "frmPersonGefallen" using the radio
            // button's name with ".ToolTipp".
            ttippSortierung.SetToolTip(rbBewertung, Program.LangRes.getText("rbBewertung.ToolTipp", "frmPersonGefallen"));
            ttippSortierung.SetToolTip(rbDatum, Program.LangRes.getText("rbDatum.ToolTipp", "frmPersonGefallen"));
            ttippSortierung.SetToolTip(rbRichtung, Program.LangRes.getText("rbRichtung.ToolTipp", "frmPersonGefallen"));
            ttippSortierung.SetToolTip(rbTitel, Program.LangRes.getText("rbTitel.ToolTipp", "frmPersonGefallen"));
            
            // Beschriftungen setzen
            _TCBar[0].Label = Program.LangRes.getText("_TCBar1", "frmPersonGefallen");
            // Point 0 gets the text for key "_TCBar1" and point 1 the text for key "_TCBar0";
            // setChartValues fills point 0 with GefaelltMirAnteil and point 1 with MagIchAnteil.
            _TCBar[1].Label = Program.LangRes.getText("_TCBar0", "frmPersonGefallen");

            _tchartPies.Header.Text = Program.LangRes.getText("_tchartPies", "frmPersonGefallen");
            // The two pie titles double as the tooltip texts shown by _tchartPies_MouseMove.
            _TCPieAnzahlGefallen.Title = Program.LangRes.getText("_TCPieAnzahlGefallen", "frmPersonGefallen");
            _TCPieWertGefallen.Title = Program.LangRes.getText("_TCPieWertGefallen", "frmPersonGefallen");
        }
        #endregion
        #endregion
        #endregion private
        
        #region public
        #region Felder
        #region static
        #endregion
        #region konstant
        #endregion
        #region veraenderbar
        /// <summary>
        /// Setting Text also sets TabText, so the dock tab caption follows the window title.
        /// </summary>
        public override String Text {
            get {
                return base.Text;
            }
            set {
                base.TabText = value;
                base.Text = value;
            }
        }
        
        /// <summary>
        /// Declared on this class without override, so it is used where the reference is typed as
        /// frmPersonGefallen; its setter writes both TabText and Text.
        /// </summary>
        public String TabText {
            get {
                return base.TabText;
            }
            set {
                base.TabText = value;
                base.Text = value;
            }
        }
        #endregion
        #endregion

        #region Methoden
        #region static
        #endregion
        
        #region konstant
        #endregion
        
        #region veraenderbar
        #region GET/SET
        #endregion
        
        #region Konstruktoren/Destruktoren
        /// <summary>
        /// Order matters: the charts exist before loadData because loadData's finally calls
        /// setChartValues, which writes into _TCBar and both pies, and before LangChanged, which
        /// labels them.
        /// </summary>
        public frmPersonGefallen() : base( new Size(600, 470) ) {
            this.InitializeComponent();

            // Columns 4 and 5 are the two 25% columns; row 11 is the last row, beside txtInfo,
            // which spans columns 1 and 2.
            this._tchartBars = createChart(4, 11);
            // The left axis is fixed to 0..40 with no offsets, so bars of different persons are
            // drawn on the same scale and are not rescaled to their own values.
            this._tchartBars.Axes.Left.Automatic = false;
            this._tchartBars.Axes.Left.AutomaticMaximum = false;
            this._tchartBars.Axes.Left.AutomaticMinimum = false;
            this._tchartBars.Axes.Left.Maximum = 40;
            this._tchartBars.Axes.Left.MaximumOffset = 0;
            this._tchartBars.Axes.Left.Minimum = 0;
            this._tchartBars.Axes.Left.MinimumOffset = 0;
            this._TCBar = createBar(this._tchartBars, new global::Steema.TeeChart.PaintChartEventHandler(this.TCBar_BeforeDrawValues));

            this._tchartPies = createChart(5, 11);
            this._tchartPies.Header.Font.Name = "Times New Roman";
            this._tchartPies.Header.Font.Size = 11;
            this._tchartPies.Header.Font.Bold = true;
            // Creation order sets series order: the count pie uses the unmoved rectangle, the
            // value pie the moved one.
            this._TCPieAnzahlGefallen = createPie(this._tchartPies, new global::Steema.TeeChart.PaintChartEventHandler(this.TCPieAnzahlGefallen_BeforeDrawValues));
            this._TCPieWertGefallen = createPie(this._tchartPies, new global::Steema.TeeChart.PaintChartEventHandler(this.TCPieWertGefallen_BeforeDrawValues));
            // Wired here and not in the designer, because the chart is created in code.
            this._tchartPies.MouseMove += new MouseEventHandler(_tchartPies_MouseMove);

            this.miNeu.Image = ToolbarImage.getImage(ToolbarImage.Gefallen.Neu);
            this.miBearbeiten.Image = ToolbarImage.getImage(ToolbarImage.Gefallen.Bearbeiten);

            this.rbBewertung.Image = ToolbarImage.getImage(ToolbarImage.Sortieren.Bewertung);
            this.rbDatum.Image = ToolbarImage.getImage(ToolbarImage.Sortieren.Datum);
            this.rbRichtung.Image = ToolbarImage.getImage(ToolbarImage.Sortieren.Richtung);
            this.rbTitel.Image = ToolbarImage.getImage(ToolbarImage.Sortieren.Titel);

            // Must be a GefallenItemSorter: lstGefallen_SortierungChanged casts to that type and
            // does nothing for any other comparer.
            this.lstGefallen.Comparer = new GefallenItemSorter();   // Vergleichsmethode setzen um die Gefallen sortieren zu koennen
            // With false the Gefallen list is not read in this call.
            this.loadData(0, false); //das Formular wird auf die Daten der aktuellen Person initialisiert
            
            // Runs the handler directly so all texts are set without waiting for a language
            // change.
            this.LangChanged(null, null, Program.Sprache); // Benennungen setzen
            this.lch = new VeldaNia.ML.Languages.LangChangeHandler(this.LangChanged);
            // Registered globally; frm_FormClosed removes it again with the kept lch.
            VeldaNia.ML.Languages.MLLanguages.addLangChangeListener(this.lch);
            
            this.cboAnrede.Items.AddRange(Program.Anreden);             // Anreden in das Listenfeld laden
            
            //zuweisen der Events       
            _aktuellePersonChangedHandler = new PeanutsEvents.aktuellePersonChangedHandler(aktuellePersonChangedHandler);                
            // These delegates must exist before PEvents is set, since the setter subscribes them;
            // deserialize, which sets PEvents, can only be called after construction.
            _PersonDataChangedHandler = new PeanutsEvents.PersonDataChangedHandler(PersonDataChangedHandler);
            _GefallenDataChangedHandler = new PeanutsEvents.GefallenDataChangedHandler(GefallenDataChangedHandler);
        }
        #endregion
        
        #region veraenderbar
        
        #region externe
        /// <summary>
        /// Only the setter is overridden; each non-null assignment adds the three handlers again,
        /// and frm_FormClosed removes one subscription of each from the PEvents current at that
        /// time.
        /// </summary>
        internal override PeanutsEvents PEvents {
            set {
                base.PEvents = value;
                if (PEvents != null) {
                    PEvents.aktuellePersonChangedEvent += _aktuellePersonChangedHandler; // dieser Event passiert, wenn sich durch das Laden einer Datei die aktuell dargestellten Personendaten aendern
                    PEvents.PersonDataChangedEvent += _PersonDataChangedHandler;                
                    PEvents.GefallenDataChangedEvent += _GefallenDataChangedHandler;
                }
            }
        }
        #endregion
        #region Handler
        /// <summary>
        /// Reacts to a change of the current person made by another sender.
        /// </summary>
        private void aktuellePersonChangedHandler(Object Src, int PersonenID) {
            if (_PersonenID != PersonenID && !this.Equals(Src)){ // nur wenn eine andere Person angezeigt wird und nicht mein Aufrufer dieser Handler war
                // Saving must come before loading, because loadData overwrites the fields and Tags
                // that saveData compares to detect edits.
                this.saveData();
                this.loadData(PersonenID, true); //die geaenderten Daten werden geladen und angezeigt
            } else {
                // For the same person, or an event sent by this form, listeners are only sent the
                // current selection again, with 0 when nothing is selected.
                this.lstGefallen_SelectedIndexChanged(this, EventArgs.Empty); // wenn eine Gefallen-Objekt ausgewaehlt wurde, das jetzt nicht mehr gezeigt wird
            }
        }

        /// <summary>
        /// Reloads only when the changed person is the shown one; the list is reread only when
        /// isGefallenDataChanged is true, so open edits in the text boxes are overwritten by the
        /// reload.
        /// </summary>
        private void PersonDataChangedHandler(Object Src, int PersonenID, bool isGefallenDataChanged) {
            // saveData raises this event with this form as source, so the form does not reload
            // after its own save.
            if (_PersonenID == PersonenID && !this.Equals(Src)) { // nur wenn die aktuell dargestellte Person veraendert wird und nicht mein Aufrufer dieser Handler war
                this.loadData(PersonenID, isGefallenDataChanged);
            }
        }

        /// <summary>
        /// sort() re-sorts the whole list with the comparer even though it was already sorted
        /// (Sorted stays off: Mono's ListBox re-sorts by text after every swap). If GefallenID is
        /// not in the list, the selection is left unchanged.
        /// </summary>
        private void GefallenDataChangedHandler(Object Src, int GefallenID) {
            if (!this.Equals(Src)) { // nur wenn nicht mein Aufrufer dieser Handler war
                this.lstGefallen.SuspendLayout();
                this.lstGefallen.sort();    // so wird nach dem aendern eines Titels auch die Sortierung resortiert
                // Repaints the owner-drawn items, since an edited title can change an item's text
                // without moving it.
                this.lstGefallen.Invalidate(true);
                this.lstGefallen.ResumeLayout();
                
                // und jetzt wieder das gewaehlte Gefallen signalisieren, da es durch die Sortierung jetzt woanders stehen koennte
                foreach (GefallenItem item in this.lstGefallen.Items) {
                    // The first item with the matching ID is selected; when this changes the
                    // index, SelectedIndexChanged reports the Gefallen to the other listeners
                    // again.
                    if (item.GefallenID == GefallenID) {
                        this.lstGefallen.SelectedItem = item;
                        break;
                    }
                }
            }
        }
        #endregion
        
        #region intern
        
        #region Methoden
        /// <summary>
        /// Loads person PersonenID into the controls and, with isGefallenDataChanged true, also
        /// rebuilds the Gefallen list; an unknown ID blanks and disables the form.
        /// </summary>
        private void loadData(Int32 PersonenID, bool isGefallenDataChanged) {   // wenn true werden alle Gefallen im Listfeld lstGefallen neu berechnet
            OleDbDataReader reader = null;
            try {
                reader = Program.Datenbank.getReaderPerson(PersonenID);     // konkrete Person waehlen
                // _PersonenID is set only when a row was read, so the empty branch below is the
                // only place that resets it.
                if (reader.HasRows && reader.Read()) {  // Person in Datenfelder uebernehmen
                    this._PersonenID = PersonenID;
                    
                    // es muss geprueft werden, ob die Anrede in der DB auch in der Sprachdatei existiert
                    // (d.h. nicht im alten Lokd-System gelöscht wurde, ohne die DB zu migrieren)
                    try {
                        // The Anrede number in column 1 is formatted with two digits (3 becomes
                        // "03"), translated under "Programm.Anreden" and matched exactly against
                        // the combo entries; no match gives -1, and an exception in the lookup
                        // also leads to -1.
                        this.cboAnrede.SelectedIndex = this.cboAnrede.FindStringExact(Program.LangRes.getText(reader.GetInt32(1).ToString("00"), "Programm.Anreden"));
                    } catch (Exception) {
                        this.cboAnrede.SelectedIndex = -1;
                    }
                    // Stored as an int because saveData casts this Tag back with (int) to detect a
                    // changed selection.
                    this.cboAnrede.Tag = this.cboAnrede.SelectedIndex;
                    
                    this.txtVorname.Text = reader.GetString(2);
                    // Every field's Tag holds its loaded text; saveData treats any difference
                    // between Text and Tag as a change.
                    this.txtVorname.Tag = this.txtVorname.Text;             // als Tag wird der aktuelle Zustand gespeichert, damit auf Aenderungen geprueft werden kann.
                    this.txtName.Text = reader.GetString(3);
                    this.txtName.Tag = this.txtName.Text;
                    this.txtStrasse.Text = reader.GetString(4);
                    this.txtStrasse.Tag = this.txtStrasse.Text;
                    this.txtPLZ.Text = reader.GetString(5);
                    this.txtPLZ.Tag = this.txtPLZ.Text;
                    this.txtOrt.Text = reader.GetString(6);
                    this.txtOrt.Tag = this.txtOrt.Text;
                    this.txtMail.Text = reader.GetString(7);
                    this.txtMail.Tag = this.txtMail.Text;
                    this.txtTelefon.Text = reader.GetString(8);
                    this.txtTelefon.Tag = this.txtTelefon.Text;
                    this.txtMobil.Text = reader.GetString(9);
                    this.txtMobil.Tag = this.txtMobil.Text;
                    // Only column 10 is checked for DBNull; a DBNull in another text column makes
                    // GetString throw, and the outer catch then ends loading with _PersonenID
                    // already set to the new ID.
                    this.txtInfo.Text = reader.IsDBNull(10) ? "" : reader.GetString(10);
                    this.txtInfo.Tag = this.txtInfo.Text;
                    
                    // Columns 11 and 12 are not read here; column 13 is read as a byte.
                    this._Bewertung = reader.GetByte(13);
                    
                    // Closed before the variable is reused for the second query; the finally block
                    // closes whichever reader is current.
                    reader.Close();
                    if (isGefallenDataChanged) {    // neu einlesen, weil sich die Daten geaendert haben
                        this.lstGefallen.Items.Clear();
                        reader = Program.Datenbank.getReaderGefallenFromPersonenID(PersonenID);
                        if (reader.HasRows) {
                            // Items hold only the GefallenID; GefallenItem provides text, date,
                            // icon and direction for drawing and sorting.
                            while (reader.Read())
                                this.lstGefallen.Items.Add(new GefallenItem(reader.GetInt32(0)));
                            // erstes Gefallen selektieren
                            this.lstGefallen.SelectedIndex = 0;
                        } else {
                            // With no Gefallen the index stays -1, so the handler is called
                            // directly and listeners receive GefallenID 0.
                            lstGefallen_SelectedIndexChanged(this.lstGefallen, new EventArgs());
                        }
                    }
                    this.Enabled = true;
                } else { // setzt alle Beschriftungen im Fenster auf blank
                    // Blank branch: only controls of exact type TextBox placed directly in
                    // tlpLayout are cleared, and their Tags are left as they were.
                    this._PersonenID = 0;
                    this.cboAnrede.SelectedIndex = -1;
                    foreach (Control item in this.tlpLayout.Controls) {
                        if (item.GetType().Equals(typeof(TextBox)))
                            item.Text = "";
                    }
                    this.lstGefallen.Items.Clear();     // kein Gefallen
                    this.Enabled = false;
                }
            } catch (Exception) {
            } finally {
                // Runs on success, on the empty branch and after a swallowed exception, so the
                // reader is closed and the charts are refreshed in every case.
                if (reader != null) reader.Close();

                // setChartValues reads _PersonenID, so the charts show whichever person this call
                // left in it, or no statistics for 0.
                setChartValues();   // Charts anzeigen
            }
        }

        #region Charts
        /// <summary>
        /// Hit-test areas for the pie tooltips, set by the BeforeDrawValues handlers; the zero
        /// rectangle contains no point.
        /// </summary>
        Rectangle rectAnzahl = new Rectangle(0, 0, 0, 0);
        Rectangle rectWert = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Fills the bar and pie series from the person's statistics; bar values default to 0 and
        /// pie values to -1, which the finally block treats as missing and draws as a transparent
        /// zero slice.
        /// </summary>
        private void setChartValues() {
            OleDbDataReader reader = null;
            double GefaelltMirAnteil = 0;
            double MagIchAnteil = 0;
            double AnzahlGefaelltMirAnteil = -1;
            double AnzahlMagIchAnteil = -1;
            double WertGefaelltMirAnteil = -1;
            double WertMagIchAnteil = -1;
            try {               
                // Farbe des Pie-Headers auf grau stellen
                this._tchartPies.Header.Font.Color = System.Drawing.Color.Gray;
                //-----------------------------------------
                // Statistik zur Person
                //-----------------------------------------
                if (this._PersonenID > 0) {
                    // Summer berechnen
                    reader = Program.Datenbank.getReaderPersonenBewertungFromPersonenID(this._PersonenID, null);
                    // HasRows is checked but the result of Read is not; only the first row is
                    // used.
                    if (reader.HasRows) {
                        reader.Read();
                        // Columns 8 and 7 feed the two bars, 5 and 3 the count pie, 10 and 9 the
                        // value pie; the header turns black only once all six were read.
                        GefaelltMirAnteil = reader.GetDouble(8);
                        MagIchAnteil = reader.GetDouble(7);
                        // Integer counts are stored in doubles so all six values go through the
                        // same slice-setting code below.
                        AnzahlGefaelltMirAnteil = reader.GetInt32(5);
                        AnzahlMagIchAnteil = reader.GetInt32(3);
                        WertGefaelltMirAnteil = reader.GetDouble(10);
                        WertMagIchAnteil = reader.GetDouble(9);

                        // Farbe des Pie-Headers auf schwarz stellen
                        this._tchartPies.Header.Font.Color = System.Drawing.Color.Black;                        
                    }
                }
            } catch (Exception) {
                // Farbe des Pie-Headers auf grau stellen
                this._tchartPies.Header.Font.Color = System.Drawing.Color.Gray;
            } finally {
                // Charts are set in finally so defaults are applied even after a failed query;
                // values read before a failure are kept.
                if (reader != null) reader.Close();

                //-----------------------------------------
                // Charts setzen
                //-----------------------------------------
                this._TCBar[0].Color = GefaelltMirAnteil == 0 ? Color.Transparent : Color.Yellow;
                this._TCBar.YValues[0] = GefaelltMirAnteil;

                this._TCBar[1].Color = MagIchAnteil == 0 ? Color.Transparent : Color.YellowGreen;
                this._TCBar.YValues[1] = MagIchAnteil;
                
                // Any negative count, not only the -1 default, is shown as a transparent slice of
                // 0; example: counts 4 and 0 give a red slice of 4 and a green slice of 0, so the
                // whole half pie is red.
                if (AnzahlGefaelltMirAnteil < 0) {
                    this._TCPieAnzahlGefallen[0].Color = Color.Transparent;
                    this._TCPieAnzahlGefallen.PieValues[0] = 0;
                } else {
                    this._TCPieAnzahlGefallen[0].Color = Color.Red;
                    this._TCPieAnzahlGefallen.PieValues[0] = AnzahlGefaelltMirAnteil;
                }
                if (AnzahlMagIchAnteil < 0) {
                    this._TCPieAnzahlGefallen[1].Color = Color.Transparent;
                    this._TCPieAnzahlGefallen.PieValues[1] = 0;
                } else {
                    this._TCPieAnzahlGefallen[1].Color = Color.Green;
                    this._TCPieAnzahlGefallen.PieValues[1] = AnzahlMagIchAnteil;
                }
                if (WertGefaelltMirAnteil < 0) {
                    this._TCPieWertGefallen[0].Color = Color.Transparent;
                    this._TCPieWertGefallen.PieValues[0] = 0;
                } else {
                    this._TCPieWertGefallen[0].Color = Color.Red;
                    this._TCPieWertGefallen.PieValues[0] = WertGefaelltMirAnteil;
                }
                if (WertMagIchAnteil < 0) {
                    this._TCPieWertGefallen[1].Color = Color.Transparent;
                    this._TCPieWertGefallen.PieValues[1] = 0;
                } else {
                    this._TCPieWertGefallen[1].Color = Color.Green;
                    this._TCPieWertGefallen.PieValues[1] = WertMagIchAnteil;
                }
            }
        }
        #endregion Charts

        /// <summary>
        /// Writes the person back only if the combo index or any TextBox in tlpLayout differs from
        /// its Tag; with _PersonenID 0 it does nothing.
        /// </summary>
        private void saveData() {   // Geaenderte Daten werden abgespeichert
            bool hasChanged = false;
            if (this._PersonenID != 0) { // nur wenn es eine Person zu speichern gibt
                // The || short-circuits, so once a change is found the remaining comparisons are
                // skipped.
                hasChanged = hasChanged || this.cboAnrede.SelectedIndex != (int)this.cboAnrede.Tag;
                foreach (Control box in this.tlpLayout.Controls) {
                    if (box.GetType().Equals(typeof(TextBox)))
                        hasChanged = hasChanged || !box.Text.Equals(box.Tag);  // vergleiche mit dem Tag, damit der urspruengliche Wert bekannt ist
                }
                if (hasChanged) {
                    Anrede selectedAnrede = this.cboAnrede.SelectedItem as Anrede;
                    // Without a selected Anrede, an Anrede with ID 0 is written.
                    if (selectedAnrede == null)
                        selectedAnrede = new Anrede(0);
                    Program.Datenbank.updatePerson(_PersonenID, selectedAnrede.ID, txtVorname.Text, txtName.Text, txtStrasse.Text, txtPLZ.Text, txtOrt.Text, txtMail.Text, txtTelefon.Text, txtMobil.Text, txtInfo.Text, _Bewertung, null);
                    // Sent with this form as source and false, so other views reload the person
                    // but not the Gefallen list, and this form's own handler ignores it.
                    this.PEvents.firePersonDataChanged(this, this._PersonenID, false);
                }
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// Pending edits are written when the form closes.
        /// </summary>
        private void frmPersonGefallen_FormClosing(object sender, FormClosingEventArgs e) {
            saveData(); // beim schliessen wird auf Aenderungen geprueft
        }

        /// <summary>
        /// Removes the language listener and the three event subscriptions, then tells listeners
        /// that no Gefallen is selected any more.
        /// </summary>
        private void frm_FormClosed(object sender, FormClosedEventArgs e) {   // Events raeumen
            VeldaNia.ML.Languages.MLLanguages.removeLangChangeListener(lch);
            this.PEvents.aktuellePersonChangedEvent -= _aktuellePersonChangedHandler;            
            this.PEvents.PersonDataChangedEvent -= _PersonDataChangedHandler;
            this.PEvents.GefallenDataChangedEvent -= _GefallenDataChangedHandler;
            this.PEvents.fireSelectedGefallenChanged(this, 0);  // selektiertes Gefallen loeschen, da wir nicht mehr das zeigen, was wir sollen
        }
        #endregion

        #region sortableListbox lstGefallen
        #region Events
        /// <summary>
        /// Draws icon, date and title on one line: the icon at the bounds moved by 1,1, the date 18
        /// pixels further right in a smaller italic font, and the title after the date's measured
        /// width plus 3.
        /// </summary>
        private void lstGefallen_DrawItem(object sender, DrawItemEventArgs e) {
            GefallenItem item = null;
            // An invalid e.Index throws in the indexer; the exception is caught and nothing is
            // drawn.
            try { item = lstGefallen.Items[e.Index] as GefallenItem;} catch (Exception) {}
            ListBox lb = sender as ListBox;
            if (item != null && lb != null) {
                Rectangle rect = e.Bounds;
                rect.Offset(1, 1);

                e.DrawBackground();
                Brush b = new SolidBrush(lb.ForeColor);
                // For a selected item the focus rectangle is drawn and the text brush is replaced
                // by HighlightText; the replaced brush is disposed first.
                if ((e.State & DrawItemState.Selected) != 0) {
                    e.DrawFocusRectangle();
                    b.Dispose();
                    b = new SolidBrush(SystemColors.HighlightText);
                }
                
                // Zeichne das Icon
                e.Graphics.DrawIconUnstretched(item.Icon, rect);
                
                // Example for the 11.25 pt list font: the cast applies before the division, so
                // (int)11.25/4 = 11/4 = 2 pixels.
                int deltaY = (int)lb.Font.SizeInPoints/4;   // damit das Datum etwas hoeher steht

                rect.Offset(18, deltaY);

                // Zeichne das Datum in kleinerer Schrift
                Font smallFont = new Font(lb.Font.Name, lb.Font.SizeInPoints*3/4, FontStyle.Italic);
                // Brushes.Green and Brushes.OrangeRed are shared system brushes, so only the
                // created brush and font are disposed below.
                Brush smallBrush = Brushes.Green;
                if (item.angenommen)
                    smallBrush = Brushes.OrangeRed;
                e.Graphics.DrawString(item.Datum.ToShortDateString(), smallFont, smallBrush, rect);
                
                // The date is measured with the same small font (11.25*3/4 = 8.4375 pt for the
                // list font) so the title starts right after it.
                int width = (int)e.Graphics.MeasureString(item.Datum.ToShortDateString(), smallFont).Width;
                rect.Offset(width+3, -deltaY); 

                // Zeichne den Text
                e.Graphics.DrawString(item.Text, lb.Font, b, rect);
                smallFont.Dispose();
                b.Dispose();
            }
        }

        /// <summary>
        /// Maps the checked sort button to its GefallenItemProperty number; -1 when none is
        /// checked; the four buttons share panSort, so at most one is checked.
        /// </summary>
        private int lstGefallen_Sortierung {
            get {
                int sortierung = -1;
                if (rbBewertung.Checked) sortierung = (int)GefallenItem.GefallenItemProperty.Bewertung;
                else if (rbDatum.Checked) sortierung = (int)GefallenItem.GefallenItemProperty.Datum;
                else if (rbRichtung.Checked) sortierung = (int)GefallenItem.GefallenItemProperty.Richtung;
                else if (rbTitel.Checked) sortierung = (int)GefallenItem.GefallenItemProperty.Titel;
                return sortierung;
            }
        }

        /// <summary>
        /// CheckedChanged fires for the button losing and the one gaining the check, so one click
        /// runs this twice; both runs read the current state from lstGefallen_Sortierung.
        /// </summary>
        private void lstGefallen_SortierungChanged(object sender, EventArgs e) {
            // Comparer holen
            GefallenItemSorter comparer = this.lstGefallen.Comparer as GefallenItemSorter;
            if (comparer != null) {
                // neue Sortierung setzen
                comparer.Sortierung = lstGefallen_Sortierung;
                
                // Sortierung aktivieren / deaktivieren
                // Only a valid order re-sorts, and choosing a new order always does.
                if (comparer.Sortierung > -1) {
                    this.lstGefallen.sort();
                }
                
                // Ohne Sortierung selektieren; sonst bleibt ggf. die Selektierung erhalten, aber der Datensatz steht woanders
                if (this.lstGefallen.Items.Count > 0)
                    this.lstGefallen.SelectedIndex = 0;
            }
        }
        
        /// <summary>
        /// Rebuilds the list tooltip on every mouse move for the item under the pointer;
        /// IndexFromPoint gives -1 outside the items.
        /// </summary>
        private void lstGefallen_MouseMove(object sender, MouseEventArgs e) {
            // ToolTipp fuer Gefallen-Eintrag setzen
            int index = lstGefallen.IndexFromPoint(e.Location);
            if (index > -1) {   // den Eintrag unter dem Mauszeiger finden                
                GefallenItem item = null;
                try { item = lstGefallen.Items[index] as GefallenItem;} catch (Exception) {}
                if (item != null) { // und eine schoene ToolTipp-Meldung zusammenbauen
                    // Tooltip text: the short date, a line break, then the direction text from the
                    // frmGefallen resources, Options[1] when the item is angenommen and Options[0]
                    // otherwise.
                    StringBuilder tooltipp = new StringBuilder(item.Datum.ToShortDateString() + "\n");
                    if (item.angenommen) {
                        tooltipp.Append(Program.LangRes.getText("aogRichtung.Options[1]", "frmGefallen"));
                    } else {
                        tooltipp.Append(Program.LangRes.getText("aogRichtung.Options[0]", "frmGefallen"));
                    }
                    this.ttippGefallen.SetToolTip(this.lstGefallen, tooltipp.ToString());
                    this.ttippGefallen.ToolTipTitle = item.Text;
                } else {    // Tooltipp aufraeumen
                    // Clearing title and text hides the tooltip when the pointer is not over a
                    // readable item.
                    this.ttippGefallen.ToolTipTitle = "";
                    this.ttippGefallen.SetToolTip(this.lstGefallen, "");
                }
            } else {
                this.ttippGefallen.ToolTipTitle = "";
                this.ttippGefallen.SetToolTip(this.lstGefallen, "");
            }
        }
        
        /// <summary>
        /// Opens the edit dialog for the double-clicked item; the dialog saves only on OK and is
        /// closed in either case.
        /// </summary>
        private void lstGefallen_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (Program.Lizenz.isWorking) {
                int index = lstGefallen.IndexFromPoint(e.Location);
                if (index > -1) {   // den Eintrag unter dem Mauszeiger finden
                    GefallenItem item = lstGefallen.Items[index] as GefallenItem;
                    if (item != null) { // und eine neues Dialog aufmachen und die Daten eintragen lassen
                        frmGefallen fGefallen = new frmGefallen(this._PersonenID, item);
                        fGefallen.PEvents = this.PEvents;
                        if(fGefallen.ShowDialog(this) == DialogResult.OK) {
                            fGefallen.save(false);
                        }               
                        fGefallen.Close();
                    }
                }
            } else {
                Version version = typeof(Program).Assembly.GetName().Version;
                frmKaufen fDemoKlein = new frmKaufen(version.Major + "." + version.Minor + "." + version.Build);
                fDemoKlein.ShowDialog(this);
            }
        }

        /// <summary>
        /// Sends the selected GefallenID to the other views, or 0 when nothing is selected.
        /// </summary>
        private void lstGefallen_SelectedIndexChanged(object sender, EventArgs e) {
            GefallenItem item = null;
            if (lstGefallen.SelectedIndex > -1) {
                item = lstGefallen.SelectedItem as GefallenItem;
            } else {
                item = new GefallenItem(0); // damit auch ein Event gefired wird, wenn nichts ausgewaehlt ist
            }
            this.PEvents.fireSelectedGefallenChanged(this, item.GefallenID);
        }
        #endregion
        #endregion
        #region serialize/deserialize

        #region externe
        /// <summary>
        /// Data is not read; only the PEvents assignment matters, and it subscribes the form's
        /// handlers.
        /// </summary>
        internal override int deserialize(PeanutsEvents PEvents, string Data) { // Fenster wird von der Datei initialisiert
            this.PEvents = PEvents;
            return 3;
        }
        #endregion

        #region intern
        #region Events

        /// <summary>
        /// Enables the menu items for the current state and records the item under the cursor, -1
        /// when none, in the menu's Tag for miBearbeiten_Click.
        /// </summary>
        private void cmsGefallen_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            ContextMenuStrip cms = sender as ContextMenuStrip;
            if (cms == null || this._PersonenID == 0) {
                miNeu.Enabled = false;
                miBearbeiten.Enabled = false;
            } else {
                miNeu.Enabled = true;
                
                // Cursor.Position is in screen coordinates and is converted to the list's client
                // coordinates before IndexFromPoint.
                Point point = lstGefallen.PointToClient(Cursor.Position);
                int index = lstGefallen.IndexFromPoint(point);
                cms.Tag = index;    // Position des Menus
                if (index > -1) {
                    miBearbeiten.Enabled = true;
                    // Selecting the item under the cursor makes the selection match the item the
                    // menu will edit.
                    lstGefallen.SelectedIndex = index;   // neu selektieren, damit die Zuordnung zwischen Menu und selectedItem stimmt
                } else {
                    miBearbeiten.Enabled = false;
                }
            }
        }
                
        /// <summary>
        /// Opens the dialog for a new Gefallen of the current person; save(true) runs only on OK.
        /// </summary>
        private void miNeu_Click(object sender, EventArgs e) {
            if (Program.Lizenz.isWorking) {
                frmGefallen fGefallen = new frmGefallen(this._PersonenID);
                fGefallen.PEvents = this.PEvents;
                if (fGefallen.ShowDialog(this) == DialogResult.OK) {
                    fGefallen.save(true);
                    // Selects the first entry when the list has entries but no selection after
                    // saving.
                    if (lstGefallen.Items.Count > 0 && lstGefallen.SelectedIndex == -1)
                        lstGefallen.SelectedIndex = 0;  // wieder ein Gefallen selektieren
                }
                fGefallen.Close();
            } else {
                Version version = typeof(Program).Assembly.GetName().Version;
                frmKaufen fDemoKlein = new frmKaufen(version.Major + "." + version.Minor + "." + version.Build);
                fDemoKlein.ShowDialog(this);
            }
        }

        private void miBearbeiten_Click(object sender, EventArgs e) {
            if (Program.Lizenz.isWorking) {
                int index = -1;
                // Uses the index stored when the menu opened; a null or non-int Tag makes the cast
                // throw and gives -1, so nothing is edited.
                try { index = (int)cmsGefallen.Tag; } catch (Exception) { index = -1; }
                if (index > -1) {
                    // The stored index is used directly, so it refers to the item that was under
                    // the cursor when the menu opened.
                    GefallenItem item = lstGefallen.Items[index] as GefallenItem;
                    if (item != null) { // und eine neues Dialog aufmachen und die Daten eintragen lassen
                        frmGefallen fGefallen = new frmGefallen(this._PersonenID, item);
                        fGefallen.PEvents = this.PEvents;
                        if(fGefallen.ShowDialog(this) == DialogResult.OK) {
                            fGefallen.save(false);
                        }               
                        fGefallen.Close();
                    }
                }
            } else {
                Version version = typeof(Program).Assembly.GetName().Version;
                frmKaufen fDemoKlein = new frmKaufen(version.Major + "." + version.Minor + "." + version.Build);
                fDemoKlein.ShowDialog(this);
            }
        }
        #endregion
        #endregion
        #endregion
        #endregion





        #endregion
        #endregion
        #endregion
        #endregion
    }
}

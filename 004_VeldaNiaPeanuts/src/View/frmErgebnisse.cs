/*
 * Shows a dockable results panel: an owner-drawn, sortable list of person rows, each with a name
 * and three numeric columns, a hand-painted header strip above the list, and three 0–100 sliders
 * that re-sort the list and are exposed as weights. Row drawing and header painting share two
 * measured values, the number-column width and the row width. When a row paint finds either value
 * changed, it repaints the header so the two stay aligned. The panel listens for language changes
 * and for person changes raised by other views, and raises current-person and selected-entry
 * events when the selection moves. Slider positions go into the docking persist string and are
 * read back by deserialize, which also assigns PEvents, used by the selection and closing
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using static VeldaNia.ML.Languages;
using VeldaNia.Peanuts.sortableListboxes;

namespace VeldaNia.Peanuts.View
{
    /// <summary>
    /// Docked view whose rows are ErgebnissItem objects; the three numeric columns sit
    /// right-aligned at the right edge of each row and the name takes the rest.
    /// </summary>
    internal class frmErgebnisse : if_PeanutsView
    {
        private IContainer components;
        private sortableListbox lstErgebnisse;
        private TableLayoutPanel tlpErgebnisse;
        private Label lblTitel;
        private Label lblKompetenz;
        private Label lblVerlaesslichkeit;
        private Label lblGefallendefizit;
        private Label lblMin1;
        private Label lblMin2;
        private Label lblMax1;
        private Label lblMax2;
        private Dotnetrix.Controls.TrackBar trackKompetenz;
        private Dotnetrix.Controls.TrackBar trackVerlaesslichkeit;
        private Dotnetrix.Controls.TrackBar trackGefallendefizit;
        private ToolTip ttErgebnisse;
        private Panel panLSTTitel;
        //Vorsicht der Event-Handler muss ein Attribut der Klasse sein, da er beim Schließen wieder gelöscht wird.
        private LangChangeHandler lch;
        //Vorsicht der Event-Handler muss (mind.) ein Attribut der Klasse sein, da er beim Schließen wieder gelöscht wird.
        private PeanutsEvents.PersonDataChangedHandler _PersonDataChangedHandler;
        /// <summary>
        /// Width of a list row as last drawn, used by the header to line up its columns; 0 means
        /// not yet known, and the header then falls back to its own width minus 4.
        /// </summary>
        private Int32 _TitelWidth = 0;
        /// <summary>
        /// Width of one numeric column, measured as the width of "0000.0" in the list font; 0 until
        /// a row or header paint measures it.
        /// </summary>
        private float _sizeSpalte = 0;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmErgebnisse));
            this.lstErgebnisse = new VeldaNia.Peanuts.sortableListboxes.sortableListbox();
            this.tlpErgebnisse = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitel = new System.Windows.Forms.Label();
            this.lblGefallendefizit = new System.Windows.Forms.Label();
            this.lblKompetenz = new System.Windows.Forms.Label();
            this.lblVerlaesslichkeit = new System.Windows.Forms.Label();
            this.lblMin1 = new System.Windows.Forms.Label();
            this.lblMin2 = new System.Windows.Forms.Label();
            this.lblMax1 = new System.Windows.Forms.Label();
            this.lblMax2 = new System.Windows.Forms.Label();
            this.trackKompetenz = new Dotnetrix.Controls.TrackBar();
            this.trackVerlaesslichkeit = new Dotnetrix.Controls.TrackBar();
            this.trackGefallendefizit = new Dotnetrix.Controls.TrackBar();
            this.panLSTTitel = new System.Windows.Forms.Panel();
            this.ttErgebnisse = new System.Windows.Forms.ToolTip(this.components);
            this.tlpErgebnisse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackKompetenz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVerlaesslichkeit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackGefallendefizit)).BeginInit();
            this.SuspendLayout();
            // 
            // lstErgebnisse
            // 
            this.tlpErgebnisse.SetColumnSpan(this.lstErgebnisse, 3);
            this.lstErgebnisse.Comparer = null;
            this.lstErgebnisse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstErgebnisse.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstErgebnisse.FormattingEnabled = true;
            this.lstErgebnisse.HorizontalScrollbar = true;
            this.lstErgebnisse.IntegralHeight = false;
            this.lstErgebnisse.ItemHeight = 17;
            this.lstErgebnisse.Location = new System.Drawing.Point(3, 172);
            this.lstErgebnisse.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lstErgebnisse.Name = "lstErgebnisse";
            this.lstErgebnisse.PreviewWhileSorting = true;
            this.lstErgebnisse.Size = new System.Drawing.Size(236, 118);
            this.lstErgebnisse.TabIndex = 0;
            this.lstErgebnisse.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstErgebnisse_DrawItem);
            this.lstErgebnisse.DoubleClick += new System.EventHandler(this.lstErgebnisse_DoubleClick);
            this.lstErgebnisse.SelectedIndexChanged += new System.EventHandler(this.lstErgebnisse_SelectedIndexChanged);
            this.lstErgebnisse.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstErgebnisse_MouseMove);
            // 
            // tlpErgebnisse
            // 
            this.tlpErgebnisse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlpErgebnisse.BackgroundImage")));
            this.tlpErgebnisse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tlpErgebnisse.ColumnCount = 3;
            this.tlpErgebnisse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpErgebnisse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpErgebnisse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpErgebnisse.Controls.Add(this.lstErgebnisse, 0, 7);
            this.tlpErgebnisse.Controls.Add(this.lblTitel, 0, 0);
            this.tlpErgebnisse.Controls.Add(this.lblGefallendefizit, 0, 5);
            this.tlpErgebnisse.Controls.Add(this.lblKompetenz, 0, 1);
            this.tlpErgebnisse.Controls.Add(this.lblVerlaesslichkeit, 0, 3);
            this.tlpErgebnisse.Controls.Add(this.lblMin1, 1, 2);
            this.tlpErgebnisse.Controls.Add(this.lblMin2, 1, 4);
            this.tlpErgebnisse.Controls.Add(this.lblMax1, 2, 2);
            this.tlpErgebnisse.Controls.Add(this.lblMax2, 2, 4);
            this.tlpErgebnisse.Controls.Add(this.trackKompetenz, 1, 1);
            this.tlpErgebnisse.Controls.Add(this.trackVerlaesslichkeit, 1, 3);
            this.tlpErgebnisse.Controls.Add(this.trackGefallendefizit, 1, 5);
            this.tlpErgebnisse.Controls.Add(this.panLSTTitel, 0, 6);
            this.tlpErgebnisse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpErgebnisse.Location = new System.Drawing.Point(0, 0);
            this.tlpErgebnisse.Margin = new System.Windows.Forms.Padding(0);
            this.tlpErgebnisse.Name = "tlpErgebnisse";
            this.tlpErgebnisse.RowCount = 8;
            this.tlpErgebnisse.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpErgebnisse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpErgebnisse.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpErgebnisse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpErgebnisse.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpErgebnisse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpErgebnisse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpErgebnisse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpErgebnisse.Size = new System.Drawing.Size(242, 293);
            this.tlpErgebnisse.TabIndex = 1;
            // 
            // lblTitel
            // 
            this.lblTitel.AutoSize = true;
            this.lblTitel.BackColor = System.Drawing.Color.Transparent;
            this.tlpErgebnisse.SetColumnSpan(this.lblTitel, 3);
            this.lblTitel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitel.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitel.Location = new System.Drawing.Point(3, 4);
            this.lblTitel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 6);
            this.lblTitel.Name = "lblTitel";
            this.lblTitel.Size = new System.Drawing.Size(236, 17);
            this.lblTitel.TabIndex = 1;
            this.lblTitel.Text = "lblTitel";
            this.lblTitel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGefallendefizit
            // 
            this.lblGefallendefizit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblGefallendefizit.AutoSize = true;
            this.lblGefallendefizit.BackColor = System.Drawing.Color.Transparent;
            this.lblGefallendefizit.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGefallendefizit.Location = new System.Drawing.Point(3, 124);
            this.lblGefallendefizit.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblGefallendefizit.Name = "lblGefallendefizit";
            this.lblGefallendefizit.Size = new System.Drawing.Size(101, 15);
            this.lblGefallendefizit.TabIndex = 4;
            this.lblGefallendefizit.Text = "lblGefallendefizit";
            // 
            // lblKompetenz
            // 
            this.lblKompetenz.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblKompetenz.AutoSize = true;
            this.lblKompetenz.BackColor = System.Drawing.Color.Transparent;
            this.lblKompetenz.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKompetenz.Location = new System.Drawing.Point(3, 34);
            this.lblKompetenz.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblKompetenz.Name = "lblKompetenz";
            this.lblKompetenz.Size = new System.Drawing.Size(81, 15);
            this.lblKompetenz.TabIndex = 2;
            this.lblKompetenz.Text = "lblKompetenz";
            // 
            // lblVerlaesslichkeit
            // 
            this.lblVerlaesslichkeit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVerlaesslichkeit.AutoSize = true;
            this.lblVerlaesslichkeit.BackColor = System.Drawing.Color.Transparent;
            this.lblVerlaesslichkeit.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVerlaesslichkeit.Location = new System.Drawing.Point(3, 79);
            this.lblVerlaesslichkeit.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblVerlaesslichkeit.Name = "lblVerlaesslichkeit";
            this.lblVerlaesslichkeit.Size = new System.Drawing.Size(107, 15);
            this.lblVerlaesslichkeit.TabIndex = 3;
            this.lblVerlaesslichkeit.Text = "lblVerlaesslichkeit";
            // 
            // lblMin1
            // 
            this.lblMin1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMin1.AutoSize = true;
            this.lblMin1.BackColor = System.Drawing.Color.Transparent;
            this.lblMin1.ForeColor = System.Drawing.Color.IndianRed;
            this.lblMin1.Location = new System.Drawing.Point(113, 57);
            this.lblMin1.Name = "lblMin1";
            this.lblMin1.Size = new System.Drawing.Size(46, 15);
            this.lblMin1.TabIndex = 5;
            this.lblMin1.Text = "lblMin1";
            this.lblMin1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMin2
            // 
            this.lblMin2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMin2.AutoSize = true;
            this.lblMin2.BackColor = System.Drawing.Color.Transparent;
            this.lblMin2.ForeColor = System.Drawing.Color.IndianRed;
            this.lblMin2.Location = new System.Drawing.Point(113, 102);
            this.lblMin2.Name = "lblMin2";
            this.lblMin2.Size = new System.Drawing.Size(46, 15);
            this.lblMin2.TabIndex = 6;
            this.lblMin2.Text = "lblMin2";
            this.lblMin2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMax1
            // 
            this.lblMax1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblMax1.AutoSize = true;
            this.lblMax1.BackColor = System.Drawing.Color.Transparent;
            this.lblMax1.ForeColor = System.Drawing.Color.IndianRed;
            this.lblMax1.Location = new System.Drawing.Point(192, 57);
            this.lblMax1.Name = "lblMax1";
            this.lblMax1.Size = new System.Drawing.Size(47, 15);
            this.lblMax1.TabIndex = 7;
            this.lblMax1.Text = "lblMax1";
            this.lblMax1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMax2
            // 
            this.lblMax2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblMax2.AutoSize = true;
            this.lblMax2.BackColor = System.Drawing.Color.Transparent;
            this.lblMax2.ForeColor = System.Drawing.Color.IndianRed;
            this.lblMax2.Location = new System.Drawing.Point(192, 102);
            this.lblMax2.Name = "lblMax2";
            this.lblMax2.Size = new System.Drawing.Size(47, 15);
            this.lblMax2.TabIndex = 8;
            this.lblMax2.Text = "lblMax2";
            this.lblMax2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // trackKompetenz
            // 
            this.trackKompetenz.BackColor = System.Drawing.Color.Transparent;
            this.tlpErgebnisse.SetColumnSpan(this.trackKompetenz, 2);
            this.trackKompetenz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackKompetenz.LargeChange = 10;
            this.trackKompetenz.Location = new System.Drawing.Point(110, 27);
            this.trackKompetenz.Margin = new System.Windows.Forms.Padding(0);
            this.trackKompetenz.Maximum = 100;
            this.trackKompetenz.Name = "trackKompetenz";
            this.trackKompetenz.Size = new System.Drawing.Size(132, 30);
            this.trackKompetenz.TabIndex = 9;
            this.trackKompetenz.TickFrequency = 10;
            this.trackKompetenz.ValueChanged += new System.EventHandler(this.track_ValueChanged);
            // 
            // trackVerlaesslichkeit
            // 
            this.trackVerlaesslichkeit.BackColor = System.Drawing.Color.Transparent;
            this.tlpErgebnisse.SetColumnSpan(this.trackVerlaesslichkeit, 2);
            this.trackVerlaesslichkeit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackVerlaesslichkeit.LargeChange = 10;
            this.trackVerlaesslichkeit.Location = new System.Drawing.Point(110, 72);
            this.trackVerlaesslichkeit.Margin = new System.Windows.Forms.Padding(0);
            this.trackVerlaesslichkeit.Maximum = 100;
            this.trackVerlaesslichkeit.Name = "trackVerlaesslichkeit";
            this.trackVerlaesslichkeit.Size = new System.Drawing.Size(132, 30);
            this.trackVerlaesslichkeit.TabIndex = 10;
            this.trackVerlaesslichkeit.TickFrequency = 10;
            this.trackVerlaesslichkeit.ValueChanged += new System.EventHandler(this.track_ValueChanged);
            // 
            // trackGefallendefizit
            // 
            this.trackGefallendefizit.BackColor = System.Drawing.Color.Transparent;
            this.tlpErgebnisse.SetColumnSpan(this.trackGefallendefizit, 2);
            this.trackGefallendefizit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackGefallendefizit.LargeChange = 10;
            this.trackGefallendefizit.Location = new System.Drawing.Point(110, 117);
            this.trackGefallendefizit.Margin = new System.Windows.Forms.Padding(0);
            this.trackGefallendefizit.Maximum = 100;
            this.trackGefallendefizit.Name = "trackGefallendefizit";
            this.trackGefallendefizit.Size = new System.Drawing.Size(132, 30);
            this.trackGefallendefizit.TabIndex = 11;
            this.trackGefallendefizit.TickFrequency = 10;
            this.trackGefallendefizit.ValueChanged += new System.EventHandler(this.track_ValueChanged);
            // 
            // panLSTTitel
            // 
            this.panLSTTitel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panLSTTitel.BackColor = System.Drawing.Color.Transparent;
            this.tlpErgebnisse.SetColumnSpan(this.panLSTTitel, 3);
            this.panLSTTitel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panLSTTitel.ForeColor = System.Drawing.Color.Black;
            this.panLSTTitel.Location = new System.Drawing.Point(3, 155);
            this.panLSTTitel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.panLSTTitel.Name = "panLSTTitel";
            this.panLSTTitel.Size = new System.Drawing.Size(236, 17);
            this.panLSTTitel.TabIndex = 12;
            this.panLSTTitel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panLSTTitel_MouseMove);
            this.panLSTTitel.Paint += new System.Windows.Forms.PaintEventHandler(this.panLSTTitel_Paint);
            this.panLSTTitel.SizeChanged += new System.EventHandler(this.panLSTTitel_SizeChanged);
            // 
            // frmErgebnisse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.AutoScrollMinSize = new System.Drawing.Size(200, 220);
            this.ClientSize = new System.Drawing.Size(242, 293);
            this.CloseButton = false;
            this.Controls.Add(this.tlpErgebnisse);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmErgebnisse";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "frmErgebnisse";
            this.Text = "frmErgebnisse";
            this.TransparencyKey = System.Drawing.Color.Cyan;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmErgebnisse_FormClosed);
            this.tlpErgebnisse.ResumeLayout(false);
            this.tlpErgebnisse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackKompetenz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVerlaesslichkeit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackGefallendefizit)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public frmErgebnisse()
            : base(new Size(250,320))
        {
            InitializeComponent();
            // Set after InitializeComponent, because that method assigns null to Comparer.
            lstErgebnisse.Comparer = new ComparableSorter();
            
            // Applies the current language once before subscribing, so labels are filled before
            // any language change arrives.
            LangChanged(null, null, Program.Sprache);
            this.lch = LangChanged;
            MLLanguages.addLangChangeListener(this.lch);

            //Vorsicht: an dieser Stelle muss Event-Handler als Attribut der Klasse initialisiert werden, 
            //da er beim Schließen wieder gelöscht wird.
            this._PersonDataChangedHandler = PersonDataChangedHandler;
        }

        #region BehandlungSprache
        private void LangChanged(VeldaNia.ML.Languages Src, string oldLang, string newLang)
        {
            // Stores the new language globally before the labels are retranslated from
            // Program.LangRes.
            Program.Sprache = newLang;
            autoBeschriftung.setBeschriftungen(this, Program.LangRes);

            // Header captions are read from the language resources at paint time, so the header
            // must be repainted to show the new language.
            panLSTTitel.Invalidate(true);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Keeps Text and TabText identical, so the docking tab and the window caption always match
        /// whichever one is set.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.TabText = value;
                base.Text = value;
            }
        }

        /// <summary>
        /// Hides the base TabText; setting either property updates both.
        /// </summary>
        public string TabText
        {
            get { return base.TabText; }
            set
            {
                base.TabText = value;
                base.Text = value;
            }
        }

        #endregion

        #region PeanutsEvents
        /// <summary>
        /// Subscribes the stored handler right after the new event source is assigned; with a null
        /// value nothing is subscribed.
        /// </summary>
        internal override PeanutsEvents PEvents
        {
            set
            {
                base.PEvents = value;
                if (this.PEvents != null)
                {
                    this.PEvents.PersonDataChangedEvent += _PersonDataChangedHandler;
                }
            }
        }
        #region Events


        /// <summary>
        /// Reacts to person changes raised by other views; events whose source is this panel are
        /// ignored, because the double-click editor has already refreshed its row before firing.
        /// Only the first row with a matching PersonenID is refreshed, and then the list is
        /// re-sorted, which can move that row.
        /// </summary>
        void PersonDataChangedHandler(object Src, int PersonenID, bool isGefallenDataChanged)
        {
            if (!this.Equals(Src))
            {
                foreach (ErgebnissItem item in lstErgebnisse.Items)
                {
                    if (item.PersonenID == PersonenID)
                    {
                        item.refresh();
                        sortItems();
						// Stops enumerating once the list has been re-sorted.
						break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the same delegate instances that were added, so the closed panel receives no
        /// further language or person events.
        /// </summary>
        private void frmErgebnisse_FormClosed(object sender, FormClosedEventArgs e)
        {
            MLLanguages.removeLangChangeListener(this.lch);

            //Bei Verwendung des Visual-Designers muss der Event-Handler unter Umständen natürlich auch ohne Initialisierung wieder gelöscht werden.
            this.PEvents.PersonDataChangedEvent -= _PersonDataChangedHandler;
        }

        #endregion
        #endregion

        /// <summary>
        /// Owner-draws one row: the name on the left, then Kompetenz, Verlaesslichkeit and
        /// DefizitWert in three right-aligned slots of width _sizeSpalte. Example: a row 230 wide
        /// with _sizeSpalte 40 gives the name 110 pixels and slots starting at 110, 150 and 190.
        /// </summary>
        private void lstErgebnisse_DrawItem(object sender, DrawItemEventArgs e)
        {
            ErgebnissItem item = null;
            try
            {
                // An index of -1, as on an empty list, throws here; the exception is swallowed and
                // nothing is drawn.
                item = lstErgebnisse.Items[e.Index] as ErgebnissItem;
            }
            catch (Exception) { }

            ListBox lst = sender as ListBox;
            if (item != null && lst != null)
            {
                e.DrawBackground();

                Brush myBrush = new SolidBrush(lst.ForeColor);
                // A selected row gets a focus frame and text in the system highlight-text colour
                // instead of the list's fore colour.
                if ((e.State & DrawItemState.Selected) != 0) // If draw item is selected
                {
                    e.DrawFocusRectangle();
                    myBrush.Dispose();
                    myBrush = new SolidBrush(SystemColors.HighlightText);
                }

                //vorher Stringlänge der Spalten neu bestimmen
                float oldSpalte = _sizeSpalte;
                // Re-measured on every row because the list font can change; the header must use
                // the same value to stay aligned with the rows.
                _sizeSpalte = e.Graphics.MeasureString("0000.0", lst.Font).Width;

                if (oldSpalte != _sizeSpalte)
				{
                    panLSTTitel.Invalidate(true); //neu titel malen
                    // DoEvents lets the pending header repaint run immediately rather than after
                    // the rest of the list has drawn.
                    Application.DoEvents();
				}

                // The header takes its total width from the row width, so a changed row width is
                // pushed to the header the same way.
                if (e.Bounds.Width != _TitelWidth) 
                {
                    _TitelWidth = e.Bounds.Width;
                    panLSTTitel.Invalidate(true); //neu titel malen
                    Application.DoEvents();
                }
                //Bounds für Name berechnen
                RectangleF boundsName = new RectangleF(e.Bounds.X, 
                    e.Bounds.Y, 
                    e.Bounds.Width - (_sizeSpalte * 3), 
                    e.Bounds.Height);
                // Block holding the three numeric columns, 3 * _sizeSpalte wide and flush with the
                // row's right edge.
                RectangleF bounds = new RectangleF(e.Bounds.X + (e.Bounds.Width - (_sizeSpalte * 3)), 
                    e.Bounds.Y, 
                    _sizeSpalte * 3, 
                    e.Bounds.Height);

				e.Graphics.DrawString(item.Text, lst.Font, myBrush, boundsName);

                // Each value is right-aligned within its slot by doOffset before it is drawn.
                RectangleF rect = new RectangleF(bounds.X, bounds.Y, _sizeSpalte, bounds.Height);
                string Zahl = formatZahl(item.Kompetenz);
                rect = doOffset(e.Graphics, lst.Font, rect, Zahl);
                e.Graphics.DrawString(Zahl, lst.Font, myBrush, rect);

                rect = new RectangleF(bounds.X + _sizeSpalte, bounds.Y, _sizeSpalte, bounds.Height);
                Zahl = formatZahl(item.Verlaesslichkeit);
                rect = doOffset(e.Graphics, lst.Font, rect, Zahl);
                e.Graphics.DrawString(Zahl, lst.Font, myBrush, rect);
                
				rect = new RectangleF(bounds.X + (_sizeSpalte *2), bounds.Y, _sizeSpalte, bounds.Height);
                Zahl = formatZahl(item.DefizitWert);
                rect = doOffset(e.Graphics, lst.Font, rect, Zahl);
                e.Graphics.DrawString(Zahl, lst.Font, myBrush, rect);
                myBrush.Dispose();
            }
        }
        
		/// <summary>
        /// Formatiert eine Zahl (double) mit bis zu 3 Stellen vor dem Komma und 1 hinter dem Komma, größere Beträge ganzzahlig
        /// </summary>
        /// <param name="Zahl">Zahl der Formatiert werden soll</param>
        /// <returns>Formatierte Zahl in einem String</returns>
        private string formatZahl(double Zahl)
        {
            // Values strictly between -1000 and 1000 get one decimal, so 12.34 becomes "12.3"; all
            // others are rounded to whole numbers, so 1234.6 becomes "1235". The decimal separator
            // follows the current culture.
            return 1000 > Zahl && -1000 < Zahl ? Zahl.ToString("##0.0") : Zahl.ToString("####0");
        }

        /// <summary>
        /// Richtet den Bereich für den Text rechtsbündig aus
        /// </summary>
        /// <param name="graphics">Grafikobjekt</param>
        /// <param name="font">Schriftart</param>
        /// <param name="bounds">Bereich der Spalte</param>
        /// <param name="Zahl">Text</param>
        /// <returns>RectangleF</returns>
        private RectangleF doOffset(Graphics graphics, Font font, RectangleF bounds, string Zahl)
        {
            // Shifts a copy of the slot right by the unused width and intersects it with the slot,
            // leaving a rectangle that ends at the slot's right edge. Example: a slot at X 150, 40
            // wide, with text 25 wide, gives X 165 and width 25. Text wider than the slot leaves
            // the slot unchanged, so it is drawn left-aligned.
            SizeF size = graphics.MeasureString(Zahl, font);
            float leftOffset = bounds.Width - size.Width;
            if (leftOffset > 0)
            {           
                RectangleF testBounds = new RectangleF(bounds.Location, bounds.Size);
                testBounds.Offset(leftOffset, 0);
                bounds.Intersect(testBounds);
            }
            return bounds;
        }

        /// <summary>
        /// Paints the header as raised cells whose widths mirror the row layout in
        /// lstErgebnisse_DrawItem, using the shared _TitelWidth and _sizeSpalte.
        /// </summary>
        private void panLSTTitel_Paint(object sender, PaintEventArgs e)
        {
            Panel pan = sender as Panel;
            if (pan == null) return;

            // Fallbacks for a paint that happens before any row has been drawn, for example on an
            // empty list or right after a resize.
            if (_TitelWidth == 0) _TitelWidth = panLSTTitel.Width-4;
            if (_sizeSpalte == 0) _sizeSpalte = e.Graphics.MeasureString("0000.0", lstErgebnisse.Font).Width;
            
            // Sunken outer frame: dark lines at the top and left, a darker inner pair one pixel
            // further in, and a light line on the right.
            Rectangle rahmen = pan.ClientRectangle;
            e.Graphics.DrawLine(SystemPens.ControlDark, rahmen.Location, new Point(rahmen.Location.X, rahmen.Location.Y + rahmen.Height));
            e.Graphics.DrawLine(SystemPens.ControlDark, rahmen.Location, new Point(rahmen.Location.X + rahmen.Width, rahmen.Location.Y));
            
            Point gLP = new Point(rahmen.Location.X + 1, rahmen.Location.Y + 1);
            e.Graphics.DrawLine(SystemPens.ControlDarkDark, gLP, new Point(gLP.X, gLP.Y + rahmen.Height - 1));
            e.Graphics.DrawLine(SystemPens.ControlDarkDark, gLP, new Point(gLP.X + rahmen.Width - 4, gLP.Y));
            
            Point rLP = new Point(rahmen.Location.X + rahmen.Width - 1, rahmen.Location.Y);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, rLP, new Point(rLP.X, rLP.Y + rahmen.Height));

            // Name cell, offset by the 2-pixel frame; its width is the row width minus the three
            // number columns.
            RectangleF rectF = new RectangleF(rahmen.X + 2, rahmen.Y + 2, _TitelWidth + 1 - _sizeSpalte * 3, rahmen.Height - 1);
            paintTitelELement(e.Graphics, rectF, Program.LangRes.getText("labelName", "frmErgebnisse"));

            // Argument order matters here: X is computed from the name cell's width before
            // rectF.Width is overwritten with _sizeSpalte inside the same argument list.
            rectF = new RectangleF(rectF.X + rectF.Width, rectF.Y, rectF.Width = _sizeSpalte, rectF.Height);
            paintTitelELement(e.Graphics, rectF, Program.LangRes.getText("labelKompetenz", "frmErgebnisse"));
            // The remaining columns have the same width, so the cell is simply moved right.
            rectF.Offset(_sizeSpalte, 0);
            paintTitelELement(e.Graphics, rectF, Program.LangRes.getText("labelVerlaesslichkeit", "frmErgebnisse"));
            rectF.Offset(_sizeSpalte, 0);
            paintTitelELement(e.Graphics, rectF, Program.LangRes.getText("labelDefizit", "frmErgebnisse"));

            // Any panel width beyond the row width and frame is filled with an empty cell, so the
            // strip shows no gap.
            float endW = panLSTTitel.Width - _TitelWidth - 5;
            if (endW > 0)
            {
                rectF = new RectangleF(rectF.X + _sizeSpalte, rectF.Y, endW, rectF.Height);
                paintTitelELement(e.Graphics, rectF, "");
            }
        }

        /// <summary>
        /// Draws one raised header cell: light top and left edges, dark right edges, an interior
        /// filled with the panel back colour, and the caption laid out inside that interior.
        /// </summary>
        private void paintTitelELement(Graphics graphics, RectangleF rect, string Text)
        {
            graphics.DrawLine(SystemPens.ControlLightLight, rect.Location, new PointF(rect.Location.X, rect.Location.Y + rect.Height));
            graphics.DrawLine(SystemPens.ControlLightLight, rect.Location, new PointF(rect.Location.X + rect.Width - 2, rect.Location.Y));
          
            PointF rLP =  new PointF(rect.Location.X + rect.Width - 1, rect.Location.Y);
            graphics.DrawLine(SystemPens.ControlDarkDark, rLP, new PointF(rLP.X, rLP.Y + rect.Height));
            graphics.DrawLine(SystemPens.ControlDark, new PointF(rLP.X -1 , rLP.Y + 1), new PointF(rLP.X - 1, rLP.Y + rect.Height - 1));

            //innen malen
            RectangleF innen = new RectangleF(rect.X + 1, rect.Y + 1, rect.Width - 3, rect.Height -1);
            graphics.FillRectangle(new SolidBrush(panLSTTitel.BackColor), innen);
            //Text
            graphics.DrawString(Text, panLSTTitel.Font, new SolidBrush(panLSTTitel.ForeColor), innen);
        }

        /// <summary>
        /// Forgets the row width, so the next header paint uses the panel width until a row is
        /// drawn again.
        /// </summary>
        private void panLSTTitel_SizeChanged(object sender, EventArgs e)
        {
            _TitelWidth = 0;
            panLSTTitel.Invalidate(true); //neu titel malen
        }

        #region Tooltip
        /// <summary>
        /// For the row under the mouse, shows the item text as the title and two lines built from
        /// the erwiesen and angenommen counts, each inserted into a language text through the
        /// $Anzahl placeholder. Outside any row, or over a row that is not an ErgebnissItem, the
        /// tooltip is cleared.
        /// </summary>
        private void lstErgebnisse_MouseMove(object sender, MouseEventArgs e)
        {
            int index = lstErgebnisse.IndexFromPoint(e.Location);
            if (-1 < index)
            {
                ErgebnissItem item = null;
                try
                {
                    item = lstErgebnisse.Items[index] as ErgebnissItem;
                }
                catch (Exception) { }

                if (item != null)
                {
                    Dictionary<String, String> VariablenWerteListe = new Dictionary<string, string>();
                    VariablenWerteListe["$Anzahl"] = item.erwiesen.ToString();
                    ttErgebnisse.ToolTipTitle = item.Text;
                    StringBuilder ttText = new StringBuilder(Program.LangRes.getText("GefallenErwiesen", VariablenWerteListe, this.Name));
                    ttText.Append("\n");
                    VariablenWerteListe["$Anzahl"] = item.angenommen.ToString();
                    ttText.Append(Program.LangRes.getText("GefallenAngenommen", VariablenWerteListe, this.Name));
                    ttErgebnisse.SetToolTip(lstErgebnisse, ttText.ToString());
                    return;
                }
                ttErgebnisse.ToolTipTitle = "";
                ttErgebnisse.SetToolTip(lstErgebnisse, "");
                return;
            }
            ttErgebnisse.ToolTipTitle = "";
            ttErgebnisse.SetToolTip(lstErgebnisse, "");
        }

        /// <summary>
        /// Finds the header column under the mouse by walking left from the right end of the number
        /// columns in steps of _sizeSpalte. Example: with _TitelWidth 230 and _sizeSpalte 40, x
        /// above 233 shows nothing, 194–233 gives Defizit, 154–193 Verlaesslichkeit, 114–153
        /// Kompetenz, and anything lower gives Name.
        /// </summary>
        private void panLSTTitel_MouseMove(object sender, MouseEventArgs e)
        {
            ttErgebnisse.ToolTipTitle = "";
            string Spalte = "";
            float StartSpalte = _TitelWidth + 3;
            if (e.X > StartSpalte)
            {
                Spalte = "";
            }
            else if (e.X > (StartSpalte -= _sizeSpalte))
            {
                Spalte = Program.LangRes.getText("labelDefizit", "frmErgebnisse");
            }
            else if (e.X > (StartSpalte -= _sizeSpalte))
            {
                Spalte = Program.LangRes.getText("labelVerlaesslichkeit", "frmErgebnisse");
            }
            else if (e.X > (StartSpalte -= _sizeSpalte))
            {
                Spalte = Program.LangRes.getText("labelKompetenz", "frmErgebnisse");
            }
            else
            {
                Spalte = Program.LangRes.getText("labelName", "frmErgebnisse");
            }
            ttErgebnisse.SetToolTip(panLSTTitel, Spalte);
        }

        #endregion
        #region Listbox

        /// <summary>
        /// Exposes the list's own collection, so changes made through it show up in the view
        /// directly.
        /// </summary>
        internal ListBox.ObjectCollection Items
        {
            get
            {
                return lstErgebnisse.Items;
            }
        }

        /// <summary>
        /// The getter returns null when nothing is selected or the selection is not an
        /// ErgebnissItem.
        /// </summary>
        internal ErgebnissItem SelectedItem
        {
            get
            {
                return lstErgebnisse.SelectedItem as ErgebnissItem;
            }
            set
            {
                // Null selects the first row if there is one. On an empty list the selection
                // handler is called directly, so the placeholder person ID 0 is still announced.
                if (value == null)
                {
                    if (lstErgebnisse.Items.Count > 0)
                    {
                        lstErgebnisse.SelectedIndex = 0;
                    }
                    else
                    {
                        lstErgebnisse_SelectedIndexChanged(this, new EventArgs());
                    }
                    return;
                }

                // FindString matches by text prefix, so several rows can match, and each hit is
                // checked with Equals. The search with a start index wraps around the list, so
                // reaching the first hit again ends the loop. If no row equals the value, the
                // selection is left unchanged.
                int index = lstErgebnisse.FindString(value.ToString());
                int ersterIndex = index;

                while (!index.Equals(-1))
                {
                    ErgebnissItem test = lstErgebnisse.Items[index] as ErgebnissItem;
                    if (value.Equals(test))
                    {
                        lstErgebnisse.SelectedIndex = index;
                        break;
                    }
                    index = lstErgebnisse.FindString(value.ToString(), index);
                    if (index == ersterIndex) break;
                }
            }
        }

        /// <summary>
        /// Sorts with layout suspended, so the list is laid out only once after sorting.
        /// </summary>
        internal void sortItems()
        {
            lstErgebnisse.SuspendLayout();
            lstErgebnisse.sort();
            lstErgebnisse.ResumeLayout(true);
        }

        internal Int32 GewichtungKompetenz
        {
            get
            {
                return trackKompetenz.Value;
            }
        }

        internal Int32 GewichtungVerlaesslichkeit
        {
            get
            {
                return trackVerlaesslichkeit.Value;
            }
        }

        /// <summary>
        /// Scales the 0–100 slider to a range of 0 to about 14.29; for example, a value of 70 gives
        /// 10.
        /// </summary>
        internal double GewichtungDefizit
        {
            get
            {
                return trackGefallendefizit.Value / 7d;
            }
        }

        /// <summary>
        /// Any slider move re-sorts the list with the comparer set in the constructor.
        /// </summary>
        private void track_ValueChanged(object sender, EventArgs e)
        {
            lstErgebnisse.sort();
        }

        /// <summary>
        /// Announces the selected person to the other views, first as the current person and then
        /// with that person's latest entry ID from the database. With no selection, a placeholder
        /// item with ID 0 is used and the header width is reset.
        /// </summary>
        private void lstErgebnisse_SelectedIndexChanged(object sender, EventArgs e)
        {
            ErgebnissItem item = lstErgebnisse.SelectedItem as ErgebnissItem;
            if (item == null)
            {
                item = new ErgebnissItem(this, 0);
                _TitelWidth = 0;
                panLSTTitel.Invalidate(true); //neu titel malen
            }
            PEvents.fireAktuellePersonChanged(this, item.PersonenID);
            PEvents.fireSelectedGefallenChanged(this, Program.Datenbank.getLatestGefallenIDFromPerson(item.PersonenID));
        }
        /// <summary>
        /// Opens the person editor for the row under the mouse if the licence is working; otherwise
        /// shows the purchase dialog with the assembly version as Major.Minor.Build.
        /// </summary>
        private void lstErgebnisse_DoubleClick(object sender, EventArgs e)
        {
            if (Program.Lizenz.isWorking)
            {
                // DoubleClick carries no position, so the current mouse position is converted into
                // list coordinates.
                Int32 index = lstErgebnisse.IndexFromPoint(lstErgebnisse.PointToClient(MousePosition));
                if (index != -1)
                {
                    ErgebnissItem item = lstErgebnisse.Items[index] as ErgebnissItem;
                    if (item != null)
                    {
                        frmPerson frm = new frmPerson(PEvents, item);
                        if (DialogResult.OK.Equals(frm.ShowDialog(PanelPane.ParentForm)))
                        {
                            // Changes are saved only when the surname has more than two
                            // characters; otherwise they are dropped. The row and other panels
                            // are refreshed only if the update succeeded (this panel ignores its
                            // own event).
                            if (2 < frm.Nachname.Length)
                            {
                                if (Program.Datenbank.updatePerson(item.PersonenID, frm.Anrede, frm.Vorname, frm.Nachname, frm.Strasse, frm.PLZ, frm.Ort, frm.EMail, frm.Telefon, frm.Mobil, frm.Info, frm.Bewertung, frm.CheckedSchlagworte))
                                {
                                    item.refresh();
                                    sortItems();
                                    PEvents.firePersonDataChanged(this, item.PersonenID, false);
                                }
                            }
                        }
                        // The editor is disposed whatever its dialog result.
                        frm.Dispose();
                    }
                }
            }
            else
            {
                System.Version version = typeof(Program).Assembly.GetName().Version;
                frmKaufen frm = new frmKaufen(version.Major + "." + version.Minor + "." + version.Build);
                frm.ShowDialog(this);
            }
        }
        #endregion

        #region Serialize
        /// <summary>
        /// Expects exactly three '|'-separated numbers, in the order Kompetenz, Verlaesslichkeit,
        /// Defizit. Null data or any other count leaves all sliders unchanged, and a value that
        /// fails to parse leaves only its own slider unchanged.
        /// </summary>
        internal override int deserialize(PeanutsEvents PEvents, string Data)
        {
            // PEvents is assigned first, which subscribes the person-change handler through the
            // property setter.
            this.PEvents = PEvents;
            if (Data!=null)
            {
                string[] Strings = Data.Split(new Char[] { '|' });
                if (3 == Strings.Length)
                {
                    try
                    {
                        trackKompetenz.Value = Int32.Parse(Strings[0]);
                    }
                    catch (Exception) { }
                    try
                    {
                        trackVerlaesslichkeit.Value = Int32.Parse(Strings[1]);
                    }
                    catch (Exception) { }
                    try
                    {
                        trackGefallendefizit.Value = Int32.Parse(Strings[2]);
                    }
                    catch (Exception) { }
                }
            }
            return 2;
        }

        /// <summary>
        /// Appends the three slider values after the base persist string, in the order deserialize
        /// reads them back.
        /// </summary>
        protected override string GetPersistString()
        {
            StringBuilder s = new StringBuilder(base.GetPersistString());
            s.Append('|');

            s.Append(trackKompetenz.Value);
            s.Append('|');

            s.Append(trackVerlaesslichkeit.Value);
            s.Append('|');

            s.Append(trackGefallendefizit.Value);
            return s.ToString();
        }
                
        #endregion
    }
}

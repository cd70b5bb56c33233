namespace VeldaNia.Peanuts.View
{
    partial class frmGefallen
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.aogRichtung = new PelmeLia.VeldaNiaOptionGroup();
            this.lblDatum = new System.Windows.Forms.Label();
            this.dtDatum = new System.Windows.Forms.DateTimePicker();
            this.lblTitel = new System.Windows.Forms.Label();
            this.txtTitel = new System.Windows.Forms.TextBox();
            this.lblWert = new System.Windows.Forms.Label();
            this.numWert = new System.Windows.Forms.NumericUpDown();
            this.lblBeschreibung = new System.Windows.Forms.Label();
            this.txtBeschreibung = new System.Windows.Forms.TextBox();
            this.lblKompetenz = new System.Windows.Forms.Label();
            this.trackKompetenz = new System.Windows.Forms.TrackBar();
            this.lblVerlaesslichkeit = new System.Windows.Forms.Label();
            this.trackVerlaesslichkeit = new System.Windows.Forms.TrackBar();
            this.rbKeine = new System.Windows.Forms.RadioButton();
            this.rbTag = new System.Windows.Forms.RadioButton();
            this.rbWoche = new System.Windows.Forms.RadioButton();
            this.rbMonat = new System.Windows.Forms.RadioButton();
            this.rbQuartal = new System.Windows.Forms.RadioButton();
            this.rbTermin = new System.Windows.Forms.RadioButton();
            this.dtTermin = new System.Windows.Forms.DateTimePicker();
            this.grpWiedervorlage = new System.Windows.Forms.GroupBox();
            this.lblSchlagworte = new System.Windows.Forms.Label();
            this.trvSchlagworte = new VeldaNia.Peanuts.TreeviewExt.TreeviewExt();
            this.lblGenutzteGefallen = new System.Windows.Forms.Label();
            this.lstGenutzteGefallen = new System.Windows.Forms.CheckedListBox();
            this.panDaten = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.panButtons = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.numWert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackKompetenz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVerlaesslichkeit)).BeginInit();
            this.grpWiedervorlage.SuspendLayout();
            this.panDaten.SuspendLayout();
            this.panButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // aogRichtung
            // 
            this.aogRichtung.Location = new System.Drawing.Point(12, 6);
            this.aogRichtung.Name = "aogRichtung";
            this.aogRichtung.Options = new string[] {
        "aogRichtung.Options[0]",
        "aogRichtung.Options[1]"};
            this.aogRichtung.Size = new System.Drawing.Size(278, 64);
            this.aogRichtung.TabIndex = 0;
            this.aogRichtung.Title = "";
            this.aogRichtung.SelectionChanged += new System.EventHandler(this.aogRichtung_SelectionChanged);
            // 
            // lblDatum
            // 
            this.lblDatum.Location = new System.Drawing.Point(12, 79);
            this.lblDatum.Name = "lblDatum";
            this.lblDatum.Size = new System.Drawing.Size(90, 18);
            this.lblDatum.Text = "lblDatum";
            // 
            // dtDatum
            // 
            this.dtDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDatum.Location = new System.Drawing.Point(105, 76);
            this.dtDatum.Name = "dtDatum";
            this.dtDatum.Size = new System.Drawing.Size(185, 22);
            this.dtDatum.TabIndex = 1;
            // 
            // lblTitel
            // 
            this.lblTitel.Location = new System.Drawing.Point(12, 108);
            this.lblTitel.Name = "lblTitel";
            this.lblTitel.Size = new System.Drawing.Size(90, 18);
            this.lblTitel.Text = "lblTitel";
            // 
            // txtTitel
            // 
            this.txtTitel.Location = new System.Drawing.Point(105, 105);
            this.txtTitel.MaxLength = 250;
            this.txtTitel.Name = "txtTitel";
            this.txtTitel.Size = new System.Drawing.Size(185, 22);
            this.txtTitel.TabIndex = 2;
            // 
            // lblWert
            // 
            this.lblWert.Location = new System.Drawing.Point(12, 137);
            this.lblWert.Name = "lblWert";
            this.lblWert.Size = new System.Drawing.Size(90, 18);
            this.lblWert.Text = "lblWert";
            // 
            // numWert
            // 
            this.numWert.Location = new System.Drawing.Point(105, 134);
            this.numWert.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numWert.Name = "numWert";
            this.numWert.Size = new System.Drawing.Size(80, 22);
            this.numWert.TabIndex = 3;
            this.numWert.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblBeschreibung
            // 
            this.lblBeschreibung.Location = new System.Drawing.Point(12, 164);
            this.lblBeschreibung.Name = "lblBeschreibung";
            this.lblBeschreibung.Size = new System.Drawing.Size(278, 18);
            this.lblBeschreibung.Text = "lblBeschreibung";
            // 
            // txtBeschreibung
            // 
            this.txtBeschreibung.AcceptsReturn = true;
            this.txtBeschreibung.Location = new System.Drawing.Point(12, 183);
            this.txtBeschreibung.Multiline = true;
            this.txtBeschreibung.Name = "txtBeschreibung";
            this.txtBeschreibung.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBeschreibung.Size = new System.Drawing.Size(278, 70);
            this.txtBeschreibung.TabIndex = 4;
            // 
            // lblKompetenz
            // 
            this.lblKompetenz.Location = new System.Drawing.Point(12, 268);
            this.lblKompetenz.Name = "lblKompetenz";
            this.lblKompetenz.Size = new System.Drawing.Size(90, 18);
            this.lblKompetenz.Text = "lblKompetenz";
            // 
            // trackKompetenz
            // 
            this.trackKompetenz.Location = new System.Drawing.Point(105, 262);
            this.trackKompetenz.Maximum = 40;
            this.trackKompetenz.Name = "trackKompetenz";
            this.trackKompetenz.Size = new System.Drawing.Size(185, 45);
            this.trackKompetenz.TabIndex = 5;
            this.trackKompetenz.TickFrequency = 10;
            this.trackKompetenz.Value = 15;
            // 
            // lblVerlaesslichkeit
            // 
            this.lblVerlaesslichkeit.Location = new System.Drawing.Point(12, 313);
            this.lblVerlaesslichkeit.Name = "lblVerlaesslichkeit";
            this.lblVerlaesslichkeit.Size = new System.Drawing.Size(90, 18);
            this.lblVerlaesslichkeit.Text = "lblVerlaesslichkeit";
            // 
            // trackVerlaesslichkeit
            // 
            this.trackVerlaesslichkeit.Location = new System.Drawing.Point(105, 307);
            this.trackVerlaesslichkeit.Maximum = 40;
            this.trackVerlaesslichkeit.Name = "trackVerlaesslichkeit";
            this.trackVerlaesslichkeit.Size = new System.Drawing.Size(185, 45);
            this.trackVerlaesslichkeit.TabIndex = 6;
            this.trackVerlaesslichkeit.TickFrequency = 10;
            this.trackVerlaesslichkeit.Value = 15;
            // 
            // rbKeine
            // 
            this.rbKeine.AutoSize = true;
            this.rbKeine.Location = new System.Drawing.Point(10, 20);
            this.rbKeine.Name = "rbKeine";
            this.rbKeine.TabIndex = 0;
            this.rbKeine.Text = "rbKeine";
            // 
            // rbTag
            // 
            this.rbTag.AutoSize = true;
            this.rbTag.Location = new System.Drawing.Point(10, 42);
            this.rbTag.Name = "rbTag";
            this.rbTag.TabIndex = 1;
            this.rbTag.Text = "rbTag";
            // 
            // rbWoche
            // 
            this.rbWoche.AutoSize = true;
            this.rbWoche.Checked = true;
            this.rbWoche.Location = new System.Drawing.Point(10, 64);
            this.rbWoche.Name = "rbWoche";
            this.rbWoche.TabIndex = 2;
            this.rbWoche.TabStop = true;
            this.rbWoche.Text = "rbWoche";
            // 
            // rbMonat
            // 
            this.rbMonat.AutoSize = true;
            this.rbMonat.Location = new System.Drawing.Point(140, 20);
            this.rbMonat.Name = "rbMonat";
            this.rbMonat.TabIndex = 3;
            this.rbMonat.Text = "rbMonat";
            // 
            // rbQuartal
            // 
            this.rbQuartal.AutoSize = true;
            this.rbQuartal.Location = new System.Drawing.Point(140, 42);
            this.rbQuartal.Name = "rbQuartal";
            this.rbQuartal.TabIndex = 4;
            this.rbQuartal.Text = "rbQuartal";
            // 
            // rbTermin
            // 
            this.rbTermin.AutoSize = true;
            this.rbTermin.Location = new System.Drawing.Point(10, 86);
            this.rbTermin.Name = "rbTermin";
            this.rbTermin.TabIndex = 5;
            this.rbTermin.Text = "rbTermin";
            // 
            // dtTermin
            // 
            this.dtTermin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtTermin.Location = new System.Drawing.Point(140, 84);
            this.dtTermin.Name = "dtTermin";
            this.dtTermin.Size = new System.Drawing.Size(125, 22);
            this.dtTermin.TabIndex = 6;
            this.dtTermin.ValueChanged += new System.EventHandler(this.dtTermin_ValueChanged);
            // 
            // grpWiedervorlage
            // 
            this.grpWiedervorlage.Controls.Add(this.rbKeine);
            this.grpWiedervorlage.Controls.Add(this.rbTag);
            this.grpWiedervorlage.Controls.Add(this.rbWoche);
            this.grpWiedervorlage.Controls.Add(this.rbMonat);
            this.grpWiedervorlage.Controls.Add(this.rbQuartal);
            this.grpWiedervorlage.Controls.Add(this.rbTermin);
            this.grpWiedervorlage.Controls.Add(this.dtTermin);
            this.grpWiedervorlage.Location = new System.Drawing.Point(12, 356);
            this.grpWiedervorlage.Name = "grpWiedervorlage";
            this.grpWiedervorlage.Size = new System.Drawing.Size(278, 116);
            this.grpWiedervorlage.TabIndex = 7;
            this.grpWiedervorlage.TabStop = false;
            this.grpWiedervorlage.Text = "grpWiedervorlage";
            // 
            // lblSchlagworte
            // 
            this.lblSchlagworte.Location = new System.Drawing.Point(305, 6);
            this.lblSchlagworte.Name = "lblSchlagworte";
            this.lblSchlagworte.Size = new System.Drawing.Size(283, 18);
            this.lblSchlagworte.Text = "lblSchlagworte";
            // 
            // trvSchlagworte
            // 
            this.trvSchlagworte.HideSelection = false;
            this.trvSchlagworte.Location = new System.Drawing.Point(305, 26);
            this.trvSchlagworte.Name = "trvSchlagworte";
            this.trvSchlagworte.ShowNodeToolTips = true;
            this.trvSchlagworte.Size = new System.Drawing.Size(283, 210);
            this.trvSchlagworte.TabIndex = 8;
            // 
            // lblGenutzteGefallen
            // 
            this.lblGenutzteGefallen.Location = new System.Drawing.Point(305, 244);
            this.lblGenutzteGefallen.Name = "lblGenutzteGefallen";
            this.lblGenutzteGefallen.Size = new System.Drawing.Size(283, 18);
            this.lblGenutzteGefallen.Text = "lblGenutzteGefallen";
            // 
            // lstGenutzteGefallen
            // 
            this.lstGenutzteGefallen.CheckOnClick = true;
            this.lstGenutzteGefallen.IntegralHeight = false;
            this.lstGenutzteGefallen.Location = new System.Drawing.Point(305, 264);
            this.lstGenutzteGefallen.Name = "lstGenutzteGefallen";
            this.lstGenutzteGefallen.Size = new System.Drawing.Size(283, 208);
            this.lstGenutzteGefallen.TabIndex = 9;
            // 
            // panDaten
            // 
            this.panDaten.AutoScroll = true;
            this.panDaten.Controls.Add(this.aogRichtung);
            this.panDaten.Controls.Add(this.lblDatum);
            this.panDaten.Controls.Add(this.dtDatum);
            this.panDaten.Controls.Add(this.lblTitel);
            this.panDaten.Controls.Add(this.txtTitel);
            this.panDaten.Controls.Add(this.lblWert);
            this.panDaten.Controls.Add(this.numWert);
            this.panDaten.Controls.Add(this.lblBeschreibung);
            this.panDaten.Controls.Add(this.txtBeschreibung);
            this.panDaten.Controls.Add(this.lblKompetenz);
            this.panDaten.Controls.Add(this.trackKompetenz);
            this.panDaten.Controls.Add(this.lblVerlaesslichkeit);
            this.panDaten.Controls.Add(this.trackVerlaesslichkeit);
            this.panDaten.Controls.Add(this.grpWiedervorlage);
            this.panDaten.Controls.Add(this.lblSchlagworte);
            this.panDaten.Controls.Add(this.trvSchlagworte);
            this.panDaten.Controls.Add(this.lblGenutzteGefallen);
            this.panDaten.Controls.Add(this.lstGenutzteGefallen);
            this.panDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panDaten.Location = new System.Drawing.Point(0, 0);
            this.panDaten.Name = "panDaten";
            this.panDaten.Size = new System.Drawing.Size(600, 480);
            this.panDaten.TabIndex = 10;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(412, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 27);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            // 
            // btnAbbrechen
            // 
            this.btnAbbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbrechen.Location = new System.Drawing.Point(503, 7);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new System.Drawing.Size(85, 27);
            this.btnAbbrechen.TabIndex = 12;
            this.btnAbbrechen.Text = "btnAbbrechen";
            // 
            // panButtons
            // 
            this.panButtons.Controls.Add(this.btnOK);
            this.panButtons.Controls.Add(this.btnAbbrechen);
            this.panButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panButtons.Location = new System.Drawing.Point(0, 480);
            this.panButtons.Name = "panButtons";
            this.panButtons.Size = new System.Drawing.Size(600, 40);
            this.panButtons.TabIndex = 13;
            // 
            // frmGefallen
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new System.Drawing.Size(600, 520);
            this.Controls.Add(this.panDaten);
            this.Controls.Add(this.panButtons);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmGefallen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "frmGefallen";
            this.Text = "frmGefallen";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGefallen_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.numWert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackKompetenz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVerlaesslichkeit)).EndInit();
            this.grpWiedervorlage.ResumeLayout(false);
            this.grpWiedervorlage.PerformLayout();
            this.panDaten.ResumeLayout(false);
            this.panDaten.PerformLayout();
            this.panButtons.ResumeLayout(false);
            this.panButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PelmeLia.VeldaNiaOptionGroup aogRichtung;
        private System.Windows.Forms.Label lblDatum;
        private System.Windows.Forms.DateTimePicker dtDatum;
        private System.Windows.Forms.Label lblTitel;
        private System.Windows.Forms.TextBox txtTitel;
        private System.Windows.Forms.Label lblWert;
        private System.Windows.Forms.NumericUpDown numWert;
        private System.Windows.Forms.Label lblBeschreibung;
        private System.Windows.Forms.TextBox txtBeschreibung;
        private System.Windows.Forms.Label lblKompetenz;
        private System.Windows.Forms.TrackBar trackKompetenz;
        private System.Windows.Forms.Label lblVerlaesslichkeit;
        private System.Windows.Forms.TrackBar trackVerlaesslichkeit;
        private System.Windows.Forms.RadioButton rbKeine;
        private System.Windows.Forms.RadioButton rbTag;
        private System.Windows.Forms.RadioButton rbWoche;
        private System.Windows.Forms.RadioButton rbMonat;
        private System.Windows.Forms.RadioButton rbQuartal;
        private System.Windows.Forms.RadioButton rbTermin;
        private System.Windows.Forms.DateTimePicker dtTermin;
        private System.Windows.Forms.GroupBox grpWiedervorlage;
        private System.Windows.Forms.Label lblSchlagworte;
        private VeldaNia.Peanuts.TreeviewExt.TreeviewExt trvSchlagworte;
        private System.Windows.Forms.Label lblGenutzteGefallen;
        private System.Windows.Forms.CheckedListBox lstGenutzteGefallen;
        private System.Windows.Forms.Panel panDaten;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAbbrechen;
        private System.Windows.Forms.Panel panButtons;
    }
}

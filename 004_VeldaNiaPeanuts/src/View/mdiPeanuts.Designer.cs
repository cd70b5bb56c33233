namespace VeldaNia.Peanuts.View
{
    partial class mdiPeanuts
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPan;
        private System.Windows.Forms.StatusStrip Statusbar;
        private System.Windows.Forms.ToolStripStatusLabel slblSprache;
        private System.Windows.Forms.ToolStripStatusLabel slblData;
        private System.Windows.Forms.ToolStrip tsToolStrip;
        private System.Windows.Forms.ToolStripButton tsbPersonNeu;
        private System.Windows.Forms.ToolStripButton tsbPersonBearbeiten;
        private System.Windows.Forms.ToolStripSeparator tsToolStripSep1;
        private System.Windows.Forms.ToolStripButton tsbGefallenNeu;
        private System.Windows.Forms.ToolStripButton tsbGefallenBearbeiten;
        private System.Windows.Forms.ToolStripSeparator tsToolStripSep2;
        private System.Windows.Forms.ToolStripButton tsbSchlagworteNeu;
        private System.Windows.Forms.ToolStripSeparator tsToolStripSep3;
        private System.Windows.Forms.ToolStripButton tsbAnsichtPerson;
        private System.Windows.Forms.ToolStripButton tsbAnsichtGefallen;
        private System.Windows.Forms.ToolStripButton tsbAnsichtWiedervorlagen;
        private System.Windows.Forms.MenuStrip Menu_Main;
        private System.Windows.Forms.ToolStripMenuItem miPeanuts;
        private System.Windows.Forms.ToolStripMenuItem miPeanutsOptionen;
        private System.Windows.Forms.ToolStripSeparator miPeanutsSep1;
        private System.Windows.Forms.ToolStripMenuItem miPeanutsBeenden;
        private System.Windows.Forms.ToolStripMenuItem miPerson;
        private System.Windows.Forms.ToolStripMenuItem miPersonNeu;
        private System.Windows.Forms.ToolStripMenuItem miPersonBearbeiten;
        private System.Windows.Forms.ToolStripSeparator miPersonSep1;
        private System.Windows.Forms.ToolStripMenuItem miPersonLoeschen;
        private System.Windows.Forms.ToolStripMenuItem miGefallen;
        private System.Windows.Forms.ToolStripMenuItem miGefallenNeu;
        private System.Windows.Forms.ToolStripMenuItem miGefallenBearbeiten;
        private System.Windows.Forms.ToolStripMenuItem miSchlagworte;
        private System.Windows.Forms.ToolStripMenuItem miSchlagworteNeu;
        private System.Windows.Forms.ToolStripMenuItem miSchlagworteBearbeiten;
        private System.Windows.Forms.ToolStripSeparator miSchlagworteSep1;
        private System.Windows.Forms.ToolStripMenuItem miSchlagworteLoeschen;
        private System.Windows.Forms.ToolStripMenuItem miAnsicht;
        private System.Windows.Forms.ToolStripMenuItem miAnsichtPerson;
        private System.Windows.Forms.ToolStripMenuItem miAnsichtGefallen;
        private System.Windows.Forms.ToolStripMenuItem miAnsichtWiedervorlagen;
        private System.Windows.Forms.ToolStripSeparator miAnsichtSep1;
        private System.Windows.Forms.ToolStripMenuItem miAnsichtDefault;
        private System.Windows.Forms.ToolStripMenuItem miQuestionmark;
        private System.Windows.Forms.ToolStripMenuItem miQuestionmarkHilfe;
        private System.Windows.Forms.ToolStripSeparator miQuestionmarkSep1;
        private System.Windows.Forms.ToolStripMenuItem miQuestionmarkFreischalten;
        private System.Windows.Forms.ToolStripMenuItem miQuestionmarkKaufen;
        private System.Windows.Forms.ToolStripSeparator miQuestionmarkSep3;
        private System.Windows.Forms.ToolStripMenuItem miQuestionmarkInfo;
        private System.Windows.Forms.ToolStripSeparator miQuestionmarkSep2;
        private System.Windows.Forms.ToolStripMenuItem miQuestionmarkUpdate;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mdiPeanuts));
            this.dockPan = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.Statusbar = new System.Windows.Forms.StatusStrip();
            this.slblSprache = new System.Windows.Forms.ToolStripStatusLabel();
            this.slblData = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsToolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbPersonNeu = new System.Windows.Forms.ToolStripButton();
            this.tsbPersonBearbeiten = new System.Windows.Forms.ToolStripButton();
            this.tsToolStripSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbGefallenNeu = new System.Windows.Forms.ToolStripButton();
            this.tsbGefallenBearbeiten = new System.Windows.Forms.ToolStripButton();
            this.tsToolStripSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSchlagworteNeu = new System.Windows.Forms.ToolStripButton();
            this.tsToolStripSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAnsichtPerson = new System.Windows.Forms.ToolStripButton();
            this.tsbAnsichtGefallen = new System.Windows.Forms.ToolStripButton();
            this.tsbAnsichtWiedervorlagen = new System.Windows.Forms.ToolStripButton();
            this.Menu_Main = new System.Windows.Forms.MenuStrip();
            this.miPeanuts = new System.Windows.Forms.ToolStripMenuItem();
            this.miPeanutsOptionen = new System.Windows.Forms.ToolStripMenuItem();
            this.miPeanutsSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.miPeanutsBeenden = new System.Windows.Forms.ToolStripMenuItem();
            this.miPerson = new System.Windows.Forms.ToolStripMenuItem();
            this.miPersonNeu = new System.Windows.Forms.ToolStripMenuItem();
            this.miPersonBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
            this.miPersonSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.miPersonLoeschen = new System.Windows.Forms.ToolStripMenuItem();
            this.miGefallen = new System.Windows.Forms.ToolStripMenuItem();
            this.miGefallenNeu = new System.Windows.Forms.ToolStripMenuItem();
            this.miGefallenBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
            this.miSchlagworte = new System.Windows.Forms.ToolStripMenuItem();
            this.miSchlagworteNeu = new System.Windows.Forms.ToolStripMenuItem();
            this.miSchlagworteBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
            this.miSchlagworteSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.miSchlagworteLoeschen = new System.Windows.Forms.ToolStripMenuItem();
            this.miAnsicht = new System.Windows.Forms.ToolStripMenuItem();
            this.miAnsichtPerson = new System.Windows.Forms.ToolStripMenuItem();
            this.miAnsichtGefallen = new System.Windows.Forms.ToolStripMenuItem();
            this.miAnsichtWiedervorlagen = new System.Windows.Forms.ToolStripMenuItem();
            this.miAnsichtSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.miAnsichtDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.miQuestionmark = new System.Windows.Forms.ToolStripMenuItem();
            this.miQuestionmarkHilfe = new System.Windows.Forms.ToolStripMenuItem();
            this.miQuestionmarkSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.miQuestionmarkFreischalten = new System.Windows.Forms.ToolStripMenuItem();
            this.miQuestionmarkKaufen = new System.Windows.Forms.ToolStripMenuItem();
            this.miQuestionmarkSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.miQuestionmarkInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.miQuestionmarkSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.miQuestionmarkUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.Statusbar.SuspendLayout();
            this.tsToolStrip.SuspendLayout();
            this.Menu_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockPan
            // 
            this.dockPan.ActiveAutoHideContent = null;
            this.dockPan.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.dockPan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPan.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dockPan.Location = new System.Drawing.Point(0, 49);
            this.dockPan.Name = "dockPan";
            this.dockPan.Size = new System.Drawing.Size(992, 646);
            this.dockPan.TabIndex = 3;
            // 
            // Statusbar
            // 
            this.Statusbar.AutoSize = false;
            this.Statusbar.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.Statusbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slblSprache,
            this.slblData});
            this.Statusbar.Location = new System.Drawing.Point(0, 695);
            this.Statusbar.Name = "Statusbar";
            this.Statusbar.ShowItemToolTips = true;
            this.Statusbar.Size = new System.Drawing.Size(992, 22);
            this.Statusbar.TabIndex = 1;
            this.Statusbar.Text = "statusStrip1";
            // 
            // slblSprache
            // 
            this.slblSprache.AutoToolTip = true;
            this.slblSprache.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.slblSprache.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.slblSprache.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.slblSprache.Name = "slblSprache";
            this.slblSprache.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.slblSprache.Size = new System.Drawing.Size(65, 19);
            this.slblSprache.Text = "slblSprache";
            // 
            // slblData
            // 
            this.slblData.AutoToolTip = true;
            this.slblData.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.slblData.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.slblData.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.slblData.Name = "slblData";
            this.slblData.Size = new System.Drawing.Size(912, 19);
            this.slblData.Spring = true;
            this.slblData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsToolStrip
            // 
            this.tsToolStrip.BackgroundImage = global::VeldaNia.Peanuts.Properties.Resources.strips;
            this.tsToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPersonNeu,
            this.tsbPersonBearbeiten,
            this.tsToolStripSep1,
            this.tsbGefallenNeu,
            this.tsbGefallenBearbeiten,
            this.tsToolStripSep2,
            this.tsbSchlagworteNeu,
            this.tsToolStripSep3,
            this.tsbAnsichtPerson,
            this.tsbAnsichtGefallen,
            this.tsbAnsichtWiedervorlagen});
            this.tsToolStrip.Location = new System.Drawing.Point(0, 24);
            this.tsToolStrip.Name = "tsToolStrip";
            this.tsToolStrip.Size = new System.Drawing.Size(992, 25);
            this.tsToolStrip.TabIndex = 6;
            this.tsToolStrip.Text = "toolStrip1";
            // 
            // tsbPersonNeu
            // 
            this.tsbPersonNeu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPersonNeu.Image = ((System.Drawing.Image)(resources.GetObject("tsbPersonNeu.Image")));
            this.tsbPersonNeu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbPersonNeu.Name = "tsbPersonNeu";
            this.tsbPersonNeu.Size = new System.Drawing.Size(23, 22);
            this.tsbPersonNeu.Text = "tsbPersonNeu";
            this.tsbPersonNeu.Click += new System.EventHandler(this.tsbPersonNeu_Click);
            // 
            // tsbPersonBearbeiten
            // 
            this.tsbPersonBearbeiten.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPersonBearbeiten.Image = ((System.Drawing.Image)(resources.GetObject("tsbPersonBearbeiten.Image")));
            this.tsbPersonBearbeiten.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbPersonBearbeiten.Name = "tsbPersonBearbeiten";
            this.tsbPersonBearbeiten.Size = new System.Drawing.Size(23, 22);
            this.tsbPersonBearbeiten.Text = "tsbPersonBearbeiten";
            this.tsbPersonBearbeiten.Click += new System.EventHandler(this.tsbPersonBearbeiten_Click);
            // 
            // tsToolStripSep1
            // 
            this.tsToolStripSep1.Name = "tsToolStripSep1";
            this.tsToolStripSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbGefallenNeu
            // 
            this.tsbGefallenNeu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGefallenNeu.Image = ((System.Drawing.Image)(resources.GetObject("tsbGefallenNeu.Image")));
            this.tsbGefallenNeu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbGefallenNeu.Name = "tsbGefallenNeu";
            this.tsbGefallenNeu.Size = new System.Drawing.Size(23, 22);
            this.tsbGefallenNeu.Text = "tsbGefallenNeu";
            this.tsbGefallenNeu.Click += new System.EventHandler(this.tsbGefallenNeu_Click);
            // 
            // tsbGefallenBearbeiten
            // 
            this.tsbGefallenBearbeiten.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGefallenBearbeiten.Image = ((System.Drawing.Image)(resources.GetObject("tsbGefallenBearbeiten.Image")));
            this.tsbGefallenBearbeiten.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbGefallenBearbeiten.Name = "tsbGefallenBearbeiten";
            this.tsbGefallenBearbeiten.Size = new System.Drawing.Size(23, 22);
            this.tsbGefallenBearbeiten.Text = "tsbGefallenBearbeiten";
            this.tsbGefallenBearbeiten.Click += new System.EventHandler(this.tsbGefallenBearbeiten_Click);
            // 
            // tsToolStripSep2
            // 
            this.tsToolStripSep2.Name = "tsToolStripSep2";
            this.tsToolStripSep2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSchlagworteNeu
            // 
            this.tsbSchlagworteNeu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSchlagworteNeu.Image = ((System.Drawing.Image)(resources.GetObject("tsbSchlagworteNeu.Image")));
            this.tsbSchlagworteNeu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbSchlagworteNeu.Name = "tsbSchlagworteNeu";
            this.tsbSchlagworteNeu.Size = new System.Drawing.Size(23, 22);
            this.tsbSchlagworteNeu.Text = "tsbSchlagworteNeu";
            this.tsbSchlagworteNeu.Click += new System.EventHandler(this.tsbSchlagworteNeu_Click);
            // 
            // tsToolStripSep3
            // 
            this.tsToolStripSep3.Name = "tsToolStripSep3";
            this.tsToolStripSep3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAnsichtPerson
            // 
            this.tsbAnsichtPerson.BackColor = System.Drawing.SystemColors.Control;
            this.tsbAnsichtPerson.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAnsichtPerson.Image = ((System.Drawing.Image)(resources.GetObject("tsbAnsichtPerson.Image")));
            this.tsbAnsichtPerson.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbAnsichtPerson.Name = "tsbAnsichtPerson";
            this.tsbAnsichtPerson.Size = new System.Drawing.Size(23, 22);
            this.tsbAnsichtPerson.Text = "tsbAnsichtPerson";
            this.tsbAnsichtPerson.Click += new System.EventHandler(this.tsbAnsichtPerson_Click);
            // 
            // tsbAnsichtGefallen
            // 
            this.tsbAnsichtGefallen.BackColor = System.Drawing.SystemColors.Control;
            this.tsbAnsichtGefallen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAnsichtGefallen.Image = ((System.Drawing.Image)(resources.GetObject("tsbAnsichtGefallen.Image")));
            this.tsbAnsichtGefallen.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbAnsichtGefallen.Name = "tsbAnsichtGefallen";
            this.tsbAnsichtGefallen.Size = new System.Drawing.Size(23, 22);
            this.tsbAnsichtGefallen.Text = "tsbAnsichtGefallen";
            this.tsbAnsichtGefallen.Click += new System.EventHandler(this.tsbAnsichtGefallen_Click);
            // 
            // tsbAnsichtWiedervorlagen
            // 
            this.tsbAnsichtWiedervorlagen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAnsichtWiedervorlagen.Image = ((System.Drawing.Image)(resources.GetObject("tsbAnsichtWiedervorlagen.Image")));
            this.tsbAnsichtWiedervorlagen.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbAnsichtWiedervorlagen.Name = "tsbAnsichtWiedervorlagen";
            this.tsbAnsichtWiedervorlagen.Size = new System.Drawing.Size(23, 22);
            this.tsbAnsichtWiedervorlagen.Text = "tsbAnsichtWiedervorlagen";
            this.tsbAnsichtWiedervorlagen.Click += new System.EventHandler(this.tsbAnsichtWiedervorlagen_Click);
            // 
            // Menu_Main
            // 
            this.Menu_Main.BackColor = System.Drawing.SystemColors.Control;
            this.Menu_Main.BackgroundImage = global::VeldaNia.Peanuts.Properties.Resources.strips;
            this.Menu_Main.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Menu_Main.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Menu_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miPeanuts,
            this.miPerson,
            this.miGefallen,
            this.miSchlagworte,
            this.miAnsicht,
            this.miQuestionmark});
            this.Menu_Main.Location = new System.Drawing.Point(0, 0);
            this.Menu_Main.Name = "Menu_Main";
            this.Menu_Main.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.Menu_Main.Size = new System.Drawing.Size(992, 24);
            this.Menu_Main.TabIndex = 0;
            this.Menu_Main.Text = "Menu_Main";
            // 
            // miPeanuts
            // 
            this.miPeanuts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miPeanutsOptionen,
            this.miPeanutsSep1,
            this.miPeanutsBeenden});
            this.miPeanuts.ForeColor = System.Drawing.Color.Maroon;
            this.miPeanuts.Name = "miPeanuts";
            this.miPeanuts.Size = new System.Drawing.Size(57, 20);
            this.miPeanuts.Text = "&Peanuts";
            // 
            // miPeanutsOptionen
            // 
            this.miPeanutsOptionen.BackColor = System.Drawing.SystemColors.Control;
            this.miPeanutsOptionen.Name = "miPeanutsOptionen";
            this.miPeanutsOptionen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.miPeanutsOptionen.Size = new System.Drawing.Size(171, 22);
            this.miPeanutsOptionen.Text = "&Optionen";
            this.miPeanutsOptionen.Click += new System.EventHandler(this.miPeanutsOptionen_Click);
            // 
            // miPeanutsSep1
            // 
            this.miPeanutsSep1.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.miPeanutsSep1.Name = "miPeanutsSep1";
            this.miPeanutsSep1.Size = new System.Drawing.Size(168, 6);
            // 
            // miPeanutsBeenden
            // 
            this.miPeanutsBeenden.BackColor = System.Drawing.SystemColors.Control;
            this.miPeanutsBeenden.Name = "miPeanutsBeenden";
            this.miPeanutsBeenden.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.miPeanutsBeenden.Size = new System.Drawing.Size(171, 22);
            this.miPeanutsBeenden.Text = "&Beenden";
            this.miPeanutsBeenden.Click += new System.EventHandler(this.miPeanutsBeenden_Click);
            // 
            // miPerson
            // 
            this.miPerson.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miPersonNeu,
            this.miPersonBearbeiten,
            this.miPersonSep1,
            this.miPersonLoeschen});
            this.miPerson.ForeColor = System.Drawing.Color.Maroon;
            this.miPerson.Name = "miPerson";
            this.miPerson.Size = new System.Drawing.Size(52, 20);
            this.miPerson.Text = "&Person";
            // 
            // miPersonNeu
            // 
            this.miPersonNeu.Name = "miPersonNeu";
            this.miPersonNeu.Size = new System.Drawing.Size(134, 22);
            this.miPersonNeu.Text = "&Neu";
            this.miPersonNeu.Click += new System.EventHandler(this.miPersonNeu_Click);
            // 
            // miPersonBearbeiten
            // 
            this.miPersonBearbeiten.Name = "miPersonBearbeiten";
            this.miPersonBearbeiten.Size = new System.Drawing.Size(134, 22);
            this.miPersonBearbeiten.Text = "&Bearbeiten";
            this.miPersonBearbeiten.Click += new System.EventHandler(this.miPersonBearbeiten_Click);
            // 
            // miPersonSep1
            // 
            this.miPersonSep1.Name = "miPersonSep1";
            this.miPersonSep1.Size = new System.Drawing.Size(131, 6);
            // 
            // miPersonLoeschen
            // 
            this.miPersonLoeschen.Name = "miPersonLoeschen";
            this.miPersonLoeschen.Size = new System.Drawing.Size(134, 22);
            this.miPersonLoeschen.Text = "&Löschen";
            this.miPersonLoeschen.Click += new System.EventHandler(this.miPersonLoeschen_Click);
            // 
            // miGefallen
            // 
            this.miGefallen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miGefallenNeu,
            this.miGefallenBearbeiten});
            this.miGefallen.ForeColor = System.Drawing.Color.Maroon;
            this.miGefallen.Name = "miGefallen";
            this.miGefallen.Size = new System.Drawing.Size(59, 20);
            this.miGefallen.Text = "&Gefallen";
            // 
            // miGefallenNeu
            // 
            this.miGefallenNeu.Name = "miGefallenNeu";
            this.miGefallenNeu.Size = new System.Drawing.Size(134, 22);
            this.miGefallenNeu.Text = "&Neu";
            this.miGefallenNeu.Click += new System.EventHandler(this.miGefallenNeu_Click);
            // 
            // miGefallenBearbeiten
            // 
            this.miGefallenBearbeiten.Name = "miGefallenBearbeiten";
            this.miGefallenBearbeiten.Size = new System.Drawing.Size(134, 22);
            this.miGefallenBearbeiten.Text = "&Bearbeiten";
            this.miGefallenBearbeiten.Click += new System.EventHandler(this.miGefallenBearbeiten_Click);
            // 
            // miSchlagworte
            // 
            this.miSchlagworte.BackColor = System.Drawing.SystemColors.Control;
            this.miSchlagworte.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSchlagworteNeu,
            this.miSchlagworteBearbeiten,
            this.miSchlagworteSep1,
            this.miSchlagworteLoeschen});
            this.miSchlagworte.ForeColor = System.Drawing.Color.Maroon;
            this.miSchlagworte.Name = "miSchlagworte";
            this.miSchlagworte.Size = new System.Drawing.Size(77, 20);
            this.miSchlagworte.Text = "&Schlagworte";
            this.miSchlagworte.DropDownOpening += new System.EventHandler(this.miSchlagworte_DropDownOpening);
            // 
            // miSchlagworteNeu
            // 
            this.miSchlagworteNeu.Name = "miSchlagworteNeu";
            this.miSchlagworteNeu.Size = new System.Drawing.Size(134, 22);
            this.miSchlagworteNeu.Text = "&Neu";
            this.miSchlagworteNeu.Click += new System.EventHandler(this.miSchlagworteNeu_Click);
            // 
            // miSchlagworteBearbeiten
            // 
            this.miSchlagworteBearbeiten.Name = "miSchlagworteBearbeiten";
            this.miSchlagworteBearbeiten.Size = new System.Drawing.Size(134, 22);
            this.miSchlagworteBearbeiten.Text = "&Bearbeiten";
            this.miSchlagworteBearbeiten.Click += new System.EventHandler(this.miSchlagworteBearbeiten_Click);
            // 
            // miSchlagworteSep1
            // 
            this.miSchlagworteSep1.Name = "miSchlagworteSep1";
            this.miSchlagworteSep1.Size = new System.Drawing.Size(131, 6);
            // 
            // miSchlagworteLoeschen
            // 
            this.miSchlagworteLoeschen.Name = "miSchlagworteLoeschen";
            this.miSchlagworteLoeschen.Size = new System.Drawing.Size(134, 22);
            this.miSchlagworteLoeschen.Text = "&Löschen";
            this.miSchlagworteLoeschen.Click += new System.EventHandler(this.miSchlagworteLoeschen_Click);
            // 
            // miAnsicht
            // 
            this.miAnsicht.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAnsichtPerson,
            this.miAnsichtGefallen,
            this.miAnsichtWiedervorlagen,
            this.miAnsichtSep1,
            this.miAnsichtDefault});
            this.miAnsicht.ForeColor = System.Drawing.Color.Maroon;
            this.miAnsicht.Name = "miAnsicht";
            this.miAnsicht.Size = new System.Drawing.Size(57, 20);
            this.miAnsicht.Text = "&Ansicht";
            // 
            // miAnsichtPerson
            // 
            this.miAnsichtPerson.Name = "miAnsichtPerson";
            this.miAnsichtPerson.Size = new System.Drawing.Size(165, 22);
            this.miAnsichtPerson.Text = "&Person";
            this.miAnsichtPerson.Click += new System.EventHandler(this.miAnsichtPerson_Click);
            // 
            // miAnsichtGefallen
            // 
            this.miAnsichtGefallen.Name = "miAnsichtGefallen";
            this.miAnsichtGefallen.Size = new System.Drawing.Size(165, 22);
            this.miAnsichtGefallen.Text = "&Gefallen";
            this.miAnsichtGefallen.Click += new System.EventHandler(this.miAnsichtGefallen_Click);
            // 
            // miAnsichtWiedervorlagen
            // 
            this.miAnsichtWiedervorlagen.Name = "miAnsichtWiedervorlagen";
            this.miAnsichtWiedervorlagen.Size = new System.Drawing.Size(165, 22);
            this.miAnsichtWiedervorlagen.Text = "&Wiedervorlagen";
            this.miAnsichtWiedervorlagen.Click += new System.EventHandler(this.miAnsichtWiedervorlagen_Click);
            // 
            // miAnsichtSep1
            // 
            this.miAnsichtSep1.Name = "miAnsichtSep1";
            this.miAnsichtSep1.Size = new System.Drawing.Size(162, 6);
            // 
            // miAnsichtDefault
            // 
            this.miAnsichtDefault.Name = "miAnsichtDefault";
            this.miAnsichtDefault.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F1 | System.Windows.Forms.Keys.Control)));
            this.miAnsichtDefault.Size = new System.Drawing.Size(165, 22);
            this.miAnsichtDefault.Text = "Default";
            this.miAnsichtDefault.Click += new System.EventHandler(this.miAnsichtDefault_Click);
            // 
            // miQuestionmark
            // 
            this.miQuestionmark.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miQuestionmarkHilfe,
            this.miQuestionmarkSep1,
            this.miQuestionmarkFreischalten,
            this.miQuestionmarkKaufen,
            this.miQuestionmarkSep2,
            this.miQuestionmarkUpdate,
            this.miQuestionmarkSep3,
            this.miQuestionmarkInfo});
            this.miQuestionmark.ForeColor = System.Drawing.Color.Maroon;
            this.miQuestionmark.Name = "miQuestionmark";
            this.miQuestionmark.Size = new System.Drawing.Size(24, 20);
            this.miQuestionmark.Text = "&?";
            // 
            // miQuestionmarkHilfe
            // 
            this.miQuestionmarkHilfe.Image = ((System.Drawing.Image)(resources.GetObject("miQuestionmarkHilfe.Image")));
            this.miQuestionmarkHilfe.Name = "miQuestionmarkHilfe";
            this.miQuestionmarkHilfe.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.miQuestionmarkHilfe.Size = new System.Drawing.Size(152, 22);
            this.miQuestionmarkHilfe.Text = "&Hilfe";
            this.miQuestionmarkHilfe.Visible = false;
            this.miQuestionmarkHilfe.Click += new System.EventHandler(this.miQuestionmarkHilfe_Click);
            // 
            // miQuestionmarkSep1
            // 
            this.miQuestionmarkSep1.Name = "miQuestionmarkSep1";
            this.miQuestionmarkSep1.Size = new System.Drawing.Size(149, 6);
            this.miQuestionmarkSep1.Visible = false;
            // 
            // miQuestionmarkFreischalten
            // 
            this.miQuestionmarkFreischalten.Name = "miQuestionmarkFreischalten";
            this.miQuestionmarkFreischalten.Size = new System.Drawing.Size(152, 22);
            this.miQuestionmarkFreischalten.Text = "&Freischalten...";
            this.miQuestionmarkFreischalten.Click += new System.EventHandler(this.miQuestionmarkFreischalten_Click);
            // 
            // miQuestionmarkKaufen
            // 
            this.miQuestionmarkKaufen.Name = "miQuestionmarkKaufen";
            this.miQuestionmarkKaufen.Size = new System.Drawing.Size(152, 22);
            this.miQuestionmarkKaufen.Text = "&Kaufen";
            this.miQuestionmarkKaufen.Click += new System.EventHandler(this.miQuestionmarkKaufen_Click);
            // 
            // miQuestionmarkSep3
            // 
            this.miQuestionmarkSep3.Name = "miQuestionmarkSep3";
            this.miQuestionmarkSep3.Size = new System.Drawing.Size(149, 6);
            // 
            // miQuestionmarkInfo
            // 
            this.miQuestionmarkInfo.Image = ((System.Drawing.Image)(resources.GetObject("miQuestionmarkInfo.Image")));
            this.miQuestionmarkInfo.Name = "miQuestionmarkInfo";
            this.miQuestionmarkInfo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.miQuestionmarkInfo.Size = new System.Drawing.Size(152, 22);
            this.miQuestionmarkInfo.Text = "&Info...";
            this.miQuestionmarkInfo.Click += new System.EventHandler(this.miQuestionmarkInfo_Click);
            // 
            // miQuestionmarkSep2
            // 
            this.miQuestionmarkSep2.Name = "miQuestionmarkSep2";
            this.miQuestionmarkSep2.Size = new System.Drawing.Size(149, 6);
            // 
            // miQuestionmarkUpdate
            // 
            this.miQuestionmarkUpdate.Name = "miQuestionmarkUpdate";
            this.miQuestionmarkUpdate.Size = new System.Drawing.Size(152, 22);
            this.miQuestionmarkUpdate.Text = "Update...";
            this.miQuestionmarkUpdate.Click += new System.EventHandler(this.miQuestionmarkUpdate_Click);
            // 
            // mdiPeanuts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 717);
            this.Controls.Add(this.dockPan);
            this.Controls.Add(this.tsToolStrip);
            this.Controls.Add(this.Statusbar);
            this.Controls.Add(this.Menu_Main);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Location = new System.Drawing.Point(12, 12);
            this.MainMenuStrip = this.Menu_Main;
            this.Name = "mdiPeanuts";
            this.Text = "mdiPeanuts";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.mdiPeanuts_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mdiPeanuts_FormClosing);
            this.Load += new System.EventHandler(this.mdiPeanuts_Load);
            this.Statusbar.ResumeLayout(false);
            this.Statusbar.PerformLayout();
            this.tsToolStrip.ResumeLayout(false);
            this.tsToolStrip.PerformLayout();
            this.Menu_Main.ResumeLayout(false);
            this.Menu_Main.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}

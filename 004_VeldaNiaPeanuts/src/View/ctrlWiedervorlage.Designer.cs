namespace VeldaNia.Peanuts.View
{
    partial class ctrlWiedervorlage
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblVerlaesslichkeit = new System.Windows.Forms.Label();
            this.trackKompetenz = new Dotnetrix.Controls.TrackBar();
            this.trackVerlaesslichkeit = new Dotnetrix.Controls.TrackBar();
            this.tlpPics0 = new System.Windows.Forms.TableLayoutPanel();
            this.pic01 = new System.Windows.Forms.PictureBox();
            this.pic00 = new System.Windows.Forms.PictureBox();
            this.pic02 = new System.Windows.Forms.PictureBox();
            this.pic03 = new System.Windows.Forms.PictureBox();
            this.lblKompetenz = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtBeschreibung = new System.Windows.Forms.TextBox();
            this.lblGefallen = new System.Windows.Forms.Label();
            this.grpWiedervorlage = new System.Windows.Forms.GroupBox();
            this.rbTermin = new System.Windows.Forms.RadioButton();
            this.rbQuartal = new System.Windows.Forms.RadioButton();
            this.rbMonat = new System.Windows.Forms.RadioButton();
            this.rbWoche = new System.Windows.Forms.RadioButton();
            this.rbTag = new System.Windows.Forms.RadioButton();
            this.rbKeine = new System.Windows.Forms.RadioButton();
            this.dtTermin = new System.Windows.Forms.DateTimePicker();
            this.tlpOK = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.trackKompetenz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVerlaesslichkeit)).BeginInit();
            this.tlpPics0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic03)).BeginInit();
            this.grpWiedervorlage.SuspendLayout();
            this.tlpOK.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblVerlaesslichkeit
            // 
            this.lblVerlaesslichkeit.BackColor = System.Drawing.Color.Transparent;
            this.lblVerlaesslichkeit.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVerlaesslichkeit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblVerlaesslichkeit.Location = new System.Drawing.Point(0, 139);
            this.lblVerlaesslichkeit.Margin = new System.Windows.Forms.Padding(0);
            this.lblVerlaesslichkeit.Name = "lblVerlaesslichkeit";
            this.lblVerlaesslichkeit.Size = new System.Drawing.Size(112, 15);
            this.lblVerlaesslichkeit.TabIndex = 67;
            this.lblVerlaesslichkeit.Text = "lblVerlaesslichkeit";
            this.lblVerlaesslichkeit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // trackKompetenz
            // 
            this.trackKompetenz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackKompetenz.BackColor = System.Drawing.Color.Transparent;
            this.trackKompetenz.Location = new System.Drawing.Point(107, 82);
            this.trackKompetenz.Margin = new System.Windows.Forms.Padding(0);
            this.trackKompetenz.Maximum = 40;
            this.trackKompetenz.Name = "trackKompetenz";
            this.trackKompetenz.Size = new System.Drawing.Size(142, 42);
            this.trackKompetenz.TabIndex = 63;
            this.trackKompetenz.TickFrequency = 10;
            this.trackKompetenz.Value = 15;
            this.trackKompetenz.ValueChanged += new System.EventHandler(this.track_ValueChanged);
            // 
            // trackVerlaesslichkeit
            // 
            this.trackVerlaesslichkeit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackVerlaesslichkeit.AutoSize = false;
            this.trackVerlaesslichkeit.BackColor = System.Drawing.Color.Transparent;
            this.trackVerlaesslichkeit.Location = new System.Drawing.Point(107, 130);
            this.trackVerlaesslichkeit.Margin = new System.Windows.Forms.Padding(0);
            this.trackVerlaesslichkeit.Maximum = 40;
            this.trackVerlaesslichkeit.Name = "trackVerlaesslichkeit";
            this.trackVerlaesslichkeit.Size = new System.Drawing.Size(142, 30);
            this.trackVerlaesslichkeit.TabIndex = 64;
            this.trackVerlaesslichkeit.TickFrequency = 10;
            this.trackVerlaesslichkeit.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackVerlaesslichkeit.ValueChanged += new System.EventHandler(this.track_ValueChanged);
            // 
            // tlpPics0
            // 
            this.tlpPics0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpPics0.BackColor = System.Drawing.Color.Transparent;
            this.tlpPics0.ColumnCount = 9;
            this.tlpPics0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.5F));
            this.tlpPics0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPics0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPics0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPics0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPics0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPics0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPics0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPics0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.5F));
            this.tlpPics0.Controls.Add(this.pic01, 3, 0);
            this.tlpPics0.Controls.Add(this.pic00, 1, 0);
            this.tlpPics0.Controls.Add(this.pic02, 5, 0);
            this.tlpPics0.Controls.Add(this.pic03, 7, 0);
            this.tlpPics0.Location = new System.Drawing.Point(117, 111);
            this.tlpPics0.Margin = new System.Windows.Forms.Padding(10, 0, 9, 0);
            this.tlpPics0.Name = "tlpPics0";
            this.tlpPics0.RowCount = 1;
            this.tlpPics0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPics0.Size = new System.Drawing.Size(123, 20);
            this.tlpPics0.TabIndex = 65;
            // 
            // pic01
            // 
            this.pic01.BackColor = System.Drawing.Color.Transparent;
            this.pic01.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pic01.ErrorImage = null;
            this.pic01.InitialImage = null;
            this.pic01.Location = new System.Drawing.Point(36, 0);
            this.pic01.Margin = new System.Windows.Forms.Padding(0);
            this.pic01.Name = "pic01";
            this.pic01.Size = new System.Drawing.Size(19, 19);
            this.pic01.TabIndex = 7;
            this.pic01.TabStop = false;
            // 
            // pic00
            // 
            this.pic00.BackColor = System.Drawing.Color.Transparent;
            this.pic00.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pic00.ErrorImage = null;
            this.pic00.InitialImage = null;
            this.pic00.Location = new System.Drawing.Point(6, 0);
            this.pic00.Margin = new System.Windows.Forms.Padding(0);
            this.pic00.Name = "pic00";
            this.pic00.Size = new System.Drawing.Size(19, 19);
            this.pic00.TabIndex = 6;
            this.pic00.TabStop = false;
            // 
            // pic02
            // 
            this.pic02.BackColor = System.Drawing.Color.Transparent;
            this.pic02.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pic02.ErrorImage = null;
            this.pic02.InitialImage = null;
            this.pic02.Location = new System.Drawing.Point(66, 0);
            this.pic02.Margin = new System.Windows.Forms.Padding(0);
            this.pic02.Name = "pic02";
            this.pic02.Size = new System.Drawing.Size(19, 19);
            this.pic02.TabIndex = 7;
            this.pic02.TabStop = false;
            // 
            // pic03
            // 
            this.pic03.BackColor = System.Drawing.Color.Transparent;
            this.pic03.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pic03.ErrorImage = null;
            this.pic03.InitialImage = null;
            this.pic03.Location = new System.Drawing.Point(96, 0);
            this.pic03.Margin = new System.Windows.Forms.Padding(0);
            this.pic03.Name = "pic03";
            this.pic03.Size = new System.Drawing.Size(19, 19);
            this.pic03.TabIndex = 8;
            this.pic03.TabStop = false;
            // 
            // lblKompetenz
            // 
            this.lblKompetenz.BackColor = System.Drawing.Color.Transparent;
            this.lblKompetenz.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKompetenz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblKompetenz.Location = new System.Drawing.Point(0, 88);
            this.lblKompetenz.Margin = new System.Windows.Forms.Padding(0);
            this.lblKompetenz.Name = "lblKompetenz";
            this.lblKompetenz.Size = new System.Drawing.Size(112, 15);
            this.lblKompetenz.TabIndex = 66;
            this.lblKompetenz.Text = "lblKompetenz";
            this.lblKompetenz.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(161, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(103, 22);
            this.btnClose.TabIndex = 68;
            this.btnClose.Text = "OK";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtBeschreibung
            // 
            this.txtBeschreibung.AcceptsReturn = true;
            this.txtBeschreibung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBeschreibung.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBeschreibung.Location = new System.Drawing.Point(8, 39);
            this.txtBeschreibung.Multiline = true;
            this.txtBeschreibung.Name = "txtBeschreibung";
            this.txtBeschreibung.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtBeschreibung.Size = new System.Drawing.Size(234, 38);
            this.txtBeschreibung.TabIndex = 69;
            this.txtBeschreibung.Leave += new System.EventHandler(this.txtBeschreibung_Leave);
            this.txtBeschreibung.TextChanged += new System.EventHandler(this.txtBeschreibung_TextChanged);
            // 
            // lblGefallen
            // 
            this.lblGefallen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGefallen.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold);
            this.lblGefallen.Location = new System.Drawing.Point(6, 5);
            this.lblGefallen.Name = "lblGefallen";
            this.lblGefallen.Size = new System.Drawing.Size(238, 32);
            this.lblGefallen.TabIndex = 70;
            this.lblGefallen.Text = "lblGefallen";
            this.lblGefallen.Paint += new System.Windows.Forms.PaintEventHandler(this.lblGefallen_Paint);
            // 
            // grpWiedervorlage
            // 
            this.grpWiedervorlage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpWiedervorlage.BackColor = System.Drawing.Color.Transparent;
            this.grpWiedervorlage.Controls.Add(this.dtTermin);
            this.grpWiedervorlage.Controls.Add(this.rbTermin);
            this.grpWiedervorlage.Controls.Add(this.rbQuartal);
            this.grpWiedervorlage.Controls.Add(this.rbMonat);
            this.grpWiedervorlage.Controls.Add(this.rbKeine);
            this.grpWiedervorlage.Controls.Add(this.rbWoche);
            this.grpWiedervorlage.Controls.Add(this.rbTag);
            this.grpWiedervorlage.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpWiedervorlage.ForeColor = System.Drawing.Color.Black;
            this.grpWiedervorlage.Location = new System.Drawing.Point(261, 6);
            this.grpWiedervorlage.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.grpWiedervorlage.Name = "grpWiedervorlage";
            this.grpWiedervorlage.Size = new System.Drawing.Size(161, 148);
            this.grpWiedervorlage.TabIndex = 63;
            this.grpWiedervorlage.TabStop = false;
            this.grpWiedervorlage.Text = "grpWiedervorlage";
            // 
            // rbTermin
            // 
            this.rbTermin.AutoSize = true;
            this.rbTermin.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTermin.Location = new System.Drawing.Point(8, 122);
            this.rbTermin.Margin = new System.Windows.Forms.Padding(0);
            this.rbTermin.Name = "rbTermin";
            this.rbTermin.Size = new System.Drawing.Size(73, 19);
            this.rbTermin.TabIndex = 5;
            this.rbTermin.Text = "rbTermin";
            this.rbTermin.UseVisualStyleBackColor = true;
            this.rbTermin.CheckedChanged += new System.EventHandler(this.Wiedervorlage_CheckedChanged);
            // 
            // rbQuartal
            // 
            this.rbQuartal.AutoSize = true;
            this.rbQuartal.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbQuartal.Location = new System.Drawing.Point(8, 100);
            this.rbQuartal.Margin = new System.Windows.Forms.Padding(0);
            this.rbQuartal.Name = "rbQuartal";
            this.rbQuartal.Size = new System.Drawing.Size(75, 19);
            this.rbQuartal.TabIndex = 4;
            this.rbQuartal.Text = "rbQuartal";
            this.rbQuartal.UseVisualStyleBackColor = true;
            this.rbQuartal.CheckedChanged += new System.EventHandler(this.Wiedervorlage_CheckedChanged);
            // 
            // rbMonat
            // 
            this.rbMonat.AutoSize = true;
            this.rbMonat.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMonat.Location = new System.Drawing.Point(8, 80);
            this.rbMonat.Margin = new System.Windows.Forms.Padding(0);
            this.rbMonat.Name = "rbMonat";
            this.rbMonat.Size = new System.Drawing.Size(72, 19);
            this.rbMonat.TabIndex = 3;
            this.rbMonat.Text = "rbMonat";
            this.rbMonat.UseVisualStyleBackColor = true;
            this.rbMonat.CheckedChanged += new System.EventHandler(this.Wiedervorlage_CheckedChanged);
            // 
            // rbKeine
            // 
            this.rbKeine.AutoSize = true;
            this.rbKeine.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbKeine.Location = new System.Drawing.Point(8, 20);
            this.rbKeine.Margin = new System.Windows.Forms.Padding(0);
            this.rbKeine.Name = "rbKeine";
            this.rbKeine.Size = new System.Drawing.Size(67, 19);
            this.rbKeine.TabIndex = 0;
            this.rbKeine.Text = "rbKeine";
            this.rbKeine.UseVisualStyleBackColor = true;
            this.rbKeine.CheckedChanged += new System.EventHandler(this.Wiedervorlage_CheckedChanged);
            // 
            // rbWoche
            // 
            this.rbWoche.AutoSize = true;
            this.rbWoche.Checked = true;
            this.rbWoche.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbWoche.Location = new System.Drawing.Point(8, 60);
            this.rbWoche.Margin = new System.Windows.Forms.Padding(0);
            this.rbWoche.Name = "rbWoche";
            this.rbWoche.Size = new System.Drawing.Size(75, 19);
            this.rbWoche.TabIndex = 2;
            this.rbWoche.TabStop = true;
            this.rbWoche.Text = "rbWoche";
            this.rbWoche.UseVisualStyleBackColor = true;
            this.rbWoche.CheckedChanged += new System.EventHandler(this.Wiedervorlage_CheckedChanged);
            // 
            // rbTag
            // 
            this.rbTag.AutoSize = true;
            this.rbTag.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTag.Location = new System.Drawing.Point(8, 40);
            this.rbTag.Margin = new System.Windows.Forms.Padding(0);
            this.rbTag.Name = "rbTag";
            this.rbTag.Size = new System.Drawing.Size(57, 19);
            this.rbTag.TabIndex = 1;
            this.rbTag.Text = "rbTag";
            this.rbTag.UseVisualStyleBackColor = true;
            this.rbTag.CheckedChanged += new System.EventHandler(this.Wiedervorlage_CheckedChanged);
            // 
            // dtTermin
            // 
            this.dtTermin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtTermin.CalendarFont = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtTermin.CustomFormat = "\'Peanuts.mlr - dtDatum.Format\'";
            this.dtTermin.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtTermin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTermin.Location = new System.Drawing.Point(26, 120);
            this.dtTermin.Margin = new System.Windows.Forms.Padding(0);
            this.dtTermin.Name = "dtTermin";
            this.dtTermin.Size = new System.Drawing.Size(132, 22);
            this.dtTermin.TabIndex = 6;
            this.dtTermin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dtTermin_MouseDown);
            this.dtTermin.ValueChanged += new System.EventHandler(this.dtTermin_ValueChanged);
            // 
            // tlpOK
            // 
            this.tlpOK.ColumnCount = 3;
            this.tlpOK.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOK.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpOK.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOK.Controls.Add(this.btnClose, 1, 0);
            this.tlpOK.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpOK.Location = new System.Drawing.Point(0, 163);
            this.tlpOK.Name = "tlpOK";
            this.tlpOK.RowCount = 1;
            this.tlpOK.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOK.Size = new System.Drawing.Size(425, 28);
            this.tlpOK.TabIndex = 71;
            // 
            // ctrlWiedervorlage
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::VeldaNia.Peanuts.Properties.Resources.hintergrund_gelb;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tlpOK);
            this.Controls.Add(this.tlpPics0);
            this.Controls.Add(this.lblVerlaesslichkeit);
            this.Controls.Add(this.grpWiedervorlage);
            this.Controls.Add(this.lblGefallen);
            this.Controls.Add(this.lblKompetenz);
            this.Controls.Add(this.txtBeschreibung);
            this.Controls.Add(this.trackKompetenz);
            this.Controls.Add(this.trackVerlaesslichkeit);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(1);
            this.MinimumSize = new System.Drawing.Size(425, 160);
            this.Name = "ctrlWiedervorlage";
            this.Size = new System.Drawing.Size(425, 191);
            ((System.ComponentModel.ISupportInitialize)(this.trackKompetenz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVerlaesslichkeit)).EndInit();
            this.tlpPics0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic03)).EndInit();
            this.grpWiedervorlage.ResumeLayout(false);
            this.grpWiedervorlage.PerformLayout();
            this.tlpOK.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Dotnetrix.Controls.TrackBar trackKompetenz;
        private Dotnetrix.Controls.TrackBar trackVerlaesslichkeit;
        private System.Windows.Forms.TableLayoutPanel tlpPics0;
        private System.Windows.Forms.PictureBox pic01;
        private System.Windows.Forms.PictureBox pic00;
        private System.Windows.Forms.PictureBox pic02;
        private System.Windows.Forms.PictureBox pic03;
        private System.Windows.Forms.Label lblKompetenz;
        private System.Windows.Forms.Label lblVerlaesslichkeit;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox txtBeschreibung;
        private System.Windows.Forms.Label lblGefallen;
        private System.Windows.Forms.GroupBox grpWiedervorlage;
        private System.Windows.Forms.RadioButton rbTermin;
        private System.Windows.Forms.RadioButton rbQuartal;
        private System.Windows.Forms.RadioButton rbMonat;
        private System.Windows.Forms.RadioButton rbWoche;
        private System.Windows.Forms.RadioButton rbTag;
        private System.Windows.Forms.RadioButton rbKeine;
        private System.Windows.Forms.DateTimePicker dtTermin;
        private System.Windows.Forms.TableLayoutPanel tlpOK;
    }
}

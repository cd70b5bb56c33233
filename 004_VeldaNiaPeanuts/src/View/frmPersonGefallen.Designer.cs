namespace VeldaNia.Peanuts.View {
partial class frmPersonGefallen {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary> 
    /// Speicherbereinigungen vornehmen, die nicht verwendet werden.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing) {
        // The container owns the context menu and both tooltips because they were created with it.
        // Disposing it releases them together with the form.
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code
    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.txtOrt = new System.Windows.Forms.TextBox();
            this.txtMail = new System.Windows.Forms.TextBox();
            this.txtMobil = new System.Windows.Forms.TextBox();
            this.txtTelefon = new System.Windows.Forms.TextBox();
            this.txtPLZ = new System.Windows.Forms.TextBox();
            this.txtStrasse = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtVorname = new System.Windows.Forms.TextBox();
            this.lblMail = new System.Windows.Forms.Label();
            this.lblMobil = new System.Windows.Forms.Label();
            this.lblTelefon = new System.Windows.Forms.Label();
            this.lblPLZOrt = new System.Windows.Forms.Label();
            this.lblStrasse = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblVorname = new System.Windows.Forms.Label();
            this.lblAnrede = new System.Windows.Forms.Label();
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblGefallen = new System.Windows.Forms.Label();
            this.cboAnrede = new System.Windows.Forms.ComboBox();
            this.lstGefallen = new VeldaNia.Peanuts.sortableListboxes.sortableListbox();
            this.cmsGefallen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNeu = new System.Windows.Forms.ToolStripMenuItem();
            this.miBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
            this.panSort = new System.Windows.Forms.Panel();
            this.rbTitel = new System.Windows.Forms.RadioButton();
            this.rbRichtung = new System.Windows.Forms.RadioButton();
            this.rbDatum = new System.Windows.Forms.RadioButton();
            this.rbBewertung = new System.Windows.Forms.RadioButton();
            this.ttippGefallen = new System.Windows.Forms.ToolTip(this.components);
            this.ttippSortierung = new System.Windows.Forms.ToolTip(this.components);
            this.tlpLayout.SuspendLayout();
            this.cmsGefallen.SuspendLayout();
            this.panSort.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtInfo
            // 
            this.tlpLayout.SetColumnSpan(this.txtInfo, 2);
            this.txtInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInfo.Location = new System.Drawing.Point(78, 298);
            this.txtInfo.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfo.Size = new System.Drawing.Size(244, 135);
            this.txtInfo.TabIndex = 33;
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.AutoSize = true;
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(33, 295);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblInfo.Size = new System.Drawing.Size(42, 19);
            this.lblInfo.TabIndex = 45;
            this.lblInfo.Text = "lblInfo";
            // 
            // txtOrt
            // 
            this.txtOrt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrt.Location = new System.Drawing.Point(150, 150);
            this.txtOrt.Name = "txtOrt";
            this.txtOrt.Size = new System.Drawing.Size(172, 21);
            this.txtOrt.TabIndex = 28;
            // 
            // txtMail
            // 
            this.txtMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpLayout.SetColumnSpan(this.txtMail, 2);
            this.txtMail.Location = new System.Drawing.Point(78, 251);
            this.txtMail.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtMail.Name = "txtMail";
            this.txtMail.Size = new System.Drawing.Size(244, 21);
            this.txtMail.TabIndex = 31;
            // 
            // txtMobil
            // 
            this.txtMobil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpLayout.SetColumnSpan(this.txtMobil, 2);
            this.txtMobil.Location = new System.Drawing.Point(78, 224);
            this.txtMobil.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtMobil.Name = "txtMobil";
            this.txtMobil.Size = new System.Drawing.Size(244, 21);
            this.txtMobil.TabIndex = 30;
            // 
            // txtTelefon
            // 
            this.txtTelefon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpLayout.SetColumnSpan(this.txtTelefon, 2);
            this.txtTelefon.Location = new System.Drawing.Point(78, 197);
            this.txtTelefon.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtTelefon.Name = "txtTelefon";
            this.txtTelefon.Size = new System.Drawing.Size(244, 21);
            this.txtTelefon.TabIndex = 29;
            // 
            // txtPLZ
            // 
            this.txtPLZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPLZ.Location = new System.Drawing.Point(78, 150);
            this.txtPLZ.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtPLZ.Name = "txtPLZ";
            this.txtPLZ.Size = new System.Drawing.Size(66, 21);
            this.txtPLZ.TabIndex = 27;
            // 
            // txtStrasse
            // 
            this.txtStrasse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpLayout.SetColumnSpan(this.txtStrasse, 2);
            this.txtStrasse.Location = new System.Drawing.Point(78, 123);
            this.txtStrasse.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtStrasse.Name = "txtStrasse";
            this.txtStrasse.Size = new System.Drawing.Size(244, 21);
            this.txtStrasse.TabIndex = 26;
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpLayout.SetColumnSpan(this.txtName, 2);
            this.txtName.Location = new System.Drawing.Point(78, 76);
            this.txtName.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(244, 21);
            this.txtName.TabIndex = 25;
            // 
            // txtVorname
            // 
            this.txtVorname.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpLayout.SetColumnSpan(this.txtVorname, 2);
            this.txtVorname.Location = new System.Drawing.Point(78, 46);
            this.txtVorname.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtVorname.Name = "txtVorname";
            this.txtVorname.Size = new System.Drawing.Size(244, 21);
            this.txtVorname.TabIndex = 24;
            // 
            // lblMail
            // 
            this.lblMail.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblMail.AutoSize = true;
            this.lblMail.BackColor = System.Drawing.Color.Transparent;
            this.lblMail.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMail.Location = new System.Drawing.Point(29, 254);
            this.lblMail.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblMail.Name = "lblMail";
            this.lblMail.Size = new System.Drawing.Size(46, 15);
            this.lblMail.TabIndex = 43;
            this.lblMail.Text = "lblMail";
            this.lblMail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMobil
            // 
            this.lblMobil.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblMobil.AutoSize = true;
            this.lblMobil.BackColor = System.Drawing.Color.Transparent;
            this.lblMobil.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMobil.Location = new System.Drawing.Point(23, 227);
            this.lblMobil.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblMobil.Name = "lblMobil";
            this.lblMobil.Size = new System.Drawing.Size(52, 15);
            this.lblMobil.TabIndex = 42;
            this.lblMobil.Text = "lblMobil";
            this.lblMobil.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTelefon
            // 
            this.lblTelefon.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblTelefon.AutoSize = true;
            this.lblTelefon.BackColor = System.Drawing.Color.Transparent;
            this.lblTelefon.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTelefon.Location = new System.Drawing.Point(13, 200);
            this.lblTelefon.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblTelefon.Name = "lblTelefon";
            this.lblTelefon.Size = new System.Drawing.Size(62, 15);
            this.lblTelefon.TabIndex = 41;
            this.lblTelefon.Text = "lblTelefon";
            this.lblTelefon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPLZOrt
            // 
            this.lblPLZOrt.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPLZOrt.AutoSize = true;
            this.lblPLZOrt.BackColor = System.Drawing.Color.Transparent;
            this.lblPLZOrt.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPLZOrt.Location = new System.Drawing.Point(14, 153);
            this.lblPLZOrt.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblPLZOrt.Name = "lblPLZOrt";
            this.lblPLZOrt.Size = new System.Drawing.Size(61, 15);
            this.lblPLZOrt.TabIndex = 40;
            this.lblPLZOrt.Text = "lblPLZOrt";
            this.lblPLZOrt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStrasse
            // 
            this.lblStrasse.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblStrasse.AutoSize = true;
            this.lblStrasse.BackColor = System.Drawing.Color.Transparent;
            this.lblStrasse.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStrasse.Location = new System.Drawing.Point(15, 126);
            this.lblStrasse.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblStrasse.Name = "lblStrasse";
            this.lblStrasse.Size = new System.Drawing.Size(60, 15);
            this.lblStrasse.TabIndex = 39;
            this.lblStrasse.Text = "lblStrasse";
            this.lblStrasse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblName
            // 
            this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(23, 79);
            this.lblName.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(52, 15);
            this.lblName.TabIndex = 38;
            this.lblName.Text = "lblName";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVorname
            // 
            this.lblVorname.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblVorname.AutoSize = true;
            this.lblVorname.BackColor = System.Drawing.Color.Transparent;
            this.lblVorname.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVorname.Location = new System.Drawing.Point(6, 49);
            this.lblVorname.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblVorname.Name = "lblVorname";
            this.lblVorname.Size = new System.Drawing.Size(69, 15);
            this.lblVorname.TabIndex = 37;
            this.lblVorname.Text = "lblVorname";
            this.lblVorname.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAnrede
            // 
            this.lblAnrede.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblAnrede.AutoSize = true;
            this.lblAnrede.BackColor = System.Drawing.Color.Transparent;
            this.lblAnrede.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAnrede.Location = new System.Drawing.Point(19, 19);
            this.lblAnrede.Margin = new System.Windows.Forms.Padding(0);
            this.lblAnrede.Name = "lblAnrede";
            this.lblAnrede.Size = new System.Drawing.Size(59, 15);
            this.lblAnrede.TabIndex = 36;
            this.lblAnrede.Text = "lblAnrede";
            this.lblAnrede.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpLayout
            // 
            this.tlpLayout.BackColor = System.Drawing.SystemColors.Control;
            this.tlpLayout.BackgroundImage = global::VeldaNia.Peanuts.Properties.Resources.hintergrund;
            this.tlpLayout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tlpLayout.ColumnCount = 6;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpLayout.Controls.Add(this.lblGefallen, 4, 0);
            this.tlpLayout.Controls.Add(this.lblAnrede, 0, 0);
            this.tlpLayout.Controls.Add(this.txtInfo, 1, 11);
            this.tlpLayout.Controls.Add(this.cboAnrede, 1, 0);
            this.tlpLayout.Controls.Add(this.lstGefallen, 4, 2);
            this.tlpLayout.Controls.Add(this.lblInfo, 0, 11);
            this.tlpLayout.Controls.Add(this.lblVorname, 0, 1);
            this.tlpLayout.Controls.Add(this.lblName, 0, 2);
            this.tlpLayout.Controls.Add(this.lblStrasse, 0, 4);
            this.tlpLayout.Controls.Add(this.txtMail, 1, 9);
            this.tlpLayout.Controls.Add(this.txtOrt, 2, 5);
            this.tlpLayout.Controls.Add(this.txtMobil, 1, 8);
            this.tlpLayout.Controls.Add(this.lblPLZOrt, 0, 5);
            this.tlpLayout.Controls.Add(this.txtTelefon, 1, 7);
            this.tlpLayout.Controls.Add(this.lblTelefon, 0, 7);
            this.tlpLayout.Controls.Add(this.lblMobil, 0, 8);
            this.tlpLayout.Controls.Add(this.lblMail, 0, 9);
            this.tlpLayout.Controls.Add(this.txtPLZ, 1, 5);
            this.tlpLayout.Controls.Add(this.txtVorname, 1, 1);
            this.tlpLayout.Controls.Add(this.txtStrasse, 1, 4);
            this.tlpLayout.Controls.Add(this.txtName, 1, 2);
            this.tlpLayout.Controls.Add(this.panSort, 4, 1);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpLayout.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.Padding = new System.Windows.Forms.Padding(6, 12, 12, 12);
            this.tlpLayout.RowCount = 12;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.Size = new System.Drawing.Size(592, 443);
            this.tlpLayout.TabIndex = 46;
            // 
            // lblGefallen
            // 
            this.lblGefallen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblGefallen.AutoSize = true;
            this.lblGefallen.BackColor = System.Drawing.Color.Transparent;
            this.tlpLayout.SetColumnSpan(this.lblGefallen, 2);
            this.lblGefallen.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGefallen.Location = new System.Drawing.Point(334, 22);
            this.lblGefallen.Name = "lblGefallen";
            this.lblGefallen.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblGefallen.Size = new System.Drawing.Size(67, 19);
            this.lblGefallen.TabIndex = 47;
            this.lblGefallen.Text = "lblGefallen";
            // 
            // cboAnrede
            // 
            this.cboAnrede.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.tlpLayout.SetColumnSpan(this.cboAnrede, 2);
            this.cboAnrede.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAnrede.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboAnrede.FormattingEnabled = true;
            this.cboAnrede.Location = new System.Drawing.Point(78, 15);
            this.cboAnrede.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cboAnrede.Name = "cboAnrede";
            this.cboAnrede.Size = new System.Drawing.Size(100, 23);
            this.cboAnrede.Sorted = true;
            this.cboAnrede.TabIndex = 23;
            // 
            // lstGefallen
            // 
            this.lstGefallen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpLayout.SetColumnSpan(this.lstGefallen, 2);
            this.lstGefallen.Comparer = null;
            this.lstGefallen.ContextMenuStrip = this.cmsGefallen;
            this.lstGefallen.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstGefallen.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstGefallen.FormattingEnabled = true;
            this.lstGefallen.IntegralHeight = false;
            this.lstGefallen.ItemHeight = 18;
            this.lstGefallen.Location = new System.Drawing.Point(334, 73);
            this.lstGefallen.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lstGefallen.Name = "lstGefallen";
            this.lstGefallen.PreviewWhileSorting = false;
            this.tlpLayout.SetRowSpan(this.lstGefallen, 8);
            this.lstGefallen.ScrollAlwaysVisible = true;
            this.lstGefallen.Size = new System.Drawing.Size(243, 199);
            this.lstGefallen.TabIndex = 46;
            this.lstGefallen.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstGefallen_MouseDoubleClick);
            this.lstGefallen.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstGefallen_DrawItem);
            this.lstGefallen.SelectedIndexChanged += new System.EventHandler(this.lstGefallen_SelectedIndexChanged);
            this.lstGefallen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstGefallen_MouseMove);
            // 
            // cmsGefallen
            // 
            this.cmsGefallen.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmsGefallen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNeu,
            this.miBearbeiten});
            this.cmsGefallen.Name = "cmsGefallen";
            this.cmsGefallen.Size = new System.Drawing.Size(144, 48);
            this.cmsGefallen.Opening += new System.ComponentModel.CancelEventHandler(this.cmsGefallen_Opening);
            // 
            // miNeu
            // 
            this.miNeu.Name = "miNeu";
            this.miNeu.Size = new System.Drawing.Size(143, 22);
            this.miNeu.Text = "Neu...";
            this.miNeu.Click += new System.EventHandler(this.miNeu_Click);
            // 
            // miBearbeiten
            // 
            this.miBearbeiten.Name = "miBearbeiten";
            this.miBearbeiten.Size = new System.Drawing.Size(143, 22);
            this.miBearbeiten.Text = "Bearbeiten...";
            this.miBearbeiten.Click += new System.EventHandler(this.miBearbeiten_Click);
            // 
            // panSort
            // 
            this.panSort.AutoSize = true;
            this.panSort.BackColor = System.Drawing.Color.Transparent;
            this.panSort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpLayout.SetColumnSpan(this.panSort, 2);
            this.panSort.Controls.Add(this.rbTitel);
            this.panSort.Controls.Add(this.rbRichtung);
            this.panSort.Controls.Add(this.rbDatum);
            this.panSort.Controls.Add(this.rbBewertung);
            this.panSort.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.panSort.Location = new System.Drawing.Point(334, 44);
            this.panSort.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panSort.Name = "panSort";
            this.panSort.Size = new System.Drawing.Size(110, 29);
            this.panSort.TabIndex = 48;
            // 
            // rbTitel
            // 
            this.rbTitel.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbTitel.Location = new System.Drawing.Point(82, 1);
            this.rbTitel.Margin = new System.Windows.Forms.Padding(1);
            this.rbTitel.Name = "rbTitel";
            this.rbTitel.Size = new System.Drawing.Size(25, 25);
            this.rbTitel.TabIndex = 3;
            this.rbTitel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbTitel.UseVisualStyleBackColor = true;
            this.rbTitel.CheckedChanged += new System.EventHandler(this.lstGefallen_SortierungChanged);
            // 
            // rbRichtung
            // 
            this.rbRichtung.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbRichtung.Location = new System.Drawing.Point(55, 1);
            this.rbRichtung.Margin = new System.Windows.Forms.Padding(1);
            this.rbRichtung.Name = "rbRichtung";
            this.rbRichtung.Size = new System.Drawing.Size(25, 25);
            this.rbRichtung.TabIndex = 2;
            this.rbRichtung.TabStop = true;
            this.rbRichtung.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbRichtung.UseVisualStyleBackColor = true;
            this.rbRichtung.CheckedChanged += new System.EventHandler(this.lstGefallen_SortierungChanged);
            // 
            // rbDatum
            // 
            this.rbDatum.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbDatum.Checked = true;
            this.rbDatum.Location = new System.Drawing.Point(28, 1);
            this.rbDatum.Margin = new System.Windows.Forms.Padding(1);
            this.rbDatum.Name = "rbDatum";
            this.rbDatum.Size = new System.Drawing.Size(25, 25);
            this.rbDatum.TabIndex = 1;
            this.rbDatum.TabStop = true;
            this.rbDatum.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbDatum.UseVisualStyleBackColor = true;
            this.rbDatum.CheckedChanged += new System.EventHandler(this.lstGefallen_SortierungChanged);
            // 
            // rbBewertung
            // 
            this.rbBewertung.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbBewertung.Location = new System.Drawing.Point(1, 1);
            this.rbBewertung.Margin = new System.Windows.Forms.Padding(1);
            this.rbBewertung.Name = "rbBewertung";
            this.rbBewertung.Size = new System.Drawing.Size(25, 25);
            this.rbBewertung.TabIndex = 0;
            this.rbBewertung.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbBewertung.UseVisualStyleBackColor = true;
            this.rbBewertung.CheckedChanged += new System.EventHandler(this.lstGefallen_SortierungChanged);
            // 
            // ttippGefallen
            // 
            this.ttippGefallen.AutoPopDelay = 5000;
            this.ttippGefallen.InitialDelay = 500;
            this.ttippGefallen.ReshowDelay = 50;
            // 
            // ttippSortierung
            // 
            this.ttippSortierung.AutoPopDelay = 5000;
            this.ttippSortierung.InitialDelay = 500;
            this.ttippSortierung.ReshowDelay = 50;
            // 
            // frmPersonGefallen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.AutoScrollMinSize = new System.Drawing.Size(580, 425);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(592, 443);
            this.Controls.Add(this.tlpLayout);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HideOnClose = true;
            this.Name = "frmPersonGefallen";
            this.TabText = "frmPersonGefallen";
            this.Text = "frmPersonGefallen";
            this.TransparencyKey = System.Drawing.Color.Transparent;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPersonGefallen_FormClosing);
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            this.cmsGefallen.ResumeLayout(false);
            this.panSort.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.TextBox txtOrt;
        private System.Windows.Forms.TextBox txtMail;
        private System.Windows.Forms.TextBox txtMobil;
        private System.Windows.Forms.TextBox txtTelefon;
        private System.Windows.Forms.TextBox txtPLZ;
        private System.Windows.Forms.TextBox txtStrasse;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtVorname;
        private System.Windows.Forms.Label lblMail;
        private System.Windows.Forms.Label lblMobil;
        private System.Windows.Forms.Label lblTelefon;
        private System.Windows.Forms.Label lblPLZOrt;
        private System.Windows.Forms.Label lblStrasse;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblVorname;
        private System.Windows.Forms.Label lblAnrede;
        private System.Windows.Forms.TableLayoutPanel tlpLayout;
        private System.Windows.Forms.ComboBox cboAnrede;
        /// <summary>
        /// The designer leaves Comparer null and the constructor assigns a GefallenItemSorter.
        /// lstGefallen_SortierungChanged does nothing while it is missing.
        /// </summary>
        private sortableListboxes.sortableListbox lstGefallen;
        private System.Windows.Forms.Label lblGefallen;
        private System.Windows.Forms.ToolTip ttippGefallen;
        private System.Windows.Forms.ContextMenuStrip cmsGefallen;
        private System.Windows.Forms.ToolStripMenuItem miNeu;
        private System.Windows.Forms.ToolStripMenuItem miBearbeiten;
        private System.Windows.Forms.Panel panSort;
        /// <summary>
        /// All four sort buttons share one CheckedChanged handler that reads which one is checked.
        /// rbDatum starts checked, so date order is the default.
        /// </summary>
        private System.Windows.Forms.RadioButton rbBewertung;
        private System.Windows.Forms.RadioButton rbTitel;
        private System.Windows.Forms.RadioButton rbRichtung;
        private System.Windows.Forms.RadioButton rbDatum;
        private System.Windows.Forms.ToolTip ttippSortierung;
}
}

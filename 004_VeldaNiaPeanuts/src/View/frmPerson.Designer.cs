namespace VeldaNia.Peanuts.View
{
    partial class frmPerson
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
            this.lblAnrede = new System.Windows.Forms.Label();
            this.cboAnrede = new System.Windows.Forms.ComboBox();
            this.lblVorname = new System.Windows.Forms.Label();
            this.txtVorname = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblStrasse = new System.Windows.Forms.Label();
            this.txtStrasse = new System.Windows.Forms.TextBox();
            this.lblPLZOrt = new System.Windows.Forms.Label();
            this.txtPLZ = new System.Windows.Forms.TextBox();
            this.txtOrt = new System.Windows.Forms.TextBox();
            this.lblMail = new System.Windows.Forms.Label();
            this.txtMail = new System.Windows.Forms.TextBox();
            this.lblTelefon = new System.Windows.Forms.Label();
            this.txtTelefon = new System.Windows.Forms.TextBox();
            this.lblMobil = new System.Windows.Forms.Label();
            this.txtMobil = new System.Windows.Forms.TextBox();
            this.lblBewertung = new System.Windows.Forms.Label();
            this.trackBewertung = new System.Windows.Forms.TrackBar();
            this.lblInfo = new System.Windows.Forms.Label();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.lblSchlagworte = new System.Windows.Forms.Label();
            this.trvSchlagworte = new VeldaNia.Peanuts.TreeviewExt.TreeviewExt();
            this.lblSchlagwortBewertung = new System.Windows.Forms.Label();
            this.trackSchlagwortBewertung = new System.Windows.Forms.TrackBar();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackBewertung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSchlagwortBewertung)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAnrede
            // 
            this.lblAnrede.Location = new System.Drawing.Point(12, 15);
            this.lblAnrede.Name = "lblAnrede";
            this.lblAnrede.Size = new System.Drawing.Size(90, 18);
            this.lblAnrede.Text = "lblAnrede";
            // 
            // cboAnrede
            // 
            this.cboAnrede.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAnrede.Location = new System.Drawing.Point(105, 12);
            this.cboAnrede.Name = "cboAnrede";
            this.cboAnrede.Size = new System.Drawing.Size(190, 23);
            this.cboAnrede.Sorted = true;
            this.cboAnrede.TabIndex = 0;
            // 
            // lblVorname
            // 
            this.lblVorname.Location = new System.Drawing.Point(12, 44);
            this.lblVorname.Name = "lblVorname";
            this.lblVorname.Size = new System.Drawing.Size(90, 18);
            this.lblVorname.Text = "lblVorname";
            // 
            // txtVorname
            // 
            this.txtVorname.Location = new System.Drawing.Point(105, 41);
            this.txtVorname.Name = "txtVorname";
            this.txtVorname.Size = new System.Drawing.Size(190, 22);
            this.txtVorname.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 73);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(90, 18);
            this.lblName.Text = "lblName";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(105, 70);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(190, 22);
            this.txtName.TabIndex = 2;
            // 
            // lblStrasse
            // 
            this.lblStrasse.Location = new System.Drawing.Point(12, 102);
            this.lblStrasse.Name = "lblStrasse";
            this.lblStrasse.Size = new System.Drawing.Size(90, 18);
            this.lblStrasse.Text = "lblStrasse";
            // 
            // txtStrasse
            // 
            this.txtStrasse.Location = new System.Drawing.Point(105, 99);
            this.txtStrasse.Name = "txtStrasse";
            this.txtStrasse.Size = new System.Drawing.Size(190, 22);
            this.txtStrasse.TabIndex = 3;
            // 
            // lblPLZOrt
            // 
            this.lblPLZOrt.Location = new System.Drawing.Point(12, 131);
            this.lblPLZOrt.Name = "lblPLZOrt";
            this.lblPLZOrt.Size = new System.Drawing.Size(90, 18);
            this.lblPLZOrt.Text = "lblPLZOrt";
            // 
            // txtPLZ
            // 
            this.txtPLZ.Location = new System.Drawing.Point(105, 128);
            this.txtPLZ.Name = "txtPLZ";
            this.txtPLZ.Size = new System.Drawing.Size(55, 22);
            this.txtPLZ.TabIndex = 4;
            // 
            // txtOrt
            // 
            this.txtOrt.Location = new System.Drawing.Point(165, 128);
            this.txtOrt.Name = "txtOrt";
            this.txtOrt.Size = new System.Drawing.Size(130, 22);
            this.txtOrt.TabIndex = 5;
            // 
            // lblMail
            // 
            this.lblMail.Location = new System.Drawing.Point(12, 160);
            this.lblMail.Name = "lblMail";
            this.lblMail.Size = new System.Drawing.Size(90, 18);
            this.lblMail.Text = "lblMail";
            // 
            // txtMail
            // 
            this.txtMail.Location = new System.Drawing.Point(105, 157);
            this.txtMail.Name = "txtMail";
            this.txtMail.Size = new System.Drawing.Size(190, 22);
            this.txtMail.TabIndex = 6;
            // 
            // lblTelefon
            // 
            this.lblTelefon.Location = new System.Drawing.Point(12, 189);
            this.lblTelefon.Name = "lblTelefon";
            this.lblTelefon.Size = new System.Drawing.Size(90, 18);
            this.lblTelefon.Text = "lblTelefon";
            // 
            // txtTelefon
            // 
            this.txtTelefon.Location = new System.Drawing.Point(105, 186);
            this.txtTelefon.Name = "txtTelefon";
            this.txtTelefon.Size = new System.Drawing.Size(190, 22);
            this.txtTelefon.TabIndex = 7;
            // 
            // lblMobil
            // 
            this.lblMobil.Location = new System.Drawing.Point(12, 218);
            this.lblMobil.Name = "lblMobil";
            this.lblMobil.Size = new System.Drawing.Size(90, 18);
            this.lblMobil.Text = "lblMobil";
            // 
            // txtMobil
            // 
            this.txtMobil.Location = new System.Drawing.Point(105, 215);
            this.txtMobil.Name = "txtMobil";
            this.txtMobil.Size = new System.Drawing.Size(190, 22);
            this.txtMobil.TabIndex = 8;
            // 
            // lblBewertung
            // 
            this.lblBewertung.Location = new System.Drawing.Point(12, 253);
            this.lblBewertung.Name = "lblBewertung";
            this.lblBewertung.Size = new System.Drawing.Size(90, 18);
            this.lblBewertung.Text = "lblBewertung";
            // 
            // trackBewertung
            // 
            this.trackBewertung.Location = new System.Drawing.Point(105, 247);
            this.trackBewertung.Maximum = 40;
            this.trackBewertung.Name = "trackBewertung";
            this.trackBewertung.Size = new System.Drawing.Size(190, 45);
            this.trackBewertung.TabIndex = 9;
            this.trackBewertung.TickFrequency = 10;
            this.trackBewertung.Value = 15;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 297);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(90, 18);
            this.lblInfo.Text = "lblInfo";
            // 
            // txtInfo
            // 
            this.txtInfo.AcceptsReturn = true;
            this.txtInfo.Location = new System.Drawing.Point(105, 294);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfo.Size = new System.Drawing.Size(190, 80);
            this.txtInfo.TabIndex = 10;
            // 
            // lblSchlagworte
            // 
            this.lblSchlagworte.Location = new System.Drawing.Point(310, 15);
            this.lblSchlagworte.Name = "lblSchlagworte";
            this.lblSchlagworte.Size = new System.Drawing.Size(238, 18);
            this.lblSchlagworte.Text = "lblSchlagworte";
            // 
            // trvSchlagworte
            // 
            this.trvSchlagworte.HideSelection = false;
            this.trvSchlagworte.Location = new System.Drawing.Point(310, 35);
            this.trvSchlagworte.Name = "trvSchlagworte";
            this.trvSchlagworte.ShowNodeToolTips = true;
            this.trvSchlagworte.Size = new System.Drawing.Size(238, 270);
            this.trvSchlagworte.TabIndex = 11;
            this.trvSchlagworte.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvSchlagworte_AfterSelect);
            // 
            // lblSchlagwortBewertung
            // 
            this.lblSchlagwortBewertung.Location = new System.Drawing.Point(310, 312);
            this.lblSchlagwortBewertung.Name = "lblSchlagwortBewertung";
            this.lblSchlagwortBewertung.Size = new System.Drawing.Size(238, 18);
            this.lblSchlagwortBewertung.Text = "lblSchlagwortBewertung";
            // 
            // trackSchlagwortBewertung
            // 
            this.trackSchlagwortBewertung.Location = new System.Drawing.Point(310, 330);
            this.trackSchlagwortBewertung.Maximum = 40;
            this.trackSchlagwortBewertung.Name = "trackSchlagwortBewertung";
            this.trackSchlagwortBewertung.Size = new System.Drawing.Size(238, 45);
            this.trackSchlagwortBewertung.TabIndex = 12;
            this.trackSchlagwortBewertung.TickFrequency = 10;
            this.trackSchlagwortBewertung.Value = 15;
            this.trackSchlagwortBewertung.ValueChanged += new System.EventHandler(this.trackSchlagwortBewertung_ValueChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(372, 385);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 27);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            // 
            // btnAbbrechen
            // 
            this.btnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbrechen.Location = new System.Drawing.Point(463, 385);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new System.Drawing.Size(85, 27);
            this.btnAbbrechen.TabIndex = 14;
            this.btnAbbrechen.Text = "btnAbbrechen";
            // 
            // frmPerson
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new System.Drawing.Size(560, 424);
            this.Controls.Add(this.lblAnrede);
            this.Controls.Add(this.cboAnrede);
            this.Controls.Add(this.lblVorname);
            this.Controls.Add(this.txtVorname);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblStrasse);
            this.Controls.Add(this.txtStrasse);
            this.Controls.Add(this.lblPLZOrt);
            this.Controls.Add(this.txtPLZ);
            this.Controls.Add(this.txtOrt);
            this.Controls.Add(this.lblMail);
            this.Controls.Add(this.txtMail);
            this.Controls.Add(this.lblTelefon);
            this.Controls.Add(this.txtTelefon);
            this.Controls.Add(this.lblMobil);
            this.Controls.Add(this.txtMobil);
            this.Controls.Add(this.lblBewertung);
            this.Controls.Add(this.trackBewertung);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.lblSchlagworte);
            this.Controls.Add(this.trvSchlagworte);
            this.Controls.Add(this.lblSchlagwortBewertung);
            this.Controls.Add(this.trackSchlagwortBewertung);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAbbrechen);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPerson";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmPerson";
            ((System.ComponentModel.ISupportInitialize)(this.trackBewertung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSchlagwortBewertung)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAnrede;
        private System.Windows.Forms.ComboBox cboAnrede;
        private System.Windows.Forms.Label lblVorname;
        private System.Windows.Forms.TextBox txtVorname;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblStrasse;
        private System.Windows.Forms.TextBox txtStrasse;
        private System.Windows.Forms.Label lblPLZOrt;
        private System.Windows.Forms.TextBox txtPLZ;
        private System.Windows.Forms.TextBox txtOrt;
        private System.Windows.Forms.Label lblMail;
        private System.Windows.Forms.TextBox txtMail;
        private System.Windows.Forms.Label lblTelefon;
        private System.Windows.Forms.TextBox txtTelefon;
        private System.Windows.Forms.Label lblMobil;
        private System.Windows.Forms.TextBox txtMobil;
        private System.Windows.Forms.Label lblBewertung;
        private System.Windows.Forms.TrackBar trackBewertung;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Label lblSchlagworte;
        private VeldaNia.Peanuts.TreeviewExt.TreeviewExt trvSchlagworte;
        private System.Windows.Forms.Label lblSchlagwortBewertung;
        private System.Windows.Forms.TrackBar trackSchlagwortBewertung;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAbbrechen;
    }
}

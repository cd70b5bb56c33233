/*
 * Closable variant of the startup window, with the same version, license and progress bar layout
 * plus a small close button in the top-right corner. The constructor shows the demo texts,
 * setLizenz swaps in the license holder's details when they are complete, and setProgressbar
 * advances the bar. Clicking the link tries to open its address and ignores any failure. Entering
 * the link hands focus to the one-pixel link at tab index 0.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;  

namespace VeldaNia.Peanuts.View {
	internal class frmKaufen : Form {
		private System.Windows.Forms.Label lblPName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblPCopyright;
		private System.Windows.Forms.ProgressBar pbLoadingStatus;
		private System.Windows.Forms.Label lblStrasse;
		private System.Windows.Forms.Label lblPLZOrt;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblLizensiertfuer;
		private System.Windows.Forms.LinkLabel llblVeldaNia;
		private System.Windows.Forms.LinkLabel llblFocusedElement;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components;

		internal frmKaufen(string Version) {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			lblVersion.Text = Version;
			lblLizensiertfuer.Text = "";
			lblName.Text = "Demoversion";
			lblStrasse.Text = "";
			lblPLZOrt.Text = "";
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
			    if( components != null )
					components.Dispose();
		    }
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung - 
		/// der Inhalt der Methode mit dem Code-Editor nicht ändern.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKaufen));
            this.lblLizensiertfuer = new System.Windows.Forms.Label();
            this.lblPName = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblPCopyright = new System.Windows.Forms.Label();
            this.pbLoadingStatus = new System.Windows.Forms.ProgressBar();
            this.lblStrasse = new System.Windows.Forms.Label();
            this.lblPLZOrt = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.llblVeldaNia = new System.Windows.Forms.LinkLabel();
            this.llblFocusedElement = new System.Windows.Forms.LinkLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLizensiertfuer
            // 
            this.lblLizensiertfuer.AutoSize = true;
            this.lblLizensiertfuer.BackColor = System.Drawing.Color.Transparent;
            this.lblLizensiertfuer.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblLizensiertfuer.ForeColor = System.Drawing.Color.Sienna;
            this.lblLizensiertfuer.Location = new System.Drawing.Point(12, 75);
            this.lblLizensiertfuer.Name = "lblLizensiertfuer";
            this.lblLizensiertfuer.Size = new System.Drawing.Size(115, 32);
            this.lblLizensiertfuer.TabIndex = 4;
            this.lblLizensiertfuer.Text = "Das Program ist \r\nlizensiert für:";
            this.lblLizensiertfuer.UseWaitCursor = true;
            // 
            // lblPName
            // 
            this.lblPName.AutoSize = true;
            this.lblPName.BackColor = System.Drawing.Color.Transparent;
            this.lblPName.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPName.ForeColor = System.Drawing.Color.Firebrick;
            this.lblPName.Location = new System.Drawing.Point(73, 26);
            this.lblPName.Name = "lblPName";
            this.lblPName.Size = new System.Drawing.Size(209, 33);
            this.lblPName.TabIndex = 3;
            this.lblPName.Text = "VeldaNia Peanuts";
            this.lblPName.UseWaitCursor = true;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblName.ForeColor = System.Drawing.Color.SaddleBrown;
            this.lblName.Location = new System.Drawing.Point(12, 117);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(57, 16);
            this.lblName.TabIndex = 5;
            this.lblName.Text = "lblName";
            this.lblName.UseWaitCursor = true;
            // 
            // lblPCopyright
            // 
            this.lblPCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPCopyright.BackColor = System.Drawing.Color.Transparent;
            this.lblPCopyright.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblPCopyright.ForeColor = System.Drawing.Color.Sienna;
            this.lblPCopyright.Location = new System.Drawing.Point(12, 205);
            this.lblPCopyright.Name = "lblPCopyright";
            this.lblPCopyright.Size = new System.Drawing.Size(341, 16);
            this.lblPCopyright.TabIndex = 6;
            this.lblPCopyright.Text = "Copyright   © 2007 by VeldaNia GmbH";
            this.lblPCopyright.UseWaitCursor = true;
            // 
            // pbLoadingStatus
            // 
            this.pbLoadingStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(205)))), ((int)(((byte)(131)))));
            this.pbLoadingStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbLoadingStatus.ForeColor = System.Drawing.Color.OrangeRed;
            this.pbLoadingStatus.Location = new System.Drawing.Point(0, 230);
            this.pbLoadingStatus.Name = "pbLoadingStatus";
            this.pbLoadingStatus.Size = new System.Drawing.Size(365, 17);
            this.pbLoadingStatus.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbLoadingStatus.TabIndex = 7;
            this.pbLoadingStatus.UseWaitCursor = true;
            // 
            // lblStrasse
            // 
            this.lblStrasse.AutoSize = true;
            this.lblStrasse.BackColor = System.Drawing.Color.Transparent;
            this.lblStrasse.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblStrasse.ForeColor = System.Drawing.Color.SaddleBrown;
            this.lblStrasse.Location = new System.Drawing.Point(12, 133);
            this.lblStrasse.Name = "lblStrasse";
            this.lblStrasse.Size = new System.Drawing.Size(72, 16);
            this.lblStrasse.TabIndex = 8;
            this.lblStrasse.Text = "lblStrasse";
            this.lblStrasse.UseWaitCursor = true;
            // 
            // lblPLZOrt
            // 
            this.lblPLZOrt.AutoSize = true;
            this.lblPLZOrt.BackColor = System.Drawing.Color.Transparent;
            this.lblPLZOrt.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblPLZOrt.ForeColor = System.Drawing.Color.SaddleBrown;
            this.lblPLZOrt.Location = new System.Drawing.Point(12, 149);
            this.lblPLZOrt.Name = "lblPLZOrt";
            this.lblPLZOrt.Size = new System.Drawing.Size(65, 16);
            this.lblPLZOrt.TabIndex = 9;
            this.lblPLZOrt.Text = "lblPLZOrt";
            this.lblPLZOrt.UseWaitCursor = true;
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.ForeColor = System.Drawing.Color.Firebrick;
            this.lblVersion.Location = new System.Drawing.Point(288, 41);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(27, 14);
            this.lblVersion.TabIndex = 10;
            this.lblVersion.Text = "1.0";
            this.lblVersion.UseWaitCursor = true;
            // 
            // llblVeldaNia
            // 
            this.llblVeldaNia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.llblVeldaNia.AutoSize = true;
            this.llblVeldaNia.BackColor = System.Drawing.Color.Transparent;
            this.llblVeldaNia.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.llblVeldaNia.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.llblVeldaNia.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.llblVeldaNia.LinkColor = System.Drawing.Color.Sienna;
            this.llblVeldaNia.Location = new System.Drawing.Point(161, 205);
            this.llblVeldaNia.Name = "llblVeldaNia";
            this.llblVeldaNia.Size = new System.Drawing.Size(85, 16);
            this.llblVeldaNia.TabIndex = 11;
            this.llblVeldaNia.TabStop = true;
            this.llblVeldaNia.Text = "VeldaNia GmbH";
            this.llblVeldaNia.UseWaitCursor = true;
            this.llblVeldaNia.VisitedLinkColor = System.Drawing.Color.Sienna;
            this.llblVeldaNia.Enter += new System.EventHandler(this.llblVeldaNia_Enter);
            this.llblVeldaNia.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblVeldaNia_LinkClicked);
            // 
            // llblFocusedElement
            // 
            this.llblFocusedElement.BackColor = System.Drawing.Color.Transparent;
            this.llblFocusedElement.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.llblFocusedElement.Location = new System.Drawing.Point(0, 0);
            this.llblFocusedElement.Name = "llblFocusedElement";
            this.llblFocusedElement.Size = new System.Drawing.Size(1, 1);
            this.llblFocusedElement.TabIndex = 0;
            this.llblFocusedElement.TabStop = true;
            this.llblFocusedElement.Text = "VeldaNia";
            this.llblFocusedElement.UseWaitCursor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(350, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(15, 14);
            this.btnClose.TabIndex = 14;
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.UseWaitCursor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmKaufen
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = VeldaNia.Peanuts.Properties.Resources.hintergrund;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(365, 247);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pbLoadingStatus);
            this.Controls.Add(this.llblVeldaNia);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblPLZOrt);
            this.Controls.Add(this.lblStrasse);
            this.Controls.Add(this.lblPCopyright);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblLizensiertfuer);
            this.Controls.Add(this.lblPName);
            this.Controls.Add(this.llblFocusedElement);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmKaufen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.UseWaitCursor = true;
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Maximum is assigned before Value because ProgressBar rejects a Value above Maximum. A
		/// too small maxValue, as in (5, 3), shows the error and becomes 5, so the bar ends full.
		/// </summary>
		internal void setProgressbar(int Value, int maxValue) {
			if (maxValue < Value) {
				MessageBox.Show(this, "maxValue muss mindesten " + Value + " sein.", "SplashForm.setProgressbar", MessageBoxButtons.OK, MessageBoxIcon.Error);
				maxValue = Value;
			}
			pbLoadingStatus.Maximum = maxValue;
			pbLoadingStatus.Value = Value;
			Application.DoEvents();
		}

		internal int ProgressValue {
			get { return pbLoadingStatus.Value; }
		}

		internal int ProgressMax {
			get { return pbLoadingStatus.Maximum; }
		}

		internal void setLizenz(string Name, string Strasse, string PLZOrt) {
			setLizenz(Name, Strasse, PLZOrt, Program.LangRes.getText("lblLizensiertfuer", "Splash"));
		}

		/// <summary>
		/// A null or empty name, or a null street or place, leaves all four labels unchanged.
		/// </summary>
		internal void setLizenz(string Name, string Strasse, string PLZOrt, string LizenzFuer) {
			if (Name != null && !Name.Equals("") && Strasse != null && PLZOrt != null) {
				lblLizensiertfuer.Text = LizenzFuer;
				lblName.Text = Name;
				lblStrasse.Text = Strasse;
				lblPLZOrt.Text = PLZOrt;
			}
		}

		private void llblVeldaNia_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// Without a browser (xdg-open on Linux) nothing opens and the notice stays.
			try {
				Process.Start("http://vendor.example");
			} catch (Exception) { }
		}

		private void llblVeldaNia_Enter(object sender, EventArgs e) {
			llblFocusedElement.Focus();
		}

        /// <summary>
        /// The title bar has no buttons because ControlBox is false, so this button is the visible
        /// way to close the form.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }
	}
}

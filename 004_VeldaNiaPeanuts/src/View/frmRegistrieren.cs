/*
 * Lets the user pick a key file and accepts it only when clsLizenz.openLizenz does not report it
 * as a demo licence. A valid file is copied into the executable's folder as Program.KeyDatei,
 * replacing any earlier key, and Program.Lizenz is swapped so it applies at once. An invalid key
 * shows a warning and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VeldaNia.Peanuts.View
{
    /// <summary>
    /// Freischalten: eine Schlüsseldatei wählen. Nur ein gültiger Schlüssel wird neben das
    /// Programm kopiert und gilt ab sofort, sonst bleibt die Testversion.
    /// </summary>
    internal class frmRegistrieren : Form
    {
        private Label lblVersion;
        private Label lblSchluessel;
        private TextBox txtSchluessel;
        private Button btnSuchen;
        private Button btnOK;
        private Button btnAbbrechen;

        internal frmRegistrieren(string Version)
        {
            InitializeComponent();
            autoBeschriftung.setBeschriftungen(this, Program.LangRes);
            lblVersion.Text = Application.ProductName + " " + Version;
        }

        private void btnSuchen_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (DialogResult.OK.Equals(ofd.ShowDialog(this)))
                txtSchluessel.Text = ofd.FileName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            clsLizenz Lizenz = clsLizenz.openLizenz(txtSchluessel.Text);
            // btnOK has no DialogResult of its own, so returning here leaves the dialog open for
            // another try.
            if (Lizenz.isDemo)
            {
                MessageBox.Show(this, Program.LangRes.getText("Ungueltig", this.Name), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Copying comes before assigning Program.Lizenz, so if the copy throws, the running
            // licence stays as it was.
            File.Copy(txtSchluessel.Text, Path.Combine(Application.StartupPath, Program.KeyDatei), true);
            Program.Lizenz = Lizenz;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblVersion = new Label();
            this.lblSchluessel = new Label();
            this.txtSchluessel = new TextBox();
            this.btnSuchen = new Button();
            this.btnOK = new Button();
            this.btnAbbrechen = new Button();
            this.SuspendLayout();
            this.lblVersion.Location = new Point(12, 12);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(400, 20);
            this.lblSchluessel.Location = new Point(12, 45);
            this.lblSchluessel.Name = "lblSchluessel";
            this.lblSchluessel.Size = new Size(100, 20);
            this.txtSchluessel.Location = new Point(115, 42);
            this.txtSchluessel.Name = "txtSchluessel";
            this.txtSchluessel.Size = new Size(265, 20);
            this.btnSuchen.Location = new Point(385, 41);
            this.btnSuchen.Name = "btnSuchen";
            this.btnSuchen.Size = new Size(30, 22);
            this.btnSuchen.Text = "...";
            this.btnSuchen.Click += new EventHandler(this.btnSuchen_Click);
            this.btnOK.Location = new Point(259, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnAbbrechen.DialogResult = DialogResult.Cancel;
            this.btnAbbrechen.Location = new Point(340, 80);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new Size(75, 23);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new Size(427, 115);
            this.Controls.AddRange(new Control[] { this.lblVersion, this.lblSchluessel, this.txtSchluessel, this.btnSuchen, this.btnOK, this.btnAbbrechen });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRegistrieren";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}

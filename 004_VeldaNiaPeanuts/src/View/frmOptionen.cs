/*
 * Shows the language list from MLLanguages with the current language preselected, and the current
 * database path. Picking another language sets Program.Sprache at once and relabels the dialog. OK
 * and Cancel only set DialogResult, so code outside the form reads cboSprache and txtDatenbank
 * afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static VeldaNia.ML.Languages;

namespace VeldaNia.Peanuts.View
{
    /// <summary>
    /// Optionen: Sprache (wird sofort umgestellt) und Pfad der Datenbank. Gespeichert wird
    /// beides vom Hauptfenster, wenn der Dialog mit OK geschlossen wird.
    /// </summary>
    internal class frmOptionen : Form
    {
        private Label lblSprache;
        private Label lblDatenbank;
        internal ComboBox cboSprache;
        internal TextBox txtDatenbank;
        private Button btnOK;
        private Button btnAbbrechen;

        internal frmOptionen()
        {
            InitializeComponent();
            autoBeschriftung.setBeschriftungen(this, Program.LangRes);
            foreach (string Sprache in MLLanguages.Sprachen)
                cboSprache.Items.Add(Sprache);
            cboSprache.SelectedItem = Program.Sprache;
            txtDatenbank.Text = Program.DatenbankPfad;
            // The handler is attached only after the preselection above, so filling the dialog
            // does not run it.
            cboSprache.SelectedIndexChanged += new EventHandler(cboSprache_SelectedIndexChanged);
        }

        private void cboSprache_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.Sprache = cboSprache.SelectedItem.ToString();
            autoBeschriftung.setBeschriftungen(this, Program.LangRes);
        }

        private void InitializeComponent()
        {
            this.lblSprache = new Label();
            this.lblDatenbank = new Label();
            this.cboSprache = new ComboBox();
            this.txtDatenbank = new TextBox();
            this.btnOK = new Button();
            this.btnAbbrechen = new Button();
            this.SuspendLayout();
            this.lblSprache.Location = new Point(12, 15);
            this.lblSprache.Name = "lblSprache";
            this.lblSprache.Size = new Size(100, 20);
            this.cboSprache.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSprache.Location = new Point(115, 12);
            this.cboSprache.Name = "cboSprache";
            this.cboSprache.Size = new Size(200, 21);
            this.lblDatenbank.Location = new Point(12, 45);
            this.lblDatenbank.Name = "lblDatenbank";
            this.lblDatenbank.Size = new Size(100, 20);
            this.txtDatenbank.Location = new Point(115, 42);
            this.txtDatenbank.Name = "txtDatenbank";
            this.txtDatenbank.Size = new Size(300, 20);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(259, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnAbbrechen.DialogResult = DialogResult.Cancel;
            this.btnAbbrechen.Location = new Point(340, 80);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new Size(75, 23);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new Size(427, 115);
            this.Controls.AddRange(new Control[] { this.lblSprache, this.cboSprache, this.lblDatenbank, this.txtDatenbank, this.btnOK, this.btnAbbrechen });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptionen";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

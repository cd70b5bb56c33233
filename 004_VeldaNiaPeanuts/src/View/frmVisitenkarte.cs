/*
 * Shows the program name with the major.minor.build version from the assembly. With a full licence
 * it adds the licensee's name, street and postcode/town from Program.Lizenz. With a demo licence
 * the name line shows the demo text and the address lines stay empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VeldaNia.Peanuts.View
{
    /// <summary>
    /// Info: Programm, Version und für wen es lizenziert ist (sonst "Demoversion")
    /// </summary>
    internal class frmVisitenkarte : Form
    {
        private Label lblProgramm;
        private Label lblLizensiertfuer;
        private Label lblName;
        private Label lblStrasse;
        private Label lblPLZOrt;
        private Button btnOK;

        internal frmVisitenkarte()
        {
            InitializeComponent();
            autoBeschriftung.setBeschriftungen(this, Program.LangRes);
            Version v = typeof(Program).Assembly.GetName().Version;
            lblProgramm.Text = Application.ProductName + " " + v.Major + "." + v.Minor + "." + v.Build;
            if (Program.Lizenz.isDemo)
            {
                lblLizensiertfuer.Text = "";
                // This text comes from the area "DB", and the heading below from "Splash", not
                // from this form's own area.
                lblName.Text = Program.LangRes.getText("Demoversion", "DB");
            }
            else
            {
                lblLizensiertfuer.Text = Program.LangRes.getText("lblLizensiertfuer", "Splash");
                lblName.Text = Program.Lizenz.Name;
                lblStrasse.Text = Program.Lizenz.Strasse;
                lblPLZOrt.Text = Program.Lizenz.PLZOrt;
            }
        }

        private void InitializeComponent()
        {
            this.lblProgramm = new Label();
            this.lblLizensiertfuer = new Label();
            this.lblName = new Label();
            this.lblStrasse = new Label();
            this.lblPLZOrt = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.lblProgramm.Font = new Font("Times New Roman", 12F, FontStyle.Bold);
            this.lblProgramm.Location = new Point(12, 12);
            this.lblProgramm.Size = new Size(300, 22);
            this.lblLizensiertfuer.Location = new Point(12, 45);
            this.lblLizensiertfuer.Size = new Size(300, 18);
            this.lblName.Location = new Point(12, 63);
            this.lblName.Size = new Size(300, 18);
            this.lblStrasse.Location = new Point(12, 81);
            this.lblStrasse.Size = new Size(300, 18);
            this.lblPLZOrt.Location = new Point(12, 99);
            this.lblPLZOrt.Size = new Size(300, 18);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(237, 125);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(324, 160);
            this.Controls.AddRange(new Control[] { this.lblProgramm, this.lblLizensiertfuer, this.lblName, this.lblStrasse, this.lblPLZOrt, this.btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVisitenkarte";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows the keyword tree so one keyword can be picked. The node selected when OK is clicked is
 * kept in _SelectedNode and returned by SelectedNode, which stays null after Cancel.
 */
using System;
using System.Windows.Forms;

namespace VeldaNia.Peanuts.View
{
    /// <summary>
    /// Dialog zur Auswahl eines Schlagwortes (Schlagworte.DialogSelectSchlagwort).
    /// </summary>
    internal class frmSelectSchlagwort : Form
    {
        private System.Windows.Forms.TreeView trvSchlagworte;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAbbrechen;
        private TreeNode _SelectedNode = null;

        internal frmSelectSchlagwort()
        {
            InitializeComponent();
            autoBeschriftung.setBeschriftungen(this, Program.LangRes);
            Schlagworte.fillTreeView(trvSchlagworte);
            // Decided once, from whatever selection filling the tree leaves.
            btnOK.Enabled = (trvSchlagworte.SelectedNode != null);
        }

        /// <summary>
        /// der beim OK gewählte Knoten (Tag = DB-ID) oder null; nach dem Schließen hat der Baum
        /// (unter Mono) keine Auswahl mehr
        /// </summary>
        internal TreeNode SelectedNode
        {
            get { return _SelectedNode; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The Click handler runs before the button's DialogResult OK closes the form, so the
            // selection is captured while it still exists.
            _SelectedNode = trvSchlagworte.SelectedNode;
        }

        #region Vom Windows Form-Designer generierter Code
        private void InitializeComponent()
        {
            this.trvSchlagworte = new System.Windows.Forms.TreeView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // trvSchlagworte
            // 
            this.trvSchlagworte.HideSelection = false;
            this.trvSchlagworte.Location = new System.Drawing.Point(12, 12);
            this.trvSchlagworte.Name = "trvSchlagworte";
            this.trvSchlagworte.ShowNodeToolTips = true;
            this.trvSchlagworte.Size = new System.Drawing.Size(276, 320);
            this.trvSchlagworte.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(110, 342);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 27);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAbbrechen
            // 
            this.btnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbrechen.Location = new System.Drawing.Point(203, 342);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new System.Drawing.Size(85, 27);
            this.btnAbbrechen.TabIndex = 2;
            this.btnAbbrechen.Text = "btnAbbrechen";
            // 
            // frmSelectSchlagwort
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new System.Drawing.Size(300, 380);
            this.Controls.Add(this.trvSchlagworte);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAbbrechen);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectSchlagwort";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmSelectSchlagwort";
            this.ResumeLayout(false);
        }
        #endregion
    }
}

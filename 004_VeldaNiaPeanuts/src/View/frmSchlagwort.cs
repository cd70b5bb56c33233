/*
 * Creates or edits a keyword: its name, description and the parent it sits under. The parent tree
 * hangs below an extra root tagged 0, which stands for the top level. When editing, the keyword's
 * own node is removed from that tree, so it cannot become its own ancestor. The OK handler stores
 * the chosen parent's tag and validates the trimmed name against the database before closing. The
 * caller then reads Schlagwort, Beschreibung, ParentID and ID.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace VeldaNia.Peanuts.View
{
    /// <summary>
    /// Dialog zum Anlegen und Bearbeiten eines Schlagwortes samt übergeordnetem Schlagwort.
    /// Das Speichern übernimmt der Aufrufer (Schlagworte.DialogNewSchlagwort/DialogEditSchlagwort).
    /// </summary>
    internal class frmSchlagwort : Form
    {
        private System.Windows.Forms.Label lblSchlagwort;
        private System.Windows.Forms.TextBox txtSchlagwort;
        private System.Windows.Forms.Label lblBeschreibung;
        private System.Windows.Forms.TextBox txtBeschreibung;
        private System.Windows.Forms.Label lblParent;
        private System.Windows.Forms.TreeView trvParent;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAbbrechen;

        /// <summary>
        /// DB-ID des bearbeiteten Schlagwortes, 0 für ein neues
        /// </summary>
        private int _ID = 0;
        /// <summary>
        /// Set only in btnOK_Click; it stays 0 if OK was never accepted.
        /// </summary>
        private int _ParentID = 0;

        /// <param name="node">neu: der Knoten, unter dem angelegt wird (null = oberste Ebene); bearbeiten: der Knoten des Schlagwortes</param>
        /// <param name="isNew">true, wenn ein neues Schlagwort angelegt wird</param>
        internal frmSchlagwort(TreeNode node, bool isNew)
        {
            InitializeComponent();
            autoBeschriftung.setBeschriftungen(this, Program.LangRes);

            // oberste Ebene als Wurzel; darunter alle Schlagworte
            TreeNode tnRoot = new TreeNode(Program.LangRes.getText("tnHauptschlagwort", this.Name));
            tnRoot.Tag = 0;
            trvParent.Nodes.Add(tnRoot);
            Schlagworte.fillTreeView(trvParent, -1, null, tnRoot);
            tnRoot.Expand();

            // Defaults to 0 (top level); a new keyword created under a node gets that node's Tag
            // as parent.
            int ParentID = 0;
            if (isNew)
            {
                if (node != null) ParentID = (int)node.Tag;
            }
            else
            {
                // Editing needs a non-null node whose Tag is an int DB ID.
                _ID = (int)node.Tag;
                txtSchlagwort.Text = node.Text;
                txtBeschreibung.Text = node.ToolTipText;
                if (node.Parent != null) ParentID = (int)node.Parent.Tag;
                OleDbDataReader reader = null;
                try
                {
                    // Column 2 (description) and column 3 (parent ID) replace the values taken
                    // from the tree node; if reading fails, the node's values stay.
                    reader = Program.Datenbank.getReaderSchlagwort(_ID);
                    if (reader.HasRows && reader.Read())
                    {
                        txtBeschreibung.Text = reader.GetString(2);
                        ParentID = reader.GetInt32(3);
                    }
                }
                catch (Exception) { }
                finally
                {
                    if (reader != null) reader.Close();
                }
                // das Schlagwort selbst und seine Unterschlagworte sind als übergeordnetes Schlagwort nicht wählbar
                TreeNode tnSelbst = Schlagworte.findTreeNodeFromDBID(tnRoot.Nodes, _ID);
                if (tnSelbst != null) tnSelbst.Remove();
            }
            // If ParentID is not found in the tree, the root is selected instead, which means the
            // top level.
            if (!Schlagworte.selectTreeNodeFromTagID(trvParent, trvParent.Nodes, ParentID))
            {
                trvParent.SelectedNode = tnRoot;
            }
        }

        internal string Schlagwort
        {
            // Trimmed, so the validation in btnOK_Click and the caller both see the name without
            // surrounding blanks.
            get { return txtSchlagwort.Text.Trim(); }
        }

        internal string Beschreibung
        {
            get { return txtBeschreibung.Text; }
        }

        /// <summary>
        /// DB-ID des übergeordneten Schlagwortes, 0 = oberste Ebene; beim OK gemerkt, denn nach dem
        /// Schließen hat der Baum (unter Mono) keine Auswahl mehr
        /// </summary>
        internal int ParentID
        {
            get { return _ParentID; }
        }

        internal int ID
        {
            get { return _ID; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Captured here because after closing the tree may have no selection; no selection
            // counts as the top level.
            _ParentID = (trvParent.SelectedNode == null) ? 0 : (int)trvParent.SelectedNode.Tag;
            // wie beim Umbenennen im Baum: nicht leer und unter demselben Parent nicht doppelt
            if (Schlagwort.Length > 0 && Program.Datenbank.isValidSchlagwort(_ID, Schlagwort, ParentID))
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // DialogResult stays unset, so the dialog remains open to correct the name.
                MessageBox.Show(this, Program.LangRes.getText("SchlagwortUngueltig", this.Name), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// btnOK has no DialogResult, so only btnOK_Click can close with OK; Esc goes through
        /// CancelButton and returns Cancel. Names are limited to 255 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSchlagwort = new System.Windows.Forms.Label();
            this.txtSchlagwort = new System.Windows.Forms.TextBox();
            this.lblBeschreibung = new System.Windows.Forms.Label();
            this.txtBeschreibung = new System.Windows.Forms.TextBox();
            this.lblParent = new System.Windows.Forms.Label();
            this.trvParent = new System.Windows.Forms.TreeView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSchlagwort
            // 
            this.lblSchlagwort.Location = new System.Drawing.Point(12, 15);
            this.lblSchlagwort.Name = "lblSchlagwort";
            this.lblSchlagwort.Size = new System.Drawing.Size(95, 18);
            this.lblSchlagwort.Text = "lblSchlagwort";
            // 
            // txtSchlagwort
            // 
            this.txtSchlagwort.Location = new System.Drawing.Point(110, 12);
            this.txtSchlagwort.MaxLength = 255;
            this.txtSchlagwort.Name = "txtSchlagwort";
            this.txtSchlagwort.Size = new System.Drawing.Size(258, 22);
            this.txtSchlagwort.TabIndex = 0;
            // 
            // lblBeschreibung
            // 
            this.lblBeschreibung.Location = new System.Drawing.Point(12, 44);
            this.lblBeschreibung.Name = "lblBeschreibung";
            this.lblBeschreibung.Size = new System.Drawing.Size(95, 18);
            this.lblBeschreibung.Text = "lblBeschreibung";
            // 
            // txtBeschreibung
            // 
            this.txtBeschreibung.AcceptsReturn = true;
            this.txtBeschreibung.Location = new System.Drawing.Point(110, 41);
            this.txtBeschreibung.Multiline = true;
            this.txtBeschreibung.Name = "txtBeschreibung";
            this.txtBeschreibung.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBeschreibung.Size = new System.Drawing.Size(258, 60);
            this.txtBeschreibung.TabIndex = 1;
            // 
            // lblParent
            // 
            this.lblParent.Location = new System.Drawing.Point(12, 112);
            this.lblParent.Name = "lblParent";
            this.lblParent.Size = new System.Drawing.Size(356, 18);
            this.lblParent.Text = "lblParent";
            // 
            // trvParent
            // 
            this.trvParent.HideSelection = false;
            this.trvParent.Location = new System.Drawing.Point(12, 132);
            this.trvParent.Name = "trvParent";
            this.trvParent.Size = new System.Drawing.Size(356, 220);
            this.trvParent.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(190, 362);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 27);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAbbrechen
            // 
            this.btnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbrechen.Location = new System.Drawing.Point(283, 362);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new System.Drawing.Size(85, 27);
            this.btnAbbrechen.TabIndex = 4;
            this.btnAbbrechen.Text = "btnAbbrechen";
            // 
            // frmSchlagwort
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new System.Drawing.Size(380, 400);
            this.Controls.Add(this.lblSchlagwort);
            this.Controls.Add(this.txtSchlagwort);
            this.Controls.Add(this.lblBeschreibung);
            this.Controls.Add(this.txtBeschreibung);
            this.Controls.Add(this.lblParent);
            this.Controls.Add(this.trvParent);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAbbrechen);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSchlagwort";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmSchlagwort";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

namespace VeldaNia.Peanuts.View
{
    partial class frmToolbar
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmToolbar));
            this.ilTabs = new System.Windows.Forms.ImageList(this.components);
            this.cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiPersonenNeu = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiPersonenDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiPersonen_01 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiPersonenLoeschen = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiSchlagworteNeu = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiSchlagworteDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiSchlagworteUmbenennen = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiSchlagworte_01 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiSchlagworteLoeschen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbox = new VeldaNia.Peanuts.Toolbox.ToolBox();
            this.cms.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilTabs
            // 
            this.ilTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTabs.ImageStream")));
            this.ilTabs.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTabs.Images.SetKeyName(0, "personen32.png");
            this.ilTabs.Images.SetKeyName(1, "x-office-address-bookAZ32.png");
            this.ilTabs.Images.SetKeyName(2, "Kategorien.ico");
            this.ilTabs.Images.SetKeyName(3, "XP search_32.ico");
            // 
            // cms
            // 
            this.cms.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.cms.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiPersonenNeu,
            this.cmiPersonenDetails,
            this.cmiPersonen_01,
            this.cmiPersonenLoeschen,
            this.cmiSchlagworteNeu,
            this.cmiSchlagworteDetails,
            this.cmiSchlagworteUmbenennen,
            this.cmiSchlagworte_01,
            this.cmiSchlagworteLoeschen});
            this.cms.Name = "cmsPersonen";
            this.cms.Size = new System.Drawing.Size(222, 170);
            this.cms.Text = "Personen";
            this.cms.Opening += new System.ComponentModel.CancelEventHandler(this.cms_Opening);
            // 
            // cmiPersonenNeu
            // 
            this.cmiPersonenNeu.Image = ((System.Drawing.Image)(resources.GetObject("cmiPersonenNeu.Image")));
            this.cmiPersonenNeu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.cmiPersonenNeu.Name = "cmiPersonenNeu";
            this.cmiPersonenNeu.Size = new System.Drawing.Size(221, 22);
            this.cmiPersonenNeu.Text = "cmiPersonenNeu";
            this.cmiPersonenNeu.Click += new System.EventHandler(this.cmiPersonenNeu_Click);
            // 
            // cmiPersonenDetails
            // 
            this.cmiPersonenDetails.Image = ((System.Drawing.Image)(resources.GetObject("cmiPersonenDetails.Image")));
            this.cmiPersonenDetails.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.cmiPersonenDetails.Name = "cmiPersonenDetails";
            this.cmiPersonenDetails.Size = new System.Drawing.Size(221, 22);
            this.cmiPersonenDetails.Text = "cmiPersonenDetails";
            this.cmiPersonenDetails.Click += new System.EventHandler(this.cmiPersonenDetails_Click);
            // 
            // cmiPersonen_01
            // 
            this.cmiPersonen_01.Name = "cmiPersonen_01";
            this.cmiPersonen_01.Size = new System.Drawing.Size(218, 6);
            // 
            // cmiPersonenLoeschen
            // 
            this.cmiPersonenLoeschen.Image = ((System.Drawing.Image)(resources.GetObject("cmiPersonenLoeschen.Image")));
            this.cmiPersonenLoeschen.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.cmiPersonenLoeschen.Name = "cmiPersonenLoeschen";
            this.cmiPersonenLoeschen.Size = new System.Drawing.Size(221, 22);
            this.cmiPersonenLoeschen.Text = "cmiPersonenLoeschen";
            this.cmiPersonenLoeschen.Click += new System.EventHandler(this.cmiPersonenLoeschen_Click);
            // 
            // cmiSchlagworteNeu
            // 
            this.cmiSchlagworteNeu.Image = ((System.Drawing.Image)(resources.GetObject("cmiSchlagworteNeu.Image")));
            this.cmiSchlagworteNeu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.cmiSchlagworteNeu.Name = "cmiSchlagworteNeu";
            this.cmiSchlagworteNeu.Size = new System.Drawing.Size(221, 22);
            this.cmiSchlagworteNeu.Text = "cmiSchlagworteNeu";
            this.cmiSchlagworteNeu.Click += new System.EventHandler(this.cmiSchlagworteNeu_Click);
            // 
            // cmiSchlagworteDetails
            // 
            this.cmiSchlagworteDetails.Image = ((System.Drawing.Image)(resources.GetObject("cmiSchlagworteDetails.Image")));
            this.cmiSchlagworteDetails.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.cmiSchlagworteDetails.Name = "cmiSchlagworteDetails";
            this.cmiSchlagworteDetails.Size = new System.Drawing.Size(221, 22);
            this.cmiSchlagworteDetails.Text = "cmiSchlagworteDetails";
            this.cmiSchlagworteDetails.Click += new System.EventHandler(this.cmiSchlagworteDetails_Click);
            // 
            // cmiSchlagworteUmbenennen
            // 
            this.cmiSchlagworteUmbenennen.Name = "cmiSchlagworteUmbenennen";
            this.cmiSchlagworteUmbenennen.Size = new System.Drawing.Size(221, 22);
            this.cmiSchlagworteUmbenennen.Text = "cmiSchlagworteUmbenennen";
            this.cmiSchlagworteUmbenennen.Click += new System.EventHandler(this.cmiSchlagworteUmbenennen_Click);
            // 
            // cmiSchlagworte_01
            // 
            this.cmiSchlagworte_01.Name = "cmiSchlagworte_01";
            this.cmiSchlagworte_01.Size = new System.Drawing.Size(218, 6);
            // 
            // cmiSchlagworteLoeschen
            // 
            this.cmiSchlagworteLoeschen.Image = ((System.Drawing.Image)(resources.GetObject("cmiSchlagworteLoeschen.Image")));
            this.cmiSchlagworteLoeschen.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.cmiSchlagworteLoeschen.Name = "cmiSchlagworteLoeschen";
            this.cmiSchlagworteLoeschen.Size = new System.Drawing.Size(221, 22);
            this.cmiSchlagworteLoeschen.Text = "cmiSchlagworteLoeschen";
            this.cmiSchlagworteLoeschen.Click += new System.EventHandler(this.cmiSchlagworteLoeschen_Click);
            // 
            // toolbox
            // 
            this.toolbox.AllowDrop = true;
            this.toolbox.AllowSwappingByDragDrop = false;
            this.toolbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(233)))), ((int)(((byte)(127)))));
            this.toolbox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.toolbox.ContextMenuStrip = this.cms;
            this.toolbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolbox.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolbox.InitialScrollDelay = 500;
            this.toolbox.ItemBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.toolbox.ItemBorderColor = System.Drawing.Color.Empty;
            this.toolbox.ItemHeight = 18;
            this.toolbox.ItemHoverColor = System.Drawing.SystemColors.ControlDarkDark;
            this.toolbox.ItemHoverTextColor = System.Drawing.SystemColors.ControlText;
            this.toolbox.ItemNormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(233)))), ((int)(((byte)(127)))));
            this.toolbox.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.toolbox.ItemSelectedColor = System.Drawing.Color.White;
            this.toolbox.ItemSelectedTextColor = System.Drawing.SystemColors.ControlText;
            this.toolbox.ItemSpacing = 1;
            this.toolbox.ItemTextFont = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolbox.LargeImageList = this.ilTabs;
            this.toolbox.LargeItemSize = new System.Drawing.Size(32, 32);
            this.toolbox.LayoutDelay = 10;
            this.toolbox.Location = new System.Drawing.Point(0, 0);
            this.toolbox.Name = "toolbox";
            this.toolbox.ScrollDelay = 60;
            this.toolbox.SelectAllTextWhileRenaming = true;
            this.toolbox.SelectedTabIndex = -1;
            this.toolbox.ShowOnlyOneItemPerRow = false;
            this.toolbox.Size = new System.Drawing.Size(252, 383);
            this.toolbox.SmallImageList = this.ilTabs;
            this.toolbox.SmallItemSize = new System.Drawing.Size(32, 32);
            this.toolbox.TabHeight = 36;
            this.toolbox.TabHoverTextColor = System.Drawing.SystemColors.ControlText;
            this.toolbox.TabIndex = 0;
            this.toolbox.TabNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.toolbox.TabSelectedTextColor = System.Drawing.SystemColors.ControlText;
            this.toolbox.TabSpacing = 2;
            this.toolbox.TabTextFont = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolbox.UseItemColorInRename = false;
            this.toolbox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.toolbox_MouseDoubleClick);
            this.toolbox.ItemSelectionChanged += new VeldaNia.Peanuts.Toolbox.ItemSelectionChangedHandler(this.toolbox_ItemSelectionChanged);
            this.toolbox.TabSelectionChanged += new VeldaNia.Peanuts.Toolbox.TabSelectionChangedHandler(this.toolbox_TabSelectionChanged);
            // 
            // frmToolbar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(252, 383);
            this.CloseButton = false;
            this.Controls.Add(this.toolbox);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Float)));
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmToolbar";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.TabText = "frmToolbar";
            this.Text = "frmToolbar";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmToolbar_FormClosed);
            this.Shown += new System.EventHandler(this.frmToolbar_Shown);
            this.cms.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private VeldaNia.Peanuts.Toolbox.ToolBox toolbox;
        private System.Windows.Forms.ImageList ilTabs;
        private System.Windows.Forms.ContextMenuStrip cms;
        private System.Windows.Forms.ToolStripMenuItem cmiPersonenNeu;
        private System.Windows.Forms.ToolStripMenuItem cmiPersonenDetails;
        private System.Windows.Forms.ToolStripSeparator cmiPersonen_01;
        private System.Windows.Forms.ToolStripMenuItem cmiPersonenLoeschen;
        private System.Windows.Forms.ToolStripMenuItem cmiSchlagworteNeu;
        private System.Windows.Forms.ToolStripMenuItem cmiSchlagworteDetails;
        private System.Windows.Forms.ToolStripSeparator cmiSchlagworte_01;
        private System.Windows.Forms.ToolStripMenuItem cmiSchlagworteLoeschen;
        private System.Windows.Forms.ToolStripMenuItem cmiSchlagworteUmbenennen;
    }
}

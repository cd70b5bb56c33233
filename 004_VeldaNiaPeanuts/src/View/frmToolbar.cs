/*
 * Builds a dockable side panel whose toolbox has three tabs: a search control, a keyword tree and
 * an alphabetically ordered person list. Whichever tab is active fills the shared frmErgebnisse
 * list with its selection. The person list and the keyword tree are read from Program.Datenbank,
 * and person captions are kept sorted by swapping neighbouring items. The context menu shows and
 * enables its items according to where it was opened, and stores the hit in a Tag that the click
 * handlers read later. PEvents notifications from other views refresh the list and tree, while
 * notifications raised by this form are skipped through the source check.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using static VeldaNia.ML.Languages;
using System.Data.OleDb;
using VeldaNia.Peanuts.Toolbox;
using System.Data;
using System.Drawing;

namespace VeldaNia.Peanuts.View
{
    internal partial class frmToolbar : if_PeanutsView
    {
        /// <summary>
        /// Kept in a field so that FormClosed can remove the same delegate instance that the
        /// constructor registered with MLLanguages.
        /// </summary>
        private LangChangeHandler lch;

        /// <summary>
        /// The tree handlers are held as fields so that SchlagworteChangedHandler can detach
        /// AfterSelect during a refill, and FormClosed can remove both.
        /// </summary>
        private TreeViewEventHandler _trvSchlagworte_AfterSelectHandler = null;
        private NodeLabelEditEventHandler _trvSchlagworte_AfterLabelEditHandler = null;

        /// <summary>
        /// Result list shared with the tabs. It stays null until Ergebnisse is assigned, and the
        /// result-filling handlers check for that or swallow the failure.
        /// </summary>
        private frmErgebnisse _Ergebnisse = null;

        /// <summary>
        /// These three delegates are created once in the constructor. The PEvents setter adds these
        /// same instances, and FormClosed removes them.
        /// </summary>
        private PeanutsEvents.GefallenDataChangedHandler _GefallenDataChangedHandler = null;
        private PeanutsEvents.SchlagworteChangedHandler _SchlagworteChangedHandler = null;
        private PeanutsEvents.PersonDataChangedHandler _PersonDataChangedHandler = null;

        /// <summary>
        /// The order matters here. Tabs must exist before LangChanged runs, because LangChanged
        /// indexes them to set their captions.
        /// </summary>
        public frmToolbar() : base(new System.Drawing.Size(260, 410))
        {
            InitializeComponent();

            // Replaces the item images the designer loaded from resources. Umbenennen has no
            // designer image, so it gets its only image here.
            cmiPersonenNeu.Image = ToolbarImage.getImage(ToolbarImage.Person.Neu);
            cmiPersonenDetails.Image = ToolbarImage.getImage(ToolbarImage.Person.Bearbeiten);
            cmiPersonenLoeschen.Image = ToolbarImage.getImage(ToolbarImage.Person.Loeschen);

            cmiSchlagworteNeu.Image = ToolbarImage.getImage(ToolbarImage.Schlagworte.Neu);
            cmiSchlagworteDetails.Image = ToolbarImage.getImage(ToolbarImage.Schlagworte.Bearbeiten);
            cmiSchlagworteUmbenennen.Image = ToolbarImage.getImage(ToolbarImage.Schlagworte.Umbennen);
            cmiSchlagworteLoeschen.Image = ToolbarImage.getImage(ToolbarImage.Schlagworte.Loeschen);

            // Creates the Suche, Schlagworte and Personen tabs together with their controls and
            // data.
            this.initToolbarTabs();

            // Applies the current language at once, instead of waiting for the first language
            // change. Passing Program.Sprache as newLang writes back the same value.
            this.LangChanged(null, null, Program.Sprache);

            // Later language switches arrive through this listener. It is removed again in
            // FormClosed.
            lch = new LangChangeHandler(this.LangChanged);
            MLLanguages.addLangChangeListener(lch);

            // Only the delegates are built here. They are subscribed when PEvents is assigned.
            this._PersonDataChangedHandler = new PeanutsEvents.PersonDataChangedHandler(this.PersonDataChangedHandler);
            this._SchlagworteChangedHandler = new PeanutsEvents.SchlagworteChangedHandler(this.SchlagworteChangedHandler);
            this._GefallenDataChangedHandler = new PeanutsEvents.GefallenDataChangedHandler(this.GefallenDataChangedHandler);

        }

        /// <summary>
        /// Stores the new language globally first, so that the following getText calls resolve
        /// against it. It then re-captions the form title (and therefore its tab text), the three
        /// tab headers and the context menu. For every lookup it uses this.Name as the resource
        /// section.
        /// </summary>
        private void LangChanged(VeldaNia.ML.Languages Src, string oldLang, string newLang)
        {
            Program.Sprache = newLang;

            this.Text = Program.LangRes.getText("Text", this.Name);
            this.toolbox[Tabs.Suche].Caption = Program.LangRes.getText("tabSuche", this.Name);
            this.toolbox[Tabs.Schlagworte].Caption = Program.LangRes.getText("tabSchlagworte", this.Name);
            this.toolbox[Tabs.Personen].Caption = Program.LangRes.getText("tabPersonen", this.Name);

            autoBeschriftung.setBeschriftungen(this.cms, Program.LangRes, this.Name);

        }

        #region INIT-Methoden

        /// <summary>
        /// Adds the tabs in a fixed order: Suche, Schlagworte, Personen. Each tab is filled right
        /// after it is added. The rest of the class reaches each tab through its Tabs constant, so
        /// the order and the constants must stay in step.
        /// </summary>
        private void initToolbarTabs()
        {
            ToolBoxTab tab = null;
            tab = new ToolBoxTab("Suche", 3);
            tab.LargeImageIndex = 0;
            this.toolbox.AddTab(tab);
            this.initSuche(tab);

            tab = new ToolBoxTab("Schlagworte", 1);
            tab.LargeImageIndex = 0;
            this.toolbox.AddTab(tab);
            this.initSchlagworte(tab);

            tab = new ToolBoxTab("Personen", 0);
            tab.LargeImageIndex = 0;
            this.toolbox.AddTab(tab);
            this.initPersonen(tab);

            // The panel starts on the search tab.
            this.toolbox.SelectedTabIndex = Tabs.Suche;
        }

        /// <summary>
        /// Rebuilds the person tab from ReaderPersonenItems. It reads column 0 as the id, 1 as the
        /// name text, 2 as the tooltip, and 3 and 4 as the two counts. If the reader has no rows,
        /// the tab keeps its current items. Any exception is swallowed.
        /// </summary>
        private void initPersonen(ToolBoxTab tab)
        {
            try
            {
                OleDbDataReader dr = Program.Datenbank.ReaderPersonenItems;
                if (dr.HasRows)
                {
                    // Layout is suspended while items are added one at a time, and resumed after
                    // the first item is selected.
                    this.toolbox.SuspendLayout();

                    tab.DeleteAllItems();

                    while (dr.Read())
                    {
                        // addItem sorts each new item into place. Rows therefore need not come
                        // back in caption order.
                        this.addItem(tab, dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetInt32(3), dr.GetInt32(4));
                    }

                    tab.SelectedItemIndex = 0;
                    this.toolbox.ResumeLayout();
                }
                dr.Close();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Builds a fresh TreeView as the content of the keyword tab and fills it through
        /// Schlagworte.fillTreeView.
        /// </summary>
        private void initSchlagworte(ToolBoxTab tab)
        {
            TreeView tv = new TreeView();

            tv.Name = "trvSchlagworte";
            tv.Font = this.toolbox.ItemTextFont;
            tv.Scrollable = true;
            tv.ShowNodeToolTips = true;
            tv.TreeViewNodeSorter = new TreeviewSorter();

            Schlagworte.fillTreeView(tv);

            // The first root node is selected before AfterSelect is attached. This initial
            // selection therefore does not query the database or touch the still-null result list.
            if (tv.Nodes.Count > 0)
            {
                tv.SelectedNode = tv.Nodes[0];
                tv.SelectedNode.EnsureVisible();
            }

            this._trvSchlagworte_AfterSelectHandler = new TreeViewEventHandler(this.trvSchlagworte_AfterSelect);
            this._trvSchlagworte_AfterLabelEditHandler = new NodeLabelEditEventHandler(Schlagworte.trvSchlagwortAfterLabelEdit);

            tv.AfterLabelEdit += this._trvSchlagworte_AfterLabelEditHandler;
            tv.AfterSelect += this._trvSchlagworte_AfterSelectHandler;
            // Keeps the selected node highlighted when the tree loses focus, for example while the
            // context menu is open.
            tv.HideSelection = false;

            tab.Control = tv;
        }

        /// <summary>
        /// The search control gets this form as its owner. Its ResultChangedEvent is routed to
        /// ctrlSuche_ResultChangedHandler, which fills Ergebnisse.
        /// </summary>
        private void initSuche(ToolBoxTab tab)
        {
            ctrlSuche cs = new ctrlSuche(this);

            tab.Control = cs;

            cs.ResultChangedEvent += this.ctrlSuche_ResultChangedHandler;
        }

        #endregion


        #region GET/SET-Methoden

        /// <summary>
        /// Write-once property. The first assignment stores the list, and any later assignment
        /// throws InvalidOperationException, even when the same instance is assigned again.
        /// </summary>
        internal frmErgebnisse Ergebnisse
        {
            get { return this._Ergebnisse; }
            set
            {
                if (this._Ergebnisse == null) this._Ergebnisse = value;
                else throw new InvalidOperationException("Dem Attribut '" + "Ergebnisse" + "' wurde bereits ein Wert zugewiesen.");
            }
        }

        /// <summary>
        /// True only when the keyword tab holds a TreeView with at least one root node. Any other
        /// case, or an exception, gives false.
        /// </summary>
        internal bool hasSchlagworte
        {
            get
            {
                Boolean returnValue = false;

                try
                {
                    TreeView tView = this.toolbox[Tabs.Schlagworte].Control as TreeView;

                    if (tView != null)
                    {
                        returnValue = (tView.Nodes.Count > 0);
                    }
                }
                catch (Exception e) { }

                return returnValue;
            }
        }

        #endregion


        /// <summary>
        /// Returns the panel to its start state: search tab selected and the search control reset.
        /// If the search tab holds no ctrlSuche, only the tab selection changes.
        /// </summary>
        internal void reset()
        {
            this.toolbox.SelectedTabIndex = Tabs.Suche;

            ctrlSuche cs = this.toolbox[Tabs.Suche].Control as ctrlSuche;

            if (cs != null)
            {
                cs.reset();
            }
        }

        #region EventHndler-Methoden

        /// <summary>
        /// Stores the event hub in the base and subscribes the three change handlers, but only when
        /// the value is not null. It then passes the same value to the search control. A missing
        /// search control ends in a NullReferenceException, which the catch swallows.
        /// </summary>
        internal override PeanutsEvents PEvents
        {
            set
            {
                base.PEvents = value;

                if (this.PEvents != null)
                {
                    this.PEvents.PersonDataChangedEvent += this._PersonDataChangedHandler;
                    this.PEvents.SchlagworteChangedEvent += this._SchlagworteChangedHandler;
                    this.PEvents.GefallenDataChangedEvent += this._GefallenDataChangedHandler;
                }

                try
                {
                    ctrlSuche cs = this.toolbox[Tabs.Suche].Control as ctrlSuche;
                    cs.PEvents = value;
                }
                catch (Exception e) { }
            }
        }

        /// <summary>
        /// Events raised by this form are skipped. Gefallen changes only matter while the search
        /// tab is showing, so the search is re-run and its result passes through
        /// ctrlSuche_ResultChangedHandler into Ergebnisse.
        /// </summary>
        private void GefallenDataChangedHandler(object Src, int GefallenID)
        {
            if (!this.Equals(Src))
            {
                if (this.toolbox[Tabs.Suche].Equals(this.toolbox.SelectedTab))
                {
                    ctrlSuche cs = this.toolbox[Tabs.Suche].Control as ctrlSuche;

                    if (cs != null)
                    {
                        cs.fireResultChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the keyword tree after a change from another view and tries to keep the current
        /// selection by its id.
        /// </summary>
        private void SchlagworteChangedHandler(object Src, int changedSchlagwortID)
        {
            if (!this.Equals(Src))
            {
                TreeView trvSchlagworte = this.toolbox[Tabs.Schlagworte].Control as TreeView;

                if (trvSchlagworte != null)
                {
                    // AfterSelect is detached so that the refill and reselection do not reload
                    // Ergebnisse for the intermediate nodes. The finally block re-attaches it even
                    // when the refill throws.
                    trvSchlagworte.AfterSelect -= this._trvSchlagworte_AfterSelectHandler;

                    try
                    {
                        // -1 stands for "no previous selection". It is kept when no node is
                        // selected, or when the node's Tag is not an Int32.
                        Int32 schlagwortID = -1;

                        if (trvSchlagworte.SelectedNode != null)
                        {
                            try {
                                schlagwortID = (Int32)trvSchlagworte.SelectedNode.Tag;
                            } catch (Exception e) { }
                        }
                        Schlagworte.fillTreeView(trvSchlagworte, changedSchlagwortID);

                        // If the old id is no longer found, for example because the keyword was
                        // deleted, the first root node is selected instead, provided one exists.
                        if (!Schlagworte.selectTreeNodeFromTagID(trvSchlagworte, trvSchlagworte.Nodes, schlagwortID))
                        {
                            if (trvSchlagworte.Nodes.Count > 0)
                            {
                                trvSchlagworte.SelectedNode = trvSchlagworte.Nodes[0];
                                trvSchlagworte.SelectedNode.EnsureVisible();
                            }
                        }

                    }
                    catch (Exception e) { }

                    finally
                    {
                        trvSchlagworte.AfterSelect += this._trvSchlagworte_AfterSelectHandler;
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the person by dbID in the person tab. If the person is found, that item is
        /// refreshed in place. If not, the person is read from the database and added in sorted
        /// order. Events from this form are skipped.
        /// </summary>
        private void PersonDataChangedHandler(Object Src, Int32 PersonenID, Boolean isGefallenDataChanged)
        {
            if (!this.Equals(Src))
            {
                Boolean personMissingFromToolbox = true;
                ToolBoxTab tBTab = this.toolbox[Tabs.Personen];
                // The loop stops at the first match, because the break leaves it as soon as an
                // item is refreshed.
                for (int i = 0; personMissingFromToolbox && i < tBTab.ItemCount; i++)
                {
                    if (tBTab[i].dbID == PersonenID)
                    {
                        PersonDataChanged(i);
                        personMissingFromToolbox = false;
                        break;
                    }
                }

                if (personMissingFromToolbox)
                {
                    OleDbDataReader dbR = null;
                    try
                    {
                        dbR = Program.Datenbank.getReaderPerson(PersonenID);

                        // Reader column layout used here and in PersonDataChanged: 2 Vorname, 3
                        // Nachname, 7 EMail, 8 Telefon, 9 Mobil, 11 and 12 the two counts.
                        if (dbR.HasRows && dbR.Read())
                        {
                            StringBuilder sb = new StringBuilder(dbR.GetString(3)); //Nachname vorne
                            sb.Append(", ");
                            sb.Append(dbR.GetString(2));  //Vorname

                            string Telefon = dbR.GetString(8);
                            string Mobil = dbR.GetString(9);
                            string EMail = dbR.GetString(7);

                            String Tooltipp = makePersonenTooltipp(Telefon, Mobil, EMail);

                            this.addItem(tBTab, PersonenID, sb.ToString(), Tooltipp, dbR.GetInt32(11), dbR.GetInt32(12));
                        }
                    }
                    catch (Exception e) { }
                    finally
                    {
                        if (dbR != null)
                        {
                            dbR.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-reads the person behind the item at ItemIndex and rebuilds its caption and tooltip.
        /// It then moves the item so the tab stays sorted by caption. Database and index errors are
        /// swallowed.
        /// </summary>
        private void PersonDataChanged(Int32 ItemIndex)
        {
            OleDbDataReader dbR = null;
            try {
                ToolBoxTab tBTab = this.toolbox[Tabs.Personen];
                ToolBoxItem tBItem = tBTab[ItemIndex];
                dbR = Program.Datenbank.getReaderPerson(tBItem.dbID);
                if (dbR.HasRows && dbR.Read())
                {
                    tBItem.Caption = makePersonenCaption(dbR.GetString(2), dbR.GetString(3), dbR.GetInt32(11), dbR.GetInt32(12));
                    tBItem.ToolTip = makePersonenTooltipp(dbR.GetString(8), dbR.GetString(9), dbR.GetString(7));

                    // Position des item aktualisieren
                    while (ItemIndex > 0 && tBItem.Caption.CompareTo(tBTab[ItemIndex - 1].Caption) < 0)
                    {
                        // The item bubbles toward the front while its caption sorts before its
                        // left neighbour. Example: in [A, C, D], if the item at index 2 is renamed
                        // to B, B < C swaps it to index 1, and B > A stops it there.
                        tBTab.SwapItems(tBItem, tBTab[ItemIndex - 1]);
                        ItemIndex--;
                    }
                    // Only one of the two loops can move the item. The item bubbles back while its
                    // caption sorts after its right neighbour. The comparison is the
                    // culture-sensitive string CompareTo, the same one addItem uses.
                    while (ItemIndex < tBTab.ItemCount - 1 && tBItem.Caption.CompareTo(tBTab[ItemIndex + 1].Caption) > 0)
                    {
                        tBTab.SwapItems(tBItem, tBTab[ItemIndex + 1]);
                        ItemIndex++;
                    }
                }
            }
            catch (Exception e) { }
            finally
            {
                if (dbR != null ) {
                    dbR.Close();
                }
            }
        }

        // Suchergebnis hat sich geändert
        private void ctrlSuche_ResultChangedHandler(object Src, ListBox.ObjectCollection Items)
        {
            // Results from the search control are applied only while the search tab is selected.
            // Otherwise they would overwrite what another tab put into Ergebnisse. Ergebnisse must
            // already be assigned here.
            if (this.toolbox.SelectedTabIndex == Tabs.Suche)
            {
                this.Ergebnisse.Items.Clear();
                this.Ergebnisse.Items.AddRange(Items);
                this.Ergebnisse.sortItems();
                this.Ergebnisse.SelectedItem = null;
            }
        }


        #endregion EventHndler-Methoden

        #region HILFS-Methoden

        /// <summary>
        /// Builds the caption "text  (erwiesen / angenommen)" with two spaces before the bracket.
        /// For example, text "Nachname, Vorname" with 2 and 5 gives "Nachname, Vorname  (2 / 5)".
        /// cmiPersonenLoeschen_Click relies on this exact layout to cut the counts off again.
        /// </summary>
        private string makePersonenCaption(string Item, Int32 erwiesen, Int32 angenommen)
        {
            // Anzahl der erwiesenen Gefallenenstelle und angenommenen Gefallenenstellen ergänzen
            StringBuilder Caption = new StringBuilder(Item);
            Caption.Append("  (");
            Caption.Append(erwiesen);
            Caption.Append(" / ");
            Caption.Append(angenommen);
            Caption.Append(")");

            return Caption.ToString();
        }

        /// <summary>
        /// Same layout as the overload above, but it assembles "Nachname, Vorname" from the two
        /// name parts itself.
        /// </summary>
        private string makePersonenCaption(string Vorname, string Nachname, Int32 erwiesen, Int32 angenommen)
        {
            // Anzahl der erwiesenen Gefallenenstelle und angenommenen Gefallenenstellen ergänzen
            StringBuilder Caption = new StringBuilder(Nachname);
            Caption.Append(", ");
            Caption.Append(Vorname);              
            Caption.Append("  (");
            Caption.Append(erwiesen);
            Caption.Append(" / ");
            Caption.Append(angenommen);
            Caption.Append(")");

            return Caption.ToString();
        }

        /// <summary>
        /// Three lines joined by "\n": phone, mobile and e-mail. Each line is preceded by its label
        /// from the "DB" resource section.
        /// </summary>
        private string makePersonenTooltipp(string Telefon, string Mobil, string EMail)
        {
            StringBuilder Tooltipp = new StringBuilder(Program.LangRes.getText("Tel", "DB"));
            Tooltipp.Append(" ");
            Tooltipp.Append(Telefon);
            Tooltipp.Append("\n");
            Tooltipp.Append(Program.LangRes.getText("Mobil", "DB"));
            Tooltipp.Append(" ");
            Tooltipp.Append(Mobil);
            Tooltipp.Append("\n");
            Tooltipp.Append(Program.LangRes.getText("EMail", "DB"));
            Tooltipp.Append(" ");
            Tooltipp.Append(EMail);

            return Tooltipp.ToString();
        }

        /// <summary>
        /// Appends the item and then moves it back toward the front until its predecessor's caption
        /// is not greater. Because the tab is already sorted, this one backward pass restores the
        /// order. The item is created with image index -1 and carries the database id in dbID. Any
        /// failure is swallowed, so a failed add leaves no error message.
        /// </summary>
        private void addItem(ToolBoxTab tab, Int32 ID, string Item, String Tooltipp, Int32 erwiesen, Int32 angenommen)
        {
            try
            {
                ToolBoxItem tbItem = new ToolBoxItem(makePersonenCaption(Item, erwiesen, angenommen), -1);
                tbItem.ToolTip = Tooltipp;
                tbItem.dbID = ID;

                tab.AddItem(tbItem);

                Int32 itemIndex = tab.ItemCount - 1;
                while (itemIndex > 0 && (tab[itemIndex].Caption.CompareTo(tab[itemIndex - 1].Caption)) < 0)
                {
                    tab.SwapItems(tab[itemIndex], tab[itemIndex - 1]);
                    itemIndex--;
                }
                tab.EnsureItemVisible(tbItem);
            }
            catch (Exception) { }
        }

        #endregion


        #region Serialize/Deserialize

        /// <summary>
        /// Sets the event hub first, so that subscriptions happen even when the value cannot be
        /// read. Data must be a plain integer, with surrounding white space allowed. Anything else
        /// leaves Suchbereich unchanged. The method always returns 1.
        /// </summary>
        internal override Int32 deserialize(PeanutsEvents PEvents, String Data)
        {
            this.PEvents = PEvents;

            try
            {
                Int32 suchButtonValue = Int32.Parse(Data, System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite,
                                                          System.Globalization.NumberFormatInfo.CurrentInfo);

                ctrlSuche cs = this.toolbox[Tabs.Suche].Control as ctrlSuche;

                cs.Suchbereich = suchButtonValue;
            }
            catch (Exception e) { }

            return 1;
        }

        protected override String GetPersistString()
        {
            // dem serialisierten string den Wert des "Suchen"-Buttons anhängen.
            ctrlSuche cs = this.toolbox[Tabs.Suche].Control as ctrlSuche;

            // The search control's Suchbereich is appended after a '|' to whatever the base class
            // persists. Without a search control, only the base string is written.
            StringBuilder sb = new StringBuilder(base.GetPersistString());

            if (cs != null)
            {
                sb.Append('|');
                sb.Append(cs.Suchbereich);
            }

            return sb.ToString();
        }

        #endregion

        #region AbteilungZuViel

        // Attribut Text von DockContent als Methode überschrieben, damit aus der Designansicht der Titel festgelegt werden kann.
        public override string Text
        {
            get
            {
                return base.Text;
            }
            // Writes both TabText and Text. This keeps the floating window title and the dock tab
            // caption identical.
            set
            {
                base.TabText =  value;
                base.Text = value;
            }
        }

        public new string TabText
        {
            get
            {
                return base.TabText;
            }
            // Mirrors the Text setter, so assigning either property updates both.
            set
            {
                base.TabText = value;
                base.Text = value;
            }
        }

        #endregion


        #region Toolbox

        /// <summary>
        /// On first display, the result list is docked below this panel's pane, taking 0.3 of the
        /// space, if it is not visible yet. The current selection is then replayed so the list is
        /// filled right away.
        /// </summary>
        private void frmToolbar_Shown(object sender, EventArgs e)
        {
            if (this._Ergebnisse != null && !this._Ergebnisse.Visible) {
                this._Ergebnisse.Show(this.DockHandler.PanelPane, WeifenLuo.WinFormsUI.Docking.DockAlignment.Bottom, 0.3);
            }

            // The item is only used by the Personen case. For the other tabs it is ignored.
            this.toolbox_ItemSelectionChanged(this.toolbox.SelectedTab.SelectedItem, null);
        }

        /// <summary>
        /// Undoes every subscription made in the constructor, the PEvents setter and
        /// initSchlagworte. PEvents must be non-null by then.
        /// </summary>
        private void frmToolbar_FormClosed(object sender, FormClosedEventArgs e)
        {
            MLLanguages.removeLangChangeListener(lch);

            this.PEvents.PersonDataChangedEvent -= this._PersonDataChangedHandler;
            this.PEvents.SchlagworteChangedEvent -= this._SchlagworteChangedHandler;
            this.PEvents.GefallenDataChangedEvent -= this._GefallenDataChangedHandler;

            TreeView trv = this.toolbox[Tabs.Schlagworte].Control as TreeView;
            if (trv != null)
            {
                trv.AfterSelect -= this._trvSchlagworte_AfterSelectHandler;
                trv.AfterLabelEdit -= this._trvSchlagworte_AfterLabelEditHandler;
            }
        }

        private void cms_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The mouse position is converted to the toolbox's client coordinates once and reused for every hit
            // test below. It is also stored in the menu's Tag.
            Point pt = this.toolbox.PointToClient(MousePosition);
            // The menu's own Tag receives the point. The Personen tab's Tag and the TreeView's Tag
            // receive the actual hit, which the menu click handlers read later.
            ContextMenuStrip contextMS = sender as ContextMenuStrip;

            contextMS.Tag = pt;

            // Alle Items als unsichtbar markieren.
            foreach (ToolStripItem tsi in contextMS.Items)
            {
                // Each open starts from nothing visible and nothing enabled. The branches below
                // then show only the group that fits the click position.
                tsi.Visible = false;
                tsi.Enabled = false;
            }

            // Ist es auf den Tab?
            Int32 tabIndex = this.toolbox.HitTestTab(pt.X, pt.Y);
            switch (tabIndex)
            {
                // On the Personen tab header, only "new" is usable. Clearing the tab's Tag makes
                // sure Details and Delete cannot act on a stale index.
                case Tabs.Personen: // Personenliste
                    this.visibleCMSItems(contextMS, "cmiPersonen");

                    this.toolbox[Tabs.Personen].Tag = null;

                    break;
                case Tabs.Schlagworte: // Schlagworteliste
                    this.visibleCMSItems(contextMS, "cmiSchlagworte");

                    // Hit-Test, auf welchen Node geklickt wurde.
                    TreeView treeView = this.toolbox[Tabs.Schlagworte].Control as TreeView;
                    // The hit test is stored even on a header click. Only the "new" item is
                    // enabled there, and it receives the hit node, which is null when no node was
                    // hit.
                    Point TVPt = treeView.PointToClient(MousePosition);
                    treeView.Tag = treeView.HitTest(TVPt);

                    break;
                case Tabs.Suche:     // Suche! Keine ContextMenus
                    break;
                // Not on a tab header. The menu only opens when the cursor lies in the selected
                // tab's item area or on the upper scroll button.
                default:
                    // Wenn Maus-Cursor in der Item-Area lag, selektiertes Tab öffnen.
                    if (this.toolbox.SelectedTab.ItemArea.Contains(pt) || this.toolbox.UpScroll.HitTest(pt.X, pt.Y))
                    {
                        Int32 selectedTabIndex = this.toolbox.SelectedTabIndex;
                        switch (selectedTabIndex)
                        {
                            case Tabs.Suche:     // Nothing
                                break;

                            case Tabs.Personen:     // Personenliste
                                this.visibleCMSItems(contextMS, "cmiPersonen");

                                // HitTestItem returns -1 when the click is between items. In that
                                // case only "new" stays enabled.
                                Int32 itemIndex = this.toolbox.SelectedTab.HitTestItem(pt.X, pt.Y);

                                if (itemIndex > -1)
                                {
                                    this.cmiPersonenDetails.Enabled = true;
                                    this.cmiPersonenLoeschen.Enabled = true;
                                    this.toolbox[Tabs.Personen].Tag = itemIndex;
                                }
                                else
                                {
                                    this.cmiPersonenDetails.Enabled = false;
                                    this.cmiPersonenLoeschen.Enabled = false;
                                    this.toolbox[Tabs.Personen].Tag = null;
                                }
                                

                                break;
                            case Tabs.Schlagworte:     // Schlagworteliste
                                this.visibleCMSItems(contextMS, "cmiSchlagworte");

                                // Hit-Test, auf welchen Node geklickt wurde.
                                TreeView tView = this.toolbox.SelectedTab.Control as TreeView;
                                Point tvPt = tView.PointToClient(MousePosition);
                                // Converts the point for the tree, because the tree has its own
                                // client coordinates.
                                TreeViewHitTestInfo htInfo = tView.HitTest(tvPt);
                                tView.Tag = htInfo;

                                switch (htInfo.Location)
                                {
                                    // Only a click on a node's label or the space to its right
                                    // counts as a node hit. That node becomes selected, which also
                                    // reloads Ergebnisse through AfterSelect.
                                    case TreeViewHitTestLocations.Label:
                                    case TreeViewHitTestLocations.RightOfLabel:

                                        this.cmiSchlagworteDetails.Enabled = true;
                                        this.cmiSchlagworteLoeschen.Enabled = true;
                                        this.cmiSchlagworteUmbenennen.Enabled = true;
                                        tView.SelectedNode = htInfo.Node;
                                        break;

                                    default:

                                        this.cmiSchlagworteDetails.Enabled = false;
                                        this.cmiSchlagworteLoeschen.Enabled = false;
                                        this.cmiSchlagworteUmbenennen.Enabled = false;
                                        break;
                                }

                                break;
                            default:
                                // Any other selected tab cancels the menu.
                                e.Cancel = true;
                                break;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows every item whose Name starts with the prefix, including the separators
        /// (cmiPersonen_01, cmiSchlagworte_01). It enables only the item named prefix + "Neu"; the
        /// string indexer yields null when no such item exists.
        /// </summary>
        private void visibleCMSItems(ContextMenuStrip cms, string NameStart)
        {
            foreach (ToolStripItem tsi in cms.Items)
            {
                if (tsi.Name.StartsWith(NameStart)) tsi.Visible = true;
            }
            ToolStripItem t = cms.Items[NameStart + "Neu"];
            if (t != null) t.Enabled = true;
        }

        /// <summary>
        /// A double click on a person opens the edit dialog. A miss gives index -1, which
        /// openPersonBearbeiten ignores.
        /// </summary>
        private void toolbox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.toolbox.SelectedTabIndex == Tabs.Personen)
            {
                Int32 itemIndex = this.toolbox.SelectedTab.HitTestItem(e.X, e.Y);

                this.openPersonBearbeiten(itemIndex);
            }
        }

        /// <summary>
        /// Without a working license, the purchase dialog is shown instead, with the program
        /// version formatted as "Major.Minor.Build". The same pattern is used by the other editing
        /// handlers.
        /// </summary>
        internal void cmiPersonenNeu_Click(object sender, EventArgs e)
        {
                if (Program.Lizenz.isWorking)
                {
                    frmPerson fP = new frmPerson(this.PEvents);
                    // The new person is only stored when the dialog returns OK and the last name
                    // has more than two characters.
                    if (DialogResult.OK.Equals(fP.ShowDialog(this.PanelPane.ParentForm)) && (fP.Nachname.Length > 2))
                    {
                        try
                        {
                            // Switches to the person tab before inserting, so the user sees the
                            // new entry. addItem then scrolls it into view.
                            this.toolbox.SelectedTabIndex = Tabs.Personen;

                            Int32 newID = Program.Datenbank.insertPerson(fP.Anrede, fP.Vorname, fP.Nachname,
                                                                         fP.Strasse, fP.PLZ, fP.Ort, fP.EMail,
                                                                         fP.Telefon, fP.Mobil, fP.Info,
                                                                         fP.Bewertung, fP.CheckedSchlagworte);

                            OleDbDataReader dbR = null;

                            try
                            {
                                // Re-reads the inserted row by its new id, so the caption and
                                // counts come from the database rather than from the dialog.
                                // Errors while reading are ignored, while errors from the insert
                                // show the database error box.
                                dbR = Program.Datenbank.getReaderPerson(newID);

                                if (dbR.HasRows)
                                {
                                    dbR.Read();
                                    StringBuilder sb = new StringBuilder(dbR.GetString(3));
                                    sb.Append(", ");
                                    sb.Append(dbR.GetString(2));
                                    this.addItem(this.toolbox[Tabs.Personen], dbR.GetInt32(0), sb.ToString(),
                                                 this.makePersonenTooltipp(dbR.GetString(8), dbR.GetString(9), dbR.GetString(7)),
                                                 dbR.GetInt32(11), dbR.GetInt32(12));
                                }
                            }
                            catch (Exception exN)
                            {
                            }
                            finally
                            {
                                if (dbR != null)
                                {
                                    dbR.Close();
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(this, Program.LangRes.getText("DBFehler", "DB"),
                                            Program.LangRes.getText("DBFehler.Titel", "DB"), MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                        }
                    }
                    fP.Dispose();
                }
                else
                {
                    new frmKaufen(string.Concat(typeof(Program).Assembly.GetName().Version.Major, ".", typeof(Program).Assembly.GetName().Version.Minor, ".", typeof(Program).Assembly.GetName().Version.Build)).ShowDialog(this);
                }
        }

        /// <summary>
        /// Uses the item index that cms_Opening stored in the Personen tab's Tag. A null Tag does
        /// nothing, and a Tag that is not an Int32 becomes -1, which is ignored further down.
        /// </summary>
        private void cmiPersonenDetails_Click(object sender, EventArgs e)
        {
            Int32 itemIndex = -1;

            if (toolbox[Tabs.Personen].Tag != null)
            {

                try
                {
                    itemIndex = (Int32)toolbox[Tabs.Personen].Tag;
                }
                catch (Exception exc)
                {
                    itemIndex = -1;
                }

                this.openPersonBearbeiten(itemIndex);
            }
        }

        private void cmiPersonenLoeschen_Click(object sender, EventArgs e)
        {
            if (Program.Lizenz.isWorking)
            {

                if (this.toolbox[Tabs.Personen].Tag != null)
                {
                    try
                    {
                        Int32 itemIndex = (Int32)this.toolbox[Tabs.Personen].Tag;
                        ToolBoxItem tbItem = this.toolbox[Tabs.Personen][itemIndex];

                        Dictionary<String, String> Filter = new Dictionary<String, String>();

                        // Anzahl entfernen, "Nachname, Vorname  (erwiesen / angenommen)"
                        Int32 vorNachname = tbItem.Caption.LastIndexOf('/');
                        // Cuts the counts off the caption to get the name alone. Example:
                        // "Nachname, Vorname  (12 / 5)". The first search finds the '/'. The
                        // second search starts two characters before it, skips over "(12" and
                        // lands on the second of the two spaces. Remove(vorNachname - 1) then
                        // drops both spaces and everything after them.
                        vorNachname = tbItem.Caption.LastIndexOf(' ', vorNachname - 2);

                        // The name is substituted into the localized confirmation text through the
                        // "$Bezeichnung" key.
                        Filter.Add("$Bezeichnung", tbItem.Caption.Remove(vorNachname - 1));

                        if (DialogResult.Yes.Equals(MessageBox.Show(this, Program.LangRes.getText("Person.Text", Filter, this.Name), Program.LangRes.getText("Person.Titel", this.Name), MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
                        {
                            // The database row is deleted first and the toolbox item second. If
                            // the removal throws, the item stays and the database error box is
                            // shown.
                            Program.Datenbank.removePerson(tbItem.dbID);
                            this.toolbox[Tabs.Personen].DeleteItem(tbItem);
                        }
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(this, Program.LangRes.getText("DBFehler", "DB"), Program.LangRes.getText("DBFehler.Titel", "DB"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                    // Prüfung für Demo-Version
            }
            else
            {
                new frmKaufen(string.Concat(typeof(Program).Assembly.GetName().Version.Major, ".", typeof(Program).Assembly.GetName().Version.Minor, ".", typeof(Program).Assembly.GetName().Version.Build)).ShowDialog(this);
            }
        }

        /// <summary>
        /// Removes the person's item from the person tab and its entry from the result list.
        /// Ergebnisse must be assigned before this is called.
        /// </summary>
        internal void removePersonFromToolbox(Int32 PersonenID)
        {
            for (Int32 i = 0; i < toolbox[Tabs.Personen].ItemCount; i++)
            {
                if (toolbox[Tabs.Personen][i].dbID == PersonenID)
                {
                    toolbox[Tabs.Personen].DeleteItem(toolbox[Tabs.Personen][i]);
                }
            }
            foreach(ErgebnissItem ei in this.Ergebnisse.Items){
                if (ei.PersonenID == PersonenID)
                {
                    this.Ergebnisse.Items.Remove(ei);
                    // Leaving the foreach right after Remove is required, because continuing to
                    // enumerate a collection after changing it would throw.
                    break;
                }
            }
        }

        private void cmiSchlagworteNeu_Click(object sender, EventArgs e)
        {
                if (Program.Lizenz.isWorking)
                {
                        // Reads the hit-test info that cms_Opening stored on the tree. The node it
                        // carries may be null, which means the menu was not opened over a node.
                        TreeViewHitTestInfo tvHTInfo = toolbox[Tabs.Schlagworte].Control.Tag as TreeViewHitTestInfo;
                        if (tvHTInfo != null)
                        {
                            Schlagworte.DialogNewSchlagwort(this, (System.Windows.Forms.TreeView)this.toolbox[Tabs.Schlagworte].Control, tvHTInfo.Node);
                        }
                    }
                    else
                    {
                    new frmKaufen(string.Concat(typeof(Program).Assembly.GetName().Version.Major, ".", typeof(Program).Assembly.GetName().Version.Minor, ".", typeof(Program).Assembly.GetName().Version.Build)).ShowDialog(this);
                    }
        }

        private void cmiSchlagworteDetails_Click(object sender, EventArgs e)
        {
                    if (Program.Lizenz.isWorking)
                {
                            TreeViewHitTestInfo tvHTInfo = toolbox[Tabs.Schlagworte].Control.Tag as TreeViewHitTestInfo;
                            if (tvHTInfo != null)
                            {
                                // Details is only enabled after a hit on a label, so the node is
                                // set whenever this item can be clicked.
                                Schlagworte.DialogEditSchlagwort(this, tvHTInfo.Node.TreeView, tvHTInfo.Node);
                            }
                } else
                {
                new frmKaufen(string.Concat(typeof(Program).Assembly.GetName().Version.Major, ".", typeof(Program).Assembly.GetName().Version.Minor, ".", typeof(Program).Assembly.GetName().Version.Build)).ShowDialog(this);
                }
        }

        private void cmiSchlagworteUmbenennen_Click(object sender, EventArgs e)
        {
                    if (Program.Lizenz.isWorking)
                {
                            TreeViewHitTestInfo tvHTInfo = toolbox[Tabs.Schlagworte].Control.Tag as TreeViewHitTestInfo;
                            if ((tvHTInfo != null) && (tvHTInfo.Node != null))
                            {
                                Schlagworte.DialogRename(tvHTInfo.Node);
                            }
                } else
                {
                new frmKaufen(string.Concat(typeof(Program).Assembly.GetName().Version.Major, ".", typeof(Program).Assembly.GetName().Version.Minor, ".", typeof(Program).Assembly.GetName().Version.Build)).ShowDialog(this);
                }
        }

        private void cmiSchlagworteLoeschen_Click(object sender, EventArgs e)
        {
                            // Works on the node that was under the cursor when the menu opened. A
                            // right click also selects that node, so it is normally the selected
                            // one as well.
                            if (Program.Lizenz.isWorking)
                {
                                TreeView schlagworteView = this.toolbox[Tabs.Schlagworte].Control as TreeView;

                                if (schlagworteView != null)
                                {
                                    TreeViewHitTestInfo tvHTInfo = schlagworteView.Tag as TreeViewHitTestInfo;
                                    if ((tvHTInfo != null) && (tvHTInfo.Node != null))
                                    {
                                        Schlagworte.DialogRemoveSchlagwort(this, tvHTInfo.Node);
                                    }
                                }
                    }
                    else
                    {
                    new frmKaufen(string.Concat(typeof(Program).Assembly.GetName().Version.Major, ".", typeof(Program).Assembly.GetName().Version.Minor, ".", typeof(Program).Assembly.GetName().Version.Build)).ShowDialog(this);
                    }
        }

        /// <summary>
        /// ItemIndex refers to the currently selected tab. Both callers only reach this method
        /// while the person tab is active. Indices below 0 are ignored.
        /// </summary>
        private void openPersonBearbeiten(Int32 ItemIndex)
        {
                                if (Program.Lizenz.isWorking)
                {

                                if (ItemIndex > -1)
                                {
                                    ToolBoxItem tBItem = this.toolbox.SelectedTab[ItemIndex];

                                    frmPerson fP = new frmPerson(this.PEvents, tBItem);

                                    if (DialogResult.OK.Equals(fP.ShowDialog(this.PanelPane.ParentForm)) && (fP.Nachname.Length > 2))
                                    {
                                        if (Program.Datenbank.updatePerson(tBItem.dbID, fP.Anrede, fP.Vorname, fP.Nachname,
                                                                          fP.Strasse, fP.PLZ, fP.Ort, fP.EMail, fP.Telefon,
                                                                          fP.Mobil, fP.Info, fP.Bewertung, fP.CheckedSchlagworte))
                                        {
                                            // Notifies the other views, with this form as the
                                            // source so that its own handler skips the event. It
                                            // then refreshes and re-sorts the edited item
                                            // directly.
                                            this.PEvents.firePersonDataChanged(this, tBItem.dbID, false);
                                            this.PersonDataChanged(ItemIndex);

                                        }
                                    }      
                                    fP.Dispose();
                                }
                    }
                    else
                    {
                    new frmKaufen(string.Concat(typeof(Program).Assembly.GetName().Version.Major, ".", typeof(Program).Assembly.GetName().Version.Minor, ".", typeof(Program).Assembly.GetName().Version.Build)).ShowDialog(this);
                    }
        }

        private void toolbox_TabSelectionChanged(ToolBoxTab sender, EventArgs e)
        {
            if (this.toolbox.SelectedTabIndex == Tabs.Personen) {
                // Only the Personen tab passes its selected item, because the item argument is
                // used only by case Tabs.Personen of toolbox_ItemSelectionChanged.
                this.toolbox_ItemSelectionChanged(this.toolbox.SelectedTab.SelectedItem, e);
            } else {
                // Other tabs pass null. Their cases in toolbox_ItemSelectionChanged do not read
                // the item.
                this.toolbox_ItemSelectionChanged(null, e);
            }
        }

        /// <summary>
        /// Refills Ergebnisse from the active tab: it re-runs the search, replays AfterSelect for
        /// the current keyword node, or shows the single selected person. Nothing happens until
        /// Ergebnisse is assigned.
        /// </summary>
        private void toolbox_ItemSelectionChanged(ToolBoxItem sender, EventArgs e)
        {
            if (this._Ergebnisse != null)
            {
                switch (this.toolbox.SelectedTabIndex)
                {
                    case Tabs.Suche: // Suche!
                        ctrlSuche cs = this.toolbox[Tabs.Suche].Control as ctrlSuche;

                        cs.fireResultChanged();
                        break;

                    case Tabs.Schlagworte: // Schlagworteliste!
                        TreeView tView = this.toolbox.SelectedTab.Control as TreeView;

                        this.trvSchlagworte_AfterSelect(tView, new TreeViewEventArgs(tView.SelectedNode, TreeViewAction.Unknown));

                        break;

                    case Tabs.Personen: // Personenliste

                        // With no selected person, the list simply stays empty.
                        this._Ergebnisse.Items.Clear();

                        if (sender != null)
                        {
                            this._Ergebnisse.Items.Add(new ErgebnissItem(this._Ergebnisse, sender.dbID));
                        }
                        this._Ergebnisse.SelectedItem = null;

                        break;
                }
            }
        }

        #endregion

        #region Schlagworte

        /// <summary>
        /// Loads every person linked to the selected keyword. The keyword id is read from the
        /// node's Tag and the node text is passed along. The list is sorted again after every added
        /// row.
        /// </summary>
        private void trvSchlagworte_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OleDbDataReader dbR = null;
            try {
                // The list is cleared before the query. A failure, such as a null node or a Tag
                // that is not an int, therefore leaves it empty, because the exception is
                // swallowed.
                this._Ergebnisse.Items.Clear();

                // hier aus TreeView das SchlagwortID rausziehen...
                dbR = Program.Datenbank.getReaderPersonenBewertungFromSchlagwortID((int)e.Node.Tag, e.Node.Text);
                if (dbR.HasRows)
                {
                    while (dbR.Read())
                    {
                        this._Ergebnisse.Items.Add(new ErgebnissItem(this._Ergebnisse, dbR, e.Node.Text));
                        this._Ergebnisse.sortItems();
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                if (dbR != null)
                {
                    dbR.Close();
                }
            }
            // The selection is cleared even after a failed load, so no stale entry stays selected.
            if (this._Ergebnisse != null)
            {
                this._Ergebnisse.SelectedItem = null;
            }
        }
        #endregion         // Schlagworte
    }
}

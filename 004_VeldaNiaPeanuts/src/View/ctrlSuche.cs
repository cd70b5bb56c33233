/*
 * Provides a search panel: a text box takes a pattern, and a tree of check boxes chooses which
 * person fields are searched. Matching rows are published as a list of ErgebnissItem objects.
 * Typing, or ticking one of the main tree nodes, runs search(). It turns the text into a LIKE
 * pattern, reads rows from Program.Datenbank and pumps messages between rows, while the counter
 * _Suchlauf lets a newer run cancel an older one. A new list that differs from _Items in count or
 * PersonenID order is stored and sent through ResultChangedEvent. Language and person-data
 * listeners are attached when the control lands on a form and detached when it leaves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace VeldaNia.Peanuts.View
{
    using static VeldaNia.ML.Languages;
    using System.Data.OleDb;

    /// <summary>
    /// Ein benutzerdefiniertes Steuerelement zum durchsichen der Datenbank.
    /// </summary>
    public partial class ctrlSuche : UserControl
    {
        /// <summary>
        /// Last published result list; hasResultChanged compares each new search with it, and it is
        /// replaced only when a result is fired.
        /// </summary>
        private System.Windows.Forms.ListBox.ObjectCollection _Items;
        private frmToolbar _frmToolbar;
        /// <summary>
        /// Kept in a field so that the same delegate instance is registered with and later removed
        /// from MLLanguages.
        /// </summary>
        private LangChangeHandler lch;
        /// <summary>
        /// Nummer der letzten Suche; eine neuere beendet die laufende
        /// </summary>
        private int _Suchlauf = 0;

        /// <summary>
        /// Set once through PEvents; the handler delegate below is stored so the same instance is
        /// added and removed as the control joins or leaves a form.
        /// </summary>
        private PeanutsEvents _PeanutsEvents;
        private PeanutsEvents.PersonDataChangedHandler _PersonDataChangedHandler;
        /// <summary>
        /// The transparency style is switched on before InitializeComponent because that method
        /// sets BackColor to Transparent, which WinForms rejects on a control without this style.
        /// </summary>
        internal ctrlSuche(frmToolbar Toolbar)
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            _frmToolbar = Toolbar;
            _Items = new System.Windows.Forms.ListBox.ObjectCollection(null);
            this.InitializeComponent();
            lch = new LangChangeHandler(this.LangChanged);
            // Nodes[0] is tnAlle, the single root node built in InitializeComponent.
            tveSuchbereich.SetChecked(tveSuchbereich.Nodes[0], TreeviewExt.TreeviewExt.CheckState.Checked);
            tveSuchbereich.ExpandAll();
            _PersonDataChangedHandler = new PeanutsEvents.PersonDataChangedHandler(PersonDataChangedHandler);
        }

        /// <summary>
        /// Relabels the caption and every tree node from the language resources, keyed by the
        /// control's or node's Name plus this control's Name; the new language is stored in
        /// Program.Sprache before the lookups run.
        /// </summary>
        private void LangChanged(VeldaNia.ML.Languages Src, string oldLang, string newLang)
        {
            Program.Sprache = newLang;
            this.lblSuchbereich.Text = Program.LangRes.getText(this.lblSuchbereich.Name, this.Name);
            this.beschrifteNodes(tveSuchbereich.Nodes);
        }

        /// <summary>
        /// Walks the node tree depth first, so nested nodes such as tnName under tnPerson are
        /// translated too.
        /// </summary>
        private void beschrifteNodes(System.Windows.Forms.TreeNodeCollection tnc)
        {
            foreach (System.Windows.Forms.TreeNode tn in tnc)
            {
                tn.Text = Program.LangRes.getText(tn.Name, this.Name);
                this.beschrifteNodes(tn.Nodes);
            }
        }

        /// <summary>
        /// Joining a form registers the language listener, applies the current language at once
        /// (old and new are passed equal) and subscribes to person-data changes; leaving a form
        /// undoes both. The PEvents setter calls this too, so an events object assigned after the
        /// control is on a form still gets subscribed.
        /// </summary>
        private void ctrlSuche_ParentChanged(object sender, EventArgs e)
        {
            Form f = this.FindForm();
            if (f != null)
            {
                MLLanguages.addLangChangeListener(lch);
                LangChanged(MLLanguages, Program.Sprache, Program.Sprache);
                // PEvents may still be null here; the subscription then happens when it is
                // assigned.
                if (PEvents != null)
                {
                    PEvents.PersonDataChangedEvent += _PersonDataChangedHandler;
                }
            }
            else
            {
                MLLanguages.removeLangChangeListener(lch);
                if (PEvents != null)
                {
                    PEvents.PersonDataChangedEvent -= _PersonDataChangedHandler;
                }
            }
        }

        /// <summary>
        /// Bekommt die Instanz der PeanutsEvents Klasse
        /// </summary>
        internal PeanutsEvents PEvents
        {
            get
            {
                return _PeanutsEvents;
            }
            // Assignment is one-shot: a second assignment, even of the same object, throws
            // MemberAccessException, which keeps the add and remove of the handler tied to a
            // single events object.
            set
            {
                if (_PeanutsEvents == null)
                {
                    _PeanutsEvents = value;
                    this.ctrlSuche_ParentChanged(this, new EventArgs());
                }
                else
                {
                    throw new MemberAccessException("PEvents wurde bereits zugewiesen. Eine erneute Zuweisung ist nicht möglich");
                }
            }
        }

        /// <summary>
        /// Notifications whose source is this control itself are ignored.
        /// </summary>
        private void PersonDataChangedHandler(object Src, int PersonenID, bool isGefallenDataChanged)
        {
            if (!this.Equals(Src))
            {
                OleDbDataReader reader = null;
                try
                {
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every edit. A null result means a newer search superseded this one, and an
        /// unchanged list is not fired again, so listeners only see real changes.
        /// </summary>
        private void txtSuche_TextChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ListBox.ObjectCollection newResult = search();
            if (newResult != null && hasResultChanged(newResult))
            {
                _Items = newResult;
                this.fireResultChanged(_Items);
            }
        }

        /// <summary>
        /// Only the five second-level nodes named here restart the search; a check change reported
        /// for tnAlle or for the leaves tnName, tnVorname, tnErwiesen and tnAngenommen does not
        /// trigger it by itself.
        /// </summary>
        private void tveSuchbereich_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Name.Equals("tnPerson")
             || e.Node.Name.Equals("tnSchlagworte")
             || e.Node.Name.Equals("tnOrt")
             || e.Node.Name.Equals("tnGefallen")
             || e.Node.Name.Equals("tnNotizen"))
            {
                this.txtSuche_TextChanged(sender, e);
            }
        }

        /// <summary>
        /// True when the root is in any state other than Unchecked and the text holds more than
        /// whitespace; otherwise search() returns an empty list.
        /// </summary>
        private bool canSearch
        {
            get
            {
                bool oc = (tveSuchbereich.GetChecked(tveSuchbereich.Nodes["tnAlle"]) != TreeviewExt.TreeviewExt.CheckState.Unchecked);
                oc &= (this.txtSuche.Text.Trim().Length > 0);
                return oc;
            }
        }
        /// <summary>
        /// Unlike canSearch, this and the other area flags count only the Checked state; any other
        /// state of the node means the area is not selected.
        /// </summary>
        private bool searchPerson
        {
            get
            {
                return (tveSuchbereich.GetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnPerson"]) == TreeviewExt.TreeviewExt.CheckState.Checked);
            }
        }
        private bool searchName
        {
            get
            {
                return (tveSuchbereich.GetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnPerson"].Nodes["tnName"]) == TreeviewExt.TreeviewExt.CheckState.Checked);
            }
        }
        private bool searchVorname
        {
            get
            {
                return (tveSuchbereich.GetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnPerson"].Nodes["tnVorname"]) == TreeviewExt.TreeviewExt.CheckState.Checked);
            }
        }
        private bool searchOrt
        {
            get
            {
                return (tveSuchbereich.GetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnOrt"]) == TreeviewExt.TreeviewExt.CheckState.Checked);
            }
        }
        private bool searchSchlagworte
        {
            get
            {
                return (tveSuchbereich.GetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnSchlagworte"]) == TreeviewExt.TreeviewExt.CheckState.Checked);
            }
        }
        private bool searchGefallen
        {
            get
            {
                return (tveSuchbereich.GetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnGefallen"]) == TreeviewExt.TreeviewExt.CheckState.Checked);
            }
        }
        private bool searchErwiesen
        {
            get
            {
                return (tveSuchbereich.GetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnGefallen"].Nodes["tnErwiesen"]) == TreeviewExt.TreeviewExt.CheckState.Checked);
            }
        }
        private bool searchAngenommen
        {
            get
            {
                return (tveSuchbereich.GetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnGefallen"].Nodes["tnAngenommen"]) == TreeviewExt.TreeviewExt.CheckState.Checked);
            }
        }
        private bool searchNotizen
        {
            get
            {
                return (tveSuchbereich.GetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnNotizen"]) == TreeviewExt.TreeviewExt.CheckState.Checked);
            }
        }

        /// <summary>
        /// Builds a fresh result list for the current text and tree. It returns an empty list when
        /// canSearch is false, and null when a newer run started meanwhile.
        /// </summary>
        private System.Windows.Forms.ListBox.ObjectCollection search()
        {
            System.Windows.Forms.ListBox.ObjectCollection newResult = new System.Windows.Forms.ListBox.ObjectCollection(new System.Windows.Forms.ListBox());
            // The loop below calls DoEvents, so a keystroke can enter search() again on the same
            // thread; lock(this) is reentrant for that thread and does not hold the nested call
            // back. The newer search ends this one, whose result is then dropped (null).
            int Suchlauf = ++_Suchlauf;
            lock (this)
            {
                if (canSearch)
                {
                    OleDbDataReader odbr = null;
                    try
                    {
                        // Example: the text Mü*er_1 becomes Mü*er[_]1 once the LIKE wildcards _
                        // and % are bracket-escaped. It then becomes %Mü%er[_]1% after ? and * are
                        // mapped to _ and % and the pattern is wrapped for a contains match.
                        string search = txtSuche.Text.Replace("_", "[_]").Replace("%", "[%]");
                        string richSearch = "%" + search.Replace('?', '_').Replace('*', '%') + "%";

                        // Each flag is read from the tree once, here, so ticking a box while rows
                        // are being read does not change this query.
                        odbr = Program.Datenbank.getReaderPersonenBewertungFromSuchbegriff(richSearch,
                                                                        this.searchPerson,
                                                                        this.searchName,
                                                                        this.searchVorname,
                                                                        this.searchOrt,
                                                                        this.searchSchlagworte,
                                                                        this.searchGefallen,
                                                                        this.searchErwiesen,
                                                                        this.searchAngenommen,
                                                                        this.searchNotizen);
                        if (odbr.HasRows)
                        {
                            // The pattern is handed to each item only when keywords are searched;
                            // otherwise the items get null.
                            string searchSchlag = this.searchSchlagworte ? richSearch : null;
                            // The counter is tested before Read, so once a newer search has
                            // started no further row is read; the DoEvents call inside the loop is
                            // where such a newer search can start.
                            while (Suchlauf == _Suchlauf && odbr.Read())
                            {
                                System.Windows.Forms.Application.DoEvents();
                                newResult.Add(new ErgebnissItem(_frmToolbar.Ergebnisse, odbr, searchSchlag));
                            }
                        }

                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Closing in finally frees the reader whether the loop ended normally, was
                        // cut short by a newer search or hit an exception; an exception is
                        // swallowed and the rows added so far are kept.
                        if (odbr != null)
                        {
                            odbr.Close();
                        }
                    }
                }
            }
            // Example: run 3 pumps a keystroke that starts run 4; run 3 then sees _Suchlauf == 4
            // and returns null, so only run 4's list reaches its caller.
            return (Suchlauf == _Suchlauf) ? newResult : null;
        }


        /// <summary>
        /// Order-sensitive: true when the counts differ or any position holds a different
        /// PersonenID. Example: old IDs 5,7 against new 7,5 count as changed; the same IDs in the
        /// same order do not, even if other fields of those rows changed.
        /// </summary>
        private bool hasResultChanged(System.Windows.Forms.ListBox.ObjectCollection NewResult)
        {
            bool isResultChanged = (NewResult.Count != _Items.Count);
            for (int i = 0; (!isResultChanged) && (i < NewResult.Count); i++)
            {
                ErgebnissItem ergebnissItemNew = (NewResult[i] as ErgebnissItem);
                ErgebnissItem ergebnissItemOld = (_Items[i] as ErgebnissItem);
                isResultChanged = ergebnissItemNew.PersonenID != ergebnissItemOld.PersonenID;
            }
            return isResultChanged;
        }

        /// <summary>
        /// Listeners receive this control as source and the whole new item list.
        /// </summary>
        internal delegate void ResultChangedHandler(object Src, System.Windows.Forms.ListBox.ObjectCollection Items);
        private ResultChangedHandler resultChangedHandler;

        /// <summary>
        /// The synchronized accessors lock this instance while the delegate chain is changed.
        /// </summary>
        internal event ResultChangedHandler ResultChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                resultChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                resultChangedHandler -= value;
            }
        }

        /// <summary>
        /// Exceptions from handlers are caught and dropped; as with any multicast delegate, a
        /// throwing handler also skips the handlers after it in the chain.
        /// </summary>
        private void fireResultChanged(System.Windows.Forms.ListBox.ObjectCollection Items)
        {
            if (resultChangedHandler != null)
            {
                try
                {
                    resultChangedHandler(this, Items);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Unlike the text path, this runs the search again and always fires, even when the result
        /// has not changed, unless a newer search replaced it.
        /// </summary>
        internal void fireResultChanged()
        {
            System.Windows.Forms.ListBox.ObjectCollection newResult = search();
            if (newResult != null)
            {
                this._Items = newResult;
                this.fireResultChanged(_Items);
            }
        }

        /// <summary>
        /// Selecting all on entry lets a new term replace the old one as soon as typing starts.
        /// </summary>
        private void txtSuche_Enter(object sender, EventArgs e)
        {
            txtSuche.SelectAll();
        }

        /// <summary>
        /// Focus entering the control is passed on to the text box.
        /// </summary>
        private void ctrlSuche_Enter(object sender, EventArgs e)
        {
            txtSuche.Focus();
        }

        /// <summary>
        /// Clearing the text raises TextChanged, whose empty result is fired if the previous list
        /// was not empty. Then every search area is ticked, because 127 has all seven bits set.
        /// </summary>
        internal void reset()
        {
            txtSuche.Text = "";
            Suchbereich = 127;
            this.txtSuche.Focus();
        }

        /// <summary>
        /// Seven-bit mask of the search areas: 64 Notizen, 32 Name, 16 Vorname, 8 Ort, 4
        /// Schlagworte, 2 Erwiesen, 1 Angenommen. Example: only Name and Ort checked gives 32 | 8 =
        /// 40. The parents tnPerson and tnGefallen have no bit of their own and are not read or set
        /// here.
        /// </summary>
        internal int Suchbereich
        {
            get
            {
                int suchbereich = 0;
                if (searchNotizen)
                {
                    // Plain assignment is enough because this is the first bit tested.
                    suchbereich = 64;
                }
                if (searchName)
                {
                    suchbereich |= 32;
                }
                if (searchVorname)
                {
                    suchbereich |= 16;
                }
                if (searchOrt)
                {
                    suchbereich |= 8;
                }
                if (searchSchlagworte)
                {
                    suchbereich |= 4;
                }
                if (searchErwiesen)
                {
                    suchbereich |= 2;
                }
                if (searchAngenommen)
                {
                    suchbereich |= 1;
                }

                return suchbereich;
            }
            set
            {
                // Each bit is tested on its own, so bits above 64 in the value are ignored.
                TreeviewExt.TreeviewExt.CheckState check = TreeviewExt.TreeviewExt.CheckState.Checked;
                check = ((value & 64) > 0 ? TreeviewExt.TreeviewExt.CheckState.Checked : TreeviewExt.TreeviewExt.CheckState.Unchecked);
                tveSuchbereich.SetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnNotizen"], check);

                check = ((value & 32) > 0 ? TreeviewExt.TreeviewExt.CheckState.Checked : TreeviewExt.TreeviewExt.CheckState.Unchecked);
                tveSuchbereich.SetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnPerson"].Nodes["tnName"], check);

                check = ((value & 16) > 0 ? TreeviewExt.TreeviewExt.CheckState.Checked : TreeviewExt.TreeviewExt.CheckState.Unchecked);
                tveSuchbereich.SetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnPerson"].Nodes["tnVorname"], check);

                check = ((value & 8) > 0 ? TreeviewExt.TreeviewExt.CheckState.Checked : TreeviewExt.TreeviewExt.CheckState.Unchecked);
                tveSuchbereich.SetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnOrt"], check);

                check = ((value & 4) > 0 ? TreeviewExt.TreeviewExt.CheckState.Checked : TreeviewExt.TreeviewExt.CheckState.Unchecked);
                tveSuchbereich.SetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnSchlagworte"], check);

                check = ((value & 2) > 0 ? TreeviewExt.TreeviewExt.CheckState.Checked : TreeviewExt.TreeviewExt.CheckState.Unchecked);
                tveSuchbereich.SetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnGefallen"].Nodes["tnErwiesen"], check);

                check = ((value & 1) > 0 ? TreeviewExt.TreeviewExt.CheckState.Checked : TreeviewExt.TreeviewExt.CheckState.Unchecked);
                tveSuchbereich.SetChecked(tveSuchbereich.Nodes["tnAlle"].Nodes["tnGefallen"].Nodes["tnAngenommen"], check);
            }
        }
    }

    partial class ctrlSuche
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
            // components holds designer-created components; child controls are disposed by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Name");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Vorname");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Person", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Ort");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Notizen");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Schlagworte");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Angenommen");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Erwiesen");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Gefallen", new System.Windows.Forms.TreeNode[] {
            treeNode7,
            treeNode8});
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Alle", new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode9});
            this.tlpSuche = new System.Windows.Forms.TableLayoutPanel();
            this.txtSuche = new System.Windows.Forms.TextBox();
            this.tveSuchbereich = new VeldaNia.Peanuts.TreeviewExt.TreeviewExt();
            this.lblSuchbereich = new System.Windows.Forms.Label();
            this.lblLineBottom = new System.Windows.Forms.Label();
            this.lblLineTop = new System.Windows.Forms.Label();
            this.lblLineLeft = new System.Windows.Forms.Label();
            this.lblLineRight = new System.Windows.Forms.Label();
            this.tlpSuche.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpSuche
            // 
            this.tlpSuche.AutoSize = true;
            this.tlpSuche.ColumnCount = 3;
            this.tlpSuche.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSuche.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSuche.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSuche.Controls.Add(this.txtSuche, 0, 1);
            this.tlpSuche.Controls.Add(this.tveSuchbereich, 1, 4);
            this.tlpSuche.Controls.Add(this.lblSuchbereich, 1, 2);
            this.tlpSuche.Controls.Add(this.lblLineBottom, 0, 5);
            this.tlpSuche.Controls.Add(this.lblLineTop, 0, 3);
            this.tlpSuche.Controls.Add(this.lblLineLeft, 0, 3);
            this.tlpSuche.Controls.Add(this.lblLineRight, 2, 3);
            this.tlpSuche.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSuche.Location = new System.Drawing.Point(0, 0);
            this.tlpSuche.Name = "tlpSuche";
            this.tlpSuche.RowCount = 6;
            this.tlpSuche.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSuche.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSuche.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSuche.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSuche.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSuche.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSuche.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSuche.Size = new System.Drawing.Size(165, 154);
            this.tlpSuche.TabIndex = 0;
            // 
            // txtSuche
            // 
            this.tlpSuche.SetColumnSpan(this.txtSuche, 3);
            this.txtSuche.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSuche.Location = new System.Drawing.Point(3, 3);
            this.txtSuche.Name = "txtSuche";
            this.txtSuche.Size = new System.Drawing.Size(159, 21);
            this.txtSuche.TabIndex = 0;
            this.txtSuche.Enter += new System.EventHandler(this.txtSuche_Enter);
            this.txtSuche.TextChanged += new System.EventHandler(this.txtSuche_TextChanged);
            // 
            // tveSuchbereich
            // 
            this.tveSuchbereich.BackColor = System.Drawing.Color.Linen;
            this.tveSuchbereich.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tveSuchbereich.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tveSuchbereich.ImageIndex = 1;
            this.tveSuchbereich.Location = new System.Drawing.Point(12, 43);
            this.tveSuchbereich.Name = "tveSuchbereich";
            treeNode1.Name = "tnName";
            treeNode1.NodeFont = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            treeNode1.Text = "Name";
            treeNode2.Name = "tnVorname";
            treeNode2.NodeFont = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            treeNode2.Text = "Vorname";
            treeNode3.Name = "tnPerson";
            treeNode3.NodeFont = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            treeNode3.Text = "Person";
            treeNode4.Name = "tnOrt";
            treeNode4.NodeFont = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            treeNode4.Text = "Ort";
            treeNode5.Name = "tnNotizen";
            treeNode5.NodeFont = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            treeNode5.Text = "Notizen";
            treeNode6.Name = "tnSchlagworte";
            treeNode6.NodeFont = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            treeNode6.Text = "Schlagworte";
            treeNode7.Name = "tnAngenommen";
            treeNode7.NodeFont = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            treeNode7.Text = "Angenommen";
            treeNode8.Name = "tnErwiesen";
            treeNode8.NodeFont = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            treeNode8.Text = "Erwiesen";
            treeNode9.Name = "tnGefallen";
            treeNode9.NodeFont = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            treeNode9.Text = "Gefallen";
            treeNode10.Name = "tnAlle";
            treeNode10.NodeFont = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            treeNode10.Text = "Alle";
            this.tveSuchbereich.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode10});
            this.tveSuchbereich.ReadOnly = false;
            this.tveSuchbereich.SelectedImageIndex = 1;
            this.tveSuchbereich.Size = new System.Drawing.Size(150, 70);
            this.tveSuchbereich.TabIndex = 1;
            this.tveSuchbereich.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tveSuchbereich_AfterCheck);
            // 
            // lblSuchbereich
            // 
            this.lblSuchbereich.AutoSize = true;
            this.lblSuchbereich.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSuchbereich.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuchbereich.Location = new System.Drawing.Point(8, 36);
            this.lblSuchbereich.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lblSuchbereich.Name = "lblSuchbereich";
            this.lblSuchbereich.Size = new System.Drawing.Size(1, 1);
            this.lblSuchbereich.TabIndex = 2;
            this.lblSuchbereich.Text = "lblSuchbereich";
            // 
            // lblLineBottom
            // 
            this.lblLineBottom.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tlpSuche.SetColumnSpan(this.lblLineBottom, 3);
            this.lblLineBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLineBottom.Location = new System.Drawing.Point(1, 134);
            this.lblLineBottom.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.lblLineBottom.Name = "lblLineBottom";
            this.lblLineBottom.Size = new System.Drawing.Size(163, 1);
            this.lblLineBottom.TabIndex = 3;
            // 
            // lblLineTop
            // 
            this.lblLineTop.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tlpSuche.SetColumnSpan(this.lblLineTop, 3);
            this.lblLineTop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblLineTop.Location = new System.Drawing.Point(1, 39);
            this.lblLineTop.Margin = new System.Windows.Forms.Padding(1, 3, 1, 0);
            this.lblLineTop.Name = "lblLineTop";
            this.lblLineTop.Size = new System.Drawing.Size(163, 1);
            this.lblLineTop.TabIndex = 4;
            // 
            // lblLineLeft
            // 
            this.lblLineLeft.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblLineLeft.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblLineLeft.Location = new System.Drawing.Point(1, 40);
            this.lblLineLeft.Margin = new System.Windows.Forms.Padding(1, 0, 3, 0);
            this.lblLineLeft.Name = "lblLineLeft";
            this.tlpSuche.SetRowSpan(this.lblLineLeft, 2);
            this.lblLineLeft.Size = new System.Drawing.Size(1, 94);
            this.lblLineLeft.TabIndex = 5;
            this.lblLineLeft.Visible = false;
            // 
            // lblLineRight
            // 
            this.lblLineRight.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblLineRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLineRight.Location = new System.Drawing.Point(8, 40);
            this.lblLineRight.Margin = new System.Windows.Forms.Padding(3, 0, 1, 0);
            this.lblLineRight.Name = "lblLineRight";
            this.tlpSuche.SetRowSpan(this.lblLineRight, 2);
            this.lblLineRight.Size = new System.Drawing.Size(1, 94);
            this.lblLineRight.TabIndex = 6;
            this.lblLineRight.Visible = false;
            // 
            // ctrlSuche
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.AutoScrollMinSize = new System.Drawing.Size(50, 140);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpSuche);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctrlSuche";
            this.Size = new System.Drawing.Size(165, 154);
            this.Enter += new System.EventHandler(this.ctrlSuche_Enter);
            this.ParentChanged += new System.EventHandler(this.ctrlSuche_ParentChanged);
            this.tlpSuche.ResumeLayout(false);
            this.tlpSuche.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer-created controls. The node Names in tveSuchbereich are the keys used by the
        /// search flags, Suchbereich and the language lookups. InitializeComponent builds them as
        /// Alle with Person (Name, Vorname), Ort, Notizen, Schlagworte and Gefallen (Angenommen,
        /// Erwiesen).
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpSuche;
        private System.Windows.Forms.TextBox txtSuche;
        private TreeviewExt.TreeviewExt tveSuchbereich;
        private Label lblSuchbereich;
        private Label lblLineBottom;
        private Label lblLineTop;
        private Label lblLineLeft;
        private Label lblLineRight;



    }
}

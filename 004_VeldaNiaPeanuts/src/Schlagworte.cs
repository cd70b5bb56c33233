using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using VeldaNia.Peanuts.TreeviewExt;

namespace VeldaNia.Peanuts
{
    /// <summary>
    /// Funktionen für das Arbeiten mit Schlagworten
    /// </summary>
    internal class Schlagworte
    {
        /// <summary>
        /// Dialog um ein neues Schlagwort in die Datenbank einzufügen / Tabelle schlagworte
        /// </summary>
        /// <param name="Parent">parent Fenster</param>
        /// <param name="trv">das TreeView, in das der neue Eintrag ggf. eingefügt werden soll</param>
        /// <param name="ParentNode">der Parent Node, wenn ein neues Subschlagwort angelegt werden soll</param>
        /// <returns></returns>
        internal static bool DialogNewSchlagwort(if_PeanutsView Parent, TreeView trv, TreeNode ParentNode)
        {
            return DialogNewSchlagwort(Parent, Parent.PEvents, trv, ParentNode);
        }
        /// <summary>
        /// Dialog um ein neues Schlagwort in die Datenbank einzufügen / Tabelle schlagworte
        /// </summary>
        /// <param name="Parent">parent Fenster</param>
        /// <param name="PEvents">die Events des Peanuts-Hauptfensters</param>
        /// <param name="trv">das TreeView, in das der neue Eintrag ggf. eingefügt werden soll</param>
        /// <param name="ParentNode">der Parent Node, wenn ein neues Subschlagwort angelegt werden soll</param>
        /// <returns></returns>
        internal static bool DialogNewSchlagwort(Form Parent, PeanutsEvents PEvents, TreeView trv, TreeNode ParentNode)
        {
            bool bRet = false;
            // The true flag opens the dialog for a new entry below ParentNode; the edit path
            // passes false.
            View.frmSchlagwort dlgSchlagwort = new View.frmSchlagwort(ParentNode, true);
            if (DialogResult.OK.Equals(dlgSchlagwort.ShowDialog(Parent)))
            {
                try
                {
                    // The database insert happens first, and the tree is only updated with the
                    // returned ID. If the insert throws, the tree is left unchanged and the method
                    // returns false.
                    int newID = Program.Datenbank.insertSchlagwort(dlgSchlagwort.Schlagwort, dlgSchlagwort.Beschreibung, dlgSchlagwort.ParentID);
                    if (trv != null)
                    {
                        TreeNode tnNew = new TreeNode(dlgSchlagwort.Schlagwort);
                        // The node Name is set to the keyword text, so the text can be used as a
                        // key in the Nodes collection.
                        tnNew.Name = dlgSchlagwort.Schlagwort;
                        tnNew.ToolTipText = dlgSchlagwort.Beschreibung;
                        // The Tag holds the database ID as an int. findTreeNodeFromDBID and the
                        // edit and delete paths rely on this and cast it back.
                        tnNew.Tag = newID;
                        // A ParentID of 0 means a top-level keyword.
                        if (dlgSchlagwort.ParentID == 0) // neuer Hauptsachwort Eintrag
                        {
                            trv.Nodes.Add(tnNew);
                        }
                        else
                        {
                            // If the parent node is not in this tree, tnNew is not added anywhere.
                            // EnsureVisible then has no effect on it.
                            TreeNode tnTmp = findTreeNodeFromDBID(trv.Nodes, dlgSchlagwort.ParentID);
                            if (tnTmp != null)
                            {
                                tnTmp.Nodes.Add(tnNew);
                            }
                        }
                        tnNew.EnsureVisible();
                        if (trv.SelectedNode != null)
                        {
                            trv.SelectedNode.EnsureVisible();
                        }
                    }
                    bRet = true;
                    // -1 tells listeners to reload the whole tree instead of a single item.
                    PEvents.fireSchlagworteChanged(Parent, -1);
                }
                catch (Exception) { }
            }
            dlgSchlagwort.Dispose();

            // Any exception from the database or the tree is swallowed and reported only as false.
            return bRet;
        }

        /// <summary>
        /// Dialog um ein Schlagwort anzupssen
        /// </summary>
        /// <param name="Parent">parent Fenster</param>
        /// <param name="trv">das TreeView, in dem das Schlagwort editiert werden soll</param>
        /// <param name="nodToEdit">der Knoten, der editiert werden soll</param>
        /// <returns></returns>
        internal static bool DialogEditSchlagwort(if_PeanutsView Parent, TreeView trv, TreeNode nodToEdit)
        {
            return DialogEditSchlagwort(Parent, Parent.PEvents, trv, nodToEdit);
        }
        /// <summary>
        /// Dialog um ein Schlagwort anzupssen
        /// </summary>
        /// <param name="Parent">parent Fenster</param>
        /// <param name="trv">das TreeView, in dem das Schlagwort editiert werden soll</param>
        /// <param name="nodToEdit">der Knoten, der editiert werden soll</param>
        /// <returns></returns>
        internal static bool DialogEditSchlagwort(Form Parent, PeanutsEvents PEvents, TreeView trv, TreeNode nodToEdit)
        {
            bool bRet = false;
            View.frmSchlagwort dlgSchlagwort = new View.frmSchlagwort(nodToEdit, false);
            if (DialogResult.OK.Equals(dlgSchlagwort.ShowDialog(Parent)))
            {
                try
                {
                    if (Program.Datenbank.updateSchlagwort(dlgSchlagwort.ID, dlgSchlagwort.Schlagwort, dlgSchlagwort.Beschreibung, dlgSchlagwort.ParentID))
                    {
                        nodToEdit.Text = dlgSchlagwort.Schlagwort;
                        nodToEdit.Name = dlgSchlagwort.Schlagwort;
                        nodToEdit.ToolTipText = dlgSchlagwort.Beschreibung;

                        // Compares the parent chosen in the dialog with the node's current parent,
                        // where a top-level node counts as 0. A difference means the keyword was
                        // moved.
                        bool bChanged = !(dlgSchlagwort.ParentID == (nodToEdit.Parent == null ? 0 : (int)nodToEdit.Parent.Tag));

                        if (trv != null)
                        {
                            if (bChanged)
                            {
                                if (nodToEdit.Parent == null)
                                {
                                    // The node must be removed from its old collection before it
                                    // can be added under the new parent.
                                    trv.Nodes.Remove(nodToEdit);
                                }
                                else
                                {
                                    nodToEdit.Parent.Nodes.Remove(nodToEdit);
                                }
                                if (dlgSchlagwort.ParentID == 0) // neuer Hauptsachwort Eintrag
                                {
                                    trv.Nodes.Add(nodToEdit);
                                }
                                else
                                {
                                    TreeNode tnTmp = findTreeNodeFromDBID(trv.Nodes, dlgSchlagwort.ParentID);
                                    if (tnTmp != null)
                                    {
                                        tnTmp.Nodes.Add(nodToEdit);
                                    }
                                }
                            }
                            nodToEdit.EnsureVisible();
                            // SelectedNode is used without a null check here, unlike in the insert
                            // path. A null value throws, and the catch then returns false even
                            // though the database update has already succeeded.
                            trv.SelectedNode.EnsureVisible();
                        }
                        bRet = true;
                        // A move changes the structure, so all views reload with -1. A change that
                        // only affects text or description reports its ID so views can update just
                        // that node.
                        if (bChanged)
                        {
                            PEvents.fireSchlagworteChanged(Parent, -1);
                        }
                        else
                        {
                            PEvents.fireSchlagworteChanged(Parent, dlgSchlagwort.ID);
                        }
                    }
                }
                catch (Exception) { }
            }
            dlgSchlagwort.Dispose();
            return bRet;
        }

        /// <summary>
        /// Editieren eines Treenodes (Schlagwort-Eintrag)
        /// </summary>
        /// <param name="nodToRename"></param>
        internal static void DialogRename(TreeNode nodToRename)
        {
            try
            {
                // LabelEdit is switched on only for this edit. trvSchlagwortAfterLabelEdit
                // switches it off again.
                nodToRename.TreeView.LabelEdit = true;
                nodToRename.BeginEdit();
            }
            catch (Exception) { }
        }
        internal static void trvSchlagwortAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // The edit is rejected by default and accepted only after a valid database update, so
            // a failed check or exception leaves the old label in place.
            e.CancelEdit = true;
            // Stays -1 if the Tag cast fails, which would make listeners reload the whole tree.
            int SchlagwortID = -1;
            if (e != null && e.Node != null)
            {
                try
                {
                    SchlagwortID = (int) e.Node.Tag;
                    int iParentID = (e.Node.Parent == null ? 0 : (int)e.Node.Parent.Tag);
                    // e.Label is null when the label was not changed. Trim then throws, and the
                    // catch leaves the edit cancelled.
                    string sSchlagwort = e.Label.Trim();
                    if (sSchlagwort.Length > 0
                        && Program.Datenbank.isValidSchlagwort(SchlagwortID, sSchlagwort, iParentID)
                        && Program.Datenbank.updateSchlagwort(SchlagwortID, sSchlagwort, e.Node.ToolTipText, iParentID))
                    {
                        // Name is kept equal to the label. The node Text is set by the TreeView
                        // itself because CancelEdit is false.
                        e.Node.Name = sSchlagwort;
                        e.CancelEdit = false;
                    }
                }
                catch (Exception) { }
            }
            TreeView trvSchlagworte = sender as TreeView;
            if (trvSchlagworte != null)
            {
                trvSchlagworte.LabelEdit = false;
                // Listeners are only told about accepted edits, and only when the hosting form
                // implements if_PeanutsView.
                if (!e.CancelEdit)
                {
                    if_PeanutsView PeanutsMain = trvSchlagworte.FindForm() as if_PeanutsView;
                    if (PeanutsMain != null)
                    {
                        PeanutsMain.PEvents.fireSchlagworteChanged(PeanutsMain, SchlagwortID);
                    }
                }
            }
        }

        /// <summary>
        /// Nach Bestätigung einen Eintrag aus der Schlagwort-Datenbank löschen
        /// </summary>
        /// <param name="Parent">parent Fenster</param>
        /// <param name="nodToRemove">der Knoten, der editiert werden soll</param>
        /// <returns></returns>
        internal static bool DialogRemoveSchlagwort(if_PeanutsView Parent, TreeNode nodToRemove)
        {
            return DialogRemoveSchlagwort(Parent, Parent.PEvents, nodToRemove);
        }
        /// <summary>
        /// Nach Bestätigung einen Eintrag aus der Schlagwort-Datenbank löschen
        /// </summary>
        /// <param name="Parent">parent Fenster</param>
        /// <param name="PEvents">die Events des Peanuts-Hauptfensters</param>
        /// <param name="nodToRemove">der Knoten, der editiert werden soll, wird auch gleich aus dem TreeView entfernt, in dem der Node eingtragen ist</param>
        /// <returns></returns>
        internal static bool DialogRemoveSchlagwort(Form Parent, PeanutsEvents PEvents, TreeNode nodToRemove)
        {
            bool bRet = false;
            try
            {
                Dictionary<string, string> lstParameters = new Dictionary<string, string>();
                lstParameters.Add("$Bezeichnung", nodToRemove.Text);
                if (DialogResult.Yes.Equals(MessageBox.Show(Parent, Program.LangRes.getText("SchlagwortLoeschen.Text", lstParameters, "frmToolbar"), Program.LangRes.getText("SchlagwortLoeschen.Titel", "frmToolbar"), MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
                {
                    int schlagwortID = (int)nodToRemove.Tag;
                    // The database row is deleted before the node is removed. The method name
                    // suggests it can remove more than one keyword, and the whole subtree node is
                    // removed from the tree.
                    Program.Datenbank.removeSchlagworte(schlagwortID);
                    if (nodToRemove.Parent == null)
                    {
                        // A top-level node has no Parent, so it is removed through its TreeView's
                        // root collection.
                        nodToRemove.TreeView.Nodes.Remove(nodToRemove);
                    }
                    else
                    {
                        nodToRemove.Parent.Nodes.Remove(nodToRemove);
                    }
                    bRet = true;
                    PEvents.fireSchlagworteChanged(Parent, -1);
                }
            }
            catch (Exception) { }
            return bRet;
        }
        /// <summary>
        /// Dialog aufrufen, um ein Schlagwort auszuwählen
        /// </summary>
        /// <param name="Parent">parentFenster</param>
        /// <returns>das ausgewählte Schlagwort oder null wenn keine Auswahl getroffen wurde</returns>
        internal static TreeNode DialogSelectSchlagwort(Form Parent)
        {
            TreeNode tnRet = null;
            View.frmSelectSchlagwort dlgSelect = new View.frmSelectSchlagwort();
            if (DialogResult.OK.Equals(dlgSelect.ShowDialog(Parent)))
            {
                // Null when the dialog is cancelled. The returned node belongs to the dialog's
                // tree.
                tnRet = dlgSelect.SelectedNode;
            }
            dlgSelect.Dispose();
            return tnRet;
        }


        /// <summary>
        /// findet rekursiv alle Nodes aus dem TreeViewCollection (DB-IDs sind im Node.Tag gespeichert)
        /// </summary>
        /// <param name="Bereich">Collection in der gesucht wird</param>
        /// <param name="ID">DB-ID des Schlagwortes</param>
        /// <returns>den gesuchten Node oder null wenn das Schlagwort nicht gefunden wird</returns>
        internal static TreeNode findTreeNodeFromDBID(TreeNodeCollection Bereich, int ID)
        {
            // Depth-first search in node order that returns the first match. Nodes whose Tag is
            // not an int count as -1, so searching for -1 matches them.
            TreeNode tnRet = null;
            int tmpID;
            foreach (TreeNode tn in Bereich)
            {
                try
                {
                    tmpID = -1;
                    try { tmpID = (int)tn.Tag; }
                    catch { /* nothing to do here */ }
                    if (tmpID == ID)
                    {
                        tnRet = tn;
                    }
                    else
                    {
                        tnRet = findTreeNodeFromDBID(tn.Nodes, ID);
                    }
                    if (tnRet != null)
                    {
                        break;
                    }
                }
                catch (Exception) { }
            }
            return tnRet;
        }

        /// <summary>
        /// Node mit der angegebenen DB-ID selektieren und im TreeView sichtbar machen...
        /// </summary>
        /// <param name="trv">TraeView in das der Node gesucht werden soll</param>
        /// <param name="Nodes">Treenodecollection in der gesucht wird</param>
        /// <param name="ID">DB-ID des Items</param>
        /// <returns></returns>
        internal static bool selectTreeNodeFromTagID(TreeView trv, TreeNodeCollection Nodes, int ID)
        {
            bool bRet = false;
            TreeNode tnTmp = findTreeNodeFromDBID(Nodes, ID);
            bRet = !(tnTmp == null);
            if (bRet)
            {
                tnTmp.EnsureVisible();
                trv.SelectedNode = tnTmp;
            }

            return bRet;
        }

        /// <summary>
        /// Schlagworte aus dre Datenbank holen und das TreeView füllen
        /// </summary>
        internal static void fillTreeView(TreeView trv, int changedSchlagwortID = -1, LinkedList<int> checkedIDs = null, TreeNode rootNode = null)
        {
            // A negative ID means rebuild the whole tree. Any other value refreshes only that
            // node's text and tooltip.
            if (changedSchlagwortID < 0)
            {
                try
                {
                    TreeviewExt.TreeviewExt trvExt = trv as TreeviewExt.TreeviewExt;
                    int selectedID = -1;
                    if (trv.SelectedNode != null)
                    {
                        try { selectedID = (int)trv.SelectedNode.Tag; }
                        catch (Exception) { }
                    }
                    // Temporär die ausgewählten Schlagworte sichern
                    LinkedList<int> tmpSelIDs = new LinkedList<int>();
                    if (trvExt != null)
                    {
                        // Checked IDs are saved before the rebuild so they can be restored on the
                        // new nodes.
                        getTreeChecks(tmpSelIDs, trvExt, trvExt.Nodes);
                    }

                    // When rootNode is given, the tree is not cleared. The items are added under
                    // rootNode in addition to the existing ones.
                    if (rootNode == null)
                    {
                        trv.Nodes.Clear();
                    }
                    readSchlagworte(trv, rootNode);

                    // ausgewählte Items wieder auswählen...
                    if (trvExt != null)
                    {
                        // The tree is rebuilt completely, so every node's check state is set from
                        // the saved list.
                        setTreeSelections(trvExt, trvExt.Nodes, tmpSelIDs);
                    }

                    // zuletzt gewählten Eintrag, wenn dieser nicht mehr vorhanden ist, den ersten Eintrag wählen...
                    if (!selectTreeNodeFromTagID(trv, trv.Nodes, selectedID)) // falls aktuelles geanderet wurde, auswählen...
                    {
                        // Falls back to the first root node. If the tree is empty this throws, and
                        // the catch ignores it.
                        trv.SelectedNode = trv.Nodes[0];
                        trv.SelectedNode.EnsureVisible();
                    }
                }
                catch (Exception) { }
            }
            else // wenn nur ein Item geändert wurde, auch nur dieses aktualisieren...
            {
                TreeNode tn = findTreeNodeFromDBID(trv.Nodes, changedSchlagwortID);
                if (tn != null)
                {
                    OleDbDataReader readerSchlagworte = null;
                    try
                    {
                        readerSchlagworte = Program.Datenbank.getReaderSchlagwort(changedSchlagwortID);
                        // Columns are read as 1 = keyword and 2 = description, matching the reader
                        // of the full load.
                        if (readerSchlagworte.HasRows && readerSchlagworte.Read())
                        {
                            tn.Text = readerSchlagworte.GetString(1);
                            tn.Name = tn.Text;
                            tn.ToolTipText = readerSchlagworte.GetString(2);
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        if (readerSchlagworte != null)
                            readerSchlagworte.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Schlagworttreeview füllen
        /// </summary>
        /// <param name="trvSchlagworte"></param>
        /// <param name="RootNode"></param>
        private static void readSchlagworte(TreeView trvSchlagworte, TreeNode RootNode)
        {
            OleDbDataReader readerSchlagworte = null;
            try
            {
                readerSchlagworte = Program.Datenbank.ReaderSchlagwortHauptItems;
                if (readerSchlagworte.HasRows)
                {
                    trvSchlagworte.SuspendLayout();
                    getSubItems gs = new getSubItems(Program.Datenbank.getSubSchlagworteReader);
                    while (readerSchlagworte.Read())
                    {
                        // Reader columns are 0 = ID, 1 = keyword, 2 = description and 3 = number
                        // of sub-items. The sub-item reader is passed only when that number is
                        // greater than 0, which saves a query for leaf nodes.
                        addTreeItem(trvSchlagworte, RootNode, readerSchlagworte.GetInt32(0), readerSchlagworte.GetString(1), readerSchlagworte.GetString(2), (readerSchlagworte.GetInt32(3) > 0 ? gs : null));
                    }
                    // If an exception occurs while reading, ResumeLayout is skipped and the tree
                    // stays suspended.
                    trvSchlagworte.ResumeLayout(true);
                }
            }
            catch (Exception) { }
            finally
            {
                if (readerSchlagworte != null)
                    readerSchlagworte.Close();
            }
        }

        /// <summary>
        /// Knoten in das angegebene TreeView einfügen
        /// </summary>
        /// <param name="trv">in dieses TreeView wird der neue Knoten eingefügt</param>
        /// <param name="Parent">Parent Knoten, hierunter wird der Knoten eingefügt, wendn das Argument null ist, muss der Knoten im TreeView.Nodes op-level eingefügt werden</param>
        /// <param name="ID">DB-ID des einzufügenden Items (Knoten-Tag)</param>
        /// <param name="Item">Beschriftung des Knotens</param>
        /// <param name="Tooltipp">Tooltipp des Knotens</param>
        /// <param name="getSubs">Methode die die Sub-Items als OleDbDataReader holt: Rückgabe in der Reihenfolge DBID, Wert, Tootlipp</param>
        internal static void addTreeItem(TreeView trv, TreeNode Parent, int ID, string Item, string Tooltipp, getSubItems getSubs)
        {
            TreeNode tnNew = new TreeNode(Item);
            tnNew.Name = Item;
            tnNew.ToolTipText = Tooltipp;
            tnNew.Tag = ID;

            if (getSubs != null)
            {
                OleDbDataReader readerSubItem = null;
                try
                {
                    // Recursion opens one reader per nesting level, and each reader stays open
                    // until all of that node's children have been loaded.
                    readerSubItem = getSubs(ID);
                    if (readerSubItem.HasRows)
                    {
                        while (readerSubItem.Read())
                        {
                            addTreeItem(trv, tnNew, readerSubItem.GetInt32(0), readerSubItem.GetString(1), readerSubItem.GetString(2), (readerSubItem.GetInt32(3) > 0 ? getSubs : null));
                        }
                    }
                }
                catch (Exception) { }
                finally
                {
                    if (readerSubItem != null)
                        readerSubItem.Close();
                }
            }

            // Children are attached before the node itself is added to the tree, so each subtree
            // is built completely before it becomes visible.
            if (Parent != null)
            {
                Parent.Nodes.Add(tnNew);
            }
            else
            {
                trv.Nodes.Add(tnNew);
            }
        }

        /// <summary>
        /// ausgewählte Nodes im TreeView anhaken
        /// </summary>
        /// <param name="trv">das TreeView</param>
        /// <param name="Nodes">TreeNodeCollection in der Nodes markiert werden</param>
        /// <param name="IDs">LinkedList mit den IDs der Nodes die angehakt werden sollen</param>
        internal static void setTreeSelections(TreeviewExt.TreeviewExt trv, TreeNodeCollection Nodes, LinkedList<int> IDs)
        {
            int tmpNum;
            foreach (TreeNode tn in Nodes)
            {
                tmpNum = -1;
                try { tmpNum = (int)tn.Tag; }
                catch (Exception) { }
                if (IDs.Contains(tmpNum))
                {
                    trv.SetChecked(tn, TreeviewExt.TreeviewExt.CheckState.Checked);
                    // Each found ID is taken out of the list, so a given ID is checked only once,
                    // on the first matching node, and the list is consumed by the call.
                    IDs.Remove(tmpNum);
                }
                else
                {
                    // Nodes that are not listed are actively unchecked, not left in their previous
                    // state.
                    trv.SetChecked(tn, TreeviewExt.TreeviewExt.CheckState.Unchecked);
                }

                setTreeSelections(trv, tn.Nodes, IDs);
            }
        }

        /// <summary>
        /// Abhängig vom angehakten Zustand die Tag-IDs zu der übergebenen LinkedList hinzufügen...
        /// </summary>
        /// <param name="IDs">die LinkedLitst der gefundenen angehakten IDs</param>
        /// <param name="trv">das TreeView aus dem die Items geholt werden</param>
        /// <param name="Nodes">die TreeNodeCollection, die nach angehakten Items geprüft werden soll</param>
        internal static void getTreeChecks(LinkedList<int> IDs, TreeviewExt.TreeviewExt trv, TreeNodeCollection Nodes)
        {
            foreach (TreeNode tn in Nodes)
            {
                // Any state other than Unchecked counts as checked, so partly checked nodes are
                // also collected.
                if (!trv.GetChecked(tn).Equals(TreeviewExt.TreeviewExt.CheckState.Unchecked))
                {
                    try { IDs.AddFirst((int)tn.Tag); }
                    catch (Exception) { }
                }
                getTreeChecks(IDs, trv, tn.Nodes);
            }
        }
    }
}

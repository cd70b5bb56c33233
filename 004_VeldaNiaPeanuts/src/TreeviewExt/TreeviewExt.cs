using System;
using System.Drawing;
using System.Windows.Forms;

namespace VeldaNia.Peanuts.TreeviewExt
{
    /// <summary>
    /// TreeView mit Häkchen in drei Zuständen: ein Node gibt seinen Zustand an alle Unterknoten
    /// weiter, ein übergeordneter Node zeigt, ob alle, keine oder nur einige Unterknoten angehakt
    /// sind. Der Zustand steht im StateImageIndex des Nodes.
    /// </summary>
    internal class TreeviewExt : TreeView
    {
        internal enum CheckState { Unchecked = 0, Checked = 1, Indeterminate = 2 }

        private bool _ReadOnly = false;

        internal TreeviewExt()
        {
            this.StateImageList = new ImageList();
            for (int i = 0; i < 3; i++)
            {
                Bitmap bmp = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    if (i == (int)CheckState.Indeterminate)
                        ControlPaint.DrawMixedCheckBox(g, new Rectangle(1, 1, 13, 13), ButtonState.Checked);
                    else
                        ControlPaint.DrawCheckBox(g, 1, 1, 13, 13, i == (int)CheckState.Unchecked ? ButtonState.Normal : ButtonState.Checked);
                }
                this.StateImageList.Images.Add(bmp);
            }
        }

        /// <summary>
        /// Bei true kann der Anwender die Häkchen nicht ändern.
        /// </summary>
        internal bool ReadOnly
        {
            get { return _ReadOnly; }
            set { _ReadOnly = value; }
        }

        internal CheckState GetChecked(TreeNode Node)
        {
            return Node.StateImageIndex < 0 ? CheckState.Unchecked : (CheckState)Node.StateImageIndex;
        }

        /// <summary>
        /// setzt den Zustand des Nodes und aller Unterknoten und passt die übergeordneten Nodes an
        /// </summary>
        internal void SetChecked(TreeNode Node, CheckState State)
        {
            setState(Node, State);
            setSubNodes(Node.Nodes, State);
            for (TreeNode tnParent = Node.Parent; tnParent != null; tnParent = tnParent.Parent)
            {
                CheckState csParent = GetChecked(tnParent.Nodes[0]);
                foreach (TreeNode tn in tnParent.Nodes)
                {
                    if (GetChecked(tn) != csParent)
                        csParent = CheckState.Indeterminate;
                }
                setState(tnParent, csParent);
            }
        }

        private void setSubNodes(TreeNodeCollection Nodes, CheckState State)
        {
            foreach (TreeNode tn in Nodes)
            {
                setState(tn, State);
                setSubNodes(tn.Nodes, State);
            }
        }

        /// <summary>
        /// Jeder Node, dessen Zustand sich ändert, meldet das mit AfterCheck.
        /// </summary>
        private void setState(TreeNode Node, CheckState State)
        {
            if (Node.StateImageIndex != (int)State)
            {
                Node.StateImageIndex = (int)State;
                OnAfterCheck(new TreeViewEventArgs(Node, TreeViewAction.Unknown));
            }
        }

        private void toggle(TreeNode Node)
        {
            if (!_ReadOnly && Node != null)
                SetChecked(Node, GetChecked(Node) == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            // Das Kästchen steht links neben dem Text des Nodes.
            if (e.Button == MouseButtons.Left && e.X < e.Node.Bounds.Left && e.X >= e.Node.Bounds.Left - this.StateImageList.ImageSize.Width)
                toggle(e.Node);
            base.OnNodeMouseClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
                toggle(this.SelectedNode);
            base.OnKeyDown(e);
        }
    }
}

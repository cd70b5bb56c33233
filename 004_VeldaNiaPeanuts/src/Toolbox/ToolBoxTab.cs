using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VeldaNia.Peanuts.Toolbox
{
    /// <summary>
    /// One tab of the ToolBox: a caption bar and, while the tab is selected, an area below it that
    /// shows either the hosted Control or the tab's list of items.
    /// </summary>
    public class ToolBoxTab
    {
        private string _Caption;
        private int _LargeImageIndex;
        private Control _Control = null;
        private List<ToolBoxItem> _Items = new List<ToolBoxItem>();
        private ToolBoxItem _SelectedItem = null;

        internal ToolBox _Owner = null;
        // Index of the first item shown at the top of the area (vertical scroll position).
        internal int _TopIndex = 0;

        public ToolBoxTab(string caption, int imageIndex)
        {
            this._Caption = caption;
            this._LargeImageIndex = imageIndex;
        }

        public string Caption
        {
            get { return this._Caption; }
            set
            {
                this._Caption = value;
                this.aktualisieren();
            }
        }

        /// <summary>
        /// Index into the ToolBox's LargeImageList of the image drawn in the caption bar; the
        /// constructor's imageIndex until set.
        /// </summary>
        public int LargeImageIndex
        {
            get { return this._LargeImageIndex; }
            set
            {
                this._LargeImageIndex = value;
                this.aktualisieren();
            }
        }

        public object Tag { get; set; }

        /// <summary>
        /// A control shown in the tab's area instead of the item list (null: the item list).
        /// </summary>
        public Control Control
        {
            get { return this._Control; }
            set
            {
                Control alt = this._Control;
                this._Control = value;
                if (this._Owner != null) this._Owner.tauscheControl(alt, value);
            }
        }

        public int ItemCount
        {
            get { return this._Items.Count; }
        }

        public ToolBoxItem this[int index]
        {
            get { return this._Items[index]; }
        }

        public ToolBoxItem SelectedItem
        {
            get { return this._SelectedItem; }
        }

        /// <summary>
        /// -1 when no item is selected. The selection follows its item when items are added,
        /// swapped or deleted.
        /// </summary>
        public int SelectedItemIndex
        {
            get { return this._Items.IndexOf(this._SelectedItem); }
            set
            {
                if (value < -1 || value >= this._Items.Count) throw new ArgumentOutOfRangeException("SelectedItemIndex");
                this.setSelectedItem(value < 0 ? null : this._Items[value]);
            }
        }

        /// <summary>
        /// The tab's area in the ToolBox's client coordinates while the tab is selected, otherwise
        /// an empty rectangle.
        /// </summary>
        public Rectangle ItemArea
        {
            get { return (this._Owner != null && this._Owner.SelectedTab == this) ? this._Owner.getArea() : Rectangle.Empty; }
        }

        public void AddItem(ToolBoxItem item)
        {
            item._Tab = this;
            this._Items.Add(item);
            this.aktualisieren();
        }

        public void DeleteItem(ToolBoxItem item)
        {
            if (this._Items.Remove(item))
            {
                item._Tab = null;
                if (item == this._SelectedItem) this.setSelectedItem(null);
                this.aktualisieren();
            }
        }

        public void DeleteAllItems()
        {
            foreach (ToolBoxItem item in this._Items) item._Tab = null;
            this._Items.Clear();
            this._TopIndex = 0;
            this.setSelectedItem(null);
            this.aktualisieren();
        }

        public void SwapItems(ToolBoxItem item1, ToolBoxItem item2)
        {
            int i1 = this._Items.IndexOf(item1);
            int i2 = this._Items.IndexOf(item2);
            this._Items[i1] = item2;
            this._Items[i2] = item1;
            this.aktualisieren();
        }

        /// <summary>
        /// Scrolls the item list so that the item lies within the area.
        /// </summary>
        public void EnsureItemVisible(ToolBoxItem item)
        {
            int index = this._Items.IndexOf(item);
            if (index < 0 || this._Owner == null) return;

            int sichtbar = this._Owner.getSichtbareItems();
            if (index < this._TopIndex) this._TopIndex = index;
            else if (index >= this._TopIndex + sichtbar) this._TopIndex = index - sichtbar + 1;
            this.aktualisieren();
        }

        /// <summary>
        /// Index of the item at (x, y) in the ToolBox's client coordinates; -1 when the point is on
        /// no item, on a scroll button, or the tab is not selected or hosts a control.
        /// </summary>
        public int HitTestItem(int x, int y)
        {
            Rectangle area = this.ItemArea;
            if (this._Control != null || !area.Contains(x, y) || this._Owner.isScrollButton(x, y)) return -1;

            int abstand = this._Owner.ItemHeight + this._Owner.ItemSpacing;
            int index = this._TopIndex + (y - area.Top) / abstand;
            // A point in the spacing between two items hits none.
            if (index >= this._Items.Count || (y - area.Top) % abstand >= this._Owner.ItemHeight) return -1;
            return index;
        }

        private void setSelectedItem(ToolBoxItem item)
        {
            if (item == this._SelectedItem) return;
            this._SelectedItem = item;
            if (this._Owner != null)
            {
                this._Owner.Invalidate();
                this._Owner.fireItemSelectionChanged(item);
            }
        }

        internal void aktualisieren()
        {
            if (this._Owner != null) this._Owner.PerformLayout();
        }
    }
}

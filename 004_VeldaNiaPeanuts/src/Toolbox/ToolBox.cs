/*
 * A tab column control that draws its tabs and items itself. getTabRect and getArea derive every
 * position from the selected index and the client height. For that reason, any change of tabs,
 * selection or scroll offset ends in PerformLayout. OnLayout places the selected tab's hosted
 * control, clamps the item scroll offset, shows or hides the scroll buttons and invalidates, and
 * OnPaint then draws from the same rectangles. Mouse input hit-tests scroll buttons first, then
 * tab bars, then items. Holding a scroll button runs a timer that keeps stepping the offset until
 * the button hides itself or the mouse is released.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VeldaNia.Peanuts.Toolbox
{
    /// <summary>
    /// A column of tabs drawn as caption bars. The tabs up to the selected one are stacked at the
    /// top, the others at the bottom; between them lies the selected tab's area, which shows the
    /// tab's hosted Control or its list of items (one item per row, scrolled with up/down buttons).
    /// </summary>
    public class ToolBox : UserControl
    {
        /// <summary>
        /// The list order is the display order from top to bottom. _SelectedTabIndex is -1 while no
        /// tab is selected, and _HoverTabIndex is -1 while the mouse is over no tab bar.
        /// </summary>
        private List<ToolBoxTab> _Tabs = new List<ToolBoxTab>();
        private int _SelectedTabIndex = -1;
        private int _HoverTabIndex = -1;
        /// <summary>
        /// Always an item of the selected tab; it is cleared when the selection changes.
        /// </summary>
        private ToolBoxItem _HoverItem = null;

        private ToolBoxScrollButton _UpScroll = new ToolBoxScrollButton(ScrollDirection.Up);
        private ToolBoxScrollButton _DownScroll = new ToolBoxScrollButton(ScrollDirection.Down);
        /// <summary>
        /// Set while the left button is held on a scroll button, and drawn pushed during that time.
        /// stopScrollen clears it.
        /// </summary>
        private ToolBoxScrollButton _PressedScroll = null;
        /// <summary>
        /// Repeats scrolling while a scroll button is held; ScrollTimer_Tick and stopScrollen drive
        /// it.
        /// </summary>
        private Timer _ScrollTimer = new Timer();
        private ToolTip _ToolTip = new ToolTip();

        public event ItemSelectionChangedHandler ItemSelectionChanged;
        public event TabSelectionChangedHandler TabSelectionChanged;

        public ToolBox()
        {
            // ResizeRedraw is needed because the lower tab bars are placed from the bottom edge,
            // so any resize moves them. The two buffering flags keep the repaints from flickering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            this._ScrollTimer.Tick += new EventHandler(this.ScrollTimer_Tick);
            // The ToolBox sits in a docked pane whose form is not the active (top-level) form, and
            // Mono shows a tooltip only for the active form unless ShowAlways is set.
            this._ToolTip.ShowAlways = true;
        }

        #region Designer-Eigenschaften

        // Set by the designer. The control offers no drag and drop swapping, no renaming, no
        // delayed layout and only the one-item-per-row list, so these values are only kept.
        public bool AllowSwappingByDragDrop { get; set; }
        public bool SelectAllTextWhileRenaming { get; set; }
        public bool UseItemColorInRename { get; set; }
        public bool ShowOnlyOneItemPerRow { get; set; }
        public int LayoutDelay { get; set; }

        /// <summary>
        /// Milliseconds a scroll button must be held before it repeats, and between the repeats.
        /// </summary>
        public int InitialScrollDelay { get; set; } = 500;
        /// <summary>
        /// ScrollTimer_Tick switches the timer to this interval after the first repeat.
        /// </summary>
        public int ScrollDelay { get; set; } = 60;

        public Color ItemBackgroundColor { get; set; } = SystemColors.Window;
        /// <summary>
        /// Empty means no item border is drawn; zeichneItem checks IsEmpty.
        /// </summary>
        public Color ItemBorderColor { get; set; } = Color.Empty;
        public Color ItemNormalColor { get; set; } = SystemColors.Window;
        public Color ItemNormalTextColor { get; set; } = SystemColors.WindowText;
        public Color ItemHoverColor { get; set; } = SystemColors.ControlLight;
        public Color ItemHoverTextColor { get; set; } = SystemColors.WindowText;
        public Color ItemSelectedColor { get; set; } = SystemColors.Highlight;
        public Color ItemSelectedTextColor { get; set; } = SystemColors.HighlightText;
        public int ItemHeight { get; set; } = 18;
        public int ItemSpacing { get; set; } = 1;
        public Font ItemTextFont { get; set; } = Control.DefaultFont;

        public ImageList LargeImageList { get; set; }
        public ImageList SmallImageList { get; set; }
        /// <summary>
        /// Size of the tab images (LargeImageList) and the largest size of the item images
        /// (SmallImageList; scaled down to fit ItemHeight).
        /// </summary>
        public Size LargeItemSize { get; set; } = new Size(32, 32);
        public Size SmallItemSize { get; set; } = new Size(16, 16);

        public int TabHeight { get; set; } = 24;
        public int TabSpacing { get; set; } = 1;
        public Color TabNormalTextColor { get; set; } = SystemColors.ControlText;
        public Color TabHoverTextColor { get; set; } = SystemColors.ControlText;
        public Color TabSelectedTextColor { get; set; } = SystemColors.ControlText;
        public Font TabTextFont { get; set; } = Control.DefaultFont;

        #endregion

        #region Tabs

        public ToolBoxTab this[int index]
        {
            // An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the list.
            get { return this._Tabs[index]; }
        }

        public void AddTab(ToolBoxTab tab)
        {
            // Links the tab to this ToolBox before adding it. AddTab does not select the new tab;
            // a null Control marks a tab that shows its item list.
            tab._Owner = this;
            this._Tabs.Add(tab);
            this.tauscheControl(null, tab.Control);
        }

        /// <summary>
        /// -1 when no tab is selected. A change raises TabSelectionChanged.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return this._SelectedTabIndex; }
            set
            {
                // The valid range is -1 to Count-1, and -1 deselects. With no tabs, only -1 is
                // accepted.
                if (value < -1 || value >= this._Tabs.Count) throw new ArgumentOutOfRangeException("SelectedTabIndex");
                // Setting the current value again does nothing and raises no event, so clicking
                // the selected tab's bar is harmless.
                if (value == this._SelectedTabIndex) return;

                this._SelectedTabIndex = value;
                // The hover item belonged to the old tab's list, so it is cleared.
                this._HoverItem = null;
                this.PerformLayout();

                // The sender is the newly selected tab, or null after deselecting.
                if (this.TabSelectionChanged != null) this.TabSelectionChanged(this.SelectedTab, EventArgs.Empty);
            }
        }

        public ToolBoxTab SelectedTab
        {
            get { return (this._SelectedTabIndex < 0) ? null : this._Tabs[this._SelectedTabIndex]; }
        }

        public ToolBoxScrollButton UpScroll
        {
            get { return this._UpScroll; }
        }

        /// <summary>
        /// Index of the tab whose caption bar lies at (x, y) in client coordinates, else -1.
        /// </summary>
        public int HitTestTab(int x, int y)
        {
            for (int i = 0; i < this._Tabs.Count; i++)
            {
                // Only caption bars count; a point in the item area returns -1.
                if (this.getTabRect(i).Contains(x, y)) return i;
            }
            return -1;
        }

        internal void tauscheControl(Control alt, Control neu)
        {
            // The old control is only removed from Controls, not disposed, so the caller still
            // owns it.
            if (alt != null) this.Controls.Remove(alt);
            if (neu != null)
            {
                // The control is added hidden. OnLayout shows it only while its tab is selected.
                neu.Visible = false;
                this.Controls.Add(neu);
            }
            this.PerformLayout();
        }

        internal void fireItemSelectionChanged(ToolBoxItem item)
        {
            if (this.ItemSelectionChanged != null) this.ItemSelectionChanged(item, EventArgs.Empty);
        }

        #endregion

        #region Layout

        private Rectangle getTabRect(int index)
        {
            // Tabs up to the selected one stack from the top, and the rest stack from the bottom
            // edge. With no selection, every tab is stacked at the top. Example: TabHeight 24,
            // TabSpacing 1, height 300, four tabs, tab 1 selected gives step 25, with tabs 0 and 1
            // at y 0 and 25. Tab 2 lands at 300-2*25+1 = 251 and tab 3 at 276, ending exactly at
            // 300.
            int schritt = this.TabHeight + this.TabSpacing;
            int letzterOben = (this._SelectedTabIndex < 0) ? this._Tabs.Count - 1 : this._SelectedTabIndex;
            int y = (index <= letzterOben) ? index * schritt
                                           : this.ClientSize.Height - (this._Tabs.Count - index) * schritt + this.TabSpacing;
            return new Rectangle(0, y, this.ClientSize.Width, this.TabHeight);
        }

        /// <summary>
        /// The selected tab's area, between its caption bar and the next tab's bar.
        /// </summary>
        internal Rectangle getArea()
        {
            if (this._SelectedTabIndex < 0) return Rectangle.Empty;

            // In the example above the area height is 300-4*25 = 200 and it starts at 49+1 = 50.
            // It ends at 250, one pixel above tab 2. Math.Max keeps the height at 0 when the
            // control is shorter than its bars.
            int hoehe = Math.Max(0, this.ClientSize.Height - this._Tabs.Count * (this.TabHeight + this.TabSpacing));
            return new Rectangle(0, this.getTabRect(this._SelectedTabIndex).Bottom + this.TabSpacing, this.ClientSize.Width, hoehe);
        }

        /// <summary>
        /// Number of items that fit into the area (at least one).
        /// </summary>
        internal int getSichtbareItems()
        {
            int hoehe = Math.Max(0, this.ClientSize.Height - this._Tabs.Count * (this.TabHeight + this.TabSpacing));
            // One spacing is added because the last row needs none after it. Example: area 200,
            // ItemHeight 18, ItemSpacing 1 gives 201/19 = 10 rows. The minimum of 1 keeps
            // scrolling possible in a tiny area.
            return Math.Max(1, (hoehe + this.ItemSpacing) / (this.ItemHeight + this.ItemSpacing));
        }

        internal bool isScrollButton(int x, int y)
        {
            return this._UpScroll.HitTest(x, y) || this._DownScroll.HitTest(x, y);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            Rectangle area = this.getArea();
            ToolBoxTab selected = this.SelectedTab;

            // Every hosted control gets its visibility set, so switching tabs hides the previous
            // one. Only the selected control is moved to the area.
            foreach (ToolBoxTab tab in this._Tabs)
            {
                if (tab.Control != null)
                {
                    if (tab == selected) tab.Control.Bounds = area;
                    tab.Control.Visible = (tab == selected);
                }
            }

            // Both buttons are hidden first. They come back only for a selected tab that shows
            // items, so a hosted control is never covered.
            this._UpScroll.Visible = false;
            this._DownScroll.Visible = false;
            if (selected != null && selected.Control == null)
            {
                // Clamps the first shown row to 0..ItemCount-visible. Example: 25 items and 10
                // visible rows give maxTop 15. A TopIndex of 17, left over after a resize or after
                // removing items, becomes 15, so no empty rows are shown below the last item.
                int maxTop = Math.Max(0, selected.ItemCount - this.getSichtbareItems());
                selected._TopIndex = Math.Max(0, Math.Min(selected._TopIndex, maxTop));

                // The buttons are square, as wide as a system scroll bar, and sit at the top-right
                // and bottom-right corners of the area.
                int breite = SystemInformation.VerticalScrollBarWidth;
                this._UpScroll.Bounds = new Rectangle(area.Right - breite, area.Top, breite, breite);
                this._DownScroll.Bounds = new Rectangle(area.Right - breite, area.Bottom - breite, breite, breite);
                // Up shows only when rows lie above, and Down only when rows lie below. scrollen
                // relies on this to stop at either end.
                this._UpScroll.Visible = selected._TopIndex > 0;
                this._DownScroll.Visible = selected._TopIndex < maxTop;
            }
            // Positions changed, and OnPaint draws from them, so a repaint is requested.
            this.Invalidate();
        }

        #endregion

        #region Zeichnen

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            for (int i = 0; i < this._Tabs.Count; i++)
            {
                this.zeichneTab(e.Graphics, i);
            }

            ToolBoxTab tab = this.SelectedTab;
            // A hosted control paints itself, so only the tab bars are drawn for its tab.
            if (tab == null || tab.Control != null) return;

            Rectangle area = this.getArea();
            using (SolidBrush brush = new SolidBrush(this.ItemBackgroundColor))
            {
                e.Graphics.FillRectangle(brush, area);
            }
            // The clip keeps a partly visible last row and the buttons from painting over the tab
            // bars below the area.
            e.Graphics.SetClip(area);

            int y = area.Top;
            // Drawing starts at the scroll offset and stops at the area's bottom, so at most one
            // row is cut off.
            for (int i = tab._TopIndex; i < tab.ItemCount && y < area.Bottom; i++)
            {
                this.zeichneItem(e.Graphics, tab[i], tab[i] == tab.SelectedItem, new Rectangle(0, y, area.Width, this.ItemHeight));
                y += this.ItemHeight + this.ItemSpacing;
            }

            // The buttons are drawn after the rows so they lie on top of the row text at the right
            // edge.
            foreach (ToolBoxScrollButton button in new ToolBoxScrollButton[] { this._UpScroll, this._DownScroll })
            {
                if (button.Visible)
                {
                    ControlPaint.DrawScrollButton(e.Graphics, button.Bounds,
                                                  (button.Direction == ScrollDirection.Up) ? ScrollButton.Up : ScrollButton.Down,
                                                  (button == this._PressedScroll) ? ButtonState.Pushed : ButtonState.Normal);
                }
            }
            // The clip is reset so that nothing drawn later on this Graphics is limited to the
            // area.
            e.Graphics.ResetClip();
        }

        private void zeichneTab(Graphics g, int index)
        {
            ToolBoxTab tab = this._Tabs[index];
            Rectangle rect = this.getTabRect(index);
            bool selected = (index == this._SelectedTabIndex);
            bool hover = (index == this._HoverTabIndex);

            // Selected bars look sunken, the hovered bar raised, and the rest flatter.
            ControlPaint.DrawBorder3D(g, rect, selected ? Border3DStyle.Sunken : (hover ? Border3DStyle.Raised : Border3DStyle.RaisedInner));

            int x = rect.Left + 4;
            // An index of -1, or one past the end of the list, draws no image instead of throwing.
            if (this.LargeImageList != null && tab.LargeImageIndex >= 0 && tab.LargeImageIndex < this.LargeImageList.Images.Count)
            {
                this.LargeImageList.Draw(g, x, rect.Top + (rect.Height - this.LargeItemSize.Height) / 2,
                                         this.LargeItemSize.Width, this.LargeItemSize.Height, tab.LargeImageIndex);
                x += this.LargeItemSize.Width + 4;
            }

            Color farbe = selected ? this.TabSelectedTextColor : (hover ? this.TabHoverTextColor : this.TabNormalTextColor);
            // NoPrefix shows '&' literally, and EndEllipsis shortens captions that do not fit.
            TextRenderer.DrawText(g, tab.Caption, this.TabTextFont, new Rectangle(x, rect.Top, rect.Right - x - 2, rect.Height), farbe,
                                  TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        private void zeichneItem(Graphics g, ToolBoxItem item, bool selected, Rectangle rect)
        {
            bool hover = (item == this._HoverItem);
            // The selected colours take precedence over the hover colours.
            Color hinten = selected ? this.ItemSelectedColor : (hover ? this.ItemHoverColor : this.ItemNormalColor);
            Color vorne = selected ? this.ItemSelectedTextColor : (hover ? this.ItemHoverTextColor : this.ItemNormalTextColor);

            using (SolidBrush brush = new SolidBrush(hinten))
            {
                g.FillRectangle(brush, rect);
            }
            if (!this.ItemBorderColor.IsEmpty)
            {
                using (Pen pen = new Pen(this.ItemBorderColor))
                {
                    // One pixel is taken off each side because DrawRectangle draws one pixel past
                    // the given width and height.
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                }
            }

            int x = rect.Left + 2;
            if (this.SmallImageList != null && item.ImageIndex >= 0 && item.ImageIndex < this.SmallImageList.Images.Count)
            {
                // The image keeps its proportions and is scaled down when it is higher than the item.
                int h = Math.Min(this.SmallItemSize.Height, rect.Height);
                int w = this.SmallItemSize.Width * h / Math.Max(1, this.SmallItemSize.Height);
                this.SmallImageList.Draw(g, x, rect.Top + (rect.Height - h) / 2, w, h, item.ImageIndex);
                x += w + 2;
            }

            TextRenderer.DrawText(g, item.Caption, this.ItemTextFont, new Rectangle(x, rect.Top, rect.Right - x, rect.Height), vorne,
                                  TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        #endregion

        #region Maus

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;

            if (this.isScrollButton(e.X, e.Y))
            {
                // isScrollButton has already confirmed a hit, so a miss on Up means Down was
                // pressed.
                this._PressedScroll = this._UpScroll.HitTest(e.X, e.Y) ? this._UpScroll : this._DownScroll;
                // Scrolls one row at once; the timer handles any repeats.
                this.scrollen();
                // Holding the button repeats the step, first after InitialScrollDelay, then every ScrollDelay.
                this._ScrollTimer.Interval = Math.Max(1, this.InitialScrollDelay);
                this._ScrollTimer.Start();
                return;
            }

            // Tab bars are tested before items, so a click on a bar never selects an item.
            int tabIndex = this.HitTestTab(e.X, e.Y);
            if (tabIndex > -1)
            {
                this.SelectedTabIndex = tabIndex;
            }
            else if (this.SelectedTab != null)
            {
                int itemIndex = this.SelectedTab.HitTestItem(e.X, e.Y);
                if (itemIndex > -1) this.SelectedTab.SelectedItemIndex = itemIndex;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Any button release ends the repeat, even if the pointer has left the scroll button.
            this.stopScrollen();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Hover is recomputed on every move, but setHover repaints only when something
            // changed.
            this.setHover(this.HitTestTab(e.X, e.Y), e.X, e.Y);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Tab index -1 clears the tab hover once the mouse leaves the control.
            this.setHover(-1, -1, -1);
        }

        private void setHover(int tabIndex, int x, int y)
        {
            ToolBoxItem item = null;
            if (this.SelectedTab != null)
            {
                int itemIndex = this.SelectedTab.HitTestItem(x, y);
                if (itemIndex > -1) item = this.SelectedTab[itemIndex];
            }

            if (tabIndex != this._HoverTabIndex || item != this._HoverItem)
            {
                // The tooltip is set only when the hovered item changes, so it is not reset on
                // every move within one item.
                if (item != this._HoverItem) this._ToolTip.SetToolTip(this, (item == null) ? null : item.ToolTip);
                this._HoverTabIndex = tabIndex;
                this._HoverItem = item;
                this.Invalidate();
            }
        }

        private void scrollen()
        {
            ToolBoxTab tab = this.SelectedTab;
            // Stops the repeat once the pressed button has hidden itself at the top or bottom end.
            // Otherwise the timer would keep running with nothing to scroll.
            if (tab == null || this._PressedScroll == null || !this._PressedScroll.Visible)
            {
                this.stopScrollen();
                return;
            }
            // The step is not range-checked here; PerformLayout clamps it and updates the button
            // visibility.
            tab._TopIndex += (this._PressedScroll.Direction == ScrollDirection.Up) ? -1 : 1;
            this.PerformLayout();
        }

        private void stopScrollen()
        {
            this._ScrollTimer.Stop();
            // Repaints only when a button was actually pressed, so it is redrawn in its normal
            // state.
            if (this._PressedScroll != null)
            {
                this._PressedScroll = null;
                this.Invalidate();
            }
        }

        private void ScrollTimer_Tick(object sender, EventArgs e)
        {
            // Timer.Interval must be at least 1, hence the Math.Max. Starting with the first tick,
            // repeats use ScrollDelay instead of InitialScrollDelay.
            this._ScrollTimer.Interval = Math.Max(1, this.ScrollDelay);
            this.scrollen();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The timer and tooltip are created by this control, so it disposes them; they are
            // left alone when called from a finalizer.
            if (disposing)
            {
                this._ScrollTimer.Dispose();
                this._ToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

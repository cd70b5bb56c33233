/*
 * Extends CheckedListBox with a bubble sort driven by a custom IComparer, a read-only mode and a
 * narrowed DrawItem event. Sort uses the base sort when no comparer is set; otherwise it swaps
 * neighbouring items with their check states, pumping messages after each swap, while OnPaint and
 * OnDrawItem draw nothing until it ends unless PreviewWhileSorting is set. Read-only mode attaches
 * an ItemCheck handler that undoes check changes, which this class's own SetItemChecked and
 * SetItemCheckState detach around programmatic changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace VeldaNia.Peanuts.sortableListboxes
{

	/// <summary>
	/// Checked listbox that sorts its items with an optional custom comparer
	/// </summary>
	public class sortableCheckedListbox : CheckedListBox
    {
		#region Data Members
		private IComparer _Comparer;
        private bool _ReadOnly;
        /// <summary>
        /// One delegate instance is kept so each -= removes exactly the handler that += attached.
        /// </summary>
        private ItemCheckEventHandler _ItemCheckHandler;

		private DrawMode _DrawMode;
		/// <summary>
		/// Sort returns at once while this is clear, and the pass loops stop at their next check.
		/// </summary>
		private bool _continueSorting = true;
		private bool _isSorted = true;
		private object _synchObjSort = new object();
		private bool _PreviewWhileSorting;
        private Color _ForeColor_bak = Color.Black;
        private int _ItemHeight = 15;
        #endregion

#region constructor
        public sortableCheckedListbox() : base()
        {
            _ForeColor_bak = this.ForeColor;
            _ItemCheckHandler = new ItemCheckEventHandler(_ItemCheck);
		}
		#endregion

#region Sorting
		/// <summary>
		/// Sorts the objects in the Items collection of our listbox.
		/// </summary>
		public void sort()
        {
            this.Sort();
        }

        /// <summary>
        /// Sorts the objects in the Items collection of our listbox,
        /// using the Comparer if one is set.
        /// </summary>
        protected override void Sort()
        {
            if (!_continueSorting)
			{
				return;
			}

			// Clearing the flag before taking the lock lets a running sort's loops stop; Monitor
			// is reentrant, so a call nested through DoEvents on the same thread enters at once.
			_continueSorting = false;

            System.Threading.Monitor.Enter(this._synchObjSort);
            try
            {
                _isSorted = false;
                _continueSorting = true;

                this.SuspendLayout();

                if(_Comparer == null)
                {
                    base.Sort();
                }
                else
                {
					bool AnyItemsSwaped = false;

					do
					{
	                    int numItems = this.Items.Count - 1;

	                    // Reset AnyItemsSwapped because this is the beginning
	                    // of a new pass.
	                    AnyItemsSwaped = false;

	                    // Each pass walks from the last pair to the first, moving a smaller later
	                    // item forward: items 3,1,2 with an ascending comparer become 1,3,2, then
	                    // 1,2,3, and a third pass without swaps ends the loop. With zero or one
	                    // item the pre-decrement fails at once.
	                    while (_continueSorting && --numItems > -1)
	                    {
	                        if (_Comparer.Compare(this.Items[numItems + 1], this.Items[numItems]) < 0)
	                        {
	                            //Swap the items around
	                            object tempItemHolder = this.Items[numItems + 1];
	                            // These calls resolve to this class's SetItemCheckState, which
	                            // detaches the read-only handler, so check marks move with their
	                            // items in read-only mode too.
	                            CheckState tempCheckState = this.GetItemCheckState(numItems + 1);
	                            this.Items[numItems + 1] = this.Items[numItems];
	                            this.SetItemCheckState(numItems + 1, this.GetItemCheckState(numItems));
	                            this.Items[numItems] = tempItemHolder;
	                            this.SetItemCheckState(numItems, tempCheckState);

	                            // We've swapped items so we need to do another
	                            // iteration
	                            AnyItemsSwaped = true;

                            	// While messages are processed here, painting is skipped because
                            	// _isSorted is still false.
                            	Application.DoEvents();
	                        }
	                    }

					} while (_continueSorting && AnyItemsSwaped != false);
                }

                // Only a sort that ran to the end marks the list sorted, repaints it and resumes
                // layout.
                if(_continueSorting)
                {
    			    _isSorted = true;

                    this.Invalidate(true);

          			this.ResumeLayout(true);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this._synchObjSort);
            }
        }
        #endregion

        #region members
        public System.Collections.IComparer Comparer
        {
            get { return _Comparer; }
            set
            {
                _Comparer = value;
                if (this.Sorted)
                    Sort();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if(_isSorted || PreviewWhileSorting)
            {
                base.OnPaint(e);
            }
        }
        #endregion
    #region ReadOnly Implementation
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                if (value != _ReadOnly)
                {
                    _ReadOnly = value;
                    // Skipped in design mode; turning it off restores the colour saved when it was
                    // turned on, or the one saved in the constructor.
                    if (_ReadOnly && !this.DesignMode)
                    {
                        _ForeColor_bak = this.ForeColor;
                        this.ForeColor = System.Drawing.SystemColors.GrayText;
                        this.ItemCheck += _ItemCheckHandler;
                    }
                    else
                    {
                        this.ForeColor = _ForeColor_bak;
                        this.ItemCheck -= _ItemCheckHandler;
                    }
                }
            }
        }

        private void _ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (this.ReadOnly)
                e.NewValue = e.CurrentValue;
        }

        /// <summary>
        /// Declared without override, so these hide the base methods: only calls through a
        /// sortableCheckedListbox reference bypass the read-only handler.
        /// </summary>
        public void SetItemChecked(int index, bool value)
        {
            this.ItemCheck -= _ItemCheckHandler;
            base.SetItemChecked(index, value);
            if (this.ReadOnly)
                this.ItemCheck += _ItemCheckHandler;

        }

        public void SetItemCheckState(int index, CheckState value)
        {
            this.ItemCheck -= _ItemCheckHandler;
            base.SetItemCheckState(index, value);
            if (this.ReadOnly)
                this.ItemCheck += _ItemCheckHandler;

        }
        #endregion
        #region Hacks
        //New event to support the new drawMode
        public new event DrawItemEventHandler DrawItem;

        [DesignerSerializationVisibilityAttribute
             (DesignerSerializationVisibility.Visible)]
        [EditorBrowsableAttribute(EditorBrowsableState.Always)]
        [Category("Appearance")]
        [Browsable(true)]
        public override int ItemHeight {
            get { return _ItemHeight; }
            set { _ItemHeight = value; }
        }

        /// <summary>
        /// Like ItemHeight, kept in a field and not passed to the base; it only decides whether
        /// OnDrawItem raises the new DrawItem event, and its default, Normal, raises nothing.
        /// </summary>
        public override DrawMode DrawMode {
            get { return _DrawMode; }
            set { _DrawMode = value; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (_isSorted || PreviewWhileSorting)
            {
                base.OnDrawItem(e);

                if ((DrawItem != null) && (DrawMode != DrawMode.Normal))
                {
                    Rectangle oldBounds = e.Bounds;
                    Rectangle checkBoxBounds = e.Bounds;
                    // Shifting a copy 15 pixels right and intersecting it with the original trims
                    // the left 15 pixels: X 0 width 100 becomes X 15 width 85, the area handed to
                    // DrawItem handlers.
                    checkBoxBounds.Offset(15, 0);
                    oldBounds.Intersect(checkBoxBounds);

                    DrawItemEventArgs arg = new DrawItemEventArgs(
                        e.Graphics, e.Font, oldBounds,
                        e.Index, e.State, e.ForeColor, e.BackColor);

                    DrawItem(this, arg);
                }
            }
        }

        public bool PreviewWhileSorting
		{
			get { return _PreviewWhileSorting; }
			set { _PreviewWhileSorting = value;	}
		}
        #endregion members
    }
}

namespace VeldaNia.Peanuts.Toolbox
{
    /// <summary>
    /// One entry in the item list of a ToolBoxTab: a caption with an optional image from the
    /// ToolBox's SmallImageList, a tooltip and the database ID of the entry it stands for.
    /// </summary>
    public class ToolBoxItem
    {
        private string _Caption;
        internal ToolBoxTab _Tab = null;

        public ToolBoxItem(string caption, int imageIndex)
        {
            this._Caption = caption;
            this.ImageIndex = imageIndex;
        }

        public string Caption
        {
            get { return this._Caption; }
            set
            {
                this._Caption = value;
                if (this._Tab != null) this._Tab.aktualisieren();
            }
        }

        /// <summary>
        /// Shown while the mouse rests on the item. Null or empty shows no tooltip.
        /// </summary>
        public string ToolTip { get; set; }

        /// <summary>
        /// Index into SmallImageList; -1 draws no image.
        /// </summary>
        internal int ImageIndex { get; private set; }

        /// <summary>
        /// ID of the database row the item shows (frmToolbar keeps the person's ID here).
        /// </summary>
        public int dbID { get; set; }
    }
}

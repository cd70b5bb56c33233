using System.Drawing;

namespace VeldaNia.Peanuts.Toolbox
{
    /// <summary>
    /// The up or down scroll button at the right edge of the selected tab's item area. It is
    /// visible only while items lie beyond that edge of the area.
    /// </summary>
    public class ToolBoxScrollButton
    {
        internal Rectangle Bounds = Rectangle.Empty;
        internal bool Visible = false;

        internal ToolBoxScrollButton(ScrollDirection direction)
        {
            this.Direction = direction;
        }

        internal ScrollDirection Direction { get; private set; }

        /// <summary>
        /// True when the button is visible and (x, y), in the ToolBox's client coordinates, lies on it.
        /// </summary>
        public bool HitTest(int x, int y)
        {
            return this.Visible && this.Bounds.Contains(x, y);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.Windows.Forms;
using VeldaNia.Peanuts;

namespace VeldaNia.Peanuts.Toolbox
{
    /// <summary>
    /// Enumerator for the image/text position in each ToolBoxItem.
    /// </summary>
    [Serializable]
    public enum TextPosition
    {
        /// <summary>
        /// XmlSerializer writes enum member names, not numbers. Renaming a member here breaks saved
        /// settings that use the old name.
        /// </summary>
        Top,
        Bottom,
        Hidden
    }

    /// <summary>
    /// Enumerator for the view mode of the tabs.
    /// </summary>
    [Serializable]
    public enum ViewMode
    {
        /// <summary>
        /// Member names are kept stable for the same reason as TextPosition.
        /// </summary>
        LargeIcons,
        SmallIcons,
        List
    }
    
    /// <summary>
    /// Enumerator defining the scroll direction.
    /// </summary>
    [Serializable]
    public enum ScrollDirection
    {
        /// <summary>
        /// The numbering starts at 3, not 0. The values are explicit, so code that relies on the
        /// numbers keeps working if members are reordered.
        /// </summary>
        Left = 3,
        Right = 4,
        Up = 5,
        Down = 6
    }

    /// <summary>
    /// Delegate used when the user finished the drag and drop operation.
    /// </summary>
    public delegate void DragDropFinishedHandler(ToolBoxItem sender, DragDropEffects e);
    
    /// <summary>
    /// Delegate used when a key is pressed or released.
    /// </summary>
    public delegate void ItemKeyEventHandler(ToolBoxItem sender, KeyEventArgs e);
    
    /// <summary>
    /// Delegate used when a key is pressed.
    /// </summary>
    public delegate void ItemKeyPressEventHandler(ToolBoxItem sender, KeyPressEventArgs e);
    
    /// <summary>
    /// Delegate used when a mouse button is pressed, released or double clicked.
    /// </summary>
    public delegate void ItemMouseEventHandler(ToolBoxItem sender, MouseEventArgs e);

    /// <summary>
    /// Delegate used when the selection inside the tab changed.
    /// </summary>
    public delegate void ItemSelectionChangedHandler(ToolBoxItem sender, EventArgs e);
    
    /// <summary>
    /// Delegate used when the layout calculations are finished inside the tab.
    /// </summary>
    public delegate void LayoutFinished();

    /// <summary>
    /// Delegate used during a drag and drop operation.
    /// </summary>
    public delegate void PreDragDropHandler(ToolBoxItem sender, PreDragDropEventArgs e);
    
    /// <summary>
    /// Delegate used after the user renamed an item.
    /// </summary>
    public delegate void RenameFinishedHandler(ToolBoxItem sender, RenameFinishedEventArgs e);
    
    /// <summary>
    /// Delegate used when a mouse button is pressed, released or double clicked.
    /// </summary>
    public delegate void TabMouseEventHandler(ToolBoxTab sender, MouseEventArgs e);

    /// <summary>
    /// Delegate used when the selection inside the tab changed.
    /// </summary>
    public delegate void TabSelectionChangedHandler(ToolBoxTab sender, EventArgs e);

    /// <summary>
    /// Delegate for the XML serialization of an item; it follows the item pattern, with the
    /// ToolBoxItem as sender.
    /// </summary>
    public delegate void XmlSerializerHandler(ToolBoxItem sender, XmlSerializationEventArgs e);

}

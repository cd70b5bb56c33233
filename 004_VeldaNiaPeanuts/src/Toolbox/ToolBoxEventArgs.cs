using System;

namespace VeldaNia.Peanuts.Toolbox
{
    // The argument types of the PreDragDrop, RenameFinished and XmlSerializer delegates in
    // ToolBoxTypes.cs. The ToolBox raises none of these events, so they carry no data.

    public class PreDragDropEventArgs : EventArgs
    {
    }

    public class RenameFinishedEventArgs : EventArgs
    {
    }

    public class XmlSerializationEventArgs : EventArgs
    {
    }
}

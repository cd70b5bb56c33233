/*
 * Writes a component's state into XML. The constructor adds an Attribs element under the
 * component's element. For components that implement ISerializableCtrl and have an event manager,
 * it also adds an event subtree beside Attribs. Each addAttribut overload then writes one named
 * value under Attribs through the inherited createAttribut, and reports success when that call
 * returns a non-null node. Windows Forms enums are cast to int and sent to the int overload.
 * Cursors become small integer codes or converter bytes, arrangement settings become a Point pair,
 * and image lists go to a caller-supplied handler that returns a key string.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing;

namespace VeldaNia.Serializer
{
	/// <summary>
	/// Controlklasse für den Serialisierer eines Windows.Forms.Control.
	/// </summary>
  public class ComponentSerializer : VeldaNiaSerializableSerializer
  {
    /// <summary>
    /// Konstrkutor.
    /// </summary>
    /// <param name="Parent">XML der Referenzgruppe.</param>
    /// <param name="Komponente">VeldaNiaSerializableObject.</param>
    /// <param name="Handler">Methode zur Auflösung einer ImageList.</param>
    public ComponentSerializer(XmlNode Parent, ISerializableComponent Komponente, Serializer.addIL Handler)
      : this(Parent, Komponente, SerConstants.Ctrl)
    {
      // This runs after the chained constructor has finished, so the event serialization done
      // there happens before the image-list handler is set. Only the ImageList overload reads this
      // field.
      addImageList = Handler;
    }

    /// <summary>
    /// Every addAttribut overload of this class writes into this Attribs element. It is created
    /// once in the constructor and exposed to subclasses through the Attribs property.
    /// </summary>
    private XmlNode nodAttribs = null;
    /// <summary>
    /// Konstrkutor für abgeleitete Klassen.
    /// </summary>
    /// <param name="Parent">XML der Referenzgruppe.</param>
    /// <param name="Komponente">VeldaNiaSerializableObject.</param>
    /// <param name="NodeName">Name des XmlNodes in der XML-Datei.</param>
    protected internal ComponentSerializer(XmlNode Parent, ISerializableComponent Komponente, string NodeName) 
      : base(Parent, NodeName, Komponente)
    {
      // doc and nodElement come from the base constructor, which must already have created this
      // component's element. Attribs becomes a child of that element.
      nodAttribs = doc.CreateElement(SerConstants.Attribs);
      nodElement.AppendChild(nodAttribs);

      // Events are written after Attribs is appended, so in the output the event subtree comes
      // after Attribs, as a sibling under the component element.
      serializeEvents(Komponente);
    }
    /// <summary>
    /// Liefert das XmlNode Attribs.
    /// </summary>
    protected internal XmlNode Attribs
    {
      get { return nodAttribs; }
    }
    private void serializeEvents(IACoMSerializable Serializable)
    {
      // The interface is looked up by its full name string rather than by a type test. A component
      // without it gets no event subtree and raises no error.
      if (Serializable.GetType().GetInterface(SerConstants.ISerializableCtrlFullName, false) != null)
      {
        ISerializableCtrl oCtrl = (ISerializableCtrl)Serializable;
        if (oCtrl.EventManager != null)
        {
          // The event serializer attaches its own node under this component's element, and the
          // event manager then fills that node through Serialize.
          EventManagerSerializer oEvents = new EventManagerSerializer(nodElement, oCtrl.EventManager);
          oCtrl.EventManager.Serialize(oEvents);
        }
      }
    }

    #region Serialisierungsmethoden für das XmlNode Attribs
    /// <summary>
    /// IACoMSerializable in das XmlNode <code>Attribs</code> serialisieren.
    /// </summary>
    /// <param name="Name">Gruppenschlüssel.</param>
    /// <param name="Wert">Wert der serialisiert werden soll.</param>
    /// <returns>true = ok, false = Fehler</returns>
    public bool addAttribut(string Name, IACoMSerializable Wert)
    {
      // createAttribut returns the created node or null, and that becomes true or false here. The
      // overloads down to the StringCollection one repeat this pattern and differ only in the
      // value type they pass on.
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    #region primitive addAttribut-Methoden
    public override bool addAttribut(string Name, string Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, bool Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, char Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, float Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, double Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, decimal Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, sbyte Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, byte Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, short Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, ushort Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, int Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, uint Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, long Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, ulong Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    #endregion
    #region System.Drawing addAttribut-Methoden
    public override bool addAttribut(string Name, Brush Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, Color Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, ContentAlignment Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, Font Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, Icon Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, Image Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, Pen Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, Point Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, PointF Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, Rectangle Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, RectangleF Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, Size Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, SizeF Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, SolidBrush Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, TextureBrush Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }

    #region Teilklassen von System.Drawing
    /// <summary>
    /// These Drawing2D overloads are declared virtual instead of override, so this class introduces
    /// them rather than replacing members of the base class.
    /// </summary>
    public virtual bool addAttribut(string Name, System.Drawing.Drawing2D.DashCap Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public virtual bool addAttribut(string Name, System.Drawing.Drawing2D.DashStyle Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public virtual bool addAttribut(string Name, System.Drawing.Drawing2D.HatchBrush Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public virtual bool addAttribut(string Name, System.Drawing.Drawing2D.LinearGradientBrush Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public virtual bool addAttribut(string Name, System.Drawing.Drawing2D.PathGradientBrush Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    #endregion
    #endregion
    #region primitive Arrays
    public override bool addAttribut(string Name, byte[] Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, Point[] Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    public override bool addAttribut(string Name, string[] Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    #endregion
    #region ohne C#-Äquivalent
    /// <summary>
    /// A StringCollection has its own overload here. A string[] goes through the separate array
    /// overload above.
    /// </summary>
    public virtual bool addAttribut(string Name, StringCollection Wert)
    {
      if (createAttribut(nodAttribs, Name, Wert) != null)
        return true;
      else
        return false;
    }
    #endregion
    #region System.Windows.Forms
    #region ohne C#-Äquivalent
    /// <summary>
    /// Enum overloads store the underlying number through the int overload, so a reader must cast
    /// that number back to the same enum. For example, AnchorStyles Top | Left is stored as 5.
    /// </summary>
    public virtual bool addAttribut(string Name, AccessibleRole Wert)
    {
      return addAttribut(Name, (int)Wert);
    }
    public virtual bool addAttribut(string Name, AnchorStyles Wert)
    {
      return addAttribut(Name, (int)Wert);
    }
    /// <summary>
    /// Encodes a position and direction pair as a Point. X is set by the starting position and Y is
    /// chosen for each combination. For example, TopRight with Up writes Point(5, 1).
    /// </summary>
    public virtual bool addAttribut(string Name, ArrangeDirection DirectionWert, ArrangeStartingPosition PositionWert)
    {
      // For the four corner positions, the inner switches have no default. A direction other than
      // Left or Up therefore writes nothing and leaves this false.
      bool The_return = false;
      switch (PositionWert)
      {
        case ArrangeStartingPosition.BottomLeft:
          switch (DirectionWert)
          {
            case ArrangeDirection.Left:
              The_return = addAttribut(Name, new Point(1, 3));
              break;
              case ArrangeDirection.Up:
              The_return = addAttribut(Name, new Point(1, 4));
              break;
          }
          break;
        case ArrangeStartingPosition.BottomRight:
          switch (DirectionWert)
          {
            case ArrangeDirection.Left:
              The_return = addAttribut(Name, new Point(2, 2));
              break;
            case ArrangeDirection.Up:
              The_return = addAttribut(Name, new Point(2, 4));
              break;
          }
          break;
        // Hide ignores the direction and always writes Point(3, 1).
        case ArrangeStartingPosition.Hide:
          The_return = addAttribut(Name, new Point(3, 1));
          break;
        case ArrangeStartingPosition.TopLeft:
          switch (DirectionWert)
          {
            case ArrangeDirection.Left:
              The_return = addAttribut(Name, new Point(4, 3));
              break;
            case ArrangeDirection.Up:
              The_return = addAttribut(Name, new Point(4, 1));
              break;
          }
          break;
        case ArrangeStartingPosition.TopRight:
          switch (DirectionWert)
          {
            case ArrangeDirection.Left:
              The_return = addAttribut(Name, new Point(5, 2));
              break;
            case ArrangeDirection.Up:
              The_return = addAttribut(Name, new Point(5, 1));
              break;
          }
          break;
        // Any other starting position writes Point(4, 1), the same pair as TopLeft with Up.
        default:
          The_return = addAttribut(Name, new Point(4, 1));
          break; 
      }
      return The_return;
    }
    public virtual bool addAttribut(string Name, Appearance Wert)
    {
      return addAttribut(Name, (int)Wert);
    }
    public virtual bool addAttribut(string Name, BorderStyle Wert)
    {
      return addAttribut(Name, (int)Wert);
    }
    public virtual bool addAttribut(string Name, ButtonBorderStyle Wert)
    {
      return addAttribut(Name, (int)Wert);
    }
    public virtual bool addAttribut(string Name, CharacterCasing Wert)
    {
      return addAttribut(Name, (int)Wert);
    }
    public virtual bool addAttribut(string Name, Cursor Wert)
    {
      // The standard cursors are tested in order and the first Equals match wins. For example,
      // Cursors.Hand writes the code 3.
      bool The_return = false;
      // A null cursor writes nothing and returns false.
      if (Wert != null)
        if (Wert.Equals(Cursors.Default))
          The_return = addAttribut(Name, 1);
        else if (Wert.Equals(Cursors.WaitCursor))
          The_return = addAttribut(Name, 2);
        else if (Wert.Equals(Cursors.Hand))
          The_return = addAttribut(Name, 3);
        else if (Wert.Equals(Cursors.AppStarting))
          The_return = addAttribut(Name, 4);
        else if (Wert.Equals(Cursors.Arrow))
          The_return = addAttribut(Name, 5);
        else if (Wert.Equals(Cursors.Cross))
          The_return = addAttribut(Name, 6);
        else if (Wert.Equals(Cursors.Help))
          The_return = addAttribut(Name, 7);
        else if (Wert.Equals(Cursors.HSplit))
          The_return = addAttribut(Name, 8);
        else if (Wert.Equals(Cursors.IBeam))
          The_return = addAttribut(Name, 9);
        else if (Wert.Equals(Cursors.No))
          The_return = addAttribut(Name, 10);
        else if (Wert.Equals(Cursors.NoMove2D))
          The_return = addAttribut(Name, 11);
        else if (Wert.Equals(Cursors.NoMoveHoriz))
          The_return = addAttribut(Name, 12);
        else if (Wert.Equals(Cursors.NoMoveVert))
          The_return = addAttribut(Name, 13);
        else if (Wert.Equals(Cursors.PanEast))
          The_return = addAttribut(Name, 14);
        else if (Wert.Equals(Cursors.PanNE))
          The_return = addAttribut(Name, 15);
        else if (Wert.Equals(Cursors.PanNorth))
          The_return = addAttribut(Name, 16);
        else if (Wert.Equals(Cursors.PanNW))
          The_return = addAttribut(Name, 17);
        else if (Wert.Equals(Cursors.PanSE))
          The_return = addAttribut(Name, 18);
        else if (Wert.Equals(Cursors.PanSouth))
          The_return = addAttribut(Name, 19);
        else if (Wert.Equals(Cursors.PanSW))
          The_return = addAttribut(Name, 20);
        else if (Wert.Equals(Cursors.PanWest))
          The_return = addAttribut(Name, 21);
        else if (Wert.Equals(Cursors.SizeAll))
          The_return = addAttribut(Name, 22);
        else if (Wert.Equals(Cursors.SizeNESW))
          The_return = addAttribut(Name, 23);
        else if (Wert.Equals(Cursors.SizeNS))
          The_return = addAttribut(Name, 24);
        else if (Wert.Equals(Cursors.SizeNWSE))
          The_return = addAttribut(Name, 25);
        else if (Wert.Equals(Cursors.SizeWE))
          The_return = addAttribut(Name, 26);
        else if (Wert.Equals(Cursors.UpArrow))
          The_return = addAttribut(Name, 27);
        else if (Wert.Equals(Cursors.VSplit))
          The_return = addAttribut(Name, 28);
        else
        { //Es ist ein anderer Cursortyp, der vielleicht nativ gespeichert werden kann.
          // Any other cursor is turned into its bytes by CursorConverter and stored Base64-encoded
          // as a byte array attribute, not as one of the int codes above.
          System.ComponentModel.TypeConverter myConverter = new CursorConverter();
          // This branch returns the byte[] overload's result directly. A reader of this attribute
          // name must therefore handle either an int code or cursor bytes.
          byte[] CursorRess = (byte[])myConverter.ConvertTo(Wert, typeof(byte[]));
          return addAttribut(Name, CursorRess);
        }
      return The_return;
    }
    public virtual bool addAttribut(string Name, DockStyle Wert)
    {
      return addAttribut(Name, (int)Wert);
    }
    public virtual bool addAttribut(string Name, FlatStyle Wert)
    {
      return addAttribut(Name, (int)Wert);
    }
    public virtual bool addAttribut(string Name, FormBorderStyle Wert)
    {
      return addAttribut(Name, (int)Wert);
    }
    public virtual bool addAttribut(string Name, HorizontalAlignment Wert)
    {
      return addAttribut(Name, (int)Wert);
    }
    public virtual bool addAttribut(string Name, ImageList Wert)
    {
      bool The_return = false;
      // With no handler, the image list is skipped and the call reports success. With a handler,
      // the returned key is stored as a string, and a null key means failure with nothing written.
      if (addImageList != null)
      {
        // Wert is passed to the handler unchanged, even when it is null.
        string Key = addImageList(Wert);
        if (Key != null)
          The_return = addAttribut(Name, Key);
        else
          The_return = false;
      }
      else
        The_return = true;
      return The_return;
    }
    public virtual bool addAttribut(string Name, ImeMode Wert)
    {
      return addAttribut(Name, (int)Wert);
    }
    public virtual bool addAttribut(string Name, Orientation Wert)
    {
      return addAttribut(Name, (int)Wert);
    }
    public virtual bool addAttribut(string Name, RightToLeft Wert)
    {
      return addAttribut(Name, (int)Wert);
    }
    #endregion  
    #endregion
    #endregion
  }
}

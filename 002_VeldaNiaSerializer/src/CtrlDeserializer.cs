/*
 * Rebuilds a Windows Forms control from its XML element. createElement creates the control by name
 * and restores its events. deserializeDefaultAttribute then applies the stored attributes in three
 * layers: Control, ScrollableControl and ContainerControl. Each layer runs only if the previous
 * one succeeded, and only when the control is of that type. Enum values are read back from ints.
 * Child controls are rebuilt recursively by new CtrlDeserializer instances and added to the
 * parent's Controls collection. A container's active control is restored last, by name, once its
 * children exist.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace VeldaNia.Serializer
{
	/// <summary>
  /// Controlklasse für den Deserialisierer eines Windows.Forms.Control.
	/// </summary>
  public class CtrlDeserializer : ComponentDeserializer
	{
		/// <summary>Konstruktor.</summary>
		/// <param name="nodCtrl">XmlNode des Root-Elementes.</param>
		/// <param name="Handler">Methode zur Auflösung einer ImageList.</param>
    public CtrlDeserializer(XmlNode nodCtrl, Deserializer.getIL Handler)
      : base(nodCtrl, SerConstants.Ctrl)
    {
    }
    /// <summary>Konstruktor für abgeleitete Klassen.</summary>
    /// <param name="nodCtrl">XmlNode des Root-Elementes.</param>
    /// <param name="NodeName">Name des Root-Elementes.</param>
    protected internal CtrlDeserializer(XmlNode nodCtrl, string NodeName)
      : base(nodCtrl, NodeName) { }
		/// <summary>Liefert den Komponentenserialisation du Type des Controls.</summary>
    public ISerializableCtrl SerializableCtrl
    {
      get 
      {
        // The cast sits inside a try, so a component that does not implement ISerializableCtrl
        // yields null instead of throwing.
        try { return (ISerializableCtrl)SerializableComponent; }
        catch { return null; }
      }
    }
    /// <summary>Liefert einen System.Windows.Forms.Control.</summary>
    public System.Windows.Forms.Control Ctrl
    {
      // The as operator gives null when the component is not a Control.
      get { return komponente as System.Windows.Forms.Control; }
    }
    #region Überschriebene Methoden
    protected override bool createElement(string Name)
    {
      try
      {
        // If getControl yields null, the interface test below throws. The dialog then shows the
        // error and the method returns false.
        komponente = VeldaNia.Serializer.Support.CtrlSupport.Support.getControl(Name);
        if (komponente.GetType().GetInterface(SerConstants.ISerializableCtrlFullName, false) != null)
          deserializeEvents();
      }
      catch ( System.Exception myException )
      {
        // Errors are shown to the user in a dialog and not rethrown. The caller only sees the
        // false result.
        MessageBox.Show(myException.GetType().Name + "\n" + myException.Message +
          "\n" + myException.StackTrace, "CtrlDeserializer.createElement");
      }
      return komponente != null;
    }
    public virtual bool deserializeDefaultAttribute()
    {
      // Runs the whole chain from Control through ContainerControl. The result is false only when
      // the component is not a Control.
      return deserializeContainerCtrl();
    }
    #endregion
    #region System.Windows.Forms
    private bool deserializeCtrl()
    {
      bool The_return = false;
      Control myCtrl = SerializableCtrl as Control;
      if (myCtrl != null)
      {
        The_return = true;
        // Size, ClientSize, Location, Name and TabIndex are read unconditionally; the other
        // properties are read only when their attribute exists. Bounds, read later, overrides the
        // Size set here, and ClientSize is applied after both.
        myCtrl.Size = getSize(SerConstants.Size);
        if (existsAttribut(SerConstants.Dock))
          myCtrl.Dock = getDockStyle(SerConstants.Dock);
        if (existsAttribut(SerConstants.AccessibleDefaultActionDescription))
          myCtrl.AccessibleDefaultActionDescription = getString(SerConstants.AccessibleDefaultActionDescription);
        if (existsAttribut(SerConstants.AccessibleDescription))
          myCtrl.AccessibleDescription = getString(SerConstants.AccessibleDescription);
        if (existsAttribut(SerConstants.AccessibleName))
          myCtrl.AccessibleName = getString(SerConstants.AccessibleName);
        if (existsAttribut(SerConstants.AccessibleRole))
          myCtrl.AccessibleRole = getAccessibleRole(SerConstants.AccessibleRole);
        if (existsAttribut(SerConstants.AllowDrop))
          myCtrl.AllowDrop = getBool(SerConstants.AllowDrop);
        if (existsAttribut(SerConstants.BackColor))
          myCtrl.BackColor = getColor(SerConstants.BackColor);
        if (existsAttribut(SerConstants.BackgroundImage))
          myCtrl.BackgroundImage = getImage(SerConstants.BackgroundImage);
        if (existsAttribut("Bounds"))
          myCtrl.Bounds = getRectangle("Bounds");
        if (existsAttribut(SerConstants.Capture))
          myCtrl.Capture = getBool(SerConstants.Capture);
        if (existsAttribut(SerConstants.CausesValidation))
          myCtrl.CausesValidation = getBool(SerConstants.CausesValidation);
        myCtrl.ClientSize = getSize(SerConstants.ClientSize);
        // getContextMenu returns null in this class, so a ContextMenu attribute that is present
        // sets the menu to null.
        if (existsAttribut(SerConstants.ContextMenu))
          myCtrl.ContextMenu = getContextMenu(SerConstants.ContextMenu);
        if (existsAttribut(SerConstants.Cursor))
          myCtrl.Cursor = getCursor(SerConstants.Cursor);
        if (existsAttribut(SerConstants.Enabled))
          myCtrl.Enabled = getBool(SerConstants.Enabled);
        if (existsAttribut(SerConstants.Font))
          myCtrl.Font = getFont(SerConstants.Font);
        if (existsAttribut(SerConstants.ForeColor))
          myCtrl.ForeColor = getColor(SerConstants.ForeColor);
        if (existsAttribut(SerConstants.ImeMode))
          myCtrl.ImeMode = getImeMode(SerConstants.ImeMode); 
        if (existsAttribut(SerConstants.IsAccessible))
          myCtrl.IsAccessible = getBool(SerConstants.IsAccessible);
        myCtrl.Location = getPoint(SerConstants.Location);
        myCtrl.Name = getString("Name");
        if (existsAttribut(SerConstants.RightToLeft))
          myCtrl.RightToLeft = getRightToLeft(SerConstants.RightToLeft);
        myCtrl.TabIndex = getInt(SerConstants.TabIndex);
        if (existsAttribut(SerConstants.TabStop))
          myCtrl.TabStop = getBool(SerConstants.TabStop);
        if (existsAttribut(SerConstants.Text))
          myCtrl.Text = getString(SerConstants.Text);
        if (existsAttribut(SerConstants.Visible))
          myCtrl.Visible = getBool(SerConstants.Visible);
        // Anchor is set only after the sizes, the location and all child controls are in place.
        getControls(myCtrl.Controls);
        
        if (existsAttribut(SerConstants.Anchor))
          myCtrl.Anchor = getAnchorStyles(SerConstants.Anchor);
      }
      return The_return;
    }
    private bool deserializeScrollableCtrl()
    {
      bool The_Return = deserializeCtrl();
      if (The_Return)
      {
        ScrollableControl myCtrl = SerializableCtrl as ScrollableControl;
      if (myCtrl != null)
      {
        if (existsAttribut(SerConstants.AutoScroll))
          myCtrl.AutoScroll = getBool(SerConstants.AutoScroll);
        if (existsAttribut(SerConstants.AutoScrollMargin))
          myCtrl.AutoScrollMargin = getSize(SerConstants.AutoScrollMargin);
        if (existsAttribut(SerConstants.AutoScrollMinSize))
          myCtrl.AutoScrollMinSize = getSize(SerConstants.AutoScrollMinSize);
        if (existsAttribut(SerConstants.AutoScrollPosition))
          myCtrl.AutoScrollPosition = getPoint(SerConstants.AutoScrollPosition);
        // The edges are written into the control's existing DockPadding object. If parsing fails,
        // edges parsed before the failure stay set, and the false result is ignored here.
        if (existsAttribut(SerConstants.DockPadding))
          this.getDockPaddingEdges(SerConstants.DockPadding, myCtrl.DockPadding);
      }
      }
      return The_Return;
    }
    private bool deserializeContainerCtrl()
    {
      bool The_Return = this.deserializeScrollableCtrl();
      if (The_Return)
      {
        ContainerControl myCtrl = SerializableCtrl as ContainerControl;
        if (myCtrl != null)
        {
          if (this.existsAttribut(SerConstants.ActiveControl))
          {
            string ControlName = this.getString(SerConstants.ActiveControl);
            if (ControlName != null)
            {
              // Only direct children are searched, and the first one with a matching Name becomes
              // active. If none matches, ActiveControl is left unchanged.
              foreach (Control myControl in myCtrl.Controls)
              {
                if (ControlName.Equals(myControl.Name))
                {
                  myCtrl.ActiveControl = myControl;
                  break;
                }
              }
            }
          }
        }
      }
      return The_Return;
    }
    #region getPropertyMethoden für Control
    public virtual ScrollBars getScrollBars(string Name)
    {
      // Reads the int written for the enum and casts it back without checking its range.
      return (ScrollBars)getInt(Name);
    }
    public virtual bool getDockPaddingEdges(string Name, ScrollableControl.DockPaddingEdges Destination)
    {
      bool The_return = false;
      try
      {
        // Expects four integers separated by semicolons, in the order Left;Top;Right;Bottom. For
        // example, "2;4;6;8" sets Left 2, Top 4, Right 6 and Bottom 8. Too few parts or a
        // non-number ends in false, and edges parsed before the failure stay assigned.
        string[] Props = toString(Attribs, Name).Split(';');
        Destination.Left = int.Parse(Props[0], VeldaNia.Serializer.Support.Konstanten.NumberFormatInfo);
        Destination.Top = int.Parse(Props[1], VeldaNia.Serializer.Support.Konstanten.NumberFormatInfo);
        Destination.Right = int.Parse(Props[2], VeldaNia.Serializer.Support.Konstanten.NumberFormatInfo);
        Destination.Bottom = int.Parse(Props[3], VeldaNia.Serializer.Support.Konstanten.NumberFormatInfo);
        The_return = true;
      }
      catch
      {
        The_return = false;
      }
      return The_return;
    }
    public virtual ContextMenu getContextMenu(string Name)
    {
      return null;
    }
    public virtual bool getControls(Control.ControlCollection Destination)
    {
      bool The_return = false;
      // Ctrls is the XML node holding the child controls. Without it, nothing is added and the
      // method returns false; an empty node returns true.
      if (Ctrls != null)
      {
        The_return = true;
        CtrlDeserializer myDeserializer;
        foreach (XmlNode myCtrl in Ctrls.SelectNodes(SerConstants.Ctrl))
        {
          if (myCtrl.NodeType.Equals(XmlNodeType.Element))
          {
            try
            {
              myDeserializer = new CtrlDeserializer(myCtrl, getImagelist);
              // The_return is overwritten for each child, so the result reflects only the last
              // child element. A failed child is skipped rather than added, and the loop continues
              // with the next one.
              The_return = myDeserializer.Deserialize();
              if (The_return)
                Destination.Add(myDeserializer.Ctrl);
            }
            catch (System.Exception)
            {
              The_return = false;
            }
          }
        }
      }
      return The_return;
    }
    #endregion
    #endregion
	}
}

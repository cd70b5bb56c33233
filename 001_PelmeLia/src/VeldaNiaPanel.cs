using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using VeldaNia.Serializer;

namespace PelmeLia
{
  /// <summary>
  /// Panel that saves and restores its BorderStyle through the shared serializer. The designer
  /// attribute makes VeldaNiaRootDesigner its root designer.
  /// </summary>
  [ToolboxBitmap(typeof(System.Windows.Forms.Panel))]
  [Designer(typeof(VeldaNiaRootDesigner),typeof(IRootDesigner))]
  public class VeldaNiaPanel : System.Windows.Forms.Panel,ISerializableCtrl
  {
    private ISerializableEventManager eventmanager=null;

    public VeldaNiaPanel()
    {
    }

    #region Implementation of ISerializableCtrl

    /// <summary>
    /// Serialisierung von dynamischen Eigenschaften
    /// </summary>
    /// <param name="Data">Serialisierungsklasse</param>
    /// <returns>Ist die Serialisierung für die Klasse abgeschlossen, ohne daß die geerbten Seriailisierungsmethoden aufgerufen werden müssen?</returns>
    public virtual bool Serialize(VeldaNia.Serializer.Serializer Data)
    {
      bool ok=false;
      // Any other serializer type writes nothing and returns false.
      CtrlSerializer s=Data as CtrlSerializer;
      if(s!=null)
      {
        ok=s.serializeDefaultAttribute();

        // A fresh default instance supplies the reference value, so BorderStyle is written only
        // when it differs from the default.
        VeldaNiaPanel d=new VeldaNiaPanel();
        if(!BorderStyle.Equals(d.BorderStyle))
          s.addAttribut("BorderStyle",BorderStyle);
        d.Dispose();
      }
      return ok;
    }

    /// <summary>
    /// Zurückgabe des Klassen/Rootnamen
    /// </summary>
    public virtual string ClassName
    {
      get{return "VeldaNiaPanel";}
    }

    /// <summary>
    /// Deserialisierung von dynamischen Eigenschaften.
    /// </summary>
    /// <param name="Data">Deserialisierungsklasse</param>
    /// <returns>Ist die Deserialisierung für die Klasse abgeschlossen, ohne daß die geerbten Seriailisierungsmethoden aufgerufen werden müssen?</returns>
    public virtual bool Deserialize(Deserializer Data)
    {
      bool ok=false;
      CtrlDeserializer s=Data as CtrlDeserializer;
      if(s!=null)
      {
        // An absent attribute leaves the current BorderStyle unchanged. BorderStyle is applied
        // before the default attributes.
        if(s.existsAttribut("BorderStyle"))
          BorderStyle=s.getBorderStyle("BorderStyle");
        ok=s.deserializeDefaultAttribute();
      }
      return ok;
    }
    #endregion
    #region Implementation of ISerializableComponent

    /// <summary>
    /// Zugriffsmethoden für den EventManager, welcher für die Serialisierung/Deserialisierung von Ereignissen nötig ist.
    /// </summary>
    public virtual ISerializableEventManager EventManager
    {
      get{return eventmanager;}
      set{eventmanager=value;}
    }
    #endregion
    #region Ableitung: Verbergen von nicht genutzten Eigenschaften
    /// <summary>
    /// Name is redeclared only to make it browsable and editable in the designer under Behavior.
    /// </summary>
    [Category("Behavior")]
    [Description("Name des Steuerelementes.")]
    [DefaultValue(typeof(string))]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    public new string Name
    {
      get{return base.Name;}
      set{base.Name = value;}
    }
    #endregion
  }
  /// <summary>
  /// Designer-Klasse des VeldaNiaPanels
  /// </summary>
  public class VeldaNiaRootDesigner : DocumentDesigner
  {
    public VeldaNiaRootDesigner()
    {
    }
  }
}

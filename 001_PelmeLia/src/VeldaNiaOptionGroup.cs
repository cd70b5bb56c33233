/*
 * A WinForms user control that shows a titled group box with one radio button per string in an
 * options array, and reports which index is chosen. makeButtons matches the buttons to the array
 * and reuses existing ones; grpBox_Resize lays them out, and every appearance setter runs that
 * layout again. The selected index is kept as a boxed int in the group box Tag, where -1 means
 * none. Button CheckedChanged events update that index and raise SelectionChanged. Serialize
 * writes only the properties that differ from a newly built default instance, Deserialize reads
 * them back, and the IData members expose the selection as an int.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VeldaNia.Serializer;

namespace PelmeLia
{
  /// <summary>
  /// Optionsgruppe mit Titel und einer Liste von Optionen
  /// </summary>
  [DefaultEvent("SelectionChanged")]
  [ToolboxBitmap(typeof(VeldaNiaOptionGroup),"VeldaNiaOptionGroup.bmp")]
  public class VeldaNiaOptionGroup : System.Windows.Forms.UserControl,ISerializableCtrl,VeldaNia.Serializer.DataSerializer.IData
  {
    /// <summary>
    /// Option styling kept apart from the control's own Font and ForeColor; new buttons get it when
    /// created, and layout applies it again.
    /// </summary>
    private Appearance optAppearance;
    private Font optFont;
    private Color optColor;
    /// <summary>
    /// Recomputed on every layout pass from optFont and optAppearance, so assigning it anywhere
    /// else has no lasting effect.
    /// </summary>
    private int rbHeight;
    private System.Windows.Forms.GroupBox grpBox;

    /// <summary>
    /// Standardereignis: Zeigt an, dass sich der Zustand der Optionen geändert hat.
    /// </summary>
    [Description("Standardereignis: Zeigt an, dass sich der Zustand der Optionen geändert hat.")]
    public event EventHandler SelectionChanged;

    private int intMarginLeft=8;
    private int intMarginRight=8;
    private int intMarginTop=0;
    private int intMarginBottom=8;
    /// <summary>
    /// Default labels. Serialize compares against a new instance, so changing these changes what
    /// counts as a default.
    /// </summary>
    private string[] strOptions=new string[]{"Option 1","Option 2","Option 3"};
    private System.ComponentModel.Container components=null;
    private ISerializableEventManager eventmanager=null;

    public VeldaNiaOptionGroup()
    {
      // optFont has to be set before TitleFont, because the TitleFont setter runs grpBox_Resize,
      // which reads optFont.Height.
      InitializeComponent();
      optAppearance=Appearance.Normal;
      optFont=this.Font;
      TitleFont=this.Font;
      optColor=this.ForeColor;
      // The Tag must hold a boxed int before makeButtons runs: the Selected setter unboxes it, and
      // casting a null Tag to int throws.
      grpBox.Tag=-1;
      this.Refresh();
      makeButtons();
      // Pushes the current BackColor onto the group box and buttons once at startup, since the
      // handler otherwise runs only when the color changes.
      ehBackColorChanged(this,new EventArgs());
    }

    protected override void Dispose(bool disposing)
    {
      if(disposing && components!=null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent()
    {
      this.grpBox=new System.Windows.Forms.GroupBox();
      this.SuspendLayout();
      // 
      // grpBox
      // 
      this.grpBox.Dock=System.Windows.Forms.DockStyle.Fill;
      this.grpBox.Location=new System.Drawing.Point(0,0);
      this.grpBox.Name="grpBox";
      this.grpBox.Size=new System.Drawing.Size(288,200);
      this.grpBox.TabIndex=0;
      this.grpBox.TabStop=false;
      this.grpBox.Text="VeldaNiaOptionGroup";
      this.grpBox.SizeChanged+=new System.EventHandler(this.grpBox_Resize);
      // 
      // VeldaNiaOptionGroup
      // 
      this.Controls.Add(this.grpBox);
      this.Name="VeldaNiaOptionGroup";
      this.Size=new System.Drawing.Size(288,200);
      this.BackColorChanged+=new System.EventHandler(this.ehBackColorChanged);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Erzeugt die Optionsschaltflächen entsprechend der Optionsliste
    /// </summary>
    private void makeButtons()
    {
      this.SuspendLayout();
      // Clears the selection before the button set changes, so the Tag never points past the new
      // count.
      Selected=-1;
      this.BackColor=grpBox.BackColor;
      // Surplus buttons are always taken from index strOptions.Length, because each removal shifts
      // later controls down. For example, with five buttons and three options, index 3 is removed
      // twice. A null Options array throws here on Length.
      while(grpBox.Controls.Count>strOptions.Length)
      {
        Control ctrl=grpBox.Controls[strOptions.Length];
        grpBox.Controls.Remove(ctrl);
        ctrl.Dispose();
      }
      // Only missing buttons are created; existing ones keep their handlers, and grpBox_Resize
      // below refreshes their text and style.
      for(int i=grpBox.Controls.Count;i<strOptions.Length;i++)
      {
        RadioButton rb=new RadioButton();
        rb.CheckedChanged+=new EventHandler(rb_CheckedChanged);
        rb.AutoCheck=true;
        rb.TabIndex=i;
        // The Tag holds the button's index, which rb_CheckedChanged copies into the group box Tag
        // as the selection.
        rb.Tag=i;
        rb.Appearance=optAppearance;
        rb.ForeColor=optColor;
        rb.BackColor=grpBox.BackColor;
        rb.Visible=true;
        grpBox.Controls.Add(rb);
      }
      grpBox_Resize(grpBox,null);
      this.ResumeLayout();
      this.PerformLayout();
      this.Refresh();
    }

    /// <summary>
    /// Positioniert die Optionsschaltflächen innerhalb der Gruppe
    /// </summary>
    private void grpBox_Resize(object sender,EventArgs e)
    {
      // Each row is the option font height plus 4 pixels, with 5 more and centered text in Button
      // mode.
      rbHeight=optFont.Height+4;
      ContentAlignment align=ContentAlignment.MiddleLeft;
      if(optAppearance==Appearance.Button)
      {
        rbHeight+=5;
        align=ContentAlignment.MiddleCenter;
      }
      int top=MarginTop+Convert.ToInt32(grpBox.Font.GetHeight());
      // Spare height is split evenly into n+1 integer gaps. Example: Height 200, MarginTop 0,
      // title font height 13, MarginBottom 8, rbHeight 17, three options: (200-(13+8+51))/4 = 32,
      // so rows start at 45, 94 and 143. If the control is too short, gap goes negative and the
      // rows overlap.
      int gap=(this.Height-(top+MarginBottom+rbHeight*strOptions.Length))/(strOptions.Length+1);
      top+=gap;
      for(int i=0;i<grpBox.Controls.Count;i++)
      {
        RadioButton rb=(RadioButton)grpBox.Controls[i];
        rb.Appearance=optAppearance;
        rb.Width=grpBox.Width-(MarginLeft+MarginRight);
        rb.Height=rbHeight;
        rb.Top=top;
        rb.Left=MarginLeft;
        rb.Font=optFont;
        rb.BackColor=grpBox.BackColor;
        rb.TextAlign=align;
        // This indexes strOptions by button position, so it relies on makeButtons having kept the
        // button count no larger than the array.
        rb.Text=strOptions[i];
        rb.PerformLayout();
        rb.Refresh();
        top+=gap+rbHeight;
      }
      this.PerformLayout();
      this.Refresh();
    }

    private void rb_CheckedChanged(object sender,EventArgs e)
    {
      RadioButton rb=(RadioButton)sender;
      // Ignores the unchecked event that AutoCheck fires for the previously checked sibling, so
      // one user choice raises SelectionChanged once.
      if(rb.Checked)
      {
        grpBox.Tag=rb.Tag;
        if(SelectionChanged!=null)
          SelectionChanged(this,new EventArgs());
      }
    }

    private void ehBackColorChanged(object sender,EventArgs e)
    {
      try
      {
        // Before the group box handle exists, only a relayout is done; the colors are copied later
        // through ehBackColorChanged.
        if(grpBox.Created)
        {
          grpBox.BackColor=this.BackColor;
          foreach(RadioButton rb in grpBox.Controls)
          {
            rb.BackColor=this.BackColor;
          }
        }
        this.PerformLayout();
        this.Refresh();
      }
      catch(Exception ex)
      {
        // Any failure while recoloring is shown in a message box and not rethrown.
        MessageBox.Show(ex.Message,ex.Source);
      }
    }

    #region Eigenschaften
    public override bool AllowDrop
    {
      get{return grpBox.AllowDrop;}
      set{grpBox.AllowDrop=value;}
    }

    [Category("Appearance")]
    public FlatStyle FlatStyle
    {
      get{return grpBox.FlatStyle;}
      set{grpBox.FlatStyle=value;}
    }

    [Category("Appearance")]
    public Font TitleFont
    {
      get{return grpBox.Font;}
      set
      {
        grpBox.Font=value;
        // The title font height sets where the first row starts, so a new font needs a relayout.
        grpBox_Resize(this,new EventArgs());
      }
    }

    [Category("Appearance")]
    public Color TitleFontColor
    {
      get{return grpBox.ForeColor;}
      set{grpBox.ForeColor=value;}
    }

    [Description("Gibt den Titel der Optionsgruppe zurück oder legt ihn fest.")]
    [Category("Appearance")]
    public string Title
    {
      get{return grpBox.Text;}
      set{grpBox.Text=value;}
    }

    [Description("Gibt den Index der ausgewählten Option zurück oder legt diesen fest")]
    [Category("Value")]
    public int Selected
    {
      get{return (int)grpBox.Tag;}
      set
      {
        // Accepts -1 through count-1 and throws for anything else.
        if(value<grpBox.Controls.Count && value>=-1)
        {
          if(value==-1)
          {
            // Clearing unchecks the current button, but rb_CheckedChanged ignores unchecked
            // events, so clearing raises no SelectionChanged.
            if((int)grpBox.Tag>-1)
              ((RadioButton)grpBox.Controls[(int)grpBox.Tag]).Checked=false;
            grpBox.Tag=value;
            return;
          }
          grpBox.Tag=value;
          ((RadioButton)grpBox.Controls[value]).Checked=true;
          return;
        }
        throw new ArgumentOutOfRangeException("Der Wert muss im Bereich von -1 bis count-1 liegen.");
      }
    }

    [Description("Gibt die Anzahl der Optionen zurück")]
    [Category("Value")]
    public int count
    {
      // Counts the buttons now in the group box, not the strings in Options.
      get{return grpBox.Controls.Count;}
    }

    [Category("Appearance")]
    public int MarginLeft
    {
      get{return intMarginLeft;}
      set
      {
        intMarginLeft=value;
        grpBox_Resize(this,new EventArgs());
      }
    }

    [Category("Appearance")]
    public int MarginRight
    {
      get{return intMarginRight;}
      set
      {
        intMarginRight=value;
        grpBox_Resize(this,new EventArgs());
      }
    }

    [Category("Appearance")]
    public int MarginTop
    {
      get{return intMarginTop;}
      set
      {
        intMarginTop=value;
        grpBox_Resize(this,new EventArgs());
      }
    }

    [Category("Appearance")]
    public int MarginBottom
    {
      get{return intMarginBottom;}
      set
      {
        intMarginBottom=value;
        grpBox_Resize(this,new EventArgs());
      }
    }

    [Category("Value")]
    [Description("Beschriftung der Optionselemente")]
    public string[] Options
    {
      get{return strOptions;}
      set
      {
        strOptions=value;
        // Assigning a new array rebuilds the buttons and resets Selected to -1.
        makeButtons();
      }
    }

    [Category("Appearance")]
    [Description("Beschreibt die Darstellungsweise der Optionen (Normal/Button) oder legt sie fest")]
    public Appearance OptionAppearance
    {
      get{return optAppearance;}
      set
      {
        optAppearance=value;
        grpBox_Resize(this,new EventArgs());
      }
    }

    [Description("Legt die Schriftart der Optionen fest")]
    [Category("Appearance")]
    public Font OptionFont
    {
      get{return optFont;}
      set
      {
        optFont=value;
        grpBox_Resize(this,new EventArgs());
      }
    }

    [Description("Legt die Schriftfarbe der Optionen fest.")]
    [Category("Appearance")]
    public Color OptionFontColor
    {
      get{return optColor;}
      set
      {
        optColor=value;
        // Only recolors the buttons; no relayout is needed because size does not depend on color.
        foreach(RadioButton rb in grpBox.Controls)
        {
          rb.ForeColor=value;
        }
      }
    }
    #endregion

    #region Implementation of ISerializableCtrl

    /// <summary>
    /// Serialisierung von dynamischen Eigenschaften
    /// </summary>
    /// <param name="Data">Serialisierungsklasse</param>
    /// <returns>Ist die Serialisierung für die Klasse abgeschlossen, ohne daß die geerbten Seriailisierungsmethoden aufgerufen werden müssen?</returns>
    public virtual bool Serialize(VeldaNia.Serializer.Serializer Data)
    {
      bool ok=false;
      CtrlSerializer s=Data as CtrlSerializer;
      if(s!=null)
      {
        // The returned flag comes from the default attributes; the checks below only add
        // attributes.
        ok=s.serializeDefaultAttribute();

        // A throwaway instance supplies the default values, so an attribute is written only when
        // it differs from them.
        VeldaNiaOptionGroup d=new VeldaNiaOptionGroup();
        if(!FlatStyle.Equals(d.FlatStyle))
          s.addAttribut("FlatStyle",FlatStyle);
        if(!MarginBottom.Equals(d.MarginBottom))
          s.addAttribut("MarginBottom",MarginBottom);
        if(!MarginLeft.Equals(d.MarginLeft))
          s.addAttribut("MarginLeft",MarginLeft);
        if(!MarginRight.Equals(d.MarginRight))
          s.addAttribut("MarginRight",MarginRight);
        if(!MarginTop.Equals(d.MarginTop))
          s.addAttribut("MarginTop",MarginTop);
        if(!OptionAppearance.Equals(d.OptionAppearance))
          s.addAttribut("OptionAppearance",OptionAppearance);
        if(!OptionFont.Equals(d.OptionFont))
          s.addAttribut("OptionFont",OptionFont);
        if(!OptionFontColor.Equals(d.OptionFontColor))
          s.addAttribut("OptionFontColor",OptionFontColor);
        // Arrays compare by reference, and every instance creates its own default array, so
        // Options is always written.
        if(!Options.Equals(d.Options))
          s.addAttribut("Options",Options);
        if(!Selected.Equals(d.Selected))
          s.addAttribut("Selected",Selected);
        if(!Title.Equals(d.Title))
          s.addAttribut("Title",Title);
        if(!TitleFont.Equals(d.TitleFont))
          s.addAttribut("TitleFont",TitleFont);
        if(!TitleFontColor.Equals(d.TitleFontColor))
          s.addAttribut("TitleFontColor",TitleFontColor);
        d.Dispose();
      }
      return ok;
    }

    /// <summary>
    /// Zurückgabe des Klassen/Rootnamen
    /// </summary>
    public virtual string ClassName
    {
      get{return "VeldaNiaOptionGroup";}
    }

    /// <summary>
    /// Deserialisierung von dynamischen Eigenschaften.
    /// </summary>
    /// <param name="Data">Deserialisierungsklasse</param>
    /// <returns>Ist die Deserialisierung für die Klasse abgeschlossen, ohne daß die geerbten Seriailisierungsmethoden aufgerufen werden müssen?</returns>
    public virtual bool Deserialize(Deserializer Data)
    {
      // Returns false without reading anything when the deserializer is not a CtrlDeserializer.
      bool ok=false;
      CtrlDeserializer s=Data as CtrlDeserializer;
      if(s!=null)
      {
        ok=s.deserializeDefaultAttribute();
        if(s.existsAttribut("FlatStyle"))
          FlatStyle=s.getFlatStyle("FlatStyle");
        if(s.existsAttribut("MarginBottom"))
          MarginBottom=s.getInt("MarginBottom");
        if(s.existsAttribut("MarginLeft"))
          MarginLeft=s.getInt("MarginLeft");
        if(s.existsAttribut("MarginRight"))
          MarginRight=s.getInt("MarginRight");
        if(s.existsAttribut("MarginTop"))
          MarginTop=s.getInt("MarginTop");
        if(s.existsAttribut("OptionAppearance"))
          OptionAppearance=s.getAppearance("OptionAppearance");
        if(s.existsAttribut("OptionFont"))
          OptionFont=s.getFont("OptionFont");
        if(s.existsAttribut("OptionFontColor"))
          OptionFontColor=s.getColor("OptionFontColor");
        // Options must come before Selected: setting Options rebuilds the buttons and resets the
        // selection, and Selected is checked against the new count.
        if(s.existsAttribut("Options"))
          Options=s.getStringArray("Options");
        if(s.existsAttribut("Selected"))
          Selected=s.getInt("Selected");
        if(s.existsAttribut("Title"))
          Title=s.getString("Title");
        if(s.existsAttribut("TitleFont"))
          TitleFont=s.getFont("TitleFont");
        if(s.existsAttribut("TitleFontColor"))
          TitleFontColor=s.getColor("TitleFontColor");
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
    #region Implementation of IData

    /// <summary>
    /// Unterstützte Datentypen
    /// </summary>
    public Type[] KnownDataTypes
    {
      // Only int is offered, matching getData and setData.
      get{return new Type[]{typeof(int)};}
    }

    /// <summary>
    /// Liefert den Index der ausgewählten Option
    /// </summary>
    public object getData(Type typ)
    {
      // Any other requested type gives null.
      if(typ.Equals(typeof(int)))
        return Selected;
      return null;
    }

    /// <summary>
    /// Setzt den Index der ausgewählten Option
    /// </summary>
    public bool setData(object Data)
    {
      bool ok=false;
      try
      {
        // Both a failed unboxing of a non-int value and an out-of-range index are caught and
        // reported as false.
        Selected=(int)Data;
        ok=true;
      }
      catch
      {
        ok=false;
      }
      return ok;
    }
    #endregion
    #region Ableitung
    [DefaultValue(typeof(string))]
    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Description("Name des Steuerelementes.")]
    [Category("Behavior")]
    public new string Name
    {
      get{return base.Name;}
      set{base.Name=value;}
    }
    #endregion
  }
}

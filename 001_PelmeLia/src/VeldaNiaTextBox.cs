/*
 * Extends the WinForms TextBox with a focus highlight, optional numeric input filtering and
 * property-level save and restore through the VeldaNia serializer. On Enter the current back
 * colour is parked in a field and the active colour is painted. The hiding BackColor property
 * sends reads and writes made while focused to that parked value, which Leave puts back. Numeric
 * mode is chosen by flags in ValidationState and works in two places: KeyPress drops keystrokes as
 * they are typed, and validateText rewrites the whole string whenever Text is read or written.
 * Serialize writes only properties that differ from a freshly built instance, and Deserialize
 * applies only attributes present in the data.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VeldaNia.Serializer;
using VeldaNia.Serializer.DataSerializer;

namespace PelmeLia
{
	/// <summary>
	/// Summary description for VeldaNiaTextBox.
	/// </summary>
	[DefaultEvent("Click"), DefaultProperty("Text"), ToolboxBitmap(typeof(TextBox))]   
	public class VeldaNiaTextBox : System.Windows.Forms.TextBox, ISerializableCtrl, IData
	{
		/// <summary>
		/// Container created in InitializeComponent and disposed in Dispose; nothing is added to it
		/// in this file.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Only stored and returned through the EventManager property; nothing else in this class
		/// reads it.
		/// </summary>
		private ISerializableEventManager eventmanager=null;

		/// <summary>
		/// True while the box has no focus; false between Enter and Leave, when the BackColor
		/// property redirects to tmpBackColor instead of the control's real colour.
		/// </summary>
		private bool bolBackColorVisible=true;
		/// <summary>
		/// Colour the control had before it took focus; it also receives any BackColor assignment
		/// made while focused, so Leave restores the latest one.
		/// </summary>
		private Color tmpBackColor;
		
		private Color colorActiveBackgroundColor=Color.LightYellow;
		private bool bolAutoMarkieren=true;
		
		/// <summary>
		/// Bit flags from ValidationStates; every filter below first checks that the Integer flag
		/// is fully present, and otherwise the text passes unchanged.
		/// </summary>
		private ValidationStates ValidationState=ValidationStates.Text;
		/// <summary>
		/// Its numeric value is cast to char and used as the decimal separator, both when filtering
		/// keys and when rewriting text.
		/// </summary>
		private DezimalZeichenStates DezimalZeichenState=DezimalZeichenStates.Komma;
		
		public VeldaNiaTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Enter += new System.EventHandler(this.txtEnter);
			this.Leave += new System.EventHandler(this.txtLeave);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKeyPress);
		}
		#endregion
		
		private void txtEnter(object sender, System.EventArgs e)
		{
			// Read before the flag is cleared, because once the flag is false the BackColor getter
			// returns tmpBackColor and would save a stale colour.
			tmpBackColor=this.BackColor;
			this.bolBackColorVisible=false;
			// Writes base.BackColor directly, since the hiding setter would now only update
			// tmpBackColor.
			base.BackColor=this.colorActiveBackgroundColor;
			
			if (bolAutoMarkieren) this.SelectAll();
		}
		
		private void txtLeave(object sender, System.EventArgs e)
		{
			// Restores whatever tmpBackColor holds, including a colour assigned through BackColor
			// while focused.
			base.BackColor=this.tmpBackColor;
			this.bolBackColorVisible=true;
		}
		
		/// <summary>
		/// Filters typed characters only when the Integer flag is set. Every key is first rejected
		/// unless it is a digit, and the later checks re-accept particular keys by setting Handled
		/// back to false, so the last assignment wins. Text assigned through the Text property is
		/// cleaned by validateText instead.
		/// </summary>
		private void txtKeyPress(object sender, KeyPressEventArgs e)
		{
			int Val=(int) this.ValidationState;
			if ((Val & (int) ValidationStates.Integer)==(int) ValidationStates.Integer)
			{
				if (e.KeyChar <'0' | e.KeyChar > '9')	
				{
					e.Handled=true;
				};
				
				if ((Val & (int) ValidationStates.Zahl)==(int) ValidationStates.Zahl)
				{
					// Re-accepts the separator only if the current text has none yet; with ',' as
					// separator, typing into '1,5' refuses a second ','.
					if (e.KeyChar == (char) DezimalZeichenState && base.Text.IndexOf((char) DezimalZeichenState) == -1) e.Handled=false;
				}
				
				if (((Val & (int) ValidationStates.Integer_positiv)==(int) ValidationStates.Integer) | 
					((Val & (int) ValidationStates.Integer_negativ)==(int) ValidationStates.Integer_negativ))
				{
					// A minus is considered only at caret position 0. It is accepted when the text
					// has no minus yet, or when the selected text begins with one, which the
					// keystroke then replaces.
					if (e.KeyChar == '-' && this.SelectionStart == 0)
					{
						if (base.Text.IndexOf('-') == -1 || this.SelectedText.StartsWith("-")) e.Handled = false;
					}
				}
				
				// Backspace (character 8) is always let through, overriding the digit check above.
				if (e.KeyChar == (char) 8) e.Handled=false;
			}
		}
		
		/// <summary>
		/// Gibt die Farbe zurück, die der Hintergund des Steuerelements annimmt, wenn es den Fokus erhält oder legt diese fest.
		/// </summary>
		[DefaultValue(typeof(Color), "LightYellow"), 
		 Category("Appearance"), 
		 Description("Gibt die Farbe zurück, die der Hintergund des Steuerelements annimmt, wenn es den Fokus erhält oder legt diese fest."),
		 Browsable(true), EditorBrowsable(EditorBrowsableState.Advanced)]
		public Color ActiveBackgroundColor
		{
			get {return this.colorActiveBackgroundColor;}
			set {this.colorActiveBackgroundColor=value;}
		}
		
		/// <summary>
		/// Gibt einen Wert an, der bestimmt, ob der Inhalt des Textfeldes markiert werden soll, wenn es den Fokus erhält oder legt diesen fest.
		/// </summary>
		[DefaultValue(typeof(bool), "True"), 
		 Category("Behavior"), 
		 Description("Gibt einen Wert an, der bestimmt, ob der Inhalt des Textfeldes markiert werden soll, wenn es den Fokus erhält oder legt diesen fest."),
		 Browsable(true), EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool AutoMarkieren
		{
			get {return this.bolAutoMarkieren;}
			set {this.bolAutoMarkieren=value;}
		}
		
		/// <summary>
		/// Gibt an, welches Zeichen als Dezimalzeichen verwendet wird, oder legt dieses fest.
		/// </summary>
		[DefaultValue(typeof(DezimalZeichenStates), "Komma"), 
		 Category("Validation"), 
		 Description("Gibt an, welches Zeichen als Dezimalzeichen verwendet wird, oder legt dieses fest."),
		 Browsable(true), EditorBrowsable(EditorBrowsableState.Advanced)]
		public DezimalZeichenStates DezimalZeichen
		{
			get {return this.DezimalZeichenState;}
			set 
			{ 
				// this.Text already returns validated text here; the old separator is swapped for
				// the new one, e.g. '3,5' becomes '3.5' when the new separator is '.'.
				string tmpText=this.Text.Replace((char) this.DezimalZeichenState,(char) value);
				// Stored after the Replace, which needs the old separator, and before the Text
				// setter, which validates against the new one.
				this.DezimalZeichenState=value;
				// The converted text is written back only in numeric mode; otherwise only the
				// stored separator changes.
				if ((this.ValidationState & ValidationStates.Integer)== ValidationStates.Integer) 
				{
					this.Text=tmpText;
				}
			}
		}
		
		/// <summary>
		/// Gibt an, welches Eingabevalidierung erfolgt, oder legt diese fest.
		/// </summary>
		[DefaultValue(typeof(ValidationStates), "Text"), 
		 Category("Validation"), 
		 Description("Gibt an, welches Eingabevalidierung erfolgt, oder legt diese fest."),
		 Browsable(true), EditorBrowsable(EditorBrowsableState.Advanced)]
		public ValidationStates Validation
		{
			get {return this.ValidationState;}
			set {this.ValidationState=value;}
		}
		
		/// <summary>
		/// Gibt die BackColor des Elements zurück, oder legt diese fest.
		/// </summary>
		[DefaultValue(typeof(Color), "White"), 
		 Category("Appearance"), 
		 Description("Gibt die BackColor des Elements zurück, oder legt diese fest."),
		 Browsable(true), EditorBrowsable(EditorBrowsableState.Advanced)]
		public new Color BackColor
		{
			// While focused, the getter reports the saved colour rather than the highlight shown.
			// Because this property hides rather than overrides, code using a Control or TextBox
			// reference still reaches base.BackColor.
			get {if (this.bolBackColorVisible) return base.BackColor; else return this.tmpBackColor;}
			set {if (this.bolBackColorVisible) base.BackColor=value; else this.tmpBackColor=value;}
		}
		
		/// <summary>
		/// Both getter and setter pass through validateText, so in numeric mode callers of this
		/// property never see or store unfiltered text, even if base.Text holds other characters.
		/// </summary>
		public new string Text
		{
			get 
			{ 
				return this.validateText(base.Text);
			}
			
			set { base.Text = this.validateText(value);}
		}
		
		/// <summary>
		/// In numeric mode the string is rebuilt in steps: keep allowed characters, fix the sign,
		/// trim trailing separators and minuses, pad an empty integer part with 0, then keep at
		/// most one decimal part. Example with ',' as separator and bits 2 and 8 clear: 'a-1b2-3'
		/// collects '-12', because the second '-' stops the scan, and the result is '-12'. Empty
		/// input gives '0'. Text must not be null.
		/// </summary>
		private string validateText(string Text)
		{
			string tmpString;
			int Val=(int) this.ValidationState;
			if ((Val & (int) ValidationStates.Integer)==(int) ValidationStates.Integer)
			{
				char[] zugelassen={'0','1','2','3','4','5','6','7','8','9','-',(char) DezimalZeichenState};
				System.Text.StringBuilder tmpSb=new System.Text.StringBuilder(Text.Length);
				// Appends allowed characters in their order and skips all others; i moves to one
				// past each match.
				for (int i=0;Text.IndexOfAny(zugelassen,i) > -1;i=Text.IndexOfAny(zugelassen,i)+1)
				{
					int tmpPos=Text.IndexOfAny(zugelassen,i);
					// A minus is kept only as the very first collected character; any later minus
					// ends the scan and drops the rest of the text.
					if (tmpSb.Length >= 1 && Text[tmpPos] == '-') break;
					tmpSb.Append(Text[tmpPos]);
				}
				tmpString=tmpSb.ToString();
				
				// With bit 2 set the sign is forced: if bit 4 is also set a missing leading minus
				// is added, and if bit 4 is clear all leading minuses are stripped.
				if ((Val & 2) >0)
				{
					if ((Val & 4) >0)
					{
						if (!tmpString.StartsWith("-")) tmpString="-" + tmpString;
					}
					else
					{
						tmpString=tmpString.TrimStart('-');
					}
				}
				
				// Removes trailing separators and minuses, so '12,' becomes '12', and a lone '-'
				// becomes empty and then '0' below.
				tmpString=tmpString.TrimEnd((char) DezimalZeichenState,'-');
				
				// Turns '-,5' into '-0,5', so the integer part after the split holds a digit and
				// not just '-'.
				if (tmpString.Length > 1 && tmpString[0] == '-' && tmpString[1] == (char) DezimalZeichenState)
				{
					tmpString="-" + '0' + tmpString.Substring(1);
				}
				
				// Splits into at most three pieces: the integer part, the first decimal part, and
				// everything after a second separator, which is discarded; with bit 8 set, '1,2,3'
				// keeps '1,2'.
				string[] tmpStrArr=tmpString.Split(new char[] {(char) DezimalZeichenState},3);
				// Covers ',5' becoming '0,5' and empty text becoming '0'.
				if (tmpStrArr[0].Length < 1) tmpStrArr[0]="0";
				if ((Val & 8)==0)
				// kein Dezimalzeichen zugelassen
				{
					tmpString=tmpStrArr[0];
				}
				else
				// Dezimalzeichen zugelassen
				{
					if (tmpStrArr.Length > 1)
					{
						tmpString=tmpStrArr[0] + (char) DezimalZeichenState + tmpStrArr[1];
					}
					else
					{
						tmpString=tmpStrArr[0];
					}
				}
			}
			else
			{
				// Outside numeric mode the text is returned unchanged as a copy.
				tmpString=string.Copy(Text);
			}

			return tmpString;
		}
		/// <summary>
		/// serializes the VeldaNiaTextBox
		/// </summary>
		/// <param name="Data">the Serializer in which the Control will be serialized</param>
		/// <returns>true if the object be serialized correctly</returns>
		public virtual bool Serialize(Serializer Data)
		{
			// Any other Serializer type gets nothing written, and false is returned.
			VeldaNia.Serializer.CtrlSerializer sDaten=Data as CtrlSerializer;
			bool ausgabe=false;
			if (sDaten!=null)
			{// Data is a CtrlSerializer
				// The return value is the result of the default attributes alone; the outcome of
				// each addAttribut call is not checked.
				ausgabe=sDaten.serializeDefaultAttribute();
				// A new instance supplies the default values, and only properties that differ from
				// it are written. It is disposed after the comparisons.
				VeldaNiaTextBox regCompare=new VeldaNiaTextBox();  // needed to compare the settings
				if (!this.AcceptsReturn.Equals(regCompare.AcceptsReturn)) sDaten.addAttribut("AcceptsReturn",this.AcceptsReturn);
				if (!this.AcceptsTab.Equals(regCompare.AcceptsTab)) sDaten.addAttribut("AcceptsTab",this.AcceptsTab);
				if (!this.ActiveBackgroundColor.Equals(regCompare.ActiveBackgroundColor)) sDaten.addAttribut("ActiveBackgroundColor",this.ActiveBackgroundColor);
				if (!this.AutoMarkieren.Equals(regCompare.AutoMarkieren)) sDaten.addAttribut("AutoMarkieren",this.AutoMarkieren);
				if (!this.AutoSize.Equals(regCompare.AutoSize)) sDaten.addAttribut("AutoSize",this.AutoSize);
				if (!this.BorderStyle.Equals(regCompare.BorderStyle)) sDaten.addAttribut("BorderStyle",this.BorderStyle);
				if (!this.CharacterCasing.Equals(regCompare.CharacterCasing)) sDaten.addAttribut("CharacterCasing",this.CharacterCasing);
				// DezimalZeichen and Validation are stored as int, matching the getInt reads in
				// Deserialize.
				if (!this.DezimalZeichen.Equals(regCompare.DezimalZeichen)) sDaten.addAttribut("DezimalZeichen",(int) this.DezimalZeichen);
				if (!this.HideSelection.Equals(regCompare.HideSelection)) sDaten.addAttribut("HideSelection",this.HideSelection);
				if (!this.Lines.Equals(regCompare.Lines)) sDaten.addAttribut("Lines",this.Lines);
				if (!this.MaxLength.Equals(regCompare.MaxLength)) sDaten.addAttribut("MaxLength",this.MaxLength);
				if (!this.Modified.Equals(regCompare.Modified)) sDaten.addAttribut("Modified",this.Modified);
				if (!this.Multiline.Equals(regCompare.Multiline)) sDaten.addAttribut("Multiline",this.Multiline);
				if (!this.PasswordChar.Equals(regCompare.PasswordChar)) sDaten.addAttribut("PasswordChar",this.PasswordChar);
				if (!this.ReadOnly.Equals(regCompare.ReadOnly)) sDaten.addAttribut("ReadOnly",this.ReadOnly);
				if (!this.ScrollBars.Equals(regCompare.ScrollBars)) sDaten.addAttribut("ScrollBars",this.ScrollBars);
				if (!this.SelectionLength.Equals(regCompare.SelectionLength)) sDaten.addAttribut("SelectionLength",this.SelectionLength);
				if (!this.SelectionStart.Equals(regCompare.SelectionStart)) sDaten.addAttribut("SelectionStart",this.SelectionStart);
				if (!this.TextAlign.Equals(regCompare.TextAlign)) sDaten.addAttribut("TextAlign",this.TextAlign);
				if (!this.WordWrap.Equals(regCompare.WordWrap)) sDaten.addAttribut("WordWrap",this.WordWrap);
				if (!this.Validation.Equals(regCompare.Validation)) sDaten.addAttribut("Validation",(int) this.Validation);
				regCompare.Dispose();
			}
			return ausgabe;
		}
		/// <summary>
		/// name of this class
		/// </summary>
		public virtual string ClassName
		{
			get
			{
				return "VeldaNiaTextBox";
			}
		}
		/// <summary>
		/// deserializes the VeldaNiaTextBox
		/// </summary>
		/// <param name="Data">the Deserializer containing the serialized object</param>
		/// <returns>true if the object be deserialized correctly</returns>
		public virtual bool Deserialize(Deserializer Data)
		{
			// Any other Deserializer type changes nothing, and false is returned.
			VeldaNia.Serializer.CtrlDeserializer dDaten=Data as CtrlDeserializer;
			bool ausgabe=false;
			if (dDaten!=null)
			{// data is a CtrlDeserializer
				// Each property is set only when its attribute exists, so properties left out at
				// Serialize time keep this control's current values.
				if (dDaten.existsAttribut("AcceptsReturn")) this.AcceptsReturn =dDaten.getBool("AcceptsReturn");
				if (dDaten.existsAttribut("AcceptsTab")) this.AcceptsTab=dDaten.getBool("AcceptsTab");
				if (dDaten.existsAttribut("ActiveBackgroundColor")) this.ActiveBackgroundColor=dDaten.getColor("ActiveBackgroundColor");
				if (dDaten.existsAttribut("AutoMarkieren")) this.AutoMarkieren=dDaten.getBool("AutoMarkieren");
				if (dDaten.existsAttribut("AutoSize")) this.AutoSize=dDaten.getBool("AutoSize");
				if (dDaten.existsAttribut("BorderStyle")) this.BorderStyle=dDaten.getBorderStyle("BorderStyle");
				if (dDaten.existsAttribut("CharacterCasing")) this.CharacterCasing=dDaten.getCharacterCasing("CharacterCasing");
				// Applied before Validation, so the DezimalZeichen setter rewrites Text according
				// to the Validation value the control had before this call.
				if (dDaten.existsAttribut("DezimalZeichen")) this.DezimalZeichen=(DezimalZeichenStates) dDaten.getInt("DezimalZeichen");
				if (dDaten.existsAttribut("HideSelection")) this.HideSelection=dDaten.getBool("HideSelection");
				if (dDaten.existsAttribut("Lines")) this.Lines=dDaten.getStringArray("Lines");
				if (dDaten.existsAttribut("MaxLength")) this.MaxLength=dDaten.getInt("MaxLength");
				if (dDaten.existsAttribut("Modified")) this.Modified=dDaten.getBool("Modified");
				if (dDaten.existsAttribut("Multiline")) this.Multiline =dDaten.getBool("Multiline");
				if (dDaten.existsAttribut("PasswordChar")) this.PasswordChar=dDaten.getChar("PasswordChar");
				if (dDaten.existsAttribut("ReadOnly")) this.ReadOnly =dDaten.getBool("ReadOnly");
				if (dDaten.existsAttribut("ScrollBars")) this.ScrollBars =dDaten.getScrollBars("ScrollBars");
				if (dDaten.existsAttribut("SelectionLength")) this.SelectionLength=dDaten.getInt("SelectionLength");
				if (dDaten.existsAttribut("SelectionStart")) this.SelectionStart=dDaten.getInt("SelectionStart");
				if (dDaten.existsAttribut("TextAlign")) this.TextAlign =dDaten.getHorizontalAlignment("TextAlign");
				if (dDaten.existsAttribut("WordWrap")) this.WordWrap=dDaten.getBool("WordWrap");
				if (dDaten.existsAttribut("Validation")) this.Validation=(ValidationStates) dDaten.getInt("Validation");
				// Default attributes are applied last, and their result becomes the return value.
				ausgabe=dDaten.deserializeDefaultAttribute();
			}

			return ausgabe;
		}
		/// <summary>
		/// eventmanager
		/// </summary>
		public virtual ISerializableEventManager EventManager
		{
			get
			{
				return this.eventmanager;
			}
			set
			{
				this.eventmanager=value;
			}
		}

		#region IData Member

		/// <summary>
		/// Only string is offered: getData and setData exchange the text.
		/// </summary>
		public Type[] KnownDataTypes
		{
			get
			{
				Type[] ausgabe=new Type[1];
				ausgabe[0]=typeof(string);
				return ausgabe;
			}
		}

		public object getData(Type typ)
		{
			// Returns the validated Text for typeof(string) and null for any other type; typ must
			// not be null.
			if (typ.Equals(typeof(string)))
			{
				return this.Text;
			}
			return null;
		}

		public bool setData(object Data)
		{
			bool ausgabe=false;
			string tmpString=Data as string;
			// Null or non-string input returns false and leaves the text untouched.
			if (tmpString!=null)
			{
				// Goes through the validating Text setter, so in numeric mode the stored value may
				// differ from the input, and true is still returned.
				this.Text=tmpString;
				ausgabe=true;
			}
			return ausgabe;
		}

		#endregion

		/// <summary>
		/// Name des Steuerelementes.
		/// </summary>
		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		[Category("Behavior"), DefaultValue(typeof(string), ""), Description("Name des Steuerelementes.")]
		public new string Name { get {return base.Name;} set {base.Name=value;}}
	}
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VeldaNia.Serializer;
using VeldaNia.Serializer.DataSerializer;

namespace PelmeLia
{
	/// <summary>
	/// Summary description for VeldaNiaTreeView.
	/// </summary>
	[ToolboxBitmap(typeof(TreeView))]   
	public class VeldaNiaTreeView : TreeView, ISerializableCtrl, IData
	{
		private System.ComponentModel.IContainer components=null;
		private ISerializableEventManager eventmanager=null;

		private Color tmpBackColor;
		private Color colorActiveBackgroundColor=Color.LightYellow;
		
		public VeldaNiaTreeView()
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
		}
		#endregion
		private void txtEnter(object sender, System.EventArgs e)
		{
			// Runs before the tint is applied, so it saves the unfocused color; Leave then writes
			// that color back.
			this.tmpBackColor=this.BackColor;
			// Unlike the text box, BackColor is not shadowed here, so while focused it reads back
			// the tint.
			this.BackColor=this.colorActiveBackgroundColor;
		}
		
		private void txtLeave(object sender, System.EventArgs e)
		{
			this.BackColor=this.tmpBackColor;
		}

		// VeldaNia-Functions
		[Category("Appearance")]
		public Color ActiveBackgroundColor 
		{
			get {return this.colorActiveBackgroundColor;}
			set {this.colorActiveBackgroundColor=value;}
		}

		/// <summary>
		/// serializes the VeldaNiaTreeView
		/// </summary>
		/// <param name="Data">the Serializer in which the Control will be serialized</param>
		/// <returns>true if the object be serialized correctly</returns>
		public virtual bool Serialize(Serializer Data)
		{
			// A hard cast, so anything other than a CtrlSerializer throws instead of returning
			// false.
			VeldaNia.Serializer.CtrlSerializer sDaten=(CtrlSerializer) Data;
			bool ausgabe=sDaten.serializeDefaultAttribute();
			sDaten.addAttribut("ActiveBackgroundColor",this.ActiveBackgroundColor);
			sDaten.addAttribut("BorderStyle",this.BorderStyle);
			sDaten.addAttribut("CheckBoxes",this.CheckBoxes);
			sDaten.addAttribut("FullRowSelect",this.FullRowSelect);
			sDaten.addAttribut("HideSelection",this.HideSelection);
			sDaten.addAttribut("HotTracking",this.HotTracking);
			sDaten.addAttribut("ImageIndex",this.ImageIndex);
			sDaten.addAttribut("Indent",this.Indent);
			sDaten.addAttribut("ItemHeight",this.ItemHeight);
			sDaten.addAttribut("LabelEdit",this.LabelEdit);
			// Only the default attributes and PathSeparator affect the result; the other
			// addAttribut results are ignored.
			ausgabe=ausgabe && sDaten.addAttribut("PathSeparator",this.PathSeparator);
			sDaten.addAttribut("Scrollable",this.Scrollable);
			sDaten.addAttribut("SelectedImageIndex",this.SelectedImageIndex);
			sDaten.addAttribut("ShowLines",this.ShowLines);
			sDaten.addAttribut("ShowPlusMinus",this.ShowPlusMinus);
			sDaten.addAttribut("ShowRootLines",this.ShowRootLines);
			sDaten.addAttribut("Sorted",this.Sorted);
			return ausgabe;
		}
		/// <summary>
		/// Name of this class
		/// </summary>
		public virtual string ClassName
		{
			get
			{
				return "VeldaNiaTreeView";
			}
		}
		/// <summary>
		/// deserializes the VeldaNiaTreeView
		/// </summary>
		/// <param name="Data">the Deserializer containing the serialized object</param>
		/// <returns>true if the object be deserialized correctly</returns>
		public virtual bool Deserialize(Deserializer Data)
		{
			bool  ausgabe=true;
			// Any failure, including a non-CtrlDeserializer giving null, returns false, and the
			// properties already set before the failure stay set.
			try
			{
				CtrlDeserializer dDaten=Data as CtrlDeserializer;
				// BorderStyle is applied before the default attributes, as in the text box, so
				// ClientSize is set with the saved border; the other properties follow them.
				this.BorderStyle=dDaten.getBorderStyle("BorderStyle");
				ausgabe=dDaten.deserializeDefaultAttribute();
				this.ActiveBackgroundColor=dDaten.getColor("ActiveBackgroundColor");
				this.CheckBoxes=dDaten.getBool("CheckBoxes");
				this.FullRowSelect=dDaten.getBool("FullRowSelect");
				this.HideSelection=dDaten.getBool("HideSelection");
				this.HotTracking=dDaten.getBool("HotTracking");
				this.ImageIndex=dDaten.getInt("ImageIndex");
				this.Indent=dDaten.getInt("Indent");
				this.ItemHeight=dDaten.getInt("ItemHeight");
				this.LabelEdit=dDaten.getBool("LabelEdit");
				this.PathSeparator=dDaten.getString("PathSeparator");
				this.Scrollable=dDaten.getBool("Scrollable");
				this.SelectedImageIndex=dDaten.getInt("SelectedImageIndex");
				this.ShowLines=dDaten.getBool("ShowLines");
				this.ShowPlusMinus=dDaten.getBool("ShowPlusMinus");
				this.ShowRootLines=dDaten.getBool("ShowRootLines");
				this.Sorted=dDaten.getBool("Sorted");
			}
			catch
			{
				ausgabe=false;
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

		public Type[] KnownDataTypes
		{
			get
			{
				Type[] ausgabe=new Type[1];
				ausgabe[0]=typeof(TreeNode);
				return ausgabe;
			}
		}

		public object getData(Type typ)
		{
			// Returns the selected node, which may be null when nothing is selected.
			if (typ.Equals(typeof(TreeNode)))
			{
				return this.SelectedNode;
			}
			return null;
		}

		public bool setData(object Data)
		{
			bool ausgabe=false;
			TreeNode node=Data as TreeNode;
			if (node!=null)
			{
				try
				{
					// A node that belongs to another tree, or any other exception from the
					// assignment, makes the call return false.
					this.SelectedNode=node;
					ausgabe=true;
				}
				catch
				{
					ausgabe=false;
				}
			}
			return ausgabe;
		}

		#endregion

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		[Category("Behavior"), DefaultValue(typeof(string), ""), Description("Name des Steuerelementes.")]
		public new string Name { get {return base.Name;} set {base.Name=value;}}
	}
}

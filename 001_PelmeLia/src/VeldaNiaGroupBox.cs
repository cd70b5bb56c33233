/*
 * Extends the standard group box so that a control serializer can save and restore it. Besides the
 * common attributes, only FlatStyle is stored, and only when it differs from a freshly built
 * instance. The constructor turns on AllowDrop.
 */
namespace PelmeLia
{
    using System;
    using System.ComponentModel;
    using VeldaNia.Serializer;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxBitmap(typeof(GroupBox))]
    public class VeldaNiaGroupBox : GroupBox, ISerializableCtrl
    {
        public VeldaNiaGroupBox()
        {
			this.AllowDrop = true ; 
        }
		private ISerializableEventManager eventmanager=null;
		public virtual  ISerializableEventManager EventManager
		{
			get
			{
				return eventmanager;
			}
			set
			{
				eventmanager = value;
			}
		}
		/// <summary>
		/// Returns false and writes nothing when Data is not a CtrlSerializer; otherwise returns
		/// the result of the common-attribute step.
		/// </summary>
		public virtual  bool Serialize(VeldaNia.Serializer.Serializer Data) 
		{
			bool retValue = false; 
			CtrlSerializer serializer = Data as CtrlSerializer; 
			if( serializer != null) 
			{ 
				retValue = serializer.serializeDefaultAttribute() ; 
				VeldaNiaGroupBox def = new VeldaNiaGroupBox() ; 

                if ( !this.FlatStyle.Equals(def.FlatStyle) ) 
                serializer.addAttribut( "FlatStyle" , this.FlatStyle ) ; 
                def.Dispose() ; 
            }
            return retValue ; 
        }
        public virtual string ClassName
		{
			get
			{
				return "VeldaNiaGroupBox" ; 
			}
		}
        /// <summary>
        /// Returns true without changes when Data is not a CtrlDeserializer; otherwise FlatStyle is
        /// applied only when its attribute is present.
        /// </summary>
        public virtual bool Deserialize(VeldaNia.Serializer.Deserializer Data) 
		{
			bool retValue = true ; 
			CtrlDeserializer deserializer = Data as CtrlDeserializer ; 
			if( deserializer != null) 
			{ 
				retValue = deserializer.deserializeDefaultAttribute() ; 

                if ( (deserializer.existsAttribut("FlatStyle")) ) 
                this.FlatStyle = deserializer.getFlatStyle( "FlatStyle" ) ; 
            }
            return retValue ; 

		
		}
		/// <summary>
		/// Re-declares Name only to add designer attributes; the value is still the base control's
		/// name.
		/// </summary>
		[
		Category("Behavior"),
		Description("Name des Steuerelementes."),
		Browsable( true ),
		EditorBrowsable( EditorBrowsableState.Always ),
		DefaultValue(typeof(string))
		]
		public new string Name
		{
			get { return base.Name; }
			set { base.Name = value; }
		}
    }
}

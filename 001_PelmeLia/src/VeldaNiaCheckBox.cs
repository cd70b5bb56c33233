/*
 * Extends the standard check box so that a control serializer can save and restore it, and so that
 * a data binder can read or write its state by type. Serialize compares each property with a
 * freshly built default instance and writes only the ones that differ, except Checked and
 * CheckState, which it always writes. Deserialize applies whatever attributes are present. The
 * IData members expose the state either as a CheckState or as a bool.
 */
namespace PelmeLia
{
    using System;
    using System.ComponentModel;
    using VeldaNia.Serializer;
    using System.Drawing;
    using System.Windows.Forms;

    [
        ToolboxBitmap(typeof(CheckBox)),
        DefaultEvent("Click")
    ]
    public class VeldaNiaCheckBox : CheckBox, ISerializableCtrl, VeldaNia.Serializer.DataSerializer.IData
    {
        public VeldaNiaCheckBox()
        {
        }
		/// <summary>
		/// Backing store for EventManager; this class only stores and returns it.
		/// </summary>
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
		/// Returns false and writes nothing when Data is not a CtrlSerializer. Otherwise it returns
		/// the result of the common-attribute step; the check-box properties do not affect the
		/// result.
		/// </summary>
		public virtual bool Serialize(VeldaNia.Serializer.Serializer Data) 
		{
			bool retValue = false; 
			CtrlSerializer serializer = Data as CtrlSerializer; 
			if( serializer != null) 
			{ 
				// A throwaway instance supplies the default values to compare against, so only
				// changed properties are written; it is disposed at the end.
				VeldaNiaCheckBox def = new VeldaNiaCheckBox() ; 

				retValue = serializer.serializeDefaultAttribute() ; 

                if ( !this.Appearance.Equals(def.Appearance) ) 
                serializer.addAttribut( "Appearance" , this.Appearance ) ; 
                if ( !this.AutoCheck.Equals(def.AutoCheck) ) 
                serializer.addAttribut( "AutoCheck" , this.AutoCheck ) ; 
                if ( !this.CheckAlign.Equals(def.CheckAlign) ) 
                serializer.addAttribut( "CheckAlign" , this.CheckAlign ) ; 
                // Checked and CheckState are written unconditionally, so the state is restored
                // even when it matches the default. CheckState is stored as an int and cast back
                // on reading.
                serializer.addAttribut( "Checked" , this.Checked ) ; 
                serializer.addAttribut( "CheckState" , (int)this.CheckState) ; 
                if ( !this.FlatStyle.Equals(def.FlatStyle) ) 
                serializer.addAttribut( "FlatStyle" , this.FlatStyle ) ; 
                // Image has no default to compare with, so it is written whenever one is set.
                if ( this.Image!=null) serializer.addAttribut( "Image" , this.Image ) ; 
                if ( !this.ImageAlign.Equals(def.ImageAlign) ) 
                serializer.addAttribut( "ImageAlign" , this.ImageAlign ) ; 
                if ( !this.ImageIndex.Equals(def.ImageIndex) ) 
                serializer.addAttribut( "ImageIndex" , this.ImageIndex ) ; 
                if ( !this.TextAlign.Equals(def.TextAlign) ) 
                serializer.addAttribut( "TextAlign" , this.TextAlign ) ; 
                if ( !this.ThreeState.Equals(def.ThreeState) ) 
                serializer.addAttribut( "ThreeState" , this.ThreeState ) ; 
                def.Dispose() ; 
            }
            return retValue ; 
        }
        public virtual string ClassName
		{
			get
			{
				return "VeldaNiaCheckBox" ; 
			}
		}
        /// <summary>
        /// Applies only the attributes present in the stream and leaves the others at their current
        /// values. Returns false when Data is not a CtrlDeserializer.
        /// </summary>
        public virtual bool Deserialize(VeldaNia.Serializer.Deserializer Data) 
		{
			bool retValue = false ; 
			CtrlDeserializer deserializer = Data as CtrlDeserializer ; 
			if( deserializer != null) 
			{ 
				retValue = deserializer.deserializeDefaultAttribute() ; 

                if ( (deserializer.existsAttribut("Appearance")) ) 
                this.Appearance = deserializer.getAppearance( "Appearance" ) ; 
                if ( (deserializer.existsAttribut("AutoCheck")) ) 
                this.AutoCheck = deserializer.getBool( "AutoCheck" ) ; 
                if ( (deserializer.existsAttribut("CheckAlign")) ) 
                this.CheckAlign = deserializer.getContentAlignment( "CheckAlign" ) ; 
                if ( (deserializer.existsAttribut("Checked")) ) 
                this.Checked = deserializer.getBool( "Checked" ) ; 
                // CheckState is applied after Checked, so when both are present the stored
                // CheckState decides the final state, including Indeterminate.
                if ( (deserializer.existsAttribut("CheckState")) ) 
                this.CheckState = (CheckState)deserializer.getInt( "CheckState" ) ; 
                if ( (deserializer.existsAttribut("FlatStyle")) ) 
                this.FlatStyle = deserializer.getFlatStyle( "FlatStyle" ) ; 
                if ( (deserializer.existsAttribut("Image")) ) 
                this.Image = deserializer.getImage( "Image" ) ; 
                if ( (deserializer.existsAttribut("ImageAlign")) ) 
                this.ImageAlign = deserializer.getContentAlignment( "ImageAlign" ) ; 
                if ( (deserializer.existsAttribut("ImageIndex")) ) 
                this.ImageIndex = deserializer.getInt( "ImageIndex" ) ; 
                if ( (deserializer.existsAttribut("TextAlign")) ) 
                this.TextAlign = deserializer.getContentAlignment( "TextAlign" ) ; 
                if ( (deserializer.existsAttribut("ThreeState")) ) 
                this.ThreeState = deserializer.getBool( "ThreeState" ) ; 
            }
            return retValue ; 

		
		}
        #region IData Members
        public Type[] KnownDataTypes
        {
            get 
            {
                Type[] res = new Type[2];
                res[0] = typeof(System.Windows.Forms.CheckState);
                res[1] = typeof(bool);
                return res;
            }
        }
        /// <summary>
        /// Returns the CheckState or the Checked flag for exactly those two types, and null for any
        /// other type.
        /// </summary>
        public object getData(Type typ)
        {
            if (typ.Equals(typeof(System.Windows.Forms.CheckState)))
                return this.CheckState;
            if (typ.Equals(typeof(bool)))
                return this.Checked;
            return null;
        }
        /// <summary>
        /// Tries the value as a CheckState first. Unboxing a bool as CheckState throws, which falls
        /// through to the bool attempt. Null, or any other type, fails both casts and returns
        /// false.
        /// </summary>
        public bool setData(object Data)
        {
            bool res = true;
            try
            {
                this.CheckState = (CheckState)Data;
            }
            catch
            {
                try
                {
                    this.Checked = (bool)Data;
                }
                catch
                {
                    res = false;
                }
            }
            return res;
        }
        #endregion
        /// <summary>
        /// Re-declares Name only to attach designer attributes that make it visible and editable in
        /// the property grid. Both accessors pass straight through to the base.
        /// </summary>
        [
        Description("Name des Steuerelementes."),
        DefaultValue(typeof(string)),
        Browsable( true ),
		EditorBrowsable( EditorBrowsableState.Always ),
		Category("Behavior")
		]
        public new string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }
    }
}

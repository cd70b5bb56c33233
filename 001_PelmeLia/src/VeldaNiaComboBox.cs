/*
 * Extends the standard combo box so that a control serializer can save and restore it. Serialize
 * writes the common attributes first, then only the properties that differ from a freshly built
 * instance, and flattens the item list into one '|'-separated string. Deserialize applies the
 * attributes that are present, rebuilds the items and handles the common attributes last.
 */
namespace PelmeLia
{
    using System;
    using System.ComponentModel;
    using VeldaNia.Serializer;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxBitmap(typeof(ComboBox))]
    public class VeldaNiaComboBox : ComboBox, ISerializableCtrl
    {
        public VeldaNiaComboBox()
        {
        }
		private ISerializableEventManager eventmanager=null;
		public  virtual  ISerializableEventManager EventManager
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
		/// Returns false and writes nothing unless Data is a CtrlSerializer. The return value comes
		/// only from the common-attribute step.
		/// </summary>
		public  virtual  bool Serialize(VeldaNia.Serializer.Serializer Data) 
		{
			bool retValue = false; 
			CtrlSerializer serializer = Data as CtrlSerializer; 
			if( serializer != null) 
			{ 
				retValue = serializer.serializeDefaultAttribute() ; 
				VeldaNiaComboBox def = new VeldaNiaComboBox() ; 

                // DropDownStyle is stored as its int value and cast back to ComboBoxStyle on
                // reading.
                if ( !this.DropDownStyle.Equals(def.DropDownStyle) ) 
                serializer.addAttribut( "DropDownStyle" , (int)this.DropDownStyle) ; 
                if ( !this.DropDownWidth.Equals(def.DropDownWidth) ) 
                serializer.addAttribut( "DropDownWidth" , this.DropDownWidth ) ; 
                if ( !this.DroppedDown.Equals(def.DroppedDown) ) 
                serializer.addAttribut( "DroppedDown" , this.DroppedDown ) ; 
                if ( !this.IntegralHeight.Equals(def.IntegralHeight) ) 
                serializer.addAttribut( "IntegralHeight" , this.IntegralHeight ) ; 
                if ( !this.ItemHeight.Equals(def.ItemHeight) ) 
                serializer.addAttribut( "ItemHeight" , this.ItemHeight ) ; 
                if ( !this.Items.Equals(def.Items) ) 
				{
                    // Each item's text is followed by '|' and the trailing separator is cut off
                    // afterwards, so the items a and b become "a|b". An empty list produces no
                    // Items attribute.
                    string items = "" ; 
                    foreach( object o in this.Items) 
                    {
					   items += o.ToString() ; 
                       items += "|" ; 
                    }
                    if( items.Length > 0) 
					{
						items = items.Remove(items.Length-1,1) ; 
                        serializer.addAttribut( "Items" , items ) ; 
					}
                }
                if ( !this.MaxDropDownItems.Equals(def.MaxDropDownItems) ) 
                serializer.addAttribut( "MaxDropDownItems" , this.MaxDropDownItems ) ; 
                if ( !this.MaxLength.Equals(def.MaxLength) ) 
                serializer.addAttribut( "MaxLength" , this.MaxLength ) ; 
                if ( !this.SelectedIndex.Equals(def.SelectedIndex) ) 
                serializer.addAttribut( "SelectedIndex" , this.SelectedIndex ) ; 
                if ( !this.Sorted.Equals(def.Sorted) ) 
                serializer.addAttribut( "Sorted" , this.Sorted ) ; 
                // The comparison instance is only needed for the checks above and is released
                // here.
                def.Dispose() ; 
            }
            return retValue ; 
        }
        public virtual string ClassName
		{
			get
			{
				return "VeldaNiaComboBox" ; 
			}
		}
        /// <summary>
        /// Starts from true, so a Data that is not a CtrlDeserializer yields true without changing
        /// anything. Otherwise the result is that of the common-attribute step, which runs after
        /// all the combo-box properties.
        /// </summary>
        public virtual bool Deserialize(VeldaNia.Serializer.Deserializer Data) 
		{
			bool retValue = true ; 
			CtrlDeserializer deserializer = Data as CtrlDeserializer ; 
			if( deserializer != null) 
			{ 

                if ( deserializer.existsAttribut("DropDownStyle") ) 
                this.DropDownStyle = (ComboBoxStyle)deserializer.getInt( "DropDownStyle" ) ; 
                if ( deserializer.existsAttribut("DropDownWidth") ) 
                this.DropDownWidth = deserializer.getInt( "DropDownWidth" ) ; 
                if ( deserializer.existsAttribut("DroppedDown") ) 
                this.DroppedDown = deserializer.getBool( "DroppedDown" ) ; 
                if ( deserializer.existsAttribut("IntegralHeight") ) 
                this.IntegralHeight = deserializer.getBool( "IntegralHeight" ) ; 
                if ( deserializer.existsAttribut("ItemHeight") ) 
                this.ItemHeight = deserializer.getInt( "ItemHeight" ) ; 
                // The stored items replace the existing list, so restoring twice does not double
                // them.
                if ( deserializer.existsAttribut("Items") ) 
                {
                    string i = deserializer.getString( "Items" ) ; 
                    // Split turns "a|b" back into the two items a and b.
                    string[] str = i.Split('|') ; 
                    this.Items.Clear() ; 

                    for( int c = 0 ; c < str.Length ; c++ ) 
                        this.Items.Add( str[c] ) ; 

                }
                if ( deserializer.existsAttribut("MaxDropDownItems") ) 
                this.MaxDropDownItems = deserializer.getInt( "MaxDropDownItems" ) ; 
                if ( deserializer.existsAttribut("MaxLength") ) 
                this.MaxLength = deserializer.getInt( "MaxLength" ) ; 
                // SelectedIndex is applied after Items so the index refers to the restored list,
                // where it has to be in range.
                if ( deserializer.existsAttribut("SelectedIndex") ) 
                this.SelectedIndex = deserializer.getInt( "SelectedIndex" ) ; 
                if ( deserializer.existsAttribut("Sorted") ) 
                this.Sorted = deserializer.getBool( "Sorted" ) ; 
                // Text is applied after the items and the selection, so a stored Text overrides
                // whatever text the selection put in the box.
                if ( deserializer.existsAttribut("Text") ) 
                this.Text = deserializer.getString( "Text" ) ; 
                retValue = deserializer.deserializeDefaultAttribute() ; 
            }
            return retValue ; 

		
		}
		/// <summary>
		/// Re-declares Name only to add designer attributes; the value is still the base control's
		/// name.
		/// </summary>
		[
		Browsable( true ),
		EditorBrowsable( EditorBrowsableState.Always ),
		Description("Name des Steuerelementes."),
		Category("Behavior"),
		DefaultValue(typeof(string))
		]
		public new string Name
		{
			get { return base.Name; }
			set { base.Name = value; }
		}
    }
}

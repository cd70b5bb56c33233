/*
 * A Windows Forms label that can save its non-default properties to the VeldaNia control
 * serializer, restore them, and exchange its text as string data. Serialize writes the default
 * attributes first, then each label property whose value differs from that of a freshly built
 * VeldaNiaLabel. Deserialize restores BorderStyle, then the default attributes, then each
 * remaining property that is present. The event manager is only stored here, for the serialization
 * framework to set and read.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

using VeldaNia.Serializer;
using VeldaNia.Serializer.DataSerializer;

namespace PelmeLia
{
    [ToolboxBitmap(typeof(Label))]
    public class VeldaNiaLabel: Label, ISerializableCtrl, IData
    {


        /// <summary>
        /// Stays null until the framework assigns it through EventManager.
        /// </summary>
        ISerializableEventManager eventmanager = null;
        public VeldaNiaLabel()
        {
        }

        #region ISerializableCtrl Member

        public virtual ISerializableEventManager EventManager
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

        #endregion

            #region ISerializableComponent Member

        /// <summary>
        /// If Data is not a CtrlSerializer, nothing is written and false is returned.
        /// </summary>
        public virtual bool Serialize(Serializer Data)
        {
            bool result = false;
            CtrlSerializer ini = Data as CtrlSerializer;
            if (ini != null)
            {
                // A throwaway instance supplies the default values to compare against. If AutoSize
                // here matches the new label's AutoSize, it is omitted from the output.
                VeldaNiaLabel CtrlWerte = new VeldaNiaLabel();
                // The return value depends only on this call; the addAttribut calls below do not
                // change it.
                result = ini.serializeDefaultAttribute();
                if (this.AutoSize.Equals(CtrlWerte.AutoSize) == false)
                    ini.addAttribut("AutoSize", AutoSize);
                if (this.BorderStyle.Equals(CtrlWerte.BorderStyle) == false)
                    ini.addAttribut("BorderStyle", BorderStyle);
                if (this.FlatStyle.Equals(CtrlWerte.FlatStyle) == false)
                    ini.addAttribut("FlatStyle", FlatStyle);
                // Image has no default to compare, so it is written whenever it is set.
                if (Image != null)
                    ini.addAttribut("Image", Image);
                if (this.ImageAlign.Equals(CtrlWerte.ImageAlign) == false)
                    ini.addAttribut("ImageAlign", ImageAlign);
                if (this.ImageIndex.Equals(CtrlWerte.ImageIndex) == false)
                    ini.addAttribut("ImageIndex", ImageIndex);
                if (this.TextAlign.Equals(CtrlWerte.TextAlign) == false)
                    ini.addAttribut("TextAlign", TextAlign);
                if (this.UseMnemonic.Equals(CtrlWerte.UseMnemonic) == false)
                    ini.addAttribut("UseMnemonic", UseMnemonic);
                // The comparison label is a Control, so it is disposed once the comparisons are
                // done.
                CtrlWerte.Dispose();
            }
            return result;
        }

        public virtual string ClassName
        {
            // A fixed name, so a subclass reports this name unless it overrides the property.
            get { return "VeldaNiaLabel"; }
        }

        public virtual bool Deserialize(Deserializer Data)
        {
            bool result = false;
            CtrlDeserializer ini = Data as CtrlDeserializer;
            if (ini != null)
            {
                // BorderStyle is applied before the default attributes, so ClientSize is set with
                // the saved border.
                if (ini.existsAttribut("BorderStyle"))
                    BorderStyle = ini.getBorderStyle("BorderStyle");
                // The return value comes only from the default attributes. Any attribute missing
                // from the input leaves that property as it was.
                result = ini.deserializeDefaultAttribute();
                if (ini.existsAttribut("AutoSize"))
                    AutoSize = ini.getBool("AutoSize");
                if (ini.existsAttribut("FlatStyle"))
                    FlatStyle = ini.getFlatStyle("FlatStyle");
                if (ini.existsAttribut("Image"))
                    Image = ini.getImage("Image");
                if (ini.existsAttribut("ImageAlign"))
                    ImageAlign = ini.getContentAlignment("ImageAlign");
                if (ini.existsAttribut("ImageIndex"))
                    ImageIndex = ini.getInt("ImageIndex");
                if (ini.existsAttribut("TextAlign"))
                    TextAlign = ini.getContentAlignment("TextAlign");
                if (ini.existsAttribut("UseMnemonic"))
                    UseMnemonic = ini.getBool("UseMnemonic");
            }
            return result;
        }

        #endregion 


        #region IData Member


        /// <summary>
        /// A new array is built on each call, and String is its only entry.
        /// </summary>
        public Type[] KnownDataTypes
        {
            get
            {
                Type[] result = { typeof(String) };
                return result;
            }
        }

        /// <summary>
        /// Only a request for String returns Text; any other type yields null.
        /// </summary>
        public object getData(Type typ)
        {
            if (typ.Equals(typeof(String)))
                return Text;
            else
                return null;
        }

        public bool setData(object Data)
        {
            // Non-string data, including null, leaves Text unchanged and returns false.
            string text = Data as string;
            if (text != null)
                Text = text;
            return text != null;
        }

        #endregion

        /// <summary>
        /// Redeclared with new so the designer attributes apply; the value is still read from and
        /// stored in base.Name.
        /// </summary>
        [Description("Name des Steuerelementes.")]
        [CategoryAttribute("Behavior")]
        [DefaultValueAttribute(typeof(string))]
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [Browsable(true)]
        public new string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }


    }
}

/*
 * Writes one command as an XML element whose Class and ID attributes identify it, followed by
 * typed attributes for its values. The public constructor creates a "Cmd" element under Parent and
 * fills in both identifying attributes. Derived classes can choose another element name through
 * the protected constructor and must then call initializeCmdNode themselves. CmdDeserializer reads
 * the same ID back, and a command-valued attribute is stored as the referenced command's ID.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;

namespace VeldaNia.Serializer
{
    public class CmdSerializer : Serializer
    {
        public CmdSerializer(XmlNode Parent, ISerializableCommand Command) : this(Parent, "Cmd")
        {
            initializeCmdNode(Command);
        }

        protected internal CmdSerializer(XmlNode Parent, string NodeName) : base(Parent, NodeName)
        {
        }

        /// <summary>
        /// Reads Command.ClassName and Command.CommandID, so Command must not be null; both
        /// attributes are appended to nodElement.
        /// </summary>
        protected internal void initializeCmdNode(ISerializableCommand Command)
        {
			XmlAttribute attrClass = doc.CreateAttribute("Class");
            attrClass.Value = Command.ClassName;
            nodElement.Attributes.Append(attrClass);

			XmlAttribute attrID = doc.CreateAttribute("ID");
            attrID.Value = Command.CommandID;
			nodElement.Attributes.Append(attrID);
		}

		/// <summary>
		/// Each overload writes an attribute on this command's own element and returns true when
		/// createAttribut returns a node.
		/// </summary>
		public bool addAttribut(string Name, string Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, bool Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, char Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, float Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, double Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, decimal Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, sbyte Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, byte Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, short Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, ushort Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, int Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, uint Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, long Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, ulong Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, byte[] Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, Point[] Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, string[] Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public bool addAttribut(string Name, StringCollection Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		/// <summary>
		/// Enum values are stored through the int overload, and CmdDeserializer casts them back.
		/// For example, MessageBoxButtons.OKCancel is written as 1.
		/// </summary>
		public bool addAttribut(string Name, System.Windows.Forms.MessageBoxButtons Wert)
		{
			return (addAttribut(Name, (int)Wert));
		}
		public bool addAttribut(string Name, System.Windows.Forms.MessageBoxIcon Wert)
		{
			return (addAttribut(Name, (int)Wert));
		}
		/// <summary>
		/// A null command writes nothing and still reports true. Otherwise only CommandID is
		/// stored, and CmdDeserializer.getCommand resolves it through its table of deserializers.
		/// </summary>
		public bool addAttribut(string Name, ISerializableCommand Wert)
		{
			return ((Wert == null) || addAttribut(Name, Wert.CommandID));
		}
    }
}

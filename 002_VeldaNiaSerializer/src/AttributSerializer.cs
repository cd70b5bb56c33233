/*
 * Builds a page document in memory, stores values in it, and then writes the whole document either
 * into an attribute of another Serializer or to a writer, stream or file. create() makes the
 * XmlDocument with a Seite root carrying schema and version attributes. The private constructor
 * then adds an Attribs child and an empty Class attribute to nodElement, plus root-level Attribs
 * and Scripts elements. Every addAttribut overload writes into the root-level Attribs, which is
 * the node AttributDeserializer reads. Save(Serializer, string) encodes the document and hands it
 * to the parent. Once that succeeds, the finalizer is suppressed; otherwise the finalizer attempts
 * the same save.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections.Specialized;
using VeldaNia.Serializer.Support;

namespace VeldaNia.Serializer
{
    public class AttributSerializer : Serializer
    {
        /// <summary>
        /// Returns null when create() fails. Otherwise it remembers serializer and Attribut so that
        /// Save() and the finalizer know where to write. Neither argument is checked here; Save
        /// skips the write if either one is unusable.
        /// </summary>
        public static AttributSerializer create(Serializer serializer, string Attribut)
        {
            AttributSerializer ser = create();
            if(ser != null) {
                ser.ParentSerializer    = serializer;
                ser.AttributsName       = Attribut;
            }
            return ser;
        }

        public static AttributSerializer create()
        {
            try {
                XmlDocument doc = new XmlDocument();

                XmlDeclaration xmldecl;
                // Declares version 1.0, takes the encoding name from Encoding.UTF8.BodyName, and
                // sets standalone="no".
                xmldecl = doc.CreateXmlDeclaration("1.0", Encoding.UTF8.BodyName, "no");
                doc.AppendChild(xmldecl);

                XmlElement root;
                root = doc.CreateElement("Seite");

                string xsi = "http://www.w3.org/2001/XMLSchema-instance";
                string Xmlns = "http://www.w3.org/2000/xmlns/";
                // Binds the prefix xsd to the XML Schema instance namespace. The declaring
                // attribute itself must live in the reserved xmlns namespace, or XmlDocument
                // rejects it.
                XmlAttribute attrib = doc.CreateAttribute("xmlns", "xsd", Xmlns); 
                attrib.Value = xsi;
                root.SetAttributeNode(attrib); 
                attrib = doc.CreateAttribute("xsd", "noNamespaceSchemaLocation", xsi); 
                // The schema file name is the Seite_V1 version formatted with
                // Konstanten.NumberFormatInfo plus ".xsd"; the Version attribute below uses the
                // same formatted value.
                attrib.Value = Versionen.Seite_V1.ToString(Konstanten.NumberFormatInfo)+".xsd";
                root.SetAttributeNode(attrib);
                
                attrib = doc.CreateAttribute("Version");
                attrib.Value = Versionen.Seite_V1.ToString(Konstanten.NumberFormatInfo);
                root.Attributes.Append(attrib);

                doc.AppendChild(root);

                // Passes the root as parent with the element name "Panel"; AttributDeserializer
                // later looks for a Panel element among the root's children.
                return new AttributSerializer(root, "Panel");
            }
            catch
            {
                // Any failure while building the document yields null instead of an exception.
                return null;
            }
        }

        /// <summary>
        /// Target of Save() and of the finalizer. Both stay null after the parameterless create(),
        /// and in that case those calls write nothing.
        /// </summary>
        private Serializer ParentSerializer = null;
        private string AttributsName = null;
        private XmlNode nodRoot = null, nodAttribs = null, nodScripts = null;

        private AttributSerializer(XmlNode Parent, string ElementName) : base(Parent, ElementName)
        {
            this.nodRoot = Parent;

            // This Attribs element under nodElement is not kept in a field, so addAttribut never
            // writes into it.
            XmlNode nodPanelAttribs = doc.CreateElement("Attribs");
            nodElement.AppendChild(nodPanelAttribs);

            // The Class attribute is appended with no value set.
            XmlAttribute attrClass = doc.CreateAttribute("Class");
            nodElement.Attributes.Append(attrClass);

            
            // These root-level nodes are the ones AttributDeserializer's constructor picks up by
            // name.
            this.nodAttribs     = doc.CreateElement("Attribs");
            this.nodRoot.AppendChild(nodAttribs);

            this.nodScripts     = doc.CreateElement("Scripts");
            this.nodRoot.AppendChild(nodScripts);

	}

        /// <summary>
        /// The finalizer writes into the parent only a document that was never saved into a
        /// serializer; it runs on the finalizer thread at an undefined time.
        /// </summary>
        ~AttributSerializer()
        {
            Save(ParentSerializer, AttributsName);
        }

		public void Save()
		{
            Save(this.ParentSerializer, this.AttributsName);
        }

        public void Save(Serializer serializer, string Attribut)
        {
            // A null serializer, or a null or empty Attribut, makes the call a no-op and leaves
            // finalization registered.
            if((serializer != null) && (Attribut != null) && !Attribut.Equals("")) {
                MemoryStream mst = new MemoryStream();
                // The whole document, including its XML declaration, is serialized into memory.
                // Its bytes are then encoded with Base64.encode and turned into a string with
                // Base64.ByteArrayToString.
                doc.Save(mst);
                mst.Flush();
                
                XmlNode nodFirstElement = null;
                // The string goes on the first element child of the target's nodElement if one
                // exists, else through createAttribut(Attribut, …) on the target itself.
                // AttributDeserializer.open(Deserializer, string) applies the same rule when
                // reading.
                foreach(XmlNode nod in serializer.nodElement.ChildNodes) {
                    if(nod.NodeType.Equals(XmlNodeType.Element)) {
                        nodFirstElement = nod;
                        break;
                    }
                }
                if(nodFirstElement != null) {
                    serializer.createAttribut(nodFirstElement, Attribut, Base64.ByteArrayToString(Base64.encode(mst.ToArray())));
                }
                else {
                    serializer.createAttribut(Attribut, Base64.ByteArrayToString(Base64.encode(mst.ToArray())));
                }
                // Suppressing finalization after a successful write keeps the finalizer from
                // creating the attribute a second time.
                GC.SuppressFinalize(this);
            }
        }

		/// <summary>
		/// These overloads only write the document out and do not call GC.SuppressFinalize, so a
		/// linked parent still receives the attribute when the finalizer runs.
		/// </summary>
		public void Save(XmlWriter xmlWriter)
		{
			doc.Save(xmlWriter);
		}

		public void Save(TextWriter textWriter)
		{
			doc.Save(textWriter);
		}

		public void Save(Stream OutStream)
		{
			doc.Save(OutStream);
		}

		public void Save(string FileName)
		{
			doc.Save(FileName);
		}


		#region Erzeugt ein Attribut mit dem angegebenen Namen und Wert
		/// <summary>
		/// Every overload writes into the root-level nodAttribs and returns true when
		/// createAttribut returns a node. The overload is chosen by the argument's static type: a
		/// SolidBrush variable goes to the SolidBrush overload, while a Brush variable holding a
		/// SolidBrush goes to the Brush overload.
		/// </summary>
		public bool addAttribut(string Name, IACoMSerializable Wert)
		{
            return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, string Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, bool Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, char Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, float Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, double Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, decimal Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, sbyte Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, byte Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, short Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, ushort Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, int Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, uint Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, long Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, ulong Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, Brush Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, Color Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, ContentAlignment Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, Font Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, Icon Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, Image Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, Pen Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, Point Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, PointF Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, Rectangle Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, RectangleF Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, Size Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, SolidBrush Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, TextureBrush Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
        public bool addAttribut(string Name, DashCap Wert)
        {
            return (null != createAttribut(nodAttribs, Name, Wert));
        }
        public bool addAttribut(string Name, DashStyle Wert)
        {
            return (null != createAttribut(nodAttribs, Name, Wert));
        }
        public bool addAttribut(string Name, HatchBrush Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, LinearGradientBrush Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, PathGradientBrush Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
        public bool addAttribut(string Name, byte[] Wert)
        {
            return (null != createAttribut(nodAttribs, Name, Wert));
        }
		public bool addAttribut(string Name, Point[] Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, string[] Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
		}
		public bool addAttribut(string Name, StringCollection Wert)
		{
			return (null != createAttribut(nodAttribs, Name, Wert));
        }
        #endregion Erzeugt ein Attribut mit dem angegebenen Namen und Wert
    }
}

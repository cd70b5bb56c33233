using System;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;

using VeldaNia.Serializer.Support;
using VeldaNia.Serializer.StringConverter;

namespace VeldaNia.Serializer
{
	/// <summary>
	/// Abstract base for the serializers. Each instance owns one element, nodElement, under a
	/// parent node and writes every value as a child element with a Bez attribute for the name and
	/// a Wert attribute for the value text.
	/// </summary>
	public abstract class Serializer
	{
		/// <summary>
		/// Callback that takes an ImageList and returns a string. It is handed on unchanged to the
		/// control and component serializers of nested objects.
		/// </summary>
		public delegate string addIL(ImageList Liste);
		/// <summary>
		///   Methode zum Hinzufügen einer ImageList
		/// </summary>
		protected internal addIL addImageList;
		/// <summary>
		///  das Dokmument
		/// </summary>
		protected internal XmlDocument doc    = null;
		/// <summary>
		///  der Parent-Node
		/// </summary>
		protected internal XmlNode     nodParent  = null;
		/// <summary>
		///  der Aktuelle Node
		/// </summary>
		protected internal XmlNode     nodElement = null;
		/// <summary>
		///  Version
		/// </summary>
		protected Versionen VersionsNr = Versionen.Seite_V2;
		/// <summary>
		/// Initialisierung
		/// </summary>
		/// <param name="Parent">Parent-Node</param>
		/// <param name="ElementName">Elementname</param>
		protected internal Serializer(XmlNode Parent
																		, String ElementName)
		{
			// The new element is created and appended to Parent at construction time. It stays in
			// the document even if nothing is written to it later. Parent may be the document
			// itself, as for nested objects.
			doc           = Parent as XmlDocument ?? Parent.OwnerDocument;
			nodParent     = Parent;
			// Every createAttribut overload without a Parent argument writes below this element.
			nodElement    = doc.CreateElement(ElementName);

			nodParent.AppendChild(nodElement);
			// The version is read from the Version attribute on the root of the whole document,
			// not from Parent. If the attribute is missing, VersionsNr keeps Seite_V2. A value
			// that Enum.Parse cannot map to Versionen throws, and the exception propagates out of
			// the constructor.
			XmlNode node =  doc.DocumentElement.Attributes.GetNamedItem("Version");
			if(node != null)
			{
				VersionsNr = (Versionen)Enum.Parse(typeof(Versionen), node.Value);
			}
		}
		/// <summary>
		///  Initialisierung
		/// </summary>
		/// <param name="Parent">Parent-Node</param>
		/// <param name="ElementName">Elementname</param>
		protected internal Serializer(XmlNode Parent, String ElementName, IACoMSerializable Serializable) : this(Parent, ElementName)
		{
			// The Class attribute is added right after construction, so it comes before any
			// attribute added later. Serializable must not be null here, because ClassName is read
			// from it.
			XmlAttribute xmlAttribClasse  = doc.CreateAttribute("Class");
			xmlAttribClasse.Value         = Serializable.ClassName;
			nodElement.Attributes.Append(xmlAttribClasse);
		}
		#region checks
		/// <summary>
		///  fügt Attribut hinzu
		///   ohne NodeName entsteht eine Node namens "Attrib"
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected internal XmlNode createAttribut(String Name, String Wert)
		{
			// Without an explicit node name, the child element is called "Attrib" and is placed
			// under nodElement.
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="NodeName">Objektname</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected internal XmlNode createAttribut(String NodeName, String Name, String Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		///   ohne NodeName entsteht eine Node namens "Attrib"
		/// </summary>
		/// <param name="Parent">Parent-Node</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected internal XmlNode createAttribut(XmlNode Parent, String Name, String Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Parent">Parent-Node</param>
		/// <param name="NodeName">Objektname</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected internal XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, String Wert)
		{
			XmlNode node = null;

			// If any argument is null, no node is created and null is returned, so callers must
			// treat null as "not written". An empty string is not null, however, and is written as
			// an empty Wert.
			if(Parent != null && NodeName != null && Name != null && Wert != null)
			{
				try
				{
					// CreateElement throws for a name that is not a valid XML name. That exception
					// is caught below, and the method returns null instead of propagating it.
					node                    = doc.CreateElement(NodeName);

					XmlAttribute xmlAttribName  = doc.CreateAttribute("Bez");
					xmlAttribName.Value         = Name;

					XmlAttribute xmlAttribVal  = doc.CreateAttribute("Wert");
					xmlAttribVal.Value         = Wert;

					node.Attributes.Append(xmlAttribName);
					node.Attributes.Append(xmlAttribVal);

					// The child is appended only after both attributes are set. A failure before
					// this point therefore leaves Parent unchanged.
					Parent.AppendChild(node);
				}
				catch
				{
					node = null;
				}
			}

			return node;
		}
		#region VeldaNiaSerializable
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="VeldaNiaSerializable">VeldaNiaSerializable</param>
		/// <returns></returns>
		protected XmlNode createAttribut(String Name, IACoMSerializable VeldaNiaSerializable)
		{
			// A nested object written without a node name goes into a child element called
			// "VeldaNiaSerializable".
			return createAttribut(this.nodElement, "VeldaNiaSerializable", Name, VeldaNiaSerializable);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="VeldaNiaSerializable">VeldaNiaSerializable</param>
		/// <returns></returns>
		protected XmlNode createAttribut(String NodeName, String Name, IACoMSerializable VeldaNiaSerializable)
		{
			return createAttribut(this.nodElement, NodeName, Name, VeldaNiaSerializable);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="VeldaNiaSerializable">VeldaNiaSerializable</param>
		/// <returns></returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, IACoMSerializable VeldaNiaSerializable)
		{
			return createAttribut(Parent, "VeldaNiaSerializable", Name, VeldaNiaSerializable);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="VeldaNiaSerializable">VeldaNiaSerializable</param>
		/// <returns></returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, IACoMSerializable VeldaNiaSerializable)
		{
			XmlNode node = null;
			try
			{
				// This local document shadows the doc field. The nested object's serializer is
				// built on this separate document, so its nodes never enter the outer document;
				// they reach it only as the encoded text further down.
				XmlDocument doc = new XmlDocument();
				XmlDeclaration xmldecl  = doc.CreateXmlDeclaration("1.0", Encoding.UTF8.BodyName, "yes");
				doc.AppendChild(xmldecl);

				Serializer serElement = null;
				XmlAttribute xmlAttrib  = doc.CreateAttribute("Typ");
				Type typ = VeldaNiaSerializable.GetType();
				// The kind checks run in a fixed order and the first match wins. A type that
				// qualifies for more than one kind is therefore written as the earliest of them
				// (Control before Component before EventManager before Event before Command). Any
				// other type falls back to the generic serializer. The Typ value written here has
				// to agree with whatever selects the deserializer, so the branches and their
				// ObjektTypen values must change together.
				if(Support.CtrlSupport.Support.isSerializableCtrl(typ))
				{
					serElement    = new CtrlSerializer(doc, (ISerializableCtrl) VeldaNiaSerializable, this.addImageList);
					xmlAttrib.Value = ((int)ObjektTypen.Control).ToString(Konstanten.NumberFormatInfo);
				}
				else if(Support.ComponentSupport.Support.isSerializableComponent(typ))
				{
					serElement    = new ComponentSerializer(doc, (ISerializableComponent) VeldaNiaSerializable, this.addImageList);
					xmlAttrib.Value = ((int)ObjektTypen.Component).ToString(Konstanten.NumberFormatInfo);
				}
				else if(Support.EventManagerSupport.Support.isSerializableEventManager(typ))
				{
					serElement    = new EventManagerSerializer(doc, VeldaNiaSerializable as ISerializableEventManager);
					xmlAttrib.Value = ((int)ObjektTypen.EventManager).ToString(Konstanten.NumberFormatInfo);
				}
				else if(Support.EventSupport.Support.isSerializableEvent(typ))
				{
					serElement    = new EventSerializer(doc, VeldaNiaSerializable as ISerializableEvent);
					xmlAttrib.Value = ((int)ObjektTypen.Event).ToString(Konstanten.NumberFormatInfo);
				}
				else if(Support.CmdSupport.Support.isSerializableCmd(typ))
				{
					serElement    = new CmdSerializer(doc, VeldaNiaSerializable as ISerializableCommand);
					xmlAttrib.Value = ((int)ObjektTypen.Command).ToString(Konstanten.NumberFormatInfo);
				}
				else
				{
					serElement    = new VeldaNiaSerializableSerializer(doc, VeldaNiaSerializable);
					xmlAttrib.Value = ((int)ObjektTypen.VeldaNiaSerializable).ToString(Konstanten.NumberFormatInfo);
				}

				// The Typ attribute is added to the nested root before the object serializes
				// itself. It therefore comes before any attribute the object adds to that root.
				serElement.nodElement.Attributes.Append(xmlAttrib);

				// The xmlns prefix is reserved and may only be created in the namespace held in
				// xmlns. The declared prefix xsd is bound to the URI held in xsi.
				String xsi       = "http://www.w3.org/2001/XMLSchema-instance";
				String xmlns     = "http://www.w3.org/2000/xmlns/";
				xmlAttrib       = doc.CreateAttribute("xmlns", "xsd", xmlns);
				xmlAttrib.Value = xsi;
				((XmlElement) serElement.nodElement).SetAttributeNode(xmlAttrib);

				// The object writes its own content only after the root element and its attributes
				// are in place. An exception thrown here ends in the empty catch below, and the
				// partial document is dropped.
				VeldaNiaSerializable.Serialize(serElement);

				// OuterXml includes the XML declaration added above. The full text, declaration
				// included, is what gets encoded and stored.
				node = createAttribut(Parent, Name, Base64.encode(doc.OuterXml));
			}
			catch{}

			return node;
		}
		#endregion
		#region primitive Datentypen
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, bool Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, char Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, float Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, double Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, decimal Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, sbyte Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, byte Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, short Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, ushort Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, int Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, uint Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, long Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, ulong Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, bool Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, char Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, float Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, double Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, decimal Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, sbyte Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, byte Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, short Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, ushort Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, int Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, uint Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, long Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, ulong Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, bool Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, char Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, float Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, double Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, decimal Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, sbyte Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, byte Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, short Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, ushort Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, int Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, uint Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, long Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, ulong Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, bool Wert)
		{
			// A bool is written with bool.ToString, which gives "True" or "False".
			return createAttribut(Parent, NodeName, Name, Wert.ToString());
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, char Wert)
		{
			// A char is written as a one-character string.
			return createAttribut(Parent, NodeName, Name, Wert.ToString());
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, float Wert)
		{
			// Floating-point values are formatted with Konstanten.NumberFormatInfo rather than the
			// current culture. This keeps the stored decimal separator the same on every machine.
			return createAttribut(Parent, NodeName, Name, Wert.ToString(Konstanten.NumberFormatInfo));
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, double Wert)
		{
			return createAttribut(Parent, NodeName, Name, Wert.ToString(Konstanten.NumberFormatInfo));
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, decimal Wert)
		{
			return createAttribut(Parent, NodeName, Name, Wert.ToString(Konstanten.NumberFormatInfo));
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		[CLSCompliant(false)]
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, sbyte Wert)
		{
			return createAttribut(Parent, NodeName, Name, Wert.ToString(Konstanten.NumberFormatInfo));
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, byte Wert)
		{
			return createAttribut(Parent, NodeName, Name, Wert.ToString(Konstanten.NumberFormatInfo));
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, short Wert)
		{
			return createAttribut(Parent, NodeName, Name, Wert.ToString(Konstanten.NumberFormatInfo));
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, ushort Wert)
		{
			return createAttribut(Parent, NodeName, Name, Wert.ToString(Konstanten.NumberFormatInfo));
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, int Wert)
		{
			// Integers are also formatted with Konstanten.NumberFormatInfo, so the negative sign
			// comes from that format and not from the current culture.
			return createAttribut(Parent, NodeName, Name, Wert.ToString(Konstanten.NumberFormatInfo));
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, uint Wert)
		{
			return createAttribut(Parent, NodeName, Name, Wert.ToString(Konstanten.NumberFormatInfo));
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, long Wert)
		{
			return createAttribut(Parent, NodeName, Name, Wert.ToString(Konstanten.NumberFormatInfo));
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		[CLSCompliant(false)]
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, ulong Wert)
		{
			return createAttribut(Parent, NodeName, Name, Wert.ToString(Konstanten.NumberFormatInfo));
		}
		#endregion
		#region Farb-Information
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, Brush Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, System.Drawing.Color Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		#region ContentAlignment
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, ContentAlignment Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		#endregion
		#region Font
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, Font Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		#endregion
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, Icon Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, Image Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, Pen Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		#region Point
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, System.Drawing.Point Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, System.Drawing.PointF Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, System.Drawing.Rectangle Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, System.Drawing.RectangleF Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, System.Drawing.Size Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, System.Drawing.SizeF Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		#endregion
		///<summary>
		/// SolidBrush
		///</summary>
		protected XmlNode createAttribut(String Name, System.Drawing.SolidBrush Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		///<summary>
		/// TextureBrush
		///</summary>
		protected XmlNode createAttribut(String Name, System.Drawing.TextureBrush Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, Brush Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, System.Drawing.Color Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, ContentAlignment Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, Font Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, Icon Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, Image Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, Pen Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, System.Drawing.Point Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, System.Drawing.PointF Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, System.Drawing.Rectangle Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, System.Drawing.RectangleF Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, System.Drawing.Size Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, System.Drawing.SizeF Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		///<summary>
		/// SolidBrush
		///</summary>
		protected XmlNode createAttribut(String NodeName, String Name, System.Drawing.SolidBrush Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		///<summary>
		/// TextureBrush
		///</summary>
		protected XmlNode createAttribut(String NodeName, String Name, System.Drawing.TextureBrush Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, Brush Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Parent">&uuml;bergeordneter Element</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.Color Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		#region ContentAlignment
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Parent">&uuml;bergeordneter Element</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, ContentAlignment Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		#endregion
		#region Font
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Parent">&uuml;bergeordneter Element</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, Font Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		#endregion
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Parent">&uuml;bergeordneter Element</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, Icon Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, Image Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, Pen Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.Point Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.PointF Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.Rectangle Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.RectangleF Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.Size Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.SizeF Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		/// SolidBrush
		/// </summary>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.SolidBrush Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		/// TextureBrush
		/// </summary>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.TextureBrush Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, Brush Wert)
		{
			// The separator characters passed to the converter must match the ones used when the
			// value is read back. Changing any of them makes existing stored brushes unreadable.
			return createAttribut(Parent, NodeName, Name, BrushConv.SerializeBrush(Wert, '°', '~', ';'));
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, System.Drawing.Color Wert)
		{
			// A colour is stored as its 32-bit ARGB integer, so a named or system colour keeps
			// only its current value and loses its name. For example, opaque pure red 0xFFFF0000
			// is written as -65536.
			return createAttribut(Parent, NodeName, Name, Wert.ToArgb());
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, ContentAlignment Wert)
		{
			XmlNode node = null;

			// The alignment is stored as this class's own code from 0 to 8, not as the numeric
			// value of ContentAlignment. The order is BottomCenter 0, BottomLeft 1, BottomRight 2,
			// MiddleCenter 3, MiddleLeft 4, MiddleRight 5, TopCenter 6, TopLeft 7, TopRight 8.
			// Stored documents depend on these codes, so an existing number must never be
			// reassigned; new codes may only be appended.
			switch (Wert)
			{
				case ContentAlignment.BottomCenter:
						node = createAttribut(Parent, NodeName, Name, 0);
						break;
				case ContentAlignment.BottomLeft:
						node = createAttribut(Parent, NodeName, Name, 1);
						break;
				case ContentAlignment.BottomRight:
						node = createAttribut(Parent, NodeName, Name, 2);
						break;
				case ContentAlignment.MiddleCenter:
						node = createAttribut(Parent, NodeName, Name, 3);
						break;
				case ContentAlignment.MiddleLeft:
						node = createAttribut(Parent, NodeName, Name, 4);
						break;
				case ContentAlignment.MiddleRight:
						node = createAttribut(Parent, NodeName, Name, 5);
						break;
				case ContentAlignment.TopCenter:
						node = createAttribut(Parent, NodeName, Name, 6);
						break;
				case ContentAlignment.TopLeft:
						node = createAttribut(Parent, NodeName, Name, 7);
						break;
				case ContentAlignment.TopRight: 
						node = createAttribut(Parent, NodeName, Name, 8);
						break;
				// A value that is not one of the nine named alignments, such as a combination of
				// flags or a cast integer, is written as 4 (MiddleLeft). It is never rejected, so
				// such a value is silently stored as MiddleLeft.
				default:
						node = createAttribut(Parent, NodeName, Name, 4);
						break;
			}

			return node;
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, Font Wert)
		{
			// A null font produces no node and returns null.
			if(Wert != null)
			{
				FontConverter font  = new FontConverter();
				// The font is converted with the invariant culture, so the text does not depend on
				// the current culture's number format.
				String strFont      = font.ConvertToInvariantString(Wert);
				// The font text is Base64-encoded before it is stored, so its separators never
				// appear in the Wert attribute.
				String strSave      = Base64.encode(strFont);

				return createAttribut(Parent, NodeName, Name, strSave);
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, Icon Wert)
		{
			// Unlike the image overload, an exception from converting the icon is not caught here,
			// so it propagates to the caller.
			return createAttribut(Parent, NodeName, Name, ImageConv.SerializeIcon(Wert));
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, Image Wert)
		{
			// Any exception from converting the image is caught, and null is returned without
			// adding a node.
			try
			{
				return createAttribut(Parent, NodeName, Name, ImageConv.SerializeImage(Wert));
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, Pen Wert)
		{
			// The pen uses the same '°', '~' and ';' separators as the brushes, plus '|'. The
			// reader must split on the same characters.
			return createAttribut(Parent, NodeName, Name, PenConv.SerializePen(Wert, '°', '~', ';', '|'));
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, Point Wert)
		{
			// A Point is written as "X;Y" using Konstanten.NumberFormatInfo. For example, (3, -4)
			// is written as "3;-4".
			StringBuilder sbVal = new StringBuilder(20);

			sbVal.Append(Wert.X.ToString(Konstanten.NumberFormatInfo));
			sbVal.Append(';');
			sbVal.Append(Wert.Y.ToString(Konstanten.NumberFormatInfo));

			return createAttribut(Parent, NodeName, Name, sbVal.ToString());
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, PointF Wert)
		{
			StringBuilder sbVal = new StringBuilder(20);

			sbVal.Append(Wert.X.ToString(Konstanten.NumberFormatInfo));
			sbVal.Append(';');
			sbVal.Append(Wert.Y.ToString(Konstanten.NumberFormatInfo));

			return createAttribut(Parent, NodeName, Name, sbVal.ToString());
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, Rectangle Wert)
		{
			// A Rectangle is written in the order Width;Height;X;Y, not X;Y;Width;Height. For
			// example, a rectangle with X 10, Y 20, Width 30 and Height 40 is written as
			// "30;40;10;20". The reader must use the same order.
			StringBuilder sbVal = new StringBuilder(50);

			sbVal.Append(Wert.Width.ToString(Konstanten.NumberFormatInfo));
			sbVal.Append(';');
			sbVal.Append(Wert.Height.ToString(Konstanten.NumberFormatInfo));
			sbVal.Append(';');
			sbVal.Append(Wert.X.ToString(Konstanten.NumberFormatInfo));
			sbVal.Append(';');
			sbVal.Append(Wert.Y.ToString(Konstanten.NumberFormatInfo));

			return createAttribut(Parent, NodeName, Name, sbVal.ToString());
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, RectangleF Wert)
		{
			// The same Width;Height;X;Y order as for Rectangle, with the float values formatted by
			// Konstanten.NumberFormatInfo.
			StringBuilder sbVal = new StringBuilder(50);

			sbVal.Append(Wert.Width.ToString(Konstanten.NumberFormatInfo));
			sbVal.Append(';');
			sbVal.Append(Wert.Height.ToString(Konstanten.NumberFormatInfo));
			sbVal.Append(';');
			sbVal.Append(Wert.X.ToString(Konstanten.NumberFormatInfo));
			sbVal.Append(';');
			sbVal.Append(Wert.Y.ToString(Konstanten.NumberFormatInfo));

			return createAttribut(Parent, NodeName, Name, sbVal.ToString());
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, Size Wert)
		{
			// A Size is written as "Width;Height". For example, 800 by 600 is written as
			// "800;600".
			StringBuilder sbVal = new StringBuilder(20);

			sbVal.Append(Wert.Width.ToString(Konstanten.NumberFormatInfo));
			sbVal.Append(';');
			sbVal.Append(Wert.Height.ToString(Konstanten.NumberFormatInfo));

			return createAttribut(Parent, NodeName, Name, sbVal.ToString());
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, SizeF Wert)
		{
			StringBuilder sbVal = new StringBuilder(20);

			sbVal.Append(Wert.Width.ToString(Konstanten.NumberFormatInfo));
			sbVal.Append(';');
			sbVal.Append(Wert.Height.ToString(Konstanten.NumberFormatInfo));

			return createAttribut(Parent, NodeName, Name, sbVal.ToString());
		}
		/// <summary>
		/// SolidBrush
		/// </summary>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, System.Drawing.SolidBrush Wert)
		{
			if(Wert != null)
			{
				// A null solid brush writes nothing and returns null.
				return createAttribut(Parent, NodeName, Name, BrushConv.SerializeSolidBrush(Wert, '°'));
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// TextureBrush
		/// </summary>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, System.Drawing.TextureBrush Wert)
		{
			// The texture brush uses the '°' and '~' separators.
			return createAttribut(Parent, NodeName, Name, BrushConv.SerializeTextureBrush(Wert, '°', '~'));
		}
		#endregion
		#region spezielle Attribute
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, System.Drawing.Drawing2D.DashCap Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, System.Drawing.Drawing2D.DashStyle Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, HatchBrush Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, LinearGradientBrush Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, PathGradientBrush Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, System.Drawing.Drawing2D.DashCap Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, System.Drawing.Drawing2D.DashStyle Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, HatchBrush Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, LinearGradientBrush Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, PathGradientBrush Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.Drawing2D.DashCap Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.Drawing2D.DashStyle Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.Drawing2D.HatchBrush Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.Drawing2D.LinearGradientBrush Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.Drawing2D.PathGradientBrush Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, DashCap Wert)
		{
			// The dash cap is stored as its numeric enum value, so renumbering the enum would
			// change how stored values are read.
			return createAttribut(Parent, NodeName, Name, (int) Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, DashStyle Wert)
		{
			// The dash style is also stored as its numeric enum value.
			return createAttribut(Parent, NodeName, Name, (int) Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, HatchBrush Wert)
		{
			if(Wert != null)
			{
				// A null hatch brush writes nothing and returns null.
				return createAttribut(Parent, NodeName, Name, BrushConv.SerializeHatchBrush(Wert, '°'));
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, LinearGradientBrush Wert)
		{
			if(Wert != null)
			{
				// A null linear gradient brush writes nothing and returns null. Its separators are
				// the same as for the general brush.
				return createAttribut(Parent, NodeName, Name, BrushConv.SerializeLinearGradientBrush(Wert, '°', '~', ';'));
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, PathGradientBrush Wert)
		{
			if(Wert != null)
			{
				// A null path gradient brush writes nothing and returns null.
				return createAttribut(Parent, NodeName, Name, BrushConv.SerializePathGradientBrush(Wert, '°', '~', ';'));
			}
			else
			{
				return null;
			}
		}
		#endregion
		#region Arrays
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, byte[] Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, System.Drawing.Point[] Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, String[] Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, byte[] Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, System.Drawing.Point[] Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, String[] Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Parent">&uuml;bergeordneter Element</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, byte[] Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Parent">&uuml;bergeordneter Element</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, System.Drawing.Point[] Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Parent">&uuml;bergeordneter Element</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, String[] Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Parent">&uuml;bergeordneter Element</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, byte[] Wert)
		{
			// The bytes are Base64-encoded and then turned into text for the attribute. A null
			// array gives no node.
			if(Wert != null)
				return createAttribut(Parent, NodeName, Name, Base64.ByteArrayToString(Base64.encode(Wert)));
			else
				return null;
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Parent">&uuml;bergeordneter Element</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, System.Drawing.Point[] Wert)
		{
			// A null array writes nothing and returns null. A non-null array always writes a node.
			if(Wert != null)
			{
				StringBuilder sbVal = new StringBuilder(100);
				// Points are written as "X;Y" pairs joined by '~'. For example, {(1,2), (3,4)} is
				// written as "1;2~3;4".
				foreach(Point myPoint in Wert)
				{
					sbVal.Append(myPoint.X.ToString(Konstanten.NumberFormatInfo));
					sbVal.Append(';');
					sbVal.Append(myPoint.Y.ToString(Konstanten.NumberFormatInfo));
					sbVal.Append('~');
				}
				// This removes the '~' that follows the last item. An empty array leaves the
				// builder empty, so its Wert is an empty string and not null.
				if(sbVal.Length > 0)
				{
					sbVal.Remove(sbVal.Length-1, 1); // entferne das letzte Zeichen
				}
				return createAttribut(Parent, NodeName, Name, sbVal.ToString());
			}
			else
				return null;
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Parent">&uuml;bergeordneter Element</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, String[] Wert)
		{
			// A null array writes nothing and returns null. An empty array writes a node whose
			// Wert is an empty string.
			if(Wert != null)
			{
				StringBuilder sbVal = new StringBuilder(500);
				foreach(string val in Wert)
				{
					// Each string is Base64-encoded on its own before joining, so a '~' inside an
					// item is not read as the separator.
					sbVal.Append(Base64.encode(val));
					sbVal.Append('~');
				}
				if(sbVal.Length > 0)
				{
					sbVal.Remove(sbVal.Length-1, 1); // entferne das letzte Zeichen
				}
				return createAttribut(Parent, NodeName, Name, sbVal.ToString());
			}
			else
				return null;
		}
		#endregion
		#region Struct
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String Name, StringCollection Wert)
		{
			return createAttribut(this.nodElement, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(String NodeName, String Name, StringCollection Wert)
		{
			return createAttribut(this.nodElement, NodeName, Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Parent">&uuml;bergeordneter Element</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String Name, StringCollection Wert)
		{
			return createAttribut(Parent, "Attrib", Name, Wert);
		}
		/// <summary>
		///  fügt Attribut hinzu
		/// </summary>
		/// <param name="Parent">&uuml;bergeordneter Element</param>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert</param>
		/// <returns>XmlNode</returns>
		protected XmlNode createAttribut(XmlNode Parent, String NodeName, String Name, StringCollection Wert)
		{
			// Uses the same format as the string array: items encoded one by one and joined by
			// '~', with a null collection giving no node.
			if(Wert != null)
			{
				StringBuilder sbVal = new StringBuilder(500);
				foreach(string val in Wert)
				{
					sbVal.Append(Base64.encode(val));
					sbVal.Append('~');
				}
				if(sbVal.Length > 0)
				{
					sbVal.Remove(sbVal.Length-1, 1); // entferne das letzte Zeichen
				}
				return createAttribut(Parent, NodeName, Name, sbVal.ToString());
			}
			else
				return null;
		}
		#endregion
		#endregion
	}
}

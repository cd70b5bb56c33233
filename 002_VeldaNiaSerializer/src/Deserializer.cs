/*
 * Reads objects back from XML, one element node at a time. Each subclass is built on an element
 * node: the constructor takes the class name from its "Class" attribute and the format version
 * from the root's "Version" attribute. Deserialize then asks the subclass to create its element
 * and lets that element pull its values through the protected to* helpers. The helpers look up
 * named values stored as child nodes (by default "Attrib") that carry "Bez" and "Wert" attributes.
 * These values are parsed into a table that is cached for the most recent parent and node name.
 * Each helper comes in four overloads that default the parent to nodData and the node name to
 * "Attrib", and most of them return a default value (0, NaN, null or an empty struct) on bad input
 * instead of throwing.
 */
using System;
using System.Collections;
using System.Xml;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using VeldaNia.Serializer;
using VeldaNia.Serializer.Support;
using VeldaNia.Serializer.StringConverter;


namespace VeldaNia.Serializer
{
	public abstract partial class Deserializer
	{
		/// <summary>
		/// Callback that maps a name to an ImageList. Instances of it are kept in getImagelist and
		/// handed on to nested deserializers.
		/// </summary>
		public delegate ImageList getIL(string ilSerializerName);

		/// <summary>
		/// Value of the "Class" attribute of the data node, or null when the attribute is absent.
		/// Deserialize passes it to createElement.
		/// </summary>
		protected string ElementName = null;
		/// <summary>
		/// Element node this deserializer reads from. Every overload that takes no Parent argument
		/// looks up its values among this node's children.
		/// </summary>
		protected internal XmlNode nodData = null;
		/// <summary>
		/// Stays Seite_V2 unless the root element of the owning document has a "Version" attribute.
		/// </summary>
		protected Versionen VersionsNr = Versionen.Seite_V2;

		/// <summary>
		/// Parsed name/value table for the current cache key. StringDictionary lowercases its keys,
		/// so lookups ignore letter case and knowAttribs reports names in lower case.
		/// </summary>
		private StringDictionary sdAttribute = null;
		/// <summary>
		/// Together with NodeNameReadAttribute, this is the cache key: the table is rebuilt
		/// whenever either the parent node or the node name differs from the last call.
		/// </summary>
		private XmlNode nodParendReadAttribute = null;
		private string NodeNameReadAttribute = null;

		/// <summary>
		/// Null unless a subclass or caller sets it. toIACoMSerializable passes it on to control
		/// and component deserializers.
		/// </summary>
		protected internal getIL getImagelist = null;

		/// <summary>
		/// inizialisierung von Deserializer base-Class, diese MUSS von jeder Child-Class 
		/// aufgerufen werden
		/// </summary>
		/// <param name="Data">XmlNode, der die Element-Beschreibung enthält</param>
		protected internal Deserializer(XmlNode Data)
		{
			// Data must not be null, because its Attributes are read on the next lines.
			nodData = Data;

			#region Übergeordnete zu prüfender Elemente
			XmlNode nodESP = nodData.Attributes.GetNamedItem("Class");
			if (nodESP != null)
				ElementName = nodESP.Value;

			// The version is read from the document root, so every deserializer built on nodes of
			// the same document gets the same value. Enum.Parse accepts a member name or a numeric
			// string and throws on anything else, which aborts the constructor.
			XmlNode nodVers = nodData.OwnerDocument.DocumentElement.Attributes.GetNamedItem("Version");
			if (nodVers != null)
				VersionsNr = (Versionen)Enum.Parse(typeof(Versionen), nodVers.Value);
			#endregion
		}

		/// <summary>
		/// Implemented by each subclass to create the target object for the given class name, which
		/// may be null. Returning false makes Deserialize return false without touching Element.
		/// </summary>
		protected abstract bool createElement(string Name);

		/// <summary>
		/// The order matters: Element is only read after createElement has reported success, and
		/// the element then reads its values back through this instance.
		/// </summary>
		protected bool Deserialize()
		{
			bool blnReturn = false;

			if (this.createElement(this.ElementName))
				blnReturn = this.Element.Deserialize(this);

			return blnReturn;
		}

		#region ATTRIBUTEs
		/// <summary>
		/// Fills sdAttribute from the child nodes of Parent. Parent must not be null, because
		/// Equals is called on it before anything else.
		/// </summary>
		private void readAttribute(XmlNode Parent, string NodeName)
		{
			// The parsed name/value table is cached per parent node and node name, so later
			// lookups of the same kind under the same parent reuse it.
			if (!Parent.Equals(nodParendReadAttribute) || NodeName != NodeNameReadAttribute)
			{
				nodParendReadAttribute = Parent;
				NodeNameReadAttribute = NodeName;
				sdAttribute = new StringDictionary();
				// NodeName is used as an XPath relative to Parent, so "Attrib" selects the direct
				// child elements of that name. For example, <Attrib Bez="Text" Wert="Hello"/>
				// becomes key "text" with value "Hello".
				XmlNodeList nodeData = Parent.SelectNodes(NodeName);
				foreach (XmlNode nod in nodeData)
				{
					try
					{
						// Nodes that lack either Bez or Wert are skipped. An empty Wert is still
						// stored as an empty string, which differs from a missing value.
						if (nod.NodeType == XmlNodeType.Element && nod.Attributes.GetNamedItem("Bez") != null && nod.Attributes.GetNamedItem("Wert") != null)
						{
							// A repeated Bez, including one that differs only in letter case,
							// shows a warning box and is then overwritten on the next line, so the
							// last node wins.
							if (sdAttribute.ContainsKey(nod.Attributes.GetNamedItem("Bez").Value))
								System.Windows.Forms.MessageBox.Show(null, "Folgendes Attribut ist doppelt serialisiert worden:\n" + nod.Attributes.GetNamedItem("Bez").Value, "Entwickler-Warnung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							sdAttribute[nod.Attributes.GetNamedItem("Bez").Value] = nod.Attributes.GetNamedItem("Wert").Value;
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// With no arguments, the names are listed from the "Attrib" children of nodData.
		/// </summary>
		protected internal string[] knowAttribs()
		{
			return knowAttribs(nodData, "Attrib");
		}

		protected internal string[] knowAttribs(string NodeName)
		{
			return knowAttribs(nodData, NodeName);
		}

		protected internal string[] knowAttribs(XmlNode Parent)
		{
			return knowAttribs(Parent, "Attrib");
		}

		protected internal string[] knowAttribs(XmlNode Parent, string NodeName)
		{
			readAttribute(Parent, NodeName);

			// The names are copied out of the dictionary's key collection. Their order is not
			// guaranteed to follow document order, and they come back in lower case.
			string[] s = new String[sdAttribute.Keys.Count];
			((ICollection)sdAttribute.Keys).CopyTo(s, 0);

			return s;
		}

		/// <summary>
		/// Unlike toString, existsAttrib has no null guard: a null Parent or NodeName goes straight
		/// into readAttribute.
		/// </summary>
		protected internal bool existsAttrib(string Name)
		{
			return existsAttrib(nodData, "Attrib", Name);
		}

		protected internal bool existsAttrib(string NodeName, string Name)
		{
			return existsAttrib(nodData, NodeName, Name);
		}

		protected internal bool existsAttrib(XmlNode Parent, string Name)
		{
			return existsAttrib(Parent, "Attrib", Name);
		}

		protected internal bool existsAttrib(XmlNode Parent, string NodeName, string Name)
		{
			readAttribute(Parent, NodeName);

			// The check ignores letter case. A null Name makes StringDictionary.ContainsKey throw
			// ArgumentNullException.
			return sdAttribute.ContainsKey(Name);
		}
		#endregion

		#region Umwandlung XML-Attribute in various Elemente

		#region toString
		/// <summary>
		/// Raw text lookup that every typed converter below builds on.
		/// </summary>
		protected internal string toString(string Name)
		{
			return toString(nodData, "Attrib", Name);
		}

		protected internal string toString(string NodeName, string Name)
		{
			return toString(nodData, NodeName, Name);
		}

		protected internal string toString(XmlNode Parent, string Name)
		{
			return toString(Parent, "Attrib", Name);
		}

		protected internal string toString(XmlNode Parent, string NodeName, string Name)
		{
			string sReturn = null;
			// If any argument is null, the result is null and the cache is left as it is.
			if (Parent != null && NodeName != null && Name != null)
			{
				readAttribute(Parent, NodeName);

				try
				{
					// The StringDictionary indexer returns null for an unknown key. So a missing
					// value comes back as null, and the converters below turn that null into their
					// defaults.
					sReturn = sdAttribute[Name];
				}
				catch { }
			}
			return sReturn;
		}
		#endregion

		#region toIACoMSerializable

		/// <summary>
		/// Rebuilds a nested serializable object that is stored inside a single attribute value.
		/// </summary>
		protected IACoMSerializable toIACoMSerializable(string Name)
		{
			return toIACoMSerializable(nodData, "Attrib", Name);
		}

		protected IACoMSerializable toIACoMSerializable(string NodeName, string Name)
		{
			return toIACoMSerializable(nodData, NodeName, Name);
		}

		protected IACoMSerializable toIACoMSerializable(XmlNode Parent, string Name)
		{
			return toIACoMSerializable(Parent, "Attrib", Name);
		}

		protected IACoMSerializable toIACoMSerializable(XmlNode Parent, string NodeName, string Name)
		{
			IACoMSerializable iReturn = null;

			if (Parent != null && NodeName != null && Name != null)
			{
				readAttribute(Parent, NodeName);
				try
				{
					// The stored value is the Base64 text of a complete XML document. Setting
					// XmlResolver to null keeps the parser from fetching any DTD or other external
					// reference it names.
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.XmlResolver = null;
					xmlDoc.LoadXml(Base64.decode(sdAttribute[Name]));

					Deserializer DS = null;
					// The root's "Typ" attribute is parsed as an integer and cast to ObjektTypen.
					// If "Typ" is missing, or the Base64 or XML is invalid, the exception is
					// caught and the result is null. A number that matches no case goes to
					// default.
					switch ((ObjektTypen)Int32.Parse(xmlDoc.DocumentElement.Attributes.GetNamedItem("Typ").Value, Konstanten.NumberFormatInfo))
					{
						case ObjektTypen.Command:
							// Commands use CmdDeserializer's own Deserialize overload, which takes
							// a fresh, empty Hashtable, not the base method.
							DS = new CmdDeserializer(xmlDoc.DocumentElement);
							((CmdDeserializer)DS).Deserialize(new Hashtable());
							break;
						case ObjektTypen.Control:
							// Controls are deserialized here through the base Deserialize.
							DS = new CtrlDeserializer(xmlDoc.DocumentElement, this.getImagelist);
							DS.Deserialize();
							break;
						case ObjektTypen.Component:
							// For the component, event, event manager, page and script cases, no
							// Deserialize call is made at this point; only their Element is read
							// below.
							DS = new ComponentDeserializer(xmlDoc.DocumentElement, this.getImagelist);
							break;
						case ObjektTypen.Event:
							DS = new EventDeserializer(xmlDoc.DocumentElement);
							break;
						case ObjektTypen.EventManager:
							DS = new EventManagerDeserializer(xmlDoc.DocumentElement);
							break;
						case ObjektTypen.Page:
							DS = new PageDeserializer(xmlDoc.DocumentElement);
							break;
						case ObjektTypen.Script:
							DS = new ScriptDeserializer(xmlDoc.DocumentElement);
							break;
						// Menu and MenuItem create no deserializer, so DS stays null. Reading
						// DS.Element then throws, and the catch turns the result into null.
						case ObjektTypen.Menu:
						case ObjektTypen.MenuItem:
							break;
						default:
							DS = new VeldaNiaSerializableDeserializer(xmlDoc.DocumentElement);
							break;
					}
					// Element is built by the chosen subclass; getImagelist is passed on only to
					// controls and components, which need image lists.
					iReturn = DS.Element;
				}
				catch { //falsches Format? --> dann erzeuge NULL! 
				}
			}
			// The result is null when any argument is null or when any step above fails.
			return iReturn;
		}

		/// <summary>
		/// gibt an, ob die vorgesehnen Elemente vorhanden sind!
		/// </summary>
		public abstract bool existsAttribut(string Name);

		public abstract string[] knownAttributes
		{
			get;
		}

		/// <summary>
		/// The object being filled. Deserialize reads it after createElement succeeds, and
		/// toIACoMSerializable reads it from the nested deserializer it builds.
		/// </summary>
		protected abstract IACoMSerializable Element
		{
			get;
		}
		#endregion

		#region toPrimitiv

		#region Return unchanged, wie in Datei
		/// <summary>
		/// These one-argument forms read from the "Attrib" children of nodData and then forward to
		/// the three-argument forms below.
		/// </summary>
		protected bool toBool(string Name)
		{
			return toBool(nodData, "Attrib", Name);
		}
		protected char toChar(string Name)
		{
			return toChar(nodData, "Attrib", Name);
		}
		protected float toFloat(string Name)
		{
			return toFloat(nodData, "Attrib", Name);
		}
		protected double toDouble(string Name)
		{
			return toDouble(nodData, "Attrib", Name);
		}
		protected decimal toDecimal(string Name)
		{
			return toDecimal(nodData, "Attrib", Name);
		}
		protected sbyte toSByte(string Name)
		{
			return toSByte(nodData, "Attrib", Name);
		}
		protected byte toByte(string Name)
		{
			return toByte(nodData, "Attrib", Name);
		}
		protected short toShort(string Name)
		{
			return toShort(nodData, "Attrib", Name);
		}
		protected ushort toUShort(string Name)
		{
			return toUShort(nodData, "Attrib", Name);
		}
		protected int toInt(string Name)
		{
			return toInt(nodData, "Attrib", Name);
		}
		protected uint toUInt(string Name)
		{
			return toUInt(nodData, "Attrib", Name);
		}
		protected long toLong(string Name)
		{
			return toLong(nodData, "Attrib", Name);
		}
		protected ulong toULong(string Name)
		{
			return toULong(nodData, "Attrib", Name);
		}

		/// <summary>
		/// These forms take a custom child node name under nodData.
		/// </summary>
		protected bool toBool(string NodeName, string Name)
		{
			return toBool(nodData, NodeName, Name);
		}
		protected char toChar(string NodeName, string Name)
		{
			return toChar(nodData, NodeName, Name);
		}
		protected float toFloat(string NodeName, string Name)
		{
			return toFloat(nodData, NodeName, Name);
		}
		protected double toDouble(string NodeName, string Name)
		{
			return toDouble(nodData, NodeName, Name);
		}
		protected decimal toDecimal(string NodeName, string Name)
		{
			return toDecimal(nodData, NodeName, Name);
		}
		protected sbyte toSByte(string NodeName, string Name)
		{
			return toSByte(nodData, NodeName, Name);
		}
		protected byte toByte(string NodeName, string Name)
		{
			return toByte(nodData, NodeName, Name);
		}
		protected short toShort(string NodeName, string Name)
		{
			return toShort(nodData, NodeName, Name);
		}
		protected ushort toUShort(string NodeName, string Name)
		{
			return toUShort(nodData, NodeName, Name);
		}
		protected int toInt(string NodeName, string Name)
		{
			return toInt(nodData, NodeName, Name);
		}
		protected uint toUInt(string NodeName, string Name)
		{
			return toUInt(nodData, NodeName, Name);
		}
		protected long toLong(string NodeName, string Name)
		{
			return toLong(nodData, NodeName, Name);
		}
		protected ulong toULong(string NodeName, string Name)
		{
			return toULong(nodData, NodeName, Name);
		}

		/// <summary>
		/// These forms take a different parent node with the default "Attrib" children.
		/// </summary>
		protected bool toBool(XmlNode Parent, string Name)
		{
			return toBool(Parent, "Attrib", Name);
		}
		protected char toChar(XmlNode Parent, string Name)
		{
			return toChar(Parent, "Attrib", Name);
		}
		protected float toFloat(XmlNode Parent, string Name)
		{
			return toFloat(Parent, "Attrib", Name);
		}
		protected double toDouble(XmlNode Parent, string Name)
		{
			return toDouble(Parent, "Attrib", Name);
		}
		protected decimal toDecimal(XmlNode Parent, string Name)
		{
			return toDecimal(Parent, "Attrib", Name);
		}
		protected sbyte toSByte(XmlNode Parent, string Name)
		{
			return toSByte(Parent, "Attrib", Name);
		}
		protected byte toByte(XmlNode Parent, string Name)
		{
			return toByte(Parent, "Attrib", Name);
		}
		protected short toShort(XmlNode Parent, string Name)
		{
			return toShort(Parent, "Attrib", Name);
		}
		protected ushort toUShort(XmlNode Parent, string Name)
		{
			return toUShort(Parent, "Attrib", Name);
		}
		protected int toInt(XmlNode Parent, string Name)
		{
			return toInt(Parent, "Attrib", Name);
		}
		protected uint toUInt(XmlNode Parent, string Name)
		{
			return toUInt(Parent, "Attrib", Name);
		}
		protected long toLong(XmlNode Parent, string Name)
		{
			return toLong(Parent, "Attrib", Name);
		}
		protected ulong toULong(XmlNode Parent, string Name)
		{
			return toULong(Parent, "Attrib", Name);
		}

		/// <summary>
		/// Only the text "true" in any letter case gives true. "True" gives true, while "1", "yes",
		/// an empty text and a missing value all give false. The repeated toString call is served
		/// from the cache.
		/// </summary>
		protected bool toBool(XmlNode Parent, string NodeName, string Name)
		{
			bool blnReturn = false;
			if (toString(Parent, NodeName, Name) != null)
				blnReturn = toString(Parent, NodeName, Name).ToLower().Equals("true");
			return blnReturn;
		}
		protected char toChar(XmlNode Parent, string NodeName, string Name)
		{
			// Keeps only the first character: "abc" gives 'a'. An empty text or a missing value
			// gives '\0'.
			char chrReturn = '\0';
			if (toString(Parent, NodeName, Name) != null)
				chrReturn = toString(Parent, NodeName, Name).Length > 0 ? Char.Parse(toString(Parent, NodeName, Name).Substring(0, 1)) : '\0';
			return chrReturn;
		}
		protected float toFloat(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				// A missing value makes Parse throw on null, so the result is NaN, not 0. Callers
				// therefore need float.IsNaN to detect it.
				return float.Parse(toString(Parent, NodeName, Name), Konstanten.NumberFormatInfo);
			}
			catch { return float.NaN; }
		}
		protected double toDouble(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				// The same as toFloat: a missing or unparsable value gives double.NaN.
				return double.Parse(toString(Parent, NodeName, Name), Konstanten.NumberFormatInfo);
			}
			catch { return double.NaN; }
		}
		protected decimal toDecimal(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				// Unlike float and double, a failure here gives 0. A stored "0" therefore cannot
				// be told apart from a missing value.
				return decimal.Parse(toString(Parent, NodeName, Name), Konstanten.NumberFormatInfo);
			}
			catch { return 0; }
		}
		protected sbyte toSByte(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				// An out-of-range text, such as "200" for sbyte, throws OverflowException and
				// gives 0. The same holds for every integer converter below.
				return sbyte.Parse(toString(Parent, NodeName, Name), Konstanten.NumberFormatInfo);
			}
			catch { return 0; }
		}
		protected byte toByte(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				return byte.Parse(toString(Parent, NodeName, Name), Konstanten.NumberFormatInfo);
			}
			catch { return 0; }
		}
		protected short toShort(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				return short.Parse(toString(Parent, NodeName, Name), Konstanten.NumberFormatInfo);
			}
			catch { return 0; }
		}
		protected ushort toUShort(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				return ushort.Parse(toString(Parent, NodeName, Name), Konstanten.NumberFormatInfo);
			}
			catch { return 0; }
		}
		protected int toInt(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				// Also the basis of toColor, toContentAlignment, toDashCap and toDashStyle, so
				// those converters see 0 for any missing or unparsable value.
				return int.Parse(toString(Parent, NodeName, Name), Konstanten.NumberFormatInfo);
			}
			catch { return 0; }
		}
		protected uint toUInt(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				return uint.Parse(toString(Parent, NodeName, Name), Konstanten.NumberFormatInfo);
			}
			catch { return 0; }
		}
		protected long toLong(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				return long.Parse(toString(Parent, NodeName, Name), Konstanten.NumberFormatInfo);
			}
			catch { return 0; }
		}
		protected ulong toULong(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				return ulong.Parse(toString(Parent, NodeName, Name), Konstanten.NumberFormatInfo);
			}
			catch { return 0; }
		}
		#endregion

		#region Return converted to Bild
		/// <summary>
		/// The drawing converters follow the same four-overload pattern as the primitive ones.
		/// </summary>
		protected Brush toBrush(string Name)
		{
			return toBrush(nodData, "Attrib", Name);
		}
		protected Color toColor(string Name)
		{
			return toColor(nodData, "Attrib", Name);
		}
		protected ContentAlignment toContentAlignment(string Name)
		{
			return toContentAlignment(nodData, "Attrib", Name);
		}
		protected Font toFont(string Name)
		{
			return toFont(nodData, "Attrib", Name);
		}
		protected Icon toIcon(string Name)
		{
			return toIcon(nodData, "Attrib", Name);
		}
		protected Image toImage(string Name)
		{
			return toImage(nodData, "Attrib", Name);
		}
		protected Pen toPen(string Name)
		{
			return toPen(nodData, "Attrib", Name);
		}
		protected Point toPoint(string Name)
		{
			return toPoint(nodData, "Attrib", Name);
		}
		protected PointF toPointF(string Name)
		{
			return toPointF(nodData, "Attrib", Name);
		}
		protected Rectangle toRectangle(string Name)
		{
			return toRectangle(nodData, "Attrib", Name);
		}
		protected RectangleF toRectangleF(string Name)
		{
			return toRectangleF(nodData, "Attrib", Name);
		}
		protected Size toSize(string Name)
		{
			return toSize(nodData, "Attrib", Name);
		}
		protected SizeF toSizeF(string Name)
		{
			return toSizeF(nodData, "Attrib", Name);
		}
		protected SolidBrush toSolidBrush(string Name)
		{
			return toSolidBrush(nodData, "Attrib", Name);
		}
		protected TextureBrush toTextureBrush(string Name)
		{
			return toTextureBrush(nodData, "Attrib", Name);
		}

		protected Brush toBrush(string NodeName, string Name)
		{
			return toBrush(nodData, NodeName, Name);
		}
		protected Color toColor(string NodeName, string Name)
		{
			return toColor(nodData, NodeName, Name);
		}
		protected ContentAlignment toContentAlignment(string NodeName, string Name)
		{
			return toContentAlignment(nodData, NodeName, Name);
		}
		protected Font toFont(string NodeName, string Name)
		{
			return toFont(nodData, NodeName, Name);
		}
		protected Icon toIcon(string NodeName, string Name)
		{
			return toIcon(nodData, NodeName, Name);
		}
		protected Image toImage(string NodeName, string Name)
		{
			return toImage(nodData, NodeName, Name);
		}
		protected Pen toPen(string NodeName, string Name)
		{
			return toPen(nodData, NodeName, Name);
		}
		protected Point toPoint(string NodeName, string Name)
		{
			return toPoint(nodData, NodeName, Name);
		}
		protected PointF toPointF(string NodeName, string Name)
		{
			return toPointF(nodData, NodeName, Name);
		}
		protected Rectangle toRectangle(string NodeName, string Name)
		{
			return toRectangle(nodData, NodeName, Name);
		}
		protected RectangleF toRectangleF(string NodeName, string Name)
		{
			return toRectangleF(nodData, NodeName, Name);
		}
		protected Size toSize(string NodeName, string Name)
		{
			return toSize(nodData, NodeName, Name);
		}
		protected SizeF toSizeF(string NodeName, string Name)
		{
			return toSizeF(nodData, NodeName, Name);
		}
		protected SolidBrush toSolidBrush(string NodeName, string Name)
		{
			return toSolidBrush(nodData, NodeName, Name);
		}
		protected TextureBrush toTextureBrush(string NodeName, string Name)
		{
			return toTextureBrush(nodData, NodeName, Name);
		}

		protected Brush toBrush(XmlNode Parent, string Name)
		{
			return toBrush(Parent, "Attrib", Name);
		}
		protected Color toColor(XmlNode Parent, string Name)
		{
			return toColor(Parent, "Attrib", Name);
		}
		protected ContentAlignment toContentAlignment(XmlNode Parent, string Name)
		{
			return toContentAlignment(Parent, "Attrib", Name);
		}
		protected Font toFont(XmlNode Parent, string Name)
		{
			return toFont(Parent, "Attrib", Name);
		}
		protected Icon toIcon(XmlNode Parent, string Name)
		{
			return toIcon(Parent, "Attrib", Name);
		}
		protected Image toImage(XmlNode Parent, string Name)
		{
			return toImage(Parent, "Attrib", Name);
		}
		protected Pen toPen(XmlNode Parent, string Name)
		{
			return toPen(Parent, "Attrib", Name);
		}
		protected Point toPoint(XmlNode Parent, string Name)
		{
			return toPoint(Parent, "Attrib", Name);
		}
		protected PointF toPointF(XmlNode Parent, string Name)
		{
			return toPointF(Parent, "Attrib", Name);
		}
		protected Rectangle toRectangle(XmlNode Parent, string Name)
		{
			return toRectangle(Parent, "Attrib", Name);
		}
		protected RectangleF toRectangleF(XmlNode Parent, string Name)
		{
			return toRectangleF(Parent, "Attrib", Name);
		}
		protected Size toSize(XmlNode Parent, string Name)
		{
			return toSize(Parent, "Attrib", Name);
		}
		protected SizeF toSizeF(XmlNode Parent, string Name)
		{
			return toSizeF(Parent, "Attrib", Name);
		}
		protected SolidBrush toSolidBrush(XmlNode Parent, string Name)
		{
			return toSolidBrush(Parent, "Attrib", Name);
		}
		protected TextureBrush toTextureBrush(XmlNode Parent, string Name)
		{
			return toTextureBrush(Parent, "Attrib", Name);
		}

		protected Brush toBrush(XmlNode Parent, string NodeName, string Name)
		{
			// The result for a missing or malformed value is decided by BrushConv. No exception is
			// caught here, so any exception from BrushConv reaches the caller.
			return BrushConv.DeserializeBrush(toString(Parent, NodeName, Name), '°', '~', ';');
		}
		protected Color toColor(XmlNode Parent, string NodeName, string Name)
		{
			// The stored integer is a packed ARGB value. For example, "-16777216" is 0xFF000000,
			// which is opaque black. A missing value gives 0, which is black with alpha 0, so it
			// is fully transparent.
			return Color.FromArgb(toInt(Parent, NodeName, Name));
		}
		protected ContentAlignment toContentAlignment(XmlNode Parent, string NodeName, string Name)
		{
			ContentAlignment caReturn = ContentAlignment.MiddleLeft;
			// Codes 0 to 8 follow the alphabetical order of the member names; for example, 3 gives
			// MiddleCenter. A missing or unparsable value arrives as 0 and so gives BottomCenter.
			// Only numbers outside 0 to 8 reach the MiddleLeft default.
			switch (toInt(Parent, NodeName, Name))
			{
				case 0:
					caReturn = ContentAlignment.BottomCenter;
					break;
				case 1:
					caReturn = ContentAlignment.BottomLeft;
					break;
				case 2:
					caReturn = ContentAlignment.BottomRight;
					break;
				case 3:
					caReturn = ContentAlignment.MiddleCenter;
					break;
				case 4:
					caReturn = ContentAlignment.MiddleLeft;
					break;
				case 5:
					caReturn = ContentAlignment.MiddleRight;
					break;
				case 6:
					caReturn = ContentAlignment.TopCenter;
					break;
				case 7:
					caReturn = ContentAlignment.TopLeft;
					break;
				case 8:
					caReturn = ContentAlignment.TopRight;
					break;
				default:
					caReturn = ContentAlignment.MiddleLeft;
					break;
			}
			return caReturn;
		}
		protected Font toFont(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				// The stored text is Base64 and decodes to FontConverter's invariant form: a
				// family name followed by a size. A missing value, invalid Base64 or an unparsable
				// font string gives null.
				string sDecoded = Base64.decode(toString(Parent, NodeName, Name));
				return (Font)new FontConverter().ConvertFromInvariantString(sDecoded);
			}
			catch
			{
				return null;
			}
		}
		protected Icon toIcon(XmlNode Parent, string NodeName, string Name)
		{
			// How a missing or invalid value is handled is up to ImageConv, because nothing is
			// caught here. toImage works the same way.
			return ImageConv.DeserializeIcon(toString(Parent, NodeName, Name));
		}
		protected Image toImage(XmlNode Parent, string NodeName, string Name)
		{
			return ImageConv.DeserializeImage(toString(Parent, NodeName, Name));
		}
		protected Pen toPen(XmlNode Parent, string NodeName, string Name)
		{
			// Like toBrush, this passes the text and separator characters to a converter class and
			// lets its exceptions through.
			return PenConv.DeserializePen(toString(Parent, NodeName, Name), '°', '~', ';', '|');
		}
		protected Point toPoint(XmlNode Parent, string NodeName, string Name)
		{
			Point pReturn;
			try
			{
				// The format is "X;Y": "10;20" gives (10,20). The Point is only built after both
				// numbers parse, so a bad text yields exactly (0,0).
				String[] str = toString(Parent, NodeName, Name).Split(';');
				int y = int.Parse(str[1], Konstanten.NumberFormatInfo);
				int x = int.Parse(str[0], Konstanten.NumberFormatInfo);
				pReturn = new Point(x, y);
			}
			catch { pReturn = new Point(0, 0); }
			return pReturn;
		}
		protected PointF toPointF(XmlNode Parent, string NodeName, string Name)
		{
			PointF pReturn = new PointF(0.0f, 0.0f);
			try
			{
				String[] str = toString(Parent, NodeName, Name).Split(';');
				// The fields are set one at a time, Y first. "x;2.5" therefore keeps Y = 2.5 and
				// leaves X at 0, while "1.5;x" fails at once and returns (0,0).
				pReturn.Y = float.Parse(str[1], Konstanten.NumberFormatInfo);
				pReturn.X = float.Parse(str[0], Konstanten.NumberFormatInfo);
			}
			catch { }
			return pReturn;
		}
		protected Rectangle toRectangle(XmlNode Parent, string NodeName, string Name)
		{
			Rectangle rReturn = new Rectangle(0, 0, 0, 0);
			try
			{
				// The order is Width;Height;X;Y: "100;50;10;20" gives X=10, Y=20, Width=100 and
				// Height=50. Parsing runs from the last item to the first, so a bad Width still
				// keeps the X, Y and Height already set.
				String[] str = toString(Parent, NodeName, Name).Split(';');
				rReturn.Y = int.Parse(str[3], Konstanten.NumberFormatInfo);
				rReturn.X = int.Parse(str[2], Konstanten.NumberFormatInfo);
				rReturn.Height = int.Parse(str[1], Konstanten.NumberFormatInfo);
				rReturn.Width = int.Parse(str[0], Konstanten.NumberFormatInfo);
			}
			catch { }
			return rReturn;
		}
		protected RectangleF toRectangleF(XmlNode Parent, string NodeName, string Name)
		{
			RectangleF rReturn = new RectangleF(0.0f, 0.0f, 0.0f, 0.0f);
			try
			{
				String[] str = toString(Parent, NodeName, Name).Split(';');
				// The same layout and partial-result behaviour as toRectangle, using floats.
				rReturn.Y = float.Parse(str[3], Konstanten.NumberFormatInfo);
				rReturn.X = float.Parse(str[2], Konstanten.NumberFormatInfo);
				rReturn.Height = float.Parse(str[1], Konstanten.NumberFormatInfo);
				rReturn.Width = float.Parse(str[0], Konstanten.NumberFormatInfo);
			}
			catch { }
			return rReturn;
		}
		protected Size toSize(XmlNode Parent, string NodeName, string Name)
		{
			Size sReturn = new Size(0, 0);
			try
			{
				String[] str = toString(Parent, NodeName, Name).Split(';');
				// The format is "Width;Height": "80;24" gives 80 by 24. Extra items are ignored,
				// and a bad Width keeps the Height already set.
				sReturn.Height = int.Parse(str[1], Konstanten.NumberFormatInfo);
				sReturn.Width = int.Parse(str[0], Konstanten.NumberFormatInfo);
			}
			catch { }
			return sReturn;
		}
		protected SizeF toSizeF(XmlNode Parent, string NodeName, string Name)
		{
			SizeF sReturn = new SizeF(0.0f, 0.0f);
			try
			{
				String[] str = toString(Parent, NodeName, Name).Split(';');
				// The same as toSize, using floats: a bad Width leaves Width at 0 but keeps the
				// parsed Height.
				sReturn.Height = float.Parse(str[1], Konstanten.NumberFormatInfo);
				sReturn.Width = float.Parse(str[0], Konstanten.NumberFormatInfo);
			}
			catch { }
			return sReturn;
		}
		protected SolidBrush toSolidBrush(XmlNode Parent, string NodeName, string Name)
		{
			// No catch here, unlike toTextureBrush, so exceptions from BrushConv reach the caller.
			return BrushConv.DeserializeSolidBrush(toString(Parent, NodeName, Name));
		}
		protected TextureBrush toTextureBrush(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				// This is the only BrushConv call that is wrapped, so any exception becomes null.
				return BrushConv.DeserializeTextureBrush(toString(Parent, NodeName, Name), '°', '~');
			}
			catch
			{
				return null;
			}
		}

		protected DashCap toDashCap(string Name)
		{
			return toDashCap(nodData, "Attrib", Name);
		}
		protected DashStyle toDashStyle(string Name)
		{
			return toDashStyle(nodData, "Attrib", Name);
		}
		protected HatchBrush toHatchBrush(string Name)
		{
			return toHatchBrush(nodData, "Attrib", Name);
		}
		protected LinearGradientBrush toLinearGradientBrush(string Name)
		{
			return toLinearGradientBrush(nodData, "Attrib", Name);
		}
		protected PathGradientBrush toPathGradientBrush(string Name)
		{
			return toPathGradientBrush(nodData, "Attrib", Name);
		}

		protected DashCap toDashCap(string NodeName, string Name)
		{
			return toDashCap(nodData, NodeName, Name);
		}
		protected DashStyle toDashStyle(string NodeName, string Name)
		{
			return toDashStyle(nodData, NodeName, Name);
		}
		protected HatchBrush toHatchBrush(string NodeName, string Name)
		{
			return toHatchBrush(nodData, NodeName, Name);
		}
		protected LinearGradientBrush toLinearGradientBrush(string NodeName, string Name)
		{
			return toLinearGradientBrush(nodData, NodeName, Name);
		}
		protected PathGradientBrush toPathGradientBrush(string NodeName, string Name)
		{
			return toPathGradientBrush(nodData, NodeName, Name);
		}

		protected DashCap toDashCap(XmlNode Parent, string Name)
		{
			return toDashCap(Parent, "Attrib", Name);
		}
		protected DashStyle toDashStyle(XmlNode Parent, string Name)
		{
			return toDashStyle(Parent, "Attrib", Name);
		}
		protected HatchBrush toHatchBrush(XmlNode Parent, string Name)
		{
			return toHatchBrush(Parent, "Attrib", Name);
		}
		protected LinearGradientBrush toLinearGradientBrush(XmlNode Parent, string Name)
		{
			return toLinearGradientBrush(Parent, "Attrib", Name);
		}
		protected PathGradientBrush toPathGradientBrush(XmlNode Parent, string Name)
		{
			return toPathGradientBrush(Parent, "Attrib", Name);
		}

		protected DashCap toDashCap(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				// toInt already returns 0 on failure, so a missing value gives 0, which is
				// DashCap.Flat. The cast keeps any integer as it is, including one that matches no
				// member.
				return (DashCap)toInt(Parent, NodeName, Name);

			}
			catch
			{ }
			return DashCap.Flat;
		}
		protected DashStyle toDashStyle(XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				// A missing value gives 0, which is DashStyle.Solid. As with toDashCap, other
				// integers are cast as they are.
				return (DashStyle)toInt(Parent, NodeName, Name);
			}
			catch
			{ }
			return DashStyle.Solid;
		}
		protected HatchBrush toHatchBrush(XmlNode Parent, string NodeName, string Name)
		{
			// The handling of a missing value is decided by BrushConv. The same holds for the two
			// gradient brushes below.
			return BrushConv.DeserializeHatchBrush(toString(Parent, NodeName, Name), '°');
		}
		protected LinearGradientBrush toLinearGradientBrush(XmlNode Parent, string NodeName, string Name)
		{
			return BrushConv.DeserializeLinearGradientBrush(toString(Parent, NodeName, Name), '°', '~', ';');
		}
		protected PathGradientBrush toPathGradientBrush(XmlNode Parent, string NodeName, string Name)
		{
			return BrushConv.DeserializePathGradientBrush(toString(Parent, NodeName, Name), '°', '~', ';');
		}
		#endregion

		#region {} Erweiterung für Arrays und Collections
		/// <summary>
		/// The array converters use the same defaults as the other to* helpers.
		/// </summary>
		protected byte[] toByteArray(String Name)
		{
			return toByteArray(nodData, "Attrib", Name);
		}
		protected Point[] toPointArray(String Name)
		{
			return toPointArray(nodData, "Attrib", Name);
		}
		protected String[] toStringArray(String Name)
		{
			return toStringArray(nodData, "Attrib", Name);
		}

		protected byte[] toByteArray(String NodeName, String Name)
		{
			return toByteArray(nodData, NodeName, Name);
		}
		protected Point[] toPointArray(String NodeName, String Name)
		{
			return toPointArray(nodData, NodeName, Name);
		}
		protected String[] toStringArray(String NodeName, String Name)
		{
			return toStringArray(nodData, NodeName, Name);
		}

		protected byte[] toByteArray(XmlNode Parent, String Name)
		{
			return toByteArray(Parent, "Attrib", Name);
		}
		protected Point[] toPointArray(XmlNode Parent, String Name)
		{
			return toPointArray(Parent, "Attrib", Name);
		}
		protected String[] toStringArray(XmlNode Parent, String Name)
		{
			return toStringArray(Parent, "Attrib", Name);
		}

		protected byte[] toByteArray(XmlNode Parent, String NodeName, String Name)
		{
			try
			{
				// The stored text goes through both Base64 helpers in turn. A missing value or any
				// decoding failure gives null.
				return Base64.decode(Base64.StringToByteArray(toString(Parent, NodeName, Name)));
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// Points are stored as "X;Y" pairs joined by '~'; an empty text is an empty array. Any
		/// failure gives null.
		/// </summary>
		protected Point[] toPointArray(XmlNode Parent, String NodeName, String Name)
		{
			try
			{
				String sVal = toString(Parent, NodeName, Name);
				if (sVal.Length == 0)
					return new Point[0];
				// For example, "1;2~3;4" gives [(1,2), (3,4)]. A single malformed pair makes the
				// whole call return null.
				String[] ssPoints = sVal.Split('~');
				Point[] pReturn = new Point[ssPoints.Length];
				for (int i = 0; i < ssPoints.Length; i++)
				{
					String[] str = ssPoints[i].Split(';');
					pReturn[i] = new Point(int.Parse(str[0], Konstanten.NumberFormatInfo), int.Parse(str[1], Konstanten.NumberFormatInfo));
				}
				return pReturn;
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// Items are joined by '~', and each one is Base64-encoded on its own so it may contain
		/// '~'. An empty text is an empty array. A missing value or a bad item gives null for the
		/// whole array, not a partial result.
		/// </summary>
		protected String[] toStringArray(XmlNode Parent, String NodeName, String Name)
		{
			try
			{
				String[] ssReturnVal;
				String sVal = toString(Parent, NodeName, Name);
				if (sVal.Length == 0)
					return new String[0];
				// Two items are stored as "A~B", where A and B are each the Base64 form of one
				// string.
				String[] ssNCode = sVal.Split('~');
				ssReturnVal = new String[ssNCode.Length];
				for (int i = 0; i < ssNCode.Length; i++)
				{
					ssReturnVal[i] = Base64.decode(ssNCode[i]);
				}
				return ssReturnVal;
			}
			catch
			{
				return null;
			}
		}

		protected StringCollection toStringCollection(String Name)
		{
			return toStringCollection(nodData, "Attrib", Name);
		}

		protected StringCollection toStringCollection(string NodeName, string Name)
		{
			return toStringCollection(nodData, NodeName, Name);
		}

		protected StringCollection toStringCollection(System.Xml.XmlNode Parent, string Name)
		{
			return toStringCollection(Parent, "Attrib", Name);
		}

		protected StringCollection toStringCollection(System.Xml.XmlNode Parent, string NodeName, string Name)
		{
			try
			{
				// This uses the same stored format as toStringArray. A missing value throws at the
				// Length check, so the result is null, while an empty text gives an empty
				// collection.
				string sVal = toString(Parent, NodeName, Name);
				StringCollection ssReturnVal = new StringCollection();
				if (sVal.Length == 0)
					return ssReturnVal;
				string[] ssNCode = sVal.Split('~');
				for (int i = 0; i < ssNCode.Length; i++)
				{
					// Items are decoded in stored order. A bad item ends in the catch, which
					// discards the items already added.
					ssReturnVal.Add(Base64.decode(ssNCode[i]));
				}
				return ssReturnVal;
			}
			catch
			{
				return null;
			}
		}
		#endregion
		#endregion
		#endregion
	}
}

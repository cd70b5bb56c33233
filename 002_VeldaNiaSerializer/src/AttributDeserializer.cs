/*
 * Reads back a page document whose root holds Panel, Attribs and Scripts elements, and exposes the
 * values stored under Attribs through typed getters. Each static open overload loads an
 * XmlDocument with its XmlResolver cleared and hands the root element to the private constructor.
 * One overload instead takes the document from an attribute of another Deserializer, where
 * AttributSerializer.Save stored it in encoded form. The constructor records the three child
 * elements, and every getter passes nodAttribs and the name to the matching to* helper of the
 * Deserializer base. No object is built here: createElement and Element report nothing.
 */
using System;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections.Specialized;
using VeldaNia.Serializer.Support;

namespace VeldaNia.Serializer
{
    public class AttributDeserializer : Deserializer
    {
        /// <summary>
        /// Returns null without throwing when deserializer or Attribut is null, Attribut is empty,
        /// the attribute does not exist, or any later step fails; a failure only writes the
        /// exception message to the console.
        /// </summary>
        public static AttributDeserializer open(Deserializer deserializer, string Attribut)
        {
            try {
                if((deserializer != null) && (Attribut != null) && !Attribut.Equals("") && deserializer.existsAttribut(Attribut)) {
                    XmlNode nodFirstElement = null;
                    // Uses the same placement rule as AttributSerializer.Save: the value sits on
                    // the first element child of the source node if there is one, otherwise on the
                    // node itself. Text and comment children are skipped while searching.
                    foreach(XmlNode nod in deserializer.nodData.ChildNodes) {
                        if(nod.NodeType.Equals(XmlNodeType.Element)) {
                            nodFirstElement = nod;
                            break;
                        }
                    }

                    string xmlSeite = null;
                    if(nodFirstElement != null) {
                        xmlSeite = Base64.decode(deserializer.toString(nodFirstElement, Attribut));
                    }
                    else {
                        xmlSeite = Base64.decode(deserializer.toString(Attribut));
                    }
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities referenced
                    // by the embedded document.
                    doc.XmlResolver = null;
                    
                    // The stored string has already run through Base64.decode, and
                    // Base64.StringToByteArray now turns it into the bytes of the saved XML
                    // document.
                    MemoryStream mst = new MemoryStream(Base64.StringToByteArray(xmlSeite));
                    doc.Load(mst);

                    // The embedded document's root becomes the new reader's root, so its Panel,
                    // Attribs and Scripts children are what the getters see.
                    return new AttributDeserializer(doc.DocumentElement);
                }
            }
            catch(Exception ex) {
                Console.WriteLine(ex.Message);
            }
            return null;
        }


        /// <summary>
        /// Wraps the reader in an XmlValidatingReader; the next overload clears its XmlResolver as
        /// the other open overloads do.
        /// </summary>
        public static AttributDeserializer open( XmlReader xmlReader )
		{
            return open(new XmlValidatingReader(xmlReader));
        }

        public static AttributDeserializer open(XmlValidatingReader validatingReader)
		{
		    XmlDocument doc = new XmlDocument();
            // The resolver is cleared on the reader before Load, because the document reads
            // through the reader here.
            validatingReader.XmlResolver = null;
            doc.Load(validatingReader);

			return new AttributDeserializer(doc.DocumentElement);
		}

		public static AttributDeserializer open(TextReader textReader)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(textReader);

			return new AttributDeserializer(doc.DocumentElement);
		}

		public static AttributDeserializer open(Stream inStream)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(inStream);

			return new AttributDeserializer(doc.DocumentElement);
		}

		public static AttributDeserializer open(string filename)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;

			// XmlDocument.Load accepts a file path or URL; unlike the attribute overload, this one
			// lets a missing file or malformed XML throw to the caller.
			doc.Load(filename);

			return new AttributDeserializer(doc.DocumentElement);
		}


        #region Interner Konstruktor, prüft den Dokument-Node auf korrekte Werte
        /// <summary>
        /// Scans only element children of nodDoc. An unknown name is ignored, and if a name
        /// repeats, the last occurrence wins. Any of the three fields stays null when its element
        /// is absent.
        /// </summary>
        private AttributDeserializer(XmlNode nodDoc) : base(nodDoc)
        {
            this.nodRoot        = null;
            this.nodPanel       = null;
            this.nodAttribs     = null;
            this.nodScripts     = null;

            this.nodRoot = nodDoc;
            foreach(XmlNode nod in nodRoot.ChildNodes) {
                if(nod.NodeType.Equals(XmlNodeType.Element)) {
                    if (nod.Name.Equals("Panel")) {
                        this.nodPanel   = nod;
                    }
                    else if (nod.Name.Equals("Attribs")) {
                        this.nodAttribs = nod;
                    }
                    else if (nod.Name.Equals("Scripts")) {
                        this.nodScripts = nod;
                    }
                }
            }
        }
        #endregion Interner Konstruktor, prüft den Dokument-Node auf korrekte Werte

        /// <summary>
        /// Always false, and Element is null: this reader only hands out stored values and builds
        /// no object of its own.
        /// </summary>
        protected override bool createElement(string Name)
        {
            return false;
        }

        protected override IACoMSerializable Element
        {
            get { return null; }
        }

        /// <summary>
        /// Looks only in the Attribs child, not in Panel or Scripts.
        /// </summary>
        public override bool existsAttribut(string Name)
        {
            return existsAttrib(this.nodAttribs, Name);
        }

        public override string[] knownAttributes
        {
            get
            {
                return knowAttribs(nodAttribs);
            }
        }

        public IACoMSerializable getIACoMSerializabel(string Name)
        {
            return toIACoMSerializable(this.nodAttribs, Name);
        }

        /// <summary>
        /// Maps a null result from toString to an empty string, so this getter never returns null.
        /// The other getters return whatever their base helper gives for a missing name.
        /// </summary>
        public string getString(string Name)
        {
            string val = toString(this.nodAttribs, Name);
            return ((val == null) ? "" : val);
        }

        public bool getBool(string Name)
        {
            return toBool(this.nodAttribs, Name);
        }

        public char getChar(string Name)
        {
            return toChar(this.nodAttribs, Name);
        }

        public float getFloat(string Name)
        {
            return toFloat(this.nodAttribs, Name);
        }

        public double getDouble(string Name)
        {
            return toDouble(this.nodAttribs, Name);
        }

        public decimal getDecimal(string Name)
        {
            return toDecimal(this.nodAttribs, Name);
        }

        public sbyte getSByte(string Name)
        {
            return toSByte(this.nodAttribs, Name);
        }

        public byte getByte(string Name)
        {
            return toByte(this.nodAttribs, Name);
        }

        public short getShort(string Name)
        {
            return toShort(this.nodAttribs, Name);
        }

        public ushort getUShort(string Name)
        {
            return toUShort(this.nodAttribs, Name);
        }

        public int getInt(string Name)
        {
            return toInt(this.nodAttribs, Name);
        }

        public uint getUInt(string Name)
        {
            return toUInt(this.nodAttribs, Name);
        }

        public long getLong(string Name)
        {
            return toLong(this.nodAttribs, Name);
        }

        public ulong getULong(string Name)
        {
            return toULong(this.nodAttribs, Name);
        }

        public Brush getBrush(string Name)
        {
            return toBrush(this.nodAttribs, Name);
        }

        public Color getColor(string Name)
        {
            return toColor(this.nodAttribs, Name);
        }

        public ContentAlignment getContentAlignment(string Name)
        {
            return toContentAlignment(this.nodAttribs, Name);
        }

        public Font getFont(string Name)
        {
            return toFont(this.nodAttribs, Name);
        }

        public Icon getIcon(string Name)
        {
            return toIcon(this.nodAttribs, Name);
        }

        public Image getImage(string Name)
        {
            return toImage(this.nodAttribs, Name);
        }

        public Pen getPen(string Name)
        {
            return toPen(this.nodAttribs, Name);
        }

        public Point getPoint(string Name)
        {
            return toPoint(this.nodAttribs, Name);
        }

        public PointF getPointF(string Name)
        {
            return toPointF(this.nodAttribs, Name);
        }

        public Rectangle getRectangle(string Name)
        {
            return toRectangle(this.nodAttribs, Name);
        }

        public RectangleF getRectangleF(string Name)
        {
            return toRectangleF(this.nodAttribs, Name);
        }

        public Size getSize(string Name)
        {
            return toSize(this.nodAttribs, Name);
        }

		public SolidBrush getSolidBrush(string Name)
		{
			return toSolidBrush(this.nodAttribs, Name);
		}

		public TextureBrush getTextureBrush(string Name)
		{
			return toTextureBrush(this.nodAttribs, Name);
		}

        public DashCap getDashCap(string Name)
        {
            return toDashCap(this.nodAttribs, Name);
        }

        public DashStyle getDashStyle(string Name)
        {
            return toDashStyle(this.nodAttribs, Name);
        }

		public HatchBrush getHatchBrush(string Name)
		{
			return toHatchBrush(this.nodAttribs, Name);
		}

		public LinearGradientBrush getLinearGradientBrush(string Name)
		{
			return toLinearGradientBrush(this.nodAttribs, Name);
		}

		public PathGradientBrush getPathGradientBrush(string Name)
		{
			return toPathGradientBrush(this.nodAttribs, Name);
		}

        public byte[] getByteArray(string Name)
        {
            return toByteArray(this.nodAttribs, Name);
        }

		public Point[] getPointArray(string Name)
		{
			return toPointArray(this.nodAttribs, Name);
		}

		public string[] getStringArray(string Name)
		{
			return toStringArray(this.nodAttribs, Name);
		}

		public StringCollection getStringCollection(string Name)
		{
			return toStringCollection(this.nodAttribs, Name);
		}

        /// <summary>
        /// Set once by the constructor from the root's children; nodAttribs is the node every
        /// getter reads.
        /// </summary>
        private XmlNode nodRoot, nodPanel, nodAttribs, nodScripts;
    }
}

/*
 * Builds an object chosen by name through VeldaNiaSerializableSupport from an XML node, and gives
 * typed read access to that node's attributes and child elements. The base Deserializer gets the
 * node, and unless that is turned off, Deserialize runs right away in the constructor. The
 * createElement and Element overrides share the single Serializable field: one fills it and the
 * other hands it out. Each typed getter is a virtual wrapper over a base to* conversion, so
 * subclasses can change how single values are read.
 */
using System;
using System.Xml;
using System.Drawing;
using VeldaNia.Serializer.Support;

namespace VeldaNia.Serializer
{
    public class VeldaNiaSerializableDeserializer : Deserializer
    {
        /// <summary>
        /// Always deserializes at once. Subclasses that must set up their own state first use the
        /// protected internal constructor with false instead.
        /// </summary>
        public VeldaNiaSerializableDeserializer(XmlNode nodElement) : this(nodElement, true) { }

        /// <summary>
        /// Holds the object built from the node. It is null until a lookup in createElement
        /// succeeds and is read through Element.
        /// </summary>
        private IACoMSerializable Serializable = null;

        /// <summary>
        /// When autoDeserialize is false, the node is still passed to the base, but the derived
        /// class must call Deserialize itself later.
        /// </summary>
        protected internal VeldaNiaSerializableDeserializer(XmlNode nodElement, bool autoDeserialize) : base(nodElement)
        {
            if (autoDeserialize)
            {
                Deserialize();
            }
        }
        #region || override der abstrakten Defs ||
        protected override bool createElement(string Name)
        {
            try
            {
                // Any exception from the name lookup is caught and dropped. A failure then shows
                // up only as a false return, not as a thrown error.
                Serializable = VeldaNiaSerializableSupport.Support.getVeldaNiaSerializable(Name);
            }
            catch { }
            // True exactly when a serializable object is now held.
            return !(Serializable == null);
        }

        protected override IACoMSerializable Element
        {
            get { return Serializable; }
        }

        /// <summary>
        /// Passes the check straight to the base helper existsAttrib.
        /// </summary>
        public override bool existsAttribut(string Name)
        {
            return existsAttrib(Name);
        }

        public override string[] knownAttributes
        {
            // The list comes from the base helper knowAttribs on every read and is not cached
            // here.
            get { return knowAttribs(); }
        }
        #endregion

        #region || Attributzugriffsmethoden ||
        public virtual string getString(string Name)
        {
            // Maps a null result to an empty string, so a caller cannot tell a missing value from
            // an empty one. The other getters pass the base result through unchanged.
            string s = toString(Name);
            return (s == null) ? "" : s;
        }
        public virtual bool getBool(string Name)
        {
            return toBool(Name);
        }
        public virtual char getChar(string Name)
        {
            return toChar(Name);
        }
        public virtual float getFloat(string Name)
        {
            return toFloat(Name);
        }
        public virtual double getDouble(string Name)
        {
            return toDouble(Name);
        }
        public virtual decimal getDecimal(string Name)
        {
            return toDecimal(Name);
        }
        public virtual sbyte getSByte(string Name)
        {
            return toSByte(Name);
        }
        public virtual byte getByte(string Name)
        {
            return toByte(Name);
        }
        public virtual short getShort(string Name)
        {
            return toShort(Name);
        }
        public virtual ushort getUShort(string Name)
        {
            return toUShort(Name);
        }
        public virtual int getInt(string Name)
        {
            return toInt(Name);
        }
        public virtual uint getUInt(string Name)
        {
            return toUInt(Name);
        }
        public virtual long getLong(string Name)
        {
            return toLong(Name);
        }
        public virtual ulong getULong(string Name)
        {
            return toULong(Name);
        }
        /// <summary>
        /// The System.Drawing readers also delegate directly, so parsing and failure handling are
        /// those of the matching base to* method.
        /// </summary>
        public virtual Brush getBrush(string Name)
        {
            return toBrush(Name);
        }
        public virtual Color getColor(string Name)
        {
            return toColor(Name);
        }
        public virtual ContentAlignment getContentAlignment(string Name)
        {
            return toContentAlignment(Name);
        }
        public virtual Font getFont(string Name)
        {
            return toFont(Name);
        }
        public virtual Icon getIcon(string Name)
        {
            return toIcon(Name);
        }
        public virtual Image getImage(string Name)
        {
            return toImage(Name);
        }
        public virtual Pen getPen(string Name)
        {
            return toPen(Name);
        }
        public virtual Point getPoint(string Name)
        {
            return toPoint(Name);
        }
        public virtual PointF getPointF(string Name)
        {
            return toPointF(Name);
        }
        public virtual Rectangle getRectangle(string Name)
        {
            return toRectangle(Name);
        }
        public virtual RectangleF getRectangleF(string Name)
        {
            return toRectangleF(Name);
        }
        public virtual Size getSize(string Name)
        {
            return toSize(Name);
        }
        public virtual SizeF getSizeF(string Name)
        {
            return toSizeF(Name);
        }
        public virtual SolidBrush getSolidBrush(string Name)
        {
            return toSolidBrush(Name);
        }
        public virtual TextureBrush getTextureBrush(string Name)
        {
            return toTextureBrush(Name);
        }
        #endregion
        #region || Elementzugriffsmethoden ||
        /// <summary>
        /// The array readers forward to the base toByteArray, toPointArray and toStringArray
        /// methods, and the region groups them as element readers.
        /// </summary>
        public virtual byte[] getByteArray(string Name)
        {
            return toByteArray(Name);
        }
        public virtual Point[] getPointArray(string Name)
        {
            return toPointArray(Name);
        }
        public virtual string[] getStringArray(string Name)
        {
            return toStringArray(Name);
        }
        #endregion
    }
}

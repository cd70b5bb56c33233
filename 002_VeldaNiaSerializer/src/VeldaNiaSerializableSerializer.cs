/*
 * Writes an IACoMSerializable object as an XML element and stores its values as attributes on that
 * element. The object is passed to the Serializer base together with the element name. The public
 * constructor uses a fixed name, while derived classes choose their own. Every addAttribut
 * overload is virtual, so a derived serializer can change how a given type is written, and each
 * returns true when createAttribut yields a node.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace VeldaNia.Serializer
{
    public class VeldaNiaSerializableSerializer : Serializer
    {
        /// <summary>
        /// Uses the fixed element name "VeldaNiaSerializable"; derived classes pass their own name
        /// through the protected constructor.
        /// </summary>
        public VeldaNiaSerializableSerializer(XmlNode Parent, IACoMSerializable Serializable) : this(Parent, "VeldaNiaSerializable", Serializable)
        {
        }

        /// <summary>
        /// Parent, NodeName and Serializable go straight to the base constructor and nothing else
        /// is set up here, unlike CmdSerializer, which adds Class and ID attributes.
        /// </summary>
        protected internal VeldaNiaSerializableSerializer(XmlNode Parent, string NodeName, IACoMSerializable Serializable) : base(Parent, NodeName, Serializable)
        {
        }


        #region Erzeugt ein Attribut mit dem angegebenen Namen und Wert
        /// <summary>
        /// The overload is chosen at compile time from the argument's static type: 'a' picks the
        /// char overload, 5 the int one, 5L the long one, 1.5 the double one and 1.5f the float
        /// one.
        /// </summary>
        public virtual bool addAttribut(string Name, string Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, bool Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, char Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, float Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, double Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, decimal Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, sbyte Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, byte Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, short Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, ushort Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, int Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, uint Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, long Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, ulong Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		/// <summary>
		/// A Brush-typed argument uses this overload even if the object is a SolidBrush or
		/// TextureBrush; those types reach their own overloads only when the variable is declared
		/// as that type.
		/// </summary>
		public virtual bool addAttribut(string Name, Brush Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, Color Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, ContentAlignment Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, Font Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, Icon Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, Image Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, Pen Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, Point Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, PointF Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, Rectangle Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, RectangleF Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, Size Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		/// <summary>
		/// Only this class accepts SizeF; AttributSerializer and CmdSerializer have no SizeF
		/// overload.
		/// </summary>
		public virtual bool addAttribut(string Name, SizeF Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, SolidBrush Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, TextureBrush Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		/// <summary>
		/// Each type has its own virtual slot, so overriding one overload in a derived class leaves
		/// all the others unchanged.
		/// </summary>
		public virtual bool addAttribut(string Name, byte[] Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, Point[] Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, string[] Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		#endregion Erzeugt ein Attribut mit dem angegebenen Namen und Wert
    }
}

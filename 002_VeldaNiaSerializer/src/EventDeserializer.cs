/*
 * Rebuilds one event object from its "Event" XML element. The base Deserializer's Deserialize call
 * creates the object through createElement, which asks EventSupport for an event by name. The
 * event's name is then copied from the element's "Name" attribute. The typed get methods read
 * attribute values of this element through the base converters.
 */
using System.Xml;
using VeldaNia.Serializer.Support;
namespace VeldaNia.Serializer
{
	public class EventDeserializer : Deserializer
	{
		ISerializableEvent evnt=null;

		public EventDeserializer(XmlNode nodEvent)
			: base(nodEvent)
		{
			this.Deserialize();
			// Runs after Deserialize, so Event must already be set. The element must carry a
			// "Name" attribute, otherwise GetNamedItem gives null and reading Value throws.
			this.Event.EventName=this.nodData.Attributes.GetNamedItem("Name").Value;
		}

		/// <summary>
		/// Any exception from the lookup is swallowed. Failure is reported only through the false
		/// return, with evnt left null.
		/// </summary>
		protected override bool createElement(string Name)
		{
			try
			{
				this.evnt=VeldaNia.Serializer.Support.EventSupport.Support.getEvent(Name);
			}
			catch{}
			return this.evnt!=null;
		}

		protected override VeldaNia.Serializer.IACoMSerializable Element
		{
			get
			{
				return this.evnt;
			}
		}

		public override bool existsAttribut(string Name)
		{
			return this.existsAttrib(Name);
		}

		public override string[] knownAttributes
		{
			get
			{
				return this.knowAttribs();
			}
		}

		public ISerializableEvent Event
		{
			get
			{
				return evnt;
			}
		}

		/// <summary>
		/// Unlike the other getters, a missing value is turned into an empty string instead of
		/// null.
		/// </summary>
		public string getString(string Name)
		{
			string Wert=this.toString(Name);
			return Wert==null?"":Wert;
		}

		public bool getBool(string Name)
		{
			return this.toBool(Name);
		}

		public char getChar(string Name)
		{
			return this.toChar(Name);
		}

		public float getFloat(string Name)
		{
			return this.toFloat(Name);
		}

		public double getDouble(string Name)
		{
			return this.toDouble(Name);
		}

		public decimal getDecimal(string Name)
		{
			return this.toDecimal(Name);
		}

		public sbyte getSByte(string Name)
		{
			return this.toSByte(Name);
		}

		public byte getByte(string Name)
		{
			return this.toByte(Name);
		}

		public short getShort(string Name)
		{
			return this.toShort(Name);
		}

		public ushort getUShort(string Name)
		{
			return this.toUShort(Name);
		}

		public int getInt(string Name)
		{
			return this.toInt(Name);
		}

		public uint getUInt(string Name)
		{
			return this.toUInt(Name);
		}

		public long getLong(string Name)
		{
			return this.toLong(Name);
		}

		public ulong getULong(string Name)
		{
			return this.toULong(Name);
		}
	}
}

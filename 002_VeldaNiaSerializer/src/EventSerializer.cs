/*
 * Writes one event as an "Event" element, which the base Serializer creates under the given
 * parent. The element carries a "Name" attribute with the event's name, followed by the typed
 * attributes the event adds through the addAttribut overloads. EventManagerSerializer uses
 * nodEvent to remove the element again when writing fails.
 */
namespace VeldaNia.Serializer
{
	using System.Xml;


	/// <summary>
	/// Summary description for EventSerializer.
	/// </summary>
	public class EventSerializer : Serializer
	{
		public EventSerializer(XmlNode Parent,ISerializableEvent Event)
			: base(Parent,"Event",Event)
		{
			// The Name attribute is written before anything the event adds. EventDeserializer
			// reads it back to set EventName.
			XmlAttribute attrib=this.doc.CreateAttribute("Name");
			attrib.Value=Event.EventName;
			this.nodElement.Attributes.Append(attrib);
		}

		/// <summary>
		/// Internal access to the element, so that EventManagerSerializer can detach a partly
		/// written event.
		/// </summary>
		internal XmlNode nodEvent
		{
			get
			{
				return this.nodElement;
			}
		}

		#region IBrilaDex-Member

		/// <summary>
		/// Each overload reports success as createAttribut returning a non-null attribute.
		/// </summary>
		public bool addAttribut(string Name,string Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}

		public bool addAttribut(string Name,bool Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}

		public bool addAttribut(string Name,char Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}

		public bool addAttribut(string Name,float Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}

		public bool addAttribut(string Name,double Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}

		public bool addAttribut(string Name,decimal Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}

		public bool addAttribut(string Name,sbyte Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}

		public bool addAttribut(string Name,byte Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}

		public bool addAttribut(string Name,short Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}

		public bool addAttribut(string Name,ushort Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}

		public bool addAttribut(string Name,int Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}

		public bool addAttribut(string Name,uint Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}

		public bool addAttribut(string Name,long Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}

		public bool addAttribut(string Name,ulong Wert)
		{
			return null!=this.createAttribut(Name,Wert);
		}
		#endregion
	}
}

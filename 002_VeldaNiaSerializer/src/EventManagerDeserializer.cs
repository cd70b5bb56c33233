/*
 * Reads the "Events" element that EventManagerSerializer writes. The constructor creates the event
 * manager object through EventManagerSupport. Events are read on demand: getEvent builds a
 * name-to-node table the first time it is called and creates an EventDeserializer for each
 * request. getEventNamen relies on that same table.
 */
using System;
using System.Collections;
using System.Xml;
using VeldaNia.Serializer.Support;

namespace VeldaNia.Serializer
{
	public class EventManagerDeserializer : Deserializer
	{
		ISerializableEventManager eventmanager=null;
		Hashtable htEvents=null;

		public EventManagerDeserializer(XmlNode nodEventManager)
			: base(nodEventManager)
		{
			this.Deserialize();
		}


		protected override bool createElement(string Name)
		{
			try
			{
				this.eventmanager=VeldaNia.Serializer.Support.EventManagerSupport.Support.getEventManager(Name);
			}
			catch{}
			return this.eventmanager!=null;
		}

		protected override VeldaNia.Serializer.IACoMSerializable Element
		{
			get
			{
				return this.eventmanager;
			}
		}

		public override bool existsAttribut(string Name)
		{
			return false;
		}

		public override string[] knownAttributes
		{
			get
			{
				return this.knowAttribs();
			}
		}

		public ISerializableEventManager EventManager
		{
			get
			{
				return eventmanager;
			}
		}

		/// <summary>
		/// Each call builds a new EventDeserializer and returns its Event. A null Name only fills
		/// the table and returns null.
		/// </summary>
		public ISerializableEvent getEvent(string Name)
		{
			ISerializableEvent evnt=null;
			EventDeserializer ed=null;
			if(this.htEvents==null)
			{
				this.htEvents=new Hashtable(40);
				foreach(XmlNode nod in this.nodData.SelectNodes("Event"))
				{
					// Only element nodes that have both "Class" and "Name" attributes are indexed.
					// Names must be unique, otherwise Hashtable.Add throws and the exception
					// leaves this method.
					if(nod.NodeType.Equals(XmlNodeType.Element) && nod.Attributes.GetNamedItem("Class")!=null && nod.Attributes.GetNamedItem("Name")!=null)
					{
						this.htEvents.Add(nod.Attributes.GetNamedItem("Name").Value,nod);
					}
				}
			}
			if(Name!=null)
			{
				// A name that is not in the table passes a null node on. Any exception while
				// deserializing the event makes the result null.
				try
				{
					ed=new EventDeserializer((XmlNode) this.htEvents[Name]);
					evnt=ed.Event;
				}
				catch
				{
					evnt=null;
				}
			}
			return evnt;
		}

		/// <summary>
		/// getEvent(null) is called only to build the table, so the names come back in Hashtable
		/// order, not in document order.
		/// </summary>
		public string[] getEventNamen()
		{
			string[] Wert=null;
			this.getEvent(null);
			if(this.htEvents!=null)
			{
				Wert=new string[this.htEvents.Count];
				this.htEvents.Keys.CopyTo(Wert,0);
			}
			return Wert;
		}

	}
}

namespace VeldaNia.Serializer
{
	using System.Windows.Forms;
	using System.Xml;

	/// <summary>
	/// Summary description for EventManagerSerializer.
	/// </summary>
	public class EventManagerSerializer : Serializer
	{
		public EventManagerSerializer(XmlNode Parent,ISerializableEventManager Eventmanger)
			: base(Parent,"Events",Eventmanger)
		{
		}

		/// <summary>
		/// Returns false if the event fails to serialize or reports failure. Any partly written
		/// Event element is removed, so no half-built entry remains.
		/// </summary>
		public bool addEvent(string Name,ISerializableEvent Event)
		{
			bool erfolg=true;
			EventSerializer esr=null;
			try
			{
				esr=new EventSerializer(this.nodElement,Event);
				erfolg=Event.Serialize(esr);
				if(!erfolg)
					this.nodElement.RemoveChild(esr.nodEvent);
			}
			catch
			{
				if(esr!=null && esr.nodEvent!=null)
				{
					this.nodElement.RemoveChild(esr.nodEvent);
				}
				erfolg=false;
			}
			return erfolg;
		}
	}
}

namespace VeldaNia.Serializer
{
	///<summary>Das Interface beschreibt ein serialisierbares Event-Objektes</summary>
	public interface ISerializableEvent : IACoMSerializable
	{
		///<summary>liefert den Namen des Events</summary>
		string EventName {get;set;}
	}
}

namespace VeldaNia.Serializer
{
	///<summary>Das Interface beschreibt ein serialisierbares Componenten-Objekt</summary>
	public interface ISerializableComponent : IACoMSerializable
	{
		///<summary>liefert bzw. setzt den EventManager des Componenten-Objekt</summary>
		ISerializableEventManager EventManager {get;set;}
	}
}

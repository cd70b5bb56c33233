namespace VeldaNia.Serializer
{
	///<summary>Das Interface beschreibt ein serialisierbares EventManager-Objekt</summary>
	public interface ISerializableEventManager : IACoMSerializable
	{
		///<summary>liefert bzw. setzt die Komponente, die der EventManager verwaltet</summary>
		ISerializableComponent Komponente {get;set;}
	}
}

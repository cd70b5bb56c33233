namespace VeldaNia.Serializer
{
	///<summary>Das Interface beschreibt ein serialisierbares "allgemeines" Kommando</summary>
	public interface ISerializableCommand : IACoMSerializable
	{
		///<summary>liefert bzw. setzt die CommandID des Kommandos</summary>
		string CommandID {get; set;}
	}
}

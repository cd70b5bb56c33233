namespace VeldaNia.Serializer
{
	///<summary>Das Interface beschreibt ein serialisierbares Skript</summary>
	public interface ISerializableScript : ISerializableCommand
	{
		///<summary>liefert bzw. setzt den Namen des Scripts. Im Grunde wie die CommandID, jedoch ist diese innerhalb des Scripts auf jedenfall eindeutig</summary>
		string ScriptName {get; set;}
	}
}

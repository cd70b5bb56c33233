namespace VeldaNia.Serializer.Support
{
	///<summary>Stellt wichtige Konstanten bereit</summary>
	public enum Versionen
	{
		///<summary>Seitenversion V1</summary>
		Seite_V1 = 1,
		///<summary>Seitenversion V2</summary>
		Seite_V2 = 2,
	}

	/// <summary>
	/// Values are numbered implicitly from 0; inserting a member in the middle shifts all later
	/// values.
	/// </summary>
	public enum ObjektTypen
	{
		VeldaNiaSerializable = 0,
		Command,
		Control,
		Event,
		EventManager,
		Menu,
		MenuItem,
		Page,
		Script,
		NOD,
		Component
	}
}

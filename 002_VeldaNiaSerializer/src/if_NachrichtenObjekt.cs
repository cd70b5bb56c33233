namespace VeldaNia.NOD
{
	/// <summary>
	/// Marks a message object that NODSupport creates from its catalogue (nod.tfc).
	/// </summary>
	public interface if_NachrichtenObjekt
	{
	}
}

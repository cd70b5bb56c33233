namespace VeldaNia.Serializer
{
	///<summary>die unterstützten Sprachen des Editors</summary>
	public enum EditorSprachen
	{
		/// <summary>
		/// The values are powers of two so they can be combined as flags in
		/// ProjektSprachen.neededLangs.
		/// </summary>
		CSharp = 1,
		CF_CSharp = 2,
		Java = 4,
	}
}

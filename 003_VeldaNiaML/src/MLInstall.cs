using System;

namespace VeldaNia.ML
{
	/** wird von ML genutzt um Persistente Einstellungen vorzunehmen
	 */
	public class MLInstall
	{
		/** Bereich für Installationszwecke */
		public const String BEREICH = "_MLInstall";
		
		/** HKey für ML-Installation in ML-Komponenten */
		public const String HKEY = "_HKey";
		/** Wert für ID */
		public const String KEY = "_Key";
		/** Wert für Default-Wert (Bei Erzeugen von Einträgen wird dieser nach Default übernommen)
		 */
		public const String VAL = "_Val";
		
		public MLInstall()
		{
		}
	}
}

using System;

using System.Collections.Generic;

namespace VeldaNia.ML
{
	/** Schnittstelle für geladene Sprachressourcen */
	public interface if_LangRes
	{
		String Sprache{get;}

		/** gibt den gewünschten Text zurück
		 * @param rID gewünschte Texte-ID
		 * @return der Text welcher über die ID angesprochen wird.
		 */
		String getText(String ID);

		/** gibt den gewünschten Text zurück und ersetzt Variablen.
		 * @param rID gewünschte Texte-ID
		 * @param Variablen Dictionary welches Variablen (KEY=Variablenname?, VALUE=setzender Wert) enthält
		 * @return den Ersetzten ID-Text aus der aktuellen Sprache.
		 */
		String getText(String ID, Dictionary<String, String> Variablen);

		/** gibt den gewünschten Text zurück
		 * @param ID gewünschte Texte-ID
		 * @param Bereich Sprachbereich
		 * @return der Text welcher über die ID angesprochen wird.
		 */
		String getText(String ID, String Bereich);

		/** gibt den gewünschten Text zurück und ersetzt Variablen.
		 * @param rID gewünschte Texte-ID
		 * @param Variablen Dictionary welches Variablen (KEY=Variablenname?, VALUE=setzender Wert) enthält
		 * @param Bereich Sprachbereich
		 * @return den Ersetzten ID-Text aus der aktuellen Sprache.
		 */
		String getText(String ID, Dictionary<String, String> Variablen, String Bereich);
		
		/** gibt die einzelnen Bereiche wieder (nach dem Laden).
		 * @return List mit den Bereichen */
		List<String> Bereiche {
			// Section names in sorted order.
			get;
		}
		
		/** gibt die in einem Bereich enthaltenen IDs wieder.
		 * @param Bereich der zu untersuchende Bereich
		 * @return die enthaltenen IDs, falls der Bereich existiert. Ansonsten eine leere Liste.
		 */
		List<String> getIDs(String Bereich);
		
		/** setzt einen Text ID in einen Bereich. Falls der Text für ID<code>null</code> ist wird die ID entfernt.
		 * @param ID
		 * @param Bereich
		 * @param Text
		 * @retrun den ehemaligen Wert der ID (führt keine Suche im Defaultbereich durch!)
		 */
		String setText(String ID, String Bereich, String Text);
	}
}

using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Runtime.CompilerServices;

namespace VeldaNia.ML
{
	/**
     * Verwaltet eine ML-Ressource (Index und mehrere Sprachen (connected Languages)
     */
	public class Languages
	{
		#region STATIC definitions

		/** Zeichen mit welchen Variablen angesprochen werden */
		public const Char VariablenMarker = '$';
		/** Zeichen mit welchen Variablen escaped werden */
		public const Char Escapezeichen = '\\';

		/** Ressourcenname des XSD-Schemas (Index) */
		public const string MLIndexXSDRes = "VeldaNia.ML.Schemata.ML.XSD";
		/** Ressourcenname des XSD-Schemas (lang) */
		public const string MLLangXSDRes = "VeldaNia.ML.Schemata.LANG.XSD";

		/** Name der Indexdatei */
		public const String MLIndexName = "ML.IDX";

		/** Trennzeichen für Variablen (erkennen wo Variable zuende ist) */
		private static char[] VarDel = { ' ', '.', ',', ':',
		    ';', '#', '~', '+', '*', '\'', 
		    '-', '/', '^', '°', '!', '"',
		     '§', '$', '%', '&', '(', ')',
		      '=', '?', '<', '>', '|', '@',
		      '²', '³', '{', '[', ']', '}',
		      '\\', '´', '`', '€', (char)(0), (char)(1),
			  (char)(2),(char)(3),(char)(4),(char)(5),(char)(6),(char)(7),(char)(8),
			  (char)(9),(char)(10),(char)(11),(char)(12),(char)(13),(char)(14),(char)(15),
			  (char)(16),(char)(17),(char)(18),(char)(19),(char)(20),(char)(21),(char)(22),
			  (char)(23),(char)(24),(char)(25),(char)(26),(char)(27),(char)(28),(char)(29),
			  (char)(30),(char)(31),(char)(255)};

		/** gibt das verwendete Variablen-Trennzeichen zurück.
		 * @return das Zeichen, welches zum Trennen von Variablen verwendet wird
		 * 
		*/
		public static char[] VariablenDelimiter { get { return VarDel; } }

		/** prüft ob der Zeichen ein Funktionstrenner ist 
		 * @param Zeichen auf welches Geprüft werden soll
		 * @return <code>true</code> wenn Zechen als Funktionstrenner verwendet wird
		 * <code>false</code> in allen anderen fällen 
		 * */
		public static bool isDelimiter(Char Zeichen)
		{
			// Linear scan over the whole table; a match stops early, no match returns false.
			bool Ak = false;
			foreach (char C in VariablenDelimiter)
			{
				if (C.Equals(Zeichen))
				{
					Ak = true;
					break;
				}
			}
			return Ak;
		}

		/** sucht innerhalb des Textes die erste Variable und gibt deren Position als Array zurück.
		 * @param Text der Text welchen auf Variablen geprüft werden soll
		 * @param startIndex die Stelle ab welcher im String gesucht werden soll
		 * @return ein Array welches die Position der Variable enthält
		 * indem Pos[0]=Beginn und Pos[1]=Ende der Variable ist.
        */
		public static int[] findVarPosition(String Text, int startIndex)
		{
			// Start is clamped to 0 for negative input and becomes -1 when at or past the end, so
			// an empty text yields {-1, -1}.
			int[] Pos = new int[]{(startIndex<0) ? 0 : (startIndex < Text.Length ? startIndex : -1), -1};
			// Skips positions that are not a marker and markers preceded by the escape character,
			// unless the marker is followed by a delimiter or ends the text.
			while (Pos[0]>-1 && (Text[Pos[0]]!=VariablenMarker 
				||(Pos[0]>0 && Text[Pos[0]-1].Equals(Escapezeichen) && Pos[0]+1<Text.Length && !isDelimiter(Text[Pos[0]+1]))))
				Pos[0] = (++Pos[0]<Text.Length) ? Text.IndexOf(VariablenMarker, Pos[0]) : -1;
			// End is the first delimiter after the marker, or -1 when the variable runs to the end
			// of the text; for "Hallo $Name!" this gives {6, 11}.
			if (Pos[0]>-1) Pos[1] = Text.IndexOfAny(VariablenDelimiter, Pos[0]+1);
			
			return Pos;
		}

		/** gibt den Variablen-Namen einer angegebenen Variablen zurück.
		 * @param Text enthält die Position der Variablen
		 * @param Position Array welches durch {@link Beginn, Ende}, der Variablen begrenzt wird
		 * @return der Name der Variable einschließlich des Variablen-Zeichens
		 * @exception ArgumentOutOfRangeException falls die Position ausserhalb des Texts liegt oder Falsch ist
       */
		public static String getVarName(String Text, int[] Position)
		{
		    // The marker needs at least one name character after it, so Position[0]+2 must not
		    // exceed the text length or the end position.
		    if (Position.Length!=2 
				|| Position[0]+2>Text.Length || Position[0]<0 // VariablenMarkier muss vor Ende stehen (VariablenMarkier + min 1 Zeichen <= Ende)
				|| Position[1]>=Text.Length
		        || (Position[1]>-1 && Position[0]+2>Position[1]) // Anfang muss vor Ende stehen
		        ) throw new ArgumentOutOfRangeException("Position");
			String Ak = null;
		    // An end of -1 means the name runs to the end of the text; the returned name includes
		    // the marker, e.g. "$Name".
		    if (Position[1]>-1)
			    Ak = Text.Substring(Position[0], Position[1]-Position[0]);
		    else Ak = Text.Substring(Position[0]);
			return Ak;
		}

		/** ersetzt in Text die im Position-Array eingeschlossene Variable mit dem angegebenen Wert.
		 * @param Text der Text in welchem eine Variable ersetzt werden soll
		 * @param Position Array welches durch {@link Beginn, Ende}, der Variablen begrenzt wird
		 * @param Value welcher in den Text eingesetzt werden soll
		 * @return den Text indem die Variable mit dem Wert ersetzt wurde
		 * @exception ArgumentOutOfRangeException falls die Position ausserhalb des Texts liegt oder Falsch ist
       */
		public static String replaceVar(String Text, int[] Position, String Value)
		{
		    // Same range checks as getVarName, so any position accepted there is accepted here.
		    if (Position.Length!=2 
				|| Position[0]+2>Text.Length || Position[0]<0 // VariablenMarkier muss vor Ende stehen (VariablenMarkier + min 1 Zeichen <= Ende)
				|| Position[1]>=Text.Length
		        || (Position[1]>-1 && Position[0]+2>Position[1]) // Anfang muss vor Ende stehen
		        ) throw new ArgumentOutOfRangeException("Position");
		    // A null value removes the variable instead of failing.
		    if (Value==null) Value="";
			
			StringBuilder SB = null;
			
		    if (Position[0]>0)
			{
				SB = new StringBuilder(Text.Substring(0, Position[0]));
				SB.Append(Value);
			} else SB = new StringBuilder(Value);
		    // The delimiter at the end position is kept; with end -1 nothing follows the value.
		    if (Position[1]>-1) SB.Append(Text.Substring(Position[1]));
			
			return SB.ToString();
		}


		/** entfernt Escapezeichen
		 * Escapezeichen ($)
		 * und Escapesequenzen (\$³)
		 * @param Text der Text welcher von Escapezeichen bereinigt werden soll
		 * @return der Text ohne Escapezeichen
		 */
		public static String removeEscapesequenzen(String Text)
		{
		    // The first pass handles escaped markers, the second handles doubled escape
		    // characters.
		    String Ak = ""+Escapezeichen+VariablenMarker;
		    String sAk = Text;
		    int i = sAk.IndexOf(Ak);

		    // entfernt Escapezeichen vor Variablenmarkern
		    while (i>-1) 
		    {
				// The check reads the shortened copy, where the index points after earlier removals.
				if (i==0
				    || (i>0 && !sAk[i-1].Equals(Escapezeichen))
				    ) sAk = sAk.Remove(i, 1);
				// Searching from i+1 resumes just after the kept marker, so the same pair is not
				// matched twice.
				i = sAk.IndexOf(Ak, i+1);
		    }
		    
		    // entfernt Escapezeichen vor eigens Escapezeichen
		    Ak = ""+Escapezeichen+Escapezeichen;
		    i = sAk.IndexOf(Ak);
		    while (i>-1) 
		    {
				// Same scheme for doubled escape characters: one of the two is removed.
				if (i==0 || (i>0 && 
					!sAk[i-1].Equals(Escapezeichen)
				    )) sAk = sAk.Remove(i, 1);
				i = sAk.IndexOf(Ak, i+1);
		    }
		    return sAk;
		}
		#endregion

		#region STATIC Variablen

		/** Listener fuer Sprachwechsel */
		public delegate void LangChangeHandler(Languages Source, String oldLang, String newLang);

		/** interner Listener-Speicher */
		private LangChangeHandler langChangeListeners = null;

		#endregion

		#region static Funktionen

		/**
		 * Events selbst dispatchen
		 */
		private event LangChangeHandler LangChangeEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				// Combine and Remove under the Synchronized attribute keep concurrent adds and
				// removes from losing a handler.
				langChangeListeners = (LangChangeHandler)Delegate.Combine(langChangeListeners, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				langChangeListeners = (LangChangeHandler)Delegate.Remove(langChangeListeners, value);
			}
		}

		/**
		 * Ausführen der Listener
		 * @param oldLang vorherige Sprache
		 * @param newLang neue Sprache
		 */
		private void OnLangChange(String oldLang, String newLang)
		{
			// Listener exceptions are swallowed so a faulty handler cannot abort the language
			// change; later handlers in the chain are skipped once one throws.
			if (langChangeListeners != null) {
				try {
					langChangeListeners(this, oldLang, newLang);
				}
				catch {} // falsche funktion schlägt nicht auf anwender durch
			}
		}
		#endregion

		/** enthält die aktuelle Languages-Instanz
		 * @param MLFile Datei welche Sprachdatei mit Index enthält
		 * @return Instanz der Languages
		 */
		public static Languages createLanguages(String PfadName)
		{
			// Only one instance per process; a second call throws instead of replacing the open
			// archive.
			if (MLLang != null) throw new MethodAccessException("Es ist bereits eine ML-Ressource geöffnet");
			
			Languages Ak = new Languages(PfadName);
			// Stored only after the constructor succeeded, so a failed load leaves the slot empty
			// for another try.
			MLLang = Ak;
			return Ak;
		}
		
		/** statische Instanz*/
		private static Languages MLLang = null;
		
		/** Gibt die Sprachen-Instanz zurück
		 * @return InstanzSpracheID der Languages
		 */
		public static Languages MLLanguages {
			get {
				return MLLang;
			}
		}
	
		#region Protected

		/** geschützter Konstruktor
		 * @param MLDatei Distributionsdatei welche Index enthält
		 */
		protected Languages(String MLDatei)
		{
			this.MLFile = MLDatei;
			this.docDefaultLang = null;
			this.strCurLang = null;
			
			XmlDocument doc = loadIndex();
			
			// Maps display name ("Bezeichnung") to the file name inside the archive; a duplicate
			// display name makes Add throw.
			this.slSprachen = new SortedList<String, String>(doc.DocumentElement.ChildNodes.Count);
			for (XmlNode nodSprache=doc.DocumentElement.FirstChild
			     ; nodSprache!=null
			     ; nodSprache = nodSprache.NextSibling)
			{
				String strBezeichnung = nodSprache.Attributes.GetNamedItem("Bezeichnung").Value;
				String strDateiname = nodSprache.Attributes.GetNamedItem("Dateiname").Value;
				slSprachen.Add(strBezeichnung, strDateiname);
			}
			
			// Setting DefaultSprache loads that file; if it cannot be loaded, docDefaultLang stays
			// null.
			this.DefaultSprache = doc.DocumentElement.Attributes.GetNamedItem("DefaultSprache").Value;
			// With docDefaultLang still null, the Sprache setter tries again to load the same
			// language as default, then raises the first change event from null.
			this.Sprache = this.DefaultSprache;
		}
		
		/** externer Konstruktor
		 * @param Sprache zu ladende Sprache
		 * @param Sprachdatei Datei welche Sprache enthält
		 * @param Destination Pfad in welchem die MLDatei gespeichert wird.
		 */
		protected Languages(String Sprache, String Sprachdatei, String Destination, XmlDocument docSprache)
		{
			// Builds an instance with one language and an already loaded document, without reading
			// the archive index.
			this.MLFile = Destination;
			this.slSprachen = new SortedList<String, String>();
			slSprachen.Add(Sprache, Sprachdatei);
			this.docDefaultLang = docSprache;
			this.strCurLang = Sprache;
		}
		
		#endregion

		#region private
	
		/** Datei welche die Sprachdateien enthält */
		protected String MLFile;
		/** Liste der in der MLDatei enthaltenen Sprachen (Sprache-ResName)*/
		protected SortedList<String, String> slSprachen;
		/** Ressource mit Default-Sprache */
		protected XmlDocument docDefaultLang;
		/** aktuelle Sprache */
		private String strCurLang;
		
		#endregion
	
		/** gibt eine Liste der Sprachen wieder
		 * @return die Sprachen
		 */
		public IList<String> Sprachen {
			get {
			    // A copy, so callers cannot change the internal list.
			    return new List<String>(slSprachen.Keys);
			}
		}
	
		/** Ladet den Sprachindex aus dem File
		 * @return der XmlDocument des LangIndex
		 */
		protected XmlDocument loadIndex()
		{
			// The whole entry is already buffered in memory, so closing after parsing only frees
			// that buffer.
			Stream input = Zip.getIndexFileStream(this.MLFile);
			
			XmlDocument doc = XML.openIndex(input);
			
			input.Close();
			
			return doc;
		}
		
		/** lädt eine Sprachressource 
		 * @param Sprache gewünschte Sprache
		 * @return der XmlDocument der Sprachressource
		 */
		protected XmlDocument loadSprache(String Sprache)
		{
			XmlDocument doc = null;
			try
			{
				// Unknown or null names and any read or schema error give null instead of an
				// exception.
				if (Sprache!=null && slSprachen.Keys.Contains(Sprache))
				{
					Stream input = Zip.getFileStream(this.MLFile, slSprachen[Sprache]);
					
					doc = XML.openLanguage(input);
				}
			}
			catch {doc = null;}
			
			return doc;
		}
		
		/** gibt die DefaultSprache zurück
		 * @return die Heimatsprache 
		 */
		 public String DefaultSprache {
		 	get {
		 		// Empty string when no default document is loaded.
		 		String Ak = "";
		 		if (this.docDefaultLang!=null)
		 			Ak = this.docDefaultLang.DocumentElement.Attributes.GetNamedItem("lang").Value;
	 			return Ak;
		 	}
		 	set {
				// A name that cannot be loaded leaves the previous default unchanged without an
				// error.
				XmlDocument docTemp = loadSprache(value);
		 		if (docTemp!=null) this.docDefaultLang = docTemp;
		 	}
		 }
		
		/** setzt die aktuelle Sprache
		 * @param Sprache welche neu gesetzt werden soll
		 */
		public String Sprache {
			get {
				return this.strCurLang;
			}
			set {
				// Unknown or null names are ignored; the current language stays.
				if (value!=null && slSprachen.Keys.Contains(value))
				{
					// The first valid language also becomes the default if none could be loaded
					// yet.
					if (this.docDefaultLang==null) DefaultSprache=value;
					
					String oldLang = this.strCurLang;
					
					this.strCurLang = value;
					
					try
					{
						// Listeners are called only on a real change, and after strCurLang is
						// updated, so they see the new value.
						if (!value.Equals(oldLang)) OnLangChange(oldLang, this.strCurLang);
					}
					catch (Exception) {} // falsche funktion schlägt nicht auf anwender durch
				}
			}
		}
		
		/** Funktion welche die Language-Ressource laedt und den Wrapper zurückgibt
		 * @param doPreload falls <code>true</code> wird die ganze Ressource geladen, falls <code>false</code> wird <code>null</code> zurückgegeben
		 * falls die aktuelle Sprache unauffindbar ist lädt der Wrapper die DefaultSprache
		 * @return if_LangRes der gewünschten Sprache
		 */
		public if_LangRes getRessource(Boolean doPreload)
		{
			if_LangRes Ak = null;
			// Null when the current language cannot be loaded; PreloadLangRes then uses only the
			// default.
			XmlDocument Sprache = this.loadSprache(this.Sprache);
			
			// Without preload, null is returned.
			if (doPreload) Ak = new PreloadLangRes(Sprache, this.docDefaultLang);
			else Ak = null;
			
			return Ak;
		}

		/**
		 * Language-Wrapper für einen bestimmten Bereich laden
		 * @param doPreload preloaden (wahr / falsch)
		 * @param Bereich name des bereichs
		 */
		public if_LangRes getRessource(Boolean doPreload, string Bereich)
		{
			if_LangRes Ak = null;
			
			// Requires a loaded default language; otherwise this throws NullReferenceException.
			XmlNode defNode = this.docDefaultLang.DocumentElement.FirstChild;
			while (defNode != null
			       && !defNode.Attributes.GetNamedItem("Bezeichnung").Value.Equals(Bereich))
				defNode = defNode.NextSibling;
			
			XmlDocument UserLang = this.loadSprache(this.Sprache);
			// Falls back to the default document when the current language cannot be loaded.
			if (UserLang == null) UserLang = this.docDefaultLang;
			XmlNode uNode = UserLang.DocumentElement.FirstChild;
			while (uNode != null
			       && !uNode.Attributes.GetNamedItem("Bezeichnung").Value.Equals(Bereich))
				uNode = uNode.NextSibling;
			// A section missing from the user language takes the default section; if both are
			// missing, the constructor throws on null.
			if (uNode == null) uNode = defNode;
			
			if (doPreload) Ak = new PreloadLangRes(uNode as XmlElement, defNode as XmlElement);
			else Ak = null;
			
			return Ak;
		}
		
		/** hängt einen Listener in den Sprachwechsel ein.
		 * @param Listener hinzuzufügte Sprachwechsel-Funktion
		 * @return den hinzugefügten Listener, <code>null</code> falls er nicht hinzugefügt werden konnte
		 * */
		public LangChangeHandler addLangChangeListener(LangChangeHandler Listener)
		{
			if (Listener!=null)
			{
				try
				{
					// Adds directly to the delegate field, bypassing the synchronized event
					// accessors.
					this.langChangeListeners += Listener;
				}
				catch
				{
					Listener = null;
				}
			}
			return Listener;
		}
		
		/** entfernt einen Teilnehmer von der Eventliste
		 * @param Listener zu entfernender Listener
		 */
		public void removeLangChangeListener(LangChangeHandler Listener)
		{
			if (Listener!=null)
			{
				try
				{
					this.langChangeListeners -= Listener;
				}
				catch {}
			}
		}
		
	}
}

using System;

using System.Collections.Generic;
using System.Xml;

namespace VeldaNia.ML {
	/** Wrapper für vorgeladene Sprachdaten
	 */
	public class PreloadLangRes: if_LangRes
	{
		#region Private
	
		/** storage für sprache */
		private String sprache="";
		
		/** Speichert Texte: KEY=Sprachbereich, VALUE = SortedDictionary KEY=ID, VALUE=Text */
		protected SortedList<String, SortedDictionary<String, String>> Data;
		
		// nur für eigene untersuchungen welcher Bereich geladen wurde.
		/** geladener Bereich */
		protected String strBereich;
		
		/// <summary>
		/// Starts with an empty section table; each public constructor fills it.
		/// </summary>
		private PreloadLangRes()
		{
			this.strBereich = null;
			this.Data = new SortedList<string, SortedDictionary<string, string>>();
		}
		
		#endregion
				
		/** Konstruktor für alle Sprachbereiche
		 * @param UserLang zu ladende Bereich
		 * @param DefUserLang  vergleichender Bereich
		 */
		public PreloadLangRes(XmlDocument UserLang, XmlDocument DefaultLang)
			: this()
		{
			// Xml-Test ob UserLang Sprache enthält
			if (UserLang!=null && !UserLang.DocumentElement.Name.Equals("VeldaNia_lang"))
				throw new ArgumentException("Das XmlDocument ist keine Sprachressource.", "UserLang");
			// Xml-Test ob DefaultLang Sprachdaten enthält
			if (!DefaultLang.DocumentElement.Name.Equals("VeldaNia_lang"))
				throw new ArgumentException("Das XmlDocument ist kein 'Sprachressource'.", "DefaultLang");
			
			
			// Default texts are loaded first so user texts with the same ID overwrite them.
			XmlElement veldania = DefaultLang.DocumentElement.FirstChild as XmlElement;
			// Stops at the first child that is not an element, such as a comment.
			while (veldania!=null)
			{
				SortedDictionary<String, String> TempBereichDefaultTexts = new SortedDictionary<String, String>();
				putTexte(TempBereichDefaultTexts, veldania);
				String key = veldania.Attributes.GetNamedItem("Bezeichnung").Value;
				Data[key] = TempBereichDefaultTexts;
				
				veldania = veldania.NextSibling as XmlElement;
			}
			
			// kann auch in der Defaultsprache durchgeführt werden
			if (UserLang!=null)
			{
				veldania = UserLang.DocumentElement.FirstChild as XmlElement;
				while (veldania!=null)
				{
					String key = veldania.Attributes.GetNamedItem("Bezeichnung").Value;
					SortedDictionary<String, String> TempBereichDefaultTexts;
					// Sections present only in the user language are added with their own texts.
					if (this.Data.ContainsKey(key))
						TempBereichDefaultTexts = this.Data[key];
					else //vergessene Bereiche erzeugen
						TempBereichDefaultTexts = new SortedDictionary<string, string>();
					
					putTexte(TempBereichDefaultTexts, veldania); //texte auslesen
	
					this.Data[key] = TempBereichDefaultTexts; // assoziieren (führt im Combiningvorgang zu kolonisation
	
					veldania = veldania.NextSibling as XmlElement;
				}
				// The language code comes from the user document when given, otherwise from the
				// default document.
				this.sprache = UserLang.DocumentElement.Attributes.GetNamedItem("lang").Value;
			}
			else
				this.sprache = DefaultLang.DocumentElement.Attributes.GetNamedItem("lang").Value;
		}
		
		/** Konstruktor für nur einen Sprachbereich (eigene untersuchungen)
		 * @param UserLangBereich zu ladende Bereich
		 * @param DefUserLang  vergleichender Bereich
		 */
		public PreloadLangRes(XmlElement UserLangBereich, XmlElement DefaultLangBereich)
			: this()
		{
			// Xml-Test ob UserLang Sprache enthält
			if (!UserLangBereich.Name.Equals("Bereich"))
				throw new ArgumentException("Das XmlElement ist kein 'Bereich'.", "UserLangBereich");
			// Xml-Test ob DefaultLang Sprachdaten enthält
			if (!DefaultLangBereich.Name.Equals("Bereich"))
				throw new ArgumentException("Das XmlElement ist kein 'Bereich'.", "DefaultLangBereich");
	
			// Bereich für den Wrapper setzen
			strBereich = UserLangBereich.Attributes.GetNamedItem("Bezeichnung").Value; 
			
			// Default texts go in first; user texts with the same ID override them.
			SortedDictionary<String, String> TempBereichDefaultTexts = new SortedDictionary<String, String>();
			putTexte(TempBereichDefaultTexts, DefaultLangBereich);
			
			// Never true here, because UserLangBereich.Name was already read above.
			if (UserLangBereich==null) {
				this.Data[DefaultLangBereich.Attributes.GetNamedItem("Bezeichnung").Value] = TempBereichDefaultTexts;
				return;
			}
			
			putTexte(TempBereichDefaultTexts, UserLangBereich);
	
			this.Data[UserLangBereich.Attributes.GetNamedItem("Bezeichnung").Value]
			    = TempBereichDefaultTexts; // assoziieren (führt im Combiningvorgang zu kolonisation
		}
	
		/** gibt die verwendete Sprache wieder
		 * @return die verwendete Sprache
		 */
		public String Sprache {
			get {
				return this.sprache;
			}
		}
	
		/** sucht den ersten Bereich, welcher die ID enthält, und gibt dessen Text zurück
		 * @see VeldaNia.ML.if_LangRes#getText(String)
		 */
		public String getText(String ID)
		{
			String Ak = "";
			try {
				// Sections are checked in sorted key order; the first one holding the ID wins.
				foreach (String strBereich in this.Data.Keys)
				{
					if (this.Data[strBereich].ContainsKey(ID)) {
						Ak = getText(ID, strBereich);
						break;
					}
				}
			}
			catch {
				Ak = "";
			}
			return Ak;
		}

		/** @see VeldaNia.ML.if_LangRes#getText(String, Dictionary)
		 */
		public String getText(String ID, Dictionary<String, String> Variablen)
		{
			String Ak = "";
			try {
				foreach (String strBereich in this.Data.Keys)
				{
					if (this.Data[strBereich].ContainsKey(ID)) {
						Ak = getText(ID, Variablen, strBereich);
						break;
					}
				}
			}
			catch {
				Ak="";
			}
			return Ak;
		}
		
		/** @see VeldaNia.ML.if_LangRes#getText(String, String)
		 */
		public String getText(String ID, String Bereich)
		{
			String Ak = "";
			try {
				// A missing section or ID gives an empty string instead of an exception.
				Ak = this.Data[Bereich][ID].ToString();
			}
			catch {
				Ak = "";
			}
			
			return Languages.removeEscapesequenzen(Ak);
		}
		
		/** @see VeldaNia.ML.if_LangRes#getText(String, Dictionary, String)
		 */
		public String getText(String ID, Dictionary<String, String> Variablen, String Bereich)
		{
			String Ak = "";
			try
			{
				Ak = this.Data[Bereich][ID].ToString();
				
				// Variablen nur ersetzen, falls Collection vorhanden ist
				if (Variablen!=null) {
		            // Searching restarts after each inserted value, so markers inside that value
		            // are not replaced.
		            int[] iPos = Languages.findVarPosition(Ak, 0);
		            while (iPos[0]>-1)
		            {
						String strName = Languages.getVarName(Ak, iPos);
		
						String strWert = "";
		                // Keys include the marker, e.g. "$Name"; unknown variables stay in the
		                // text.
		                if (Variablen.ContainsKey(strName))
						{
							strWert = Variablen[strName];
							if (strWert==null) strWert="";
							Ak = Languages.replaceVar(Ak, iPos, strWert);
						}
						
		                // initialisiere neue Variablen-Position
		                iPos = Languages.findVarPosition(Ak, iPos[0]+strWert.Length+1);
		            }
				}
			}
			catch {
				Ak = "";
			}
			
			return Languages.removeEscapesequenzen(Ak);

		}
		
		/** @see VeldaNia.ML.if_LangRes#setText(String, String, String)
		 */
		public String setText(String ID, String Bereich, String Text)
		{
			String strRc = "";
			try {
				// A null ID removes the whole section.
				if (ID==null) this.Data.Remove(Bereich);
				else {
					// Returns the escape-stripped previous text, or an empty string if there was
					// none.
					strRc = getText(ID, Bereich);
					
					SortedDictionary<String, String> dicAk;
					if (this.Data.ContainsKey(Bereich))
						dicAk = this.Data[Bereich];
					else
						dicAk = new SortedDictionary<string, string>();
		
					// A null text removes the ID; other text is stored as is, without escape
					// processing.
					if (Text==null) dicAk.Remove(ID);
					else dicAk[ID] = Text;
					
					this.Data[Bereich] = dicAk;
				}
			} catch {
				strRc = "";
			}
			
			return strRc;
		}

		/**
		 * @see VeldaNia.ML.if_LangRes#Bereiche()
		 */
		public List<String> Bereiche {
			get {
				// A copy of the keys in sorted order.
				return new List<string>(this.Data.Keys);
			}
		}
		
		/** @see VeldaNia.ML.if_LangRes#getIDs()
		 */
		public List<String> getIDs(String Bereich)
		{
			SortedDictionary<String,String> Ak;
			if (this.Data.ContainsKey(Bereich))
				Ak = this.Data[Bereich];
			else
				Ak = new SortedDictionary<string, string>();

			return new List<string>(Ak.Keys);
		}
		
		/** Holt die Text-ID aus dem Bereich ressource und setzt es in das Dictionary-Objekt ein
		 * @param dic Dictionary-Instanz welche verwendet wird
		 * @param nodBereich Ressource aus welchem die Daten geholt werden.
		 */
		private void putTexte(SortedDictionary<String, String> dic, XmlElement nodBereich)
		{
			// jede Kette wird als XmlElement wahrgenommen
			// jede Kette bereich beinhaltet einen ChildNode welche die Texte enthält
			for (XmlNode nodText = nodBereich.FirstChild;
			     nodText!=null;
			     nodText = nodText.NextSibling)
			{
			    // Every child must have ID and Wert attributes; a comment or missing attribute
			    // throws here.
			    String ID = nodText.Attributes.GetNamedItem("ID").Value;
			    String Text = nodText.Attributes.GetNamedItem("Wert").Value;
	
				// A later duplicate ID overwrites the earlier one.
				dic[ID] = Text; // assoziiert den Wert, Key/Value
			}
		}
		
	}
} // Namespace

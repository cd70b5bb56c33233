/*
 * Converts between the EditorSprachen values and the short text codes used in the XML, and
 * describes a project by its editor language and the set of languages it needs. The public static
 * fields are defaults that create() copies into a new instance. The instance then keeps its own
 * read-only copy, with the needed languages also packed into a bit mask built from the enum
 * values.
 */
using System;

namespace VeldaNia.Serializer
{
	/// <summary>
	/// Code Zusammenfassung für ProjektSprachen.
	/// </summary>
	public class ProjektSprachen
	{
		#region Xml-code

		public const string TFC_CSharp = "C#";
		public const string TFC_CF_CSharp = "CFCSharp";
		public const string TFC_Java = "Java";

		/// <summary>
		/// Returns null for any value other than the three single members, for example the combined
		/// mask 3.
		/// </summary>
		public static string EnumToTFC(EditorSprachen Sprache)
		{
			string ret=null;
			switch(Sprache)
			{
				case EditorSprachen.CSharp:
					ret = TFC_CSharp;
					break;
				case EditorSprachen.CF_CSharp:
					ret = TFC_CF_CSharp;
					break;
				case EditorSprachen.Java:
					ret = TFC_Java;
					break;
			}
			return ret;
		}

		public static EditorSprachen TFCToEnum(string Sprache)
		{
			EditorSprachen ret;
			// Matching ignores case and accepts either the text code or the enum name, so
			// "cfcsharp" and "CF_CSHARP" both give CF_CSharp; a null argument fails here with a
			// NullReferenceException.
			string s = Sprache.ToUpper();

			if(s.Equals(TFC_CSharp.ToUpper()) || s.Equals(EditorSprachen.CSharp.ToString().ToUpper()))
				ret = EditorSprachen.CSharp;
			else if(s.Equals(TFC_CF_CSharp.ToUpper()) || s.Equals(EditorSprachen.CF_CSharp.ToString().ToUpper()))
				ret = EditorSprachen.CF_CSharp;
			else if(s.Equals(TFC_Java.ToUpper()) || s.Equals(EditorSprachen.Java.ToString().ToUpper()))
				ret = EditorSprachen.Java;
			else
				throw new ArgumentException("Ungültiger Wert", "Sprache");

			return ret;
		}

		/// <summary>
		/// Unlike TFCToEnum, an unknown or null name gives 0, which is no EditorSprachen member.
		/// </summary>
		public static int TFCToEnumInt(string Sprache)
		{
			int i=0;
			try
			{
				i=(int)TFCToEnum(Sprache);
			}
			catch(Exception)
			{
				i=0;
			}
			return i;
		}

		#endregion Xml-code

		#region static Stuff ...
		/// <summary>
		/// These defaults are read by create() at each call; changing them later leaves existing
		/// instances untouched.
		/// </summary>
		public static bool CSharp = true;
		public static bool CF_CSharp = false;
		public static bool Java = false;
		public static EditorSprachen EditorSprache = EditorSprachen.CSharp;

		public static ProjektSprachen create()
		{
			return new ProjektSprachen(EditorSprache, CSharp, CF_CSharp, Java);
		}

		#endregion

		#region Member ...
		private EditorSprachen editLang = EditorSprachen.CSharp;
		private bool CS = true;
		private bool CFCS = false;
		private bool java = false;
		private int needed=0;
		#endregion

		public EditorSprachen EditorLanguage {get{return editLang;}}
		/// <summary>
		/// Only CF_CSharp gives "CFCSharp"; every other editor language, Java included, maps to
		/// "C#".
		/// </summary>
		public string TFCSprache { get { string b = TFC_CSharp; if(EditorLanguage == EditorSprachen.CF_CSharp) b = TFC_CF_CSharp; return b;} }
		public bool needCSharp {get {return CS;}}
		public bool needCF_CSharp {get {return CFCS;}}
		public bool needJava {get {return java;}}
		public int neededLangs { get {return needed;}}

		private ProjektSprachen(EditorSprachen editlang, bool cs, bool cf, bool j)
		{
			editLang = editlang;
			CS = cs;
			CFCS = cf;
			java = j;
			needed = 0;
			// Each needed language sets its enum bit, so C# and Java together give 1 | 4 = 5.
			if(cs)
				needed |= (int)EditorSprachen.CSharp;
			if(cf)
				needed |= (int)EditorSprachen.CF_CSharp;
			if(j)
				needed |= (int)EditorSprachen.Java;
		}

	}
}

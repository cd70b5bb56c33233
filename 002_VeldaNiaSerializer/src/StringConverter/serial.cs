/*
 * Turns a GDI+ Pen into one delimited text record and back. It also loads an XML catalogue that
 * maps toolbox identifiers to class names, groups and assembly paths, so objects can be created by
 * reflection. SerializePen writes sixteen fields in a fixed order; DeserializePen reads them back
 * by the same indexes, handing brush and matrix parts to BrushConv and custom caps to the cap
 * helpers. The BaseSupport constructor fills four hashtables from the catalogue, copying embedded
 * defaults beside the application when the files are missing. Later lookups report failures
 * through the static TypeNotFoundEvent and give back null or false. VeldaNiaSerializableSupport is
 * one shared instance that requires IACoMSerializable and builds toolbox items per group.
 */
using System;
using System.Drawing.Design;
using System.Collections;
using VeldaNia.Serializer.Support;
using System.Collections.Specialized;

namespace VeldaNia.Serializer.StringConverter
{
	/// <summary>
	/// Summary description for PenConv.
	/// </summary>
	public class PenConv
	{
		/// <summary>
		/// Private, so the class is used only through its static methods.
		/// </summary>
		private PenConv(){
		}

		/// <summary>
		/// Separator1 splits the sixteen top-level fields, and Separator2 splits list items inside
		/// a field; Separator3 and Separator4 only reach BrushConv for the nested brush. The field
		/// order here must match the indexes DeserializePen reads, and every number goes through
		/// Konstanten.NumberFormatInfo on both sides so parsing matches writing.
		/// </summary>
		public static string SerializePen(System.Drawing.Pen Wert,char Separator1,char Separator2,char Separator3,char Separator4)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder( ((int) Wert.Alignment ).ToString(Konstanten.NumberFormatInfo));
			sb.Append(Separator1);

			sb.Append(BrushConv.SerializeBrush(Wert.Brush,Separator2,Separator3,Separator4));
			sb.Append(Separator1);

			// Only a solid pen has a colour; any other pen writes 0, which DeserializePen ignores.
			sb.Append((Wert.PenType == System.Drawing.Drawing2D.PenType.SolidColor ? Wert.Color.ToArgb() : 0).ToString(Konstanten.NumberFormatInfo));
			sb.Append(Separator1);

			// Each value is followed by Separator2, so a trailing empty piece follows the last
			// one: {0, 1} with ';' as Separator2 gives "0;1;", and an empty array gives an empty
			// field.
			foreach ( float r in Wert.CompoundArray )
			{
				sb.Append(r.ToString(Konstanten.NumberFormatInfo));
				sb.Append(Separator2);
			}
			sb.Append(Separator1);

			// End cap comes before start cap, matching indexes 4 and 5 in DeserializePen; a pen
			// without a custom cap leaves an empty field.
			sb.Append(SerializeCustomLineCap(Wert.CustomEndCap,Separator2));
			sb.Append(Separator1);

			sb.Append(SerializeCustomLineCap(Wert.CustomStartCap,Separator2));
			sb.Append(Separator1);

			sb.Append(((int) Wert.DashCap).ToString(Konstanten.NumberFormatInfo));
			sb.Append(Separator1);

			sb.Append(Wert.DashOffset.ToString(Konstanten.NumberFormatInfo));
			sb.Append(Separator1);

			// Written with the same trailing-separator scheme as the compound array.
			foreach ( float r in Wert.DashPattern )
			{
				sb.Append(r.ToString(Konstanten.NumberFormatInfo));
				sb.Append(Separator2);
			}
			sb.Append(Separator1);

			sb.Append( ((int) Wert.DashStyle).ToString(Konstanten.NumberFormatInfo));
			sb.Append(Separator1);

			sb.Append(((int) Wert.EndCap).ToString(Konstanten.NumberFormatInfo));
			sb.Append(Separator1);

			sb.Append(((int) Wert.LineJoin).ToString(Konstanten.NumberFormatInfo));
			sb.Append(Separator1);

			sb.Append(Wert.MiterLimit.ToString(Konstanten.NumberFormatInfo));
			sb.Append(Separator1);

			sb.Append(((int) Wert.StartCap).ToString(Konstanten.NumberFormatInfo));
			sb.Append(Separator1);

			sb.Append(BrushConv.SerializeMatrix(Wert.Transform,Separator2));
			sb.Append(Separator1);

			// Width is written last with no Separator1 after it, so splitting the record yields
			// exactly sixteen pieces.
			sb.Append(Wert.Width.ToString(Konstanten.NumberFormatInfo));

			return sb.ToString();
		}


		/// <summary>
		/// The separators must be the same ones used when writing. Any missing field or parse error
		/// is caught, and the method returns null instead of throwing.
		/// </summary>
		public static System.Drawing.Pen DeserializePen(string Data,char Separator1,char Separator2,char Separator3,char Separator4){

			try{
				string[] splitArray1 = Data.Split(Separator1);
			
				System.Drawing.Drawing2D.PenAlignment pa = (System.Drawing.Drawing2D.PenAlignment) int.Parse(splitArray1[0],Konstanten.NumberFormatInfo);
			
				System.Drawing.Brush brush = BrushConv.DeserializeBrush(splitArray1[1],Separator2,Separator3,Separator4);
			
				// Parsed for every pen, including the 0 written for non-solid pens; it is used
				// only further down.
				System.Drawing.Color color = System.Drawing.Color.FromArgb(int.Parse(splitArray1[2],Konstanten.NumberFormatInfo));

				float[] compoundarray = null;
				string[] splitArray2 = splitArray1[3].Split(Separator2);
				// The writer leaves Separator2 after every value, so the last split piece is empty
				// and is dropped: "0;1;" splits into "0", "1", "" and gives two floats. An empty
				// field splits into one empty piece and gives a zero-length array.
				compoundarray= new float[splitArray2.Length>0?splitArray2.Length-1:0];
				for (int i=0;i<compoundarray.Length;i++)
				{
					compoundarray[i] = float.Parse(splitArray2[i],Konstanten.NumberFormatInfo);
				}

				// An empty field makes DeserializeCustomLineCap fail and return null, so no cap is
				// assigned below.
				System.Drawing.Drawing2D.CustomLineCap customendcap = DeserializeCustomLineCap(splitArray1[4],Separator2);

				System.Drawing.Drawing2D.CustomLineCap customstartcap = DeserializeCustomLineCap(splitArray1[5],Separator2);

				System.Drawing.Drawing2D.DashCap dashcap = (System.Drawing.Drawing2D.DashCap) int.Parse(splitArray1[6],Konstanten.NumberFormatInfo);

				float dashoff = float.Parse(splitArray1[7],Konstanten.NumberFormatInfo);

				float[] dashpattern = null;
				splitArray2 = splitArray1[8].Split(Separator2);
				// Same trailing-separator handling as the compound array above.
				dashpattern= new float[splitArray2.Length>0?splitArray2.Length-1:0];
				for (int i=0;i<dashpattern.Length;i++)
				{
					dashpattern[i] = float.Parse(splitArray2[i],Konstanten.NumberFormatInfo);
				}
			
				System.Drawing.Drawing2D.DashStyle ds = (System.Drawing.Drawing2D.DashStyle) int.Parse(splitArray1[9],Konstanten.NumberFormatInfo);

				System.Drawing.Drawing2D.LineCap ec = (System.Drawing.Drawing2D.LineCap) int.Parse(splitArray1[10],Konstanten.NumberFormatInfo);

				System.Drawing.Drawing2D.LineJoin lj = (System.Drawing.Drawing2D.LineJoin) int.Parse(splitArray1[11],Konstanten.NumberFormatInfo);

				float ml = float.Parse(splitArray1[12],Konstanten.NumberFormatInfo);

				System.Drawing.Drawing2D.LineCap sc = (System.Drawing.Drawing2D.LineCap) int.Parse(splitArray1[13],Konstanten.NumberFormatInfo);

				// Index 14 holds the matrix that BrushConv.SerializeMatrix wrote with Separator2.
				System.Drawing.Drawing2D.Matrix transform = BrushConv.DeserializeMatrix(splitArray1[14],Separator2);

				float width = float.Parse(splitArray1[15],Konstanten.NumberFormatInfo);

				// The pen is built from the brush; the stored colour is set only on a solid brush,
				// as setting it replaces any other brush with a solid one.
				System.Drawing.Pen np = new System.Drawing.Pen(brush);

				// Empty arrays and missing caps are the pen's defaults, which cannot be set back.
				np.Alignment = pa;
				if (brush is System.Drawing.SolidBrush)
					np.Color = color;
				if (compoundarray.Length > 0)
					np.CompoundArray = compoundarray;
				if (customendcap != null)
					np.CustomEndCap = customendcap;
				if (customstartcap != null)
					np.CustomStartCap = customstartcap;
				// DashStyle is assigned after DashPattern, so the stored style is the one the pen
				// ends with.
				np.DashCap = dashcap;
				np.DashOffset = dashoff;
				if (dashpattern.Length > 0)
					np.DashPattern = dashpattern;
				np.DashStyle = ds;
				np.EndCap = ec;
				np.LineJoin = lj;
				np.MiterLimit = ml;
				np.StartCap = sc;
				np.Transform = transform;
				np.Width = width;

				return np;
			}catch {}
			// Reached only through the empty catch, so a malformed record yields null rather than
			// a partly built pen.
			return null;
		}


		/// <summary>
		/// Only these four properties are written, joined by Separator in the order
		/// DeserializeCustomLineCap reads them; the cap's outline paths are not part of the text.
		/// </summary>
		public static string SerializeCustomLineCap(System.Drawing.Drawing2D.CustomLineCap Wert, char Separator)
		{
			// A pen without a custom cap has none to write.
			if (Wert == null)
				return "";
			System.Text.StringBuilder sb = new System.Text.StringBuilder( ((int) Wert.BaseCap).ToString(Konstanten.NumberFormatInfo));
			sb.Append(Separator);

			sb.Append(Wert.BaseInset.ToString(Konstanten.NumberFormatInfo));
			sb.Append(Separator);

			sb.Append(((int) Wert.StrokeJoin).ToString(Konstanten.NumberFormatInfo));
			sb.Append(Separator);

			sb.Append(Wert.WidthScale.ToString(Konstanten.NumberFormatInfo));

			return sb.ToString();
		}


		public static System.Drawing.Drawing2D.CustomLineCap DeserializeCustomLineCap(string Data, char Separator)
		{
			try{
				// The cap is created with no fill or stroke path; the four properties then come
				// from indexes 0 to 3. Any failure, including an empty string, returns null.
				System.Drawing.Drawing2D.CustomLineCap np = new System.Drawing.Drawing2D.CustomLineCap(null,null);

				string[] splitArray1 = Data.Split(Separator);
			
				np.BaseCap = (System.Drawing.Drawing2D.LineCap)int.Parse(splitArray1[0],Konstanten.NumberFormatInfo);

				np.BaseInset = float.Parse(splitArray1[1],Konstanten.NumberFormatInfo);

				np.StrokeJoin = (System.Drawing.Drawing2D.LineJoin) int.Parse(splitArray1[2],Konstanten.NumberFormatInfo);
			
				np.WidthScale = float.Parse(splitArray1[3],Konstanten.NumberFormatInfo);


				return np;
			}catch {}
			return null;

		}
	}
}

namespace VeldaNia.Serializer.Support{

	/// <summary>
	/// Summary description for baseSupport.
	/// </summary>
	public abstract class BaseSupport{
	
		#region TypeNotFound-Event

		/// <summary>
		/// Sender is the BaseSupport instance that raised it, FehlerID gives the category, and
		/// TNFMessage is the readable text built at each call site.
		/// </summary>
		public delegate void TypeNotFound(object Sender, TypeNotFoundID FehlerID, string TNFMessage);

		/// <summary>
		/// Numbering starts at 1, so the six values run from 1 to 6 in the order listed.
		/// </summary>
		public enum TypeNotFoundID{AssemblyNotFound=1	,
										ClassCreationError,
										MissingInterfaces,
										UnknownIdentifier,
										UnknownRessourceVersion,
										ObjectCreationError};

		/// <summary>
		/// Maps an assembly file name to its CodeBase. StringDictionary keys are case-insensitive,
		/// so catalogue DateiName values match regardless of case.
		/// </summary>
		private static StringDictionary sdReferensedAssemblies;
		/// <summary>
		/// Records the calling assembly, the entry assembly and everything they reference, keyed by
		/// file name. Catalogue entries can then point to an assembly that is already loaded
		/// instead of a path. Designers and test hosts have no entry assembly.
		/// </summary>
		static BaseSupport()
		{
			sdReferensedAssemblies = new StringDictionary();
			
			System.Reflection.Assembly callingAssembly = System.Reflection.Assembly.GetCallingAssembly();
			System.Reflection.Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
			addAssembly(callingAssembly);
			if (entryAssembly != null)
				addAssembly(entryAssembly);
		}

		/// <summary>
		/// Walks the reference graph depth first. The ContainsKey check runs before recursion, so
		/// each file name is visited once and reference cycles end. A reference that Assembly.Load
		/// cannot load throws out of the static constructor.
		/// </summary>
		private static void addAssembly(System.Reflection.Assembly ass)
		{
			string fileName = System.IO.Path.GetFileName(ass.CodeBase);
			if ( !sdReferensedAssemblies.ContainsKey(fileName)) 
			{
				sdReferensedAssemblies.Add(fileName,ass.CodeBase);
				System.Reflection.AssemblyName[] ref_assemblies = ass.GetReferencedAssemblies();
				foreach ( System.Reflection.AssemblyName an in ref_assemblies )
				{
					addAssembly(System.Reflection.Assembly.Load(an));
				}
			}
		}
		
		/// <summary>
		/// Static, so one handler list is shared by every BaseSupport instance.
		/// </summary>
		private static TypeNotFound typenotfoundevent;

		public static event TypeNotFound TypeNotFoundEvent{
			// The Synchronized accessors lock while adding or removing, so concurrent
			// subscriptions do not lose handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{
				typenotfoundevent += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{
				typenotfoundevent -= value;
			}
		}
		#endregion
	
		

		/// <summary>
		/// With no subscriber nothing happens, and callers only see the null or false results.
		/// </summary>
		protected internal void fireTypeNotFoundEvent(TypeNotFoundID FehlerID, string TNFMessage)
		{
			if (typenotfoundevent != null)
			{
				typenotfoundevent(this, FehlerID, TNFMessage);
			}
		}

		/// <summary>
		/// The four tables are filled together by addElement: identifier to class, class to
		/// identifier, class to assembly path, and class to group.
		/// </summary>
		protected Hashtable htnameclass = null;
		protected Hashtable htclassname = null;
		protected Hashtable htclassAssembly = null;
		protected Hashtable htClassGruppe = null;
		/// <summary>
		/// Supplies neededLangs and TFCSprache, which decide which catalogue records are kept while
		/// parsing.
		/// </summary>
		protected ProjektSprachen SprachConf;

		private string systempfad = "";
		private string apppfad = "";

		/// <summary>
		/// Initialisiert dieses Objekt
		/// </summary>
		protected BaseSupport(ref string TextFile, ref string SchemaFile){
			
			SprachConf = ProjektSprachen.create();

			//Hashtables initialisieren
			htnameclass = new Hashtable(50);
			htclassname = new Hashtable(50);
			htclassAssembly = new Hashtable(50);
			htClassGruppe = new Hashtable(50);

			// Resource names are built from the bare file names before they are rebased. Because
			// the parameters are passed by ref, the caller's variables end up holding the full
			// paths under StartupPath.
			string defaultTextFile = "VeldaNia.Serializer.Support.Ressourcen." + TextFile;
			string defaultSchemaFile = "VeldaNia.Serializer.Support.Ressourcen." + SchemaFile;

				//Ermittelt den aktuellen Anwendungspfad
			TextFile = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath,TextFile);
			SchemaFile= System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath,SchemaFile);

			// A missing file is recreated from the embedded default in the assembly that holds
			// PageSerializer. Errors are swallowed here and caught by the existence check that
			// follows.
			if( !System.IO.File.Exists(TextFile) )
			{
				try
				{
					System.IO.Stream str = typeof(VeldaNia.Serializer.PageSerializer).Assembly.GetManifestResourceStream(defaultTextFile);
					System.Xml.XmlDocument configDocument = new System.Xml.XmlDocument();
					configDocument.Load(str);
					configDocument.Save(TextFile);
				}
				catch {}
			}

			if( !System.IO.File.Exists(SchemaFile) )
			{
				try
				{
					System.IO.Stream str = typeof(VeldaNia.Serializer.PageSerializer).Assembly.GetManifestResourceStream(defaultSchemaFile);
					System.Xml.XmlDocument configDocument = new System.Xml.XmlDocument();
					configDocument.Load(str);
					configDocument.Save(SchemaFile);
				}
				catch {}
			}
				
			// Both files must exist after the copy attempts, or construction fails.
			if( !System.IO.File.Exists(TextFile) || !System.IO.File.Exists(SchemaFile) )
			{
				throw new Exception("Wichtige Installationsdateien fehlen.\nBitte wenden Sie sich an ihren Administrator.");
			}

			// Validation runs while reading. With no ValidationEventHandler attached, a schema
			// violation throws and ends up in the catch below.
			System.Xml.XmlValidatingReader XMLreader = null;
			try{
				//Konfigurationsdatei einlesen mit Schemavalidierung
				XMLreader = new System.Xml.XmlValidatingReader(new System.Xml.XmlTextReader(TextFile));
				XMLreader.ValidationType = System.Xml.ValidationType.Schema;
				XMLreader.Schemas.Add(null, SchemaFile);
				XMLreader.XmlResolver = null;
				
				// The reader moves forward to the first Version element. If none is found, the
				// whole document is consumed, version stays 0, and the default branch runs with
				// nothing left to read.
				int version =0;

				//die Version feststellen
				while (XMLreader.Read())
				{
					if (XMLreader.NodeType == System.Xml.XmlNodeType.Element && XMLreader.Name.Equals("Version"))
					{
						version = Convert.ToInt32(XMLreader.ReadString());
						break;
					}
				}


				string Gruppe;
				string kennung;
				string klasse;
				string assi;
				int loaddedLanguages;

				// Both known versions share one parsing scheme.
				switch(version)
				{
					case (int)Versionen.Seite_V1:
					case (int)Versionen.Seite_V2:
						Gruppe = "Default";
						kennung = null;
						klasse = null;
						assi = null;
						loaddedLanguages = 0;
			
						// Records are streamed. Each Objekt start closes out the previous record,
						// and the final record is committed after the loop.
						while (XMLreader.Read())
						{
							if (XMLreader.NodeType == System.Xml.XmlNodeType.Element)
							{
								if (XMLreader.Name.Equals("Objekt"))
								{
									// A record is kept only when every needed language appeared.
									// For example, with needed bits 1 and 2, Sprache bits 1 and 2
									// give 3, so 3 & 3 == 3 and it is kept; bit 1 alone gives 1
									// and it is dropped.
									if ( ( SprachConf.neededLangs & loaddedLanguages ) == SprachConf.neededLangs )
									{
										addElement(Gruppe,kennung,klasse,assi);
									}
									kennung = null;
									klasse = null;
									assi = null;
									loaddedLanguages = 0;

									Gruppe = "Default";
									// A missing or blank Gruppe attribute leaves the record in
									// "Default".
									if (XMLreader.GetAttribute("Gruppe") != null && ! XMLreader.GetAttribute("Gruppe").Trim().Equals(""))
									{
										Gruppe = XMLreader.GetAttribute("Gruppe");
									}
								}
								else if (XMLreader.Name.Equals("Sprache"))
								{
									try{
										// A Sprache element that throws here adds no language bit
										// and sets no fields, because the rest of the block is
										// skipped.
										loaddedLanguages |= ProjektSprachen.TFCToEnumInt(XMLreader.GetAttribute("Name"));
											
										//Wenn dieser Datensatz die aktuelle Sprache ist dann vermerke alles andere gleich in die Klassen-HT's
										if (XMLreader.GetAttribute("Name").ToUpper().Equals(SprachConf.TFCSprache.ToUpper()))
										{
											kennung = XMLreader.GetAttribute("ObjektName");
											klasse = XMLreader.GetAttribute("Klasse");
											// An assembly already referenced by the application is
											// preferred; otherwise DefaultPfad and DateiName are
											// combined, and any %System% or %App% tokens are
											// replaced later in addElement.
											assi = sdReferensedAssemblies[XMLreader.GetAttribute("DateiName")];
											if ( assi == null )
											{
												assi = System.IO.Path.Combine(XMLreader.GetAttribute("DefaultPfad"),XMLreader.GetAttribute("DateiName"));
											}
										}
									}
									catch{}
								}
							}
						}
						//das letzte Element wird nicht durch ein "</Objekt>" abgeschlossen
						if ( ( SprachConf.neededLangs & loaddedLanguages ) == SprachConf.neededLangs )
						{
							addElement(Gruppe,kennung,klasse,assi);
						}
						break;
					default:
						// Unknown versions are read leniently. Every Sprache element in the
						// current language is added straight to "Default", with no needed-language
						// check and no Gruppe attribute.
						fireTypeNotFoundEvent(TypeNotFoundID.UnknownRessourceVersion,"Die Version " + version + " der Ressource '" + TextFile + " ' ist unbekannt. Wir empfehlen die aktuelle Version anzufordern.");
						while (XMLreader.Read())
						{
							if (XMLreader.NodeType == System.Xml.XmlNodeType.Element && XMLreader.Name.Equals("Sprache"))
							{
								try{
									//Wenn dieser Datensatz die aktuelle Sprache ist dann vermerke alles andere gleich in die Klassen-HT's
									if (XMLreader.GetAttribute("Name").ToUpper().Equals(SprachConf.TFCSprache.ToUpper()))
									{
										kennung = XMLreader.GetAttribute("ObjektName");
										klasse = XMLreader.GetAttribute("Klasse");
										assi = sdReferensedAssemblies[XMLreader.GetAttribute("DateiName")];
										if ( assi == null ) 
										{
											assi = System.IO.Path.Combine(XMLreader.GetAttribute("DefaultPfad"),XMLreader.GetAttribute("DateiName"));
										}
										addElement("Default",kennung,klasse,assi);
									}
								}
								catch{}
							}
						}
						break;
				}
				XMLreader.Close();
			}catch{
				if (XMLreader != null)
					XMLreader.Close();
				throw new Exception("Wichtige Installationsdateien sind ungültig.\nBitte wenden Sie sich an ihren Administrator.");
			}
		}


		/// <summary>
		/// Fügt einen Datensatz hinzu
		/// </summary>
		/// <param name="Kennung"></param>
		/// <param name="Klasse"></param>
		/// <param name="AssemblyName"></param>
		public void addElement(string Gruppe, string Kennung, string Klasse, string AssemblyName){
			try{
				// Records with any null or empty part are skipped. The Adds run in order, and
				// Hashtable.Add throws on a duplicate key, so a duplicate stops at the first table
				// that already holds its key while earlier tables keep the new entry.
				if (Kennung != null && Klasse != null && AssemblyName != null && !Kennung.Equals("") && !Klasse.Equals("") && !AssemblyName.Equals(""))
				{
					htnameclass.Add(Kennung,Klasse);
					htclassname.Add(Klasse,Kennung);
					htclassAssembly.Add(Klasse,pfadersetzen(AssemblyName));
					htClassGruppe.Add(Klasse,Gruppe);
				}
			}catch(Exception){
			}
		}


		/// <summary>
		/// Ermittelt die Klasse zu einem Element aus Toolbox
		/// </summary>
		/// <param name="Name"></param>
		/// <returns></returns>
		public string getClassName(string Name){
			// An unknown identifier makes the indexer return null, so the call throws
			// NullReferenceException; the same holds for the two lookups below.
			return htnameclass[Name].ToString();
		}

		/// <summary>
		/// Ermittelt den Bezeichner zu einer Klasse
		/// </summary>
		/// <param name="ClassName"></param>
		/// <returns></returns>
		public string getName(string ClassName){
			return htclassname[ClassName].ToString();
		}

		/// <summary>
		/// Ermittelt den Dateipfad für die Assembly, welche die Klasse enthält.
		/// </summary>
		/// <param name="ClassName"></param>
		/// <returns></returns>
		public string getAssembly(string ClassName){
			return htclassAssembly[ClassName].ToString();
		}

		/// <summary>
		/// Replaces %System% with the runtime directory and %App% with the startup path. For
		/// example, "%App%\Plugins\a.dll" with startup path C:\Prog becomes
		/// "C:\Prog\Plugins\a.dll". The directories are computed on the first call, and the
		/// replacement is case-sensitive.
		/// </summary>
		private string pfadersetzen(string pfad){
			if(systempfad == ""){pfadeermitteln();}
			string np = pfad.Replace("%System%",systempfad);
			np = np.Replace("%App%",apppfad);

			return np;
		}

		private void pfadeermitteln(){
			System.Reflection.Assembly systemassembly = typeof(System.Int32).Assembly;
			systempfad = System.IO.Path.GetDirectoryName(systemassembly.Location);
			apppfad = System.Windows.Forms.Application.StartupPath;

		}
		


		/// <summary>
		/// Gibt den Typ mit dem Namen type zurück. Wenn der Typ in einer anderen Assembly definiert ist, 
		/// muss der Dateipfad der Assembly ebenfalls neben den Typnamen in der gleichen Hashtable im Programmcode eingetragen worden sein.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		protected Type getTypeOf(string Name){
			Type typeofobject = null;

			//Daten aus der Tabelle holen
			string typename = (string)htnameclass[Name];
			//Falls diese nicht gefunden werden, schauen ob es den schon der Klassenname ist
			if (typename == null){
				if(htclassname.ContainsKey(Name)){
					typename = Name;
				}else{				
					fireTypeNotFoundEvent(TypeNotFoundID.UnknownIdentifier,"Der Bezeichner " + Name + " ist nicht bekannt.\nMöglicher Weise wurde er in einer anderen Ressource definiert.");
					return null;
				}
			}

			//Type erzeugen.===================================
			try{
				// With throwOnError set to true, a missing type throws, and the catch reports it
				// as AssemblyNotFound. In every failure case the method returns null.
				System.Reflection.Assembly ass = System.Reflection.Assembly.LoadFrom(htclassAssembly[typename].ToString());
				typeofobject = ass.GetType(typename,true);
				if (typeofobject == null){
					fireTypeNotFoundEvent(TypeNotFoundID.ClassCreationError, "Die Klasse (Type)'" + typename +  "' konnte nicht erzeugt werden.\nMöglicher Weise ist er nicht in der Assembly '" + htclassAssembly[typename].ToString() + "' definiert.");
				}
			}
			catch(Exception){
				fireTypeNotFoundEvent(TypeNotFoundID.AssemblyNotFound, "Die Assembly '" + (string)htclassAssembly[typename] + "' wurde nicht gefunden oder der Zugriff wurde verweigert.");
			}

			return typeofobject;
		}

		/// <summary>
		/// Erzeugt ein Objekt vom Typ type
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		protected object getObject(Type type){
			object objekt = null;
			try{
				// Needs a public parameterless constructor. A null type from a failed getTypeOf
				// also lands here and raises ObjectCreationError after the earlier event.
				objekt = Activator.CreateInstance(type);
			}
			catch (Exception ex){
				fireTypeNotFoundEvent(TypeNotFoundID.ObjectCreationError,"Beim Erstellen des Objektes '"+ type?.Name + "' ist folgender Fehler aufgetreten:\n"+ex.Message	);
			}

			return objekt;
		}

		/// <summary>
		/// Erzeugt ein Objekt vom type wenn der Type mit allen Namen übereinstimmt
		/// </summary>
		/// <param name="type"></param>
		/// <param name="TypeNamen"></param>
		/// <returns></returns>
		protected object getObject(Type type, string[] TypeNamen){
			object objekt = null;
			// The overloads chain name, then getTypeOf, then isTypeOf, then creation. A null type
			// fails isTypeOf, so no object is made.
			if (isTypeOf(type,TypeNamen))
			{
				objekt = getObject(type);
			}
			return objekt;
		}

		/// <summary>
		/// erzeugt das *Element* zu *Name* 
		/// </summary>
		/// <param name="Name"></param>
		/// <returns></returns>
		protected object getObject(string Name){
			return getObject(getTypeOf(Name));
		}

		/// <summary>
		/// Erzeugt das *Element* zu *Name* wenn es den *TypeNamen* entspricht
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="TypeNamen"></param>
		/// <returns></returns>
		protected object getObject(string Name, string[] TypeNamen){
			object objekt = null;
			Type type = getTypeOf(Name);
			if ( isTypeOf(type,TypeNamen))
			{
				objekt = getObject(type);
			}
			return objekt;
		}
		
		protected object getObject(string Name, Type[] types){
			object objekt = null;
			Type type = getTypeOf(Name);
			if ( isTypeOf(type,types))
			{
				objekt = getObject(type);
			}
			return objekt;
		}

		/// <summary>
		/// Ermittelt ob ein Typ von den angegebenen Namen abhängt
		/// </summary>
		/// <param name="type"></param>
		/// <param name="TypeNames"></param>
		/// <returns></returns>
		protected bool isTypeOf(Type ElementType,string[] TypeNames){
			if ( ElementType != null && TypeNames != null )
			{
				Type type;
				
				// Holds the names not yet matched, so the error message lists only the missing
				// ones.
				System.Collections.Specialized.StringCollection sc = new System.Collections.Specialized.StringCollection();
				sc.AddRange(TypeNames);

				int count = 0;
				// A name matches if GetInterface finds it or it equals the FullName of a base
				// class strictly above ElementType, not counting Object; null names count as
				// matched. For class Foo : Ns.Bar, IX with names {"IX", "Ns.Bar"}, count reaches 2
				// and the result is true.
				foreach ( string s in TypeNames ){
					if ( s != null )
					{
						if( ElementType.GetInterface(s,false) != null)
						{
							count++;
							sc.Remove(s);
						}
						else{
							type = ElementType.BaseType;
							while ( type != typeof(Object))
							{
								if( type.FullName.Equals(s))
								{
									count++;
									sc.Remove(s);
									break;
								}
								type = type.BaseType;
							}
						}
					}
					else
					{
						count++;
					}
				}
				// Any unmatched name raises MissingInterfaces listing the remaining entries of sc.
				if ( TypeNames.Length != count ){
					System.Text.StringBuilder sb = new System.Text.StringBuilder(200);
					sb.Append(ElementType.Name);
					sb.Append(" muss folgende Interfaces/Klassen in seiner Vererbungshierarchie enthalten:");
					foreach ( string s in sc){
						sb.Append('\n');
						sb.Append(s);
					}
					fireTypeNotFoundEvent(TypeNotFoundID.MissingInterfaces, sb.ToString());
				}
				return TypeNames.Length == count;
			}
			return false;
		}

		/// <summary>
		/// Ermittelt, ob ein Typ vom angegebenen Typ (Klasse) ableitbar ist
		/// </summary>
		/// <param name="type"></param>
		/// <param name="TypeNames"></param>
		/// <returns></returns>
		protected bool isTypeOf(Type ElementType,Type type){
			bool is_type = false;
			if ( ElementType != null && type != null ){
				// IsSubclassOf is false for the type itself and for interfaces, so only real base
				// classes match.
				is_type = ElementType.IsSubclassOf(type);
			}
			return is_type;
		}

		/// <summary>
		/// Every type must be a base class of ElementType; an empty array gives true.
		/// </summary>
		protected bool isTypeOf(Type ElementType,Type[] types){
			bool is_type = false;
			if ( ElementType != null && types != null ){
				is_type = true;
				foreach ( Type type in types ){
					is_type = is_type && isTypeOf(ElementType,type);
				}
			}
			return is_type;
		}

		protected bool isTypeOf(object Element,Type type){
			bool is_type = false;
			if ( Element != null && type != null ){
				is_type = isTypeOf(Element.GetType(),type);
			}
			return is_type;
		}

		/// <summary>
		/// Same all-must-match rule as the Type[] overload, applied to the object's runtime type.
		/// </summary>
		protected bool isTypeOf(object Element,Type[] types){
			bool is_type = false;
			if ( Element != null && types != null ){
				is_type = true;
				foreach ( Type type in types ){
					is_type = is_type && isTypeOf(Element.GetType(),type);
				}
			}
			return is_type;
		}
		
		/// <summary>
		/// Loads each catalogued path and keys the result by CodeBase, compared case-insensitively,
		/// so an assembly shared by several classes appears once. Paths that fail to load raise an
		/// event and are left out.
		/// </summary>
		public System.Collections.SortedList usedAssemblies(){
			System.Collections.SortedList sl = new System.Collections.SortedList(new System.Collections.CaseInsensitiveComparer());
			if ( htclassAssembly != null ){
				System.Reflection.Assembly tmp;
				string codebase;
				foreach ( string uri in htclassAssembly.Values){
					try{
						tmp = System.Reflection.Assembly.LoadFrom(uri);
						if ( tmp != null )
						{
							codebase = tmp.GetName().CodeBase;
							if ( !sl.ContainsKey(codebase) )
							{
								sl.Add(codebase,tmp);
							} 
						}
					}
					catch ( Exception ) {
						fireTypeNotFoundEvent(TypeNotFoundID.AssemblyNotFound, "Die Assembly '" + uri + "' wurde nicht gefunden oder der Zugriff wurde verweigert.");
					}
				}
			}
			return sl;
		}
	}
}

namespace VeldaNia.Serializer.Support{

	/// <summary>
	/// Summary description for VeldaNiaSerializableSupport.
	/// </summary>
	public class VeldaNiaSerializableSupport : BaseSupport
	{
		/// <summary>
		/// Passed by ref to the base constructor, which rewrites both to full paths.
		/// </summary>
		private static string TextFile = "serial.tfc";
		private static string SchemaFile = "tfc.xsd";
		private static string[] benoetigteTypen = { "VeldaNia.Serializer.IACoMSerializable" };
		/// <summary>
		/// Static initializers run in textual order, so TextFile and SchemaFile are set before this
		/// constructor uses them. An exception from the base constructor surfaces as
		/// TypeInitializationException on first use of the class.
		/// </summary>
		private static readonly VeldaNiaSerializableSupport acomserializableSupport = new VeldaNiaSerializableSupport();

		public static VeldaNiaSerializableSupport Support
		{
			get{return acomserializableSupport;}
		}
	

		/// <summary>
		/// Private, so Support is the only instance.
		/// </summary>
		private VeldaNiaSerializableSupport():base(ref TextFile, ref SchemaFile){
		}

		
		/// <summary>
		/// Ermittelt ein IACoMSerializable-Objekt mit dem angegebenen Namen
		/// </summary>
		public IACoMSerializable getVeldaNiaSerializable(string Name){
			//Wert zurückgeben
			return (IACoMSerializable ) getObject(Name,benoetigteTypen);
		}
		
		/// <summary>
		/// Ermittelt das IACoMSerializable-Objekt aus einem ToolboxItem
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public IACoMSerializable getVeldaNiaSerializable(System.Drawing.Design.ToolboxItem item){
			// TypeName is a class name, which getTypeOf accepts through htclassname. The result is
			// null when the type is unknown or lacks the interface.
			return (IACoMSerializable) getObject(item.TypeName,benoetigteTypen);
		}
		
		/// <summary>
		/// Gibt eine Kollektion der vorhandenen Gruppen von IACoMSeriablizables zurück
		/// </summary>
		public System.Collections.Specialized.StringCollection ToolboxGruppen{
			// Distinct group names in Hashtable enumeration order, not catalogue order.
			get{
				System.Collections.Specialized.StringCollection sc = new System.Collections.Specialized.StringCollection();
				foreach ( string s in htClassGruppe.Values ){
					if(!sc.Contains(s)){
						sc.Add(s);
					}
				}
				return sc;
			}
		}

		
		/// <summary>
		/// Walks every catalogued class whose group equals Gruppe exactly and makes a ToolboxItem
		/// for each that implements the required interface. A class that fails raises
		/// MissingInterfaces with only its class name, on top of any event from isTypeOf. An
		/// unknown group gives an empty array.
		/// </summary>
		public System.Drawing.Design.ToolboxItem[] getToolboxItems(string Gruppe)
		{
			System.Drawing.Design.ToolboxItem[] toolboxItems = null;
			System.Collections.ArrayList ar = new System.Collections.ArrayList();

			System.Collections.IEnumerator classen = htclassname.Keys.GetEnumerator();
			while ( classen.MoveNext() )
			{
				if ( ((string)htClassGruppe[classen.Current.ToString()]).Equals(Gruppe))
				{
					Type type = getTypeOf(classen.Current.ToString());
					if ( isTypeOf(type,benoetigteTypen) )
					{
						ar.Add(new System.Drawing.Design.ToolboxItem(type));
					}
					else
					{
						fireTypeNotFoundEvent(TypeNotFoundID.MissingInterfaces, (string)classen.Current );
					}
				}
			}

			toolboxItems = new System.Drawing.Design.ToolboxItem[ar.Count];

			for ( int i = 0; i< ar.Count; i++ )
			{
				toolboxItems[i] = (System.Drawing.Design.ToolboxItem) ar[i];
			}
			return toolboxItems;
		}

		/// <summary>
		/// True only when the type implements or derives from every name in benoetigteTypen.
		/// </summary>
		public bool isVeldaNiaSerializable(System.Type type){
			return isTypeOf(type,benoetigteTypen);
		}
	}
}

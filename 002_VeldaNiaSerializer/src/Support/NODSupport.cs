/*
 * Creates message objects by name, first translating Java class names from the nod.tfc resource
 * into the object names used for lookup. The private constructor hands the resource and schema
 * names to the base class, then reads the same file again with schema validation. It finds the
 * Version element first and then collects each JAVA Sprache entry's Klasse and ObjektName into a
 * dictionary. getNOD consults that dictionary before calling the inherited getObject; the toolbox
 * members work on the base class tables as in the other support classes.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

using System.Drawing.Design;
using System.ComponentModel ;

using VeldaNia.NOD;

using VeldaNia.Serializer.Support;

using System.Xml ;

namespace VeldaNia.Serializer.Support
{
	public class NODSupport : BaseSupport
	{
		#region Dateinamen der Ressourcen
		/// <summary>
		/// Passed by ref to the base constructor; the constructor body opens whatever value the
		/// field holds after that call.
		/// </summary>
		private static string TextFile = "nod.tfc";
		private static string SchemaFile = "tfc.xsd";
		#endregion

		/// <summary>
		/// vorkonfiguriertes Feld wird zur Listung der geforderten Schnittstellen verwendet
		/// </summary>
		private static string[] benoetigteTypen = {Konstanten.Cif_NachrichtenObjekt};

		#region Felder
		private static NODSupport nodSupport = new NODSupport();
		/// <summary>
		/// Keyed by Klasse with ObjektName as value. StringDictionary keys are case-insensitive,
		/// and a second entry with the same Klasse throws in Add, which the surrounding catch
		/// swallows, so the first entry wins.
		/// </summary>
		private StringDictionary sdVQJavaKlassennameKennung = null;
		#endregion

		#region Konstruktor
		/// <summary>
		/// privater Konstruktor. erstellt, initialisiert und liest die Ressourcen ein.
		/// </summary>
		private NODSupport() : base(ref TextFile, ref SchemaFile)
		{
			sdVQJavaKlassennameKennung = new StringDictionary();

			XmlValidatingReader xmlNODsupportReader = null;
			try
			{
				// Without a ValidationEventHandler, a schema violation makes Read throw, which
				// reaches the outer catch.
				xmlNODsupportReader = new XmlValidatingReader(new XmlTextReader(TextFile)) ;
				xmlNODsupportReader.ValidationType = ValidationType.Schema;
				xmlNODsupportReader.Schemas.Add(null,SchemaFile);

				// Stays 0 if no Version element appears, which then reads as Seite_V1.
				int ResFileVersion = 0;
				#region Version der einzulesenden Ressource-Datei  überprüfen
				while(xmlNODsupportReader.Read())
				{
					if(xmlNODsupportReader.NodeType == XmlNodeType.Element && xmlNODsupportReader.Name.Equals(Konstanten.ANVersion))
					{
						// A non-numeric version makes Convert.ToInt32 throw and ends in the outer
						// catch. Reading resumes after this element, so elements before it are not
						// seen by the loops below.
						ResFileVersion = Convert.ToInt32(xmlNODsupportReader.ReadString());
						break;
					}
				}
				#endregion
		
				switch(ResFileVersion)
				{
					case (int)Versionen.Seite_V1 :
					case (int)Versionen.Seite_V2 :
					{
						#region Ressourcedatei lesen
						while(xmlNODsupportReader.Read())
						{
							if(xmlNODsupportReader.NodeType == XmlNodeType.Element)
							{
								if(xmlNODsupportReader.Name.Equals("Objekt"))
								{
                                    if
                                        (
                                           xmlNODsupportReader.GetAttribute("Gruppe") != null
                                        && ! xmlNODsupportReader.GetAttribute("Gruppe").Trim().Equals("")
                                        )
                                    {
                                        string sgruppe = xmlNODsupportReader.GetAttribute("Gruppe");
                                    }
								}
								else if(xmlNODsupportReader.Name.Equals("Sprache"))
								{
									// A Sprache element without a Name attribute makes ToUpper
									// throw on null; the catch skips just that element.
									try
									{
                                        if(xmlNODsupportReader.GetAttribute(Konstanten.ANName).ToUpper().Equals("JAVA"))
                                        {
                                            string ObjectName =  xmlNODsupportReader.GetAttribute("ObjektName");
                                            string Klasse = xmlNODsupportReader.GetAttribute("Klasse");
										
                                            if(ObjectName != null && Klasse != null && !ObjectName.Equals("") && !Klasse.Equals(""))
                                            {
                                                sdVQJavaKlassennameKennung.Add(Klasse,ObjectName);
                                            }
                                        }
									}
									catch
									{
									}
								}
							}
						}
						#endregion
						break;
					}
					// An unknown version is reported through the event, then the JAVA mappings are
					// still read the same way, ignoring Objekt elements.
					default:
						fireTypeNotFoundEvent
							(
							BaseSupport.TypeNotFoundID.UnknownRessourceVersion,
							"Die Version " + ResFileVersion + " der Ressource '" + TextFile + " ' ist unbekannt. Wir empfehlen die aktuelle Version anzufordern."
							);
						#region Ressourcedatei lesen ohne die neuen Komponenten
						while(xmlNODsupportReader.Read())
						{
							if(xmlNODsupportReader.NodeType == XmlNodeType.Element)
							{
								if(xmlNODsupportReader.Name.Equals("Sprache"))
								{
									try
									{
										if(xmlNODsupportReader.GetAttribute(Konstanten.ANName).ToUpper().Equals("JAVA"))
										{
											string ObjectName =  xmlNODsupportReader.GetAttribute("ObjektName");
											string Klasse = xmlNODsupportReader.GetAttribute("Klasse");
											
											if(ObjectName != null && Klasse != null && !ObjectName.Equals("") && !Klasse.Equals(""))
											{
												sdVQJavaKlassennameKennung.Add(Klasse,ObjectName);
											}
										}
									}
									catch
									{
									}
								}
							}
						}
						#endregion
						break;
				}
				xmlNODsupportReader.Close();
			}
			catch 
			{
				if (xmlNODsupportReader != null)
					xmlNODsupportReader.Close();
				// Any read, validation or version parsing failure in the block above ends here,
				// after the reader is closed.
				throw new Exception("Wichtige Installationsdateien sind ungültig.\nBitte wenden Sie sich an ihren Administrator.");
			}

			
		}
		#endregion

		/// <summary>
		/// liefert das Singleton-Object dieser Klasse.
		/// </summary>
		public static NODSupport Support
		{
			get{return nodSupport;}
		}
		#region öffentliche Methoden
		/// <summary>
		/// liefert die NOD des übergebenen Namens
		/// </summary>
		/// <param name="Name">
		/// Name des zu instanziierenden NOD
		/// </param>
		/// <returns>
		/// NOD des übergebenen Namens.
		/// </returns>
		public if_NachrichtenObjekt getNOD(string Name)
		{
			// Example: an entry with Klasse "p.K" and ObjektName "K1" makes getNOD("p.K") load
			// "K1"; names without an entry are used as given.
			if(sdVQJavaKlassennameKennung[Name] != null)
				return (if_NachrichtenObjekt)getObject(sdVQJavaKlassennameKennung[Name], benoetigteTypen);
			return (if_NachrichtenObjekt)getObject(Name, benoetigteTypen);
		}
		public if_NachrichtenObjekt getNOD(ToolboxItem item)
		{
			return (if_NachrichtenObjekt)getObject(item.TypeName, benoetigteTypen);
		}

		public StringCollection ToolboxGruppen
		{
			get
			{
				StringCollection list = new StringCollection();
				foreach(string Gruppe in htClassGruppe.Values)
				{
					if(!list.Contains(Gruppe))
						list.Add(Gruppe);
				}
				return list;
			}
		}
		public ToolboxItem[] getToolboxItems(string Gruppe)
		{
			ToolboxItem[] items = null;
			ArrayList list = new ArrayList();
			IEnumerator it = htclassname.Keys.GetEnumerator();
			while(it.MoveNext())
			{
				if(((string)htClassGruppe[it.Current.ToString()]).Equals(Gruppe))
				{
					Type type = getTypeOf(it.Current.ToString());
					// Types failing the interface check are reported with MissingInterfaces
					// instead of being listed.
					if(isTypeOf(type,benoetigteTypen))
						list.Add(new ToolboxItem(type));
					else
						fireTypeNotFoundEvent(TypeNotFoundID.MissingInterfaces,(string)it.Current);
				}
			}
			
			items = new ToolboxItem[list.Count];
			for(int i = 0 ; i < list.Count ; i++)
				items[i] = (ToolboxItem)list[i];

			return items;
		}
		#endregion
		public bool isif_Nachrichtenobjekt(Type type)
		{
			return isTypeOf(type, benoetigteTypen);
		}
	}
}

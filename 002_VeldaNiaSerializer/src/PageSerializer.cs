/*
 * Builds an XML page document for a panel control and writes it to a file, stream or writer,
 * together with the matching XSD schema taken from embedded resources. createPage creates the
 * document and its "Seite" root, the private constructor adds "Attribs" and "Scripts" sections
 * under that root, and then the panel serializes itself into the new instance. Page-level
 * attributes, scripts and image lists each go into their own section: scripts through
 * ScriptSerializer, and image lists through addILHandler, which the constructor registers in
 * addImageList. Saving to a file also exports the schema into the same folder.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using VeldaNia.Serializer.Support;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace VeldaNia.Serializer
{
	public class PageSerializer : CtrlSerializer
	{
		/// <summary>
		/// Root "Seite" element; the ImageLists section is inserted under it on demand.
		/// </summary>
		private XmlNode nodRoot = null;
		private XmlNode nodAttribs = null;
		private XmlNode nodScripts = null;
		/// <summary>
		/// Created with the first image list and stays null for pages that have none.
		/// </summary>
		private XmlNode nodImageLists = null;
		/// <summary>
		/// Maps each ImageList object already written to its ID string, so a list used several
		/// times is stored once; null until the first list is added.
		/// </summary>
		private ListDictionary ImageLists = null;
				
		private PageSerializer(XmlNode Root, ISerializableCtrl Panel, String NodeName) : base(Root, Panel, NodeName)
		{
			addImageList = new addIL(this.addILHandler);
			nodRoot = Root;
			// Attribs and Scripts are appended as the last children the root has at this point.
			nodAttribs = doc.CreateElement("Attribs");
			nodRoot.AppendChild(nodAttribs);
			nodScripts = doc.CreateElement("Scripts");
			nodRoot.AppendChild(nodScripts);
		}

		public static PageSerializer createPage(ISerializableCtrl Panel)
		{
			// Without an explicit version, pages are written as Seite_V2.
			return createPage(Panel, Versionen.Seite_V2);
		}
		
		public static PageSerializer createPage(ISerializableCtrl Panel, Versionen Version)
		{
			PageSerializer ser;

			// Any exception while building the document or while the panel serializes itself ends
			// in null, so callers must check the result.
			try
			{
				// XML-Dokument erzeugen
				XmlDocument iDoc = new XmlDocument();
                XmlDeclaration xmldecl;
                // XML 1.0 declaration with encoding "utf-8" (the BodyName of UTF-8) and standalone
                // "no".
                xmldecl = iDoc.CreateXmlDeclaration("1.0", Encoding.UTF8.BodyName,"no");
				iDoc.AppendChild(xmldecl);

				XmlElement root = iDoc.CreateElement("Seite");
				string xmlSchemaInstance = "http://www.w3.org/2001/XMLSchema-instance";
				const String xmlns = "http://www.w3.org/2000/xmlns/";
				// Namespace declaration attributes must live in the reserved xmlns namespace; this
				// binds the prefix xsd to the schema-instance namespace, so the next attribute is
				// written as xsd:noNamespaceSchemaLocation.
				XmlAttribute root_attrib = iDoc.CreateAttribute("xmlns", "xsd", xmlns);
				root_attrib.Value = xmlSchemaInstance;
				root.SetAttributeNode(root_attrib);

				root_attrib = iDoc.CreateAttribute("xsd", "noNamespaceSchemaLocation", xmlSchemaInstance);
				// Points at the schema file that Save(string) writes beside the page; a version
				// whose string form is Seite_V2 gives "Seite_V2.xsd".
				root_attrib.Value = Version.ToString(Konstanten.NumberFormatInfo) + ".xsd";
				root.SetAttributeNode(root_attrib);

				root_attrib = iDoc.CreateAttribute("Version");
				root_attrib.Value = Version.ToString(Konstanten.NumberFormatInfo);
				root.Attributes.Append(root_attrib);

				iDoc.AppendChild(root);

				// The panel's own element is named "Panel".
				ser = new PageSerializer(root, Panel, "Panel");

				// The panel fills the document through ser, so after this call the instance holds
				// the complete page.
				Panel.Serialize(ser);

				return ser;
			}
            catch
			{
				ser = null;
			}

			return ser;
		}

		/// <summary>
		/// Dieses Datei erzeugen die Seiten-Datei
		/// </summary>
		/// <param name="FileName">Pfad und Name der zu erzeugenden Datei</param>
		/// <returns><code>True</code>, falls die Speicherung erfolgreich war. <code>False</code>, wenn Fehler beim Speichern aufgetreten sind.</returns>
		public bool Save(string FileName)
		{
			bool b = true;
			try
			{
				doc.Save(FileName);

				// The page file is written first; b then reflects only the schema export into the
				// same folder, so a false result can still leave a saved page behind.
				b = saveXmlSchema(System.IO.Path.GetDirectoryName(FileName), VersionsNr);
			}
            catch
			{
				b = false;
			}
			return b;
		}

		/// <summary>
		/// Dieses Datei erzeugen die Seiten-Datei
		/// </summary>
		/// <param name="outStream">Ziel der Speicherung</param>
		/// <returns><code>True</code>, falls die Speicherung erfolgreich war. <code>False</code>, wenn Fehler beim Speichern aufgetreten sind.</returns>
		public bool Save(System.IO.Stream outStream)
		{
			// Writes the page only; unlike Save(string), no schema file is produced.
			try
			{
				doc.Save(outStream);
				return true;
			}
            catch
			{
				return false;
			}
		}

		/// <summary>
		/// Dieses Datei erzeugen die Seiten-Datei
		/// </summary>
		/// <param name="writer">Ziel der Speicherung</param>
		/// <returns><code>True</code>, falls die Speicherung erfolgreich war. <code>False</code>, wenn Fehler beim Speichern aufgetreten sind.</returns>
		public bool Save(System.IO.TextWriter writer)
		{
			// As with the stream overload, only the page is written and any exception gives false.
			try
			{
				doc.Save(writer);
				return true;
			}
            catch
			{
				return false;
			}
		}

		/// <summary>
		/// Schema for this page's own version; the caller owns the returned stream and should
		/// dispose it.
		/// </summary>
		public Stream XmlSchema
		{
			get
			{
				return PageSerializer.getXmlSchema(VersionsNr);
			}
		}

		public static System.IO.Stream getXmlSchema(Versionen Version)
		{
			// Looks up the embedded resource "VeldaNia.Serializer.Schemata.<Version>.xsd". If no
			// such resource exists, null is returned.
			return typeof(PageSerializer).Assembly.GetManifestResourceStream("VeldaNia.Serializer.Schemata."+Version.ToString(Konstanten.NumberFormatInfo)+".xsd");
		}

		/// <summary>Dies Funktion exportiert das ursprüngliche Schema als XSD-Datei. Handelt es sich um eine Datei V1, so wird nichts gemacht und true zurückgeliefert</summary>
		/// <param name="Pfad">Ist der Pfad an den die XSD-Datei exportiert wird. Der Name ist dann [Version].XSD, z.B. "Seite_V2.XSD"</param>
		/// <param name="Version">Die zum exportieren vorgesehene Datei</param>
		/// <returns>true, falls erfolgreich oder bei der V1 Dateien. false, wenn nicht speicherbar oder sonstiger Fehler</returns>
		public static bool saveXmlSchema(string Pfad, Versionen Version)
		{
			bool b = true;
			try
			{
				// The file is named after the version inside directory Pfad, and the resource is
				// parsed as XML and saved again rather than copied byte for byte.
				string fName = System.IO.Path.Combine(Pfad, Version.ToString(Konstanten.NumberFormatInfo)+".xsd");
				System.Xml.XmlDocument doc = new XmlDocument();
				using (Stream xsd = getXmlSchema(Version))
					doc.Load(xsd);
				doc.Save(fName);
			}
			catch
			{
				// Any failure, such as an unwritable path or a resource that is not valid XML,
				// yields false.
				b = false;
			}
			return b;			
		}
		
		#region Accesors ...

		// addAttribut-Functions, but for "Page Attribs" ...
		public virtual bool addAttribut(string Name, string Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		/// <summary>
		/// With AttribSeite true the value goes under the page's Attribs section, and true means
		/// createAttribut returned a node; with false the call goes to the inherited two-argument
		/// addAttribut. The same rule holds for every overload below.
		/// </summary>
		public virtual bool addAttribut(string Name, bool Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		public virtual bool addAttribut(string Name, char Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		public virtual bool addAttribut(string Name, float Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		public virtual bool addAttribut(string Name, double Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		public virtual bool addAttribut(string Name, decimal Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		[CLSCompliant(false)]
		public virtual bool addAttribut(string Name, sbyte Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		public virtual bool addAttribut(string Name, byte Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		public virtual bool addAttribut(string Name, short Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		[CLSCompliant(false)]
		public virtual bool addAttribut(string Name, ushort Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		public virtual bool addAttribut(string Name, int Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		[CLSCompliant(false)]
		public virtual bool addAttribut(string Name, uint Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		public virtual bool addAttribut(string Name, long Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		[CLSCompliant(false)]
		public virtual bool addAttribut(string Name, ulong Wert, bool AttribSeite) { if(AttribSeite)  return (null != createAttribut(nodAttribs, Name, Wert)); else return addAttribut(Name, Wert); }
		
		/// <summary>
		/// ScriptSerializer renames the commands ScriptName1, ScriptName2 and so on in list order,
		/// needs exactly one ISerializableScript among them as entry point and removes that entry
		/// from the caller's ArrayList; with no commands, no entry point or more than one, it drops
		/// its element and this returns false.
		/// </summary>
		public virtual bool addScript(string ScriptName, ArrayList SerializableCommands)
		{
			ScriptSerializer ser = new ScriptSerializer(ScriptName, nodScripts, SerializableCommands);
			return ser.SerializeScript();
		}

		#endregion

		/// <summary>
		/// Writes an ImageList once per page and returns the ID under which it was stored; returns
		/// null for Seite_V1 pages or when anything fails.
		/// </summary>
		private string addILHandler(ImageList Wert)
		{
			string id=null;
			// Image lists are stored only for versions above Seite_V1.
			if(VersionsNr > Versionen.Seite_V1)
				if(null != addImageList)
				{
					try
					{
						// Section and dictionary are created together on first use, and the
						// section is inserted before nodElement so it precedes that element in the
						// document.
						if(null == ImageLists)
						{
							ImageLists = new ListDictionary();
							nodImageLists = doc.CreateElement("ImageLists");
							nodRoot.InsertBefore(nodImageLists, nodElement);
						}
						// The same ImageList object passed again yields the ID already issued,
						// without writing it a second time.
						if(ImageLists.Contains(Wert))
							id = ImageLists[Wert].ToString();
						else
						{
							XmlNode ilNode = doc.CreateElement("IL");
							MemoryStream ms = new MemoryStream();
							BinaryFormatter bf = new BinaryFormatter();						
							// The list's ImageStream is serialized with BinaryFormatter into
							// memory, and the resulting bytes are stored on the IL node through
							// createAttribut.
							bf.Serialize(ms, Wert.ImageStream);
							ms.Flush();
							createAttribut(ilNode, "Attrib", "images", ms.ToArray());
							ms.Close();
							// The ID joins the list's hash code, "il" and the current tick count;
							// for example hash 12345 at 1000 ticks gives "12345il1000".
							id = Wert.GetHashCode().ToString()+"il"+System.DateTime.Now.Ticks;
							XmlAttribute att = doc.CreateAttribute("ID");
							att.Value = id;
							ilNode.Attributes.Append(att);
							nodImageLists.AppendChild(ilNode);
							ImageLists.Add(Wert, id);
						}
					}
					catch(Exception)
					{
						// Any exception gives null, so the caller receives no ID for this list.
						id=null;
					}
				}
			return id;
		}

	}
}

/*
 * Loads a page document whose root is "Seite" and deserializes its "Panel" element as a control
 * tree. openPage validates the XML against every schema embedded for the Versionen enum. On a file
 * that fails, it writes each schema next to the file in turn and tries again. The constructor
 * checks the root's children, loads the image lists into a table, and wires the inherited
 * getImagelist delegate to getImagelistHandler. Only then does it deserialize the panel.
 * Page-level code attributes come from "Attribs" and scripts from "Scripts"; each get method
 * chooses between page and panel attributes through its AttribSeite flag.
 */
namespace VeldaNia.Serializer
{
	using System;
	using System.Xml;
	using System.IO;
	using System.Collections;
	using System.Windows.Forms;
	using VeldaNia.Serializer.Support;
	using System.Collections.Specialized;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;

	/// <summary>
	/// Summary description for PageDeserializer.
	/// </summary>
	public class PageDeserializer : CtrlDeserializer
	{

		/// <summary>
		/// Root-Node für diese Seite
		/// </summary>
		private XmlNode nodRoot=null;

		/// <summary>
		/// Zeiger auf den Node mit den Attributen des SeitenObjekts
		/// </summary>
		private XmlNode nodAttribs=null;

		/// <summary>
		/// Zeiger auf den root-Node für die Scripte(oder null)
		/// </summary>
		private XmlNode nodScripts=null;

		/// <summary>
		/// Zeiger auf den root-Node der Imagelists(oder null)
		/// </summary>
		private XmlNode nodImageLists=null;

		/// <summary>
		/// Hash-Tabelle mit den einzelnen Scripten.
		/// </summary>
		private Hashtable htScriptNodes=null;

		/// <summary>
		/// Die Imagelisten für dieses Page-Objekt
		/// </summary>

		private ListDictionary ImageLists=null;

		/// <summary>
		/// The image lists must be filled before Deserialize runs, because child controls may ask
		/// for image lists through getImagelist while they are being built.
		/// </summary>
		internal PageDeserializer(XmlNode nodPanel)
			: base(nodPanel,"Panel")
		{
			this.ImageLists=new ListDictionary();
			this.getImagelist=new getIL(this.getImagelistHandler);
			string errMeldung="Der Node hat den falschen Namen";
			// The check uses the document root, not nodPanel's parent, so nodPanel must belong to
			// a page document.
			this.nodRoot=this.nodData.OwnerDocument.DocumentElement;
			if(this.nodRoot.Name.Equals("Seite"))
			{
				int Felderkennung=0;
				foreach(XmlNode nod in this.nodRoot.ChildNodes)
				{
					if(nod.NodeType.Equals(XmlNodeType.Element))
					{
						if(nod.Name.Equals("ImageLists"))
						{
							Felderkennung+=1;
							this.nodImageLists=nod;
						}
						else if(nod.Name.Equals("Panel"))
						{
							Felderkennung+=2;
						}
						else if(nod.Name.Equals("Attribs"))
						{
							Felderkennung+=4;
							this.nodAttribs=nod;
						}
						else if(nod.Name.Equals("Scripts"))
						{
							Felderkennung+=8;
							this.nodScripts=nod;
						}
					}
				}
				errMeldung="Mindestens ein benötigter Child-Node ist nicht vorhanden.";
				// The children are counted as ImageLists=1, Panel=2, Attribs=4 and Scripts=8. With
				// one of each present, Panel, Attribs and Scripts together give 14, and 15 with
				// ImageLists, so ImageLists is optional. For example, a page without Scripts
				// reaches only 7 and is rejected.
				if(Felderkennung>13)
				{
					this.DeserializeILs();
					this.Deserialize();
					return;
				}
				// When the check fails, the fields are reset before the ArgumentException, which
				// also carries the more specific message set above.
				this.nodAttribs=null;
				this.nodScripts=null;
				this.nodImageLists=null;
				this.ImageLists=null;
				this.getImagelist=null;
			}
			throw new ArgumentException("Der Aufbau des Parameters entspricht nicht den Vorgaben."+errMeldung,"nodPanel");
		}

		/// <summary>
		/// Tries the file as it is first. Only if that gives null does it start the schema loop
		/// below.
		/// </summary>
		public static PageDeserializer openPage(string FileName)
		{
			XmlTextReader r=new XmlTextReader(FileName);
			r.DtdProcessing=DtdProcessing.Prohibit;

			PageDeserializer psd=PageDeserializer.openPage(r);

			r.Close();
			if(psd==null)
			{
				// Wir versuchen es mit der alten Schemata...
				// Eventuell existiert ja nur das aktuelle nicht im aktiven Verzeichnis
				string path=System.IO.Path.GetDirectoryName(FileName);
				// For each version name, the embedded schema is saved as "<name>.xsd" in the
				// file's directory and the file is reopened. After a success the loop stops and
				// the schema file stays in place; after a failure the file is deleted. Exceptions
				// in a single attempt are swallowed and the loop moves on.
				foreach(string versionsName in System.Enum.GetNames(typeof(Versionen)))
				{
					try
					{
						string neupath=System.IO.Path.Combine(path,versionsName)+".xsd";
						XmlDocument xdoc=new XmlDocument();
						xdoc.Load(typeof(PageSerializer).Assembly.GetManifestResourceStream("VeldaNia.Serializer.Schemata."+versionsName+".xsd"));
						xdoc.Save(neupath);
						r=new XmlTextReader(FileName);
						r.DtdProcessing=DtdProcessing.Prohibit;
						psd=PageDeserializer.openPage(r);
						r.Close();

						// Bei Erfolg haben wir das Dokument geöffnet und beenden
						// den loop
						if(psd!=null)
						{
							break;
						}

						// Schema-Datei loeschen, damit u.U. noch einmal
						// ein neuer Schema-Versuch (anderer Schemaname) gestartet wird
						System.IO.File.Delete(neupath);
					}
					catch
					{
					}
				}
			}
			return psd;
		}

		public static PageDeserializer openPage(System.IO.Stream inStream)
		{
			XmlTextReader r=new XmlTextReader(inStream);
			r.DtdProcessing=DtdProcessing.Prohibit;
			return PageDeserializer.openPage(r);
		}

		/// <summary>
		/// Errors in reading, validation or construction are shown to the user in a MessageBox, and
		/// null is returned instead of an exception.
		/// </summary>
		public static PageDeserializer openPage(XmlReader Reader)
		{
			try
			{
				XmlValidatingReader r=new XmlValidatingReader(Reader);
				System.Xml.Schema.XmlSchemaCollection sc=new System.Xml.Schema.XmlSchemaCollection();
				// A schema resource that is missing or cannot be read is skipped, so validation
				// uses only the schemas that loaded.
				foreach(string versionsName in System.Enum.GetNames(typeof(Versionen)))
				{
					try
					{
						System.IO.Stream s=typeof(PageSerializer).Assembly.GetManifestResourceStream("VeldaNia.Serializer.Schemata."+versionsName+".xsd");
						System.Xml.Schema.XmlSchema xs=System.Xml.Schema.XmlSchema.Read(s,null);
						s.Flush();
						s.Close();
						if(xs!=null)
						{
							sc.Add(xs);
						}
					}
					catch
					{
					}
				}

				r.ValidationType=ValidationType.Schema;
				r.Schemas.Add(sc);

				XmlDocument xdoc=new XmlDocument();

				xdoc.Load(r);
				// Expects the root to have a "Panel" child. A missing one passes null to the
				// constructor, which throws inside this try and so ends in the MessageBox.
				return new PageDeserializer(xdoc.DocumentElement.SelectSingleNode("Panel"));
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,e.GetType().Name);
				return null;
			}
		}

		#region IACoMSerializedDeserializer-Member

		/// <summary>
		/// Überprüft, ob ein Code-Attribut dieses Namens existiert
		/// </summary>
		/// <param name="AttribSeite">Falls <c>true</c>, so wird in den
		/// Code-Attributen der Seite, ansonsten in den Code-Attributen des 
		/// Panels anwesend sind</param>
		public bool existsAttribut(string Name,bool AttribSeite)
		{
			// True reads the page's "Attribs" node; false reads the panel's own attributes through
			// the base class. The get methods below follow the same rule.
			if(AttribSeite)
			{
				return this.existsAttrib(this.nodAttribs,Name);
			}
			return this.existsAttribut(Name);
		}

		/// <summary>
		/// Liefert alle in diesem Node verfügbaren Code gesicherten Attribute
		/// </summary>
		public override string[] knownAttributes
		{
			get
			{
				return base.knownAttributes;
			}
		}

		public string[] knownSiteAttributes
		{
			get
			{
				return this.knowAttribs(this.nodAttribs);
			}
		}

		public string getString(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toString(this.nodAttribs,Name);
			}
			return getString(Name);
		}

		public bool getBool(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toBool(this.nodAttribs,Name);
			}
			return getBool(Name);
		}

		public char getChar(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toChar(this.nodAttribs,Name);
			}
			return getChar(Name);

		}

		public float getFloat(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toFloat(this.nodAttribs,Name);
			}
			return getFloat(Name);
		}

		public double getDouble(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toDouble(this.nodAttribs,Name);
			}
			return this.getDouble(Name);
		}

		public decimal getDecimal(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toDecimal(this.nodAttribs,Name);
			}
			return this.getDecimal(Name);
		}

		public sbyte getSByte(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toSByte(this.nodAttribs,Name);
			}
			return this.getSByte(Name);
		}

		public byte getByte(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toByte(this.nodAttribs,Name);
			}
			return this.getByte(Name);
		}

		public short getShort(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toShort(this.nodAttribs,Name);
			}
			return this.getShort(Name);
		}

		public ushort getUShort(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toUShort(this.nodAttribs,Name);
			}
			return this.getUShort(Name);
		}

		public int getInt(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toInt(this.nodAttribs,Name);
			}
			return this.getInt(Name);
		}

		public uint getUInt(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toUInt(this.nodAttribs,Name);
			}
			return this.getUInt(Name);
		}

		public long getLong(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toLong(this.nodAttribs,Name);
			}
			return this.getLong(Name);
		}

		public ulong getULong(string Name,bool AttribSeite)
		{
			if(AttribSeite)
			{
				return this.toULong(this.nodAttribs,Name);
			}
			return this.getULong(Name);
		}

		/// <summary>
		/// Collects the "Bez" attribute of each "Attrib" element under the page's Attribs node, in
		/// document order. The attribute is expected on every element, since a missing one throws
		/// here.
		/// </summary>
		public StringCollection getAttributNames()
		{
			StringCollection NamenListe=new StringCollection();
			foreach(XmlNode nod in this.nodAttribs.SelectNodes("Attrib"))
			{
				if(nod.NodeType.Equals(XmlNodeType.Element))
				{
					NamenListe.Add(nod.Attributes.GetNamedItem("Bez").Value);
				}
			}
			return NamenListe;
		}
		/// <summary>
		/// Liefert alle Scriptnamen, die in diesem Seitenobjekt bekannt sind
		/// zurück.
		/// </summary>
		public string[] ScriptNamen
		{
			get
			{
				// The table is built once and kept. Script elements without a "Name" attribute, or
				// with a name seen before, are skipped by the empty catch, so the first script of
				// a name wins.
				if(this.htScriptNodes==null)
				{
					XmlNodeList nl=this.nodScripts.SelectNodes("Script");
					this.htScriptNodes=new Hashtable(nl.Count+10);
					foreach (XmlNode nod in nl)
					{
						try
						{
							this.htScriptNodes.Add(nod.Attributes.GetNamedItem("Name").Value,nod);
						}
						catch
						{
						}
					}
				}

				string[] Wert=new string[this.htScriptNodes.Count];
				this.htScriptNodes.Keys.CopyTo(Wert,0);

				return Wert;
			}
		}

		/// <summary>
		/// Creiert den ScriptDeserialisierer für ein bestimmtes Script.
		/// </summary>
		public ScriptDeserializer createScriptDS(string ScriptName)
		{
			// Reading ScriptNamen is done only for its side effect of building the table. An
			// unknown ScriptName passes a null node to ScriptDeserializer.
			if(this.htScriptNodes==null)
			{
				string[] Names=this.ScriptNamen;
			}
			return new ScriptDeserializer((XmlNode) this.htScriptNodes[ScriptName]);
		}

		/// <summary>
		/// Creiert das ScriptMainternt mit seinem Namen.
		/// </summary>
		public ISerializableScript createScript(string ScriptName)
		{
			return this.createScriptDS(ScriptName).Script;
		}

		#endregion

		/// <summary>
		/// Each "IL" element is stored under its "ID" attribute; an IL without an "images" Attrib
		/// gives an empty ImageList. Any failure in one entry, including a missing ID or a repeated
		/// ID in ListDictionary.Add, drops only that entry.
		/// </summary>
		private void DeserializeILs()
		{
			if(this.nodImageLists!=null)
			{
				this.ImageLists=new ListDictionary();
				string id;
				ImageList il;
				foreach(XmlNode ilNode in this.nodImageLists.SelectNodes("IL"))
				{
					if(ilNode.NodeType.Equals(XmlNodeType.Element))
					{
						try
						{
							id=ilNode.Attributes.GetNamedItem("ID").Value;
							il=new ImageList();
							if(this.existsAttrib(ilNode,"Attrib","images"))
							{
								byte[] ba=this.toByteArray(ilNode,"Attrib","images");
								MemoryStream ms=new MemoryStream(ba);
								// The custom binder restricts the BinaryFormatter to the
								// ImageListStreamer type while it reads the image data.
								BinaryFormatter bin=new BinaryFormatter();
								bin.Binder=new ImageListStreamerBinder();
								il.ImageStream=bin.Deserialize(ms) as System.Windows.Forms.ImageListStreamer;
								ms.Close();
							}
							this.ImageLists.Add(id,il);
						}
						catch(Exception)
						{
							// Hmmm.... doof
						}
					}
				}
			}
		}

		/// <summary>
		/// Looks up the list by the ID that the serializer wrote. An unknown ID gives null from the
		/// ListDictionary indexer, and a null key throws there and is caught, also giving null.
		/// </summary>
		internal ImageList getImagelistHandler(string ilSerializerName)
		{
			ImageList il=null;
			try
			{
				il=this.ImageLists[ilSerializerName] as ImageList;

			}
			catch(Exception)
			{
				il=null;
			}
			return il;
		}

		/// <summary>
		/// Lässt beim Einlesen der Imagelisten nur den ImageListStreamer zu.
		/// </summary>
		private sealed class ImageListStreamerBinder : SerializationBinder
		{
			/// <summary>
			/// Any type name other than ImageListStreamer's full name throws a
			/// SerializationException, which ends that image list's read in DeserializeILs.
			/// </summary>
			public override Type BindToType(string assemblyName,string typeName)
			{
				if(typeName==typeof(ImageListStreamer).FullName)
				{
					return typeof(ImageListStreamer);
				}
				throw new SerializationException("Unerlaubter Typ: "+typeName);
			}
		}
	}
}

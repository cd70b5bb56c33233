using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace VeldaNia.ML
{
	
	/**
	 * stellt einige Funktionen für das Arbeiten mit XML/XSD zur Verfügung 
	 */
	class XML
	{
		private static XmlReaderSettings createXMLSettings(String XSDResPfad)
		{
			// A missing resource gives null here and XmlSchema.Read fails.
			Stream fxsLang = typeof(Languages).Assembly.GetManifestResourceStream(XSDResPfad);
			XmlSchema xslLang = XmlSchema.Read(fxsLang, null);
			fxsLang.Flush();
			fxsLang.Close();
			XmlReaderSettings xrsLang = new XmlReaderSettings();
			xrsLang.Schemas.Add(xslLang);
			xrsLang.ValidationType=ValidationType.Schema;
			// Comments are dropped, so the readers of the documents meet elements only.
			xrsLang.IgnoreComments=true;
	
			return xrsLang;
		}
		
		/// <summary>
		/// The language schema is compiled once per process; the index schema is read again for
		/// each call.
		/// </summary>
		private static XmlReaderSettings xrsLang = createXMLSettings(Languages.MLLangXSDRes);
		
		private static XmlDocument openDoc(Stream Data, XmlReaderSettings settings)
		{
			XmlReader xrDefLang = XmlReader.Create(Data, settings);
	
			XmlDocument docLang = new XmlDocument();
			
			// Schema validation errors throw here, while parsing; the reader is closed either way.
			try
			{
				docLang.Load(xrDefLang);
			}
			finally
			{
				xrDefLang.Close();
			}
			
			return docLang;
		}
		
		/** Öffnet einen LanguageIndex
		 * @param Data Stream mit XML-Daten
		 * @return XmlDokument für designierten XML-Wert. Exception falls der XML fehlerhaft ist.
		 */
		internal static XmlDocument openIndex(Stream Data)
		{
			return openDoc(Data, createXMLSettings(Languages.MLIndexXSDRes));
		}
		
		/** Öffnet eine Sprachdatei 
		 * @param Data Stream mit XML-Daten 
		 * @return XmlDokument für designierten XML-Wert. Exception falls der XML fehlerhaft ist.
		 */
		internal static XmlDocument openLanguage(Stream Data)
		{
			return openDoc(Data, XML.xrsLang);
		}
		
	}
}

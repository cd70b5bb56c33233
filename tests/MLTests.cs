using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using VeldaNia.ML;
using Xunit;

namespace VeldaNia.Tests
{
	public class MLTests
	{
		/// <summary>Opens an archive without taking the process-wide slot of createLanguages.</summary>
		class ArchivLanguages : Languages
		{
			public ArchivLanguages(string datei) : base(datei) { }
		}

		internal static string makeArchive(params string[] nameAndXml)
		{
			string pfad = Path.GetTempFileName();
			using (ZipOutputStream zip = new ZipOutputStream(File.Create(pfad)))
			{
				for (int i = 0; i < nameAndXml.Length; i += 2)
				{
					zip.PutNextEntry(new ZipEntry(nameAndXml[i]));
					byte[] daten = Encoding.UTF8.GetBytes(nameAndXml[i + 1]);
					zip.Write(daten, 0, daten.Length);
				}
			}
			return pfad;
		}

		static Languages openSample()
		{
			return new ArchivLanguages(makeArchive(
				"ML.IDX", "<ML_Index DefaultSprache='Deutsch'><Sprache Bezeichnung='Deutsch' Dateiname='de.xml'/><Sprache Bezeichnung='English' Dateiname='en.xml'/></ML_Index>",
				"de.xml", "<VeldaNia_lang lang='Deutsch'><Bereich Bezeichnung='DB'><Text ID='Gruss' Wert='Hallo $Name, willkommen'/><Text ID='Nur' Wert='nur deutsch'/></Bereich></VeldaNia_lang>",
				"en.xml", "<VeldaNia_lang lang='English'><Bereich Bezeichnung='DB'><Text ID='Gruss' Wert='Hello $Name, welcome'/></Bereich></VeldaNia_lang>"));
		}

		[Fact]
		public void ArchiveGivesTextWithVariableReplacedAndFallsBackToTheDefaultLanguage()
		{
			Languages ml = openSample();
			Assert.Equal(new[] { "Deutsch", "English" }, ml.Sprachen);
			Dictionary<string, string> vars = new Dictionary<string, string> { { "$Name", "Anna" } };
			Assert.Equal("Hallo Anna, willkommen", ml.getRessource(true).getText("Gruss", vars, "DB"));

			string alt = null, neu = null;
			ml.addLangChangeListener((src, o, n) => { alt = o; neu = n; });
			ml.Sprache = "English";
			Assert.Equal("Deutsch", alt);
			Assert.Equal("English", neu);
			if_LangRes res = ml.getRessource(true);
			Assert.Equal("Hello Anna, welcome", res.getText("Gruss", vars, "DB"));
			Assert.Equal("nur deutsch", res.getText("Nur", "DB"));
		}

		[Fact]
		public void ArchiveThatBreaksTheSchemaIsRefused()
		{
			string pfad = makeArchive("ML.IDX", "<ML_Index><Sprache Bezeichnung='Deutsch'/></ML_Index>");
			Assert.ThrowsAny<System.Xml.Schema.XmlSchemaException>(() => new ArchivLanguages(pfad));
		}
	}
}

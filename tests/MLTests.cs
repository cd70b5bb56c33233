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
			return makeArchive(File.Create(Path.GetTempFileName()), nameAndXml);
		}

		/// <summary>A file the zip writer cannot seek in, so it writes each entry's size after its data.</summary>
		class OhneSeek : FileStream
		{
			public OhneSeek() : base(Path.GetTempFileName(), FileMode.Create) { }
			public override bool CanSeek { get { return false; } }
		}

		static string makeArchive(FileStream datei, string[] nameAndXml)
		{
			string pfad = datei.Name;
			using (ZipOutputStream zip = new ZipOutputStream(datei))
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
		public void ArchiveWrittenAsAStreamIsRead()
		{
			Languages ml = new ArchivLanguages(makeArchive(new OhneSeek(), new[] {
				"ML.IDX", "<ML_Index DefaultSprache='Deutsch'><Sprache Bezeichnung='Deutsch' Dateiname='de.xml'/></ML_Index>",
				"de.xml", "<VeldaNia_lang lang='Deutsch'><Bereich Bezeichnung='DB'><Text ID='Nur' Wert='nur deutsch'/></Bereich></VeldaNia_lang>" }));
			Assert.Equal("nur deutsch", ml.getRessource(true).getText("Nur", "DB"));
		}

		[Fact]
		public void CommentBetweenSectionsAndEscapedMarkersKeepEveryText()
		{
			Languages ml = new ArchivLanguages(makeArchive(
				"ML.IDX", "<ML_Index DefaultSprache='Deutsch'><Sprache Bezeichnung='Deutsch' Dateiname='de.xml'/></ML_Index>",
				"de.xml", "<VeldaNia_lang lang='Deutsch'><Bereich Bezeichnung='A'><Text ID='Preis' Wert='\\$\\$ und \\\\ \\\\'/></Bereich><!-- B --><Bereich Bezeichnung='B'><Text ID='Nach' Wert='danach'/></Bereich></VeldaNia_lang>"));
			if_LangRes res = ml.getRessource(true);
			Assert.Equal("$$ und \\ \\", res.getText("Preis", "A"));
			Assert.Equal("danach", res.getText("Nach", "B"));
		}

		[Fact]
		public void ArchiveThatBreaksTheSchemaIsRefused()
		{
			string pfad = makeArchive("ML.IDX", "<ML_Index><Sprache Bezeichnung='Deutsch'/></ML_Index>");
			Assert.ThrowsAny<System.Xml.Schema.XmlSchemaException>(() => new ArchivLanguages(pfad));
		}
	}
}

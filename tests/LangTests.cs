using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VeldaNia.ML;
using VeldaNia.Peanuts;
using VeldaNia.Peanuts.View;
using Xunit;

namespace VeldaNia.Tests
{
	/// <summary>The language archive the build puts next to the program and the tests.</summary>
	internal static class Spracharchiv
	{
		internal static readonly string Pfad = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Peanuts.mlr");

		/// <summary>Opens it as the process's one ML resource (once) and sets German, as a first start does.</summary>
		internal static void oeffnen()
		{
			lock (typeof(Spracharchiv))
				if (Languages.MLLanguages == null) Languages.createLanguages(Pfad);
			Program.Sprache = "Deutsch";
		}
	}

	public class LangTests
	{
		/// <summary>Reads the archive without the process-wide slot; gives one language's texts alone.</summary>
		class Archiv : Languages
		{
			internal Archiv() : base(Spracharchiv.Pfad) { }

			internal if_LangRes nur(string Sprache)
			{
				return new PreloadLangRes(null, loadSprache(Sprache));
			}
		}

		[Fact]
		public void ArchiveGivesTheTextInBothLanguages()
		{
			Spracharchiv.oeffnen();
			try
			{
				Assert.Equal(new[] { "Deutsch", "English" }, Languages.MLLanguages.Sprachen);
				Assert.Equal("&Beenden", Program.LangRes.getText("miPeanutsBeenden", "mdiPeanuts"));
				Program.Sprache = "English";
				Assert.Equal("E&xit", Program.LangRes.getText("miPeanutsBeenden", "mdiPeanuts"));
			}
			finally
			{
				Program.Sprache = "Deutsch";
			}
		}

		[Fact]
		public void LanguageChosenInOptionsRelabelsARegisteredControlAndLangRes()
		{
			Spracharchiv.oeffnen();
			using (Form f = new Form())
			using (frmOptionen opt = new frmOptionen())
			{
				ctrlSuche suche = new ctrlSuche(null);
				f.Controls.Add(suche); // on a form it registers its language listener
				Control lbl = suche.Controls.Find("lblSuchbereich", true)[0];
				Assert.Equal("Suchen in", lbl.Text);
				try
				{
					opt.cboSprache.SelectedItem = "English";
					Assert.Equal("English", Program.LangRes.Sprache);
					Assert.Equal("Search in", lbl.Text);
					Assert.Equal("Language", opt.Controls["lblSprache"].Text);
				}
				finally
				{
					Program.Sprache = "Deutsch";
					f.Controls.Remove(suche);
				}
			}
		}

		[Fact]
		public void EveryIdTheCodeAsksForIsInBothLanguages()
		{
			string src = Path.Combine(wurzel(), "004_VeldaNiaPeanuts", "src");
			Archiv archiv = new Archiv();
			Dictionary<string, if_LangRes> Texte = new Dictionary<string, if_LangRes>();
			foreach (string Sprache in archiv.Sprachen)
			{
				Texte[Sprache] = archiv.nur(Sprache);
				Assert.Equal(Sprache, Texte[Sprache].Sprache);
			}
			// getText("ID" | this.ctrl.Name, [Variablen,] "Bereich" | this.Name | mysClassName)
			Regex aufruf = new Regex(@"getText\((?:""([^""]+)""|this\.(\w+)\.Name),\s*(?:\w+,\s*)?(?:""([^""]+)""|(this\.Name|mysClassName))\)");
			List<string> fehlt = new List<string>();
			int Aufrufe = 0;
			foreach (string datei in Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories))
			{
				foreach (Match m in aufruf.Matches(File.ReadAllText(datei)))
				{
					string ID = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
					string Bereich = m.Groups[3].Success ? m.Groups[3].Value : nameIn(datei, m.Groups[4].Value);
					foreach (KeyValuePair<string, if_LangRes> t in Texte)
						if (!t.Value.getIDs(Bereich).Contains(ID))
							fehlt.Add(t.Key + ": " + Bereich + "/" + ID);
					Aufrufe++;
				}
			}
			Assert.True(Aufrufe > 50, Aufrufe + " getText calls found");
			Assert.Empty(fehlt);
		}

		/// <summary>the value given to this.Name or mysClassName in the class's files (X.cs, X.Designer.cs)</summary>
		static string nameIn(string datei, string Feld)
		{
			string klasse = Path.GetFileName(datei).Split('.')[0];
			Regex zuweisung = new Regex(Regex.Escape(Feld) + @"\s*=\s*""(\w+)""");
			foreach (string teil in Directory.GetFiles(Path.GetDirectoryName(datei), klasse + ".*"))
			{
				Match m = zuweisung.Match(File.ReadAllText(teil));
				if (m.Success) return m.Groups[1].Value;
			}
			throw new InvalidOperationException(Feld + " not found for " + datei);
		}

		static string wurzel()
		{
			DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (!Directory.Exists(Path.Combine(d.FullName, "004_VeldaNiaPeanuts")))
				d = d.Parent;
			return d.FullName;
		}
	}
}

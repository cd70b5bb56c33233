using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VeldaNia.Peanuts;
using VeldaNia.Peanuts.Toolbox;
using VeldaNia.Peanuts.View;
using Xunit;
using static VeldaNia.Tests.Programmstart;

namespace VeldaNia.Tests
{
	/// <summary>
	/// The jobs on persons, keywords and the search, as a user starts them in the main window
	/// (menus, toolbar, the toolbox's tabs and the results list), on a new database.
	/// </summary>
	public class JobsPersonenTests
	{
		const BindingFlags Intern = BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>Starts as Main does, on a new database, and opens the main window.</summary>
		static mdiPeanuts hauptfenster()
		{
			Programmstart.starten();
			return Programmstart.Hauptfenster();
		}

		static void aufrufen(object o, string methode, params object[] args)
		{
			o.GetType().GetMethod(methode, Intern).Invoke(o, args);
		}

		static void klick(mdiPeanuts haupt, string item)
		{
			feld<ToolStripItem>(haupt, item).PerformClick();
			Application.DoEvents();
		}

		/// <summary>fills a dialog's text boxes by name, then presses its OK button</summary>
		static void beantworten<T>(string[] felder, Action<T> auswahl = null) where T : Form
		{
			Programmstart.beantworten<T>(d =>
			{
				for (int i = 0; i < felder.Length; i += 2)
					feld<TextBox>(d, felder[i]).Text = felder[i + 1];
				if (auswahl != null) auswahl(d);
				feld<Button>(d, "btnOK").PerformClick();
			}, DialogResult.OK);
		}

		static void jaAntworten()
		{
			Programmstart.beantworten<Form>(d => { }, DialogResult.Yes, "MessageBoxForm");
		}

		static string[] texte(frmErgebnisse ergebnisse)
		{
			return ergebnisse.Items.Cast<ErgebnissItem>().Select(e => e.Text).ToArray();
		}

		static string[] texte(ToolBoxTab tab)
		{
			return Enumerable.Range(0, tab.ItemCount).Select(i => tab[i].Caption).ToArray();
		}

		static string ort(int PersonenID)
		{
			var r = Program.Datenbank.getReaderPerson(PersonenID);
			string s = r.Read() ? r.GetString(6) : null;
			r.Close();
			return s;
		}

		static string schlagwort(int ID)
		{
			var r = Program.Datenbank.getReaderSchlagwort(ID);
			string s = r.Read() ? r.GetString(1) + "|" + r.GetString(2) + "|" + r.GetInt32(3) : null;
			r.Close();
			return s;
		}

		static int person(string vorname, string name, string ort, byte bewertung, Dictionary<int, byte> schlagworte = null)
		{
			return Program.Datenbank.insertPerson(0, vorname, name, "", "", ort, "", "", "", "", bewertung, schlagworte ?? new Dictionary<int, byte>());
		}

		[Fact]
		public void PersonsAreAddedEditedAndDeletedFromMenuToolbarToolboxResultsAndPersonView()
		{
			mdiPeanuts haupt = hauptfenster();
			try
			{
				frmToolbar tool = feld<frmToolbar>(haupt, "frmTool");
				ToolBox toolbox = feld<ToolBox>(tool, "toolbox");
				ToolBoxTab personen = toolbox[2];
				frmErgebnisse ergebnisse = tool.Ergebnisse;

				// Person › Neu from the menu and the toolbar: the tab lists them sorted, phone in the tooltip
				beantworten<frmPerson>(new[] { "txtVorname", "Zoe", "txtName", "Zander", "txtTelefon", "0221 7" });
				klick(haupt, "miPersonNeu");
				beantworten<frmPerson>(new[] { "txtVorname", "Anna", "txtName", "Abel" });
				klick(haupt, "tsbPersonNeu");
				Assert.Equal(new[] { "Abel, Anna  (0 / 0)", "Zander, Zoe  (0 / 0)" }, texte(personen));
				Assert.Contains("0221 7", personen[1].ToolTip);
				int zander = personen[1].dbID;

				// selected in the tab, the person is in the results and the person view
				personen.SelectedItemIndex = 1;
				frmPersonGefallen ansicht = Programmstart.DockPanel(haupt).Contents.OfType<frmPersonGefallen>().Single();
				Assert.Equal("Zander, Zoe", ergebnisse.SelectedItem.Text);
				Assert.Equal("Zander", feld<TextBox>(ansicht, "txtName").Text);

				// Person › Bearbeiten
				beantworten<frmPerson>(new[] { "txtOrt", "Bonn" });
				klick(haupt, "miPersonBearbeiten");
				Assert.Equal("Bonn", ort(zander));
				Assert.Equal("Bonn", feld<TextBox>(ansicht, "txtOrt").Text);

				// a double-click on the person in the tab
				Rectangle zeile = personen.ItemArea;
				beantworten<frmPerson>(new[] { "txtName", "Zuber", "txtOrt", "Aachen" });
				aufrufen(tool, "toolbox_MouseDoubleClick", toolbox, new MouseEventArgs(MouseButtons.Left, 2, 5, zeile.Top + toolbox.ItemHeight + toolbox.ItemSpacing + 2, 0));
				Assert.Equal("Aachen", ort(zander));
				Assert.Equal("Zuber, Zoe  (0 / 0)", personen[1].Caption);
				Assert.Equal("Zuber, Zoe", ergebnisse.SelectedItem.Text);

				// a double-click on the person in the results: its row shows the new values
				ListBox liste = feld<ListBox>(ergebnisse, "lstErgebnisse");
				Cursor.Position = liste.PointToScreen(new Point(5, liste.GetItemRectangle(0).Top + 3));
				beantworten<frmPerson>(new[] { "txtName", "Zeller", "txtOrt", "Essen" });
				aufrufen(ergebnisse, "lstErgebnisse_DoubleClick", liste, EventArgs.Empty);
				Assert.Equal("Essen", ort(zander));
				Assert.Equal("Zeller, Zoe", ergebnisse.SelectedItem.Text);

				// edited in the person view, saved when another person is selected
				feld<TextBox>(ansicht, "txtOrt").Text = "Köln";
				personen.SelectedItemIndex = 0;
				Assert.Equal("Köln", ort(zander));
				Assert.Equal("Abel", feld<TextBox>(ansicht, "txtName").Text);

				// Person › Löschen of a person found in the search: it leaves the tab and the results
				toolbox.SelectedTabIndex = 0;
				feld<TextBox>(toolbox[0].Control, "txtSuche").Text = "e";
				ergebnisse.SelectedItem = ergebnisse.Items.Cast<ErgebnissItem>().Single(i => i.PersonenID == zander);
				jaAntworten();
				klick(haupt, "miPersonLoeschen");
				Assert.Equal(new[] { "Abel, Anna  (0 / 0)" }, texte(personen));
				Assert.Equal(new[] { "Abel, Anna" }, texte(ergebnisse));
				Assert.Null(ort(zander));
			}
			finally
			{
				haupt.Close();
			}
		}

		[Fact]
		public void KeywordsAreAddedEditedRenamedAndDeletedWithTheirChildrenAndListTheirPersons()
		{
			mdiPeanuts haupt = hauptfenster();
			try
			{
				frmToolbar tool = feld<frmToolbar>(haupt, "frmTool");
				ToolBox toolbox = feld<ToolBox>(tool, "toolbox");
				TreeView baum = (TreeView)toolbox[1].Control;
				toolbox.SelectedTabIndex = 1;

				// Schlagworte › Neu: a keyword at the top; the tree's context menu › Neu on it: one below it
				beantworten<frmSchlagwort>(new[] { "txtSchlagwort", "Handwerk" });
				klick(haupt, "miSchlagworteNeu");
				TreeNode handwerk = baum.Nodes["Handwerk"];
				baum.Tag = new TreeViewHitTestInfo(handwerk, TreeViewHitTestLocations.Label);
				beantworten<frmSchlagwort>(new[] { "txtSchlagwort", "Maurer" });
				aufrufen(tool, "cmiSchlagworteNeu_Click", null, EventArgs.Empty);
				TreeNode maurer = handwerk.Nodes["Maurer"];
				Assert.Equal("Maurer||" + handwerk.Tag, schlagwort((int)maurer.Tag));

				// a name that is taken is refused with a warning; cancelled, the dialog is disposed and lets go of the box
				frmSchlagwort doppelt = null;
				Form warnung = null;
				Programmstart.beantworten<Form>(d => warnung = d, DialogResult.OK, "MessageBoxForm");
				Programmstart.beantworten<frmSchlagwort>(d =>
				{
					doppelt = d;
					feld<TextBox>(d, "txtSchlagwort").Text = "Handwerk";
					feld<Button>(d, "btnOK").PerformClick();
				}, DialogResult.Cancel);
				klick(haupt, "miSchlagworteNeu");
				Assert.True(doppelt.IsDisposed);
				Assert.Null(warnung.Owner);
				Assert.Single(baum.Nodes);

				// selecting a keyword lists the persons rated for it, with that rating
				person("Zoe", "Zander", "", 5, new Dictionary<int, byte> { { (int)maurer.Tag, 30 } });
				person("Anna", "Abel", "", 5);
				baum.SelectedNode = maurer;
				Assert.Equal(new[] { "Zander, Zoe" }, texte(tool.Ergebnisse));
				Assert.Equal(30, ((ErgebnissItem)tool.Ergebnisse.Items[0]).Kompetenz);

				// context menu › Umbenennen: the label edited in place is saved
				baum.Tag = new TreeViewHitTestInfo(maurer, TreeViewHitTestLocations.Label);
				aufrufen(tool, "cmiSchlagworteUmbenennen_Click", null, EventArgs.Empty);
				Assert.True(baum.LabelEdit);
				typeof(TreeView).GetMethod("OnAfterLabelEdit", Intern).Invoke(baum, new object[] { new NodeLabelEditEventArgs(maurer, "Zimmerer") });
				Assert.Equal("Zimmerer||" + handwerk.Tag, schlagwort((int)maurer.Tag));

				// Schlagworte › Bearbeiten: chosen in the selection dialog, the description changes, the parent stays
				beantworten<frmSelectSchlagwort>(new string[0], d => feld<TreeView>(d, "trvSchlagworte").SelectedNode = feld<TreeView>(d, "trvSchlagworte").Nodes.Find("Zimmerer", true)[0]);
				beantworten<frmSchlagwort>(new[] { "txtBeschreibung", "Holz" });
				aufrufen(haupt, "miSchlagworte_DropDownOpening", null, EventArgs.Empty);
				klick(haupt, "miSchlagworteBearbeiten");
				Assert.Equal("Zimmerer|Holz|" + handwerk.Tag, schlagwort((int)maurer.Tag));

				// Schlagworte › Löschen on the top keyword, confirmed: it goes with its child and the links
				beantworten<frmSelectSchlagwort>(new string[0], d => feld<TreeView>(d, "trvSchlagworte").SelectedNode = feld<TreeView>(d, "trvSchlagworte").Nodes[0]);
				jaAntworten();
				klick(haupt, "miSchlagworteLoeschen");
				Assert.Null(schlagwort((int)handwerk.Tag));
				Assert.Null(schlagwort((int)maurer.Tag));
				Assert.Empty(baum.Nodes);
			}
			finally
			{
				haupt.Close();
			}
		}

		[Fact]
		public void TypingInTheSearchTabListsTheMatchingPersonsAndTheSlidersReSortThem()
		{
			mdiPeanuts haupt = hauptfenster();
			try
			{
				frmToolbar tool = feld<frmToolbar>(haupt, "frmTool");
				ctrlSuche suche = (ctrlSuche)feld<ToolBox>(tool, "toolbox")[0].Control;
				TextBox txtSuche = feld<TextBox>(suche, "txtSuche");
				frmErgebnisse ergebnisse = tool.Ergebnisse;
				int garten = Program.Datenbank.insertSchlagwort("Garten", "", 0);
				person("Anna", "Abel", "Bonn", 5, new Dictionary<int, byte> { { garten, 30 } });
				person("Zoe", "Zander", "Aachen", 25);
				person("Bert", "Berg", "Bonn", 10);

				// all fields and no weights, whatever the last layout kept
				suche.Suchbereich = 127;
				foreach (string regler in new[] { "trackKompetenz", "trackVerlaesslichkeit", "trackGefallendefizit" })
					feld<TrackBar>(ergebnisse, regler).Value = 0;

				// * and ? stand for any text and one character; case does not count
				txtSuche.Text = "z?nd*";
				Assert.Equal(new[] { "Zander, Zoe" }, texte(ergebnisse));
				txtSuche.Text = "BONN";
				Assert.Equal(new[] { "Abel, Anna", "Berg, Bert" }, texte(ergebnisse));

				// a field unchecked in the tree is no longer searched
				Peanuts.TreeviewExt.TreeviewExt felder = feld<Peanuts.TreeviewExt.TreeviewExt>(suche, "tveSuchbereich");
				felder.SetChecked(felder.Nodes.Find("tnOrt", true)[0], Peanuts.TreeviewExt.TreeviewExt.CheckState.Unchecked);
				Assert.Empty(ergebnisse.Items);

				// the weighting sliders re-sort the results: by Kompetenz, then by Verlässlichkeit
				txtSuche.Text = "e";
				feld<TrackBar>(ergebnisse, "trackKompetenz").Value = 100;
				Assert.Equal(new[] { "Abel, Anna", "Berg, Bert", "Zander, Zoe" }, texte(ergebnisse));
				feld<TrackBar>(ergebnisse, "trackKompetenz").Value = 0;
				feld<TrackBar>(ergebnisse, "trackVerlaesslichkeit").Value = 100;
				Assert.Equal(new[] { "Zander, Zoe", "Berg, Bert", "Abel, Anna" }, texte(ergebnisse));
			}
			finally
			{
				haupt.Close();
			}
		}

		[Fact]
		public void ASearchTypedWhileTheLastOneIsStillReadingReplacesItsResult()
		{
			using (new Testdatenbank())
			{
				Spracharchiv.oeffnen();
				person("Anna", "Abel", "", 5);
				person("Bert", "Berg", "", 5);
				person("Zoe", "Zander", "", 5);
				using (frmToolbar tool = new frmToolbar())
				using (frmErgebnisse ergebnisse = new frmErgebnisse())
				{
					ergebnisse.PEvents = new PeanutsEvents();
					tool.Ergebnisse = ergebnisse;
					ctrlSuche suche = (ctrlSuche)feld<ToolBox>(tool, "toolbox")[0].Control;
					suche.Suchbereich = 127;
					TextBox txtSuche = feld<TextBox>(suche, "txtSuche");
					// the next key, posted to the box's window, comes while the rows of the first search are read
					GC.KeepAlive(txtSuche.Handle);
					txtSuche.BeginInvoke(new Action(() => txtSuche.Text = "zan"));
					txtSuche.Text = "e";
					Assert.Equal(new[] { "Zander, Zoe" }, texte(ergebnisse));
				}
			}
		}

		[Fact]
		public void TheSearchFieldMaskIsKeptInTheLayoutAndOnlyItsFieldsAreSearched()
		{
			using (new Testdatenbank())
			{
				Spracharchiv.oeffnen();
				person("Anna", "Abel", "Bonn", 5);
				using (frmToolbar alt = new frmToolbar())
				using (frmToolbar neu = new frmToolbar())
				using (frmErgebnisse ergebnisse = new frmErgebnisse())
				{
					// 32 Name | 8 Ort, after the view's size in the persist string, read back as the layout is
					((ctrlSuche)feld<ToolBox>(alt, "toolbox")[0].Control).Suchbereich = 40;
					string persist = (string)typeof(frmToolbar).GetMethod("GetPersistString", Intern).Invoke(alt, null);
					neu.deserialize(new PeanutsEvents(), persist.Split(new[] { '|' }, 3)[2]);
					ctrlSuche suche = (ctrlSuche)feld<ToolBox>(neu, "toolbox")[0].Control;
					Assert.Equal(40, suche.Suchbereich);

					ergebnisse.PEvents = new PeanutsEvents();
					neu.Ergebnisse = ergebnisse;
					TextBox txtSuche = feld<TextBox>(suche, "txtSuche");
					txtSuche.Text = "abel";
					Assert.Equal(new[] { "Abel, Anna" }, texte(ergebnisse));
					txtSuche.Text = "anna";
					Assert.Empty(ergebnisse.Items);
					txtSuche.Text = "bonn";
					Assert.Equal(new[] { "Abel, Anna" }, texte(ergebnisse));
				}
			}
		}

		[Fact]
		public void ResultsSortByTheWeightedSumOfTheirColumnsWithTheDeficitWeightASeventhAndThenByName()
		{
			using (new Testdatenbank())
			{
				Spracharchiv.oeffnen();
				int garten = Program.Datenbank.insertSchlagwort("Garten", "", 0);
				int[] ids =
				{
					person("Anna", "Abel", "", 5, new Dictionary<int, byte> { { garten, 30 } }), // Kompetenz 30, Verlässlichkeit 5
					person("Bert", "Berg", "", 25),
					person("Bea", "Bach", "", 25),
					person("Carl", "Cron", "", 1), // Defizit 70: a favour done for him, worth 70
				};
				string heute = DateTime.Today.ToShortDateString();
				Program.Datenbank.insertGefallen(ids[3], heute, "Umzug", "", 0, 70, 0, 0, 0, heute, true, new LinkedList<int>(), new LinkedList<GefallenItem>());
				using (frmErgebnisse ergebnisse = new frmErgebnisse())
				{
					foreach (int id in ids)
						ergebnisse.Items.Add(new ErgebnissItem(ergebnisse, id));
					feld<TrackBar>(ergebnisse, "trackKompetenz").Value = 10;
					feld<TrackBar>(ergebnisse, "trackVerlaesslichkeit").Value = 10;
					Assert.Equal(new[] { "Abel, Anna", "Bach, Bea", "Berg, Bert", "Cron, Carl" }, texte(ergebnisse));
					feld<TrackBar>(ergebnisse, "trackGefallendefizit").Value = 7;
					Assert.Equal(new[] { "Abel, Anna", "Bach, Bea", "Berg, Bert", "Cron, Carl" }, texte(ergebnisse));
					feld<TrackBar>(ergebnisse, "trackGefallendefizit").Value = 35;
					Assert.Equal(new[] { "Cron, Carl", "Abel, Anna", "Bach, Bea", "Berg, Bert" }, texte(ergebnisse));
				}
			}
		}
	}
}

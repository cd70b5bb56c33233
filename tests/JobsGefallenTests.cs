/*
 * Drives the program's main window through its menus, toolbar buttons and dialogs to check
 * favours, due reminders, the docked views' layout and the expired-trial notices against the
 * database. Each test starts the program with Programmstart.starten, seeds rows through
 * Program.Datenbank and opens the main window. It closes that window in a finally block, even when
 * an assertion fails. A dialog is answered by registering a callback with
 * Programmstart.beantworten before the click that opens it, and private controls are reached by
 * field name through feld. Stored favour values are read back by column index with spalte.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VeldaNia.Peanuts;
using VeldaNia.Peanuts.Toolbox;
using VeldaNia.Peanuts.TreeviewExt;
using VeldaNia.Peanuts.View;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using static VeldaNia.Tests.Programmstart;

namespace VeldaNia.Tests
{
	/// <summary>
	/// The favour, reminder, view and licence jobs, done from the main window's menus as a user does them.
	/// </summary>
	public class JobsGefallenTests
	{
		/// <summary>
		/// Used to call private event handlers directly where the test makes no real focus change
		/// or link click.
		/// </summary>
		const BindingFlags Privat = BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// Fetches a private menu item or toolbar button by its field name and clicks it;
		/// PerformClick raises Click at once, so any dialog answer must be registered before the
		/// call.
		/// </summary>
		static void klick(object o, string name)
		{
			feld<ToolStripItem>(o, name).PerformClick();
		}

		/// <summary>
		/// Single throws if the dock panel holds none or more than one content of type T.
		/// </summary>
		static T view<T>(mdiPeanuts haupt) where T : DockContent
		{
			return Programmstart.DockPanel(haupt).Contents.OfType<T>().Single();
		}

		/// <summary>
		/// Inserts a person with blank text fields and no keyword ratings and returns the new ID.
		/// </summary>
		static int person(string vorname, string name)
		{
			return Program.Datenbank.insertPerson(1, vorname, name, "", "", "", "", "", "", "", 15, new Dictionary<int, byte>());
		}

		/// <summary>
		/// Every favour made here is worth 30; wiedervorlage is stored as given and the reminder
		/// date is today plus tage, so tage 0 makes a reminder due today.
		/// </summary>
		static int gefallen(int person, DateTime datum, string titel, int richtung, int kompetenz, int verlaesslichkeit, int wiedervorlage = 0, int tage = 0)
		{
			return Program.Datenbank.insertGefallen(person, datum.ToShortDateString(), titel, "", richtung, 30, kompetenz, verlaesslichkeit,
				wiedervorlage, DateTime.Today.AddDays(tage).ToShortDateString(), true, new LinkedList<int>(), new LinkedList<GefallenItem>());
		}

		/// <summary>Clicks the person in the Personen tab.</summary>
		static void waehlen(mdiPeanuts haupt, int PersonenID)
		{
			ToolBox toolbox = feld<ToolBox>(view<frmToolbar>(haupt), "toolbox");
			// Tab 2 of the toolbox holds the persons; the tab is selected before its item.
			toolbox.SelectedTabIndex = 2;
			// Scans every item and selects the one whose dbID matches; if none matches, the
			// selection stays as it was.
			for (int i = 0; i < toolbox[2].ItemCount; i++)
				if (toolbox[2][i].dbID == PersonenID) toolbox[2].SelectedItemIndex = i;
		}

		/// <summary>Columns of a favour: 2 Titel, 4 Richtung, 5 Wert, 6 Restwert, 7 Kompetenz, 8 Verlaesslichkeit, 9 Wiedervorlage, 10 date.</summary>
		static object spalte(int GefallenID, int Spalte)
		{
			var r = Program.Datenbank.getReaderGefallenFromID(GefallenID);
			// Asserting the row exists makes a missing ID fail here rather than as a reader error.
			Assert.True(r.Read());
			object wert = r.GetValue(Spalte);
			r.Close();
			// Integer columns come back as long; converting them to int lets them equal the int
			// literals in the tests' object arrays, where a boxed long and a boxed int would
			// differ.
			return wert is long ? Convert.ToInt32(wert) : wert;
		}

		static string liste(frmPersonGefallen pg)
		{
			// Joins the titles in list order, so one string checks both the contents and the sort
			// order.
			return string.Join(",", feld<ListBox>(pg, "lstGefallen").Items.Cast<GefallenItem>().Select(g => g.Text));
		}

		[Fact]
		public void FavourIsAddedAndEditedFromTheMenusAndTheViewsShowIt()
		{
			Programmstart.starten();
			int garten = Program.Datenbank.insertSchlagwort("Garten", "", 0);
			int anna = person("Anna", "Berg");
			int umzug = gefallen(anna, DateTime.Today.AddDays(-9), "Umzug", 0, 10, 10);
			mdiPeanuts haupt = Programmstart.Hauptfenster();
			try
			{
				waehlen(haupt, anna);
				Programmstart.beantworten<frmGefallen>(g =>
				{
					// Direction 1 is the opposite of Umzug's 0; node 0 is Garten, the only
					// keyword, and item 0 of the used favours is Umzug, the only other favour.
					feld<PelmeLia.VeldaNiaOptionGroup>(g, "aogRichtung").Selected = 1;
					feld<DateTimePicker>(g, "dtDatum").Value = DateTime.Today.AddDays(-1);
					feld<TextBox>(g, "txtTitel").Text = "Essen";
					feld<NumericUpDown>(g, "numWert").Value = 20;
					feld<TrackBar>(g, "trackKompetenz").Value = 32;
					feld<TrackBar>(g, "trackVerlaesslichkeit").Value = 24;
					TreeviewExt trv = feld<TreeviewExt>(g, "trvSchlagworte");
					trv.SetChecked(trv.Nodes[0], TreeviewExt.CheckState.Checked);
					feld<CheckedListBox>(g, "lstGenutzteGefallen").SetItemChecked(0, true);
					feld<RadioButton>(g, "rbMonat").Checked = true;
				}, DialogResult.OK);
				// Gefallen › Neu opens the dialog for the person chosen by waehlen, and its OK
				// saves the favour.
				klick(haupt, "miGefallenNeu");
				int essen = Program.Datenbank.getLatestGefallenIDFromPerson(anna);
				// rbMonat stores 3 in column 9 and a date 30 days ahead in column 10.
				Assert.Equal(new object[] { "Essen", 1, 20, 32, 24, 3, DateTime.Today.AddDays(30) },
					new[] { 2, 4, 5, 7, 8, 9, 10 }.Select(i => spalte(essen, i)));
				// Essen uses Umzug, so Umzug's remaining value drops from 30 by Essen's 20 to 10.
				Assert.Equal(10, spalte(umzug, 6));
				var r = Program.Datenbank.getReaderSelectedGefallenSchlagworteIDs(essen);
				// Only the first keyword row is read; Garten is the only one checked.
				Assert.True(r.Read() && r.GetInt32(0) == garten);
				r.Close();

				// the person view lists it and charts the person's values: Kompetenz, received and given favours
				frmPersonGefallen pg = view<frmPersonGefallen>(haupt);
				// Newest first: Essen is dated yesterday, Umzug nine days ago.
				Assert.Equal("Essen,Umzug", liste(pg));
				// Index 1 of the bar series holds the Kompetenz of 32 set in the dialog; the pie
				// counts one favour in each direction.
				Assert.Equal(32, feld<Steema.TeeChart.Styles.Bar>(pg, "_TCBar").YValues[1]);
				Assert.Equal(new[] { 1d, 1d }, Enumerable.Range(0, 2).Select(i => feld<Steema.TeeChart.Styles.Pie>(pg, "_TCPieAnzahlGefallen").PieValues[i]));

				// Gefallen › Bearbeiten edits the selected favour, the view's context menu the one under the mouse
				Programmstart.beantworten<frmGefallen>(g => feld<TextBox>(g, "txtTitel").Text = "Abendessen", DialogResult.OK);
				klick(haupt, "miGefallenBearbeiten");
				// The context menu's Tag holds the list index it was opened on; 1 is Umzug, whose
				// value 30 the dialog shows, hence the title "Umzug 30".
				feld<ContextMenuStrip>(pg, "cmsGefallen").Tag = 1;
				Programmstart.beantworten<frmGefallen>(g => feld<TextBox>(g, "txtTitel").Text = "Umzug " + feld<NumericUpDown>(g, "numWert").Value, DialogResult.OK);
				klick(pg, "miBearbeiten");
				Programmstart.beantworten<frmGefallen>(g => feld<TextBox>(g, "txtTitel").Text = "Kino", DialogResult.OK);
				klick(pg, "miNeu");
				Assert.Equal("Kino,Abendessen,Umzug 30", liste(pg));

				// Ansicht › Gefallen docks the view of the favour selected in the person view
				klick(haupt, "miAnsichtGefallen");
				// Selecting Abendessen in the person view loads it into the docked favour view.
				feld<ListBox>(pg, "lstGefallen").SelectedIndex = 1;
				Assert.Equal("Abendessen", feld<TextBox>(view<frmGefallen>(haupt), "txtTitel").Text);
				Assert.True(view<frmGefallen>(haupt).Visible);
			}
			finally
			{
				haupt.Close();
			}
		}

		[Fact]
		public void DueRemindersAreCardsThatSaveTheirChangesAndCloseWithOk()
		{
			Programmstart.starten();
			int anna = person("Anna", "Berg");
			// Umzug's reminder is due today and Essen's is due tomorrow, so only one card appears
			// and the title counts 1.
			int umzug = gefallen(anna, DateTime.Today, "Umzug", 0, 10, 10, 5, 0);
			gefallen(anna, DateTime.Today, "Essen", 1, 10, 10, 1, 1);
			mdiPeanuts haupt = Programmstart.Hauptfenster();
			try
			{
				frmWiedervorlage wv = frmWiedervorlage.Wiedervorlage;
				ctrlWiedervorlage karte = wv.panScroll.Controls.OfType<ctrlWiedervorlage>().Single();
				Assert.Equal("Wiedervorlagen (1)", wv.Text);

				// Ansicht › Standardansicht floats the reminders, the toolbar button hides and shows them
				klick(haupt, "miAnsichtDefault");
				Assert.True(wv.Visible && feld<ToolStripMenuItem>(haupt, "miAnsichtWiedervorlagen").Checked);
				// The button toggles: the first click hides the window and unchecks the menu item,
				// the second shows the window again.
				klick(haupt, "tsbAnsichtWiedervorlagen");
				Assert.False(wv.Visible || feld<ToolStripMenuItem>(haupt, "miAnsichtWiedervorlagen").Checked);
				klick(haupt, "tsbAnsichtWiedervorlagen");
				Assert.True(wv.Visible);

				// Each change on the card is written at once; the reads that follow find it in the
				// database without any save step.
				feld<RadioButton>(karte, "rbMonat").Checked = true;
				Assert.Equal(new object[] { 3, DateTime.Today.AddDays(30) }, new[] { 9, 10 }.Select(i => spalte(umzug, i)));
				feld<TrackBar>(karte, "trackKompetenz").Value = 33;
				feld<TrackBar>(karte, "trackVerlaesslichkeit").Value = 22;
				feld<TextBox>(karte, "txtBeschreibung").Text = "angerufen";
				// The description is saved when its box loses focus; the Leave handler is called
				// by reflection because no focus moves here.
				typeof(ctrlWiedervorlage).GetMethod("txtBeschreibung_Leave", Privat).Invoke(karte, new object[] { karte, EventArgs.Empty });
				feld<DateTimePicker>(karte, "dtTermin").Value = DateTime.Today.AddDays(4);
				// Once a date is picked, column 9 reads 5 again instead of the 3 set by rbMonat,
				// and the picked date is stored.
				Assert.Equal(new object[] { "angerufen", 33, 22, 5, DateTime.Today.AddDays(4) }, new[] { 3, 7, 8, 9, 10 }.Select(i => spalte(umzug, i)));

				// Closing the only card removes it, then the window hides and its menu item
				// unchecks.
				feld<Button>(karte, "btnClose").PerformClick();
				Assert.Empty(wv.panScroll.Controls);
				Assert.False(wv.Visible || feld<ToolStripMenuItem>(haupt, "miAnsichtWiedervorlagen").Checked);
			}
			finally
			{
				haupt.Close();
			}
		}

		[Fact]
		public void AnEmptyDescriptionOrInfoReadsAsBlankSoTheCardTheViewAndTheDialogSaveWhatTheyShow()
		{
			Programmstart.starten();
			int anna = Program.Datenbank.insertPerson(1, "Anna", "Abel", "", "", "", "", "", "", "Nachbarin", 15, new Dictionary<int, byte>());
			int bert = person("Bert", "Bach");
			int umzug = gefallen(bert, DateTime.Today, "Umzug", 0, 10, 20, 5, 0);
			// a memo emptied outside the program holds no text (NULL)
			Programmstart.sql("UPDATE Gefallen SET Beschreibung = NULL;");
			Programmstart.sql("UPDATE Personen SET Info = NULL WHERE Vorname = 'Bert';");
			mdiPeanuts haupt = Programmstart.Hauptfenster();
			try
			{
				ctrlWiedervorlage karte = frmWiedervorlage.Wiedervorlage.panScroll.Controls.OfType<ctrlWiedervorlage>().Single();
				feld<RadioButton>(karte, "rbMonat").Checked = true;
				// Kompetenz 10 and Verlaesslichkeit 20 are kept, and only column 9 changes to 3.
				Assert.Equal(new object[] { 10, 20, 3 }, new[] { 7, 8, 9 }.Select(i => spalte(umzug, i)));

				// Bert edited in the person view after Anna: her info is not saved to him
				waehlen(haupt, anna);
				waehlen(haupt, bert);
				feld<TextBox>(view<frmPersonGefallen>(haupt), "txtOrt").Text = "Bonn";
				waehlen(haupt, anna);
				var r = Program.Datenbank.getReaderPerson(bert);
				// GetString throws on a NULL column, so this also checks that Bert's info was
				// saved as an empty string, neither NULL nor Anna's text; column 6 is Ort.
				Assert.True(r.Read() && r.GetString(6) == "Bonn" && r.GetString(10) == "");
				r.Close();

				// Beschreibung is set to NULL again, so the dialog is also tested on a NULL memo.
				Programmstart.sql("UPDATE Gefallen SET Beschreibung = NULL;");
				waehlen(haupt, bert);
				// The dialog is confirmed unchanged, and the ratings must come back as they were.
				Programmstart.beantworten<frmGefallen>(g => { }, DialogResult.OK);
				klick(haupt, "miGefallenBearbeiten");
				Assert.Equal(new object[] { 10, 20 }, new[] { 7, 8 }.Select(i => spalte(umzug, i)));
			}
			finally
			{
				haupt.Close();
			}
		}

		[Fact]
		public void RemindersComeBackAsSavedOnTheNextStart()
		{
			// starten returns the database path, so the later starts reopen the same database and
			// its saved layout.
			string pfad = Programmstart.starten();
			Programmstart.Hauptfenster().Close();

			// without a due reminder: the auto-hide tab
			Programmstart.starten(pfad);
			mdiPeanuts haupt = Programmstart.Hauptfenster();
			frmWiedervorlage wv = frmWiedervorlage.Wiedervorlage;
			try
			{
				// With no due reminder, the reminders window comes back as a left auto-hide tab
				// whose pane is not hidden.
				Assert.Equal(DockState.DockLeftAutoHide, wv.DockState);
				Assert.False(wv.Pane.IsHidden);
			}
			finally
			{
				haupt.Close();
			}
			// Added while no window is open, this favour is due today, so the next start has a
			// reminder.
			gefallen(person("Anna", "Berg"), DateTime.Today, "Umzug", 0, 10, 10, 1, 0);

			// with one: floated by Standardansicht and hidden, its card comes back inside the float window
			Programmstart.starten(pfad);
			haupt = Programmstart.Hauptfenster();
			klick(haupt, "miAnsichtDefault");
			// Standardansicht floats the window, the button then hides it, and Close saves that
			// state.
			klick(haupt, "tsbAnsichtWiedervorlagen");
			haupt.Close();
			Programmstart.starten(pfad);
			haupt = Programmstart.Hauptfenster();
			try
			{
				wv = frmWiedervorlage.Wiedervorlage;
				Assert.Equal(DockState.Float, wv.DockState);
				// Lets pending window messages run so the float window and the card have their
				// screen positions before the bounds check.
				Application.DoEvents();
				// The card's top left corner must lie inside the float window.
				Assert.True(wv.FloatPane.FloatWindow.Bounds.Contains(wv.panScroll.Controls[0].PointToScreen(Point.Empty)));
			}
			finally
			{
				haupt.Close();
			}
		}

		[Fact]
		public void ViewsToggleAndTheLayoutAndWindowPositionComeBackOnTheNextStart()
		{
			string pfad = Programmstart.starten();
			mdiPeanuts haupt = Programmstart.Hauptfenster();
			try
			{
				frmPersonGefallen pg = view<frmPersonGefallen>(haupt);
				Assert.True(pg.Visible && feld<ToolStripButton>(haupt, "tsbAnsichtPerson").Checked);
				klick(haupt, "tsbAnsichtPerson");
				// The toolbar button and the Ansicht menu item show the same state.
				Assert.False(pg.Visible || feld<ToolStripMenuItem>(haupt, "miAnsichtPerson").Checked);
				klick(haupt, "tsbAnsichtGefallen");
				Assert.True(view<frmGefallen>(haupt).Visible && feld<ToolStripMenuItem>(haupt, "miAnsichtGefallen").Checked);
				// These bounds must come back on the next start.
				haupt.Bounds = new Rectangle(40, 30, 900, 650);
			}
			finally
			{
				haupt.Close();
			}

			Programmstart.starten(pfad);
			haupt = Programmstart.Hauptfenster();
			try
			{
				Assert.Equal(new Rectangle(40, 30, 900, 650), haupt.Bounds);
				Assert.True(view<frmGefallen>(haupt).Visible && feld<ToolStripButton>(haupt, "tsbAnsichtGefallen").Checked);
				Assert.False(view<frmPersonGefallen>(haupt).Visible);

				klick(haupt, "miAnsichtDefault");
				// Standardansicht resets the window to fixed bounds and to the default views:
				// person view shown, favour view hidden, toolbar docked left.
				Assert.Equal(new Rectangle(12, 0, 1000, 744), haupt.Bounds);
				Assert.True(view<frmPersonGefallen>(haupt).Visible && feld<ToolStripMenuItem>(haupt, "miAnsichtPerson").Checked);
				Assert.False(view<frmGefallen>(haupt).Visible);
				Assert.Equal(DockState.DockLeft, view<frmToolbar>(haupt).DockState);
			}
			finally
			{
				haupt.Close();
			}
		}

		[Fact]
		public void ExpiredTrialShowsTheDemoNoticeAndHelpMenuWorksWithoutABrowser()
		{
			Programmstart.starten();
			// Moves the Personen table's recorded creation back so the trial counts as expired;
			// the person is added afterwards.
			Programmstart.sql("UPDATE OleDbTabellen SET Erstellt = datetime(Erstellt, '-73 days') WHERE Name = 'Personen';");
			int anna = person("Anna", "Berg");
			// PATH is kept so that finally can restore it.
			string pfad = Environment.GetEnvironmentVariable("PATH");
			List<string> gezeigt = new List<string>();
			// The purchase notice shows at start; this answer records it and cancels.
			Programmstart.beantworten<frmKaufen>(k => gezeigt.Add("Start"), DialogResult.Cancel);
			mdiPeanuts haupt = Programmstart.Hauptfenster();
			try
			{
				// with no xdg-open to start a browser nothing opens, and the program goes on
				Environment.SetEnvironmentVariable("PATH", Path.GetTempPath());
				waehlen(haupt, anna);
				Programmstart.beantworten<frmKaufen>(k =>
				{
					gezeigt.Add("Gefallen");
					// The link handler is called by reflection with a null sender and null args,
					// and it must not throw.
					k.GetType().GetMethod("llblVeldaNia_LinkClicked", Privat).Invoke(k, new object[] { null, null });
				}, DialogResult.Cancel);
				klick(haupt, "miGefallenNeu");
				Assert.Equal(new[] { "Start", "Gefallen" }, gezeigt);
				// Cancelling the notice adds no favour, so the person's latest favour ID reads 0.
				Assert.Equal(0, Program.Datenbank.getLatestGefallenIDFromPerson(anna));
				// Kaufen and Update also open a browser; these clicks must not throw.
				klick(haupt, "miQuestionmarkKaufen");
				klick(haupt, "miQuestionmarkUpdate");

				Programmstart.beantworten<frmRegistrieren>(r => gezeigt.Add(r.Text), DialogResult.Cancel);
				klick(haupt, "miQuestionmarkFreischalten");
				Programmstart.beantworten<frmVisitenkarte>(v => gezeigt.Add(feld<Label>(v, "lblName").Text), DialogResult.OK);
				klick(haupt, "miQuestionmarkInfo");
				// The registration dialog's title and the info card's name label are recorded
				// after the two notices.
				Assert.Equal(new[] { "Start", "Gefallen", "Freischalten", "Demoversion" }, gezeigt);
			}
			finally
			{
				// PATH is restored before Close, even when an assertion fails, so the change does
				// not reach later tests.
				Environment.SetEnvironmentVariable("PATH", pfad);
				haupt.Close();
			}
		}

		[Fact]
		public void SortButtonsOrderTheFavoursByRatingDateDirectionAndTitleAndKeepTheOrderAfterAnEdit()
		{
			Programmstart.starten();
			int anna = person("Anna", "Berg");
			// The four favours differ in date, title, direction and rating, so each sort button
			// gives its own order.
			gefallen(anna, new DateTime(2026, 1, 10), "Miete", 0, 35, 35);
			gefallen(anna, new DateTime(2026, 3, 1), "Auto", 1, 20, 20);
			int zaun = gefallen(anna, new DateTime(2026, 2, 1), "Zaun", 0, 5, 5);
			gefallen(anna, new DateTime(2026, 1, 20), "Essen", 1, 0, 0);
			mdiPeanuts haupt = Programmstart.Hauptfenster();
			try
			{
				waehlen(haupt, anna);
				frmPersonGefallen pg = view<frmPersonGefallen>(haupt);
				// The default order is by date, newest first: Auto 1 March, Zaun 1 February, Essen
				// 20 January, Miete 10 January.
				Assert.Equal("Auto,Zaun,Essen,Miete", liste(pg));
				feld<RadioButton>(pg, "rbTitel").Checked = true;
				Assert.Equal("Auto,Essen,Miete,Zaun", liste(pg));
				feld<RadioButton>(pg, "rbRichtung").Checked = true;
				// Direction 0 comes first (Zaun, Miete), then direction 1 (Auto, Essen), each
				// newest first.
				Assert.Equal("Zaun,Miete,Auto,Essen", liste(pg));
				feld<RadioButton>(pg, "rbBewertung").Checked = true;
				Assert.Equal("Miete,Auto,Essen,Zaun", liste(pg));
				feld<RadioButton>(pg, "rbDatum").Checked = true;
				Assert.Equal("Auto,Zaun,Essen,Miete", liste(pg));

				feld<RadioButton>(pg, "rbTitel").Checked = true;
				// Under the title sort, index 3 is Zaun, which is renamed to Bank.
				feld<ListBox>(pg, "lstGefallen").SelectedIndex = 3;
				Programmstart.beantworten<frmGefallen>(g => feld<TextBox>(g, "txtTitel").Text = "Bank", DialogResult.OK);
				klick(haupt, "miGefallenBearbeiten");
				Assert.Equal("Bank", spalte(zaun, 2));
				// The renamed favour moves to its new place in the title order.
				Assert.Equal("Auto,Bank,Essen,Miete", liste(pg));
			}
			finally
			{
				haupt.Close();
			}
		}

		[Fact]
		public void FavourSplitsItsValueOverTheFavoursItUsesAndAnEditGivesBackWhatItNoLongerUses()
		{
			Programmstart.starten();
			int anna = person("Anna", "Berg");
			// Both favours are worth 30.
			int umzug = gefallen(anna, new DateTime(2026, 1, 10), "Umzug", 0, 10, 10);
			int auto = gefallen(anna, new DateTime(2026, 1, 20), "Auto", 0, 10, 10);
			mdiPeanuts haupt = Programmstart.Hauptfenster();
			try
			{
				waehlen(haupt, anna);
				Programmstart.beantworten<frmGefallen>(g =>
				{
					feld<PelmeLia.VeldaNiaOptionGroup>(g, "aogRichtung").Selected = 1;
					CheckedListBox genutzt = feld<CheckedListBox>(g, "lstGenutzteGefallen");
					genutzt.SetItemChecked(0, true);
					genutzt.SetItemChecked(1, true);
					feld<NumericUpDown>(g, "numWert").Value = 20;
				}, DialogResult.OK);
				klick(haupt, "miGefallenNeu");
				int essen = Program.Datenbank.getLatestGefallenIDFromPerson(anna);
				// Essen is worth 20 and uses two favours, so 10 is taken from each: 30 - 10 = 20
				// remain on Umzug and on Auto, and Essen keeps its own 20.
				Assert.Equal(new object[] { 20, 20, 20 }, new[] { umzug, auto, essen }.Select(id => spalte(id, 6)));

				// the dialog shows what the favour uses; worth 40 and using Auto only, Umzug gets its 10 back
				List<string> angehakt = new List<string>();
				Programmstart.beantworten<frmGefallen>(g =>
				{
					CheckedListBox genutzt = feld<CheckedListBox>(g, "lstGenutzteGefallen");
					angehakt.AddRange(genutzt.CheckedItems.Cast<GefallenItem>().Select(i => i.Text));
					// FindIndex finds Umzug without assuming the list's order.
					genutzt.SetItemChecked(genutzt.Items.Cast<GefallenItem>().ToList().FindIndex(i => i.Text == "Umzug"), false);
					feld<NumericUpDown>(g, "numWert").Value = 40;
				}, DialogResult.OK);
				klick(haupt, "miGefallenBearbeiten");
				// The dialog opens with the used favours already checked, Auto before Umzug.
				Assert.Equal(new[] { "Auto", "Umzug" }, angehakt);
				// Umzug is no longer used and gets its 10 back, giving 30; Auto now carries the
				// whole 40, so 30 - 40 = -10; Essen's remainder is its new value of 40.
				Assert.Equal(new object[] { 30, -10, 40 }, new[] { umzug, auto, essen }.Select(id => spalte(id, 6)));
			}
			finally
			{
				haupt.Close();
			}
		}
	}
}

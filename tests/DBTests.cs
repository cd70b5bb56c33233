/*
 * Tests the DB class against a fresh database file per test. xUnit builds a new DBTests instance
 * for every test, so each one creates a Testdatenbank, which points the static
 * Program.DatenbankPfad, Program.Datenbank and Program.Lizenz at a new temporary path; Dispose
 * closes the connection and deletes the file. Helpers insert persons and favours with fixed filler
 * values and turn readers into sorted strings or id lists, so assertions compare plain values. All
 * tests go through the shared static Program.Datenbank, so two of them cannot run at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VeldaNia.Peanuts;
using Xunit;

namespace VeldaNia.Tests
{
	/// <summary>
	/// A database file of its own, opened as the program opens it: Program.DatenbankPfad, then
	/// Program.Datenbank, and in Program.Lizenz the trial licence (there is no key file).
	/// The OleDb types are not named here: System.Data has the same names.
	/// </summary>
	sealed class Testdatenbank : IDisposable
	{
		/// <summary>
		/// A new GUID per instance gives every test its own file, so no test sees rows left by
		/// another.
		/// </summary>
		readonly string pfad = Path.Combine(Path.GetTempPath(), "VeldaNia" + Guid.NewGuid().ToString("N") + ".mdb");

		internal Testdatenbank()
		{
			// The path has to be set before new DB() is constructed, since the database is opened
			// at Program.DatenbankPfad.
			Program.DatenbankPfad = pfad;
			Program.Datenbank = new DB();
			Program.Lizenz = clsLizenz.openLizenz(pfad + ".key");
		}

		public void Dispose()
		{
			// Closing first lets File.Delete remove the file; a test that replaced
			// Program.Datenbank leaves its newer instance here, and only that one is closed.
			Program.Datenbank.Close();
			File.Delete(pfad);
		}
	}

	public class DBTests : IDisposable
	{
		readonly Testdatenbank datei = new Testdatenbank();
		/// <summary>
		/// Read on every access, so after a test assigns a new DB to Program.Datenbank the helpers
		/// use that one.
		/// </summary>
		DB db { get { return Program.Datenbank; } }

		public void Dispose()
		{
			datei.Dispose();
		}

		/// <summary>
		/// Links the person to each given keyword with weight 10 (a repeated id only overwrites its
		/// entry); every other field is filler, so tests vary only names, place and notes.
		/// </summary>
		int person(string vorname, string name, string ort, string info, params int[] schlagworte)
		{
			Dictionary<int, byte> links = new Dictionary<int, byte>();
			foreach (int id in schlagworte)
				links[id] = 10;
			return db.insertPerson(1, vorname, name, "Weg 1", "12345", ort, "post@example.org", "0221 1", "0171 1", info, 2, links);
		}

		/// <summary>
		/// genutzt holds ids of earlier favours this one draws on; the value is fixed at 10 and the
		/// ratings at 5 and 6, which is where the figures in the later tests come from.
		/// </summary>
		int gefallen(int person, int richtung, string titel, int wiedervorlage, DateTime termin, params int[] genutzt)
		{
			LinkedList<GefallenItem> genutzte = new LinkedList<GefallenItem>();
			foreach (int id in genutzt)
				genutzte.AddLast(new GefallenItem(id));
			return db.insertGefallen(person, DateTime.Today.ToShortDateString(), titel, "", richtung, 10, 5, 6, wiedervorlage, termin.ToShortDateString(), true, new LinkedList<int>(), genutzte);
		}

		/// <summary>
		/// Each link becomes id:weight, and the list is sorted so row order does not matter; no
		/// links give an empty string.
		/// </summary>
		string schlagworte(int person)
		{
			var r = db.getReaderSelectedPersonenSchlagworteIDs(person);
			List<string> links = new List<string>();
			while (r.Read())
				links.Add(r.GetInt32(0) + ":" + r.GetByte(1));
			r.Close();
			links.Sort();
			return string.Join(" ", links);
		}

		/// <summary>
		/// In the keyword test, column 3 is 1 for Garten, which has Beet below it, and 0 for Küche;
		/// rows are joined in the reader's order, and that test expects them by name.
		/// </summary>
		string unterSchlagworte(int id)
		{
			var r = db.getSubSchlagworteReader(id);
			List<string> namen = new List<string>();
			while (r.Read())
				namen.Add(r.GetString(1) + "(" + r.GetInt32(3) + ")");
			r.Close();
			return string.Join(" ", namen);
		}

		/// <summary>
		/// Column 6 is the favour's remaining value; the row is read without checking Read, so the
		/// id has to exist.
		/// </summary>
		int restwert(int gefallen)
		{
			var r = db.getReaderGefallenFromID(gefallen);
			r.Read();
			int wert = r.GetInt32(6);
			r.Close();
			return wert;
		}

		[Fact]
		public void NewDatabaseGetsEveryTableAndKeepsItsDataOnTheNextStart()
		{
			// A new file has to start empty: the two columns of the demo row add up to 0.
			var demo = db.ReaderDemo;
			Assert.True(demo.Read());
			Assert.Equal(0, demo.GetInt32(0) + demo.GetInt32(1));
			demo.Close();
			int garten = db.insertSchlagwort("Garten", "", 0);
			int anna = person("Anna", "Berg", "Köln", "", garten);
			int umzug = gefallen(anna, 0, "Umzug", 0, DateTime.Today);
			int essen = gefallen(anna, 1, "Essen", 0, DateTime.Today, umzug);
			db.Close();

			// The next start finds the tables and does not build them again.
			Program.Datenbank = new DB();
			Assert.Equal(garten + ":10", schlagworte(anna));
			// 0 because Essen, worth 10, used up all 10 of Umzug.
			Assert.Equal(0, restwert(umzug));
			// The first favour Essen used is Umzug, read after the restart.
			var nutzung = db.getReaderGefallenNutzung(anna, essen, true);
			Assert.True(nutzung.Read());
			Assert.Equal(umzug, nutzung.GetInt32(0));
			nutzung.Close();
		}

		[Fact]
		public void PersonIsInsertedUpdatedAndDeletedWithItsKeywordLinks()
		{
			int garten = db.insertSchlagwort("Garten", "", 0), kochen = db.insertSchlagwort("Kochen", "", 0);
			// The apostrophe and the umlauts check that the text is stored and read back
			// unchanged.
			int id = db.insertPerson(1, "Jörg", "O'Neil", "Weg 1", "12345", "Köln", "j@example.org", "0221", "0171", "Notiz", 3, new Dictionary<int, byte> { { garten, 12 } });
			Assert.True(id > 0);
			var r = db.getReaderPerson(id);
			Assert.True(r.Read());
			// Columns 2, 3, 6 and 10 hold first name, name, place and notes; column 13 holds the
			// rating 3 passed in.
			Assert.Equal("Jörg O'Neil Köln Notiz", r.GetString(2) + " " + r.GetString(3) + " " + r.GetString(6) + " " + r.GetString(10));
			Assert.Equal(3, r.GetByte(13));
			r.Close();
			Assert.Equal(garten + ":12", schlagworte(id));

			Assert.True(db.updatePerson(id, 2, "Jörg", "Neu", "Weg 2", "54321", "Bonn", "", "", "", "", 4, new Dictionary<int, byte> { { kochen, 5 } }));
			// Passing null for the keyword map still returns true and, as the check below shows,
			// keeps the link to Kochen with weight 5.
			Assert.True(db.updatePerson(id, 2, "Jörg", "Neu", "Weg 2", "54321", "Bonn", "", "", "", "", 4, null));
			r = db.getReaderPerson(id);
			Assert.True(r.Read());
			Assert.Equal("Neu Bonn", r.GetString(3) + " " + r.GetString(6));
			r.Close();
			Assert.Equal(kochen + ":5", schlagworte(id));

			// Removing the person also drops its keyword links, so the helper then returns an
			// empty string.
			db.removePerson(id);
			r = db.getReaderPerson(id);
			Assert.False(r.HasRows);
			r.Close();
			Assert.Equal("", schlagworte(id));
		}

		[Fact]
		public void KeywordsAreInsertedWithChildrenRenamedAndDeletedWithAllBelow()
		{
			int haus = db.insertSchlagwort("Haus", "", 0);
			int anna = person("Anna", "Berg", "Köln", "", haus);
			// Anna keeps weight 10 for Haus, while each keyword added below it, Beet as a
			// grandchild too, reaches her with weight 15.
			int kueche = db.insertSchlagwort("Küche", "", haus);
			int garten = db.insertSchlagwort("Garten", "draußen", haus);
			int beet = db.insertSchlagwort("Beet", "", garten);
			// Jet compares text without case, also beyond ASCII.
			Assert.Equal(0, db.insertSchlagwort("KÜCHE", "", haus));
			Assert.True(db.isValidSchlagwort(0, "Küche", 0));
			Assert.Equal("Garten(1) Küche(0)", unterSchlagworte(haus));
			// A person with the parent keyword also gets the new child.
			Assert.Equal(haus + ":10 " + kueche + ":15 " + garten + ":15 " + beet + ":15", schlagworte(anna));

			// Renaming keeps the parent: the row reads back as Gärten, hinten and the id of Haus.
			Assert.True(db.updateSchlagwort(garten, "Gärten", "hinten", haus));
			var r = db.getReaderSchlagwort(garten);
			Assert.True(r.Read());
			Assert.Equal("Gärten hinten " + haus, r.GetString(1) + " " + r.GetString(2) + " " + r.GetInt32(3));
			r.Close();

			// Removing Haus takes Küche, Gärten and Beet with it, leaves no top-level keyword and
			// clears all of Anna's links.
			db.removeSchlagworte(haus);
			Assert.Equal("", unterSchlagworte(0));
			r = db.getReaderSchlagwort(beet);
			Assert.False(r.HasRows);
			r.Close();
			Assert.Equal("", schlagworte(anna));
		}

		[Fact]
		public void FavourUsingOthersSplitsItsValueOverTheirRestwertAndTheUpdateRebalances()
		{
			int anna = person("Anna", "Berg", "Köln", "");
			int umzug = gefallen(anna, 0, "Umzug", 0, DateTime.Today);
			int auto = gefallen(anna, 0, "Auto", 0, DateTime.Today);
			int essen = gefallen(anna, 1, "Essen", 0, DateTime.Today, umzug, auto);
			// Umzug and Auto each start at 10 and give 5 to Essen's 10; nothing uses Essen, so it
			// keeps 10.
			Assert.Equal(new[] { 5, 5, 10 }, new[] { restwert(umzug), restwert(auto), restwert(essen) });

			// Now worth 4 and using only Umzug: Umzug gives 4 instead of 5, Auto gets its 5 back.
			DateTime datum = DateTime.Today.AddDays(-2);
			LinkedList<GefallenItem> genutzt = new LinkedList<GefallenItem>();
			genutzt.AddLast(new GefallenItem(umzug));
			Assert.True(db.updateGefallen(essen, datum.ToShortDateString(), "Abendessen", "", 1, 4, 4, 5, 6, 0, datum.ToShortDateString(), false, null, genutzt, 10));
			// Umzug: 10 − 4 = 6; Auto is no longer used and is back at 10; Essen follows its new
			// value of 4.
			Assert.Equal(new[] { 6, 10, 4 }, new[] { restwert(umzug), restwert(auto), restwert(essen) });
			var r = db.getReaderGefallenFromID(essen);
			Assert.True(r.Read());
			// The date goes in as a short date string and has to come back as the same DateTime.
			Assert.Equal(datum, r.GetDateTime(1));
			Assert.Equal("Abendessen", r.GetString(2));
			r.Close();
		}

		/// <summary>
		/// Every flag defaults to off, so each call searches only the fields it names; the ids come
		/// back sorted.
		/// </summary>
		List<int> suche(string muster, bool person = false, bool name = false, bool vorname = false, bool ort = false, bool schlagworte = false, bool gefallen = false, bool erwiesen = false, bool angenommen = false, bool notizen = false)
		{
			var r = db.getReaderPersonenBewertungFromSuchbegriff(muster, person, name, vorname, ort, schlagworte, gefallen, erwiesen, angenommen, notizen);
			List<int> ids = new List<int>();
			while (r.Read())
				ids.Add(r.GetInt32(0));
			r.Close();
			ids.Sort();
			return ids;
		}

		[Fact]
		public void SearchFindsTheTextInEachFieldItIsAskedFor()
		{
			int segeln = db.insertSchlagwort("Segeln", "", 0);
			int mueller = person("Hans", "Müller", "Bonn", "");
			int xaver = person("Xaver", "Huber", "Bonn", "");
			int unterstrich = person("Eva", "Lang", "Ober_Dorf", "");
			int oberdorf = person("Udo", "Kurz", "OberxDorf", "Zebra gesehen");
			int seglerin = person("Ida", "Wind", "Kiel", "", segeln);
			int geber = person("Paul", "Geber", "Kiel", "");
			int nehmer = person("Pia", "Nehmer", "Kiel", "");
			gefallen(geber, 0, "Umzug", 0, DateTime.Today);
			gefallen(nehmer, 1, "Umzug", 0, DateTime.Today);

			// The pattern needs the "name, first name" form, with case ignored for Ü as well.
			Assert.Equal(new List<int> { mueller }, suche("%MÜLLER, h%", person: true));
			Assert.Equal(new List<int> { mueller }, suche("%müller%", name: true, vorname: true));
			Assert.Equal(new List<int> { xaver }, suche("%XAVER%", vorname: true));
			// As the search view sends a typed _: [_] is the character itself.
			Assert.Equal(new List<int> { unterstrich }, suche("%r[_]d%", ort: true));
			// An unbracketed _ matches any one character, so Ober_Dorf and OberxDorf both match.
			Assert.Equal(new List<int> { unterstrich, oberdorf }, suche("%r_d%", ort: true));
			Assert.Equal(new List<int> { seglerin }, suche("%segel%", schlagworte: true));
			Assert.Equal(new List<int> { geber, nehmer }, suche("%umzug%", gefallen: true));
			// gefallen matches both directions; erwiesen matches only direction 0 (Geber) and
			// angenommen only direction 1 (Nehmer).
			Assert.Equal(new List<int> { geber }, suche("%umzug%", erwiesen: true));
			Assert.Equal(new List<int> { nehmer }, suche("%umzug%", angenommen: true));
			Assert.Equal(new List<int> { oberdorf }, suche("%zebra%", notizen: true));
		}

		[Fact]
		public void RatingsDivideAsFractions()
		{
			int pia = person("Pia", "Nehmer", "Kiel", "");
			gefallen(pia, 1, "Umzug", 0, DateTime.Today);
			db.insertGefallen(pia, DateTime.Today.ToShortDateString(), "Auto", "", 1, 10, 6, 3, 0, DateTime.Today.ToShortDateString(), true, new LinkedList<int>(), new LinkedList<GefallenItem>());
			var r = db.getReaderPersonenBewertungFromPersonenID(pia, null);
			Assert.True(r.Read());
			// Kompetenz (5 + 6) / 2; Verlaesslichkeit (6 + 3 + Bewertung 2) / 3; nothing given: 0.
			Assert.Equal(5.5, r.GetDouble(7), 6);
			Assert.Equal(11.0 / 3, r.GetDouble(8), 6);
			// Pia has no favours of direction 0 and two of direction 1.
			Assert.Equal(new[] { 0, 2 }, new[] { r.GetInt32(3), r.GetInt32(5) });
			Assert.Equal(0.0, r.GetDouble(9));
			// 20 is 10 + 10, the values of her two favours.
			Assert.Equal(20.0, r.GetDouble(10));
			r.Close();
		}

		[Fact]
		public void DueRemindersAreListedNewestFirstAndTheirUpdateMovesThem()
		{
			int anna = person("Anna", "Berg", "Köln", "");
			int heute = gefallen(anna, 1, "Essen", 2, DateTime.Today);
			int vorher = gefallen(anna, 1, "Auto", 1, DateTime.Today.AddDays(-3));
			gefallen(anna, 1, "Umzug", 2, DateTime.Today.AddDays(1));
			gefallen(anna, 1, "Keine", 0, DateTime.Today.AddDays(-1));

			// Only reminders with a non-zero Wiedervorlage that are due today or earlier appear,
			// newest first: Umzug is due tomorrow and Keine has 0.
			var r = db.getReaderAktuelleWiedervorlagen();
			Assert.True(r.Read());
			Assert.Equal(heute, r.GetInt32(0));
			Assert.Equal("Anna Berg", r.GetString(9));
			Assert.Equal(DateTime.Today, r.GetDateTime(7));
			Assert.True(r.Read());
			Assert.Equal(vorher, r.GetInt32(0));
			Assert.False(r.Read());
			r.Close();

			// Moving the date seven days ahead drops the reminder from the due list, yet it still
			// reads back with the new text, ratings and date.
			Assert.True(db.updateWiedervorlage(heute, "erledigt", 3, 4, 2, DateTime.Today.AddDays(7).ToShortDateString()));
			r = db.getReaderAktuelleWiedervorlagen();
			Assert.True(r.Read());
			Assert.Equal(vorher, r.GetInt32(0));
			Assert.False(r.Read());
			r.Close();
			r = db.getReaderAktuelleWiedervorlage(heute);
			Assert.True(r.Read());
			Assert.Equal("erledigt 3 4", r.GetString(3) + " " + r.GetInt32(4) + " " + r.GetInt32(5));
			Assert.Equal(DateTime.Today.AddDays(7), r.GetDateTime(7));
			r.Close();
		}
	}
}

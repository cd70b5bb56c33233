using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using VeldaNia.Peanuts;
using VeldaNia.Peanuts.View;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace VeldaNia.Tests
{
	/// <summary>
	/// Starts the program's shared objects as Main does (Program.starten) on a new database file,
	/// and opens the main window; dialogs the program opens are answered by the test.
	/// </summary>
	internal static class Programmstart
	{
		/// <summary>
		/// Starts as Main does, on a new database (with no saved dock layout: a first start), or on
		/// the given one with the layout of the last run.
		/// </summary>
		internal static string starten(string pfad = null)
		{
			Spracharchiv.oeffnen();
			if (pfad == null)
			{
				pfad = Path.Combine(Path.GetTempPath(), "VeldaNia" + Guid.NewGuid().ToString("N") + ".mdb");
				using (IsolatedStorageFile f = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly,
					AppDomain.CurrentDomain.Evidence, null, typeof(Program).Assembly.Evidence, null))
					if (f.FileExists("view.store")) f.DeleteFile("view.store");
			}
			Program.starten(Spracharchiv.Pfad, pfad, pfad + ".key");
			Program.Sprache = "Deutsch";
			return pfad;
		}

		/// <summary>
		/// Shows the main window; its Load builds or restores the dock layout and starts the reminder
		/// thread, which is waited for (until the reminder panel shows again). The reminder view is
		/// made once per process, as the main window is: for each main window here it is made anew,
		/// as the next start would.
		/// </summary>
		internal static mdiPeanuts Hauptfenster()
		{
			typeof(frmWiedervorlage).GetField("frmW", BindingFlags.NonPublic | BindingFlags.Static)
				.SetValue(null, Activator.CreateInstance(typeof(frmWiedervorlage), true));
			mdiPeanuts haupt = new mdiPeanuts(new string[0]);
			haupt.Show();
			FieldInfo sichtbar = typeof(Control).GetField("is_visible", BindingFlags.NonPublic | BindingFlags.Instance);
			warten(() => (bool)sichtbar.GetValue(frmWiedervorlage.Wiedervorlage.panScroll));
			return haupt;
		}

		internal static void warten(Func<bool> bis)
		{
			for (DateTime ende = DateTime.Now.AddSeconds(10); !bis() && DateTime.Now < ende; Thread.Sleep(10))
				Application.DoEvents();
		}

		/// <summary>a private field of a window or control, as the tests reach the program's controls</summary>
		internal static T feld<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>runs SQL on the program's open database through its own OleDb classes; gives the rows changed</summary>
		internal static object sql(string text)
		{
			object cmd = Activator.CreateInstance(typeof(DB).Assembly.GetType("System.Data.OleDb.OleDbCommand"), text, Program.Datenbank.Connection);
			return cmd.GetType().GetMethod("ExecuteNonQuery").Invoke(cmd, null);
		}

		internal static DockPanel DockPanel(mdiPeanuts haupt)
		{
			return feld<DockPanel>(haupt, "dockPan");
		}

		/// <summary>
		/// Answers the next modal dialog of type T (or Mono's message box, for T = Form and a name):
		/// fills it in while it is shown, then closes it with the given result.
		/// </summary>
		internal static void beantworten<T>(Action<T> ausfuellen, DialogResult ergebnis, string typName = null) where T : Form
		{
			EventHandler h = null;
			h = delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					T dialog = f as T;
					if (dialog != null && f.Visible && f.Modal && (typName == null || f.GetType().Name == typName))
					{
						Application.Idle -= h;
						ausfuellen(dialog);
						dialog.DialogResult = ergebnis;
						return;
					}
				}
			};
			Application.Idle += h;
		}
	}

	public class ProgrammTests
	{
		[Fact]
		public void MainOpensTheMainWindowWithItsViewsAndTheSavedLayoutRestoresThem()
		{
			Programmstart.starten();
			Assert.True(Program.Lizenz.isDemo);
			Assert.True(Program.Lizenz.isWorking);
			Assert.NotEmpty(Program.Anreden);

			mdiPeanuts haupt = Programmstart.Hauptfenster();
			DockPanel dockPan = Programmstart.DockPanel(haupt);
			Assert.Equal(new[] { typeof(frmErgebnisse), typeof(frmPersonGefallen), typeof(frmToolbar), typeof(frmWiedervorlage) },
				dockPan.Contents.Select(c => c.GetType()).OrderBy(t => t.Name));
			Assert.False(Program.Splash.Visible);
			// the results pane keeps its weighting in the layout, which is saved as on closing
			frmErgebnisse ergebnisse = dockPan.Contents.OfType<frmErgebnisse>().Single();
			((TrackBar)ergebnisse.Controls.Find("trackKompetenz", true)[0]).Value = 37;
			MemoryStream layout = new MemoryStream();
			dockPan.SaveAsXml(layout, Encoding.UTF32);
			haupt.Close();

			// the next start reads it back (the main window exists once per process)
			layout.Position = 0;
			using (Form neu = new Form { IsMdiContainer = true })
			{
				DockPanel neuesPanel = new DockPanel { Dock = DockStyle.Fill, Theme = new VeldaNia.Peanuts.Docking.SchlichtesTheme() };
				neu.Controls.Add(neuesPanel);
				neu.Show();
				DockingDeserialiser.deserialize(neuesPanel, layout, new PeanutsEvents());
				Assert.Equal(4, neuesPanel.Contents.Count);
				Assert.Equal(37, neuesPanel.Contents.OfType<frmErgebnisse>().Single().GewichtungKompetenz);
				Assert.Same(frmWiedervorlage.Wiedervorlage, neuesPanel.Contents.OfType<frmWiedervorlage>().Single());
			}
		}

		[Fact]
		public void AnotherDatabaseChosenInOptionsIsKeptForTheNextStart()
		{
			string andere = Path.GetTempFileName();
			Programmstart.starten();
			Registry.LocalMachine.DeleteSubKeyTree(Program.RegKeyHome, false);
			mdiPeanuts haupt = Programmstart.Hauptfenster();
			try
			{
				Programmstart.beantworten<frmOptionen>(o => o.txtDatenbank.Text = andere, DialogResult.OK);
				Programmstart.feld<ToolStripItem>(haupt, "miPeanutsOptionen").PerformClick();
				Assert.Equal(andere, Registry.LocalMachine.OpenSubKey(Program.RegKeyHome).GetValue("acd"));
			}
			finally
			{
				haupt.Close();
				Registry.LocalMachine.DeleteSubKeyTree(Program.RegKeyHome, false);
			}
		}
	}
}

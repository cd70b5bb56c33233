/*
 * Builds a panel with a label, text box, check box, combo box and progress clock, then saves it
 * with PageSerializer to SeitenBeispiel.xml in the temp folder. It reads the file back with
 * PageDeserializer and prints both control lists to the console for comparison. The loaded panel
 * is then shown in a window that a timer closes after three seconds. The exit code is 1 if saving
 * or loading fails, otherwise 0.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PelmeLia;
using VeldaNia.Serializer;

namespace SeitenBeispiel
{
	/// <summary>
	/// Baut eine Seite aus PelmeLia-Steuerelementen, speichert sie, lädt sie wieder und zeigt die
	/// geladene Seite einige Sekunden in einem Fenster.
	/// </summary>
	static class Program
	{
		[STAThread]
		static int Main()
		{
			VeldaNiaPanel seite = new VeldaNiaPanel();
			seite.Name = "seite";
			seite.Size = new Size(320, 200);
			VeldaNiaLabel label = new VeldaNiaLabel();
			label.Name = "label";
			label.Text = "Name:";
			label.Bounds = new Rectangle(10, 10, 60, 20);
			VeldaNiaTextBox text = new VeldaNiaTextBox();
			text.Name = "text";
			text.Text = "Erika Mustermann";
			text.Bounds = new Rectangle(80, 10, 200, 20);
			VeldaNiaCheckBox check = new VeldaNiaCheckBox();
			check.Name = "check";
			check.Text = "Gefallen erwidert";
			check.Checked = true;
			check.Bounds = new Rectangle(10, 40, 200, 20);
			VeldaNiaComboBox combo = new VeldaNiaComboBox();
			combo.Name = "combo";
			combo.Items.AddRange(new object[] { "Freund", "Kollege", "Nachbar" });
			combo.SelectedIndex = 1;
			combo.Bounds = new Rectangle(10, 70, 150, 21);
			VeldaNiaProgressUhr uhr = new VeldaNiaProgressUhr();
			uhr.Name = "uhr";
			uhr.maxValue = 12;
			uhr.Value = 4;
			uhr.UhrFarbeVordergrund = Color.SteelBlue;
			uhr.Bounds = new Rectangle(200, 70, 80, 80);
			seite.Controls.AddRange(new Control[] { label, text, check, combo, uhr });

			string datei = Path.Combine(Path.GetTempPath(), "SeitenBeispiel.xml");
			PageSerializer ser = PageSerializer.createPage(seite);
			// A null serializer and a false result from Save both count as failure.
			if (ser == null || !ser.Save(datei))
			{
				Console.WriteLine("Speichern fehlgeschlagen: " + datei);
				return 1;
			}
			Console.WriteLine("gespeichert in " + datei + ":");
			Ausgeben(seite);

			PageDeserializer psd = PageDeserializer.openPage(datei);
			if (psd == null)
			{
				Console.WriteLine("Laden fehlgeschlagen: " + datei);
				return 1;
			}
			Console.WriteLine("geladen:");
			Ausgeben(psd.Ctrl);

			Form fenster = new Form();
			fenster.Text = "Geladene Seite";
			// Sizes the window's client area to the loaded panel, so the whole page is visible.
			fenster.ClientSize = psd.Ctrl.Size;
			fenster.Controls.Add(psd.Ctrl);
			Timer zeit = new Timer();
			zeit.Interval = 3000;
			// The tick runs on the UI thread once Application.Run has started the message loop;
			// closing the main form ends Run, and Main returns 0.
			zeit.Tick += delegate { fenster.Close(); };
			zeit.Start();
			Application.Run(fenster);
			return 0;
		}

		/// <summary>
		/// Prints the root control and its direct children only; deeper nested controls are not
		/// listed.
		/// </summary>
		static void Ausgeben(Control seite)
		{
			Console.WriteLine("  " + Beschreibung(seite));
			foreach (Control c in seite.Controls)
				Console.WriteLine("    " + Beschreibung(c));
		}

		static string Beschreibung(Control c)
		{
			// The cast requires every printed control to implement IACoMSerializable, otherwise it
			// throws; the bounds print as, for example, {X=10,Y=40,Width=200,Height=20}.
			string s = ((IACoMSerializable)c).ClassName + " " + c.Name + " " + c.Bounds + " \"" + c.Text + "\"";
			if (c is CheckBox)
				s += " Checked=" + ((CheckBox)c).Checked;
			if (c is ComboBox)
				s += " SelectedIndex=" + ((ComboBox)c).SelectedIndex;
			if (c is VeldaNiaProgressUhr)
				s += " Value=" + ((VeldaNiaProgressUhr)c).Value + "/" + ((VeldaNiaProgressUhr)c).maxValue;
			return s;
		}
	}
}

using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PelmeLia;
using VeldaNia.Serializer;
using VeldaNia.Serializer.DataSerializer;
using VeldaNia.Serializer.Support;
using Xunit;

namespace VeldaNia.Tests
{
	public class PelmeLiaTests
	{
		// The test host has no entry assembly. BaseSupport then knows the assemblies referenced by
		// the one that uses it first, so the tests do that before the serializer does.
		static PelmeLiaTests()
		{
			BaseSupport.TypeNotFoundEvent += delegate { };
		}

		[Fact]
		public void SeiteRoundTrip()
		{
			VeldaNiaPanel seite = new VeldaNiaPanel();
			seite.Name = "seite";
			seite.Size = new Size(400, 300);
			VeldaNiaTextBox text = new VeldaNiaTextBox();
			text.Name = "text";
			text.Multiline = true;
			text.ScrollBars = ScrollBars.Vertical;
			text.Lines = new string[] { "eins", "zwei" };
			text.Bounds = new Rectangle(5, 5, 120, 40);
			VeldaNiaLabel label = new VeldaNiaLabel();
			label.Name = "label";
			label.Text = "Hallo";
			label.Visible = false;
			label.BorderStyle = BorderStyle.FixedSingle;
			label.Size = new Size(150, 24);
			VeldaNiaComboBox combo = new VeldaNiaComboBox();
			combo.Name = "combo";
			combo.Width = 100;
			combo.Items.AddRange(new object[] { "a", "b" });
			combo.SelectedIndex = 1;
			VeldaNiaTreeView baum = new VeldaNiaTreeView();
			baum.Name = "baum";
			baum.ShowPlusMinus = false;
			baum.BorderStyle = BorderStyle.FixedSingle;
			baum.Size = new Size(180, 150);
			VeldaNiaProgressUhr uhr = new VeldaNiaProgressUhr();
			uhr.Name = "uhr";
			uhr.maxValue = 10;
			uhr.Value = 3;
			VeldaNiaSlideIn slide = new VeldaNiaSlideIn();
			slide.Name = "slide";
			slide.Ausdehnungsrichtung = AnchorStyles.Right;
			slide.AusgefahrendeGroesse = new Size(300, 150);
			slide.Ausfahrzeit = 200;
			seite.Controls.AddRange(new Control[] { text, label, combo, baum, uhr, slide });

			string datei = Path.Combine(Path.GetTempPath(), "SeiteRoundTrip.xml");
			PageSerializer ser = PageSerializer.createPage(seite);
			Assert.True(ser.addAttribut("Autor", "ich", true));
			Assert.True(ser.Save(datei));
			PageDeserializer psd = PageDeserializer.openPage(datei);

			Assert.Equal("ich", psd.getString("Autor", true));
			Assert.True(psd.existsAttribut("Name", false));
			Assert.Contains("name", psd.knownAttributes);
			Control geladen = psd.Ctrl;
			Assert.Equal(new Size(400, 300), geladen.Size);
			VeldaNiaTextBox text2 = (VeldaNiaTextBox)geladen.Controls["text"];
			Assert.Equal(new string[] { "eins", "zwei" }, text2.Lines);
			Assert.Equal(new Rectangle(5, 5, 120, 40), text2.Bounds);
			VeldaNiaLabel label2 = (VeldaNiaLabel)geladen.Controls["label"];
			Assert.Equal("Hallo", ((IData)label2).getData(typeof(string)));
			Assert.False(label2.Visible);
			Assert.Equal(new Size(150, 24), label2.Size);
			Assert.True(((IData)label2).setData("Neuer Titel"));
			VeldaNiaComboBox combo2 = (VeldaNiaComboBox)geladen.Controls["combo"];
			Assert.Equal(100, combo2.Width);
			Assert.Equal(1, combo2.SelectedIndex);
			VeldaNiaTreeView baum2 = (VeldaNiaTreeView)geladen.Controls["baum"];
			Assert.True(baum2.ShowLines && baum2.ShowRootLines);
			Assert.False(baum2.ShowPlusMinus);
			Assert.Equal(new Size(180, 150), baum2.Size);
			VeldaNiaProgressUhr uhr2 = (VeldaNiaProgressUhr)geladen.Controls["uhr"];
			Assert.Equal(3, uhr2.Value);
			VeldaNiaSlideIn slide2 = (VeldaNiaSlideIn)geladen.Controls["slide"];
			Assert.Equal(new Size(300, 150), slide2.AusgefahrendeGroesse);
			Assert.Equal(200, slide2.Ausfahrzeit);
		}

		[Fact]
		public void ListeSetRangeMeldetAenderung()
		{
			VeldaNiaListe liste = new VeldaNiaListe();
			liste.AddRange(new object[] { "a", "b", "c" });
			int aenderungen = 0;
			liste.Event_Change += delegate { aenderungen++; };
			liste.SetRange(1, new object[] { "x", "y" });
			Assert.Equal(1, aenderungen);
		}

		[Fact]
		public void TextBoxDezimalZeichenWechsel()
		{
			VeldaNiaTextBox text = new VeldaNiaTextBox();
			text.Validation = ValidationStates.Zahl;
			text.Text = "12,5";
			text.DezimalZeichen = DezimalZeichenStates.Punkt;
			Assert.Equal("12.5", text.Text);
		}

		[Fact]
		public void ButtonGestrecktOhnePlatz()
		{
			VeldaNiaButton knopf = new VeldaNiaButton();
			knopf.Size = new Size(60, 30);
			knopf.Text = "Hallo";
			knopf.TextPosition = ContentAlignment.TopCenter;
			knopf.ImageAppearance = ImageAppearanceStates.gestreckt;
			knopf.Image = new Bitmap(8, 8);
			knopf.DrawToBitmap(new Bitmap(60, 30), new Rectangle(0, 0, 60, 30));
		}

		[Fact]
		public void ProgressUhrIntervallUndFinish()
		{
			VeldaNiaProgressUhr uhr = new VeldaNiaProgressUhr();
			uhr.Intervalle = 0;
			Assert.Equal(0, uhr.Intervalle);
			int fertig = 0;
			uhr.Finish += delegate { fertig++; };
			// maxValue lowered below the value: the next paint finishes the round
			uhr.maxValue = 10;
			uhr.Value = 5;
			uhr.maxValue = 3;
			uhr.DrawToBitmap(new Bitmap(50, 50), new Rectangle(0, 0, 50, 50));
			Assert.Equal(1, fertig);
			Assert.Equal(0, uhr.Value);
			// a clock that stops when full reports Finish once, however often it is painted
			uhr.CloseafterMax = true;
			uhr.Value = 3;
			uhr.DrawToBitmap(new Bitmap(50, 50), new Rectangle(0, 0, 50, 50));
			uhr.DrawToBitmap(new Bitmap(50, 50), new Rectangle(0, 0, 50, 50));
			Assert.Equal(2, fertig);
		}
	}
}

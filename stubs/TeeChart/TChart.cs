// Stand-in for Steema TeeChart (commercial chart control, not available here): a small facade with
// only the members frmPersonGefallen uses. TChart draws its bar and pie series itself with GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
	public delegate void PaintChartEventHandler(object sender, Graphics3D g);

	public enum AxisLabelStyle { Auto, None }

	/// <summary>
	/// Chart control. Each paint draws the header, then every series in the order it was added;
	/// before a series draws, its BeforeDrawValues handlers may move Chart.ChartRect.
	/// </summary>
	public class TChart : Control
	{
		private readonly Chart _chart;

		public TChart()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			_chart = new Chart(this);
		}

		public Chart Chart { get { return _chart; } }
		public SeriesCollection Series { get { return _chart.Series; } }
		public Legend Legend { get { return _chart.Legend; } }
		public Axes Axes { get { return _chart.Axes; } }
		public Header Header { get { return _chart.Header; } }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			int kopf = 0;
			if (!string.IsNullOrEmpty(Header.Text))
			{
				using (Font schrift = Header.Font.erzeugen())
				using (Brush pinsel = new SolidBrush(Header.Font.Color))
				{
					kopf = schrift.Height + 4;
					StringFormat format = new StringFormat { Alignment = StringAlignment.Center };
					g.DrawString(Header.Text, schrift, pinsel, new RectangleF(0, 2, Width, kopf), format);
				}
			}
			Graphics3D g3 = new Graphics3D(g);
			foreach (Series serie in _chart.Series.Liste)
			{
				_chart.ChartRect = new Rectangle(4, kopf + 4, Math.Max(Width - 8, 1), Math.Max(Height - kopf - 8, 1));
				serie.vorZeichnen(g3);
				GraphicsState zustand = g.Save();
				serie.zeichnen(g, _chart.ChartRect, Font);
				g.Restore(zustand);
			}
		}
	}

	/// <summary>
	/// What the control shows: series, axes, header, legend, the rectangle the series are drawn in
	/// and the tooltip.
	/// </summary>
	public class Chart
	{
		internal readonly TChart Besitzer;

		internal Chart(TChart besitzer)
		{
			Besitzer = besitzer;
			Series = new SeriesCollection(this);
			Legend = new Legend();
			Axes = new Axes(this);
			Header = new Header(this);
			ToolTip = new ToolTip(besitzer);
		}

		public SeriesCollection Series { get; private set; }
		public Legend Legend { get; private set; }
		public Axes Axes { get; private set; }
		public Header Header { get; private set; }
		public ToolTip ToolTip { get; private set; }
		public Rectangle ChartRect { get; set; }

		internal void neuZeichnen()
		{
			Besitzer.Invalidate();
		}
	}

	public class SeriesCollection
	{
		internal readonly List<Series> Liste = new List<Series>();

		internal SeriesCollection(Chart chart)
		{
			Chart = chart;
		}

		public Chart Chart { get; private set; }

		public void Clear()
		{
			Liste.Clear();
			Chart.neuZeichnen();
		}
	}

	/// <summary>
	/// The legend is not drawn by this stand-in; the program keeps it hidden.
	/// </summary>
	public class Legend
	{
		public bool Visible { get; set; }
	}

	public class Axes
	{
		internal Axes(Chart chart)
		{
			Left = new Axis(chart);
			Bottom = new Axis(chart);
		}

		public Axis Left { get; private set; }
		public Axis Bottom { get; private set; }
	}

	/// <summary>
	/// A value axis. Automatic sets both ends from the values; otherwise Minimum and Maximum hold,
	/// and the offsets keep that many pixels free at either end.
	/// </summary>
	public class Axis
	{
		private readonly Chart _chart;
		private double _minimum, _maximum;

		internal Axis(Chart chart)
		{
			_chart = chart;
			Labels = new AxisLabels(chart);
			Automatic = true;
		}

		public AxisLabels Labels { get; private set; }
		public bool AutomaticMaximum { get; set; }
		public bool AutomaticMinimum { get; set; }
		public int MaximumOffset { get; set; }
		public int MinimumOffset { get; set; }

		public bool Automatic
		{
			get { return AutomaticMaximum && AutomaticMinimum; }
			set { AutomaticMaximum = value; AutomaticMinimum = value; _chart.neuZeichnen(); }
		}

		public double Maximum
		{
			get { return _maximum; }
			set { _maximum = value; _chart.neuZeichnen(); }
		}

		public double Minimum
		{
			get { return _minimum; }
			set { _minimum = value; _chart.neuZeichnen(); }
		}
	}

	public class AxisLabels
	{
		private readonly Chart _chart;
		private AxisLabelStyle _style = AxisLabelStyle.Auto;

		internal AxisLabels(Chart chart)
		{
			_chart = chart;
		}

		/// <summary>
		/// Angle of the bottom labels in degrees, counter-clockwise.
		/// </summary>
		public int Angle { get; set; }

		public AxisLabelStyle Style
		{
			get { return _style; }
			set { _style = value; _chart.neuZeichnen(); }
		}
	}

	public class Header
	{
		private readonly Chart _chart;
		private string _text = "";

		internal Header(Chart chart)
		{
			_chart = chart;
			Font = new ChartFont(chart);
		}

		public ChartFont Font { get; private set; }

		public string Text
		{
			get { return _text; }
			set { _text = value; _chart.neuZeichnen(); }
		}
	}

	public class ChartFont
	{
		private readonly Chart _chart;
		private string _name = SystemFonts.DefaultFont.Name;
		private int _size = 8;
		private bool _bold;
		private Color _color = Color.Black;

		internal ChartFont(Chart chart)
		{
			_chart = chart;
		}

		public string Name { get { return _name; } set { _name = value; _chart.neuZeichnen(); } }
		public int Size { get { return _size; } set { _size = value; _chart.neuZeichnen(); } }
		public bool Bold { get { return _bold; } set { _bold = value; _chart.neuZeichnen(); } }
		public Color Color { get { return _color; } set { _color = value; _chart.neuZeichnen(); } }

		internal Font erzeugen()
		{
			return new Font(_name, _size, _bold ? FontStyle.Bold : FontStyle.Regular);
		}
	}

	/// <summary>
	/// Tooltip of the chart control: Show() puts Text up beside the mouse (null or empty takes it
	/// away); calling it again with the same text leaves it as it is.
	/// </summary>
	public class ToolTip
	{
		private readonly Control _control;
		private readonly System.Windows.Forms.ToolTip _tip = new System.Windows.Forms.ToolTip();
		private string _gezeigt;

		internal ToolTip(Control control)
		{
			_control = control;
		}

		public string Text { get; set; }

		public void Show()
		{
			if (Text == _gezeigt)
				return;
			_gezeigt = Text;
			if (string.IsNullOrEmpty(Text))
			{
				_tip.Hide(_control);
			}
			else
			{
				Point maus = _control.PointToClient(Control.MousePosition);
				_tip.Show(Text, _control, maus.X + 12, maus.Y + 18);
			}
		}
	}
}

namespace Steema.TeeChart.Drawing
{
	/// <summary>
	/// The drawing surface handed to the BeforeDrawValues handlers.
	/// </summary>
	public class Graphics3D
	{
		internal readonly Graphics Graphics;

		internal Graphics3D(Graphics g)
		{
			Graphics = g;
		}
	}
}

namespace Steema.TeeChart.Styles
{
	public enum MarksStyles { Value, Label }

	public class SeriesMarks
	{
		public SeriesMarks()
		{
			Style = MarksStyles.Value;
		}

		public MarksStyles Style { get; set; }
	}

	/// <summary>
	/// One point of a series; an empty Color draws in the series' default colour.
	/// </summary>
	public class SeriesPoint
	{
		private readonly Chart _chart;
		private string _label = "";
		private Color _color = Color.Empty;

		internal SeriesPoint(Chart chart)
		{
			_chart = chart;
		}

		public string Label { get { return _label; } set { _label = value; _chart.neuZeichnen(); } }
		public Color Color { get { return _color; } set { _color = value; _chart.neuZeichnen(); } }
	}

	public class ValueList
	{
		private readonly Chart _chart;
		internal readonly List<double> Werte = new List<double>();

		internal ValueList(Chart chart)
		{
			_chart = chart;
		}

		public double this[int index]
		{
			get { return Werte[index]; }
			set { Werte[index] = value; _chart.neuZeichnen(); }
		}
	}

	/// <summary>
	/// A series adds itself to the chart it is made for.
	/// </summary>
	public abstract class Series
	{
		protected readonly Chart chart;
		internal readonly ValueList Werte;
		internal readonly List<SeriesPoint> Punkte = new List<SeriesPoint>();

		protected Series(Chart chart)
		{
			this.chart = chart;
			Werte = new ValueList(chart);
			Marks = new SeriesMarks();
			chart.Series.Liste.Add(this);
			chart.neuZeichnen();
		}

		public event PaintChartEventHandler BeforeDrawValues;

		public SeriesMarks Marks { get; private set; }
		public string Title { get; set; }

		public SeriesPoint this[int index] { get { return Punkte[index]; } }

		public int Add(double value)
		{
			Werte.Werte.Add(value);
			Punkte.Add(new SeriesPoint(chart));
			chart.neuZeichnen();
			return Punkte.Count - 1;
		}

		internal void vorZeichnen(Graphics3D g)
		{
			if (BeforeDrawValues != null)
				BeforeDrawValues(this, g);
		}

		internal Color Farbe(int index)
		{
			return Punkte[index].Color.IsEmpty ? SystemColors.Highlight : Punkte[index].Color;
		}

		internal abstract void zeichnen(Graphics g, Rectangle rahmen, Font schrift);
	}

	/// <summary>
	/// Bars side by side on the left axis; the marks above them show the point label or value,
	/// the bottom labels (unless their style is None) the point labels.
	/// </summary>
	public class Bar : Series
	{
		public Bar(Chart chart) : base(chart)
		{
		}

		public ValueList YValues { get { return Werte; } }

		public int Add()
		{
			return Add(0);
		}

		internal override void zeichnen(Graphics g, Rectangle rahmen, Font schrift)
		{
			Axis links = chart.Axes.Left;
			List<double> werte = Werte.Werte;
			double min = links.Minimum, max = links.Maximum;
			if (links.AutomaticMinimum)
				min = werte.Count == 0 ? 0 : Math.Min(0, Min(werte));
			if (links.AutomaticMaximum)
				max = werte.Count == 0 ? 1 : Max(werte);
			if (max <= min)
				max = min + 1;

			// room for the axis labels on the left, the marks on top, the point labels below
			int textHoehe = schrift.Height;
			int achsenBreite = (int)Math.Max(g.MeasureString(max.ToString("0.##"), schrift).Width, g.MeasureString(min.ToString("0.##"), schrift).Width) + 6;
			bool untenBeschriftet = chart.Axes.Bottom.Labels.Style != AxisLabelStyle.None;
			Rectangle flaeche = Rectangle.FromLTRB(rahmen.Left + achsenBreite, rahmen.Top + textHoehe, rahmen.Right, rahmen.Bottom - (untenBeschriftet ? textHoehe * 2 : 0));
			if (flaeche.Width < 1 || flaeche.Height < 1)
				return;
			int oben = flaeche.Top + links.MaximumOffset, unten = flaeche.Bottom - links.MinimumOffset;
			Func<double, float> zuY = v => (float)(unten - (v - min) / (max - min) * (unten - oben));

			// left axis with five labelled ticks
			g.DrawLine(Pens.Gray, flaeche.Left, oben, flaeche.Left, unten);
			g.DrawLine(Pens.Gray, flaeche.Left, unten, flaeche.Right, unten);
			StringFormat rechts = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
			for (int i = 0; i <= 4; i++)
			{
				double wert = min + (max - min) * i / 4;
				float y = zuY(wert);
				g.DrawLine(Pens.Gray, flaeche.Left - 3, y, flaeche.Left, y);
				g.DrawString(wert.ToString("0.##"), schrift, Brushes.Black, new RectangleF(rahmen.Left, y - textHoehe, achsenBreite - 4, textHoehe * 2), rechts);
			}

			if (werte.Count == 0)
				return;
			float fach = (float)flaeche.Width / werte.Count;
			StringFormat mitte = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far };
			g.SetClip(Rectangle.FromLTRB(rahmen.Left, rahmen.Top, rahmen.Right, unten + (untenBeschriftet ? textHoehe * 2 : 0)));
			for (int i = 0; i < werte.Count; i++)
			{
				float x = flaeche.Left + fach * i + fach * 0.15f;
				float breite = fach * 0.7f;
				float y = Math.Max(zuY(werte[i]), oben);
				float basis = zuY(Math.Max(min, 0));
				RectangleF balken = RectangleF.FromLTRB(x, Math.Min(y, basis), x + breite, Math.Max(y, basis));
				Color farbe = Farbe(i);
				using (Brush pinsel = new SolidBrush(farbe))
					g.FillRectangle(pinsel, balken);
				if (farbe.A == 255)
					g.DrawRectangle(Pens.Gray, balken.X, balken.Y, balken.Width, balken.Height);

				string marke = Marks.Style == MarksStyles.Label ? this[i].Label : werte[i].ToString("0.##");
				g.DrawString(marke, schrift, Brushes.Black, x + breite / 2, balken.Top - 2, mitte);

				if (untenBeschriftet)
				{
					GraphicsState zustand = g.Save();
					g.TranslateTransform(x + breite / 2, unten + 2);
					g.RotateTransform(-chart.Axes.Bottom.Labels.Angle);
					g.DrawString(this[i].Label, schrift, Brushes.Black, 0, 0, new StringFormat { Alignment = StringAlignment.Center });
					g.Restore(zustand);
				}
			}
		}

		private static double Min(List<double> werte)
		{
			double min = double.MaxValue;
			foreach (double w in werte) min = Math.Min(min, w);
			return min;
		}

		private static double Max(List<double> werte)
		{
			double max = double.MinValue;
			foreach (double w in werte) max = Math.Max(max, w);
			return max;
		}
	}

	/// <summary>
	/// A pie in the middle of the chart rectangle. AngleSize 180 draws the upper half;
	/// RotationAngle turns the start of the first slice clockwise from the left.
	/// </summary>
	public class Pie : Series
	{
		public Pie(Chart chart) : base(chart)
		{
			AngleSize = 360;
		}

		public ValueList PieValues { get { return Werte; } }
		public int AngleSize { get; set; }
		public int RotationAngle { get; set; }
		public bool ShowInLegend { get; set; }

		internal override void zeichnen(Graphics g, Rectangle rahmen, Font schrift)
		{
			double summe = 0;
			foreach (double w in Werte.Werte)
				summe += Math.Max(w, 0);
			// the circle keeps a margin of a twelfth of the rectangle on each side
			int d = Math.Min(rahmen.Width, rahmen.Height) * 5 / 6;
			if (summe <= 0 || d < 2)
				return;
			Rectangle kreis = new Rectangle(rahmen.Left + (rahmen.Width - d) / 2, rahmen.Top + (rahmen.Height - d) / 2, d, d);
			float winkel = 180 + RotationAngle;
			for (int i = 0; i < Werte.Werte.Count; i++)
			{
				float bogen = (float)(AngleSize * Math.Max(Werte.Werte[i], 0) / summe);
				if (bogen <= 0)
					continue;
				Color farbe = Farbe(i);
				using (Brush pinsel = new SolidBrush(farbe))
					g.FillPie(pinsel, kreis, winkel, bogen);
				if (farbe.A == 255)
					g.DrawPie(Pens.Gray, kreis, winkel, bogen);
				winkel += bogen;
			}
		}
	}
}

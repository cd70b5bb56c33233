// Stand-in for a DockPanel Suite theme package (none is served): a plain theme of its own that gives
// DockPanelSuite 3.1.1 the parts it asks its theme for (captions, tab strips, auto-hide strips,
// splitters, dock windows, drag outline and drop indicators), drawn with the system colours.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace VeldaNia.Peanuts.Docking
{
	/// <summary>
	/// Plain theme for a DockPanel; set it as DockPanel.Theme before the first content is shown.
	/// </summary>
	public class SchlichtesTheme : ThemeBase,
		DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory,
		DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
		DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
		DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockOutlineFactory,
		DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IPaneIndicatorFactory,
		DockPanelExtender.IPanelIndicatorFactory
	{
		public SchlichtesTheme()
		{
			Extender.DockPaneCaptionFactory = this;
			Extender.DockPaneStripFactory = this;
			Extender.AutoHideStripFactory = this;
			Extender.AutoHideWindowFactory = this;
			Extender.DockPaneSplitterControlFactory = this;
			Extender.WindowSplitterControlFactory = this;
			Extender.DockWindowFactory = this;
			Extender.DockOutlineFactory = this;
			Extender.DockIndicatorFactory = this;
			Extender.PaneIndicatorFactory = this;
			Extender.PanelIndicatorFactory = this;
		}

		public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Titel(pane); }
		public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Reiterleiste(pane); }
		public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new Randleiste(panel); }
		public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new Ausklappfenster(panel); }
		public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new Trenner(pane); }
		public SplitterBase CreateSplitterControl(ISplitterHost host) { return new Fenstertrenner(host); }
		public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new Andockfenster(dockPanel, dockState); }
		public DockOutlineBase CreateDockOutline() { return new Umriss(); }
		public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
		public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new Zielanzeige(DockStyle.None); }
		public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new Zielanzeige(style); }

		/// <summary>
		/// A small close cross, drawn and hit-tested the same way by captions and document strips.
		/// </summary>
		internal static Rectangle Kreuzfeld(Rectangle rand)
		{
			int d = rand.Height - 6;
			return new Rectangle(rand.Right - d - 4, rand.Top + 3, d, d);
		}

		internal static void zeichneKreuz(Graphics g, Rectangle feld, Color farbe)
		{
			using (Pen stift = new Pen(farbe, 2))
			{
				g.DrawLine(stift, feld.Left + 2, feld.Top + 2, feld.Right - 2, feld.Bottom - 2);
				g.DrawLine(stift, feld.Right - 2, feld.Top + 2, feld.Left + 2, feld.Bottom - 2);
			}
		}

		internal static bool kannSchliessen(IDockContent inhalt)
		{
			return inhalt != null && inhalt.DockHandler.CloseButton && inhalt.DockHandler.CloseButtonVisible;
		}

		/// <summary>
		/// Caption bar of a tool window pane: the pane's caption text and a close cross.
		/// </summary>
		private class Titel : DockPaneCaptionBase
		{
			internal Titel(DockPane pane) : base(pane)
			{
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}

			protected override int MeasureHeight()
			{
				return Font.Height + 8;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				bool aktiv = DockPane.IsActivated;
				Color text = aktiv ? SystemColors.ActiveCaptionText : SystemColors.ControlText;
				e.Graphics.Clear(aktiv ? SystemColors.ActiveCaption : SystemColors.ControlLight);
				Rectangle textfeld = new Rectangle(4, 0, ClientSize.Width - 8, ClientSize.Height);
				if (kannSchliessen(DockPane.ActiveContent))
				{
					Rectangle kreuz = Kreuzfeld(ClientRectangle);
					zeichneKreuz(e.Graphics, kreuz, text);
					textfeld.Width = kreuz.Left - 8;
				}
				TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, textfeld, text,
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				if (e.Button == MouseButtons.Left && kannSchliessen(DockPane.ActiveContent) && Kreuzfeld(ClientRectangle).Contains(e.Location))
				{
					DockPane.CloseActiveContent();
					return;
				}
				base.OnMouseDown(e);
			}

			protected override void OnRefreshChanges()
			{
				Invalidate();
			}
		}

		/// <summary>
		/// Tab strip of a pane. Document panes always show their tabs (with a close cross for the
		/// active one at the right end); tool window panes only when they hold more than one content.
		/// </summary>
		private class Reiterleiste : DockPaneStripBase
		{
			internal Reiterleiste(DockPane pane) : base(pane)
			{
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}

			private bool istDokument { get { return Appearance == DockPane.AppearanceStyle.Document; } }

			private bool hatKreuz { get { return istDokument && kannSchliessen(DockPane.ActiveContent); } }

			protected override int MeasureHeight()
			{
				if (!istDokument && Tabs.Count <= 1)
					return 0;
				return Font.Height + 10;
			}

			/// <summary>
			/// Tabs side by side from the left, each as wide as its text; narrowed evenly when they
			/// don't fit.
			/// </summary>
			private Rectangle[] Felder()
			{
				Rectangle[] felder = new Rectangle[Tabs.Count];
				int verfuegbar = ClientSize.Width - 4 - (hatKreuz ? ClientSize.Height : 0);
				int summe = 0;
				int[] breiten = new int[Tabs.Count];
				for (int i = 0; i < Tabs.Count; i++)
				{
					breiten[i] = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText ?? "", Font).Width + 16;
					summe += breiten[i];
				}
				int x = 2;
				for (int i = 0; i < Tabs.Count; i++)
				{
					int breite = summe > verfuegbar ? Math.Max(verfuegbar / Tabs.Count, 1) : breiten[i];
					felder[i] = istDokument ? new Rectangle(x, 3, breite, ClientSize.Height - 3) : new Rectangle(x, 0, breite, ClientSize.Height - 3);
					x += breite;
				}
				return felder;
			}

			protected override Rectangle GetTabBounds(Tab tab)
			{
				int i = Tabs.IndexOf(tab);
				return i < 0 ? Rectangle.Empty : Felder()[i];
			}

			protected override int HitTest(Point point)
			{
				Rectangle[] felder = Felder();
				for (int i = 0; i < felder.Length; i++)
				{
					if (felder[i].Contains(point))
						return i;
				}
				return -1;
			}

			protected override void EnsureTabVisible(IDockContent content)
			{
				Invalidate();
			}

			public override GraphicsPath GetOutline(int index)
			{
				GraphicsPath umriss = new GraphicsPath();
				umriss.AddRectangle(RectangleToScreen(Felder()[index]));
				umriss.AddRectangle(DockPane.RectangleToScreen(DockPane.DisplayingRectangle));
				return umriss;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				e.Graphics.Clear(SystemColors.Control);
				Rectangle[] felder = Felder();
				for (int i = 0; i < felder.Length; i++)
				{
					IDockContent inhalt = Tabs[i].Content;
					bool aktiv = inhalt == DockPane.ActiveContent;
					Color grund = !aktiv ? SystemColors.ControlLight : (istDokument && DockPane.IsActiveDocumentPane ? SystemColors.Window : SystemColors.ControlLightLight);
					using (Brush pinsel = new SolidBrush(grund))
						e.Graphics.FillRectangle(pinsel, felder[i]);
					e.Graphics.DrawRectangle(SystemPens.ControlDark, felder[i].X, felder[i].Y, felder[i].Width - 1, felder[i].Height - 1);
					TextRenderer.DrawText(e.Graphics, inhalt.DockHandler.TabText, Font, felder[i], SystemColors.ControlText,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
				}
				if (hatKreuz)
					zeichneKreuz(e.Graphics, Kreuzfeld(ClientRectangle), SystemColors.ControlText);
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				if (e.Button == MouseButtons.Left && hatKreuz && Kreuzfeld(ClientRectangle).Contains(e.Location))
				{
					DockPane.CloseActiveContent();
					return;
				}
				base.OnMouseDown(e);
			}

			protected override void OnRefreshChanges()
			{
				Invalidate();
			}
		}

		/// <summary>
		/// Strips along the edges of the panel with one tab per auto-hidden content. The control
		/// spans the whole panel and relies on its Region to let the dock windows show through;
		/// Mono does not shape child windows, so it keeps itself behind its siblings (the dock
		/// windows lie inside the panel's padding and so never cover the strips).
		/// </summary>
		private class Randleiste : AutoHideStripBase
		{
			private static readonly DockState[] Seiten = { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide };

			internal Randleiste(DockPanel panel) : base(panel)
			{
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
				panel.Layout += delegate
				{
					if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
						SendToBack();
				};
			}

			protected override int MeasureHeight()
			{
				return Font.Height + 8;
			}

			private Rectangle Streifen(DockState seite)
			{
				Rectangle ol = RectangleTopLeft, or = RectangleTopRight, ul = RectangleBottomLeft, ur = RectangleBottomRight;
				switch (seite)
				{
					case DockState.DockLeftAutoHide: return new Rectangle(0, ol.Height, ol.Width, Height - ol.Height - ul.Height);
					case DockState.DockRightAutoHide: return new Rectangle(Width - or.Width, or.Height, or.Width, Height - or.Height - ur.Height);
					case DockState.DockTopAutoHide: return new Rectangle(ol.Width, 0, Width - ol.Width - or.Width, ol.Height);
					default: return new Rectangle(ul.Width, Height - ul.Height, Width - ul.Width - ur.Width, ul.Height);
				}
			}

			/// <summary>
			/// Every tab with its place; on the left and right edges the tabs run downwards.
			/// </summary>
			private List<KeyValuePair<Tab, Rectangle>> Felder()
			{
				List<KeyValuePair<Tab, Rectangle>> felder = new List<KeyValuePair<Tab, Rectangle>>();
				foreach (DockState seite in Seiten)
				{
					Rectangle streifen = Streifen(seite);
					bool senkrecht = seite == DockState.DockLeftAutoHide || seite == DockState.DockRightAutoHide;
					int pos = senkrecht ? streifen.Top : streifen.Left;
					foreach (Pane pane in GetPanes(seite))
					{
						foreach (Tab tab in pane.AutoHideTabs)
						{
							int laenge = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? "", Font).Width + 16;
							felder.Add(new KeyValuePair<Tab, Rectangle>(tab, senkrecht
								? new Rectangle(streifen.X, pos, streifen.Width, laenge)
								: new Rectangle(pos, streifen.Y, laenge, streifen.Height)));
							pos += laenge + 4;
						}
					}
				}
				return felder;
			}

			protected override Rectangle GetTabBounds(Tab tab)
			{
				foreach (KeyValuePair<Tab, Rectangle> feld in Felder())
				{
					if (feld.Key == tab)
						return feld.Value;
				}
				return Rectangle.Empty;
			}

			protected override IDockContent HitTest(Point point)
			{
				foreach (KeyValuePair<Tab, Rectangle> feld in Felder())
				{
					if (feld.Value.Contains(point))
						return feld.Key.Content;
				}
				return null;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				foreach (DockState seite in Seiten)
				{
					if (GetPanes(seite).Count > 0)
						e.Graphics.FillRectangle(SystemBrushes.Control, Streifen(seite));
				}
				foreach (KeyValuePair<Tab, Rectangle> feld in Felder())
				{
					Rectangle r = feld.Value;
					e.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
					e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
					string text = feld.Key.Content.DockHandler.TabText;
					if (r.Height > r.Width)
					{
						// on the left and right edges the text runs downwards
						GraphicsState zustand = e.Graphics.Save();
						e.Graphics.TranslateTransform(r.Right, r.Top);
						e.Graphics.RotateTransform(90);
						using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
						{
							format.Alignment = StringAlignment.Center;
							format.LineAlignment = StringAlignment.Center;
							e.Graphics.DrawString(text, Font, SystemBrushes.ControlText, new RectangleF(0, 0, r.Height, r.Width), format);
						}
						e.Graphics.Restore(zustand);
					}
					else
					{
						TextRenderer.DrawText(e.Graphics, text, Font, r, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
					}
				}
			}

			protected override void OnRefreshChanges()
			{
				Invalidate();
			}
		}

		/// <summary>
		/// Splitter between two panes, visible as a raised bar.
		/// </summary>
		private class Trenner : DockPane.SplitterControlBase
		{
			internal Trenner(DockPane pane) : base(pane)
			{
				SetStyle(ControlStyles.ResizeRedraw, true);
				BackColor = SystemColors.ControlDark;
			}
		}

		/// <summary>
		/// Splitter on the inner edge of a dock window or of the auto-hide window; dragging it
		/// resizes that window.
		/// </summary>
		private class Fenstertrenner : SplitterBase
		{
			private readonly ISplitterHost _host;

			internal Fenstertrenner(ISplitterHost host)
			{
				_host = host;
				BackColor = SystemColors.Control;
			}

			protected override int SplitterSize
			{
				get { return _host.IsDockWindow ? _host.DockPanel.Theme.Measures.SplitterSize : _host.DockPanel.Theme.Measures.AutoHideSplitterSize; }
			}

			protected override void StartDrag()
			{
				_host.DockPanel.BeginDrag(_host, RectangleToScreen(ClientRectangle));
			}
		}

		/// <summary>
		/// The window an auto-hidden content slides out in: its splitter on the inner edge, the
		/// pane in the rest.
		/// </summary>
		private class Ausklappfenster : DockPanel.AutoHideWindowControl
		{
			internal Ausklappfenster(DockPanel panel) : base(panel)
			{
			}

			protected override void OnLayout(LayoutEventArgs levent)
			{
				switch (DockState)
				{
					case DockState.DockLeftAutoHide: m_splitter.Dock = DockStyle.Right; break;
					case DockState.DockRightAutoHide: m_splitter.Dock = DockStyle.Left; break;
					case DockState.DockTopAutoHide: m_splitter.Dock = DockStyle.Bottom; break;
					case DockState.DockBottomAutoHide: m_splitter.Dock = DockStyle.Top; break;
				}
				if (ActivePane != null)
					ActivePane.Bounds = DisplayingRectangle;
				base.OnLayout(levent);
			}
		}

		/// <summary>
		/// Window of one dock area (left, bottom, document ...); the library's class as it is.
		/// </summary>
		private class Andockfenster : DockWindow
		{
			internal Andockfenster(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState)
			{
			}
		}

		/// <summary>
		/// While a content is dragged: a see-through form over the place where it would land.
		/// </summary>
		private class Umriss : DockOutlineBase
		{
			private DragForm _form;

			protected override void OnShow()
			{
				if (_form == null)
				{
					_form = new DragForm();
					_form.BackColor = SystemColors.Highlight;
					_form.Opacity = 0.5;
				}
				Rectangle ziel;
				if (DockTo == null)
				{
					ziel = FloatWindowBounds;
				}
				else
				{
					ziel = DockTo.RectangleToScreen(DockTo.ClientRectangle);
					switch (Dock)
					{
						case DockStyle.Left: ziel.Width /= 2; break;
						case DockStyle.Right: ziel.X += ziel.Width / 2; ziel.Width -= ziel.Width / 2; break;
						case DockStyle.Top: ziel.Height /= 2; break;
						case DockStyle.Bottom: ziel.Y += ziel.Height / 2; ziel.Height -= ziel.Height / 2; break;
					}
				}
				_form.Bounds = ziel;
				_form.Show(false);
			}

			protected override void OnClose()
			{
				if (_form != null)
				{
					_form.Close();
					_form = null;
				}
			}
		}

		/// <summary>
		/// Drop target shown while dragging. With DockStyle.None it is the cross over a pane (left,
		/// top, right, bottom and fill fields); otherwise one field at the panel edge for that style.
		/// HitTest gets screen coordinates.
		/// </summary>
		private class Zielanzeige : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
		{
			private const int Feld = 24;
			private readonly Dictionary<DockStyle, Rectangle> _felder = new Dictionary<DockStyle, Rectangle>();
			private DockStyle _status = DockStyle.None;

			internal Zielanzeige(DockStyle stil)
			{
				SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
				if (stil == DockStyle.None)
				{
					_felder[DockStyle.Top] = new Rectangle(Feld, 0, Feld, Feld);
					_felder[DockStyle.Left] = new Rectangle(0, Feld, Feld, Feld);
					_felder[DockStyle.Fill] = new Rectangle(Feld, Feld, Feld, Feld);
					_felder[DockStyle.Right] = new Rectangle(2 * Feld, Feld, Feld, Feld);
					_felder[DockStyle.Bottom] = new Rectangle(Feld, 2 * Feld, Feld, Feld);
					Size = new Size(3 * Feld, 3 * Feld);
				}
				else
				{
					_felder[stil] = new Rectangle(0, 0, Feld, Feld);
					Size = new Size(Feld, Feld);
				}
			}

			public GraphicsPath DisplayingGraphicsPath
			{
				get
				{
					GraphicsPath pfad = new GraphicsPath();
					foreach (Rectangle r in _felder.Values)
						pfad.AddRectangle(r);
					return pfad;
				}
			}

			public DockStyle Status
			{
				get { return _status; }
				set { _status = value; Invalidate(); }
			}

			public DockStyle HitTest(Point pt)
			{
				if (Visible)
				{
					Point p = PointToClient(pt);
					foreach (KeyValuePair<DockStyle, Rectangle> feld in _felder)
					{
						if (feld.Value.Contains(p))
							return feld.Key;
					}
				}
				return DockStyle.None;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				e.Graphics.Clear(SystemColors.Control);
				foreach (KeyValuePair<DockStyle, Rectangle> feld in _felder)
				{
					Rectangle r = feld.Value;
					e.Graphics.FillRectangle(feld.Key == _status ? SystemBrushes.Highlight : SystemBrushes.Window, r.X + 2, r.Y + 2, r.Width - 4, r.Height - 4);
					e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, r.X + 2, r.Y + 2, r.Width - 5, r.Height - 5);
				}
			}
		}
	}
}

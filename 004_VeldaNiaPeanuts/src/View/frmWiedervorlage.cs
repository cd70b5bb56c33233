using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using static VeldaNia.ML.Languages;

namespace VeldaNia.Peanuts.View {
	internal class frmWiedervorlage : if_PeanutsView {
		internal Panel panScroll;

		private IContainer components = null;
		private DockState DS = DockState.Hidden;
		private LangChangeHandler lch = null;
		private delegate void addWVorlageDelegate(ctrlWiedervorlage WVorlage);
		private delegate void doLayoutDelegate(bool doIt);
		private ControlEventHandler ControlRemovedHandler = null;

		#region Statische Member
		private static Size _DefaultSize = new Size(470, 358);
		internal static Size DefaultSize {
			get { return _DefaultSize; }
		}
		/// <summary>
		/// Created once at type initialization. The constructor is private, so this is the only
		/// instance.
		/// </summary>
		private static frmWiedervorlage frmW = new frmWiedervorlage();
		internal static frmWiedervorlage Wiedervorlage {
			get { return frmW; }
		}
		#endregion

		#region Konstruktor, Dispose, Language-Handling
		private frmWiedervorlage() 
		: base(DefaultSize) {
			InitializeComponent();

			ControlRemovedHandler = new ControlEventHandler(frmWiedervorlage_ControlRemoved);
			// Sets the initial title with the current language before listening for later changes.
			LangChanged(null, null, Program.Sprache);

			lch = new LangChangeHandler(LangChanged);
			MLLanguages.addLangChangeListener(lch);
		}

		/// <summary>
		/// Festlegen der Sprache
		/// </summary>
		/// <param name="Src">Sender</param>
		/// <param name="oldLang">vorherige Sprache</param>
		/// <param name="newLang">neue Sprache</param>
		private void LangChanged(VeldaNia.ML.Languages Src, string oldLang, string newLang) {
			Program.Sprache = newLang;
			// Text innerhalb eines Threads
			this.Text = Program.LangRes.getText("Text", this.Name) + " (" + this.panScroll.Controls.Count.ToString() + ")"; 
		}

		/// <summary>Erzeugt einen string, der abgespeichert werden kann. In der Regel wird nur der Typ zurückgeliefert, 
		/// durch den die Klasse eindeutig identifiziert wird (ClassName und Instanz-Parameter).</summary>
		protected override string GetPersistString() {
			return base.GetPersistString();
		}

		/// <summary>
		/// Soll dafür sorgen, dass dieses Form geschlossen wird, ohne dies wirklich zu tun, da es gleich wieder neu 
		/// angezeigt werden soll, hier mit dem PersistStringDeserializer.
		/// </summary>
		/// <param name="PEvents"></param>
		/// <param name="Data"></param>
		/// <returns></returns>
		internal override int deserialize(PeanutsEvents PEvents, string Data) {
			try {
				this.PEvents = PEvents;
			} catch (Exception) {
				// dann gibt es halt nichts zu finden. Sollte aber nicht vorkommen
			}
			return (int)DockContainerState.Return;
		}

		/// <summary>
		/// Muss hier noch mal überschrieben werden, da die entgültige Klasse in Modules die Methoden überschreibt und damit
		/// der Text im Docking-Fenster gesetzt wird. Hier wäre der Text in der Title-Bar und im PanelName falsch.
		/// </summary>
		public override string Text {
			get {
				return base.Text;
			}
			set {
				// Both setters write TabText and Text, so the dock tab and the title bar always
				// show the same text.
				base.TabText = value;
				base.Text = value;
			}
		}
		public string TabText {
			get {
				return base.TabText;
			}
			set {
				base.TabText = value;
				base.Text = value;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.panScroll = new Panel();
			this.SuspendLayout();
			// 
			// panScroll
			// 
			this.panScroll.AutoScroll = true;
			this.panScroll.BackColor = Color.Transparent;
			this.panScroll.Dock = DockStyle.Fill;
			this.panScroll.Location = new Point(0, 0);
			this.panScroll.Name = "panScroll";
			this.panScroll.Size = new Size(435, 472);
			this.panScroll.TabIndex = 0;
			// 
			// frmWiedervorlage
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.AutoScroll = true;
			this.AutoScrollMargin = new Size(10, 10);
			this.AutoScrollMinSize = new Size(425, 160);
			this.BackColor = SystemColors.Control;
			this.BackgroundImage = Properties.Resources.ergebnisse;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.ClientSize = new Size(417, 488);
			this.Controls.Add(this.panScroll);
			this.HideOnClose = true;
			this.Name = "frmWiedervorlage";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.TabText = "frmWiedervorlage";
			this.Text = "frmWiedervorlage";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Wird aufgerufen, wenn ein ctrlWiedervorlage Control aus dem Panel gelöscht wird. Wenn es das letzte war,
		/// wird das Fenster ausgeblendet, weil sich jetzt kein Control mehr drin befindet.
		/// ACHTUNG: WENN von der Datenbank gelesen werden MUSS, funktioniert das NICHT. Also beim Recherchieren
		/// die Daten entweder zuerst in ein Array speichern (damit dort die Reader-Connection geschlossen werden 
		/// kann) oder in einem anderen Thread öffnen
		/// </summary>
		private void frmWiedervorlage_ControlRemoved(object sender, ControlEventArgs e) {
			// Only panels whose Top is greater than the removed one's move up, by its height plus
			// 1. For example, if a panel at Top 100 with height 50 is removed, a panel at Top 151
			// moves to Top 100.
			int moveSize = e.Control.Top;
			int height = e.Control.Height + 1;

			// alle Controls unterhalb des entfernten Controls nach oben verschieben
			foreach (Control Con in this.panScroll.Controls) {
				if (Con.Top > moveSize) {
					Con.Top -= height;
				}
			}
			// Text innerhalb eines Threads
			this.Text = Program.LangRes.getText("Text", this.Name) + " (" + this.panScroll.Controls.Count.ToString() + ")";

			// Removing the last panel hides the window.
			if (this.panScroll.Controls.Count == 0) {
				Wiedervorlage.Hide();
			}
		}
		#endregion

		#region Laden der Daten
		/// <summary>
		/// Liest die aktuellen Wiedervorlagen und stellt sie in den Panels dar. Dynamisches Hinzufügen von Panels.
		/// </summary>
		private void loadWiedervorlagen() {
			doLayoutDelegate doLayoutNow = new doLayoutDelegate(doLayout);
			// This runs on the worker thread from readData, so UI work goes through Invoke. Layout
			// is suspended and the old panels are removed before any row is read.
			this.DockPanel.Invoke(doLayoutNow, new object[] { false });
			Application.DoEvents();
			System.Data.OleDb.OleDbDataReader WV = null;
			// If reading fails, the panels added so far stay. The finally block still closes the
			// reader and resumes the layout.
			try {
				WV = Program.Datenbank.getReaderAktuelleWiedervorlagen();
				if (WV.HasRows) {
					while (WV.Read()) {
						addWVorlageDelegate addWV = new addWVorlageDelegate(addWVorlage);
						// The third argument is the number of panels already in the list when this
						// row is read.
						this.DockPanel.Invoke(addWV, new object[] { new ctrlWiedervorlage(WV, this.Width, this.panScroll.Controls.Count) });
						Application.DoEvents();
						try { 
							Thread.Sleep(2); // nach jedem eingefügten Panel in der GUI kurz eine Pause, damit andere Threads zum Zuge kommen
						} catch (Exception) { }
					}
				} 
			} catch (Exception) { 
				// es wird einfach nichts eingefügt
			} finally {
				if (WV != null) {
					WV.Close();
					WV = null;
				}
				Application.DoEvents();
				// Warten, bis der Splash-Screen nicht mehr sichtbar ist
				while (Program.Splash.Visible) {
					try {
						Thread.Sleep(10);
					} catch (Exception) {}
				}
				this.DockPanel.Invoke(doLayoutNow, new object[] { true });
				Application.DoEvents();
			}

		}

		/// <summary>
		/// Fügt das Control zum Panel hinzu.
		/// </summary>
		/// <param name="WVorlage"></param>
		private void addWVorlage(ctrlWiedervorlage WVorlage) {
			Application.DoEvents();
			this.panScroll.Controls.Add(WVorlage);
			Application.DoEvents();
			// Text innerhalb eines Threads
			this.Text = Program.LangRes.getText("Text", this.Name) + " (" + this.panScroll.Controls.Count.ToString() + ")";
			Application.DoEvents();
		}

		/// <summary>
		/// Soll vermeiden, das beim Hinzufügen es bei jedem neuen Panel aufgebaut oder (noch schlimmer) durch partielle Sicht
		/// es zu Verrücktheiten kommt.
		/// </summary>
		private void doLayout(bool doIt) {
			if (doIt) {
				this.panScroll.ControlRemoved += this.ControlRemovedHandler;
				this.panScroll.ResumeLayout();
				this.panScroll.Visible = true;
				if (this.FloatPane != null && this.FloatPane.FloatWindow != null) {
					((Form)this.FloatPane.FloatWindow).Visible = true;
				}
				this.DockState = DS;
				// It is shown only with reminders; without them an auto-hidden pane gets its tab
				// back only from its own layout.
				if (this.panScroll.Controls.Count > 0) {
					this.Show();
				} else if (this.Pane != null) {
					this.Pane.PerformLayout();
				}
			} else {
				// doLayout(true) restores the dock state that readData kept; if it was Unknown, the
				// window reappears as DockLeftAutoHide.
				this.DockState = DockState.Hidden;
				if (this.FloatPane != null && this.FloatPane.FloatWindow != null) {
					((Form)this.FloatPane.FloatWindow).Visible = false;
				}
				
				this.panScroll.SuspendLayout();
				this.panScroll.Visible = false;
				// Detached before Clear so that clearing the list does not run
				// frmWiedervorlage_ControlRemoved for every panel, which would shift, retitle and
				// possibly hide the window. It is attached again in doLayout(true) after loading.
				this.panScroll.ControlRemoved -= this.ControlRemovedHandler;
				
				// zunächst alle vorhandenen Controls entfernen, sonst gibt es überlappungen bzw. doppelte Controls
				this.panScroll.Controls.Clear();
				if (DS == DockState.Unknown) {
					DS = DockState.DockLeftAutoHide;
				}
			}
		}

		/// <summary>
		/// Ruft den Thread zum Lesen der Daten auf
		/// </summary>
		internal void readData() {
			// Each call starts a new loading thread. The dock state is kept before the main window
			// hides this one until the data is loaded. The thread invokes through the dock panel,
			// which has a handle: a handle made here for this window outside the panel's windows
			// would stay a window of its own on the screen.
			DS = DockState;
			Thread Laden = new Thread(new ThreadStart(this.loadWiedervorlagen));
			Laden.Start();
		}

	#endregion
	}
}

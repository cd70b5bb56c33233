using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VeldaNia.Serializer;
using VeldaNia.Serializer.DataSerializer;

namespace PelmeLia
{
	/// <summary>
	/// Serialisierbares Fortschritt.
	/// </summary>
	[ToolboxBitmap(typeof(VeldaNiaProgressUhr),"ProgressUhr.bmp")]
	[DefaultEvent("Tick")]
	public class VeldaNiaProgressUhr : System.Windows.Forms.UserControl,ISerializableCtrl,ISerializableComponent,IACoMSerializable,IData
	{
		/// <summary>
		/// Variable für Winkelversatz
		/// </summary>
		int m_intWinkelversatz;

		/// <summary>
		/// Variable für Schließen nach Maxwert.
		/// </summary>
		bool m_booCloseafterMax;

		/// <summary>
		/// Variable für Finish schon gemeldet, solange die Uhr nach Maxwert voll stehen bleibt.
		/// </summary>
		bool m_booFinishGemeldet;

		/// <summary>
		/// Variable für den Maxwert.
		/// </summary>
		int m_intmaxValue;

		/// <summary>
		/// Variable für den aktuellen Wert.
		/// </summary>
		int m_intcurValue;

		/// <summary>
		/// Variable für Uhr Farbe.
		/// </summary>
		System.Drawing.Color m_colUhrFarbeVordergrund;

		/// <summary>
		/// Variable für den Timer.
		/// </summary>
		private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// Variable für das Panel.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		
		/// <summary>
		/// Variable für den Container
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Variable für die Vordergrundfarbe.
		/// </summary>
		private System.Drawing.Color vordergrund;

		/// <summary>
		/// Variable für die Hintergrundfarbe.
		/// </summary>
		private System.Drawing.Color hintergrund;

		/// <summary>
		/// Tick-Event-Variable.
		/// </summary>
		public event EventHandler Tick;

		/// <summary>
		/// Finish-Event-Variable.
		/// </summary>
		public event EventHandler Finish;

		/// <summary>
		/// Variable für das Intervall.
		/// </summary>
		private int m_intIntervall=100;

		/// <summary>
		/// Variable für den Winkel.
		/// </summary>
		private int winkel =-90;

		/// <summary>
		/// Variable für den Eventmanager.
		/// </summary>
		private ISerializableEventManager eventmanager = null;

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public VeldaNiaProgressUhr()
		{
			//
			// Erforderlich für Unterstützung des Windows Forms-Designers
			//
			InitializeComponent();
			// This runs after InitializeComponent, so the foreground is the field's default until
			// UhrFarbeVordergrund is set.
			vordergrund = m_colUhrFarbeVordergrund;
			hintergrund = this.BackColor;
		}

		/// <summary>
		/// Entsorgt alle verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt
		/// der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VeldaNiaProgressUhr));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.MediumAquamarine;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(150, 150);
			this.panel1.TabIndex = 0;
			// 
			// ProgressUhr
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.panel1);
			this.Name = "VeldaNiaProgressUhr";
			this.Resize += new System.EventHandler(this.ProgressUhr_Resize);
			this.BackColorChanged += new System.EventHandler(this.ProgressUhr_BackColorChanged);
			this.ResumeLayout(false);

		}

		#region Eigenschaften

		/// <summary>
		/// Die Vordergrundfarbe der ProgressUhr.
		/// </summary>
		[Category("Appearance")]
		public System.Drawing.Color UhrFarbeVordergrund
		{
			get
			{
				return m_colUhrFarbeVordergrund;
			}
			set
			{
				m_colUhrFarbeVordergrund = value;
				vordergrund = value;
				zeichnen();
			}
		}

		/// <summary>
		/// Der Maximalwert der ProgressUhr.
		/// </summary>
		[Category("Value")]
		public int maxValue
		{
			get
			{
				return m_intmaxValue;
			}
			set
			{
				if ( value < 0 )
				{
					throw new ArgumentOutOfRangeException("Der Wert muss größer 0 sein.");
				}
				m_intmaxValue = value;
				zeichnen();
			}
		}

		/// <summary>
		/// Der aktuelle Wert der ProgressUhr.
		/// </summary>
		[Category("Value")]
		public int Value
		{
			get
			{
				return m_intcurValue;
			}
			set
			{
				if ( value < 0 )
				{
					throw new ArgumentOutOfRangeException("Der Wert muss größer 0 sein.");
				}
				if ( value > m_intmaxValue )
				{
					throw new ArgumentOutOfRangeException("Der Wert kleiner als maxValue sein.");
				}
				m_intcurValue = value;
				m_booFinishGemeldet = false;
				zeichnen();
			}
		}

		/// <summary>
		/// Die Zeitintervalle in Milisekunden.
		/// </summary>
		[Category("Value")]
		public int Intervalle
		{
			get
			{
				return m_intIntervall;
			}
			set
			{
				if ( value < 0 )
				{
					throw new ArgumentOutOfRangeException("Der Wert Positiv sein.");
				}
				// An interval of 0 stops the timer and is not passed on to it, which takes only
				// positive values, so that start() has to be called again once a positive
				// interval is set.
				if (value == 0)
				{
					timer1.Stop();
				}
				else
					timer1.Interval = value;
				m_intIntervall = value;
			}
		}

		#endregion

		#region Funktionen

		/// <summary>
		/// Startetv den ProgressBalken.
		/// </summary>
		public void start()
		{
			m_booFinishGemeldet = false;
			timer1.Start();
		}

		/// <summary>
		/// Stopt den Progressbalken.
		/// </summary>
		public void stop()
		{
			timer1.Stop();
		}

		/// <summary>
		/// Wird ausgelöst , wenn das Control neu gezeichnet werden muss.
		/// </summary>
		void zeichnen()
		{
			this.Invalidate();
		}

		/// <summary>
		/// Wenn die Größe sich verändert muss das Control neu gemalt werden.
		/// </summary>
		/// <param name="sender">Das objekt dessen Ereignis aufgerufen wird.</param>
		/// <param name="e">Die Parameter vom diesem Ereignis.</param>
		private void ProgressUhr_Resize(object sender, System.EventArgs e)
		{
			System.Drawing.Graphics form1Graphics = this.CreateGraphics();
			System.Drawing.Drawing2D.GraphicsPath buttonPath = new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
			
			// The control is clipped to an ellipse that fills its bounds, so it looks round. The
			// ellipse is rebuilt on every resize.
			buttonPath.AddEllipse(0, 0, Width, Height);
			System.Drawing.Region alt = Region;
			Region = new System.Drawing.Region(buttonPath);
			if (alt != null)
				alt.Dispose();
			buttonPath.Dispose();
			form1Graphics.Dispose();

			zeichnen();
		}

		/// <summary>
		/// In regelmäsigen zeitintervallen wird das Control neu gezeihnet.
		/// </summary>
		/// <param name="sender">Das objekt dessen Ereignis aufgerufen wird.</param>
		/// <param name="e">Die Parameter vom diesem Ereignis.</param>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The repaint is only requested here, and OnPaint runs later. So this step's increment
			// is drawn on the next paint, and the full-check in OnPaint sees the value after this
			// tick.
			zeichnen();
			timer1.Interval = m_intIntervall;
			// This writes the field and not Value, so the range check in Value is skipped.
			m_intcurValue += 1;
			if (Tick != null)
			{
				Tick(this, new EventArgs());
			}
		}

		/// <summary>
		/// Wie sich das Steuerelement zeichnen lässt.
		/// </summary>
		/// <param name="e">Die Parameter vom diesem Ereignis.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Sweep angle in degrees for the current value, e.g. maxValue 60 and Value 15 give 360
			// / 60 * 15 = 90. With maxValue 0 there is no fraction, so the slice is empty.
			double gradproWert = m_intmaxValue == 0 ? 0 : (double)360 / m_intmaxValue * m_intcurValue;

			// This sets BackColor from inside OnPaint. That raises BackColorChanged, which writes
			// hintergrund back to the same value, so the swap made below is kept.
			panel1.BackColor = vordergrund;
			BackColor = hintergrund;

			// This Graphics object is never used for drawing. Only the Region set on panel1 shapes
			// the slice.
			System.Drawing.Graphics form1Graphics = panel1.CreateGraphics();
			System.Drawing.Drawing2D.GraphicsPath buttonPath = new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
			
			// The slice starts at winkel, which begins at -90 so that the first round starts at
			// the top. The cast drops the fraction, e.g. 7 steps of 360 / 7 give 308 instead of
			// 308.57.
			buttonPath.AddPie(0, 0, Width, Height, winkel, (int)gradproWert);
			System.Drawing.Region alt = panel1.Region;
			panel1.Region = new System.Drawing.Region(buttonPath);
			if (alt != null)
				alt.Dispose();
			buttonPath.Dispose();
			form1Graphics.Dispose();
			
			this.PerformLayout();

			// A value at or above maxValue counts as full, so one that passed it unpainted, e.g.
			// while hidden or after maxValue was lowered, is caught too. maxValue 0 is excluded so
			// that an empty clock never reports Finish.
			if (m_intcurValue >= m_intmaxValue && m_intmaxValue != 0)
			{
				if (m_booCloseafterMax)
				{
					timer1.Stop();
					// The full clock stays as it is, so Finish is raised on the first paint only.
					if (m_booFinishGemeldet)
						return;
					m_booFinishGemeldet = true;
				}
				else
				{
					// Each new round moves the start angle back by Rundenzaehler degrees. The %
					// keeps it within -359..359, e.g. -90 with an offset of 300 gives -390 % 360 =
					// -30.
					winkel = (winkel - m_intWinkelversatz) % 360;
					m_intcurValue = 0;
					// The colours are swapped so that the next round paints over the finished one.
					// The full disc stays visible, and the new slice grows in the other colour.
					System.Drawing.Color Farbe = vordergrund;
					vordergrund = hintergrund;
					hintergrund = Farbe;
				}
				if (Finish != null && m_intmaxValue != 0)
				{
					Finish(this, new EventArgs());
				}
			}
		}


		#endregion

		/// <summary>
		/// Hinguefügt um das die Hintergrundfarbe geändert wird.
		/// </summary>
		/// <param name="sender">Das objekt dessen Ereignis aufgerufen wird.</param>
		/// <param name="e">Die Parameter vom diesem Ereignis.</param>
		private void ProgressUhr_BackColorChanged(object sender, System.EventArgs e)
		{
			hintergrund = this.BackColor;
		}

		#region own Deklarationen

		/// <summary>
		/// Die Eigenschaft nach Maxwert schließen.
		/// </summary>
		[Category("Value")]
		public bool CloseafterMax
		{
			get
			{
				return m_booCloseafterMax;
			}
			set
			{
				m_booCloseafterMax = value;
			}
		}

		/// <summary>
		/// Die Eigenschaft Winkelversatz.
		/// </summary>
		[Category("Value")]
		public int Rundenzaehler
		{
			get
			{
				return m_intWinkelversatz;
			}
			set
			{
				m_intWinkelversatz = value;
			}
		}

		#endregion

		#region ISerializableCtrl Members


		/// <summary>
		/// die Serializier-Funktion.
		/// </summary>
		/// <param name="Data">Serialize-Class.</param>
		/// <returns>Gibt eine Boolsche-Variable zurück ob Erfolgreich.</returns>
		public virtual bool Serialize(VeldaNia.Serializer.Serializer Data)
		{
			bool result = false;
			CtrlSerializer serialize = Data as CtrlSerializer;
			if (serialize != null)
			{
				// A new instance provides the default values. Only properties that differ from it
				// are written, so the stored data holds just the changes.
				VeldaNiaProgressUhr settings = new VeldaNiaProgressUhr();

				result = serialize.serializeDefaultAttribute();

				if (!this.CloseafterMax.Equals(settings.CloseafterMax))
					serialize.addAttribut("CloseafterMax",this.CloseafterMax);
				if (!this.Intervalle.Equals(settings.Intervalle))
					serialize.addAttribut("Intervalle",this.Intervalle);
				if (!this.maxValue.Equals(settings.maxValue))
					serialize.addAttribut("maxValue",this.maxValue);
				if (!this.Rundenzaehler.Equals(settings.Rundenzaehler))
					serialize.addAttribut("Rundenzaehler",this.Rundenzaehler);
				if (!this.UhrFarbeVordergrund.Equals(settings.UhrFarbeVordergrund))
					serialize.addAttribut("UhrFarbeVordergrund",this.UhrFarbeVordergrund);
				if (!this.Value.Equals(settings.Value))
					serialize.addAttribut("Value",this.Value);
				settings.Dispose();

			}
			return result;
		}

		/// <summary>
		/// Die Klasse dieses Controls.
		/// </summary>
		public virtual string ClassName
		{
			get
			{
				return "VeldaNiaProgressUhr";
			}
		}

		/// <summary>
		/// Die Deserializier-Funktion
		/// </summary>
		/// <param name="Data">Deserialize-Dats.</param>
		/// <returns>Gibt eine Boolsche-Variable zurück ob Erfolgreich.</returns>
		public virtual bool Deserialize(VeldaNia.Serializer.Deserializer Data)
		{
			bool result = false;
			CtrlDeserializer deserialize = Data as CtrlDeserializer;
			if (deserialize != null)
			{
				result = deserialize.deserializeDefaultAttribute();

				if(deserialize.existsAttribut("CloseafterMax"))
					this.CloseafterMax = deserialize.getBool("CloseafterMax");
				// Intervalle and maxValue are restored before Value, because the Value setter
				// rejects anything above the current maxValue.
				if(deserialize.existsAttribut("Intervalle"))
					this.Intervalle = deserialize.getInt("Intervalle");
				if(deserialize.existsAttribut("maxValue"))
					this.maxValue = deserialize.getInt("maxValue");
				if(deserialize.existsAttribut("Rundenzaehler"))
					this.Rundenzaehler = deserialize.getInt("Rundenzaehler");
				if(deserialize.existsAttribut("UhrFarbeVordergrund"))
					this.UhrFarbeVordergrund = deserialize.getColor("UhrFarbeVordergrund");
				if(deserialize.existsAttribut("Value"))
					this.Value = deserialize.getInt("Value");
			}
			return result;
		}
		#endregion

		#region ISerializableComponent Members

		/// <summary>
		/// der EventManager
		/// </summary>
		public virtual ISerializableEventManager EventManager
		{
			get
			{
				return eventmanager;
			}
			set
			{
				eventmanager = value;
			}
		}

		#endregion


		#region IData Members

		/// <summary>
		/// Alle Typen angeben die übergeben und zurückgegeben werden können. Es können sich diese auch je nach eigenschaft ändern.
		/// </summary>
		public Type [] KnownDataTypes
		{
			get
			{
				// This lists the two shapes getData and setData accept. The array is ordered
				// Value, maxValue, Intervalle.
				Type [] ret = {typeof(int), typeof(int[])};
				return ret;
			}
		}
		/// <summary>
		/// Gibt die Daten zurück die von diesem Control kommen sollen.
		/// </summary>
		/// <param name="typ">Der Typ mit dem die hinzugabe ausgeführt werden soll.</param>
		/// <returns>Die hinzugefügten Daten.</returns>
		public object getData(Type typ)
		{
			if (typ.Equals(typeof(int)))
			{
				return Value;
			}
			if (typ.Equals(typeof(int[])))
			{
				int[] ia = new int[3];
				ia[0]=Value;
				ia[1]=maxValue;
				ia[2]=Intervalle;
				return ia;
			}
			return null;
		}
		/// <summary>
		/// Setzt die Daten im Control.
		/// </summary>
		/// <param name="Data">Die Daten als Objekt</param>
		/// <returns>Ob alles Funktioniert hat.</returns>
		public bool setData(object Data)
		{
			bool ret=true;
			try
			{
				// The cast works only for a boxed int. Anything else, including null, throws and
				// falls through to the array handling below.
				Value = (int)Data;
			}
			catch
			{
				int [] ia = Data as int [];
				if (ia != null)
				{
					foreach(int i in ia)
					{
						// Any negative entry rejects the whole array before anything is changed.
						if (i<0)
							ret=false;
					}
					if (ret)
					switch (ia.Length)
					{
						case 1:
							// A single value must be strictly below maxValue, so the full value
							// itself is rejected here. The Value setter would accept it.
							if (ia[0]<maxValue)
							{
								Value=ia[0];
							}
							else
								ret=false;
							break;
						case 2:
							// Value is reset first so that lowering maxValue below the current
							// value does not throw. The larger of the two numbers becomes maxValue
							// and the smaller becomes Value, in either order, e.g. {5, 20} and
							// {20, 5} both give Value 5 and maxValue 20.
							Value=0;
							if (ia[0]>ia[1])
							{
								maxValue=ia[0];
								Value=ia[1];
							}
							else
							{
								maxValue=ia[1];
								Value=ia[0];
							}
							break;
						case 3:
							// A third entry of 0 is refused, so an interval taken from the array
							// is always positive.
							if (ia[2]>0)
							{
								Value=0;
								if (ia[0]>ia[1])
								{
									maxValue=ia[0];
									Value=ia[1];
								}
								else
								{
									maxValue=ia[1];
									Value=ia[0];
								}
								Intervalle=ia[2];
							}
							else
								ret=false;
							break;
						default:
							ret=false;
							break;
					}
					return ret;
				}
				ret=false;
			}
			return ret;
		}
		#endregion

		#region IACoMSerializable Members

		///<summary>
		///Der Name des Controls.
		/// </summary>
		[DefaultValue(typeof (string)), Category("Behavior"), Browsable(true), Description("Name des Steuerelementes."), EditorBrowsable(EditorBrowsableState.Always)]
		public new string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				base.Name = value;
			}
		}

		#endregion
	}
}

/*
 * Draws a button-like control with text, an image and a border, and changes border and image as
 * the mouse moves over it and presses it. On each paint, paintBorder returns the border thickness,
 * the primary element is placed first in the inner area, and the secondary element gets whatever
 * BenutzbarerPlatz leaves on the Direction side; a colour overlay is laid over everything last.
 * The mouse handlers share two pieces of state, BorderStyleIntern and Notifacation, which
 * paintBorder and BildConvert read to choose the border and the image. Serialize writes only
 * values that differ from a freshly built button, and Deserialize applies only the attributes that
 * are present.
 */
namespace PelmeLia
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using VeldaNia.Serializer;

	/// <summary>
	/// Beschreibung für VeldaNiaButton.
	/// </summary>
	[DefaultProperty("Text"),
	DefaultEvent("Click"),
	ToolboxBitmap(typeof(Button))]
	public class VeldaNiaButton : System.Windows.Forms.UserControl, ISerializableCtrl
	{
		/// <summary>
		/// for internal use only!
		/// </summary>
		private const ContentAlignment anyTop = ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private const ContentAlignment anyMiddle = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private const ContentAlignment anyBottom = ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private const ContentAlignment anyLeft = ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private const ContentAlignment anyCenter = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private const ContentAlignment anyRight = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private Image imgImage = null;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private Image imgRollOverImage = null;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private Image imgActionImage = null;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private ImageAppearanceStates enumImageAppearance = ImageAppearanceStates.passend; 
		/// <summary>
		/// for internal use only!
		/// </summary>
		private ContentAlignment enumImagePosition = ContentAlignment.TopCenter;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private ContentAlignment enumTextPosition = ContentAlignment.BottomCenter;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private PrimärElementStates enumPrimärElement = PrimärElementStates.Text;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private DockStyle sekundärDirection = DockStyle.Top;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private BorderStates enumBorderStyle = BorderStates.keinen;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private BorderStates BorderStyleIntern = BorderStates.keinen;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private Color colNotificationColor = Color.Transparent;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private NotifacationStates Notifacation = NotifacationStates.normal;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private bool bolEnableHover = true;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private bool bolEnableClick = true;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private bool bolEnableEnabled = true;
		/// <summary>
		/// for internal use only!
		/// </summary>
		private ISerializableEventManager eventmanager = null;

		public VeldaNiaButton()
		{
			// Wires the paint, resize and mouse handlers; without this call the control neither
			// draws itself nor reacts to the mouse.
			InitializeComponent();
		}
		/// <summary>
		/// for internal use only!
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null unless something assigns it, in which case only the base
			// cleanup runs.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			Name = "VeldaNiaButton";
			this.Resize += new System.EventHandler(this.VeldaNiaButton_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.VeldaNiaButton_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.VeldaNiaButton_Paint);
			this.MouseEnter += new System.EventHandler(this.VeldaNiaButton_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.VeldaNiaButton_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VeldaNiaButton_MouseDown);
		}
		
		#region Wichtigste Properties
		/// <summary>
		/// Legt die Art der Umrandung des Buttons fest.
		/// </summary>
		[Category("Appearance")]
		[Description("Legt die Art der Umrandung des Buttons fest.")]
		[Browsable(true)]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DefaultValue(typeof(Cursor))]

		public BorderStates BorderStyle
		{
			get
			{
				return enumBorderStyle;
			}
			set
			{
				// Both the configured style and the style currently drawn are set, so a new border
				// shows at once even while a hover or pressed style is active; MouseLeave and
				// MouseUp later restore from the configured value.
				enumBorderStyle=value;
				BorderStyleIntern=value;
				Invalidate();
			}
		}
		/// <summary>
		/// Legt die farbliche Makierung bei Mausereignissen fest.
		/// </summary>
		[Category("Appearance")]
		[Description("Legt die farbliche Makierung bei Mausereignissen fest.")]
		[Browsable(true)]
		[DefaultValueAttribute(typeof(Color))]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public Color NotificationColor
		{
			get
			{
				return colNotificationColor;
			}
			set
			{
				// Transparent switches the overlay off entirely; any other colour is painted over
				// the whole control with an alpha taken from the current mouse state.
				colNotificationColor=value;
				Invalidate();
			}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]	
		[Category("Appearance")]
		[Description("Legt die Beschriftung des Buttons fest oder gibt diese zurück.")]
		[DefaultValue(typeof(String))]
		[Browsable(true)]
		public new string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// A null value is ignored and the old text kept, but the control is still
				// repainted.
				if (value!=null)
				{
					base.Text=value;
				}
				this.Invalidate();
			}
		}
		
		#endregion

		#region Image-Properties
		/// <summary>
		/// Legt das auf dem Buttons anzuzeigende Bild fest.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Always)]
		[Category("Appearance")]
		[Description("Legt das auf dem Buttons anzuzeigende Bild fest.")]
		[Browsable(true)]
		[DefaultValue(null)]
		public Image Image
		{
			get
			{
				return imgImage;
			}
			set
			{
				imgImage=value;
				Invalidate();
			}
		}
		/// <summary>
		/// Legt Bild während eines RollOver-Ereignisses fest.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Always)]
		[Category("Appearance")]
		[Description("Legt Bild während eines RollOver-Ereignisses fest.")]
		[Browsable(true)]
		[DefaultValue(null)]
		public Image RollOverImage
		{
			get
			{
				return imgRollOverImage;
			}
			set
			{
				// Used only while the mouse state is hover; when null, BildConvert falls back to
				// Image.
				imgRollOverImage=value;
				Invalidate();
			}
		}
		/// <summary>
		/// Legt Bild während eines Click-Ereignisses fest.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Always)]
		[Category("Appearance")]
		[Description("Legt Bild während eines Click-Ereignisses fest.")]
		[Browsable(true)]
		[DefaultValue(null)]
		public Image ActionImage
		{
			get
			{
				return imgActionImage;
			}
			set
			{
				// Used only while the mouse state is down; when null, BildConvert falls back to
				// Image.
				imgActionImage=value;
				Invalidate();
			}
		}
		/// <summary>
		/// Legt fest, ob und ggf wie die Größe des Images verändert wird.
		/// </summary>
		[Category("Appearance")]
		[Description("Legt fest, ob und ggf wie die Größe des Images verändert wird.")]
		[Browsable(true)]
		[EditorBrowsableAttribute(EditorBrowsableState.Always)]
		[DefaultValue(typeof(ImageAppearanceStates))]
		public ImageAppearanceStates ImageAppearance
		{
			get
			{
				return enumImageAppearance;
			}
			set
			{
				// Also decides in BildConvert whether the source image is cloned at its own size
				// or rescaled to the free area.
				enumImageAppearance=value;
				Invalidate();
			}
		}
		/// <summary>
		/// Legt die Position innerhalb des Steuerelements fest, an der das Image gezeigt 
		/// wird. 
		/// </summary>
		[Category("Appearance")]
		[Description("Legt die Position innerhalb des Steuerelements fest, an der das Image gezeigt wird.")]
		[DefaultValue(typeof(ContentAlignment))]
		[Browsable(true)]
		[EditorBrowsableAttribute(EditorBrowsableState.Always)]
		public ContentAlignment ImagePosition
		{
			get
			{
				return enumImagePosition;
			}
			set
			{
				// Only the row and column parts of the alignment matter, because paintImage tests
				// it against the row and column masks.
				enumImagePosition=value;
				Invalidate();
			}
		}
		#endregion

		#region Text-Properties
		/// <summary>
		/// Legt die Position innerhalb des Steuerelements fest, an der der Text gezeigt 
		/// wird.
		/// </summary>
		[Category("Appearance")]
		[Description("Legt die Position innerhalb des Steuerelements fest, an der der Text gezeigt wird.")]
		[EditorBrowsableAttribute(EditorBrowsableState.Always)]
		[Browsable(true)]
		[DefaultValue(typeof(ContentAlignment))]
		public ContentAlignment TextPosition
		{
			get
			{
				return enumTextPosition;
			}
			set
			{
				enumTextPosition=value;
				Invalidate();
			}
		}

		#endregion

		#region Primär-/Sekundär-Properties
		/// <summary>
		/// Das Primärelement ist unabhängig von Größe und Positionierung des Sekundärelements immer sichtbar.
		/// </summary>
		[Category("Appearance")]
		[Description("Das Primärelement ist unabhängig von Größe und Positionierung des Sekundärelements immer sichtbar.")]
		[Browsable(true)]
		[DefaultValue(typeof(PrimärElementStates))]
		[EditorBrowsableAttribute(EditorBrowsableState.Always)]
		public PrimärElementStates PrimärElement
		{
			get
			{
				return enumPrimärElement;
			}
			set
			{
				// Decides which element paints first and so claims its position in the full inner
				// area; the other element only gets the space left over.
				enumPrimärElement=value;
				Invalidate();
			}
		}
		/// <summary>
		/// Bestimmt vom Primärelement ausgehend die Richtung, in der das Sekundärelement 
		/// angezeigt wird. 
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Always)]
		[Category("Appearance")]
		[Description("Bestimmt vom Primärelement ausgehend die Richtung, in der das Sekundärelement angezeigt wird.")]
		[Browsable(true)]
		[DefaultValue(typeof(DockStyle))]
		public DockStyle Direction
		{
			get
			{
				return sekundärDirection;
			}
			set
			{
				// None hides the secondary element, since paintText or paintImage then returns
				// early; Fill gives both elements the whole inner area.
				sekundärDirection=value;
				Invalidate();
			}
		}
		#endregion

		#region Users Interaction
		/// <summary>
		/// Schaltet den Hover-Effect ein oder aus
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[Category("Behavior")]
		[Description("Schaltet den Hover-Effect ein oder aus")]
		[Browsable(true)]
		[DefaultValue(typeof(bool))]
		public bool EnableHover
		{
			get
			{
				return bolEnableHover;
			}
			set
			{
				bolEnableHover=value;
				// Resets the drawn border and mouse state, so switching hover off while the
				// pointer is over the control leaves no hover look behind.
				BorderStyleIntern=BorderStyle;
				Notifacation=NotifacationStates.normal;
				Invalidate();
			}
		}
		/// <summary>
		/// Schaltet die Visualisierung des Clickereignisses ein oder aus
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[Category("Behavior")]
		[Description("Schaltet die Visualisierung des Clickereignisses ein oder aus")]
		[Browsable(true)]
		[DefaultValue(typeof(bool))]
		public bool EnableClick
		{
			get
			{
				return bolEnableClick;
			}
			set
			{
				bolEnableClick=value;
				// Same reset as EnableHover, so switching click feedback off mid-press leaves no
				// pressed look behind.
				BorderStyleIntern=BorderStyle;
				Notifacation=NotifacationStates.normal;
				Invalidate();
			}
		}
		/// <summary>
		/// Schaltet die Visualisierung der Enabled-Eigenschaft ein oder aus
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[Category("Behavior")]
		[Description("Schaltet die Visualisierung der Enabled-Eigenschaft ein oder aus")]
		[Browsable(true)]
		[DefaultValue(typeof(bool))]
		public bool EnableEnabled
		{
			get
			{
				return bolEnableEnabled;
			}
			set
			{
				// Only affects how a disabled control looks: when set, the paint handler fades the
				// disabled control with a BackColor wash.
				bolEnableEnabled=value;
				Invalidate();
			}
		}
		#endregion

		#region Kontrollmethodenkonglomerat(Zeichnen etc.)
		// für internen Gebrauch
		private void VeldaNiaButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//umrandenen StartBereich definieren
			e.Graphics.PageUnit=GraphicsUnit.Pixel;
			// Records whether the text was already drawn, so it is not drawn a second time after
			// the image.
			bool bolTextFirst=false;
			RectangleF rectBelegt = new RectangleF(0,0,0,0);
			//Rahmen zeichnen
			int Bordergroesse=paintBorder(e.Graphics);
			// With Fill both elements share the whole inner area, so the image is drawn first and
			// the text on top of it, even when Text is primary.
			if ((PrimärElement==PrimärElementStates.Text)&& //wenn Text. 
				(Direction!=DockStyle.Fill))					// und wenn außerdem nicht nur Text angezeigt wird.
			{
				bolTextFirst=true;
				// rectBelegt is still empty here, so the text is placed in the full inner area and
				// its rectangle then bounds the space left for the image.
				rectBelegt=paintText(e.Graphics,rectBelegt,Bordergroesse); //dann zeichee Text anhand von rectBelegt
			}
			// The image gets the space beside rectBelegt in Direction, or the full inner area when
			// nothing has been drawn yet.
			rectBelegt=paintImage(e.Graphics,rectBelegt,Bordergroesse); //dann zeichne Image anhand von rectBelegt
			if (!bolTextFirst)
			{
				rectBelegt=paintText(e.Graphics,rectBelegt,Bordergroesse); //dann zeichne Text anhand von rectBelegt
			}
			// The overlay comes last so it tints border, image and text alike. The numeric value
			// of Notifacation is used as its alpha, so each mouse state gives its own strength of
			// tint. When the control is disabled and EnableEnabled is set, a BackColor wash with
			// alpha 160 fades the content instead.
			if (Enabled)
			{
				if (!NotificationColor.Equals(Color.Transparent))
				{
					//NotificationsFlächer zeichnen
					e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb((int)Notifacation,NotificationColor)),0,0,Width,Height);
				}
			}
			else if (EnableEnabled)
			{
				//NotificationsFlächer zeichnen
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(160,BackColor)),0,0,Width,Height);
			}
		}
		/// <summary>
		/// Draws the border for BorderStyleIntern, which holds the hover or pressed variant
		/// whenever the mouse handlers have changed it, and returns its thickness in pixels: 0 for
		/// keinen or any unmatched value, 1 for einfach and 2 for the rest. Callers shrink the
		/// usable area by this amount on each side.
		/// </summary>
		private int paintBorder(Graphics g)
		{
			int iBordergroesse=0;
			switch (BorderStyleIntern)
			{
				case BorderStates.einfach:
					iBordergroesse=1;
					// Width-1 and Height-1 put the right and bottom edges on the last visible
					// pixel; a rectangle reaching Width would be clipped away.
					g.DrawRectangle(new Pen(Color.Black,iBordergroesse),0,0,Width-iBordergroesse,Height-iBordergroesse);
					break;
				// vertieft and erhaben draw the same lines with black and white swapped: a
				// half-transparent outer rectangle plus inner lines in the opposite shade, giving
				// a sunken or raised frame.
				case BorderStates.vertieft:
					iBordergroesse=2;
					g.DrawRectangle(new Pen(Color.FromArgb(128,Color.Black),1),0,0,Width-2,Height-2);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.White),1),2,1,Width-3,1);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.White),1),1,1,1,Height-3);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.White),1),Width-1,Height-1,0,Height-1);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.White),1),Width-1,Height-2,Width-1,0);
					break;
				case BorderStates.erhaben:
					iBordergroesse=2;
					g.DrawRectangle(new Pen(Color.FromArgb(128,Color.White),1),0,0,Width-2,Height-2);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.Black),1),2,1,Width-3,1);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.Black),1),1,1,1,Height-3);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.Black),1),Width-1,Height-1,0,Height-1);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.Black),1),Width-1,Height-2,Width-1,0);
					break;
				// abgesenkt draws a 2-pixel black top and left edge with light bottom and right
				// edges; angehoben reverses the shading, light at the top left and dark at the
				// bottom right.
				case BorderStates.abgesenkt:
					iBordergroesse=2;
					g.DrawLine(new Pen(Color.Black,iBordergroesse),1,0,Width,0);
					g.DrawLine(new Pen(Color.Black,iBordergroesse),0,0,0,Height);

					g.DrawLine(new Pen(Color.FromArgb(128,Color.White),1),Width-1,Height,Width-1,0);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.White),1),Width,Height-1,0,Height-1);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.White),1),Width-2,Height,Width-2,1);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.White),1),Width,Height-2,1,Height-2);
					break;
				case BorderStates.angehoben:
					iBordergroesse=2;
					g.DrawLine(new Pen(Color.FromArgb(128,Color.White),iBordergroesse),1,0,Width,0);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.White),iBordergroesse),0,0,0,Height);

					g.DrawLine(new Pen(Color.Black,1),Width-1,Height,Width-1,0);
					g.DrawLine(new Pen(Color.Black,1),Width,Height-1,0,Height-1);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.Black),1),Width-2,Height,Width-2,1);
					g.DrawLine(new Pen(Color.FromArgb(128,Color.Black),1),Width,Height-2,1,Height-2);
					break;
			}
			return iBordergroesse;			
		}
		/// <summary>
		/// Draws Text into the free area and returns the rectangle it takes up, which the next
		/// element uses to find its own space. When the primary element is Image and Direction is
		/// None, the text is the hidden secondary element: nothing is drawn and rectBelegt comes
		/// back unchanged.
		/// </summary>
		private RectangleF paintText(Graphics g, RectangleF rectBelegt,int Bordergroesse)
		{
			RectangleF rectFree; //frei verfügbarer Raum
			if ((PrimärElement==PrimärElementStates.Text)||(Direction!=DockStyle.None))
			{
				rectFree = BenutzbarerPlatz(rectBelegt,Bordergroesse);
			}
			else
			{
				return rectBelegt;
			}
			RectangleF rectText=new RectangleF(rectFree.X,0,0,0);
			// Measuring with the free width as the layout width wraps long text, so the height
			// grows with the number of lines.
			rectText.Height=g.MeasureString(Text,Font,Convert.ToInt32(rectFree.Width)).Height;
			rectText.Width =g.MeasureString(Text,Font,Convert.ToInt32(rectFree.Width)).Width;

			// ContentAlignment members are single bits, so ANDing with the row masks tells top,
			// middle and bottom apart; the column masks below do the same for left, centre and
			// right.
			if ((TextPosition & anyTop) != 0) 
			{
				rectText.Y=rectFree.Y;
			}
			else if((TextPosition & anyMiddle) != 0) 
			{
				// Example: a free area at Y 2 with height 35 and a text height of 15 give Y = 2 +
				// (35-15)/2 = 12.
				rectText.Y=rectFree.Y+(rectFree.Height-rectText.Height)/2;
			}
			else if((TextPosition & anyBottom) != 0) 
			{
				rectText.Y=rectFree.Y+rectFree.Height-rectText.Height;
			}

			if ((TextPosition & anyLeft) != 0) 
			{
				//rectText.X bleibt unverändert
			}
			else if((TextPosition & anyCenter) != 0) 
			{
				// Example: a free width of 95 and a text width of 41 shift the text right by
				// (95-41)/2 = 27.
				rectText.X+=(rectFree.Width-rectText.Width)/2;
			}
			else if((TextPosition & anyRight) != 0) 
			{
				rectText.X+=rectFree.Width-rectText.Width;
			}

			// The measured rectangle is also the layout box, so the text wraps exactly as it did
			// when measured.
			g.DrawString(Text,Font,new SolidBrush(ForeColor),rectText);
			return rectText;
		}

		/// <summary>
		/// Draws the image for the current mouse state into the free area and returns its
		/// rectangle. It returns rectBelegt unchanged when the image is the hidden secondary
		/// element (primary Text, Direction None) or when BildConvert yields null.
		/// </summary>
		private RectangleF paintImage(Graphics g, RectangleF rectBelegt,int Bordergroesse)
		{
			RectangleF rectImage=rectBelegt;
			RectangleF rectFree;//frei verfügbarer Raum
			if ((PrimärElement==PrimärElementStates.Image)|| (Direction!=DockStyle.None))
			{
				rectFree = BenutzbarerPlatz(rectBelegt,Bordergroesse);
			}
			else
			{
				return rectBelegt;
			}
			// For gestreckt and passend the image comes back already scaled, so its size here is
			// the size to place.
			Image img= BildConvert(rectFree);
			if (img==null)
			{
				return rectBelegt;
			}
			PointF ptDelta=new PointF(0,0);
			// ptDelta is the offset inside the free area, worked out from the row and column of
			// ImagePosition in the same way as for the text.
			if ((ImagePosition & anyTop) != 0) 
			{
				ptDelta.Y=0;
			}
			else if((ImagePosition & anyMiddle) != 0) 
			{
				ptDelta.Y=(rectFree.Height-img.Height)/2;
			}
			else if((ImagePosition & anyBottom) != 0) 
			{
				ptDelta.Y=rectFree.Height-img.Height;
			}
			if ((ImagePosition & anyLeft) != 0) 
			{
				ptDelta.X=0;
			}
			else if((ImagePosition & anyCenter) != 0)
			{
				ptDelta.X=(rectFree.Width-img.Width)/2;
			}
			else if((ImagePosition & anyRight) != 0) 
			{
				ptDelta.X=rectFree.Width-img.Width;
			}
			rectImage=new RectangleF(rectFree.X+ptDelta.X,rectFree.Y+ptDelta.Y,img.Width,img.Height);
			// Clamping keeps the image's start inside the free area and its size no bigger than
			// it. Example: a free area at X 2 with width 95 and a centred 120-pixel image give
			// offset (95-120)/2 = -12.5 and X -10.5, clamped to 2, with the width cut to 95.
			rectImage.X=(rectImage.X<rectFree.X)?rectFree.X:rectImage.X;
			rectImage.Y=(rectImage.Y<rectFree.Y)?rectFree.Y:rectImage.Y;
			rectImage.Width=(rectImage.Width>rectFree.Width)?rectFree.Width:rectImage.Width;
			rectImage.Height=(rectImage.Height>rectFree.Height)?rectFree.Height:rectImage.Height;
			if (ImageAppearance.Equals(ImageAppearanceStates.gekachelt))
			{
				// Tiling ignores ImagePosition and fills the whole free area, which is also the
				// rectangle returned.
				rectImage=rectFree;
				gekacheltesImage(img,rectImage,g);
			}
			else if (ImageAppearance.Equals(ImageAppearanceStates.einfach))
			{
				// einfach draws the image at its own size, cropped to rectImage from its top-left
				// corner.
				einfachesImage(g,rectImage,new PointF(0,0),img);
			}
			else
			{
				// For gestreckt and passend the bitmap already fits, so it is drawn at about its
				// own size; a larger image is squeezed into the clamped rectangle.
				g.DrawImage(img,rectImage);
			}
			// img is a separate copy made by BildConvert, so disposing it leaves Image,
			// RollOverImage and ActionImage untouched.
			img.Dispose();
			return rectImage;
		}
		/// <summary>
		/// Chooses the image for the current mouse state and falls back to Image when the state
		/// image is null. It returns null when Image itself is null or a scaled size is zero or
		/// less. The result is otherwise always a new Image built from the source: a clone or a
		/// rescaled Bitmap, which paintImage disposes once drawn.
		/// </summary>
		private Image BildConvert(RectangleF rect)
		{
			Image Source=null;
			switch (Notifacation)
			{
				case NotifacationStates.normal:
					Source=Image;
					break;
				case NotifacationStates.hover:
					Source=RollOverImage;
					break;
				case NotifacationStates.down:
					Source=ActionImage;
					break;
			}
			if(Source==null)
			{
				if (Image==null)
				{
					return null;
				}
				else
				{
					Source=Image;
				}
			}
			double dFactX;
			double dFactY;
			switch(ImageAppearance)
			{
				case ImageAppearanceStates.einfach:
					Source=(Image)Source.Clone();
					break;
				case ImageAppearanceStates.gekachelt:
					Source=(Image)Source.Clone();
					break;
				case ImageAppearanceStates.gestreckt:
					// gestreckt scales each axis on its own and fills the free area up to
					// truncation. Example: a free area of 95 by 35 and a 40 by 20 image give
					// factors 2.375 and 1.75 and a 95 by 35 bitmap.
					dFactX=rect.Width/Source.Width;
					dFactY=rect.Height/Source.Height;
					// As below, a free area of zero or less gives null and no image.
					try
					{
						Source=new Bitmap(Source,(int)(Source.Width*dFactX),(int)(Source.Height*dFactY));
					}
					catch
					{
						Source=null;
					}
					break;
				case ImageAppearanceStates.passend:
					dFactX=rect.Width/Source.Width;
					dFactY=rect.Height/Source.Height;
					double dFact;
					// passend takes the smaller factor so the whole image fits and keeps its
					// proportions. With the same numbers, 1.75 yields a 70 by 35 bitmap.
					dFact=(dFactX<dFactY?dFactX:dFactY);
					try
					{
						Source=new Bitmap(Source,(int)(Source.Width*dFact),(int)(Source.Height*dFact));
					}
					catch
					{
						Source=null;
					}
					break;
				default:
					Source=(Image)Source.Clone();
					break;
			}
			return Source;
		}
		/// <summary>
		/// Repeats the image in rows and columns from the free area's top-left; einfachesImage
		/// crops the tiles on the right and bottom edges. Example: a width of 50 and a 20-pixel
		/// image give tiles at X 0, 20 and 40, the last one 10 pixels wide.
		/// </summary>
		private void gekacheltesImage(Image Bild,RectangleF rect,Graphics g)
		{
			PointF ptPos=new PointF(0,0);
			while (ptPos.Y<rect.Height)
			{
				ptPos.X=0;
				while (ptPos.X<rect.Width)
				{
					einfachesImage(g,rect,ptPos,Bild);
					ptPos.X+=Bild.Width;
				}
				ptPos.Y+=Bild.Height;
			}
		}
		/// <summary>
		/// Draws the top-left part of img at ptStart inside rectFrei at one-to-one size, trimming
		/// width and height so nothing runs past the right or bottom edge of rectFrei.
		/// </summary>
		private void einfachesImage(Graphics g,RectangleF rectFrei,PointF ptStart,Image img)
		{
			RectangleF rectDestUsablePart=new RectangleF(rectFrei.X+ptStart.X,rectFrei.Y+ptStart.Y,0,0);
			RectangleF rectSourceUsablePart= new RectangleF(0,0,0,0);
			if ((ptStart.X+img.Width)>rectFrei.Width)
			{
				rectDestUsablePart.Width=rectFrei.Width-ptStart.X;	
			}
			else
			{
				rectDestUsablePart.Width=img.Width;
			}
			if ((ptStart.Y+img.Height)>rectFrei.Height)
			{
				rectDestUsablePart.Height=rectFrei.Height-ptStart.Y;
			}
			else
			{
				rectDestUsablePart.Height=img.Height;
			}
			rectSourceUsablePart.Width=rectDestUsablePart.Width;
			rectSourceUsablePart.Height=rectDestUsablePart.Height;
			// Source and destination have the same width and height and GraphicsUnit.Pixel is
			// used, so the part is copied without scaling.
			g.DrawImage(img,rectDestUsablePart,rectSourceUsablePart,GraphicsUnit.Pixel);
		}
		/// <summary>
		/// Returns the space the next element may use: the area inside the border when rec is
		/// empty, otherwise the strip on the Direction side of rec. Direction None or any unmatched
		/// value keeps the full inner area.
		/// </summary>
		private RectangleF BenutzbarerPlatz(RectangleF rec,int Bordergroesse)
		{
			RectangleF rectSaved=new RectangleF(Bordergroesse,Bordergroesse,Width-2*Bordergroesse,Height-2*Bordergroesse);
			if (!rec.IsEmpty)
			{
				switch (Direction)
				{
					case DockStyle.Top:
						// Top means the strip above rec, from the border down to rec's top edge.
						// Example: width 100, border 2 and text at Y 20 give (2, 2, 96, 18) before
						// the clamp below.
						rectSaved=new RectangleF(Bordergroesse,Bordergroesse,
							Width-2*Bordergroesse,rec.Top-Bordergroesse);
						break;
					case DockStyle.Bottom:
						// Bottom, Left and Right work the same way and take the strip below, left
						// of or right of rec, out to the border.
						rectSaved=new RectangleF(Bordergroesse,rec.Top+rec.Height,Width-2*Bordergroesse,
							Height-(rec.Top+rec.Height)-Bordergroesse);
						break;
					case DockStyle.Left:
						rectSaved=new RectangleF(Bordergroesse,Bordergroesse,rec.Left-Bordergroesse,
							Height-2*Bordergroesse);
						break;
					case DockStyle.Right:
						rectSaved=new RectangleF(rec.Left+rec.Width,Bordergroesse,
							Width-(rec.Left+rec.Width)-Bordergroesse,Height-2*Bordergroesse);
						break;
					case DockStyle.Fill:
						rectSaved=new RectangleF(Bordergroesse,Bordergroesse,Width-2*Bordergroesse,Height-2*Bordergroesse);
						break;
				}
			}
			// The clamp keeps the result inside the border, leaving one extra pixel free on the
			// right and bottom. Example: width 100, height 40 and border 2 turn the inner area (2,
			// 2, 96, 36) into (2, 2, 95, 35).
			rectSaved.X=(rectSaved.X<Bordergroesse)?Bordergroesse:rectSaved.X;
			rectSaved.Y=(rectSaved.Y<Bordergroesse)?Bordergroesse:rectSaved.Y;
			rectSaved.Width=(rectSaved.Width>(Width-rectSaved.X-(1+Bordergroesse)))?Width-rectSaved.X-(Bordergroesse+1):rectSaved.Width;
			rectSaved.Height=(rectSaved.Height>(Height-rectSaved.Y-(1+Bordergroesse)))?Height-rectSaved.Y-(Bordergroesse+1):rectSaved.Height;
			return rectSaved;
		}
		#endregion

		#region Events
		// für internen Gebrauch
		private void VeldaNiaButton_Resize(object sender, System.EventArgs e)
		{
			// Every position is worked out from Width and Height, so any change in size needs a
			// full repaint.
			Invalidate();
		}

		/// <summary>
		/// Switches the drawn border to a hover variant of the configured one: keinen, vertieft,
		/// erhaben and abgesenkt show einfach, while einfach and angehoben show angehoben.
		/// BorderStyle itself stays unchanged so MouseLeave can restore it.
		/// </summary>
		private void VeldaNiaButton_MouseEnter(object sender, System.EventArgs e)
		{
			if (EnableHover)
			{
				switch (BorderStyle)
				{
					case BorderStates.keinen:
						BorderStyleIntern=BorderStates.einfach;
						break;
					case BorderStates.einfach:
						BorderStyleIntern=BorderStates.angehoben;
						break;
					case BorderStates.vertieft:
						BorderStyleIntern=BorderStates.einfach;
						break;
					case BorderStates.erhaben:
						BorderStyleIntern=BorderStates.einfach;
						break;
					case BorderStates.abgesenkt:
						BorderStyleIntern=BorderStates.einfach;
						break;
					case BorderStates.angehoben:
						BorderStyleIntern=BorderStates.angehoben;
						break;
				}
				Notifacation=NotifacationStates.hover;
			}
			// Also repaints when only click feedback is on, because MouseUp calls this handler
			// after clearing the pressed look and relies on this repaint.
			if ( (EnableHover) || (EnableClick) )
			{
				Invalidate();
			}
		}

		private void VeldaNiaButton_MouseLeave(object sender, System.EventArgs e)
		{
			// With hover off, MouseEnter changed nothing, so there is nothing to restore.
			if (EnableHover)
			{
				BorderStyleIntern=BorderStyle;
				Notifacation=NotifacationStates.normal;
				Invalidate();
			}
		}

		/// <summary>
		/// Maps the configured border to a pressed variant: erhaben for vertieft and erhaben,
		/// abgesenkt for every other style. The down state it sets makes BildConvert pick
		/// ActionImage.
		/// </summary>
		private void VeldaNiaButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (EnableClick)
			{
				switch (BorderStyle)
				{
					case BorderStates.keinen:
						BorderStyleIntern=BorderStates.abgesenkt;
						break;
					case BorderStates.einfach:
						BorderStyleIntern=BorderStates.abgesenkt;
						break;
					case BorderStates.vertieft:
						BorderStyleIntern=BorderStates.erhaben;
						break;
					case BorderStates.erhaben:
						BorderStyleIntern=BorderStates.erhaben;
						break;
					case BorderStates.abgesenkt:
						BorderStyleIntern=BorderStates.abgesenkt;
						break;
					case BorderStates.angehoben:
						BorderStyleIntern=BorderStates.abgesenkt;
						break;
				}
				Notifacation=NotifacationStates.down;
				Invalidate();
			}
		}

		/// <summary>
		/// Clears the pressed look, then reuses the enter logic to show the hover look again; with
		/// hover off this keeps the configured border and repaints only when click feedback is on.
		/// </summary>
		private void VeldaNiaButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Notifacation=NotifacationStates.normal;
			BorderStyleIntern=BorderStyle;
			VeldaNiaButton_MouseEnter(sender,e);
		}
		#endregion
		#region ISerializableCtrl Members

		/// <summary>
		/// Returns false when Data is not a CtrlSerializer. Otherwise it writes the base
		/// attributes, whose result is returned, then writes each of this button's own properties
		/// only when it differs from a new default button, which is disposed afterwards. Images are
		/// written whenever they are set.
		/// </summary>
		public virtual bool Serialize(VeldaNia.Serializer.Serializer Data)
		{
			bool retVal=false;
			CtrlSerializer Serializer=Data as CtrlSerializer;
			if (Serializer!=null)
			{
				retVal=Serializer.serializeDefaultAttribute();
				VeldaNiaButton def = new VeldaNiaButton();
				if (Equals(ActionImage,null)==false)
				{
					Serializer.addAttribut("ActionImage",ActionImage);
				}
				if (Equals(BorderStyle,def.BorderStyle)==false)
				{
					// BorderStyle, ImageAppearance and PrimärElement are stored as int and cast
					// straight back in Deserialize, so their numeric values must stay stable for
					// stored data to read back.
					Serializer.addAttribut("BorderStyle",(int)BorderStyle);
				}
				if (Equals(Direction,def.Direction)==false)
				{
					Serializer.addAttribut("Direction",Direction);
				}
				if (Equals(EnableClick,def.EnableClick)==false)
				{
					Serializer.addAttribut("EnableClick",EnableClick);
				}
				if (Equals(EnableEnabled,def.EnableEnabled)==false)
				{
					Serializer.addAttribut("EnableEnabled",EnableEnabled);
				}
				if (Equals(EnableHover,def.EnableHover)==false)
				{
					Serializer.addAttribut("EnableHover",EnableHover);
				}
				if (Equals(Image,null)==false)
				{
					Serializer.addAttribut("Image",Image);
				}
				if (Equals(ImageAppearance,def.ImageAppearance)==false)
				{
					Serializer.addAttribut("ImageAppearance",(int)ImageAppearance);
				}
				if (Equals(ImagePosition,def.ImagePosition)==false)
				{
					Serializer.addAttribut("ImagePosition",ImagePosition);
				}
				if (Equals(NotificationColor,def.NotificationColor)==false)
				{
					Serializer.addAttribut("NotificationColor",NotificationColor);
				}
				// ResizeRedraw is the inherited Control flag and is stored alongside the button's
				// own properties.
				if (Equals(ResizeRedraw,def.ResizeRedraw)==false)
				{
					Serializer.addAttribut("ResizeRedraw",ResizeRedraw);
				}
				if (Equals(PrimärElement,def.PrimärElement)==false)
				{
					Serializer.addAttribut("PrimärElement",(int)PrimärElement);
				}
				if (Equals(RollOverImage,null)==false)
				{
					Serializer.addAttribut("RollOverImage",RollOverImage);
				}
				if (Equals(TextPosition,def.TextPosition)==false)
				{
					Serializer.addAttribut("TextPosition",TextPosition);
				}
				def.Dispose();
			}
			return retVal;
		}

		public virtual string ClassName
		{
			get
			{
				// A fixed name, so a subclass that doesn't override this reports the same class
				// name.
				return "VeldaNiaButton";
			}
		}

		/// <summary>
		/// Returns true and changes nothing when Data is not a CtrlDeserializer. Otherwise each
		/// attribute that is found goes through its property setter, which also repaints; missing
		/// attributes keep their current values instead of being reset.
		/// </summary>
		public virtual bool Deserialize(VeldaNia.Serializer.Deserializer Data)
		{
			bool retVal=true;
			CtrlDeserializer Deserializer=Data as CtrlDeserializer;
			if (Deserializer!=null)
			{
				retVal=Deserializer.deserializeDefaultAttribute();
				if (Deserializer.existsAttribut("ActionImage"))
				{
					ActionImage=Deserializer.getImage("ActionImage");
				}
				if (Deserializer.existsAttribut("BorderStyle"))
				{
					BorderStyle=(BorderStates)Deserializer.getInt("BorderStyle");
				}
				if (Deserializer.existsAttribut("Direction"))
				{
					Direction=Deserializer.getDockStyle("Direction");
				}
				if (Deserializer.existsAttribut("EnableClick"))
				{
					EnableClick=Deserializer.getBool("EnableClick");
				}
				if (Deserializer.existsAttribut("EnableEnabled"))
				{
					EnableEnabled=Deserializer.getBool("EnableEnabled");
				}
				if (Deserializer.existsAttribut("EnableHover"))
				{
					// The EnableClick and EnableHover setters reset the drawn border to
					// BorderStyle, which was already loaded above, so the loaded border is the one
					// drawn.
					EnableHover=Deserializer.getBool("EnableHover");
				}
				if (Deserializer.existsAttribut("Image"))
				{
					Image=Deserializer.getImage("Image");
				}
				if (Deserializer.existsAttribut("ImagePosition"))
				{
					ImagePosition=Deserializer.getContentAlignment("ImagePosition");				
				}
				if (Deserializer.existsAttribut("ImageAppearance"))
				{
					ImageAppearance=(ImageAppearanceStates)Deserializer.getInt("ImageAppearance");
				}
				if (Deserializer.existsAttribut("NotificationColor"))
				{
					NotificationColor=Deserializer.getColor("NotificationColor");
				}
				if (Deserializer.existsAttribut("ResizeRedraw"))
				{
					ResizeRedraw=Deserializer.getBool("ResizeRedraw");
				}
				if (Deserializer.existsAttribut("PrimärElement"))
				{
					PrimärElement=(PrimärElementStates)Deserializer.getInt("PrimärElement");
				}
				if (Deserializer.existsAttribut("RollOverImage"))
				{
					RollOverImage=Deserializer.getImage("RollOverImage");
				}
				if (Deserializer.existsAttribut("TextPosition"))
				{
					TextPosition=Deserializer.getContentAlignment("TextPosition");
				}
			}
			return retVal;
		}
		/// <summary>
		/// Maps the stored codes 0 to 3 to the appearance modes; any other number gives einfach.
		/// </summary>
		private ImageAppearanceStates loadImageAppearance(CtrlDeserializer Deserializer)
		{
			ImageAppearanceStates retVal=ImageAppearanceStates.einfach;
			switch (Deserializer.getInt("ImageAppearance"))
			{
				case 0:
					retVal=ImageAppearanceStates.einfach;
					break;
				case 1:
					retVal=ImageAppearanceStates.gekachelt;
					break;
				case 2:
					retVal=ImageAppearanceStates.gestreckt;
					break;
				case 3:
					retVal=ImageAppearanceStates.passend;
					break;
				default:
					retVal=ImageAppearanceStates.einfach;
					break;
			}
			return retVal;
		}
		/// <summary>
		/// Code 0 gives Image and 1 gives Text; any other number keeps the Text default.
		/// </summary>
		private PrimärElementStates loadPrimärElement(CtrlDeserializer Deserializer)
		{
			PrimärElementStates retVal=PrimärElementStates.Text;
			switch (Deserializer.getInt("PrimärElement"))
			{
				case 0:
					retVal=PrimärElementStates.Image;
					break;
				case 1:
					retVal=PrimärElementStates.Text;
					break;
			}
			return retVal;
		}
		/// <summary>
		/// Maps the stored codes 0 to 5 to the border styles; any other number gives einfach.
		/// </summary>
		private BorderStates loadBorderStates(CtrlDeserializer Deserializer)
		{
			BorderStates retVal=BorderStates.einfach;

			switch (Deserializer.getInt("BorderStyle"))
			{
				case 0:
					retVal=BorderStates.abgesenkt;
					break;
				case 1:
					retVal=BorderStates.angehoben;
					break;
				case 2:
					retVal=BorderStates.einfach;
					break;
				case 3:
					retVal=BorderStates.erhaben;
					break;
				case 4:
					retVal=BorderStates.keinen;
					break;
				case 5:
					retVal=BorderStates.vertieft;
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Only holds the value; the getter and setter do no other work.
		/// </summary>
		public virtual ISerializableEventManager EventManager
		{
			get
			{
				return eventmanager;
			}
			set
			{
				eventmanager=value;
			}
		}

		#endregion

		#region ISerializableComponent Members

		[Browsable(true)]
		[Description("Name des Steuerelementes.")]
		[Category("Behavior")]
		[DefaultValueAttribute(typeof(string))]
		[EditorBrowsableAttribute(EditorBrowsableState.Always)]
		public new string Name
		{
			// Hides Control.Name only to add designer attributes; both accessors go straight to
			// the base property.
			get
			{
				return base.Name;
			}
			set
			{
				base.Name=value;
			}
		}

		#endregion
	}
}

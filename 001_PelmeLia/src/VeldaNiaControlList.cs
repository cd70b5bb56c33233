/*
 * Arranges the controls of a VeldaNiaListe inside an auto-scrolling inner panel. Any change to the
 * list, and any actual change of a layout property, runs list_Event_Change. That method detaches
 * controls that have left the list, copies the list into anzeigeliste, works out the cell size and
 * centres each visible control in its cell. Each cell is either the fixed element size or the
 * largest control, plus the spacing. Serialize and Deserialize store only the layout settings; the
 * list itself is exchanged through the IData members.
 */
namespace PelmeLia
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.ComponentModel;
    using VeldaNia.Serializer;

	/// <summary>
	/// Panel that places the controls of a VeldaNiaListe in a grid of equal cells, filled row by
	/// row or column by column.
	/// </summary>
	[ToolboxBitmap(typeof(VeldaNiaControlList),"VeldaNiaBildAlbum.bmp")]
    public class VeldaNiaControlList : System.Windows.Forms.UserControl, ISerializableCtrl, VeldaNia.Serializer.DataSerializer.IData
    {
        /// <summary>
        /// Source of the displayed controls; the control keeps a change subscription only on the
        /// current list.
        /// </summary>
        private VeldaNiaListe list;
		/// <summary>
		/// Entries of the list as of the last layout pass, used to find the ones removed since.
		/// </summary>
		System.Collections.ArrayList anzeigeliste = new System.Collections.ArrayList() ; 
		int abstandhorizontal = 0 ; 
		int abstandvertikal = 0 ; 
		/// <summary>
		/// Cells per row when Orientation is Vertical, cells per column when Horizontal. It is kept
		/// above zero because the layout uses it as a modulus.
		/// </summary>
		int zeilen_spalten = 1 ; 
		/// <summary>
		/// When true, every control is forced to elementsizeX by elementsizeY before layout; when
		/// false, the cell grows to fit the largest control.
		/// </summary>
		bool resize = false ; 
		int elementsizeX = 0 ; 
		int elementsizeY = 0 ; 
		/// <summary>
		/// Cell height and width, spacing included, as computed by the last layout pass.
		/// </summary>
		int maxsizey = 0 ; 
		int maxsizex = 0 ; 
		System.Windows.Forms.Orientation ausrichtung = Orientation.Horizontal ; 
		System.Windows.Forms.Panel panel1;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// InitializeComponent runs first so that panel1 exists before BorderStyle is read or any
        /// control is parented to it.
        /// </summary>
        public VeldaNiaControlList()
        {
            InitializeComponent();
			list = new VeldaNiaListe() ; 
			list.Event_Change += new VeldaNiaListe.Change( this.list_Event_Change ) ; 
        }
		[
		Category("Element")
		]
		public bool Element_resize
		{
			get
			{
				return resize ; 
			}
			set
			{
				// Like the other layout setters, this relays out only when the value actually
				// changes.
				if( resize != value) 
				{
					resize = value ; 
					list_Event_Change(this.list) ; 
				}
			}
		}
		[
		Category("Element")
		]
		public int ElementSizeX
		{
			get
			{
				return elementsizeX ; 
			}
			set
			{
				// Negative sizes are ignored silently, whereas the spacing setters throw on them.
				if( value >= 0 && elementsizeX != value) 
				{
					elementsizeX = value ; 
					list_Event_Change(this.list) ; 
				}
			}
		}
		[
		Category("Appearance")
		]
		public BorderStyle BorderStyle
		{
			get
			{
				return panel1.BorderStyle ; 
			}
			set
			{
				panel1.BorderStyle = value ; 
			}
		}
		[
		Category("Element")
		]
		public int ElementSizeY
		{
			get
			{
				return elementsizeY ; 
			}
			set
			{
				if( value >= 0 && elementsizeY != value) 
				{
					elementsizeY = value ; 
					list_Event_Change(this.list) ; 
				}
			}
		}
		[
		Category("Anordnung")
		]
		public int Zeilen_Spalten
		{
			get
			{
				return zeilen_spalten ; 
			}
			set
			{
				// Zero or less throws, which also keeps the layout's modulus from dividing by
				// zero.
				if( value > 0) 
				{
					if( value != zeilen_spalten) 
					{
						zeilen_spalten = value ; 
						list_Event_Change(this.list) ; 
					}
				}else
				{
					throw new ArgumentOutOfRangeException("Zeilen_Spalten",value,"Wert muss größer 0 sein.") ; 
				}
			}
		}
		[
		Category("Anordnung")
		]
		public int VertikalerAbstand
		{
			get
			{
				return abstandvertikal ; 
			}
			set
			{
				if( value >=0) 
				{
					if( value != abstandvertikal) 
					{
						abstandvertikal = value ; 
						list_Event_Change(this.list) ; 
					}
				}else
				{
					throw new ArgumentOutOfRangeException("HorizontalerAbstand",value,"Wert muss größer gleich 0 sein.") ; 
				}
			}
		}
		[
		Category("Anordnung")
		]
		public  int HorizontalerAbstand
		{
			get
			{
				return abstandhorizontal ; 
			}
			set
			{
				if( value >=0) 
				{
					if( value != abstandhorizontal) 
					{
						abstandhorizontal = value ; 
						list_Event_Change(this.list) ; 
					}
				}else
				{
					throw new ArgumentOutOfRangeException("VertikalerAbstand",value,"Wert muss größer gleich 0 sein.") ; 
				}
			}
		}
		[
		Category("Element"),
		Browsable(false)
		]
		public  VeldaNiaListe Inhalt
		{
			get
			{
				return list ; 
			}
			set
			{
				// Moves the change subscription from the old list to the new one before laying
				// out, so only the current list can trigger a relayout.
				if( list != value) 
				{
					list.Event_Change -= new VeldaNiaListe.Change( this.list_Event_Change ) ; 
					list = value ; 
					list.Event_Change += new VeldaNiaListe.Change( this.list_Event_Change ) ; 
					list_Event_Change(this.list) ; 
				}
			}
		}
		[
		Category("Anordnung")
		]
		public System.Windows.Forms.Orientation Orientation
		{
			get
			{
				return ausrichtung ; 
			}
			set
			{
				if( ausrichtung != value) 
				{
					ausrichtung  = value ; 
					list_Event_Change(this.list) ; 
				}
			}

		}
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
                // Removes the subscription so the list no longer holds a delegate into this
                // disposed control.
                list.Event_Change -= new VeldaNiaListe.Change( this.list_Event_Change ) ; 
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.panel1.AutoScroll = true;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(192, 208);
			this.panel1.TabIndex = 0;
			// 
			// VeldaNiaControlList
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.panel1);
			this.Name = "VeldaNiaControlList";
			this.Size = new System.Drawing.Size(192, 208);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Runs on every list change and on each layout-setting change; sender must be the
		/// VeldaNiaListe being shown. Layout stays suspended for the whole pass and is resumed at
		/// the end.
		/// </summary>
		private void list_Event_Change(object sender)
		{
			VeldaNiaListe li = (VeldaNiaListe)sender ; 
			this.SuspendLayout() ; 

			// entferne gelöscht Elemente aus der Anzeige
			for( int c = 0 ; c < anzeigeliste.Count ; c++) 
			{
				// Entries that have left the list are detached from the panel; only objects with a
				// Left property are treated as controls. c steps back after RemoveAt so the entry
				// that moved into this index is not skipped.
				if( !li.Contains(anzeigeliste[c]) ) 
				{
					if( anzeigeliste[c].GetType() . GetProperty("Left") != null) 
						(anzeigeliste[c] as Control).Parent = null ; 
					anzeigeliste.RemoveAt(c) ; 
					c-- ; 
				}
			}


			// füge die neuen Elemente ein ... 
			anzeigeliste.Clear() ; 
			// The display list is rebuilt in list order, which is also the order in which cells
			// are filled.
			for( int c = 0 ; c < li.Count ; c++) 
			{
				anzeigeliste.Add( li[c] ) ; 
			}
			if( resize) 
			{
				for( int c = 0 ; c < anzeigeliste.Count ; c++) 
				{
					if(anzeigeliste[c].GetType().GetProperty("Left") != null) 
					{
						(anzeigeliste[c] as Control).Height = elementsizeY ; 
						(anzeigeliste[c] as Control).Width = elementsizeX ; 
						(anzeigeliste[c] as Control).Parent = panel1 ; 
					}
				}
                // With resize on, the cell is the fixed element size plus spacing; for example,
                // ElementSizeX 40 with HorizontalerAbstand 10 gives a 50-pixel-wide cell.
                maxsizex = elementsizeX + abstandhorizontal;
                maxsizey = elementsizeY + abstandvertikal;
			}else
			{
				maxsizex = 0 ; 
				maxsizey = 0 ; 
				for( int c = 0 ; c < anzeigeliste.Count ; c++) 
				{
					if( anzeigeliste[c].GetType().GetProperty("Left") != null) 
					{

						// Without resize, the cell fits the largest width and the largest height
						// found independently among all controls, hidden ones included.
						maxsizey = Math.Max((anzeigeliste[c] as Control).Height, maxsizey) ; 
						maxsizex = Math.Max((anzeigeliste[c] as Control).Width,maxsizex) ; 
						(anzeigeliste[c] as Control).Parent = panel1 ; 
					}
				}
                maxsizex += abstandhorizontal;
                maxsizey += abstandvertikal;
			}


			//setzte Positionen ... 
			if( ausrichtung == Orientation.Vertical) 
			{
				// Vertical fills rows. py starts at -1 so the first visible control opens row 0,
				// and every zeilen_spalten controls a new row starts at column 0. With
				// zeilen_spalten 3, controls 0 to 2 land in row 0 and control 3 in row 1.
				int py = -1 ; 
                int px = 0;
                int cstep = 0;
                for (int c = 0; c < anzeigeliste.Count; c++)
                {
                    // Each control is centred in its cell after the spacing offset. With a
                    // 50-pixel cell, HorizontalerAbstand 10 and a 40-wide control in column 1,
                    // Left = 50*1 + 10 + (50-40)/2 = 65.
                    if ((anzeigeliste[c].GetType().GetProperty("Left") != null) && ((anzeigeliste[c]as Control).Visible))
                    {
                        if (cstep % zeilen_spalten == 0)
                        {
                            py++;
                            px = 0;
                        }
                        (anzeigeliste[c] as Control).Left = maxsizex * px+abstandhorizontal + (maxsizex-(anzeigeliste[c] as Control).Width)/2 ; 
                        (anzeigeliste[c] as Control).Top = maxsizey * py+abstandvertikal+ (maxsizey-(anzeigeliste[c] as Control).Height)/2 ; 
                        px++;
                        // Only visible controls advance cstep, so hidden controls leave no gap in
                        // the grid.
                        cstep++ ;
				    }
			    }
            }else
			{
                // Horizontal fills columns. px starts at -1 so the first visible control opens
                // column 0, and every zeilen_spalten controls the next column starts again at row
                // 0.
                int py = 0;
                int px = -1;
                int cstep = 0;
				for( int c = 0 ; c < anzeigeliste.Count ; c++) 
				{
					if(( anzeigeliste[c].GetType() . GetProperty("Left") != null) && ((anzeigeliste[c]as Control).Visible)) 
					{
                        if (cstep % zeilen_spalten == 0)
                        {
                            py = 0;
                            px++;
                        }
                        (anzeigeliste[c] as Control).Left = maxsizex * px+abstandhorizontal + (maxsizex-(anzeigeliste[c] as Control).Width)/2 ; 
                        (anzeigeliste[c] as Control).Top = maxsizey * py+abstandvertikal+ (maxsizey-(anzeigeliste[c] as Control).Height)/2 ; 
						py++ ;
                        cstep++ ;
                    }
				}
			}
			this.ResumeLayout() ; 
		}

        #endregion
		#region serialiser Member
		private ISerializableEventManager eventmanager=null;
		public virtual  ISerializableEventManager EventManager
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
		/// <summary>
		/// Writes all eight layout settings every time, without comparing them to defaults. The
		/// direct cast throws for any serializer that is not a CtrlSerializer.
		/// </summary>
		public virtual  bool Serialize(VeldaNia.Serializer.Serializer Data) 
		{
			CtrlSerializer serializer = (CtrlSerializer)Data ; 
			bool retValue = serializer.serializeDefaultAttribute() ; 
			serializer.addAttribut("BorderStyle" , BorderStyle); 
			serializer.addAttribut("Element_resize", Element_resize) ; 
			serializer.addAttribut("ElementSizeX", ElementSizeX) ; 
			serializer.addAttribut("ElementSizeY", ElementSizeY) ; 
			serializer.addAttribut("HorizontalerAbstand", HorizontalerAbstand) ; 
			serializer.addAttribut("Orientation", Orientation) ; 
			serializer.addAttribut("VertikalerAbstand", VertikalerAbstand) ; 
			serializer.addAttribut("Zeilen_Spalten", Zeilen_Spalten) ; 
			return retValue ; 
		}

		public virtual  string ClassName
		{
			get
			{
				return "VeldaNiaControlList" ; 
			}
		}

		/// <summary>
		/// Any missing attribute or rejected value ends the restore with false and leaves the
		/// settings already applied in place. Each setter whose value changes triggers its own
		/// relayout. The result of the common-attribute step is not used.
		/// </summary>
		public virtual  bool Deserialize(VeldaNia.Serializer.Deserializer Data) 
		{
			bool res = true ; 
			try
			{
				CtrlDeserializer deserializer = Data as CtrlDeserializer ; 
				deserializer.deserializeDefaultAttribute() ; 

				this.BorderStyle = deserializer.getBorderStyle("BorderStyle") ; 
				this.Element_resize = deserializer.getBool("Element_resize") ; 
				this.ElementSizeX = deserializer.getInt("ElementSizeX") ; 
				this.ElementSizeY = deserializer.getInt("ElementSizeY") ; 
				this.HorizontalerAbstand = deserializer.getInt("HorizontalerAbstand") ; 
				this.Orientation = deserializer.getOrientation("Orientation") ; 
				this.VertikalerAbstand = deserializer.getInt("VertikalerAbstand") ; 
				this.Zeilen_Spalten = deserializer.getInt("Zeilen_Spalten") ; 
			}
			catch
			{
				res = false ; 
			}
			return res ; 

		}

		#endregion
        #region IData Members
        /// <summary>
        /// Offers only VeldaNiaListe, matching what getData returns and what setData accepts.
        /// </summary>
        public Type[] KnownDataTypes
        {
            get 
            {
                Type[] res = new Type[1];
                res[0] = typeof(VeldaNiaListe);
                return res;
            }
        }
        public object getData(Type typ)
        {
            if (typ.Equals(typeof(VeldaNiaListe)))
                return this.Inhalt;
            return null; 
        }
        /// <summary>
        /// Accepts only a VeldaNiaListe; anything else is ignored and returns false.
        /// </summary>
        public bool setData(object Data)
        {
            bool res = false;
            if (Data is VeldaNiaListe)
            {
                // Going through Inhalt moves the change subscription and relays out at once.
                this.Inhalt = (VeldaNiaListe)Data;
                res = true;
            }
            return res;
        }
        #endregion
	}
}

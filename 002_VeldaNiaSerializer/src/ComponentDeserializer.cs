namespace VeldaNia.Serializer
{
	using System;
	using System.ComponentModel;
	using System.Xml;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections.Specialized;
	using System.Windows.Forms;

	using VeldaNia.Serializer.Support;

	/// <summary>
	/// Wird zur Komponentenserialisierung benutzt. Auf Basis MS-Forms.
	/// Es werden lediglich die Attribute und die Controls
	/// serialisiert bzw. deserialisiert.
	/// Für Events und Menuserialisierung besser die Speziellen
	/// Serializer verwenden.
	/// </summary>
	public class ComponentDeserializer : VeldaNiaSerializableDeserializer
	{
		#region Variablen
		/// <summary>
		/// Das zu Serialisierende Objekt
		/// </summary>
		protected IComponent			komponente;

		#region Nodes
		private XmlNode					nodCtrls	 = null;	// Node mit den Controls
		private XmlNode					nodAttribs	 = null;	// Node mit den Attributen
		private XmlNode					nodEvents	 = null;	// Node mit den Eventhandlern
		private XmlNode					nodMenu		 = null;	// Node mit dem Menu

		#endregion Nodes
		#endregion Variablen

		#region Konstruktoren


		/// <summary>
		/// Initialisiert die Klasse.
		///
		///		Wird dieser Konstruktor verwendet, wird auch die
		///		Bilderliste genutzt.
		/// </summary>
		/// <param name="nodCtrl">
		///		Der Node, der die Serialisierung des Objektes enthält.
		/// </param>
		/// <param name="Handler">
		///		Bildanforderungsfunktion, damit bei der Deserialisierung die Bilder
		///		in der Imagelist verwendet werden können.
		/// </param>
		public ComponentDeserializer(XmlNode nodCtrl, Deserializer.getIL Handler)
			:this(nodCtrl, "Ctrl")
		{
			// The handler has to be assigned before Deserialize runs, because getImageList returns
			// null whenever no handler is set.
			this.getImagelist = Handler;
			// Deserialization starts only in this constructor. The protected constructor just
			// checks the layout, so derived classes decide when to call Deserialize themselves.
			this.Deserialize();
		}


		/// <summary>
		/// Initialisiert die Klasse.
		/// </summary>
		/// <param name="nodCtrl">
		///		Der Node, der die Serialisierung des Objektes enthält.
		/// </param>
		/// <param name="NodeName">
		///		Der Name des XmlNode, in dem die Serialisierung
		///		des Objektes drinnsteht.
		///		Ist dieser Wert null, wird auf den Namen des
		///		Node-Tags ausgewertet.
		/// </param>
		/// <exception cref="ArgumentException">
		///		Wird die Exception geworfen, so entsprach der Name des
		///		XmlNodes und der Aufbau des Nodes nicht den Vorgaben.
		///		Der Parameter ist somit fehlerhaft!
		/// </exception>
		protected internal ComponentDeserializer(XmlNode nodCtrl, string NodeName)
			: base(nodCtrl, false)
		{
			#region Aufbau des Nodes prüfen
			// Holds the reason for a failed check; it is replaced once the name matches, so the
			// thrown message shows which of the two checks failed.
			string err="Der Node hat den falschen Namen";
			if (nodCtrl.Name.Equals(NodeName) &&
				this.ElementName != null)
			{
				// Bit flags, one per child node; each child that is found sets its own bit in
				// FlagRichtig.
				uint FlagRichtig	= 0;
				uint FlagCtrls		= 1;
				uint FlagIMenu		= 2;
				uint FlagEvents		= 4;
				uint FlagAttribs	= 8;

				foreach (XmlNode node in nodCtrl.ChildNodes)
				{
					if (node.NodeType.Equals(XmlNodeType.Element))
					{
						if (node.Name.Equals("Ctrls"))
						{
							// Ctrls-Node
							FlagRichtig |= FlagCtrls;
							this.nodCtrls = node;
						}
						else
							if (node.Name.Equals("Menu"))
						{
							// Menu-Node
							FlagRichtig |= FlagIMenu;
							this.nodMenu = node;
						}
						else
							if (node.Name.Equals("Events"))
						{
							// Events-Node
							FlagRichtig |= FlagEvents;
							this.nodEvents = node;
						}
						else
							if (node.Name.Equals("Attribs"))
						{
							// Attribs-Node
							FlagRichtig |= FlagAttribs;
							this.nodAttribs = node;
						}
					}
				}
				// From this point on, a failure means a required child node is missing rather than
				// a wrong tag name.
				err="Mindestens ein benötigter Child-Node ist nicht vorhanden.";
				// Passes only when the flag sum exceeds 7 (Ctrls 1 + Menu 2 + Events 4), which
				// means the Attribs node (8) must be present. For example, Attribs alone gives 8
				// and passes, while Ctrls, Menu and Events together give 7 and fail. A child name
				// that appears twice sets its bit only once, so two Events nodes (4) fail.
				if (FlagRichtig > (FlagCtrls | FlagIMenu | FlagEvents)) return;
				// Rückgängig machen wenn nicht vollständig
				nodCtrls	= null;
				nodAttribs	= null;
				nodEvents	= null;
			}
			// Reached either when the node name does not match or when the children are
			// incomplete; the message tells the two cases apart through err.
			throw new ArgumentException("Der Aufbau des Parameters entspricht nicht den Vorgaben." + err,
										"nodCtrl");
			#endregion Aufbau des Nodes prüfen
		}

		#endregion Konstruktoren

		#region Properties
		#region Nodes
		/// <summary>
		/// Gibt den Node mit den Controls zurück.
		/// </summary>
		protected internal System.Xml.XmlNode Ctrls
		{
			get { return this.nodCtrls; }
		}

		/// <summary>
		/// Gibt den Node mit den Attributen zurück.
		/// </summary>
		protected internal XmlNode Attribs
		{
			get { return this.nodAttribs; }
		}

		/// <summary>
		/// Gibt den Node mit den Events zurück.
		/// </summary>
		protected internal XmlNode Events
		{
			get { return this.nodEvents; }
		}

		/// <summary>
		/// Gibt den Node mit den Definitionen für das Menu wieder.
		/// </summary>
		protected internal XmlNode Menu
		{
			get { return this.nodMenu; }
		}
		#endregion Nodes

		/// <summary>
		/// Gibt die Komponente zurück, wenn sie das Interface unterstützt.
		/// </summary>
		public ISerializableComponent SerializableComponent
		{
			get {
				// A failed cast is turned into null, so callers must check the result instead of
				// catching an exception.
				try {
					return (ISerializableComponent)komponente;
				}
				catch {
					return null;
				}
			}
		}

		/// <summary>
		/// die deserialisierte Komponente 
		/// </summary>
		public IComponent Komponente
		{
			get { return this.komponente; }
		}
		#endregion Properties

		#region Serialisierung
		protected void deserializeEvents()
		{
			// A missing Events node is allowed; the component is then left without reattached
			// handlers.
			if (nodEvents != null)
			{	// Eventhandler bearbeiten
				EventManagerDeserializer em =
						new EventManagerDeserializer(this.nodEvents);
				// The component and the EventManager are linked in both directions: the manager
				// points to the component, and the component holds the manager.
				em.EventManager.Komponente = (ISerializableComponent)this.komponente;
				em.EventManager.Komponente.EventManager = em.EventManager;
			}
		}
		#endregion Serialisierung

		#region VeldaNiaSerializableDeserializer Member
		protected override bool createElement(string Name)
		{
			try
			{
				// Any exception thrown here, including one from an unknown name or from reading the
				// event handlers, is swallowed below; the caller learns of the failure only through
				// the false result.
				this.komponente = ComponentSupport.Support.getComponent(Name);		// Das Ctrl erzeugen
				// Events are wired only for components that implement ISerializableComponent,
				// because deserializeEvents casts the component to that interface.
				if (this.komponente.GetType().GetInterface(
										"VeldaNia.Serializer.ISerializableComponent",
										false) != null)
				{	// Serialisierte Komponente
					deserializeEvents();
				}
			}
			catch
			{
				// Kein Ctrl angegeben
				// Es kann auch Ctrl-Serial von Componenten geholt werden
				this.komponente = null;
			}

			return !(this.komponente == null);
		}

		/// <summary>
		/// Gibt das Element zurück, das geladen wird.
		/// </summary>
		protected override IACoMSerializable Element
		{
			// This cast throws if the component does not implement IACoMSerializable.
			get { return (IACoMSerializable)this.komponente; }
		}

		/// <summary>
		/// Prüft ob es ein Attribut mit dem Namen Name gibt.
		/// </summary>
		/// <param name="Name">
		///		Name des zu prüfenden Attributs
		///</param>
		/// <returns>
		///		true wenn es eins gibt, false wenn nicht.
		///</returns>
		public override bool existsAttribut(string Name)
		{
			// All attribute reads go through nodAttribs, which the constructor check guarantees to
			// be set on every successfully created instance.
			return base.existsAttrib(this.nodAttribs, Name);
		}

		/// <summary>
		/// Gibt alle bekannten Attributnamen zurück.
		/// </summary>
		public override string[] knownAttributes
		{
			get { return base.knowAttribs(this.nodAttribs); }
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als IACoMserializable zurück.
		/// </summary>
		public IACoMSerializable getIACoMSerializabel(string Name)
		{
			return base.toIACoMSerializable(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als String zurück.
		/// </summary>
		public override string getString(string Name)
		{
			string Val = base.toString(nodAttribs, Name);
			// A missing attribute is returned as an empty string and never as null. Because of
			// this, callers cannot tell a missing attribute from a stored empty value.
			return (Val == null) ? "": Val;
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als bool zurück.
		/// </summary>
		public override bool getBool(string Name)
		{
			return base.toBool(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als char zurück.
		/// </summary>
		public override char getChar(string Name)
		{
			return base.toChar(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als float zurück.
		/// </summary>
		public override float getFloat(string Name)
		{
			return base.toFloat(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als double zurück.
		/// </summary>
		public override double getDouble(string Name)
		{
			return base.toDouble(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als decimal zurück.
		/// </summary>
		public override decimal getDecimal(string Name)
		{
			return base.toDecimal(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als sbyte zurück.
		/// </summary>
		public override sbyte getSByte(string Name)
		{
			return base.toSByte(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als byte zurück.
		/// </summary>
		public override byte getByte(string Name)
		{
			return base.toByte(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als short zurück.
		/// </summary>
		public override short getShort(string Name)
		{
			return base.toShort(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als ushort zurück.
		/// </summary>
		public override ushort getUShort(string Name)
		{
			return base.toUShort(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als int zurück.
		/// </summary>
		public override int getInt(string Name)
		{
			return base.toInt(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als uint zurück.
		/// </summary>
		public override uint getUInt(string Name)
		{
			return base.toUInt(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als long zurück.
		/// </summary>
		public override long getLong(string Name)
		{
			return base.toLong(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als ulong zurück.
		/// </summary>
		public override ulong getULong(string Name)
		{
			return base.toULong(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als Brush zurück.
		/// </summary>
		public override System.Drawing.Brush getBrush(string Name)
		{
			return base.toBrush(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als Color zurück.
		/// </summary>
		public override System.Drawing.Color getColor(string Name)
		{
			return base.toColor(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als ContentAlignment zurück.
		/// </summary>
		public override System.Drawing.ContentAlignment
			getContentAlignment(string Name)
		{
			return base.toContentAlignment(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als Font zurück.
		/// </summary>
		public override System.Drawing.Font getFont(string Name)
		{
			return base.toFont(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als Icon zurück.
		/// </summary>
		public override System.Drawing.Icon getIcon(string Name)
		{
			return base.toIcon(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als Image zurück.
		/// </summary>
		public override System.Drawing.Image getImage(string Name)
		{
			return base.toImage(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als Pen zurück.
		/// </summary>
		public override System.Drawing.Pen getPen(string Name)
		{
			return base.toPen(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als Point zurück.
		/// </summary>
		public override System.Drawing.Point getPoint(string Name)
		{
			return base.toPoint(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als PointF zurück.
		/// </summary>
		public override System.Drawing.PointF getPointF(string Name)
		{
			return base.toPointF(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als Ractangle zurück.
		/// </summary>
		public override System.Drawing.Rectangle getRectangle(string Name)
		{
			return base.toRectangle(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als RectangleF zurück.
		/// </summary>
		public override System.Drawing.RectangleF getRectangleF(string Name)
		{
			return base.toRectangleF(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als Size zurück.
		/// </summary>
		public override System.Drawing.Size getSize(string Name)
		{
			return base.toSize(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als SizeF zurück.
		/// </summary>
		public override System.Drawing.SizeF getSizeF(string Name)
		{
			return base.toSizeF(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als SolidBrush zurück.
		/// </summary>
		public override System.Drawing.SolidBrush getSolidBrush(string Name)
		{
			return base.toSolidBrush(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als TextureBrush zurück.
		/// </summary>
		public override System.Drawing.TextureBrush getTextureBrush(string Name)
		{
			return base.toTextureBrush(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als DashCap zurück.
		/// </summary>
		public virtual System.Drawing.Drawing2D.DashCap getDashCap(string Name)
		{
			return base.toDashCap(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als DashStyle zurück.
		/// </summary>
		public virtual System.Drawing.Drawing2D.DashStyle getDashStyle(string Name)
		{
			return base.toDashStyle(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als HatchBrush zurück.
		/// </summary>
		public virtual System.Drawing.Drawing2D.HatchBrush getHatchBrush(string Name)
		{
			return base.toHatchBrush(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als LinearGradientBrush zurück.
		/// </summary>
		public virtual System.Drawing.Drawing2D.LinearGradientBrush getLinearGradientBrush(
							string Name)
		{
			return base.toLinearGradientBrush(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als PathGradientBrush zurück.
		/// </summary>
		public virtual System.Drawing.Drawing2D.PathGradientBrush getPathGradientBrush(
							string Name)
		{
			return base.toPathGradientBrush(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als ByteArray zurück.
		/// </summary>
		public override byte[] getByteArray(string Name)
		{
			return base.toByteArray(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als PointArray zurück.
		/// </summary>
		public override System.Drawing.Point[] getPointArray(string Name)
		{
			return base.toPointArray(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als StringArray zurück.
		/// </summary>
		public override string[] getStringArray(string Name)
		{
			return base.toStringArray(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als StringCollection zurück.
		/// </summary>
		public virtual System.Collections.Specialized.StringCollection getStringCollection(string Name)
		{
			return base.toStringCollection(nodAttribs, Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als AccessibleRole zurück.
		/// </summary>
		public virtual System.Windows.Forms.AccessibleRole getAccessibleRole(string Name)
		{
			// Stored enum values are read as plain integers and cast without a range check. An
			// unknown number therefore becomes an undefined enum value instead of causing an
			// error.
			return (AccessibleRole)this.getInt(Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als AnchorStyles zurück.
		/// </summary>
		public virtual System.Windows.Forms.AnchorStyles getAnchorStyles(string Name)
		{
			return (AnchorStyles)this.getInt(Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als Arrag-Eigenschaft zurück.
		/// </summary>
		public virtual bool getArrange(string Name,
									   ref ArrangeDirection DirectionWert,
									   ref ArrangeStartingPosition PositionWert)
		{
			bool ok = false;
			Point wert = this.getPoint(Name);

			// X encodes the starting position, from 1 to 5. Any other value, including 0 when the
			// attribute is missing, falls back to TopLeft.
			switch (wert.X)
			{
				case 1: PositionWert = ArrangeStartingPosition.BottomLeft; break;
				case 2: PositionWert = ArrangeStartingPosition.BottomRight; break;
				case 3: PositionWert = ArrangeStartingPosition.Hide; break;
				case 4: PositionWert = ArrangeStartingPosition.TopLeft; break;
				case 5: PositionWert = ArrangeStartingPosition.TopRight; break;
				default: PositionWert = ArrangeStartingPosition.TopLeft; break;
			}

			// Y encodes the direction, from 1 to 4. Any other value falls back to Down.
			switch (wert.Y)
			{
				case 1: DirectionWert = ArrangeDirection.Down; break;
				case 2: DirectionWert = ArrangeDirection.Left; break;
				case 3: DirectionWert = ArrangeDirection.Right; break;
				case 4: DirectionWert = ArrangeDirection.Up; break;
				default: DirectionWert = ArrangeDirection.Down; break;
			}


			// ok is never set to true, so this method always returns false; the result is passed
			// back only through the ref parameters.
			return ok;
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als Appearance zurück.
		/// </summary>
		public virtual System.Windows.Forms.Appearance getAppearance(string Name)
		{
			return (Appearance)this.getInt(Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als BorderStyle zurück.
		/// </summary>
		public virtual System.Windows.Forms.BorderStyle getBorderStyle(string Name)
		{
			return (BorderStyle)this.getInt(Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als ButtonBorderStyle zurück.
		/// </summary>
		public virtual System.Windows.Forms.ButtonBorderStyle
									getButtonBorderStyle(string Name)
		{
			return (ButtonBorderStyle)this.getInt(Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als CharacterCasing zurück.
		/// </summary>
		public virtual System.Windows.Forms.CharacterCasing getCharacterCasing(string Name)
		{
			return (CharacterCasing)this.getInt(Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als Cursor zurück.
		/// </summary>
		public virtual System.Windows.Forms.Cursor getCursor(string Name)
		{
			Cursor Curs = Cursors.Default;
			// Code 0 means a custom cursor whose bytes are stored Base64-encoded. Codes 1
			// to 28 select the standard cursors, and every other number gives the default cursor.
			switch (getInt(Name))
			{
				case 0:
				try
				{
					// The same attribute is read both as an integer and as a byte array. For code
					// 0, the bytes hold the encoded cursor.
					TypeConverter converter = new CursorConverter();

					Curs = (Cursor)converter.ConvertFrom(this.getByteArray(Name));
				}
				catch
				{
					// A cursor that fails to decode or convert falls back to the default instead
					// of aborting the deserialization.
					Curs = Cursors.Default;
				}
				break;
				case 1: Curs = Cursors.Default; break;
				case 2: Curs = Cursors.WaitCursor; break;
				case 3: Curs = Cursors.Hand; break;
				case 4: Curs = Cursors.AppStarting; break;
				case 5: Curs = Cursors.Arrow; break;
				case 6: Curs = Cursors.Cross; break;
				case 7: Curs = Cursors.Help; break;
				case 8: Curs = Cursors.HSplit; break;
				case 9: Curs = Cursors.IBeam; break;
				case 10: Curs = Cursors.No; break;
				case 11: Curs = Cursors.NoMove2D; break;
				case 12: Curs = Cursors.NoMoveHoriz; break;
				case 13: Curs = Cursors.NoMoveVert; break;
				case 14: Curs = Cursors.PanEast; break;
				case 15: Curs = Cursors.PanNE; break;
				case 16: Curs = Cursors.PanNorth; break;
				case 17: Curs = Cursors.PanNW; break;
				case 18: Curs = Cursors.PanSE; break;
				case 19: Curs = Cursors.PanSouth; break;
				case 20: Curs = Cursors.PanSW; break;
				case 21: Curs = Cursors.PanWest; break;
				case 22: Curs = Cursors.SizeAll; break;
				case 23: Curs = Cursors.SizeNESW; break;
				case 24: Curs = Cursors.SizeNS; break;
				case 25: Curs = Cursors.SizeNWSE; break;
				case 26: Curs = Cursors.SizeWE; break;
				case 27: Curs = Cursors.UpArrow; break;
				case 28: Curs = Cursors.VSplit; break;
				default: Curs = Cursors.Default; break;
			}
			return Curs;
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als DockStyles zurück.
		/// </summary>
		public virtual System.Windows.Forms.DockStyle getDockStyle(string Name)
		{
			return (DockStyle)this.getInt(Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als FlatStyle zurück.
		/// </summary>
		public virtual System.Windows.Forms.FlatStyle getFlatStyle(string Name)
		{
			return (FlatStyle)this.getInt(Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als FormBorderStyle zurück.
		/// </summary>
		public virtual System.Windows.Forms.FormBorderStyle getFormBorderStyle(string Name)
		{
			return (FormBorderStyle)this.getInt(Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als HorizontalAlignment zurück.
		/// </summary>
		public virtual System.Windows.Forms.HorizontalAlignment getHorizontalAlignment(
									string Name)
		{
			return (HorizontalAlignment)this.getInt(Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als ImageList zurück.
		/// </summary>
		public virtual System.Windows.Forms.ImageList getImageList(string Name)
		{
			ImageList iml=null;

			// Without an image-list handler, which is only set by the public constructor, no
			// ImageList can be resolved and null is returned.
			if (this.getImagelist != null)
			{
				// This uses the raw toString rather than getString, so that a missing attribute
				// stays null and the handler is not called at all.
				string Liste = toString(this.nodAttribs, Name);
				if (Liste != null)
				{
					// The stored text is a name that the handler resolves to an ImageList; the
					// list itself is not stored in the attributes.
					iml = this.getImagelist(Liste);
				}
			}
			return iml;
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als ImeMode zurück.
		/// </summary>
		public virtual System.Windows.Forms.ImeMode getImeMode(string Name)
		{
			return (ImeMode)this.getInt(Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als Orientation zurück.
		/// </summary>
		public virtual System.Windows.Forms.Orientation getOrientation(string Name)
		{
			return (Orientation)this.getInt(Name);
		}

		/// <summary>
		/// Gibt das gespeicherte Attribut-Element <paramref name="Name"/>
		/// als RightToLeft zurück.
		/// </summary>
		public virtual System.Windows.Forms.RightToLeft getRightToLeft(string Name)
		{
			return (RightToLeft)this.getInt(Name);
		}
		#endregion VeldaNiaSerializableDeserializer Member
	}
}

namespace PelmeLia
{
	#region Enums

	/// <summary>
	/// Enumeration für die Umrandung.
	/// </summary>
	public enum BorderStates {
		/// <summary>
		/// Keine Umrandung angezeigt.
		/// </summary>
		keinen = 0,
		/// <summary>
		/// Einfache Umrandung.
		/// </summary>
		einfach = 1,
		/// <summary>
		/// Vertiefter Randeffekt.
		/// </summary>
		vertieft = 2,
		/// <summary>
		/// Erhabener Randeffekt.
		/// </summary>
		erhaben = 3,
		/// <summary>
		/// Angesenkter Effekt.
		/// </summary>
		abgesenkt = 4,
		/// <summary>
		/// Angehobener Effekt.
		/// </summary>
		angehoben = 5
	}

	/// <summary>
	/// Enumeration für die Anzeigeart.
	/// </summary>
	public enum ImageAppearanceStates { 
		/// <summary>
		/// Anzeige in im Rechteck in normalgröße.
		/// </summary>
		einfach = 0,
		/// <summary>
		/// Gekachelte Anzeige im Rechteck.
		/// </summary>
		gekachelt = 1,
		/// <summary>
		/// Anzeige in der Größe des Rechteckes.
		/// </summary>
		gestreckt = 2,
		/// <summary>
		/// Passend in das Rechteck eingefügte Anzeige.
		/// </summary>
		passend = 3
	}

	/// <summary>
	/// Enumeraion für den Nachrichtentyp. Wird zum Austausch von Nachrichten zwischen ValueEditField und ValueActivatorButton benötigt.
	/// </summary>
	public enum NotifacationStates {
				
		/// <summary>
		/// Status für ein normales Zeichnen des Buttons.
		/// </summary>
		normal = 0,
		
		/// <summary>
		/// Grafischer Zustand um Mouseover nachzubilden.
		/// </summary>
		hover = 20,
		
		/// <summary>
		/// Grafischer Zustand um Mousedown nachzubilden.
		/// </summary>
		down = 40,
	}

	/// <summary>
	/// Enumerationen für das Anzeigen eines Bildes oder von Text auf dem ValueEditField.
	/// </summary>
	public enum PrimärElementStates {
				
		/// <summary>
		/// Anzeige von Text.
		/// </summary>
		Text = 0,

		/// <summary>
		/// Anzeige von Bildern.
		/// </summary>
		Image = 1
	}

	/// <summary>
	/// Enumeration für die dezimalzeichen.
	/// </summary>
	public enum DezimalZeichenStates {

		/// <summary>
		/// Komma als dezimalzeichen.
		/// </summary>
		Komma = (int) ',',

		/// <summary>
		/// Punkt als dezimalzeichen.
		/// </summary>
		Punkt = (int) '.'
	}

	/// <summary>
	/// Enumeration für den Eigenschaftswert Validation.
	/// </summary>
	public enum ValidationStates {

		/// <summary>
		/// Wert darf alles sein.
		/// </summary>
		Text = 0,

		/// <summary>
		/// Nur eine ganze Zahl ist erlaubt.
		/// </summary>
		Integer = 1,

		/// <summary>
		/// Nur eine ganze positive Zahl ist erlaubt.
		/// </summary>
		Integer_positiv = 3,

		/// <summary>
		/// Nur eine ganze negative Zahl ist erlaubt.
		/// </summary>
		Integer_negativ = 7,
		
		/// <summary>
		/// Nur eine Zahl ist erlaubt.
		/// </summary>
		Zahl = 9,

		/// <summary>
		/// Nur eine positive Zahl ist erlaubt.
		/// </summary>
		Zahl_positiv = 11,

		/// <summary>
		/// Nur eine negative Zahl ist erlaubt.
		/// </summary>
		Zahl_negativ = 15,
	}
	#endregion
}

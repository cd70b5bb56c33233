using System;
using System.Drawing ;
using System.Drawing.Drawing2D ;
using VeldaNia.Serializer.Support ;


namespace VeldaNia.Serializer.StringConverter
{
	// Summary:
	//     Klasse zur Konvertierung von Brush-Objekten in Strings und zurück
	public class BrushConv
	{
		// summary:
		//		Private Konstruktor
		private BrushConv(){}

		// Summary:
		//     Konvertiert einen Brush in einen String
		//
		// Parameters:
		//   Wert:
		//     Der Brush
		//
		//   Separator1:
		//     Das 1. zu verwendende Trennzeichen
		//
		//   Separator2:
		//     Das 2. zu verwendende Trennzeichen
		//
		//   Separator3:
		//     Das 3. zu verwendende Trennzeichen
		//
		// Returns:
		//     Der String mit den konvertierten Daten
		public static string SerializeBrush(Brush Wert, char Separator1, char Separator2, char Separator3)
		{
			// Types are matched exactly, so a subclass of one of these brushes, or any other
			// Brush, yields "". A null Wert throws here, since GetType is called on it.
			if(Wert.GetType().Equals(typeof(SolidBrush)))
				return BrushConv.SerializeSolidBrush(Wert as SolidBrush, Separator1);
			else if(Wert.GetType().Equals(typeof(TextureBrush)))
				return BrushConv.SerializeTextureBrush(Wert as TextureBrush, Separator1, Separator2);
			else if(Wert.GetType().Equals(typeof(HatchBrush)))
				return BrushConv.SerializeHatchBrush(Wert as HatchBrush, Separator1);
			else if(Wert.GetType().Equals(typeof(LinearGradientBrush)))
				return BrushConv.SerializeLinearGradientBrush(Wert as LinearGradientBrush, Separator1, Separator2, Separator3);
			else if(Wert.GetType().Equals(typeof(PathGradientBrush)))
				return BrushConv.SerializePathGradientBrush(Wert as PathGradientBrush, Separator1, Separator2, Separator3);
			else
				return "";
		}

		// Summary:
		//     Konvertiert einen String in einen Brush
		//
		// Parameters:
		//   Data:
		//     Der zu konvertierende String
		//
		//   Separator1:
		//     Das 1. zu verwendende Trennzeichen
		//
		//   Separator2:
		//     Das 2. zu verwendende Trennzeichen
		//
		//   Separator3:
		//     Das 3. zu verwendende Trennzeichen
		//
		// Returns:
		//     Der Brush
		//
		// Remerks:
		//     Um die Information über den Typ des Brush zu erhalten liegt in dem
		//     String "Data" im Feld Data[0:2] "sb°" für "SolidBrush"; "tb°" für
		//     "TextureBrush"; "hb°" für "HatchBrush"; "lb°" für "LinearGradientBrush"
		//     oder "pb°" für "PathGradientBrush"
		public static Brush DeserializeBrush(string Data, char Separator1, char Separator2, char Separator3)
		{
			// Every failure, including null or too-short Data, ends in null rather than an
			// exception.
			try
			{
				// The first three characters are the two-letter type code plus the separator after
				// it. The Serialize methods write Separator1 there.
				string x = Data.Substring(0, 3);

				// Each Deserialize method is given the whole string, prefix included, and skips
				// the prefix itself by index.
				if(x.Equals("sb" + Separator1))
					return BrushConv.DeserializeSolidBrush(Data);
				else if(x.Equals("tb" + Separator1))
					return BrushConv.DeserializeTextureBrush(Data, Separator1, Separator2);
				else if(x.Equals("hb" + Separator1))
					return BrushConv.DeserializeHatchBrush(Data, Separator1);
				else if(x.Equals("lb" + Separator1))
					return BrushConv.DeserializeLinearGradientBrush(Data, Separator1, Separator2, Separator3);
				else if(x.Equals("pb" + Separator1))
					return BrushConv.DeserializePathGradientBrush(Data, Separator1, Separator2, Separator3);
				else
					return null;
			}
			catch
			{
				return null;
			}
		}

		// Summary:
		//     Konvertiert einen SolidBrush in einen String
		//
		// Parameters:
		//   Wert:
		//     Der zu konvertierende SolidBrush
		//
		//   Separator:
		//     Das zu verwendende Trennzeichen
		//
		// Returns:
		//     Der String mit den konvertierten Daten
		public static string SerializeSolidBrush(SolidBrush Wert, char Separator)
		{
			// Layout is "sb", the separator, then the signed ARGB integer. For example, opaque red
			// gives ToArgb() = -65536, so the result is "sb°-65536".
			return "sb" + Separator + Wert.Color.ToArgb().ToString(Konstanten.NumberFormatInfo);
		}

		// Summary:
		//     Konvertiert einen String in einen SolidBrush
		//
		// Parameters:
		//   Data:
		//     Der zu konvertierende String
		//
		// Returns:
		//     Der SolidBrush
		public static SolidBrush DeserializeSolidBrush(string Data)
		{
			try
			{
				// Remove(0, 3) drops the two-letter code and the one-character separator. Whatever
				// follows must parse completely as an int, or the result is null.
				return new SolidBrush(Color.FromArgb(int.Parse(Data.Remove(0, 3), Konstanten.NumberFormatInfo)));
			}
			catch
			{
				return null;
			}
		}

		// Summary:
		//     Konvertiert einen TextureBrush in einen String
		//
		// Parameters:
		//   Wert:
		//     Der zu konvertierende TextureBrush
		//
		//   Separator1:
		//     Das 1. zu verwendende Trennzeichen
		//
		//   Separator2:
		//     Das 2. zu verwendende Trennzeichen
		//
		// Returns:
		//     Der String mit den konvertierten Daten
		public static string SerializeTextureBrush(TextureBrush Wert, char Separator1, char Separator2)
		{
			// A null brush gives "". The DeserializeBrush dispatch cannot read that back and
			// returns null.
			if(Wert != null)
			{
				// Layout is "tb" S1 image S1 wrapmode S1 matrix, so the reader expects tokens[1] =
				// image, tokens[2] = wrap mode and tokens[3] = matrix. The encoded image text must
				// not contain Separator1, or the token indices shift.
				System.Text.StringBuilder res = new System.Text.StringBuilder("tb") ;
				res.Append(Separator1) ;
				res.Append(ImageConv.SerializeImage(Wert.Image)) ;
				res.Append(Separator1) ;
				res.Append(((int)Wert.WrapMode).ToString(Konstanten.NumberFormatInfo)) ;
				res.Append(Separator1) ;
				res.Append(BrushConv.SerializeMatrix(Wert.Transform, Separator2)) ;
				return res.ToString() ;
			}
			else
				return "";
		}

		// Summary:
		//     Konvertiert einen String in einen TextureBrush
		//
		// Parameters:
		//   Data:
		//     Der zu konvertierende String
		//
		//   Separator1:
		//     Das 1. zu verwendende Trennzeichen
		//
		//   Separator2:
		//     Das 2. zu verwendende Trennzeichen
		//
		// Returns:
		//     Der TextureBrush
		public static TextureBrush DeserializeTextureBrush(string Data, char Separator1, char Separator2)
		{
			try
			{
				string[] tokens = Data.Split(Separator1) ;
				Image image = ImageConv.DeserializeImage(tokens[1]) ;
				// The matrix fields inside tokens[3] are split by Separator2, so Separator2 must
				// differ from Separator1.
				Matrix matrix = BrushConv.DeserializeMatrix(tokens[3], Separator2) ;
				// The wrap mode is stored as its integer value and cast back without a range
				// check.
				TextureBrush res = new TextureBrush(image, (WrapMode)int.Parse(tokens[2], VeldaNia.Serializer.Support.Konstanten.NumberFormatInfo)) ;
				res.Transform = matrix ;
				return res ;
			}
			catch
			{
				return null;
			}
		}

		// Summary:
		//     Konvertiert einen HatchBrush in einen String
		//
		// Parameters:
		//   Wert:
		//     Der zu konvertierende HatchBrush
		//
		//   Separator:
		//     Das zu verwendende Trennzeichen
		//
		// Returns:
		//     Der String mit den konvertierten Daten
		public static string SerializeHatchBrush(HatchBrush Wert, char Separator)
		{
			// Layout is "hb" S then three integer fields: the background ARGB, the foreground ARGB
			// and the HatchStyle value.
			System.Text.StringBuilder res = new System.Text.StringBuilder("hb") ;
			res.Append(Separator) ;
			res.Append(Wert.BackgroundColor.ToArgb().ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator) ;
			res.Append(Wert.ForegroundColor.ToArgb().ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator) ;
			res.Append(((int)Wert.HatchStyle).ToString(Konstanten.NumberFormatInfo)) ;
			return res.ToString() ;
		}

		// Summary:
		//     Konvertiert einen String in einen HatchBrush
		//
		// Parameters:
		//   Data:
		//     Der zu konvertierende String
		//
		//   Separator:
		//     Das zu verwendende Trennzeichen
		//
		// Returns:
		//     Der HatchBrush
		public static HatchBrush DeserializeHatchBrush(string Data, char Separator)
		{
			try
			{
				// tokens[0] is the "hb" code, so the data fields start at index 1.
				string[] tokens = Data.Split(Separator) ;		
				Color backcolor = Color.FromArgb(int.Parse(tokens[1], Support.Konstanten.NumberFormatInfo)) ;
				Color forecolor = Color.FromArgb(int.Parse(tokens[2], Support.Konstanten.NumberFormatInfo)) ;
				HatchStyle hatchstyle = (HatchStyle)int.Parse(tokens[3], Support.Konstanten.NumberFormatInfo) ;
				return new HatchBrush(hatchstyle, forecolor, backcolor) ;
			}
			catch
			{
				return null;
			}
		}

		// Summary:
		//     Konvertiert einen LinearGradientBrush in einen String
		//
		// Parameters:
		//   Wert:
		//     Der zu konvertierende LinearGradientBrush
		//
		//   Separator1:
		//     Das 1. zu verwendende Trennzeichen
		//
		//   Separator2:
		//     Das 2. zu verwendende Trennzeichen
		//
		//   Separator3:
		//     Das 3. zu verwendende Trennzeichen
		//
		// Returns:
		//     Der String mit den konvertierten Daten
		public static string SerializeLinearGradientBrush(LinearGradientBrush Wert, char Separator1, char Separator2, char Separator3)
		{
			// Fields are separated by Separator1 in this order: blend, gamma, interpolation
			// colors, linear colors, rectangle, matrix, wrap mode. The reader addresses them as
			// tokens[1] to tokens[7], so Separator2 and Separator3 must not equal Separator1.
			System.Text.StringBuilder res = new System.Text.StringBuilder("lb") ;
			res.Append(Separator1) ;
			res.Append(BrushConv.SerializeBlend(lesen(() => Wert.Blend), Separator2, Separator3)) ;
			res.Append(Separator1) ;
			// bool.ToString() writes "True" or "False". The reader compares against lower case, so
			// either casing is accepted.
			res.Append(Wert.GammaCorrection.ToString()) ;
			res.Append(Separator1) ;
			res.Append(BrushConv.SerializeColorBlend(lesen(() => Wert.InterpolationColors), Separator2, Separator3)) ;
			res.Append(Separator1) ;
			// Every color is followed by Separator2, including the last one, and a null array is
			// written as "_". The reader relies on this trailing separator when it counts the
			// items.
			if(Wert.LinearColors != null)
				foreach(Color c in Wert.LinearColors)
				{
					res.Append(c.ToArgb().ToString(Konstanten.NumberFormatInfo)) ;
					res.Append(Separator2) ;
				}
			else
				res.Append('_') ;
			res.Append(Separator1) ;
			// The rectangle is written as Width, Height, X, Y. The reader uses the same index
			// order, 0 to 3.
			res.Append(Wert.Rectangle.Width.ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator2) ;
			res.Append(Wert.Rectangle.Height.ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator2) ;
			res.Append(Wert.Rectangle.X.ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator2) ;
			res.Append(Wert.Rectangle.Y.ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator1) ;
			res.Append(BrushConv.SerializeMatrix(Wert.Transform, Separator2)) ;
			res.Append(Separator1) ;
			res.Append(((int)Wert.WrapMode).ToString(Konstanten.NumberFormatInfo)) ;
			return res.ToString() ;
		}

		// Summary:
		//     Konvertiert einen String in einen LinearGradientBrush
		//
		// Parameters:
		//   Data:
		//     Der zu konvertierende String
		//
		//   Separator1:
		//     Das 1. zu verwendende Trennzeichen
		//
		//   Separator2:
		//     Das 2. zu verwendende Trennzeichen
		//
		//   Separator3:
		//     Das 3. zu verwendende Trennzeichen
		//
		// Returns:
		//     Der LinearGradientBrush
		public static LinearGradientBrush DeserializeLinearGradientBrush(string Data, char Separator1, char Separator2, char Separator3)
		{
			try
			{
				string[] tokens = Data.Split(Separator1) ;
				Blend blend = BrushConv.DeserializeBlend(tokens[1], Separator2, Separator3) ;
				// Any value other than "true", ignoring case, reads as false.
				bool gammacorrection = (tokens[2].ToLower().Equals("true")) ;
				ColorBlend interpolationcolors = BrushConv.DeserializeColorBlend(tokens[3], Separator2, Separator3) ;

				// "_" means LinearColors was null, and it stays null here.
				Color[] linearcolors=null ;
				if(!tokens[4].Equals("_"))
				{
					string[] linearcolorsitems = tokens[4].Split(Separator2) ;
					// Because of the trailing separator, the split yields one empty entry at the
					// end, which is dropped. For example, "1°2°" splits into three parts, giving 2
					// colors, and an empty token gives 0 colors.
					linearcolors = new Color[linearcolorsitems.Length>0?linearcolorsitems.Length-1:0] ;
					for(int i=0; i<linearcolors.Length ; i++)
						linearcolors[i] = Color.FromArgb(int.Parse(linearcolorsitems[i], Support.Konstanten.NumberFormatInfo)) ;
				}

				// An empty rectangle field leaves a zero-size rectangle.
				RectangleF rectangle = new RectangleF(0, 0, 0, 0) ;
				if(!tokens[5].Equals(""))
				{
					string[] rectangleitems = tokens[5].Split(Separator2) ;
					rectangle.Y = float.Parse(rectangleitems[3], Support.Konstanten.NumberFormatInfo) ;
					rectangle.X = float.Parse(rectangleitems[2], Support.Konstanten.NumberFormatInfo) ;
					rectangle.Height = float.Parse(rectangleitems[1], Support.Konstanten.NumberFormatInfo) ;
					rectangle.Width = float.Parse(rectangleitems[0], Support.Konstanten.NumberFormatInfo) ;
				}

				Matrix matrix = BrushConv.DeserializeMatrix(tokens[6], Separator2) ;
				WrapMode wrapmode = (WrapMode)(int.Parse(tokens[7], Support.Konstanten.NumberFormatInfo)) ;

				// The start and end colors and the gradient mode here are only placeholders. The
				// rectangle is fixed by the constructor, and the colors are replaced by the
				// LinearColors assignment below.
				LinearGradientBrush res = new LinearGradientBrush(rectangle, Color.Black, Color.Black, LinearGradientMode.ForwardDiagonal) ;
				// A blend of fewer than two entries is the brush's default and cannot be set back.
				if(blend != null && blend.Factors.Length > 1)
					res.Blend = blend	;
				res.GammaCorrection = gammacorrection ;
				if(interpolationcolors != null && interpolationcolors.Colors.Length > 1)
					res.InterpolationColors = interpolationcolors ;
				// Any exception from a setter, such as a null array or a bad length, falls through
				// to the catch and returns null for the whole brush.
				res.LinearColors = linearcolors ;
				res.Transform = matrix ;
				res.WrapMode= wrapmode ;

				return res ;
			}
			catch
			{
				return null;
			}
		}

		// Summary:
		//     Liest eine Eigenschaft eines Verlaufspinsels. Ein Verlauf hält entweder einen Blend
		//     oder InterpolationColors; das Lesen des anderen wirft, dann wird null geliefert.
		private static T lesen<T>(Func<T> Eigenschaft) where T : class
		{
			try
			{
				return Eigenschaft() ;
			}
			catch
			{
				return null ;
			}
		}

		// Summary:
		//     Konvertiert einen PathGradientBrush in einen String
		//
		// Parameters:
		//   Wert:
		//     Der zu konvertierende PathGradientBrush
		//
		//   Separator1:
		//     Das 1. zu verwendende Trennzeichen
		//
		//   Separator2:
		//     Das 2. zu verwendende Trennzeichen
		//
		//   Separator3:
		//     Das 3. zu verwendende Trennzeichen
		//
		// Returns:
		//     Der String mit den konvertierten Daten
		public static string SerializePathGradientBrush(PathGradientBrush Wert, char Separator1, char Separator2, char Separator3)
		{
			// Fields are separated by Separator1 in this order: blend, center color, center point,
			// focus scales, interpolation colors, rectangle, surround colors, matrix, wrap mode.
			// The reader addresses them as tokens[1] to tokens[9].
			System.Text.StringBuilder res = new System.Text.StringBuilder("pb") ;
			res.Append(Separator1) ;
			res.Append(BrushConv.SerializeBlend(lesen(() => Wert.Blend), Separator2, Separator3)) ;
			res.Append(Separator1) ;
			res.Append(Wert.CenterColor.ToArgb().ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator1) ;
			// Points are written as X, Separator2, Y.
			res.Append(Wert.CenterPoint.X.ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator2) ;
			res.Append(Wert.CenterPoint.Y.ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator1) ;
			res.Append(Wert.FocusScales.X.ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator2) ;
			res.Append(Wert.FocusScales.Y.ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator1) ;
			res.Append(BrushConv.SerializeColorBlend(lesen(() => Wert.InterpolationColors), Separator2, Separator3)) ;
			res.Append(Separator1) ;
			res.Append(Wert.Rectangle.Width.ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator2) ;
			res.Append(Wert.Rectangle.Height.ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator2) ;
			res.Append(Wert.Rectangle.X.ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator2) ;
			res.Append(Wert.Rectangle.Y.ToString(Konstanten.NumberFormatInfo)) ;
			res.Append(Separator1) ;
			// A null SurroundColors array leaves the field empty instead of writing a marker.
			if(Wert.SurroundColors != null)
				foreach(Color c in Wert.SurroundColors)
				{
					res.Append(c.ToArgb().ToString(Konstanten.NumberFormatInfo)) ;
					res.Append(Separator2) ;
				}
			res.Append(Separator1) ;
			res.Append(BrushConv.SerializeMatrix(Wert.Transform, Separator2)) ;
			res.Append(Separator1) ;
			res.Append(((int)Wert.WrapMode).ToString(Konstanten.NumberFormatInfo)) ;
			return res.ToString() ;
		}

		// Summary:
		//     Konvertiert einen String in einen PathGradientBrush
		//
		// Parameters:
		//   Data:
		//     Der zu konvertierende String
		//
		//   Separator1:
		//     Das 1. zu verwendende Trennzeichen
		//
		//   Separator2:
		//     Das 2. zu verwendende Trennzeichen
		//
		//   Separator3:
		//     Das 3. zu verwendende Trennzeichen
		//
		// Returns:
		//     Der PathGradientBrush
		public static PathGradientBrush DeserializePathGradientBrush(string Data, char Separator1, char Separator2, char Separator3)
		{
			try
			{
				// Each field below has a fixed index, so inserting a field into the writer means
				// renumbering every later token here.
				string[] tokens = Data.Split(Separator1) ;
				Blend blend = BrushConv.DeserializeBlend(tokens[1], Separator2, Separator3) ;
				Color centercolor = Color.FromArgb(int.Parse(tokens[2], Support.Konstanten.NumberFormatInfo)) ;
				PointF centerpoint = new PointF(0,0) ;
				string[] centerpointtokens = tokens[3].Split(Separator2) ;
				centerpoint.Y = float.Parse(centerpointtokens[1], Support.Konstanten.NumberFormatInfo) ;
				centerpoint.X = float.Parse(centerpointtokens[0], Support.Konstanten.NumberFormatInfo) ;
				PointF focusscales = new PointF(0,0) ;
				string[] focusscalestokens = tokens[4].Split(Separator2) ;
				focusscales.Y = float.Parse(focusscalestokens[1], Support.Konstanten.NumberFormatInfo) ;
				focusscales.X = float.Parse(focusscalestokens[0], Support.Konstanten.NumberFormatInfo) ;
				ColorBlend interpolationcolors = BrushConv.DeserializeColorBlend(tokens[5], Separator2, Separator3) ;
				PointF corner = new PointF(0,0), extent = new PointF(0,0) ;
				if(!tokens[6].Equals(""))
				{
					string[] rectangletokens = tokens[6].Split(Separator2) ;
					corner.Y = float.Parse(rectangletokens[3], Support.Konstanten.NumberFormatInfo) ;
					corner.X = float.Parse(rectangletokens[2], Support.Konstanten.NumberFormatInfo) ;
					extent.Y = float.Parse(rectangletokens[1], Support.Konstanten.NumberFormatInfo) ;
					extent.X = float.Parse(rectangletokens[0], Support.Konstanten.NumberFormatInfo) ;
				}
				Color[] surroundcolors=null ;
				if(!tokens[7].Equals(""))
				{
					string[] surroundcolorstokens = tokens[7].Split(Separator2) ;
					// The trailing Separator2 after the last color adds an empty final part, which
					// is not counted. For example, "5°6°" gives 2 colors.
					surroundcolors = new Color[surroundcolorstokens.Length>0?surroundcolorstokens.Length-1:0] ;
					for(int i=0; i<surroundcolors.Length ; i++)
						surroundcolors[i] = Color.FromArgb(int.Parse(surroundcolorstokens[i], Support.Konstanten.NumberFormatInfo)) ;
				}
				Matrix matrix = BrushConv.DeserializeMatrix(tokens[8], Separator2) ;
				WrapMode wrapmode = (WrapMode)(int.Parse(tokens[9], Support.Konstanten.NumberFormatInfo)) ;

				// corner is the stored rectangle's location and extent holds its width and height;
				// the path is rebuilt as that rectangle.
				PathGradientBrush res = new PathGradientBrush(new PointF[]{corner, new PointF(corner.X + extent.X, corner.Y), new PointF(corner.X + extent.X, corner.Y + extent.Y), new PointF(corner.X, corner.Y + extent.Y)}) ;
				// A blend of fewer than two entries is the brush's default and cannot be set back.
				if(blend != null && blend.Factors.Length > 1)
					res.Blend = blend	;
				res.CenterColor = centercolor ;
				res.CenterPoint = centerpoint ;
				res.FocusScales = focusscales ;
				if(interpolationcolors != null && interpolationcolors.Colors.Length > 1)
					res.InterpolationColors = interpolationcolors ;
				// Assigning surround colors with a count the path does not accept throws, and the
				// catch then turns the whole result into null.
				res.SurroundColors = surroundcolors ;
				res.Transform = matrix ;
				res.WrapMode= wrapmode ;

				return res ;
			}
			catch
			{
				return null;
			}
		}

		// Summary:
		//     Konvertiert einen Blend in einen String
		//
		// Parameters:
		//   Wert:
		//     Der zu konvertierende Blend
		//
		//   Separator1:
		//     Das 1. zu verwendende Trennzeichen
		//
		//   Separator2:
		//     Das 2. zu verwendende Trennzeichen
		//
		// Returns:
		//     Der String mit den konvertierten Daten
		public static string SerializeBlend(Blend Wert, char Separator1, char Separator2)
		{
			// A null Blend gives an empty string, and DeserializeBlend maps "" back to null.
			System.Text.StringBuilder res = new System.Text.StringBuilder() ;
			if( Wert != null)
			{
				// Factors and positions are two lists separated by Separator1. Each value is
				// followed by Separator2, and '-' marks a null array. For example, factors {0, 1}
				// and positions {0, 1} give "0°1°|0°1°" with '|' as Separator1 and '°' as
				// Separator2.
				if(Wert.Factors != null)
					foreach(float f in Wert.Factors)
					{
						res.Append(f.ToString(Konstanten.NumberFormatInfo)) ;
						res.Append(Separator2) ;
					}
				else
					res.Append('-');
				res.Append(Separator1) ;
				if(Wert.Positions != null)
					foreach(float f in Wert.Positions)
					{
						res.Append(f.ToString(Konstanten.NumberFormatInfo)) ;
						res.Append(Separator2) ;
					}
				else
					res.Append('-');
			}
			return res.ToString() ;
		}

		// Summary:
		//     Konvertiert einen String in einen Blend
		//
		// Parameters:
		//   Data:
		//     Der zu konvertierende String
		//
		//   Separator1:
		//     Das 1. zu verwendende Trennzeichen
		//
		//   Separator2:
		//     Das 2. zu verwendende Trennzeichen
		//
		// Returns:
		//     Der Blend
		public static Blend DeserializeBlend(string Data, char Separator1, char Separator2)
		{
			try
			{
				Blend res = null ;
				// The empty string is the marker for a null Blend.
				if(!Data.Equals(""))
				{
					res = new Blend() ;
					string[] tokens = Data.Split(Separator1) ;
					if(tokens[0].Equals("-"))
						res.Factors = null;
					else
					{
						string[] tokens2 = tokens[0].Split(Separator2) ;
						// The last part after the trailing separator is empty and is left out, so
						// "0°1°" gives 2 factors.
						float[] factors = new float[tokens2.Length>0?tokens2.Length-1:0] ;
						for(int i=0; i<factors.Length; i++)
							factors[i] = float.Parse(tokens2[i], Support.Konstanten.NumberFormatInfo) ;
						res.Factors = factors ;
					}

					if(tokens[1].Equals("-"))
						res.Positions = null;
					else
					{
						string[] tokens2 = tokens[1].Split(Separator2) ;
						float[] positions = new float[tokens2.Length>0?tokens2.Length-1:0] ;
						for(int i=0; i<positions.Length; i++)
							positions[i] = float.Parse(tokens2[i], Support.Konstanten.NumberFormatInfo) ;
						res.Positions = positions ;
					}
				}
				return res ;
			}
			catch
			{
				return null;
			}
		}

		// Summary:
		//     Konvertiert einen ColorBlend in einen String
		//
		// Parameters:
		//   Wert:
		//     Der zu konvertierende ColorBlend
		//
		//   Separator1:
		//     Das 1. zu verwendende Trennzeichen
		//
		//   Separator2:
		//     Das 2. zu verwendende Trennzeichen
		//
		// Returns:
		//     Der String mit den konvertierten Daten
		public static string SerializeColorBlend(System.Drawing.Drawing2D.ColorBlend Wert, char Separator1, char Separator2)
		{
			// This uses the same layout as SerializeBlend: colors as ARGB integers, then
			// Separator1, then positions, with '-' for a null array.
			System.Text.StringBuilder res = new System.Text.StringBuilder() ;
			if(Wert != null)
			{
				if(Wert.Colors != null)
					foreach(Color c in Wert.Colors)
					{
						res.Append(c.ToArgb().ToString(Konstanten.NumberFormatInfo)) ;
						res.Append(Separator2) ;
					}
				else
					res.Append('-');
				res.Append(Separator1) ;
				if(Wert.Positions != null)
					foreach(float f in Wert.Positions)
					{
						res.Append(f.ToString(Konstanten.NumberFormatInfo)) ;
						res.Append(Separator2) ;
					}
				else
					res.Append('-');
			}
			return res.ToString() ;
		}

		// Summary:
		//     Konvertiert einen String in einen ColorBlend
		//
		// Parameters:
		//   Data:
		//     Der zu konvertierende String
		//
		//   Separator1:
		//     Das 1. zu verwendende Trennzeichen
		//
		//   Separator2:
		//     Das 2. zu verwendende Trennzeichen
		//
		// Returns:
		//     Der ColorBlend
		public static ColorBlend DeserializeColorBlend(string Data, char Separator1, char Separator2)
		{
			try
			{
				ColorBlend res = null ;
				// The empty string is the marker for a null ColorBlend.
				if(!Data.Equals(""))
				{
					res = new ColorBlend() ;
					string[] tokens = Data.Split(Separator1) ;
					if(tokens[0].Equals("-"))
						res.Colors = null ;
					else
					{
						string[] tokens2 = tokens[0].Split(Separator2) ;
						// The trailing separator adds one empty part, which is dropped from the
						// count.
						Color[] colors = new Color[tokens2.Length>0?tokens2.Length-1:0] ;
						for(int i=0; i<colors.Length; i++)
							colors[i] = Color.FromArgb(int.Parse(tokens2[i], Support.Konstanten.NumberFormatInfo)) ;
						res.Colors = colors ;
					}

					if(tokens[1].Equals("-"))
						res.Positions = null ;
					else
					{
						string[] tokens2 = tokens[1].Split(Separator2) ;
						float[] positions = new float[tokens2.Length>0?tokens2.Length-1:0] ;
						for(int i=0; i<positions.Length; i++)
							positions[i] = float.Parse(tokens2[i], Support.Konstanten.NumberFormatInfo) ;
						res.Positions = positions ;
					}
				}
				return res ;
			}
			catch
			{
				return null;
			}
		}

		// Summary:
		//     Konvertiert eine Martix in einen String
		//
		// Parameters:
		//   Wert:
		//     Die zu konvertierende Matrix
		//
		//   Separator:
		//     Das zu verwendende Trennzeichen
		//
		// Returns:
		//     Der String mit den konvertierten Daten
		public static string SerializeMatrix(System.Drawing.Drawing2D.Matrix Wert, char Separator)
		{
			// This writes the six affine elements in Elements order, separated by the separator. A
			// null Matrix gives "", and Elements being null gives "_".
			System.Text.StringBuilder res = new System.Text.StringBuilder() ;
			if(Wert != null)
			{
				if(Wert.Elements != null)
				{
					res.Append(Wert.Elements[0].ToString(Konstanten.NumberFormatInfo)) ;
					res.Append(Separator) ;
					res.Append(Wert.Elements[1].ToString(Konstanten.NumberFormatInfo)) ;
					res.Append(Separator) ;
					res.Append(Wert.Elements[2].ToString(Konstanten.NumberFormatInfo)) ;
					res.Append(Separator) ;
					res.Append(Wert.Elements[3].ToString(Konstanten.NumberFormatInfo)) ;
					res.Append(Separator) ;
					res.Append(Wert.Elements[4].ToString(Konstanten.NumberFormatInfo)) ;
					res.Append(Separator) ;
					res.Append(Wert.Elements[5].ToString(Konstanten.NumberFormatInfo)) ;
				}
				else
					res.Append('_');
			}
			return res.ToString() ;
		}

		// Summary:
		//     Konvertiert einen String in eine Matrix
		//
		// Parameters:
		//   Data:
		//     Der zu konvertierende String
		//
		//   Separator:
		//     Das zu verwendende Trennzeichen
		//
		// Returns:
		//     Die Matrix
		public static System.Drawing.Drawing2D.Matrix DeserializeMatrix(string Data, char Separator)
		{
			try
			{
				System.Drawing.Drawing2D.Matrix res = null ;
				// "" reads back as null, and "_" reads back as an identity matrix. Any other text
				// must hold at least six parseable numbers.
				if(!Data.Equals(""))
				{
					if(Data.Equals("_"))
						res = new System.Drawing.Drawing2D.Matrix() ;
					else
					{
						string[] tokens = Data.Split(Separator) ;
						// The arguments are passed in Elements order, which is also the order of
						// the Matrix(m11, m12, m21, m22, dx, dy) constructor, so the round trip
						// keeps each value in its place.
						res = new System.Drawing.Drawing2D.Matrix(float.Parse(tokens[0], Support.Konstanten.NumberFormatInfo), float.Parse(tokens[1], Support.Konstanten.NumberFormatInfo), 
							float.Parse(tokens[2], Support.Konstanten.NumberFormatInfo), float.Parse(tokens[3], Support.Konstanten.NumberFormatInfo), 
							float.Parse(tokens[4], Support.Konstanten.NumberFormatInfo), float.Parse(tokens[5], Support.Konstanten.NumberFormatInfo)) ;
					}
				}
				return res ;
			}
			catch
			{
				return null;
			}
		}
	}
}

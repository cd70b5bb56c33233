using System;
using System.IO ;
using System.Drawing ;
using VeldaNia.Serializer.Support ;

namespace VeldaNia.Serializer.StringConverter
{
	// Summary:
	//     Klasse zur Konvertierung von Image und Icon Objekten in Strings und zurück
	public class ImageConv
	{
		// Summary:
		//     Private Konstruktor
		private ImageConv(){}

		// Summary:
		//     Konvertiert ein Icon in einen String
		//
		// Parameters:
		//   Wert:
		//     Das Icon
		//
		// Returns:
		//     Der String mit den konvertierten Daten
		public static string SerializeIcon(System.Drawing.Icon Wert)
		{
			try
			{	
				// The icon bytes are Base64-encoded into text. Any failure, including a null icon,
				// gives "".
				MemoryStream mo = new MemoryStream();
				Wert.Save(mo);
				mo.Flush();
				byte[] b1 = mo.ToArray() ;
				mo.Close();

				byte[] b2 = Base64.encode(b1) ;

				return Base64.ByteArrayToString(b2) ;
			}
			catch
			{
				return "";
			}
		}
		
		// Summary:
		//     Konvertiert einen String in ein Icon
		//
		// Parameters:
		//   Data:
		//     Der String mit den zu konvertierenden Daten
		//
		// Returns:
		//     Das Icon
		public static System.Drawing.Icon DeserializeIcon(string Data)
		{
			// Bad or empty text gives null instead of an exception.
			try
			{
				byte[] b1 = Base64.StringToByteArray(Data) ;
				byte[] b2 = Base64.decode(b1) ;

				MemoryStream mo = new MemoryStream(b2) ;
				
				System.Drawing.Icon res = new Icon(mo) ;
				mo.Close();

				return res ;
			}
			catch(Exception)
			{
				return null ;
			}
		}

		// Summary:
		//     Konvertiert ein Image in einen String
		//
		// Parameters:
		//   Wert:
		//     Das Image
		//
		// Returns:
		//     Der String mit den konvertierten Daten
		public static string SerializeImage(Image Wert)
		{
			MemoryStream mo = null ;
			try
			{
				mo = new MemoryStream();
				// RawFormat can fail to save, for example for a bitmap created in memory, so GIF
				// is used as a second attempt. If both attempts fail, the result is "".
				Wert.Save(mo, Wert.RawFormat);
			}
			catch(Exception)
			{
				try
				{
					Wert.Save(mo, System.Drawing.Imaging.ImageFormat.Gif);
				}
				catch(Exception)
				{
					return "" ;
				}
			}
			try
			{
				mo.Flush();
				// The saved bytes are Base64-encoded, so the result holds no raw binary.
				string res = Base64.ByteArrayToString(Base64.encode(mo.ToArray())) ;
				mo.Close();
				return res ;
			}
			catch(Exception)
			{
				return "" ;
			}
		}
		
		// Summary:
		//     Konvertiert einen String in ein Image
		//
		// Parameters:
		//   Data:
		//     Der String mit den zu konvertierenden Daten
		//
		// Returns:
		//     Das Image
		public static Image DeserializeImage(string Data)
		{
			try
			{
				byte[] b1 = Base64.StringToByteArray(Data) ;
				byte[] b2 = Base64.decode(b1) ;

				// The stream is deliberately left open, because GDI+ needs the stream of an image
				// from Image.FromStream for as long as the image exists.
				MemoryStream mo = new MemoryStream(b2) ;
				mo.Flush();
				return Image.FromStream(mo);
			}
			catch
			{
				return null ;
			}
		}
	}
}

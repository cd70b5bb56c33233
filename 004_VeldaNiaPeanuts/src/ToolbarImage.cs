/*
 * Loads images and icons embedded as manifest resources in the assembly holding BewertungsIcons
 * and caches one entry per resource name in a static dictionary. getImage and getIcon build an
 * entry on first request and store it only when a bitmap could be read, so a name that failed to
 * load yields null and is tried again on the next call. Each entry keeps its resource stream open
 * and closes it in the finalizer.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Collections.Generic;

namespace VeldaNia.Peanuts
{
	class ToolbarImage
	{
		/// <summary>
		/// Shared by getImage and getIcon and never pruned, so every call for one name returns the
		/// same Image or Icon object.
		/// </summary>
		private static Dictionary<string, ToolbarImage> Images;
		private Stream stream;
		private Image image;
		private System.Drawing.Icon icon;

		static ToolbarImage()
		{
            Images = new Dictionary<string, ToolbarImage>(30);
		}

		internal static Image getImage(string Datei)
		{
			Image ret = null;

			if (Datei != null)
			{
				if (!Images.ContainsKey(Datei))
				{
					ToolbarImage img = new ToolbarImage(Datei);
					if ((img != null) && (img.image != null))
					{
						Images[Datei] = img;
					}
				}
				// When the new entry was not stored, the indexer throws KeyNotFoundException,
				// which is swallowed so the method returns null.
				try
				{
					ret = Images[Datei].image;
				}
				catch (Exception)
				{ }
			}

			return ret;
		}

		internal static System.Drawing.Icon getIcon(string Datei)
		{
			System.Drawing.Icon ret = null;

			if (Datei != null)
			{
				if (!Images.ContainsKey(Datei))
				{
					ToolbarImage img = new ToolbarImage(Datei);
					if ((img != null) && (img.image != null))
					{
						Images[Datei] = img;
					}
				}
				try
				{
					// Can be null for a cached entry, since entries are stored once the image
					// loads whether or not an icon could be made.
					ret = Images[Datei].icon;
				}
				catch (Exception)
				{ }
			}

			return ret;
		}

		/// <summary>
		/// Resource names are "VeldaNia.Peanuts.res." plus the given name, such as
		/// "VeldaNia.Peanuts.res.Smilies.FACE00.ICO".
		/// </summary>
		private ToolbarImage(string Datei)
		{
			try
			{
				stream = typeof(BewertungsIcons).Assembly.GetManifestResourceStream("VeldaNia.Peanuts.res." + Datei);

				// Icon files are read as icons first and the bitmap is derived from the icon;
				// other names go straight to the generic image path below.
				if (Datei.ToLower().EndsWith(".ico"))
				{
					try
					{
						icon = new System.Drawing.Icon(stream);
						image = icon.ToBitmap();
					}
					catch (Exception)
					{
						icon = null;
						image = null;
						// The failed Icon read has moved the stream position, so the stream is
						// rewound, or reopened when it cannot seek, before Image.FromStream reads
						// it.
						if (stream.CanSeek)
                        {
							stream.Seek(0, SeekOrigin.Begin);
						}
						else
                        {
							stream.Close();
							stream = typeof(BewertungsIcons).Assembly.GetManifestResourceStream("VeldaNia.Peanuts.res." + Datei);

						}
					}
				}
				// Reached for non-.ico names and for icon files that failed as icons; the icon is
				// then built from the bitmap's handle.
				if (image == null)
				{
					// Image.FromStream needs its stream to stay open while the image is in use, so
					// the stream stays in a field instead of being closed here.
					image = Image.FromStream(stream);
					try
					{
						icon = System.Drawing.Icon.FromHandle(((Bitmap)image).GetHicon());
					}
					catch (Exception)
					{
						icon = null;
					}
				}
			}
			catch (Exception)
			{
				// Any failure, including a missing resource, leaves all three fields null, so the
				// callers' image check rejects the entry.
				if (stream != null)
				{
					stream.Close();
				}

				stream = null;
				icon = null;
				image = null;
			}
		}

		~ToolbarImage()
		{
			try
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Resource names to pass to getImage or getIcon, grouped in nested classes; the
		/// constructor appends each to the resource prefix.
		/// </summary>
		internal static class Peanuts
		{
			internal static string Optionen = @"Peanuts.edit16.png";
			internal static string Beenden = @"Peanuts.exit.ico";
		}
		internal static class Person
		{
			internal static string Neu = @"Person.personadd16.png";
			internal static string Bearbeiten = @"Person.personbearbeiten16.png";
			internal static string Loeschen = @"Person.personremove16.png";
		}
		internal static class Gefallen
		{
			internal static string Neu = @"Gefallen.gefallenadd16.png";
			internal static string Bearbeiten = @"Gefallen.gefallenedit16.png";
		}
		internal static class Schlagworte
		{
			internal static string Neu = @"Schlagworte.schlagwortneu16.png";
			internal static string Bearbeiten = @"Schlagworte.schlagwortbearbeiten16.png";
			internal static string Umbennen = @"";
			internal static string Loeschen = @"Schlagworte.schlagwortentfernen16.png";
		}
		internal static class Ansicht
		{
			internal static string Person = @"Ansicht.person16.png";
			internal static string Gefallen = @"Ansicht.gefallen16.png";
			internal static string Wiedervorlage = @"Ansicht.wiedervorlage16.png";
			internal static string Default = @"";
		}
		internal static class Questionmark
		{
			internal static string Hilfe = @"Questionmark.help.ico";
			internal static string Info = @"Questionmark.info.ico";
		}
		internal static class Sortieren
		{
			internal static string Bewertung = @"Sortieren.sortbewertung16.png";
			internal static string Datum = @"Sortieren.sortzeit16.png";
			internal static string Richtung = @"Sortieren.sortrichtung16.png";
            internal static string Titel = @"Sortieren.sortaz16.png";
        }
		internal static class Smilies
		{
			internal static string bad = @"Smilies.FACE00.ICO";
			internal static string neutral = @"Smilies.FACE01.ICO";
			internal static string good = @"Smilies.FACE02.ICO";
			internal static string excelent = @"Smilies.FACE03.ICO";

			internal static string bad_disabled = @"Smilies.FACE10.ICO";
			internal static string neutral_disabled = @"Smilies.FACE11.ICO";
			internal static string good_disabled = @"Smilies.FACE12.ICO";
			internal static string excelent_disabled = @"Smilies.FACE13.ICO";
		}
	}
}

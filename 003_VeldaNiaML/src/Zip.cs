using System;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;

namespace VeldaNia.ML
{
	/**
     * liest einzelne Dateien aus dem ML-Archiv (ZIP)
     */
	class Zip
	{
		/** Gibt ein Stream des Indexfiles zurück
		 * @param MLDateiName des zu lesenden Archivs*/
		internal static Stream getIndexFileStream(String MLDateiName)
		{
			// Entry names are compared case-insensitively, so "ml.idx" also matches.
			return Zip.getFileStream(MLDateiName, Languages.MLIndexName);
		}

		/** Gibt eine FileStreamInstanz des aus dem Archiv gelesenen InputStreams zurück */
		internal static Stream getFileStream(String MLDateiName, String LangDateiName)
		{
			Stream Ak=null;
			ZipEntry zipEntry=null;
			// Lowercased once; each entry name is lowercased during the scan.
			String FName = LangDateiName.ToLower();
			
			// Datei im Archiv suchen
			ZipInputStream zipInputStream = new ZipInputStream(File.Open(MLDateiName, FileMode.Open, FileAccess.Read));
			// Reads the archive sequentially; the first matching entry wins and later duplicates
			// are ignored.
			while((zipEntry=zipInputStream.GetNextEntry())!=null)
			{
				if (FName.Equals(zipEntry.Name.ToLower()))
				{ // wenn gefunden: Entpacken
					// The size only sets the initial capacity; the buffer grows when the actual
					// data is larger, and starts empty when the archive gives no size (-1).
					Ak = new MemoryStream((int)Math.Max(zipEntry.Size, 0));
					
					Byte[] daten = new byte[1024];
					int i=0;
					do
					{
						i=zipInputStream.Read(daten, 0, daten.Length);
						if (i>0)
							Ak.Write(daten, 0, i);
					} while (i>0);
					Ak.Flush(); // nicht vergessen!!! *grr*
					break;
				} // ansonsten einfach nicht beachten
			}
			// Closing the zip stream also closes the file stream it wraps.
			zipInputStream.Close();
			
			// Missing entries are reported with the requested name and the archive path.
			if (Ak==null) throw new FileNotFoundException("Die Datei '"+LangDateiName+"' wurde nicht gefunden.", MLDateiName);
			
			// Rewound so parsers read from the first byte.
			Ak.Seek(0, SeekOrigin.Begin);
			
			return Ak;
		}
	}
}

/*
 * Orders GefallenItem objects through the non-generic IComparer, picking the key from Sortierung:
 * rating descending, date newest first, the angenommen flag with false first, text ascending, or
 * the items' own CompareTo. Rating and flag ties fall back to date by switching Sortierung,
 * recursing and restoring it, so the instance's state changes during a call. Results are reduced
 * to -1, 0 or 1, and a pair where either argument is not a GefallenItem compares equal.
 */
using System;
using System.Collections;

namespace VeldaNia.Peanuts
{
	internal class GefallenItemSorter : IComparer
    {
		public int Sortierung = (int)GefallenItem.GefallenItemProperty.Datum;

		public int Compare(object x, object y)
        {
			int ret = 0;

			GefallenItem a = x as GefallenItem;
			GefallenItem b = y as GefallenItem;

			if ((a != null) && (b != null))
			{
				switch (Sortierung)
				{
					case (int)GefallenItem.GefallenItemProperty.Bewertung:	// Bewertung
						// Subtracting a from b puts higher ratings first: ratings 3 and 5 give 2,
						// reduced below to 1, so a sorts after b.
						ret = b.Bewertung - a.Bewertung;
						if (ret == 0)
						{
							Sortierung = (int)GefallenItem.GefallenItemProperty.Datum;
							ret = Compare(a, b);
							Sortierung = (int)GefallenItem.GefallenItemProperty.Bewertung;
                        }
						break;
					case (int)GefallenItem.GefallenItemProperty.Datum:	// Datum
						// Dividing the long tick difference by its absolute value gives ±1 without
						// casting a possibly huge difference to int.
						long l = b.Datum.Ticks - a.Datum.Ticks;
						if (l == 0)
						{
							ret = 0;
						}
						else
                        {
							ret = (int)(l / Math.Abs(l));
						}
						break;
					case (int)GefallenItem.GefallenItemProperty.Richtung:	// x soll zusagen?
						int xa = a.angenommen ? 1 : 0;
						int xb = b.angenommen ? 1 : 0;
						ret = xa - xb;
						if (ret == 0)
                        {
							Sortierung = (int)GefallenItem.GefallenItemProperty.Datum;
							ret = Compare(a, b);
							Sortierung = (int)GefallenItem.GefallenItemProperty.Richtung;
                        }
						break;
					case (int)GefallenItem.GefallenItemProperty.Titel:	// Alphabetisch aufsteigend
						ret = a.Text.CompareTo(b.Text);
						break;
					default:
						ret = a.CompareTo(b);
						break;
				}

				if (ret != 0)
				{
					ret = ret / Math.Abs(ret);
				}
            }

			return ret;
		}
	}
}

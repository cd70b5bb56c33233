/*
 * Zero-based index constants for the search, keyword and person tabs.
 */
namespace VeldaNia.Peanuts
{
    internal static class Tabs
    {
        internal const int Suche = 0;
        internal const int Schlagworte = 1;
        internal const int Personen = 2;
    }    
}

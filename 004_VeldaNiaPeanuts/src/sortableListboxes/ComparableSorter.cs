using System;
using System.Collections;

namespace VeldaNia.Peanuts.sortableListboxes
{
    /// <summary>
    /// Sortiert Einträge, die sich selbst vergleichen können (IComparable).
    /// </summary>
    public class ComparableSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((IComparable)x).CompareTo(y);
        }
    }
}

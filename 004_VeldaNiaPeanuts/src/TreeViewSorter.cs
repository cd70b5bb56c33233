/*
 * Orders tree nodes alphabetically by their text for a non-generic IComparer consumer, treating
 * any pair that is not two nodes as equal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VeldaNia.Peanuts
{
    class TreeviewSorter : System.Collections.IComparer
    {
        public int Compare(Object x, Object y)
        {
            TreeNode v = (x as TreeNode);
            TreeNode w = (y as TreeNode);
            // String.Compare without options uses the current culture, so the sort order can
            // differ between machines with different culture settings.
            if (v != null && w != null)
                return (String.Compare(v.Text, w.Text));
            else
                return 0;
        }
    }        
}

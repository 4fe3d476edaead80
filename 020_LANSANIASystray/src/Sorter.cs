/*
 * Orders ListView rows by the text of one subitem. Column 1 is parsed as a date, and every other
 * column is compared as a string. bAscending flips the result, and both arguments must be
 * ListViewItems.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace LANSANIA.Systray
{
	/// <summary>
	/// ListView control sorter (implements IComparer)
	/// </summary>
	public class Sorter : IComparer 
	{
		/// <summary>
		/// Subitem index to compare. Every item must have it, or SubItems indexing throws.
		/// </summary>
		public int column;
		public bool   bAscending = true; //Specifies sorting order - Ascending

		public int  Compare (object x, object y) 
		{
            if (column == 1)
            {
                // Empty text becomes DateTime.MinValue, so blank cells count as the earliest date.
                // Text that Convert.ToDateTime cannot parse throws FormatException.
                DateTime dTimeX = DateTime.MinValue;
                if (((ListViewItem)x).SubItems[column].Text != null && ((ListViewItem)x).SubItems[column].Text.ToString().Length > 0)
                    dTimeX = Convert.ToDateTime(((ListViewItem)x).SubItems[column].Text.ToString());

                DateTime dTimeY = DateTime.MinValue;
                if (((ListViewItem)y).SubItems[column].Text != null && ((ListViewItem)y).SubItems[column].Text.ToString().Length > 0)
                    dTimeY = Convert.ToDateTime(((ListViewItem)y).SubItems[column].Text.ToString());

                // When bAscending is true, a positive CompareTo returns -1, so later timestamps
                // sort before earlier ones.
                if (bAscending == true)
                {
                    if (dTimeX.CompareTo(dTimeY) > 0)
                        return -1;
                    else if (dTimeX == dTimeY)
                        return 0;
                    else
                        return 1;
                }
                else
                {
                    if (dTimeX.CompareTo(dTimeY) < 0)
                        return -1;
                    else if (dTimeX == dTimeY)
                        return 0;
                    else
                        return 1;
                }
            }
            else
            {
                // String.Compare is culture-sensitive, and negating it reverses the text order.
                string str1 = (((ListViewItem)x).SubItems[column].Text).ToString();
                string str2 = (((ListViewItem)y).SubItems[column].Text).ToString();
                if (bAscending == true)
                    return String.Compare(str1, str2);
                else
                    return -String.Compare(str1, str2);
            }
		}
	}
}

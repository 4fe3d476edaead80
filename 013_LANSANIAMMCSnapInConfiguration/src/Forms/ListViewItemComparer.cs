/*
 * Orders ListView rows for sorting. Columns 0, 1, 3 and 4 are compared as sub-item text, column 2
 * by the Created time of the LoggingEntry held in each row's Tag, and any other column yields a
 * tie. The primary direction comes from _sortOrder, where None sorts like Ascending. Rows still
 * tied outside column 2 can then be ordered by Created time in the direction of _secondSortOrder.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using LANSANIA.Diagnostics.Logging;

namespace LANSANIA.MMC.SnapIn.Configuration.Forms
{
    public class ListViewItemComparer : IComparer
    {
        #region Declarations

        /// <summary>
        /// Index into SubItems; for the text columns it must exist on both rows being compared.
        /// </summary>
        private int _column;
        private SortOrder _sortOrder;
        private SortOrder _secondSortOrder;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves both sort orders at their default, SortOrder.None, so this sorts column 0
        /// ascending with no tie-break.
        /// </summary>
        public ListViewItemComparer()
        {
            _column = 0;
        }

        public ListViewItemComparer(int column, SortOrder sortOrder)
        {
            _column = column;
            _sortOrder = sortOrder;
            _secondSortOrder = SortOrder.None;
        }

        public ListViewItemComparer(int column, SortOrder sortOrder, SortOrder secondSortOrder)
        {
            _column = column;
            _sortOrder = sortOrder;
            _secondSortOrder = secondSortOrder;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Compare two ListViewItems by the selected column
        /// </summary>
        /// <param name="x">first item</param>
        /// <param name="y">second item</param>
        /// <returns>comparison result</returns>
        public int Compare(object x, object y)
        {
            // Direct casts throw InvalidCastException if the comparer is given anything other than
            // ListViewItem objects.
            ListViewItem itemX = (ListViewItem)x;
            ListViewItem itemY = (ListViewItem)y;
            LoggingEntry entryX;
            LoggingEntry entryY;
            DateTime createdX;
            DateTime createdY;
            int result;

            switch (_column)
            {
                case 0:
                case 1:
                case 3:
                case 4:
                    if (_sortOrder == SortOrder.None || _sortOrder == SortOrder.Ascending)
                    {
                        result = string.Compare(itemX.SubItems[_column].Text, itemY.SubItems[_column].Text);
                    }
                    else
                    {
                        // Swapping the arguments reverses the order: with texts "a" and "b" the
                        // result is positive, so "b" comes first.
                        result = string.Compare(itemY.SubItems[_column].Text, itemX.SubItems[_column].Text);
                    }
                    break;
                case 2:
                    // Requires each row's Tag to hold a LoggingEntry, since the as cast gives null
                    // otherwise.
                    entryX = itemX.Tag as LoggingEntry;
                    entryY = itemY.Tag as LoggingEntry;
                    createdX = entryX.Created;
                    createdY = entryY.Created;
                    if (_sortOrder == SortOrder.None || _sortOrder == SortOrder.Ascending)
                    {
                        result = DateTime.Compare(createdX, createdY);
                    }
                    else
                    {
                        result = DateTime.Compare(createdY, createdX);
                    }
                    break;
                default:
                    result = 0;
                    break;
            }

            if (result == 0 && _column != 2)
            {
                // break ties by the creation time of the entries
                entryX = itemX.Tag as LoggingEntry;
                entryY = itemY.Tag as LoggingEntry;
                createdX = entryX.Created;
                createdY = entryY.Created;
                // With None the tie stays 0, leaving the relative order of equal rows to the
                // list's sort.
                if (_secondSortOrder != SortOrder.None)
                {
                    if (_secondSortOrder == SortOrder.Ascending)
                    {
                        result = DateTime.Compare(createdX, createdY);
                    }
                    else
                    {
                        result = DateTime.Compare(createdY, createdX);
                    }
                }
            }

            return result;
        }

        #endregion
    }
}

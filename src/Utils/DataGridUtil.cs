/*
 * Copies a WPF DataGrid's columns and sort descriptions into lists and applies such lists back to
 * a grid. GetColumnInfo pairs with SetColumnInfo, which restores sort direction, position and
 * visibility to matching columns. GetSortInfo pairs with SetSortInfo, which replaces the grid's
 * sorting outright.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;

namespace IxteRia.Utils
{
    class DataGridUtil
    {
        private List<DataGridColumn> GetColumnInfo(DataGrid dg)
        {
            // The list holds references to the grid's own column objects, not separate copies of
            // their property values.
            List<DataGridColumn> columnInfos = new List<DataGridColumn>();
            foreach (DataGridColumn column in dg.Columns)
            {
                columnInfos.Add(column);
            }
            return columnInfos;
        }
        private List<SortDescription> GetSortInfo(DataGrid dg)
        {
            List<SortDescription> sortInfos = new List<SortDescription>();
            foreach (SortDescription sortinfo in dg.Items.SortDescriptions)
            {
                sortInfos.Add(sortinfo);
            }
            return sortInfos;
        }
        private void SetColumnInfo(DataGrid dg, List<DataGridColumn> columnInfos)
        {
            // Sorting reorders the caller's list in place by ascending DisplayIndex, so saved
            // indices 2, 0, 1 are applied as 0, 1, 2 and each column is placed after those already
            // set.
            columnInfos.Sort(delegate (DataGridColumn c1, DataGridColumn c2)
            {
                return (c1.DisplayIndex - c2.DisplayIndex);
            });
            foreach (DataGridColumn columnInfo in columnInfos)
            {
                // Columns are matched by the value of Header; saved entries with no matching
                // column are skipped.
                DataGridColumn currentColumn = dg.Columns.FirstOrDefault(col => Equals(col.Header, columnInfo.Header));
                if (currentColumn != null)
                {
                    currentColumn.SortDirection = columnInfo.SortDirection;
                    currentColumn.DisplayIndex = columnInfo.DisplayIndex;
                    currentColumn.Visibility = columnInfo.Visibility;
                }
            }
        }
        private void SetSortInfo(DataGrid dg, List<SortDescription> sortInfos)
        {
            // Clearing first makes the saved list replace the current sort rather than add to it;
            // an empty list leaves the grid unsorted.
            dg.Items.SortDescriptions.Clear();
            foreach (SortDescription sortable in sortInfos)
            {
                dg.Items.SortDescriptions.Add(sortable);
            }
        }
    }
}

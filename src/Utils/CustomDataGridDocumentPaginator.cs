/*
 * Builds a fresh, self-contained Grid for each requested page from the items captured at
 * construction. Each page has a bold description spanning all columns, a bold header row, then
 * that page's slice of items, with every cell bound through its column's binding. The page count
 * and the slicing both come from RowsPerPage, which depends on the current PageSize, so setting
 * PageSize changes the pagination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace IxteRia.Utils
{
    /// <summary>
    /// Lays the rows of a DataGrid out as a table on pages: on every page the description, the
    /// column headers and as many rows as fit between the margins. Cell text comes from each
    /// column's binding, and column widths keep the proportions they have in the grid.
    /// </summary>
    public class CustomDataGridDocumentPaginator : DocumentPaginator
    {
        private const double RowHeight = 18;
        private readonly DataGrid grid;
        private readonly string description;
        private readonly Thickness margin;
        private readonly List<object> rows;
        private Size pageSize;

        public CustomDataGridDocumentPaginator(DataGrid grid, string description, Size pageSize, Thickness margin)
        {
            this.grid = grid;
            this.description = description;
            this.pageSize = pageSize;
            this.margin = margin;
            // Items are copied once here, so later changes to the grid's items do not reach the
            // printed pages.
            rows = grid.Items.Cast<object>().ToList();
        }

        // The description and the header line take two rows of every page.
        private int RowsPerPage
        {
            // For example, a height of 1122 with top and bottom margins of 48 gives 1026 / 18 = 57
            // rows, and 55 after the two heading rows; Max keeps at least one row when the margins
            // leave less room.
            get { return Math.Max(1, (int)((pageSize.Height - margin.Top - margin.Bottom) / RowHeight) - 2); }
        }

        public override bool IsPageCountValid { get { return true; } }

        public override int PageCount
        {
            // Ceiling division: 120 items at 55 per page gives (120 + 54) / 55 = 3 pages; an empty
            // grid still gets one page with only the headings.
            get { return Math.Max(1, (rows.Count + RowsPerPage - 1) / RowsPerPage); }
        }

        public override Size PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }

        public override IDocumentPaginatorSource Source { get { return null; } }

        public override DocumentPage GetPage(int pageNumber)
        {
            Grid table = new Grid { Margin = margin };
            foreach (DataGridColumn column in grid.Columns)
            {
                // Star widths share the page in the grid's ratios; actual widths of 100 and 50
                // print as 2:1.
                table.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(column.ActualWidth, GridUnitType.Star) });
            }

            TextBlock heading = AddCell(table, 0, 0, description);
            heading.FontWeight = FontWeights.Bold;
            Grid.SetColumnSpan(heading, grid.Columns.Count);
            for (int c = 0; c < grid.Columns.Count; c++)
            {
                AddCell(table, 1, c, Convert.ToString(grid.Columns[c].Header)).FontWeight = FontWeights.Bold;
            }

            int r = 2;
            // Page 2 (zero-based) takes items 110 to 164; a number past the end yields only the
            // headings.
            foreach (object item in rows.Skip(pageNumber * RowsPerPage).Take(RowsPerPage))
            {
                for (int c = 0; c < grid.Columns.Count; c++)
                {
                    TextBlock cell = AddCell(table, r, c, null);
                    cell.DataContext = item;
                    // Every column must be a DataGridBoundColumn, or this cast throws.
                    cell.SetBinding(TextBlock.TextProperty, ((DataGridBoundColumn)grid.Columns[c]).Binding);
                }
                r++;
            }

            // The table is never placed in a window, so it is measured and arranged here to have a
            // layout before it becomes the page's visual.
            table.Measure(pageSize);
            table.Arrange(new Rect(pageSize));
            table.UpdateLayout();
            return new DocumentPage(table, pageSize, new Rect(pageSize),
                new Rect(margin.Left, margin.Top, pageSize.Width - margin.Left - margin.Right, pageSize.Height - margin.Top - margin.Bottom));
        }

        private static TextBlock AddCell(Grid table, int row, int column, string text)
        {
            // Rows are added on demand up to the requested index, each a fixed 18 units high,
            // matching the RowsPerPage arithmetic.
            while (table.RowDefinitions.Count <= row)
            {
                table.RowDefinitions.Add(new RowDefinition { Height = new GridLength(RowHeight) });
            }
            TextBlock cell = new TextBlock { Text = text, FontSize = 11, Margin = new Thickness(2, 0, 2, 0), TextTrimming = TextTrimming.CharacterEllipsis };
            Grid.SetRow(cell, row);
            Grid.SetColumn(cell, column);
            table.Children.Add(cell);
            return cell;
        }
    }
}

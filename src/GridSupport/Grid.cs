using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SytaNor.Sms.GridSupport
{
    /// <summary>
    /// The grid of the send, store and received views: a DataGridView whose column layout can be
    /// saved to and restored from the user preferences, and that sorts by a saved column name.
    /// </summary>
    public class Grid : DataGridView
    {
        /// <summary>
        /// Name, header, width, visibility and display order of every column.
        /// </summary>
        public ColumnInfoCol GetColumnInfo()
        {
            ColumnInfoCol columnInfo = new ColumnInfoCol();
            foreach (DataGridViewColumn column in this.Columns)
            {
                ColumnInfoObj info = new ColumnInfoObj();
                info.Name = column.Name;
                info.HeaderName = column.HeaderText;
                info.Width = column.Width;
                info.Visible = column.Visible;
                info.DisplayIndex = column.DisplayIndex;
                columnInfo.Add(info);
            }
            return columnInfo;
        }

        /// <summary>
        /// Applies a saved layout to the columns of the same name; other names are ignored. The
        /// display order is set after all widths, in rising order, so that each index lands
        /// where it was saved.
        /// </summary>
        public void ApplyColumnInfo(ColumnInfoCol columnInfo)
        {
            foreach (ColumnInfoObj info in columnInfo)
            {
                DataGridViewColumn column = this.Columns[info.Name];
                if (column == null)
                    continue;

                if (info.Width > 0)
                    column.Width = info.Width;
                column.Visible = info.Visible;
            }

            List<ColumnInfoObj> byDisplayIndex = new List<ColumnInfoObj>(columnInfo);
            byDisplayIndex.Sort(delegate(ColumnInfoObj x, ColumnInfoObj y) { return x.DisplayIndex.CompareTo(y.DisplayIndex); });
            foreach (ColumnInfoObj info in byDisplayIndex)
            {
                DataGridViewColumn column = this.Columns[info.Name];
                if (column != null && info.DisplayIndex >= 0 && info.DisplayIndex < this.Columns.Count)
                    column.DisplayIndex = info.DisplayIndex;
            }
        }

        /// <summary>
        /// Sorts by the column of the given name, or by the fallback column when there is none;
        /// no order means ascending. A column the data source cannot sort by is left unsorted.
        /// </summary>
        public void Sort(string columnName, SortOrder order, DataGridViewColumn fallbackColumn)
        {
            DataGridViewColumn column = string.IsNullOrEmpty(columnName) ? null : this.Columns[columnName];
            if (column == null)
                column = fallbackColumn;

            IBindingList list = this.DataSource as IBindingList;
            if (column == null || list == null || !list.SupportsSorting || !column.IsDataBound)
                return;

            this.Sort(column, order == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
        }

        /// <summary>
        /// The selected row with the highest index and the row after it; either is null when
        /// there is none.
        /// </summary>
        public void LastRowMultiSelect(out DataGridViewRow lastRow, out DataGridViewRow nextRow)
        {
            lastRow = null;
            nextRow = null;
            foreach (DataGridViewRow row in this.SelectedRows)
            {
                if (lastRow == null || row.Index > lastRow.Index)
                    lastRow = row;
            }

            if (lastRow != null && lastRow.Index + 1 < this.Rows.Count)
                nextRow = this.Rows[lastRow.Index + 1];
        }
    }
}

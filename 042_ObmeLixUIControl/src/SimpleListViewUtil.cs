/*
 * Copies what a GridView-based ListView shows into a DataTable with one string column per grid
 * column and one row per item. For each column it first resolves a Binding, either the column's
 * DisplayMemberBinding or one found inside its cell template. It then applies that binding to each
 * item by reflection and through the binding's converter. GetDataTable turns checkable columns
 * into Yes/No text, while GetSelectableDataTable adds a leading selection column filled from
 * SelectableUIItem items. A null list, a non-grid view or an empty column set yields an empty
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using ObmeLix.UI.Dashboard.Resource;

using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using System.Reflection;


namespace ObmeLix.UIControl
{
    public static class SimpleListViewUtil
    {
        public static DataTable GetDataTable(ListView lv)
        {
            DataTable table = new DataTable();

            if (lv == null)
            {
                return table;
            }

            GridView view = lv.View as GridView;

            if (view == null)
            {
                return table;
            }

            if (view.Columns.Count == 0)
            {
                return table;
            }

            string columnName = string.Empty;
            foreach (GridViewColumn column in view.Columns)
            {
                columnName = GetColumnName(column);
                // Columns added by name are string columns, so every value below is stored as
                // text. Names must be unique, so two checkable columns, both named after the
                // selection header, or two equal headers make Add throw. An empty name gets a
                // generated one.
                table.Columns.Add(columnName);
            }

            if (!lv.HasItems)
            {
                return table;
            }

            // Bindings are resolved once per column, because LoadContent builds a new element tree
            // on every call and doing it per row would repeat that work for each item.
            Dictionary<GridViewColumn, Binding> dicBinding = new Dictionary<GridViewColumn,Binding>();
            foreach (GridViewColumn column in view.Columns)
            {
                if (column.CellTemplate == null)
                {
                    dicBinding.Add(column, column.DisplayMemberBinding as Binding);
                }
                else
                {
                    dicBinding.Add(column, GetCellTemplateBinding(column));
                }
            }

            DataRow row = null;
            string strColumnName = string.Empty;
            Binding columnBinding = null;
            SortGridViewColumn sortGridViewColumn = null;
            bool bValue = false;
            foreach (Object obj in lv.Items)
            {
                row = table.NewRow();

                foreach (GridViewColumn column in view.Columns)
                {
                    // The name is read back from the table by position rather than recomputed,
                    // because an empty header was given a generated name when its column was
                    // added.
                    strColumnName = table.Columns[view.Columns.IndexOf(column)].ColumnName;
                    columnBinding = dicBinding[column];
                    row[strColumnName] = GetValueFromBinding(obj, columnBinding);

                    sortGridViewColumn = column as SortGridViewColumn;
                    // A checked box stored as the text "True" parses back to true and becomes Yes.
                    // Anything that does not parse, an empty cell included, becomes No.
                    if (sortGridViewColumn != null && sortGridViewColumn.IsCheckable)
                    {
                        bValue = false;
                        if (row[strColumnName] != null)
                        {
                            if (!bool.TryParse(row[strColumnName].ToString(), out bValue))
                            {
                                bValue = false;
                            }
                        }

                        row[strColumnName] = bValue ? WPFDashboard.Yes : WPFDashboard.No;
                    }
                }

                table.Rows.Add(row);
            }

            return table;
        }

        public static DataTable GetSelectableDataTable(ListView lv)
        {
            DataTable table = new DataTable();

            if (lv == null)
            {
                return table;
            }

            GridView view = lv.View as GridView;

            if (view == null)
            {
                return table;
            }

            if (view.Columns.Count == 0)
            {
                return table;
            }

            //Add selectable column first
            table.Columns.Add(WPFDashboard.Header_IsSelected);
            
            foreach (GridViewColumn column in view.Columns)
            {
                // Headers serve directly as names, so every column needs a non-null header that
                // differs from the others and from the selection column.
                table.Columns.Add(column.Header.ToString());
            }

            if (!lv.HasItems)
            {
                return table;
            }

            Dictionary<GridViewColumn, Binding> dicBinding = new Dictionary<GridViewColumn, Binding>();
            foreach (GridViewColumn column in view.Columns)
            {
                if (column.CellTemplate == null)
                {
                    dicBinding.Add(column, column.DisplayMemberBinding as Binding);
                }
                else
                {
                    // Only TextBlock bindings are searched here, so a checkbox column's template
                    // yields its text binding or none.
                    dicBinding.Add(column, GetCellTextBlockBinding(column));
                }
            }

            DataRow row = null;
            SelectableUIItem selectable = null;
            string strColumnName = string.Empty;
            Binding columnBinding = null;
            foreach (Object obj in lv.Items)
            {
                row = table.NewRow();

                selectable = obj as SelectableUIItem;
                if (selectable != null)
                {
                    // Items that are not SelectableUIItem leave the selection cell empty.
                    row[WPFDashboard.Header_IsSelected] = selectable.SelectionDesc;
                }

                foreach (GridViewColumn column in view.Columns)
                {
                    strColumnName = column.Header.ToString();
                    columnBinding = dicBinding[column];
                    row[strColumnName] = GetValueFromBinding(obj, columnBinding);
                }

                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Find the column binding expression
        /// </summary>
        public static string GetBindingPath(GridViewColumn column)
        {
            // Returns null when no binding is found, an empty string when the binding has no path,
            // and otherwise the path text. Checkable columns report their CheckBox binding path.
            Binding columnBinding = null;
            if (column.CellTemplate == null)
            {
                columnBinding = column.DisplayMemberBinding as Binding;
            }
            else
            {
                columnBinding = GetCellTemplateBinding(column);
            }

            if (columnBinding == null)
            {
                return null;
            }
            else
            {
                if (columnBinding.Path == null)
                {
                    return string.Empty;
                }
                else
                {
                    return columnBinding.Path.Path;
                }
            }
        }

        /// <summary>
        /// Loads the cell template and returns the Text binding of the first TextBlock found
        /// depth-first, or null.
        /// </summary>
        static Binding GetCellTextBlockBinding(GridViewColumn column)
        {
            if (column == null || column.CellTemplate == null)
            {
                return null;
            }

            DependencyObject rootCellTemplate = column.CellTemplate.LoadContent();
            if (rootCellTemplate == null)
            {
                return null;
            }

            TextBlock block = FindChild<TextBlock>(rootCellTemplate);

            if (block != null)
            {
                return BindingOperations.GetBinding(block, TextBlock.TextProperty);
            }

            return null;
        }


        /// <summary>
        /// For checkable columns the IsChecked binding of the template's first CheckBox wins.
        /// Otherwise, or when none is found, it falls back to the first TextBlock's Text binding.
        /// </summary>
        static Binding GetCellTemplateBinding(GridViewColumn column)
        {
            if (column == null || column.CellTemplate == null)
            {
                return null;
            }

            DependencyObject rootCellTemplate = column.CellTemplate.LoadContent();
            if (rootCellTemplate == null)
            {
                return null;
            }

            SortGridViewColumn sortColumn = column as SortGridViewColumn;
            if (sortColumn != null &&
                sortColumn.IsCheckable)
            {
                CheckBox node = FindChild<CheckBox>(rootCellTemplate);
                if (node != null)
                {
                    return BindingOperations.GetBinding(node, CheckBox.IsCheckedProperty);
                }
            }

            TextBlock block = FindChild<TextBlock>(rootCellTemplate);

            if (block != null)
            {
                return BindingOperations.GetBinding(block, TextBlock.TextProperty);
            }

            return null;
        }

        /// <summary>
        /// Evaluates a binding by hand: an empty path yields the item itself, as a "." path would.
        /// </summary>
        static object GetValueFromBinding(object bindingObject, Binding b)
        {
            if (bindingObject == null ||
                b == null)
            {
                return null;
            }

            IValueConverter valueConverter = b.Converter;
            object returnValue = bindingObject;
            if (b.Path != null && !string.IsNullOrEmpty(b.Path.Path))
            {
                // Only a path naming a public property directly on the item's type is resolved.
                // Other paths, such as dotted ones, leave the item itself as the value.
                PropertyInfo property = bindingObject.GetType().GetProperty(b.Path.Path);
                if (property != null)
                {
                    returnValue = property.GetValue(bindingObject, null);
                }
            }

            if (valueConverter != null)
            {
                // The converter gets null for target type and culture, so it must work without
                // them.
                returnValue = valueConverter.Convert(returnValue, null, b.ConverterParameter, null);
            }

            return returnValue;
        }

        /// <summary>
        /// Pre-order depth-first search: returns the root itself if it matches, else the first
        /// match among its visual descendants, or null.
        /// </summary>
        static T FindChild<T>(DependencyObject root) where T : DependencyObject
        {
            if (root == null)
            {
                return null;
            }

            if (root is T)
            {
                return root as T;
            }

            int count = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
            {
                DependencyObject node = VisualTreeHelper.GetChild(root, i);
                if (node is T)
                {
                    return node as T;
                }

                T childNode = FindChild<T>(node);
                if (childNode != null)
                {
                    return childNode;
                }
            }

            return null;
        }

        /// <summary>
        ///  获取列对应的数据表的列名
        /// </summary>
        static string GetColumnName(GridViewColumn column)
        {
            // A checkable column is named after the selection header whatever its own header says.
            // Otherwise it takes the header text, or an empty string when the header is null.
            string columnName = string.Empty;

            SortGridViewColumn sortColumn = column as SortGridViewColumn;
            if (sortColumn != null &&
                sortColumn.IsCheckable)
            {
                columnName = WPFDashboard.Header_IsSelected;
            }

            if (string.IsNullOrEmpty(columnName))
            {
                if (column != null &&
                   column.Header != null)
                {
                    columnName = column.Header.ToString();
                }
            }

            return columnName;
        }
    }
}

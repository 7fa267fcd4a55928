using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UIControl.Filter;

namespace ObmeLix.UIControl
{
    /// <summary>
    /// Interaction logic for ListViewSearcher.xaml
    /// </summary>
    public partial class ListViewSearcher : UserControl
    {
        /// <summary>
        /// The listView
        /// </summary>
        private ListView listView;

        /// <summary>
        /// The data view or not(is ObservableCollection)
        /// </summary>
        private bool isDataView = false;
        /// <summary>
        /// The type of the model
        /// </summary>
        private Type modelType = null;
        /// <summary>
        /// The properties
        /// </summary>
        private string[] properties;

        /// <summary>
        /// The data columns
        /// </summary>
        private DataColumnCollection columns;
        /// <summary>
        /// The original view data
        /// </summary>
        private IEnumerable originalViewData;
        /// <summary>
        /// The filters
        /// </summary>
        private List<IFilter> filters = new List<IFilter>();

        /// <summary>
        /// The monitor ItemSources change
        /// </summary>
        private bool monitorItemSourceChange = true;

        /// <summary>
        /// Initializes a new instance of the list view searcher control.
        /// </summary>
        public ListViewSearcher()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize search
        /// </summary>
        /// <param name="listView">ListView</param>
        public void InitializeSearch(ListView listView)
        {
            this.InitializeSearch(listView, null);
        }

        /// <summary>
        /// Initialize Search Control
        /// </summary>
        /// <param name="listView">ListView</param>
        /// <param name="properties">set typeof(ObservableCollection<T>), properties need set; set typeof(DataView) or no item in ObservableCollection, properties can not set</param>
        public void InitializeSearch(ListView listView, string[] properties)
        {
            this.properties = properties;
            this.listView = listView;
            this.originalViewData = listView.ItemsSource;

            // Listen for ItemsSource changes made by the caller, so that a new data set rebuilds
            // the search inputs. The subscription is added on every call and never removed, so
            // calling InitializeSearch twice on one list view attaches the handler twice.
            PropertyDescriptor dpd = TypeDescriptor.GetProperties(this.listView)["ItemsSource"];
            dpd.AddValueChanged(this.listView, this.ListView_ItemsSourceChanged);
            // Build the inputs at once from whatever ItemsSource already holds. With no items this
            // disables the expander, and the inputs only appear once a later ItemsSource change
            // brings rows.
            this.ItemSourceChanged();
        }

        /// <summary>
        /// Items the source changed.
        /// </summary>
        private void ItemSourceChanged()
        {
            if (this.originalViewData == null)
            {
                this.DisableAndClear();
                return;
            }

            // Only the first item is inspected. It decides between DataView mode and object mode
            // and supplies the model type, so every other item is assumed to have the same shape.
            IEnumerator itor = this.originalViewData.GetEnumerator();
            if (itor.MoveNext())
            {
                if (itor.Current is DataRowView)
                {
                    isDataView = true;
                    DataRowView rv = itor.Current as DataRowView;
                    this.columns = rv.DataView.Table.Columns;
                    // Property names passed by the caller are kept as given. Only a null or empty
                    // array falls back to every column of the table.
                    if (properties == null || properties.Length == 0)
                    {
                        List<string> list = new List<string>();
                        foreach (DataColumn column in this.columns)
                        {
                            list.Add(column.ColumnName);
                        }
                        properties = list.ToArray();
                    }
                }
                else
                {
                    // The runtime type of the first item becomes the model type, so a derived
                    // type's extra public properties also get inputs.
                    modelType = itor.Current.GetType();
                    if (properties == null || properties.Length == 0)
                    {
                        List<string> list = new List<string>();
                        PropertyInfo[] infos = modelType.GetProperties();
                        foreach (PropertyInfo info in infos)
                        {
                            list.Add(info.Name);
                        }
                        properties = list.ToArray();
                    }
                }
                // Old inputs and filters must be removed before rendering, or rows from the
                // previous data source would stay in the grid next to the new ones.
                this.Clear();
                this.RenderUI();
                this.Expander_Search.IsEnabled = true;
            }
            else
            {
                this.DisableAndClear();
            }
        }

        /// <summary>
        /// Disables the and clear.
        /// </summary>
        private void DisableAndClear()
        {
            this.Clear();
            this.Expander_Search.IsExpanded = false;
            this.Expander_Search.IsEnabled = false;
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        private void Clear()
        {
            // A new list is used rather than clearing the old one, so no filter from the previous
            // layout survives into the next search.
            this.filters = new List<IFilter>();
            this.Label_SearchReuslt.Content = "";
            this.Grid_Search.RowDefinitions.Clear();
            this.Grid_Search.Children.Clear();
        }

        /// <summary>
        /// Handles the ItemsSourceChanged event of the ListView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ListView_ItemsSourceChanged(object sender, EventArgs e)
        {
            // SetItemSource clears this flag while it assigns filtered results. Without the check,
            // a search would treat its own result as new original data and rebuild the inputs.
            if (this.monitorItemSourceChange)
            {
                this.originalViewData = this.listView.ItemsSource;
                this.ItemSourceChanged();
            }
        }

        /// <summary>
        /// Renders the UI.
        /// </summary>
        private void RenderUI()
        {
            //each row has only two SearchControl
            int count = 2;
            int rowIndex = -1;
            int columnIndex = 0;
            // inputCount counts the search inputs actually created. It picks the grid row, with two inputs
            // per row. index is the field's position, which picks the GridView column whose header labels the input.
            int inputCount = 0;
            int index = 0;
            foreach (string item in this.properties)
            {
                //properties is field name
                //columns is dataColumn
                //listView.Column is columnHeader
                if (isDataView)
                {
                    // Start a new grid row before every even-numbered input: inputs 0 and 1 go in
                    // row 0, inputs 2 and 3 in row 1.
                    if (inputCount % count == 0)
                    {
                        RowDefinition row = new RowDefinition();
                        this.Grid_Search.RowDefinitions.Add(row);
                        columnIndex = 0;
                        rowIndex++;
                    }

                    // In DataView mode the property name in item is ignored. Table columns are
                    // walked by position through index, which advances on every pass, so a column
                    // of an unsupported type is skipped; it also picks the GridView column header.
                    if (this.CreateSearchCondition(this.columns[index], rowIndex, columnIndex, index))
                    {
                        columnIndex += 2;
                        inputCount++;
                    }
                }
                else
                {
                    // A name with no matching public property is skipped without creating a row or
                    // using up a slot, but it still counts as a position for the GridView column.
                    PropertyInfo info = modelType.GetProperty(item);
                    if (info != null)
                    {
                        if (inputCount % count == 0)
                        {
                            RowDefinition row = new RowDefinition();
                            this.Grid_Search.RowDefinitions.Add(row);
                            columnIndex = 0;
                            rowIndex++;
                        }

                        if (this.CreateSearchCondition(info, rowIndex, columnIndex, index))
                        {
                            columnIndex += 2;
                            inputCount++;
                        }
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// Creates the search condition.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="counter">The counter.</param>
        /// <returns></returns>
        private bool CreateSearchCondition(DataColumn column, int rowIndex, int columnIndex, int counter)
        {
            if (column != null && counter < ((GridView)this.listView.View).Columns.Count)
            {
                // The header comes from the GridView column at the same position as this table
                // column. This assumes the view is a GridView and that its columns follow the
                // same order as the table's; a column past the last GridView column gets no input.
                GridViewColumn gvColumn = ((GridView)this.listView.View).Columns[counter];
                IFilter filter = null;
                UIElement label = null;
                UIElement input = null;
                // Types are matched by full name. Any other type, including a nullable numeric
                // type, gets no filter and no input.
                if (column.DataType.FullName.Equals("System.String"))
                {
                    filter = new StringFilter(column);
                }
                else if (column.DataType.IsEnum)
                {
                    filter = new EnumFilter(column);
                }
                else if (column.DataType.FullName.Equals("System.Int16")
                    || column.DataType.FullName.Equals("System.Int32")
                    || column.DataType.FullName.Equals("System.Int64"))
                {
                    filter = new IntFilter(column);
                }
                else if (column.DataType.FullName.Equals("System.Double"))
                {
                    filter = new DoubleFilter(column);
                }
                else if (column.DataType.FullName.Equals("System.DateTime"))
                {
                    filter = new DateTimeFilter(column);
                }

                if (filter != null)
                {
                    label = filter.GetLabel(gvColumn.Header.ToString());
                    input = filter.GetInput();
                    this.Grid_Search.Children.Add(label);
                    // Each input uses two grid columns, label then editor. The first input of a
                    // row uses grid columns 0 and 1, the second uses 2 and 3, matching the four
                    // column definitions in the XAML.
                    Grid.SetColumn(label, columnIndex);
                    Grid.SetRow(label, rowIndex);
                    this.Grid_Search.Children.Add(input);
                    Grid.SetColumn(input, ++columnIndex);
                    Grid.SetRow(input, rowIndex);

                    filters.Add(filter);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates the search condition.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="counter">The counter.</param>
        /// <returns></returns>
        private bool CreateSearchCondition(PropertyInfo property, int rowIndex, int columnIndex, int counter)
        {
            if (property != null && counter < ((GridView)this.listView.View).Columns.Count)
            {
                // As in the DataColumn overload, the header is taken from the GridView column at
                // the position given by counter, the property's place in the list.
                GridViewColumn gvColumn = ((GridView)this.listView.View).Columns[counter];
                IFilter filter = null;
                UIElement label = null;
                UIElement input = null;
                if (property.PropertyType.FullName.Equals("System.String"))
                {
                    filter = new StringFilter(property);
                }
                else if (property.PropertyType.IsEnum)
                {
                    filter = new EnumFilter(property);
                }
                else if (property.PropertyType.FullName.Equals("System.Int16")
                    || property.PropertyType.FullName.Equals("System.Int32")
                    || property.PropertyType.FullName.Equals("System.Int64"))
                {
                    filter = new IntFilter(property);
                }
                else if (property.PropertyType.FullName.Equals("System.Double"))
                {
                    filter = new DoubleFilter(property);
                }
                else if (property.PropertyType.FullName.Equals("System.DateTime"))
                {
                    filter = new DateTimeFilter(property);
                }

                if (filter != null)
                {
                    label = filter.GetLabel(gvColumn.Header.ToString());
                    input = filter.GetInput();
                    this.Grid_Search.Children.Add(label);
                    Grid.SetColumn(label, columnIndex);
                    Grid.SetRow(label, rowIndex);
                    this.Grid_Search.Children.Add(input);
                    Grid.SetColumn(input, ++columnIndex);
                    Grid.SetRow(input, rowIndex);

                    filters.Add(filter);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Search the ListViewSearcher.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void Button_Search_Click(object sender, RoutedEventArgs e)
        {
            if (this.originalViewData == null)
            {
                return;
            }

            // Every input is validated before any row is filtered. The first failure shows its
            // message and leaves the list unchanged.
            foreach (IFilter filter in filters)
            {
                try
                {
                    filter.CheckInput();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }

            // Filtering always runs over the original data, not the list currently shown, so
            // repeated searches do not narrow each other.
            List<object> target = new List<object>();
            int count = 0;
            bool match;
            // A row is kept only when every filter accepts it. With no filters, every row matches.
            foreach (object viewData in this.originalViewData)
            {
                match = true;

                foreach (IFilter filter in filters)
                {
                    if (!filter.Filter(viewData))
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    target.Add(viewData);
                }

                count++;
            }

            this.UpdateFilterResultLabel(count, target.Count);
            this.SetItemSource(target);
        }

        /// <summary>
        /// Updates the filter result label.
        /// </summary>
        /// <param name="total">The total.</param>
        /// <param name="p">The p.</param>
        private void UpdateFilterResultLabel(int total, int p)
        {
            // The matched count can never exceed the total, so the label is normally shown. For
            // example, 3 of 10 rows matched gives the format arguments (3, 10).
            if (total >= p)
            {
                this.Label_SearchReuslt.Content = String.Format(WPFDashboard.FilterSummaryText_F, p, total);
                this.Label_SearchReuslt.Visibility = Visibility.Visible;
            }
            else
            {
                this.Label_SearchReuslt.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Clear the ListViewSearcher.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void Button_Clear_Click(object sender, RoutedEventArgs e)
        {
            foreach (IFilter filter in filters)
            {
                filter.Clear();
            }
            this.Label_SearchReuslt.Content = "";
            //recover originalViewData
            this.SetItemSource(originalViewData);
        }

        /// <summary>
        /// Sets the item source.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetItemSource(IEnumerable value)
        {
            // Suppress the ItemsSource listener only for this assignment. The flag is not reset if
            // the assignment throws.
            this.monitorItemSourceChange = false;
            this.listView.ItemsSource = value;
            this.monitorItemSourceChange = true;
        }

        /// <summary>
        /// Handles the KeyUp event of the StackPanel_TopContainer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs" /> instance containing the event data.</param>
        private void StackPanel_TopContainer_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter pressed anywhere inside the search panel runs the same search as the
                // button. Null arguments are acceptable because the click handler does not read
                // them.
                Button_Search_Click(null, null);
            }
        }
    }
}

/*
 * Shows items under a GridView with two alternating row background brushes and turns column header
 * clicks into a sort on one column. The Columns string is split into a key array whose positions
 * match the GridView's columns. OnInitialized maps each column to its key index. The header click
 * handler uses that map to pick the key, flip the direction, notify ColumnHeaderClicked
 * subscribers, swap the arrow header templates and apply a SortDescription. SortString exposes the
 * current key and direction as text, and a new ItemsSource restores the default sort state when
 * nobody handles header clicks. Columns must be set before initialization.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.ComponentModel;

namespace ObmeLix.UI.Dashboard
{
    /// <summary>
    /// A ListView which can change the background color of alternative
    /// rows with the specified two color. The color can be word, RGB and so forth.
    /// When the row is selected, the background color is default.
    /// </summary>
    public class AlterNativeRowColoredListView : ListView
    {
        #region dependency properties

        /// <summary>
        /// Brush for rows at even zero-based positions (0, 2, 4 and so on), whatever the odd-line
        /// label says; the default is a pale blue-grey, RGB 234, 240, 247.
        /// </summary>
        public static readonly DependencyProperty OLAlternativeColorProperty =
            DependencyProperty.Register("OLAlternativeColor",
            typeof(Brush), typeof(AlterNativeRowColoredListView),
            new PropertyMetadata(new SolidColorBrush(Color.FromRgb(234, 240, 247))));

        /// <summary>
        /// Odd Line Color
        /// </summary>
        public Brush OLAlternativeColor
        {
            get { return (Brush)GetValue(OLAlternativeColorProperty); }
            set { SetValue(OLAlternativeColorProperty, value); }
        }

        /// <summary>
        /// Brush for rows at odd zero-based positions (1, 3, 5 and so on); the default is white.
        /// </summary>
        public static readonly DependencyProperty ELAlternativeColorProperty =
            DependencyProperty.Register("ELAlternativeColor",
            typeof(Brush), typeof(AlterNativeRowColoredListView),
            new PropertyMetadata(Brushes.White));

        /// <summary>
        /// Even Line Color
        /// </summary>
        public Brush ELAlternativeColor
        {
            get { return (Brush)GetValue(ELAlternativeColorProperty); }
            set { SetValue(ELAlternativeColorProperty, value); }
        }

        /// <summary>
        /// Whether the selection is done by right button done
        /// </summary>
        public bool RightButtonDownSelection { get; set; }
        #endregion
        #region attached property
        /// <summary>
        /// Registered as attached, so it can be set on any element through SetCellBindingPath; it
        /// defaults to an empty string, and AffectsRender makes a change invalidate rendering of
        /// the element that carries it.
        /// </summary>
        public static readonly DependencyProperty CellBindingPathProperty =
            DependencyProperty.RegisterAttached("CellBindingPath",
            typeof(string), typeof(AlterNativeRowColoredListView),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));

        public static void SetCellBindingPath(DependencyObject depObject, string value)
        {
            depObject.SetValue(CellBindingPathProperty, value);
        }

        public static string GetCellBindingPath(DependencyObject depObject)
        {
            return (string)depObject.GetValue(CellBindingPathProperty);
        }

        /// <summary>
        /// Gets or sets the name of the column binding path.
        /// </summary>
        /// <value>The name of the column binding path.</value>
        public string CellBindingPath
        {
            // Reads and writes the attached property's value on this list itself.
            get { return (string)GetValue(CellBindingPathProperty); }
            set { SetValue(CellBindingPathProperty, value); }
        }
        #endregion

        /// <summary>
        /// Header that currently shows an arrow template, so that a later click on another header
        /// can put this one back to the default template.
        /// </summary>
        private GridViewColumnHeader lastClickedHeader = null;
        /// <summary>
        /// Direction that Reset restores; OnInitialized copies it from DefaultSortDirection when a
        /// default column is found.
        /// </summary>
        private ListSortDirection _defaultDirection;
        /// <summary>
        /// Direction of the current sort; header clicks toggle it, and it is also the backing store
        /// of DefaultSortDirection.
        /// </summary>
        private ListSortDirection _lastDirection;
        /// <summary>
        /// Key index of the default sorted column, or -1 when there is none; Reset copies it back
        /// into the current index.
        /// </summary>
        private int _defaultSortColumn = -1;
        /// <summary>
        /// Key index of the current sort column, or -1 for no sort; SortString and DoSort index
        /// keys with it.
        /// </summary>
        private int _lastHeaderClicked = -1;
        /// <summary>
        /// Holds the header templates that OnInitialized loads.
        /// </summary>
        private ResourceDictionary resourceDictionary = new ResourceDictionary();

        /// <summary>
        /// Trimmed keys from Columns; the key at position i is the sort property for the GridView
        /// column at position i.
        /// </summary>
        private string[] keys;
        /// <summary>
        /// Maps each GridView column to its key index, so a clicked header can be turned into a
        /// position in keys.
        /// </summary>
        private Dictionary<GridViewColumn, int> _buf;
        /// <summary>
        /// While true, the selection-changed handler marks the event handled; ProcessEmptyData sets
        /// and clears it.
        /// </summary>
        private bool isEmptyData = false;
        /// <summary>
        /// Records that the empty state was entered, so ProcessEmptyData switches the flags once
        /// per transition rather than on every call.
        /// </summary>
        private bool isProcessedEmptyData = false;

        private string _defaultSortedColumn;
        private string _columns;

        /// <summary>
        /// Puts the current sort back to the default column and direction, and clears each column's
        /// own HeaderTemplate so the view's shared ColumnHeaderTemplate shows again. The items'
        /// SortDescriptions are left as they are. View must be a GridView, or the cast throws.
        /// </summary>
        private void Reset()
        {
            _lastHeaderClicked = _defaultSortColumn;
            _lastDirection = _defaultDirection;

            GridView gridView = (GridView)View;
            foreach (GridViewColumn gridViewColumn in gridView.Columns)
            {
                gridViewColumn.HeaderTemplate = null;
            }
        }

        /// <summary>
        /// Handles the ItemsSourceChanged event of the ListView control.
        /// </summary>
        protected override void OnItemsSourceChanged(
            System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            // Brings the first item into view, so a new source starts at the top.
            ScrollIntoView(HasItems ? Items[0] : null);

            // The sort state is reset only when ColumnHeaderClicked has no subscribers; with
            // subscribers, the header arrows and the direction carry over to the new source.
            if (ls == null)
            {
                Reset();
            }
        }

        /// <summary>
        /// Gets Current Sort string
        /// </summary>
        public string SortString
        {
            get
            {
                // An index of -1 means nothing is sorted.
                if (_lastHeaderClicked == -1)
                {
                    return string.Empty;
                }
                // Guards against an index past the end of keys, for example index 2 when only two
                // keys exist.
                if (keys == null || keys.Length < _lastHeaderClicked + 1)
                {
                    return string.Empty;
                }
                // Example: Columns set to "Name, Size" with index 1 and Descending gives "Size
                // DESC".
                switch (_lastDirection)
                {
                    case ListSortDirection.Ascending:
                        return keys[_lastHeaderClicked] + " ASC";
                    case ListSortDirection.Descending:
                        return keys[_lastHeaderClicked] + " DESC";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets the default sorted column.
        /// </summary>
        /// <value>The default sorted column.</value>
        public string DefaultSortedColumn
        {
            get { return _defaultSortedColumn; }
            set { _defaultSortedColumn = value; }
        }

        /// <summary>
        /// Gets or sets the default sort direction.
        /// </summary>
        /// <value>The default sort direction.</value>
        public ListSortDirection DefaultSortDirection
        {
            // Reads and writes the current direction, not the stored default. OnInitialized copies
            // this value into the default only when DefaultSortedColumn matches a key, so it has
            // to be set before initialization to count as the default.
            get { return _lastDirection; }
            set { _lastDirection = value; }
        }

        /// <summary>
        /// Gets or sets the columns.
        /// </summary>
        /// <value>The columns.</value>
        public string Columns
        {
            get { return _columns; }
            set
            {
                // Splits on commas and trims each entry, so " Name , Size " yields the keys "Name"
                // and "Size"; a null value makes Split throw.
                keys = value.Split(',');
                for (int i = 0; i < keys.Length; i++)
                {
                    keys[i] = keys[i].Trim();
                }
                _columns = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlterNativeRowColoredListView"/> class.
        /// </summary>
        public AlterNativeRowColoredListView()
        {
            // By default a right-button release selects the row; when this is false, the row only
            // takes focus.
            RightButtonDownSelection = true;
            this.SelectionMode = SelectionMode.Single;
            // Handles SelectionChanged as it bubbles through this selector, so the empty-data flag
            // can stop it from reaching ancestors.
            this.AddHandler(
                System.Windows.Controls.Primitives.Selector.SelectionChangedEvent,
                new RoutedEventHandler(ListViewSelectionChangedHandler));
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Controls.UserControl.Initialized"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.RoutedEventArgs"></see> that contains the event data.</param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // The header templates are loaded from this relative URI; the keys
            // HeaderTemplateDefault, HeaderTemplateArrowUp and HeaderTemplateArrowDown must exist
            // there, because a missing key yields a null template.
            resourceDictionary.Source = new Uri(
               "Dashboard.UIControl;component/Themes/Generic.xaml", UriKind.Relative);

            // Columns must already be assigned here; in XAML that holds because OnInitialized runs
            // after the attributes are applied.
            if (keys == null)
            {
                throw new ArgumentException("Property Columns must be set.");
            }

            // GridViewColumnHeader derives from ButtonBase, so header clicks bubble here as Click
            // events; clicks from other buttons inside the list arrive too, and the handler
            // filters them out.
            this.AddHandler(
                System.Windows.Controls.Primitives.ButtonBase.ClickEvent,
                new RoutedEventHandler(GridViewColumnHeaderClickedHandler));

            GridView view = (GridView)View;
            view.ColumnHeaderTemplate = (DataTemplate)resourceDictionary["HeaderTemplateDefault"];

            // Matches the default column against the trimmed keys exactly and case-sensitively. It
            // only records the index and direction; no SortDescription is applied until a header
            // is clicked.
            if (!string.IsNullOrEmpty(_defaultSortedColumn))
            {
                for (int i = 0; i < keys.Length; i++)
                {
                    if (keys[i] == _defaultSortedColumn)
                    {
                        _lastHeaderClicked = i;
                        _defaultSortColumn = i;
                        _defaultDirection = DefaultSortDirection;
                        break;
                    }
                }
                // Without a match the index stays at -1, and initialization fails.
                if (_lastHeaderClicked == -1)
                {
                    throw new ArgumentException("Property DefaultSortedColumn is not invalid.");
                }
            }
            else
            {
                if (view.Columns.Count > 0)
                {
                    _lastHeaderClicked = -1;
                }
            }

            // Pairs column i with key i. Keys must not outnumber the view's columns, or the column
            // indexer throws. Columns beyond the keys are left out of the map, so clicks on them
            // fail the lookup in the header handler.
            _buf = new Dictionary<GridViewColumn, int>(keys.Length);
            for (int i = 0; i < keys.Length; i++)
            {
                _buf.Add(view.Columns[i], i);
            }
        }

        /// <summary>
        /// Does the sort.
        /// </summary>
        private void DoSort()
        {
            // Replaces any existing sort with a single one on the current key, named as a property
            // of the items; Refresh then rebuilds the view in the new order.
            string propertyName = keys[_lastHeaderClicked];
            // clear the existing sort order
            this.Items.SortDescriptions.Clear();

            // Create a new sort order for the sorting that is done
            // when a GridViewColumn is clicked
            SortDescription newSort = new SortDescription(propertyName, _lastDirection);
            this.Items.SortDescriptions.Add(newSort);
            this.Items.Refresh();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            // Colors apply only under a GridView, and the container's position picks the brush:
            // index 0 gets OLAlternativeColor, index 1 gets ELAlternativeColor and index 2 gets
            // OLAlternativeColor again.
            if (View is GridView)
            {
                int index = ItemContainerGenerator.IndexFromContainer(element);
                ListViewItem lvi = element as ListViewItem;
                if (index % 2 == 0)
                {
                    lvi.Background = this.OLAlternativeColor;
                }
                else
                {
                    lvi.Background = this.ELAlternativeColor;
                }

                // The preview right-button-down is marked handled, so the row reacts here, on
                // release, instead.
                lvi.MouseRightButtonUp += (sender, e) =>
                {
                    if (RightButtonDownSelection)
                    {
                        lvi.IsSelected = true;
                    }
                    else
                    {
                        lvi.Focus();
                    }
                };
            }
        }

        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonUp(e);
        }

        private void ListViewSelectionChangedHandler(object sender, RoutedEventArgs e)
        {
            // Marking the event handled keeps the bubbling selection event away from handlers
            // further up the tree that don't ask for handled events.
            if (isEmptyData)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Subscribers to ColumnHeaderClicked. Whether this is null decides if a new ItemsSource
        /// resets the sort, and when it is not null it receives the new key and direction on each
        /// click.
        /// </summary>
        private EventHandler<ColumnHeaderClickedArgs> ls;
        public event EventHandler<ColumnHeaderClickedArgs> ColumnHeaderClicked
        {
            // Synchronized accessors lock on the instance while a handler is added or removed.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { ls += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { ls -= value; }
        }
        /// <summary>
        /// Handles the GridViewColumnHeaderClicked event.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            // Remembers the data item of the focused row before sorting, because sorting
            // regenerates the containers. Only containers that are already realized are checked.
            object focusedItem = null;
            for (int i = 0; i < this.Items.Count; i++)
            {
                ListViewItem item = (ListViewItem)ItemContainerGenerator.ContainerFromIndex(i);
                if (item != null)
                {
                    if (item.IsFocused)
                    {
                        focusedItem = item.DataContext;
                        break;
                    }
                }
            }

            GridViewColumnHeader headerClicked =
                    e.OriginalSource as GridViewColumnHeader;

            // Ignores clicks from other buttons and from headers that have no column.
            if (headerClicked == null || headerClicked.Column == null)
            {
                e.Handled = true;
                return;
            }

            // Reverse the sort direction for the current column
            int d = _buf[headerClicked.Column];

            // A different column starts ascending, and the same column flips, so three clicks on
            // one header give ascending, descending, ascending. A column missing from the map
            // throws at the lookup just above.
            if (d != _lastHeaderClicked)
            {
                _lastDirection = ListSortDirection.Ascending;
            }
            else
            {
                switch (_lastDirection)
                {
                    case ListSortDirection.Ascending:
                        {
                            _lastDirection = ListSortDirection.Descending;
                            break;
                        }
                    default:
                        {
                            _lastDirection = ListSortDirection.Ascending;
                            break;
                        }
                }
            }

            // Subscribers get the key and the new direction before the local sort runs; the list
            // sorts itself afterwards either way.
            if (ls != null)
            {
                ColumnHeaderClickedArgs args = new ColumnHeaderClickedArgs
                {
                    SortName = keys[d],
                    IsASC = _lastDirection == ListSortDirection.Ascending
                };
                ls(sender, args);
            }

            // Set the header column template
            switch (_lastDirection)
            {
                case ListSortDirection.Ascending:
                    headerClicked.Column.HeaderTemplate = (DataTemplate)resourceDictionary["HeaderTemplateArrowUp"];
                    break;
                case ListSortDirection.Descending:
                    headerClicked.Column.HeaderTemplate = (DataTemplate)resourceDictionary["HeaderTemplateArrowDown"];
                    break;
            }

            // Remove arrow from previously sorted header
            if (lastClickedHeader != null && !lastClickedHeader.Equals(headerClicked))
            {
                // Only a different header is reset, so repeated clicks on one header keep its
                // arrow.
                lastClickedHeader.Column.HeaderTemplate = (DataTemplate)resourceDictionary["HeaderTemplateDefault"];
            }

            lastClickedHeader = headerClicked;

            // The index is stored before DoSort because DoSort reads keys at this index.
            _lastHeaderClicked = d;
            DoSort();

            if (focusedItem != null)
            {
                // UpdateLayout forces the containers to be generated in the new order, so the
                // item's new index maps to its container; if the item is out of view, no container
                // exists and focus is not restored.
                int index = Items.IndexOf(focusedItem);
                UpdateLayout();
                ListViewItem item = (ListViewItem)ItemContainerGenerator.ContainerFromIndex(index);
                if (item != null)
                {
                    item.Focus();
                }
            }
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
        }

        /// <summary>
        /// Tracks moves between an empty and a non-empty item list: the first call that sees no
        /// items sets both flags, and the first later call that sees items clears them. DataContext
        /// must be a DataTable or null when the list is empty, or the cast throws.
        /// </summary>
        private void ProcessEmptyData()
        {
            if (Items.Count == 0 && isProcessedEmptyData == false)
            {
                this.isEmptyData = true;
                this.isProcessedEmptyData = true;
                DataTable dt = (DataTable)DataContext;
            }

            if (Items.Count > 0 && isProcessedEmptyData == true)
            {
                isEmptyData = false;
                isProcessedEmptyData = false;
            }
        }

        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonDown(e);
            // Marks right-button-down handled so the row doesn't react to the press; selection
            // happens on release in the handler that is attached to each container.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Carries the key of the clicked column and whether the new direction is ascending.
    /// </summary>
    public class ColumnHeaderClickedArgs : EventArgs
    {
        public string SortName { get; set; }
        public bool IsASC { get; set; }
    }
}

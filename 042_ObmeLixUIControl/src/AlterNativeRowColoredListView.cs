/*
 * A WPF ListView for GridView layouts that paints rows in two alternating brushes and sorts them
 * when a column header is clicked. The Columns string is split into keys, and each key is matched
 * by position to a GridView column. OnInitialized builds the column-to-index map and resolves the
 * default sort column, so Columns must be set before initialization. A header click toggles the
 * direction and swaps the arrow header templates. It then either raises ColumnHeaderClicked for
 * the subscriber to sort, or sorts the items view itself through DoSort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace ObmeLix.UIControl
{
    public class AlterNativeRowColoredListView : ListView
    {
        #region member variable

        /// <summary>
        /// Header that last received an arrow template; used to put the default template back when
        /// another column is clicked.
        /// </summary>
        private GridViewColumnHeader lastClickedHeader;
        private ListSortDirection _defaultDirection;
        /// <summary>
        /// Current sort direction. It is also the backing store of DefaultSortDirection, so a value
        /// set there before initialization becomes the default direction.
        /// </summary>
        private ListSortDirection _lastDirection;
        /// <summary>
        /// Sort keys parsed from Columns; keys[i] names the property for GridView column i and is
        /// used as the SortDescription property name.
        /// </summary>
        private string[] keys;
        #region Member Fields
     

        /// <summary>
        /// Maps each keyed GridView column to its index in keys, so a click can be translated back
        /// to a key; columns past keys.Length are absent and clicks on them are ignored.
        /// </summary>
        private Dictionary<GridViewColumn, int> _buf;


        #region flag

        /// <summary>
        /// While set, selection-changed events are marked handled by
        /// ListViewSelectionChangedHandler.
        /// </summary>
        private bool isEmptyData = false;
        private bool isProcessedEmptyData = false;

        #endregion

        #endregion


        #region view property

        #region DP

        /// <summary>
        /// Brush for even-indexed rows (0, 2, 4 ...), by default a light blue-grey of RGB 234, 240,
        /// 247.
        /// </summary>
        public static readonly DependencyProperty OLAlternativeColorProperty =
            DependencyProperty.Register("OLAlternativeColor",
            typeof(Brush),
            typeof(AlterNativeRowColoredListView),
            new PropertyMetadata(new SolidColorBrush(Color.FromRgb(234, 240, 247))));

        public Brush OLAlternativeColor
        {
            get { return (Brush)GetValue(OLAlternativeColorProperty); }
            set { SetValue(OLAlternativeColorProperty, value); }
        }

        /// <summary>
        /// Brush for odd-indexed rows, white by default.
        /// </summary>
        public static readonly DependencyProperty ELAlternativeColorProperty =
            DependencyProperty.Register("ELAlternativeColor",
            typeof(Brush),
            typeof(AlterNativeRowColoredListView),
            new PropertyMetadata(Brushes.White));

        public Brush ELAlternativeColor
        {
            get { return (Brush)GetValue(ELAlternativeColorProperty); }
            set { SetValue(ELAlternativeColorProperty, value); }
        }






        #endregion

        #endregion


        #endregion


        #region constructor

        /// <summary>
        /// Index into keys of the default sort column, or -1 for none; Reset returns to it.
        /// </summary>
        private int _defaultSortColumn = -1;
        private ResourceDictionary resourceDictionary = new ResourceDictionary();
        /// <summary>
        /// Index into keys of the column currently sorted on, or -1 when unsorted.
        /// </summary>
        private int _lastHeaderClicked = -1;

        public AlterNativeRowColoredListView()
        {
            // Right-click selects the row by default; when false it only focuses the row (see
            // PrepareContainerForItemOverride).
            this.RightButtonDownSelection = true;
            this.SelectionMode = System.Windows.Controls.SelectionMode.Single;
            AddHandler(System.Windows.Controls.Primitives.Selector.SelectionChangedEvent, new RoutedEventHandler(ListViewSelectionChangedHandler));
        }

        public bool RightButtonDownSelection { get; set; }

        #endregion

        #region private method


        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // The templates HeaderTemplateDefault, HeaderTemplateArrowUp and
            // HeaderTemplateArrowDown are looked up in this dictionary.
            resourceDictionary.Source = new Uri("Dashboard.UIControl;component/Themes/Generic.xaml", UriKind.Relative);

            // Columns must already be set at this point (attributes from XAML are applied before
            // initialization completes), since every key lookup below depends on it.
            if (keys == null)
            {
                throw new ArgumentException("Property Columns must be set.");
            }

            // Header clicks arrive as ButtonBase.Click routed events that bubble up from
            // GridViewColumnHeader.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(GridViewColumnHeaderClickedHandler));

            GridView view = (GridView)this.View;
            view.ColumnHeaderTemplate = (DataTemplate)this.resourceDictionary["HeaderTemplateDefault"];

            int lastHeaderClicked = -1;
            if (!string.IsNullOrEmpty(_defaultSortedColumn))
            {
                // Matches by exact string against the trimmed keys; e.g. Columns "Name, Age" with
                // DefaultSortedColumn "Age" gives index 1.
                for (int i = 0; i < keys.Length; i++)
                {
                    if (keys[i] == _defaultSortedColumn)
                    {
                        lastHeaderClicked = i;
                        _defaultSortColumn = i;
                        // Reads _lastDirection, i.e. whatever DefaultSortDirection was set to, or
                        // Ascending if it was never set.
                        _defaultDirection = this.DefaultSortDirection;
                        break;
                    }
                }
                if (lastHeaderClicked == -1)
                {
                    throw new ArgumentException("Property DefaultSortedColumn is not invalid.");
                }
            }
            else
            {
                if (view.Columns.Count > 0)
                {
                    lastHeaderClicked = -1;
                }
            }

            _lastHeaderClicked = lastHeaderClicked;
            _lastDirection = _defaultDirection;

            // Requires the GridView to have at least keys.Length columns; view.Columns[i] throws
            // otherwise.
            _buf = new Dictionary<GridViewColumn, int>(keys.Length);
            for (int i = 0; i < keys.Length; i++)
            {
                _buf.Add(view.Columns[i], i);
            }
        }




        #region member variable


        #endregion


        /// <summary>
        /// Replaces any existing sort with a single SortDescription on the current key and
        /// direction, then refreshes the items view so the new order is applied.
        /// </summary>
        private void DoSort()
        {
            // Only reached with a valid index: after a header click, or from Reset with the
            // default column.
            string headerClicked = keys[_lastHeaderClicked];

            this.Items.SortDescriptions.Clear();
            SortDescription sd = new SortDescription(headerClicked, _lastDirection);
            this.Items.SortDescriptions.Add(sd);
            this.Items.Refresh();
        }

        #region dataContext && Item
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (View is GridView)
            {
                int index = this.ItemContainerGenerator.IndexFromContainer(element);
                ListViewItem lvi = element as ListViewItem;
                // Colors are fixed from the index when the container is prepared: index 0 gets
                // OLAlternativeColor, index 1 gets ELAlternativeColor, and so on.
                if (index % 2 == 0)
                {
                    lvi.Background = OLAlternativeColor;
                }
                else
                {
                    lvi.Background = ELAlternativeColor;
                }
                // MouseRightButtonUp event handle
                lvi.MouseRightButtonUp += (sender, e) =>
                {
                    // The right-button press is swallowed in OnPreviewMouseRightButtonDown, so the
                    // release is where a right click selects or only focuses the row.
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
        #endregion

        #region ListViewSelectionChanged

        /// <summary>
        /// Swallows selection changes while isEmptyData is set, so handlers above this control do
        /// not see them.
        /// </summary>
        private void ListViewSelectionChangedHandler(object sender, RoutedEventArgs e)
        {
            if (this.isEmptyData)
            {
                e.Handled = true;
            }
        }

        #endregion

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {

            base.OnItemsSourceChanged(oldValue, newValue);
            // Scrolls back to the first item of the new source.
            this.ScrollIntoView(this.HasItems ? this.Items[0] : null);
            // With no ColumnHeaderClicked subscriber the control owns sorting, so a new source
            // returns to the default sort and clears the arrows. With a subscriber, the current
            // sort state is kept.
            if (columnHeaderClicked == null)
            {
                Reset();
            }
        }

        private event EventHandler<ColumnHeaderClickedArgs> columnHeaderClicked;
        /// <summary>
        /// Add and remove are marked Synchronized, so they lock on this instance.
        /// </summary>
        public event EventHandler<ColumnHeaderClickedArgs> ColumnHeaderClicked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { columnHeaderClicked += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { columnHeaderClicked -= value; }
        }
        private void GridViewColumnHeaderClickedHandler(object sender,RoutedEventArgs e)
        {
            
            // Click events from other buttons inside the list also reach this handler; only
            // headers of columns in _buf are acted on.
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            if (headerClicked == null || headerClicked.Column == null)
            {
                e.Handled = true;
                return;
            }
            if (!this._buf.ContainsKey(headerClicked.Column))
            {
                e.Handled = true;
                return;
            }

            int columnIndex = this._buf[headerClicked.Column];

            // A different column starts Ascending, and the same column flips direction. E.g.
            // clicking column 2 three times gives Ascending, Descending, Ascending. The first
            // click on the default column flips the default direction.
            if (columnIndex != _lastHeaderClicked)
            {
                _lastDirection = ListSortDirection.Ascending;
            }
            else
            {
                if (_lastDirection == ListSortDirection.Ascending)
                {
                    _lastDirection = ListSortDirection.Descending;
                }
                else
                {
                    _lastDirection = ListSortDirection.Ascending;
                }
            }
            // The subscriber receives the key and the direction and is left to do the sorting;
            // DoSort below is skipped in that case.
            if (columnHeaderClicked != null)
            {
                columnHeaderClicked(sender,
                     new ColumnHeaderClickedArgs
                     {
                         SortName = keys[columnIndex],
                         IsASC = _lastDirection == ListSortDirection.Ascending ? true : false
                     });
            }
            if (_lastDirection == ListSortDirection.Ascending)
            {
                headerClicked.Column.HeaderTemplate = (DataTemplate)this.resourceDictionary["HeaderTemplateArrowUp"];
            }
            else
            {
                headerClicked.Column.HeaderTemplate = (DataTemplate)this.resourceDictionary["HeaderTemplateArrowDown"];
            }

            // Puts the default template back on the previous header so that only one column shows
            // an arrow.
            if (lastClickedHeader != null && !lastClickedHeader.Equals(headerClicked))
            {
                lastClickedHeader.Column.HeaderTemplate = (DataTemplate)this.resourceDictionary["HeaderTemplateDefault"];
            }

            lastClickedHeader = headerClicked;

            // Updated only after the event is raised, so a subscriber reading SortString inside
            // its handler still sees the previous column with the new direction.
            _lastHeaderClicked = columnIndex;

            if (columnHeaderClicked == null)
            {
                DoSort();
            }
        }

        /// <summary>
        /// Current sort as the key plus ASC or DESC; e.g. keys Name, Age with index 1 and
        /// Descending give "Age DESC". It is empty when nothing is sorted or the index falls
        /// outside keys.
        /// </summary>
        public string SortString
        {
            get
            {
                if (_lastHeaderClicked == -1)
                {
                    return string.Empty;
                }
                if (keys == null || keys.Length < _lastHeaderClicked + 1)
                {
                    return string.Empty;
                }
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

        #region override


        private string _defaultSortedColumn;
        /// <summary>
        /// Key from Columns to sort by at first; it is resolved in OnInitialized, which throws if
        /// it matches no key.
        /// </summary>
        public string DefaultSortedColumn
        {
            get { return _defaultSortedColumn; }
            set { _defaultSortedColumn = value; }
        }


        /// <summary>
        /// Shares _lastDirection with the live sort state, so after initialization the getter
        /// returns the current direction rather than only the default.
        /// </summary>
        public ListSortDirection DefaultSortDirection
        {
            get
            {
                return _lastDirection;
                
            }
            set
            {
                _lastDirection = value;
            }
        }
        private string _columns;

        /// <summary>
        /// Comma-separated sort keys, one per GridView column in order. Each piece is trimmed, so
        /// "Name, Age" gives the keys Name and Age.
        /// </summary>
        public string Columns
        {

            get { return _columns; }
            set
            {
                keys = value.Split(',');
                for (int i = 0; i < keys.Length; i++)
                {
                    keys[i] = keys[i].Trim();
                }
                _columns = value;
            }




        }

        #endregion


        #region override

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
        }

        private void ProcessEmptyData()
        {
            if (this.Items.Count == 0)
            {
                if (!isProcessedEmptyData)
                {
                    this.isEmptyData = true;
                    this.isProcessedEmptyData = true;

                    DataTable dt = (DataTable)this.DataContext;
                }
            }

            if (this.Items.Count > 0)
            {
                if (isProcessedEmptyData)
                {
                    this.isEmptyData = false;
                    this.isProcessedEmptyData = false;

                }
            }

        }

        /// <summary>
        /// Marks every right-button press as handled so the base class does not act on it; the
        /// per-item release handler does the selecting.
        /// </summary>
        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonDown(e);
            e.Handled = true;

        }

        #region CellBindingPaht

        /// <summary>
        /// Attached string property, empty by default, that can be set on any element; a change to
        /// it triggers a re-render.
        /// </summary>
        public static readonly DependencyProperty CellBindingPathProperty =
            DependencyProperty.RegisterAttached("CellBindingPath", typeof(string), typeof(AlterNativeRowColoredListView), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));


        public static void SetCellBindingPath(DependencyObject depObject, string value)
        {
            depObject.SetValue(CellBindingPathProperty, value);
        }

        public static string GetCellBindingPath(DependencyObject depObject)
        {
            return (string)depObject.GetValue(CellBindingPathProperty);
        }

        public string CellBindingPath
        {
            get { return (string)GetValue(CellBindingPathProperty); }
            set { SetValue(CellBindingPathProperty, value); }
        }
        #endregion

        #endregion
        #region 功能　SORT
        #endregion

        /// <summary>
        /// Restores the default column and direction, then applies that sort or clears all sort
        /// descriptions. It sets every header template to null, so each column falls back to the
        /// GridView's ColumnHeaderTemplate.
        /// </summary>
        private void Reset()
        {
            _lastHeaderClicked = this._defaultSortColumn;
            _lastDirection = _defaultDirection;
            if (_lastHeaderClicked != -1)
            {
                DoSort();
            }
            else
            {
                this.Items.SortDescriptions.Clear();
            }

            GridView view = (GridView)this.View;
            foreach (GridViewColumn column in view.Columns)
            {
                column.HeaderTemplate = null;
            }
        }

        /// <summary>
        /// Repeats the key resolution and column-map building of OnInitialized so that _buf matches
        /// the columns of the current View.
        /// </summary>
        public void ResetColumns()
        {
            GridView view = (GridView)this.View;

            if (!string.IsNullOrEmpty(_defaultSortedColumn))
            {
                for (int i = 0; i < keys.Length; i++)
                {
                    if (keys[i] == _defaultSortedColumn)
                    {
                        _lastHeaderClicked = i;
                        _defaultSortColumn = i;
                        _defaultDirection = this.DefaultSortDirection;
                        break;
                    }
                }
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

            _buf = new Dictionary<GridViewColumn, int>(keys.Length);
            for (int i = 0; i < keys.Length; i++)
            {
                _buf.Add(view.Columns[i], i);
            }
        }


        #endregion
    }

    /// <summary>
    /// Payload of ColumnHeaderClicked: SortName is the clicked column's key, and IsASC is true for
    /// Ascending.
    /// </summary>
    public class ColumnHeaderClickedArgs : EventArgs
    {
        public string SortName { get; set; }
        public bool IsASC { get; set; }
    }
}

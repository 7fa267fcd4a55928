/*
 * ListView that sorts its GridView columns when a header is clicked. Attached properties on each
 * column decide whether it sorts and by which path, falling back to the column's binding, while
 * one on the header records the current direction. With no ColumnHeaderClicked subscriber the sort
 * is applied locally through Items.SortDescriptions and reset when ItemsSource changes; with a
 * subscriber, the name and direction are handed out instead. Item containers also get an optional
 * cursor and a context-menu hook that reports the item's NodeName and BranchID with a screen
 * point. Right-button presses are swallowed, so selection on right-click is left to that hook.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Linq;
using System.Windows.Input;

namespace ObmeLix.UIControl
{
    public class SortListView : ListView
    {
        /// <summary>
        /// Set on a GridViewColumn to choose the sort path; a comma-separated list sorts by each
        /// name in turn.
        /// </summary>
        public static readonly DependencyProperty CellBindingPathProperty =
            DependencyProperty.RegisterAttached("CellBindingPath", typeof(string), typeof(SortListView),
                                                new UIPropertyMetadata(null));
        public static string GetCellBindingPath(DependencyObject obj)
        {
            return (string)obj.GetValue(CellBindingPathProperty);
        }
        public static void SetCellBindingPath(DependencyObject obj, string value)
        {
            obj.SetValue(CellBindingPathProperty, value);
        }

        /// <summary>
        /// Defaults to true, so a column sorts unless it is set to false.
        /// </summary>
        public static readonly DependencyProperty CanSortProperty =
            DependencyProperty.RegisterAttached("CanSort", typeof(bool), typeof(SortListView),
                                                new UIPropertyMetadata(true));

        public static bool GetCanSort(DependencyObject obj)
        {
            return (bool)obj.GetValue(CanSortProperty);
        }
        public static void SetCanSort(DependencyObject obj, bool value)
        {
            obj.SetValue(CanSortProperty, value);
        }

        /// <summary>
        /// Set on the clicked header and cleared from the previous one; null means the header is
        /// not the current sort.
        /// </summary>
        public static readonly DependencyProperty SortDirectionProperty =
          DependencyProperty.RegisterAttached("SortDirection", typeof(ListSortDirection?), typeof(SortListView),
                                              new UIPropertyMetadata(null));
        public static ListSortDirection? GetSortDirection(DependencyObject obj)
        {
            return (ListSortDirection?)obj.GetValue(SortDirectionProperty);
        }
        public static void SetSortDirection(DependencyObject obj, ListSortDirection? value)
        {
            obj.SetValue(SortDirectionProperty, value);
        }


        /// <summary>
        /// Whether this has subscribers decides between local sorting and handing the sort out.
        /// </summary>
        private EventHandler<ColumnHeaderClickedArgs> _columnHeaderClicked;
        /// <summary>
        /// Header of the last sort, used for the ascending/descending toggle and for clearing its
        /// direction.
        /// </summary>
        private GridViewColumnHeader _lastSortColumnHeader;
        /// <summary>
        /// Receives the item's NodeName, BranchID and the screen point of the context menu request.
        /// </summary>
        private Action<string, long, Point> _itemContextMenuOpening;

        public event EventHandler<ColumnHeaderClickedArgs> ColumnHeaderClicked
        {
            add { _columnHeaderClicked += value; }
            remove { _columnHeaderClicked -= value; }
        }

        public SortListView()
        {
            // By default a right-click selects the item rather than only focusing it.
            this.RightButtonDownSelection = true;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // GridViewColumnHeader derives from ButtonBase, so header clicks bubble here as
            // ButtonBase.ClickEvent.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnGridViewColumnHeaderClicked));

            ResourceDictionary resource = new ResourceDictionary();
            resource.Source = new Uri("Dashboard.UIControl;component/Themes/Generic.xaml", UriKind.Relative);
            string key = "DefaultSortListViewStyle";

            // The style is applied only if the dictionary has the key and that entry holds a
            // Style.
            if (resource.Contains(key))
            {
                Style style = resource[key] as Style;

                if (style != null)
                {
                    this.Style = style;
                }
            }
        }

        protected virtual void OnGridViewColumnHeaderClicked(object sender, RoutedEventArgs e)
        {
            // Every button click bubbling up to the list is marked handled, whether it came from a
            // header or not.
            e.Handled = true;

            GridViewColumnHeader header = e.OriginalSource as GridViewColumnHeader;
            if (header == null || header.Column == null)
            {
                return;
            }

            if (GetCanSort(header.Column) == false)
            {
                return;
            }

            string sortPropertyName = GetColumnSortPropertyName(header.Column);

            if (string.IsNullOrEmpty(sortPropertyName) == true)
            {
                return;
            }

            // Read before _lastSortColumnHeader is updated, since the toggle compares with the
            // previous header.
            var sortDirection = GetSortDirection(header);

            if (this._columnHeaderClicked == null)
            {
                Items.SortDescriptions.Clear();
                // Spaces are removed and the path is split on commas, so 'Name, Date' adds one
                // sort on Name and one on Date.
                string[] properties = sortPropertyName.Replace(" ", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string property in properties)
                {
                    Items.SortDescriptions.Add(new SortDescription(property, sortDirection));
                }
                Items.SortDescriptions.Add(new SortDescription(sortPropertyName, sortDirection));
            }
            else
            {
                // External sorting: local SortDescriptions stay untouched, so the toggle in
                // GetSortDirection reads the direction stored on the header.
                ColumnHeaderClickedArgs args = new ColumnHeaderClickedArgs() { SortName = sortPropertyName, IsASC = sortDirection == ListSortDirection.Ascending };
                this._columnHeaderClicked(sender, args);
            }

            // Only one header keeps a direction; on a repeat click the same header is cleared and
            // then set again.
            if (this._lastSortColumnHeader != null)
            {
                SetSortDirection(this._lastSortColumnHeader, null);
            }

            SetSortDirection(header, sortDirection);

            this._lastSortColumnHeader = header;
        }

        private string GetColumnSortPropertyName(GridViewColumn gridViewColumn)
        {
            string sortPropertyName = GetCellBindingPath(gridViewColumn);

            // The attached path wins; the column's own binding path is the fallback.
            if (string.IsNullOrEmpty(sortPropertyName))
            {
                sortPropertyName = SimpleListViewUtil.GetBindingPath(gridViewColumn);
            }

            return sortPropertyName;
        }

        /// <summary>
        /// A second click on the same header flips ascending to descending; any other case,
        /// including a new header or a header with no direction, starts ascending.
        /// </summary>
        private ListSortDirection GetSortDirection(GridViewColumnHeader newColumnHeader)
        {
            if (this._lastSortColumnHeader == newColumnHeader)
            {
                // The cast picks the static attached-property getter instead of this method, which
                // would otherwise call itself.
                if (GetSortDirection((DependencyObject)newColumnHeader) == ListSortDirection.Ascending)
                {
                    return ListSortDirection.Descending;
                }
            }

            return ListSortDirection.Ascending;
        }

        protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            // Scrolls to the first item, or passes null when the new source is empty.
            this.ScrollIntoView(this.HasItems?this.Items[0]:null);

            // Only local sorting is reset; with an external sorter the header keeps its direction
            // across new data.
            if (this._columnHeaderClicked == null)
            {
                if (this._lastSortColumnHeader != null)
                {
                    SetSortDirection(this._lastSortColumnHeader, null);
                    Items.SortDescriptions.Clear();
                    this._lastSortColumnHeader = null;
                }
            }
        }

        public event Action<string, long, Point> ItemContextMenuOpening
        {
            add { this._itemContextMenuOpening += value; }
            remove { this._itemContextMenuOpening -= value; }
        }

        public Cursor ItemCursor { get; set; }

        public bool RightButtonDownSelection { get; set; }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            ListViewItem lvi = element as ListViewItem;
            if (lvi == null)
            {
                return;
            }

            if (this.ItemCursor != null)
            {
                lvi.Cursor = this.ItemCursor;
            }

            // Checked when each container is prepared, so subscribers added later do not reach
            // containers already prepared.
            if (_itemContextMenuOpening != null && item != null)
            {
                lvi.ContextMenuOpening += (sender, e) =>
                {
                    // Properties are looked up on the item's runtime type. BranchID must be a
                    // long, since any other type makes the as long? test give null and skips the
                    // callback.
                    var nodeNameProp = item.GetType().GetProperty("NodeName");
                    var branchIDProp = item.GetType().GetProperty("BranchID");
                    if (nodeNameProp != null && branchIDProp != null)
                    {
                        string nodeName = nodeNameProp.GetValue(item, null) as string;
                        long? branchID = branchIDProp.GetValue(item, null) as long?;
                        if (branchID.HasValue)
                        {
                            // The cursor offsets are relative to the element under the cursor,
                            // which raised the event, so they are passed to PointToScreen on it.
                            System.Windows.Media.Visual origin = e.OriginalSource as System.Windows.Media.Visual ?? lvi;
                            Point point = origin.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
                            _itemContextMenuOpening(nodeName, branchID.Value, point);
                        }
                    }

                    // Runs whether or not the callback fired: the item is selected or only
                    // focused, as RightButtonDownSelection says.
                    ListViewItem lv = sender as ListViewItem;
                    if (lv != null)
                    {
                        if (RightButtonDownSelection)
                            lv.IsSelected = true;
                        else
                            lv.Focus();
                    }
                };
            }
        }

        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonDown(e);
            // Marking the preview handled stops the ListView's own right-button selection, leaving
            // it to the context-menu handler.
            e.Handled = true;
        }
    }
}

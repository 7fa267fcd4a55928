/*
 * Portal takes the children declared on it in XAML and, in EndInit, moves them into one inner Grid
 * per outer column. Each inner Grid gets its own copy of the outer row layout, and splitters are
 * added between columns and between rows. After that, routed events from descendant portlets are
 * handled here to maximize, restore, collapse, expand or reset them. Maximize state lives in three
 * fields and collapsed row heights in a dictionary, so each restore or expand relies on a matching
 * earlier maximize or collapse. EndInit must run before ResetLayout or any handler, because the
 * arrays are created there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ObmeLix.UIControl
{
    /// <summary>
    /// Portal
    /// </summary>
    public class Portal : Grid
    {
        /// <summary>
        /// Row definitions taken out of the outer grid in EndInit; their heights act as templates
        /// for every column grid and for ResetLayout.
        /// </summary>
        private RowDefinition[] _defaultRowDefs;
        /// <summary>
        /// Column widths copied in EndInit, so ResetLayout can undo widths changed by the column
        /// splitters.
        /// </summary>
        private ColumnDefinition[] _defaultColDefs;
        /// <summary>
        /// One inner Grid per outer column; the portlets live in these grids, not directly in the
        /// Portal.
        /// </summary>
        private Grid[] _columns;
        /// <summary>
        /// Saved position of the maximized portlet; there is only one slot, so a second Maxing
        /// before a Restoring overwrites the first portlet's values.
        /// </summary>
        private Grid _oriParentBeforeMax;
        private int _oriRowBeforeMax;
        private Thickness _oriMarginBeforeMax;

        /// <summary>
        /// Makes WPF look up the default style keyed by typeof(Portal) instead of the one for Grid.
        /// </summary>
        static Portal() 
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Portal), new FrameworkPropertyMetadata(typeof(Portal)));
        }
        /// <summary>
        /// Maps each collapsed portlet to its row height before collapsing;
        /// OnPortletCollapsedDowning reads the entry back and removes it.
        /// </summary>
        private Dictionary<UIElement, GridLength> _collapsed = new Dictionary<UIElement, GridLength>();

        /// <summary>
        /// Portal
        /// </summary>
        public Portal() 
        {
            System.Windows.Input.Keyboard.AddPreviewGotKeyboardFocusHandler(this, new System.Windows.Input.KeyboardFocusChangedEventHandler(this.OnPreviewKeyboardFocusChangedEvent));
        }

        /// <summary>
        /// Handles the preview got keyboard focus event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyboardFocusChangedEventArgs"/> instance containing the event data.</param>
        void OnPreviewKeyboardFocusChangedEvent(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
        }

        /// <summary>
        /// Called when [preview lost keyboard focus].
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Input.KeyboardFocusChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnPreviewLostKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {

        }

        /// <summary>
        /// Gets the portlets.
        /// </summary>
        /// <value>The portlets.</value>
        public IList<Portlet> AllPortlets 
        {
            // Builds a new list on each call: portlets in the column grids first, then direct
            // children, which covers a maximized portlet and any portlet read before EndInit, when
            // _columns is still null.
            get 
            {
                IList<Portlet> ret = new List<Portlet>();
                if (_columns != null)
                {
                    foreach (var c in _columns)
                    {
                        foreach (UIElement child in c.Children)
                        {
                            Portlet p = child as Portlet;
                            if (p != null)
                            {
                                ret.Add(p);
                            }
                        }
                    }
                }
                // keep it for many times loading
                foreach (object child in this.Children)
                {
                    Portlet portlet = child as Portlet;
                    if (portlet != null)
                    {
                        ret.Add(portlet);
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Resets the layout.
        /// </summary>
        public void ResetLayout()
        {
            // Needs EndInit to have run, since _defaultColDefs and _columns are created there.
            for (int i = 0; i < _defaultColDefs.Length; i++)
            { 
                this.ColumnDefinitions[i].Width = _defaultColDefs[i].Width;
            }
            // Puts every column grid's rows back to the declared heights, which undoes row
            // splitter drags and collapses.
            for (int i = 0; i < _columns.Length; i++) 
            {
                for (int j = 0; j < _defaultRowDefs.Length; j++) 
                {
                    _columns[i].RowDefinitions[j].Height = _defaultRowDefs[j].Height;
                }
            }
        }

        /// <summary>
        /// Fire when the initialization has been completed.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            // The widths go into new ColumnDefinition objects because the outer definitions stay
            // in use and their widths change when splitters are dragged.
            _defaultColDefs = new ColumnDefinition[this.ColumnDefinitions.Count];
            int i = 0;
            for (i = 0; i < _defaultColDefs.Length; i++)
            {
                _defaultColDefs[i] = new ColumnDefinition();
                _defaultColDefs[i].Width = this.ColumnDefinitions[i].Width;
            }
            
            // The children are copied out and removed first because a WPF element can have only
            // one logical parent; they are added again to the column grids below.
            UIElement[] children = new UIElement[this.Children.Count];
            this.Children.CopyTo(children, 0);
            this.Children.Clear();

         
            // 3. prepare collumns
            _columns = new Grid[this.ColumnDefinitions.Count];
            // The outer grid keeps only its columns. The RowDefinition objects are kept so their
            // heights can be used, then cleared, so each row now spans the full height.
            _defaultRowDefs = new System.Windows.Controls.RowDefinition[this.RowDefinitions.Count];
            this.RowDefinitions.CopyTo(_defaultRowDefs, 0);
            this.RowDefinitions.Clear();
            for (i = 0; i < _columns.Length; i++)
            {
                // Each column grid gets fresh RowDefinition objects because one definition cannot
                // belong to two grids.
                _columns[i] = new Grid();
                Grid.SetColumn(_columns[i], i);
                for (int k = 0; k < _defaultRowDefs.Length; k++) 
                {
                    RowDefinition row = new RowDefinition();
                    row.Height = _defaultRowDefs[k].Height;
                    _columns[i].RowDefinitions.Add(row);
                }
                this.Children.Add(_columns[i]);
            }

            // 2. drag portlet from xaml
            foreach (UIElement portlet in children)
            {
                // The Grid.Row value stays on the element and is now read by the column grid. For
                // example, Grid.Column=1 with Grid.Row=2 puts the portlet in row 2 of _columns[1].
                // The declared column must be lower than the column count.
                int row = Grid.GetRow(portlet);
                int col = Grid.GetColumn(portlet);
                // Inside a column grid there is a single column, so the column is reset and spans
                // are cleared so they do not refer to the outer layout.
                Grid.SetColumn(portlet, 0);
                Grid.SetColumnSpan(portlet, 1);
                Grid.SetRowSpan(portlet, 1);
                // 1. must be column grid
                _columns[col].Children.Add(portlet);
            }

            // These handlers are attached to the Portal, so they run when the Portlet routed
            // events reach it from portlets in the column grids.
            this.AddHandler(Portlet.MaxingEvent, new RoutedEventHandler(this.OnPortletMaxing));
            this.AddHandler(Portlet.RestoringEvent, new RoutedEventHandler(this.OnPortletRestoring));
            this.AddHandler(Portlet.CollapsedUpingEvent, new RoutedEventHandler(this.OnPortletCollapsedUping));
            this.AddHandler(Portlet.CollapsedDowningEvent, new RoutedEventHandler(this.OnPortletCollapsedDowning));
            this.AddHandler(Portlet.ClosingEvent, new RoutedEventHandler(this.OnPortletClosing));
            this.AddHandler(Portlet.MaxingInColumnEvent, new RoutedEventHandler(this.OnPortletMaxingInColumn));
            this.AddHandler(Portlet.ResetColumnEvent, new RoutedEventHandler(this.OnPortletResetColumn));
            
            // 4. prepare column splitters
            for (i = 0; i < this.ColumnDefinitions.Count; i++)
            {
                // Each column except the last gets a 4-pixel transparent splitter on its right
                // edge, so three columns get two splitters. Setting Style to null drops any
                // implicit GridSplitter style.
                if (i != this.ColumnDefinitions.Count - 1)
                {
                    GridSplitter splitter = new GridSplitter();
                    splitter.Style = null;
                    Grid.SetColumn(splitter, i);
                    splitter.Background = Brushes.Transparent;
                    splitter.ResizeDirection = GridResizeDirection.Columns;
                    splitter.HorizontalAlignment = HorizontalAlignment.Right;
                    splitter.VerticalAlignment = VerticalAlignment.Stretch;
                    splitter.Width = 4;
                    splitter.ShowsPreview = false;
                    splitter.FocusVisualStyle = null;
                    this.Children.Add(splitter);
                }

                Grid column = _columns[i];
                // Inside each column, every row except the last gets a splitter on its bottom
                // edge. They are added after the portlets, so they sit on top in z-order.
                for (int j = 0; j < _defaultRowDefs.Length; j++)
                {
                    if (j != _defaultRowDefs.Length - 1)
                    {
                        GridSplitter row = new GridSplitter();
                        row.Style = null;
                        Grid.SetRow(row, j);
                        row.Background = Brushes.Transparent;
                        row.ResizeDirection = GridResizeDirection.Rows;
                        row.HorizontalAlignment = HorizontalAlignment.Stretch;
                        row.VerticalAlignment = VerticalAlignment.Bottom;
                        row.Height = 4;
                        row.ShowsPreview = false;
                        row.FocusVisualStyle = null;
                        column.Children.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// <see cref="Portlet.Maxing">Maxing</see>
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnPortletMaxing(object sender, RoutedEventArgs e)
        {
            // The portlet's parent is cast to Grid, so it must be one of the column grids. Parent,
            // row and margin are saved before the portlet moves to the outer grid at row 0,
            // spanning all columns.
            Portlet portlet = (Portlet)e.Source;
            _oriParentBeforeMax = (Grid)portlet.Parent;
            _oriRowBeforeMax = Grid.GetRow(portlet);
            _oriMarginBeforeMax = portlet.Margin;
            portlet.Margin = new Thickness(0);
            _oriParentBeforeMax.Children.Remove(portlet);
            Grid.SetRow(portlet, 0);
            Grid.SetColumn(portlet, 0);
            Grid.SetColumnSpan(portlet, this.ColumnDefinitions.Count);
            this.Children.Add(portlet);
            // hide other portlet
            foreach (UIElement child in this.Children)
            { 
                // Everything else in the outer grid is hidden, including the column grids and the
                // column splitters.
                if (child != portlet)
                {
                    child.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// <see cref="Portlet.Restoring">Restoring</see>
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnPortletRestoring(object sender, RoutedEventArgs e)
        {
            Portlet portlet = (Portlet)e.Source;
            // Returns early when the portlet is not a direct child of the Portal, meaning it is
            // not maximized here.
            if (portlet.Parent != this)
            {
                return;
            }
            this.Children.Remove(portlet);
            Grid.SetRow(portlet, _oriRowBeforeMax);
            // Clearing the values instead of setting 0 brings back the defaults that apply inside
            // the column grid.
            portlet.ClearValue(Grid.ColumnProperty);
            portlet.ClearValue(Grid.ColumnSpanProperty);
            _oriParentBeforeMax.Children.Add(portlet);
            portlet.Margin= _oriMarginBeforeMax;
            // show other portlet
            foreach (UIElement child in this.Children)
            {
                // Shows every hidden child of the outer grid, including any hidden for other
                // reasons.
                if (child.Visibility == Visibility.Hidden)
                { 
                    child.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// OnPortletCollapsedUping event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnPortletCollapsedUping(object sender, RoutedEventArgs e)
        {
            Portlet portlet = (Portlet)e.Source;
            // When LastPortletStatus is Maxed, the collapse request is handled as a restore and
            // the row height is not changed.
            if (portlet.LastPortletStatus == PortletStatus.Maxed)
            {
                this.OnPortletRestoring(sender, e);
                return;
            }
            // The row height is stored, and the row is set to Auto so it shrinks to the portlet's
            // own size. For example, a 2* row becomes Auto and 2* is saved in _collapsed.
            RowDefinition row = ((Grid)portlet.Parent).RowDefinitions[Grid.GetRow(portlet)];
            _collapsed[portlet] = row.Height;
            row.Height = GridLength.Auto;
        }

        /// <summary>
        /// OnPortletCollapsedDowning event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnPortletCollapsedDowning(object sender, RoutedEventArgs e)
        {
            UIElement portlet = (UIElement)e.Source;
            // The dictionary indexer throws KeyNotFoundException unless a CollapsedUping for the
            // same portlet ran first.
            RowDefinition row = ((Grid)LogicalTreeHelper.GetParent(portlet)).RowDefinitions[Grid.GetRow(portlet)];
            row.Height = _collapsed[portlet];
            _collapsed.Remove(portlet);
        }

        /// <summary>
        /// Expands one portlet within its column by setting every other portlet in that column to
        /// Collapsed through the PortletStatus setter; a maximized portlet is restored instead.
        /// </summary>
        protected virtual void OnPortletMaxingInColumn(object sender, RoutedEventArgs e)
        {
            Portlet portlet = (Portlet)e.Source;
            if (portlet.LastPortletStatus == PortletStatus.Maxed)
            {
                this.OnPortletRestoring(sender, e);
                return;
            }
            Grid column = (Grid)portlet.Parent;
            foreach (object child in column.Children)
            {
                if (child is Portlet)
                {
                    Portlet p = (Portlet)child;
                    if (p != portlet)
                    {
                        p.PortletStatus = PortletStatus.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// The reverse of OnPortletMaxingInColumn: every other portlet in the same column is set
        /// back to Normal, or the portlet is restored if LastPortletStatus is Maxed.
        /// </summary>
        protected virtual void OnPortletResetColumn(object sender, RoutedEventArgs e)
        {
            Portlet portlet = (Portlet)e.Source;
            if (portlet.LastPortletStatus == PortletStatus.Maxed)
            {
                this.OnPortletRestoring(sender, e);
                return;
            }
            Grid column = (Grid)portlet.Parent;
            foreach (object child in column.Children)
            {
                if (child is Portlet)
                {
                    Portlet p = (Portlet)child;
                    if (p != portlet)
                    {
                        p.PortletStatus = PortletStatus.Normal;
                    }
                }
            }
        }
         
        /// <summary>
        /// OnPortletClosing event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnPortletClosing(object sender, RoutedEventArgs e)
        {
        }
    }
}

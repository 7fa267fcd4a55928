/*
 * A WPF user control that drops a checklist of filter items down beneath its label and reports
 * which ones the user kept. Assigning Items copies the list and rebuilds the context menu from it.
 * The checkboxes hold a pending draft. Each item's IsSelected changes only when Apply is clicked
 * or ResetAll runs, and Apply stays enabled only while some checkbox disagrees with its item. The
 * left-button-down handler first reloads the checkboxes from the items, which drops any unapplied
 * edits, and then opens the menu.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
	public partial class MultiFilterSelector : UserControl
	{
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(MultiFilterSelector));

        public string Label
        {
            get
            {
                return (string)GetValue(LabelProperty); 
            }
            set
            {
                SetValue(LabelProperty, value); 
            }
        }
        /// <summary>
        /// Built in code, not markup. ResetMenu clears it and fills it again on every Items
        /// assignment.
        /// </summary>
        private ContextMenu _filterMenu;
        /// <summary>
        /// One shared instance, added back to the menu on every rebuild, so its handlers are wired
        /// only once.
        /// </summary>
        private MenuItem _selectionMenuItem;
        private MenuItem _applyMenuItem;
        


        public MultiFilterSelector()
		{
			this.InitializeComponent();
            _filterMenu = new ContextMenu();
            _filterMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            // Anchors the menu below Border_Label, so it drops down under the label.
            _filterMenu.PlacementTarget = this.Border_Label;
            FocusManager.SetIsFocusScope(_filterMenu, false);//Fix menu blinking issue.

            _applyMenuItem = new MenuItem();
            _applyMenuItem.Header = WPFDashboard.Header_Apply;
            // Apply copies the checkbox states into the items and raises FilterChanged. Marking
            // the click handled stops it routing further up.
            _applyMenuItem.Click += delegate(object sender, RoutedEventArgs e)
            {
                OnApply(true);
                e.Handled = true;
            };
            InitializeSelectionMenuItem();

            // The Items setter calls Clear on this list, so it has to exist before anything
            // assigns Items.
            _items = new List<UISelectableDataItem>();
        }

        private void InitializeSelectionMenuItem()
        {
            _selectionMenuItem = new MenuItem();
            StackPanel panel = new StackPanel();
            panel.Orientation = System.Windows.Controls.Orientation.Horizontal;
            panel.Background = Brushes.Transparent;
            // Handling the mouse-up here stops it bubbling to the menu item. Otherwise a click on
            // the links, or on the gap between them, would count as a menu item click and close
            // the menu.
            panel.MouseLeftButtonUp += delegate(object sender, MouseButtonEventArgs e)
            {
                e.Handled = true;
            };
            TextBlock selectAllText = new TextBlock();
            selectAllText.Text= WPFDashboard.Header_SelectAll;
            selectAllText.Foreground = Brushes.Blue;
            selectAllText.TextDecorations = TextDecorations.Underline;
            selectAllText.Cursor = Cursors.Hand;
            selectAllText.MouseLeftButtonUp += OnSelectAll;
            panel.Children.Add(selectAllText);

          
            TextBlock unselectAllText = new TextBlock();
            unselectAllText.Text = WPFDashboard.Header_UnselectAll;
            unselectAllText.Foreground = Brushes.Blue;
            unselectAllText.TextDecorations = TextDecorations.Underline;
            unselectAllText.Cursor = Cursors.Hand;
            unselectAllText.MouseLeftButtonUp += OnUnselectAll;
            unselectAllText.Margin = new Thickness(10, 0, 0, 0);
            panel.Children.Add(unselectAllText);

            _selectionMenuItem.Header = panel;

            // Swaps the link colours to white while the row is highlighted and back to blue when
            // the mouse leaves.
            _selectionMenuItem.MouseEnter += delegate(object sender, MouseEventArgs e)
            {
                selectAllText.Foreground = Brushes.White;
                unselectAllText.Foreground = Brushes.White;
            };
            _selectionMenuItem.MouseLeave += delegate(object sender, MouseEventArgs e)
            {
                selectAllText.Foreground = Brushes.Blue;
                unselectAllText.Foreground = Brushes.Blue;
            };
        }

        void OnSelectAll(object sender, MouseButtonEventArgs e)
        {
            SetAllSelection(true);
        }

        void OnUnselectAll(object sender, MouseButtonEventArgs e)
        {
            SetAllSelection(false);
        }

        /// <summary>
        /// Skips entries that are not checkbox menu items, such as separators, the no-data text,
        /// the links row and Apply. It sets only checkboxes whose state differs, and each change
        /// raises Checked or Unchecked, which re-evaluates whether Apply is enabled.
        /// </summary>
        private void SetAllSelection(bool isSelectAll)
        {
            foreach (object item in _filterMenu.Items)
            {
                CheckBox checkBoxItem = GetCheckBoxItem(item);

                if (checkBoxItem != null)
                {
                    // An indeterminate (null) checkbox counts as unchecked.
                    if (isSelectAll != (checkBoxItem.IsChecked ?? false))
                    {
                        checkBoxItem.IsChecked = isSelectAll;
                    }
                }
            }
        }

        /// <summary>
        /// Raised only by a user Apply, with the whole live Items list and not just the changed
        /// entries.
        /// </summary>
        public event Action<IEnumerable<UISelectableDataItem>> FilterChanged;

        private List<UISelectableDataItem> _items;
        public IEnumerable<UISelectableDataItem> Items
        {
            get
            {
                return _items;
            }
            set
            {                
                // Copies the new items before clearing. Without the copy, assigning the control's
                // own Items back to it would empty it first. A null value leaves an empty list,
                // never a null one.
                var newItems = value == null ? null : new List<UISelectableDataItem>(value);
                _items.Clear();
                if (value != null)
                {
                    _items.AddRange(newItems);
                }
                ResetMenu();
            }
        }

        /// <summary>
        /// Checks every box and commits that to the items without raising FilterChanged.
        /// </summary>
        public void ResetAll() 
        {
            SetAllSelection(true);
            OnApply(false);
        }

        private void ResetMenu()
        {
            // Clearing first removes the shared links row and Apply entry from the menu, so the
            // rebuild can add them again.
            _filterMenu.Items.Clear();
            foreach (UISelectableDataItem item in _items)
            {
                var menuItem = new MenuItem();
                // A disabled item still gets a checkbox showing its IsSelected value, and Select
                // all and Unselect all still change it, because SetAllSelection ignores IsEnabled.
                menuItem.IsEnabled = item.IsEnabled;
                TextBlock text = new TextBlock();                 
                text.Text = item.ToString();
                CheckBox cb = new CheckBox();
                cb.Content = text;
                // The Tag links each checkbox back to its data item for the dirty check, Apply and
                // the resync on open.
                cb.Tag = item;
                cb.IsChecked = item.IsSelected;
                cb.Checked += OnFilterCheckBoxStatusChanged;
                cb.Unchecked += OnFilterCheckBoxStatusChanged;
                menuItem.Header = cb;
                menuItem.MouseEnter += delegate(object sender, MouseEventArgs e)
                {
                    text.Foreground = Brushes.White;
                };
                menuItem.MouseLeave += delegate(object sender, MouseEventArgs e)
                {
                    text.Foreground = Brushes.Black;
                };
                _filterMenu.Items.Add(menuItem);
            }

            // For example, 0 items gives the no-data text, a separator and Apply. 1 item gives its
            // checkbox, a separator and Apply. 3 items give three checkboxes, a separator, the
            // links row, another separator and Apply.
            if (_items.Count == 0)
            {
                _filterMenu.Items.Add(WPFDashboard.TableStatus_NoData);
            }

            if (_items.Count > 1)
            {
                _filterMenu.Items.Add(new Separator());
                _filterMenu.Items.Add(_selectionMenuItem);
            }

            _filterMenu.Items.Add(new Separator());
            _filterMenu.Items.Add(_applyMenuItem);
        }

        /// <summary>
        /// Returns null for anything that is not a MenuItem with a CheckBox header.
        /// </summary>
        private CheckBox GetCheckBoxItem(object item)
        {
            var menuItem = item as MenuItem;
            if (menuItem == null)
            {
                return null;
            }

            return menuItem.Header as CheckBox;
        }

        /// <summary>
        /// Dirty check that stops at the first mismatch. If an item is selected and its box is
        /// unchecked, Apply becomes enabled. Re-checking that box makes every box match again and
        /// disables Apply.
        /// </summary>
        private void OnFilterCheckBoxStatusChanged(object sender, RoutedEventArgs e) 
        {
            bool canApply = false;
            foreach (object item in _filterMenu.Items)
            {
                CheckBox checkBoxItem = GetCheckBoxItem(item);

                if (checkBoxItem != null)
                {
                    UISelectableDataItem menuItem = checkBoxItem.Tag as UISelectableDataItem;
                    if (menuItem != null)
                    {
                        if (menuItem.IsSelected != (checkBoxItem.IsChecked ?? false))
                        {
                            canApply = true;
                            break;
                        }
                    }
                }
            }

            _applyMenuItem.IsEnabled = canApply;
            e.Handled = true;
        }

        /// <summary>
        /// Writes only the values that changed. FilterChanged still fires on a user Apply even when
        /// nothing changed. fireEvent is false only for ResetAll.
        /// </summary>
        private void OnApply(bool fireEvent)
        {
            foreach (object item in _filterMenu.Items)
            {
                CheckBox checkBoxItem = GetCheckBoxItem(item);

                if (checkBoxItem != null)
                {
                    UISelectableDataItem menuItem = checkBoxItem.Tag as UISelectableDataItem;
                    if (menuItem != null)
                    {
                        var newValue = checkBoxItem.IsChecked ?? false;
                        if (menuItem.IsSelected != newValue)
                        {
                            menuItem.IsSelected = newValue;
                        }
                    }
                }
            }

            if (FilterChanged != null)
            {
                if (fireEvent)
                {
                    FilterChanged(Items);
                }
            }
        }

        /// <summary>
        /// Reloads every checkbox from its item's committed IsSelected, discarding unapplied edits.
        /// Those assignments trigger the dirty check, but Apply is then forced off, since nothing
        /// is pending right after the reload.
        /// </summary>
        private void OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            foreach (object item in _filterMenu.Items)
            {
                CheckBox checkBoxItem = GetCheckBoxItem(item);

                if (checkBoxItem != null)
                {
                    UISelectableDataItem menuItem = checkBoxItem.Tag as UISelectableDataItem;
                    if (menuItem != null)
                    {
                        checkBoxItem.IsChecked = menuItem.IsSelected;
                    }
                }
            }
            _applyMenuItem.IsEnabled = false;
            _filterMenu.IsOpen = true;
            e.Handled = true;
        }
    }
}

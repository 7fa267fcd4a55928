using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace ObmeLix.UI.Dashboard.NodeTierConfiguration
{
    /// <summary>
    /// Interaction logic for TierBox.xaml
    /// </summary>
    public partial class TierBox :UserControl
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title",
            typeof(string),
            typeof(TierBox));

        public TierBox()
        {
            InitializeComponent();
        }

        //
        // Summary:
        //     The Title property represents the title of this control.
        //
        // Returns:
        //     A System.String which represents the text contained within this
        //     TextBlock.
        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                this.SetValue(TitleProperty, value);
            }
        }

        public ListBox Box
        {
            get
            {
                return this.ListBox_Tier;
            }
        }

        /// <summary>
        /// Yields only ListBoxItem entries; any other item kind is skipped.
        /// </summary>
        public IEnumerable<string> Items
        {
            get
            {
                foreach (object item in this.ListBox_Tier.Items)
                {
                    ListBoxItem lbi = item as ListBoxItem;
                    if (lbi != null)
                    {
                        yield return lbi.Content as string;
                    }
                }
            }
            set
            {
                // Replaces the whole list; every entry is wrapped in a DragDropListBoxItem so it
                // can start a drag.
                this.ListBox_Tier.Items.Clear();
                ListBoxItem item;
                foreach (string name in value)
                {
                    item = new DragDropListBoxItem();
                    item.Content = name;
                    this.ListBox_Tier.Items.Add(item);
                }
                // Refresh reapplies the Content sort added when the box loaded.
                this.ListBox_Tier.Items.Refresh();
            }
        }

        /// <summary>
        /// Sorting is by the item Content text, which holds the tier name.
        /// </summary>
        private void ListBox_Tier_Loaded(object sender, RoutedEventArgs e)
        {
            var tier = sender as ListBox;
            if (tier != null)
            {
                //Sort the listbox items
                SortDescription sd = new SortDescription("Content", ListSortDirection.Ascending);
                tier.Items.SortDescriptions.Add(sd);
                tier.Items.Refresh();
            }
        }

        private void ListBox_Tier_LostFocus(object sender, RoutedEventArgs e)
        {
            var tier = sender as ListBox;
            // Keeps the selection while the pointer is over the box, so a click that moves focus
            // into a drag does not lose the items being moved.
            if (tier != null && tier.IsMouseOver == false)
            {
                tier.UnselectAll();
            }
        }

        private void ListBox_Tier_SourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            var tier = sender as ListBox;
            // Skips refreshing while the mouse is over the box, so a resort does not shift items
            // under the pointer.
            if (tier != null && tier.IsMouseOver == false)
            {
                tier.Items.Refresh();
            }
        }

        /// <summary>
        /// Delays selection changes on already-selected items so a multi-item selection survives
        /// the start of a drag.
        /// </summary>
        private class DragDropListBoxItem : ListBoxItem
        {
            // indicates whether an item is ready to be dragged
            private bool isReadyToDrag = false;

            // indicates whether a mouse was pressed on a selected item 
            // and it's still pressed without dragging. If the mouse is
            // released in this condition then the item should be deselected
            private bool delayMouseLeftButtonDown = false;

            // Invoked when an unhandled MouseLeftButtonDown routed event reaches an 
            // element in its route that is derived from this class. Implement this 
            // method to add class handling for this event. 
            protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
            {
                base.OnPreviewMouseLeftButtonDown(e);
                if (!this.IsSelected)
                {
                    // call the base method which does the needed 
                    // stuff (selects the item): 
                    base.OnMouseLeftButtonDown(e);
                }
                else
                {
                   // set the flag to true, now if we receive a
                   // PreviewMouseMove event (which will happen if the mouse is moving)
                   // then we'll start a drag & drop operation 
                   // otherwise (now here) we'll call the base
                   // method which does the needed stuff (item gets selected)
                   this.delayMouseLeftButtonDown = true;
                }
                // Any press arms a drag; the next mouse move starts it, and release disarms it.
                this.isReadyToDrag = true;
                // this tells the system that the routed event has been
                // handled and allows us to detect mouse events leaving
                // the borders of the listbox in PreviewMouseMove()
                // (which is certainly more flexible)
                e.Handled = true;
            }

            // Invoked when an unhandled MouseMove attached event reaches an element in its route 
            // that is derived from this class. Implement this method to add class handling for 
            // this event. 
            // 
            // Parameters: 
            // * e - Event data for the event.
            protected override void OnPreviewMouseMove(MouseEventArgs e)
            {
                base.OnPreviewMouseMove(e);

                // We want to start a drag & drop operation if the Item is ready,
                // this way we call another method here and mark the flag
                // readyToDrag as false
                if (this.isReadyToDrag)
                {
                    // To start drag&drop we need a DependencyObject which is the 
                    // parent of all the items we'll be dragging
                    DragDrop.DoDragDrop(this.Parent,
                        this.Parent, DragDropEffects.All);

                    // Cleared after DoDragDrop returns, so one press starts at most one drag.
                    this.isReadyToDrag = false;
                }
            }

            protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
            {
                // A press on a selected item with no drag in between only now runs the normal
                // selection, which can narrow a multi-selection to this item.
                if (this.delayMouseLeftButtonDown)
                {
                    //call the base method which will be common for both, single and multi selection
                    base.OnMouseLeftButtonDown(e);
                    this.delayMouseLeftButtonDown = false;
                }
                this.isReadyToDrag = false;
                base.OnMouseLeftButtonUp(e);
            }
        }

        private void ListBox_Tier_Drop(object sender, DragEventArgs e)
        {
             var tier = sender as ListBox;
             if (tier == null)
             {
                 return;
             }

            // Only ListBox data from these items is accepted; other drag data is ignored.
            if (e.Data.GetDataPresent(typeof(ListBox)))
            {
                var sourceList = e.Data.GetData(typeof(ListBox)) as ListBox;
                // Dropping on the source list is a no-op, keeping order and selection.
                if (sourceList == tier)
                {
                    return;
                }

                // Copied first because removing items changes SelectedItems during the loop.
                var itemsToMove = new object[sourceList.SelectedItems.Count];
                sourceList.SelectedItems.CopyTo(itemsToMove, 0);

                foreach (var item in itemsToMove)
                {
                    sourceList.Items.Remove(item);
                    tier.Items.Add(item);
                }

                tier.Items.Refresh();
            }
        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            // An empty or null title hides the header row instead of leaving a blank line.
            if (string.IsNullOrEmpty(this.Title))
            {
                this.TextBlock_Title.Visibility = Visibility.Collapsed;
            }
        }
    }
}

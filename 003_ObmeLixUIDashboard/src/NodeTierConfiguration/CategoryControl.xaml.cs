/*
 * A WPF user control showing one category's nodes in a list sorted by DisplayName, with arrow
 * images that move nodes between this list and the owning CategorySelector's available list.
 * Initialize stores the selector and fills the list, and it must run before RefreshButtonImages or
 * any arrow handler, since they all go through that selector. Moves copy the affected items first,
 * then add and remove them, and the arrow images are refreshed so grey, disabled arrows mark moves
 * with nothing to act on. GetCategory reads the current list back into a new Category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.NodeTierConfiguration
{
    /// <summary>
    /// Interaction logic for CategoryControl.xaml
    /// </summary>
    public partial class CategoryControl : UserControl
    {
        /// <summary>
        /// Set only by Initialize; it supplies the available list the right arrows read from and
        /// the AddItem and RefreshImages calls the moves use.
        /// </summary>
        private CategorySelector parent;

        public CategoryControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        /// <param name="category">the category</param>
        /// <param name="parent">the parent of this control</param>
        public void Initialize(Category category, CategorySelector parent)
        {
            // Stored before RefreshButtonImages runs below, because that method reads
            // parent.AvailableListBox.
            this.parent = parent;

            Label_Name.Content = category.Name;
            // A null node array leaves the list empty; the sort and image refresh still run.
            if (category.Nodes != null)
            {
                foreach (IDisplayableNode node in category.Nodes)
                {
                    ListBox_Node.Items.Add(node);
                }
            }

            // The sort lives on the items view, so nodes added later by the right arrows are
            // ordered by DisplayName too, and Items.Refresh in the handlers reapplies it.
            ListBox_Node.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("DisplayName", System.ComponentModel.ListSortDirection.Ascending));

            RefreshButtonImages();
        }

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <returns>the category</returns>
        internal Category GetCategory()
        {
            // Enumerates the items view, so the array follows the DisplayName sort rather than
            // insertion order; the array is new on each call, though its nodes are the same
            // objects the list holds.
            LinkedList<IDisplayableNode> nodeLinkedList = new LinkedList<IDisplayableNode>();
            foreach (IDisplayableNode node in ListBox_Node.Items)
            {
                nodeLinkedList.AddLast(node);
            }

            return new Category()
            {
                Name = Label_Name.Content.ToString(),
                Nodes = nodeLinkedList.ToArray()
            };
        }

        /// <summary>
        /// Refreshes the images of the buttons, this makes buttons in the different colour.
        /// </summary>
        internal void RefreshButtonImages()
        {
            // Four independent checks: the double-left arrow needs at least one node here, the
            // single-left a selection here, the double-right any node in the selector's available
            // list and the single-right a selection there; each failing check shows the grey image
            // and disables that arrow.
            if (ListBox_Node.Items.Count > 0)
            {
                Image_Left2.Source = new BitmapImage(new Uri("pack://application:,,,/Dashboard.WPF.Resource;component/Resources/leftarrow2.png")); ;
                Image_Left2.IsEnabled = true;
            }
            else
            {
                Image_Left2.Source = new BitmapImage(new Uri("pack://application:,,,/Dashboard.WPF.Resource;component/Resources/leftarrow2gray.png")); ;
                Image_Left2.IsEnabled = false;
            }

            if (ListBox_Node.SelectedIndex != -1)
            {
                Image_Left.Source = new BitmapImage(new Uri("pack://application:,,,/Dashboard.WPF.Resource;component/Resources/leftarrow.png")); ;
                Image_Left.IsEnabled = true;
            }
            else
            {
                Image_Left.Source = new BitmapImage(new Uri("pack://application:,,,/Dashboard.WPF.Resource;component/Resources/leftarrow_gray.png")); ;
                Image_Left.IsEnabled = false;
            }

            if (parent.AvailableListBox.Items.Count > 0)
            {
                Image_Right2.Source = new BitmapImage(new Uri("pack://application:,,,/Dashboard.WPF.Resource;component/Resources/rightarrow2.png")); ;
                Image_Right2.IsEnabled = true;
            }
            else
            {
                Image_Right2.Source = new BitmapImage(new Uri("pack://application:,,,/Dashboard.WPF.Resource;component/Resources/rightarrow2gray.png")); ;
                Image_Right2.IsEnabled = false;
            }

            if (parent.AvailableListBox.SelectedIndex != -1)
            {
                Image_Right.Source = new BitmapImage(new Uri("pack://application:,,,/Dashboard.WPF.Resource;component/Resources/rightarrow.png")); ;
                Image_Right.IsEnabled = true;
            }
            else
            {
                Image_Right.Source = new BitmapImage(new Uri("pack://application:,,,/Dashboard.WPF.Resource;component/Resources/rightarrow_gray.png")); ;
                Image_Right.IsEnabled = false;
            }
        }

        /// <summary>
        /// Moves nodes from lefy to right.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_Right_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Copy a array, because selection of listbox will change as the code running.
            object[] copiedItems = new object[parent.AvailableListBox.SelectedItems.Count];
            // SelectedItems.Count can be zero; the loop then does nothing, but the refresh calls
            // below still run.
            parent.AvailableListBox.SelectedItems.CopyTo(copiedItems, 0);

            foreach (object node in copiedItems)
            {
                ListBox_Node.Items.Add(node);
                // Each node is added here before it leaves the available list, so at every step it
                // is held by one list or the other.
                parent.AvailableListBox.Items.Remove(node);
            }

            // Reapplies the view's DisplayName sort now that items were added.
            ListBox_Node.Items.Refresh();
            // Calls the selector's RefreshImages instead of RefreshButtonImages, after both lists
            // changed.
            parent.RefreshImages();
        }

        /// <summary>
        /// Moves all nodes from lefy to right.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_Right2_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show(WPFDashboard.NodeTierConfiguration_MoveAllTip, WPFDashboard.NodeTierConfiguration_Confirm, System.Windows.MessageBoxButton.YesNo);
            // A YesNo box; any answer other than No carries out the move.
            if (result == System.Windows.MessageBoxResult.No)
            {
                return; // do nothing.
            }

            // The available items are only read in this loop and cleared afterwards, since
            // removing them inside the foreach would change the collection being enumerated.
            foreach (object node in parent.AvailableListBox.Items)
            {
                ListBox_Node.Items.Add(node);
            }

            ListBox_Node.Items.Refresh();
            parent.AvailableListBox.Items.Clear();
            parent.RefreshImages();
        }

        /// <summary>
        /// Moves nodes from right to left.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_Left_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Copy a array, because selection of listbox will change as the code running.
            object[] copiedItems = new object[ListBox_Node.SelectedItems.Count];
            ListBox_Node.SelectedItems.CopyTo(copiedItems, 0);

            foreach (object node in copiedItems)
            {
                // Nodes go back to the selector one at a time through AddItem, then leave this
                // list; only this control's images are refreshed afterwards.
                parent.AddItem(node);
                ListBox_Node.Items.Remove(node);
            }

            ListBox_Node.Items.Refresh();
            RefreshButtonImages();
        }

        /// <summary>
        /// Moves all nodes from right to left.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_Left2_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show(WPFDashboard.NodeTierConfiguration_MoveAllTip, WPFDashboard.NodeTierConfiguration_Confirm, System.Windows.MessageBoxButton.YesNo);
            if (result == System.Windows.MessageBoxResult.No)
            {
                return; // do nothing.
            }

            // Copied out first because ListBox_Node.Items.Clear follows, and the whole array goes
            // to AddItem in a single call.
            LinkedList<object> nodeList = new LinkedList<object>();
            foreach (object node in ListBox_Node.Items)
            {
                nodeList.AddLast(node);
            }

            parent.AddItem(nodeList.ToArray());
            ListBox_Node.Items.Clear();
            RefreshButtonImages();
        }

        /// <summary>
        /// Selection changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBox_Node_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps the single-left arrow in step with whether a node here is selected.
            RefreshButtonImages();
        }
    }
}

/*
 * Lets the user distribute nodes between a sorted list of available items and a grid of category
 * controls, one per category. The selector owns the available list; each category control receives
 * a reference to it during setup. The internal members are there for those controls to add items
 * back to the list and to refresh button images across every category. The linked list of controls
 * mirrors the grid order and is what GetCategories reads back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ObmeLix.UI.Dashboard.NodeTierConfiguration
{
    /// <summary>
    /// Interaction logic for CategorySelector.xaml
    /// </summary>
    public partial class CategorySelector : UserControl
    {
        /// <summary>
        /// Holds the label text; the CLR property below only writes it.
        /// </summary>
        public static DependencyProperty AvailableItemLabelProperty = DependencyProperty.Register("AvailableItemLabel", typeof(string), typeof(CategorySelector));

        LinkedList<CategoryControl> controls = new LinkedList<CategoryControl>();

        public CategorySelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends without clearing, so a second call would add the nodes and categories again next
        /// to the first set. Null arrays are skipped. The DisplayName sort is set on the list's
        /// view, so items added later through AddItem are placed by name once the view is
        /// refreshed.
        /// </summary>
        public void Iniitalize(IDisplayableNode[] availableNodes, Category[] categories)
        {
            if (availableNodes != null)
            {
                foreach (IDisplayableNode node in availableNodes)
                {
                    ListBox_Available.Items.Add(node);
                }
            }

            if (categories != null)
            {
                foreach (Category category in categories)
                {
                    CategoryControl control = new CategoryControl();
                    control.Initialize(category, this);
                    UniformGrid_Categories.Children.Add(control);
                    this.controls.AddLast(control);
                }
            }

            ListBox_Available.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("DisplayName", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Builds the result from each control's current state, in the order the categories were
        /// passed to Iniitalize.
        /// </summary>
        public Category[] GetCategories()
        {
            LinkedList<Category> categories = new LinkedList<Category>();

            foreach (CategoryControl control in controls)
            {
                categories.AddLast(control.GetCategory());
            }
            return categories.ToArray();
        }

        public IDisplayableNode[] GetAvailableNodes()
        {
            LinkedList<IDisplayableNode> availableNodes = new LinkedList<IDisplayableNode>();
            foreach (IDisplayableNode node in this.ListBox_Available.Items)
            {
                availableNodes.AddLast(node);
            }            
            return availableNodes.ToArray();
        }        



        public string AvailableItemLabel
        { 
            // Write-only: it sets both the dependency property and the label, so the label changes
            // only when this setter runs.
            set 
            {
                this.SetValue(AvailableItemLabelProperty, value);
                this.Label_AvailableItem.Content = value;
            } 
        }

        /// <summary>
        /// Refresh reapplies the DisplayName sort to include the new item, and then every category
        /// redraws its button images.
        /// </summary>
        internal void AddItem(object item)
        {
            this.ListBox_Available.Items.Add(item);
            this.ListBox_Available.Items.Refresh();
            RefreshImages();
        }

        internal void AddItem(object[] items)
        {
            foreach(object o in items)
                this.ListBox_Available.Items.Add(o);
            this.ListBox_Available.Items.Refresh();
            RefreshImages();
        }

        internal ListBox AvailableListBox
        {
            get { return this.ListBox_Available; }
        }

        internal void RefreshImages()
        {
            foreach (CategoryControl control in this.controls)
            {
                control.RefreshButtonImages();
            }
        }

        /// <summary>
        /// Every selection change in the available list redraws the button images of all
        /// categories.
        /// </summary>
        private void ListBox_Available_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshImages();
        }

        private void ListBox_Available_SourceUpdated(object sender, DataTransferEventArgs e)
        {
        }
    }
}

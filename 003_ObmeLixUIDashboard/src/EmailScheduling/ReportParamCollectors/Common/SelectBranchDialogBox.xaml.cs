/*
 * Modal dialog in which the user picks either one branch group or one branch site. Before showing
 * it, the caller sets BranchGroups, BranchSites and the default type and id. On Loaded the dialog
 * shows the list for the default type and preselects the default item. OK is enabled only while a
 * list entry is selected. When the dialog returns true, BranchItemType and BranchItem hold the
 * choice.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    /// <summary>
    /// Interaction logic for SelectBranchDialogBox.xaml
    /// </summary>
    public partial class SelectBranchDialogBox : Window
    {
        public SelectBranchDialogBox()
        {
            InitializeComponent();

            // Start values; the caller overrides them before the window loads. By default the
            // dialog opens on the all-branch-sites group.
            BranchGroups = null;
            BranchSites = null;
            DefaultBranchItemType = BranchParameterType.Group;
            DefaultBranchItemId = BranchUtil.GroupId_AllBranchSites;
            BranchItemType = BranchParameterType.Group;
            BranchItem = null;

            radioButton_Group.IsChecked = true;

            this.Loaded += This_Loaded;
        }
        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            if (BranchGroups == null)
            {
                this.Close();
            }
            if (BranchSites == null)
            {
                this.Close();
            }

            // Starts disabled; the selection ChangeBranchType makes next enables it again through
            // listBox_BranchList_SelectionChanged.
            button_Ok.IsEnabled = false;

            // Fills the list and selects its first entry, so a default id that is not found still
            // leaves a usable selection.
            this.ChangeBranchType(DefaultBranchItemType);

            switch (DefaultBranchItemType)
            {
                case BranchParameterType.Group:
                    {
                        BranchGroup bg = BranchUtil.FindBranchGroup(BranchGroups, DefaultBranchItemId);
                        if (bg != null)
                        {
                            // Selection works by reference, so this only takes effect if
                            // BranchUtil.FindBranchGroup returns an object from the same
                            // BranchGroups list.
                            listBox_BranchList.SelectedItem = bg;
                        }
                    }
                    break;
                case BranchParameterType.Site:
                    {
                        BranchSite bs = BranchUtil.FindBranchSite(BranchSites, DefaultBranchItemId);
                        if (bs != null)
                        {
                            listBox_BranchList.SelectedItem = bs;
                        }
                    }
                    break;
            }
            listBox_BranchList.Focus();
        }

        public List<BranchGroup> BranchGroups { get; set; }
        public List<BranchSite> BranchSites { get; set; }
        public BranchParameterType DefaultBranchItemType { get; set; }
        public Int64 DefaultBranchItemId { get; set; }

        public BranchParameterType BranchItemType { get; private set; }
        /// <summary>
        /// Holds a BranchGroup or a BranchSite, as BranchItemType tells; it stays null until OK is
        /// accepted.
        /// </summary>
        public Object BranchItem { get; private set; }

        private void ChangeBranchType(BranchParameterType branchType)
        {
            // Set at once on every switch, before OK, so after a confirmed dialog it matches the
            // list BranchItem came from.
            BranchItemType = branchType;
            if (branchType == BranchParameterType.Group)
            {
                // Setting IsChecked on a button that is already checked raises no new Checked
                // event, so this does not loop back through radioButton_Group_Checked.
                radioButton_Group.IsChecked = true;
                listBox_BranchList.ItemsSource = BranchGroups;
                listBox_BranchList.DisplayMemberPath = "Name";
            }
            else if (branchType == BranchParameterType.Site)
            {
                radioButton_Branch.IsChecked = true;
                listBox_BranchList.ItemsSource = BranchSites;
                listBox_BranchList.DisplayMemberPath = "Name";
            }
            // An empty list leaves no selection, and OK stays disabled.
            if (listBox_BranchList.Items.Count > 0)
            {
                listBox_BranchList.SelectedIndex = 0;
            }
        }

        private void radioButton_Branch_Checked(object sender, RoutedEventArgs e)
        {
            ChangeBranchType(BranchParameterType.Site);
        }

        private void radioButton_Group_Checked(object sender, RoutedEventArgs e)
        {
            ChangeBranchType(BranchParameterType.Group);
        }

        private void listBox_BranchList_SelectionChanged(Object eventSender, SelectionChangedEventArgs eventArgs)
        {
            button_Ok.IsEnabled = (listBox_BranchList.SelectedItem != null);
        }

        private void listBox_BranchList_MouseDoubleClick(Object eventSender, MouseButtonEventArgs eventArgs)
        {
            DependencyObject dependencyObject = (DependencyObject)eventArgs.OriginalSource;
            // Walks up from the clicked element to its ListBoxItem; double-clicks on empty space
            // or the scrollbar reach null and are ignored.
            while (dependencyObject != null && !(dependencyObject is ListBoxItem))
                dependencyObject = System.Windows.Media.VisualTreeHelper.GetParent(dependencyObject);
            if (dependencyObject == null)
                return;
            // Raises OK's Click event so a double-click goes through the same checks as pressing
            // the button.
            RoutedEventArgs eventOK = new RoutedEventArgs(Button.ClickEvent, button_Ok);
            button_Ok.RaiseEvent(eventOK);
        }

        private void button_Ok_Click(object sender, RoutedEventArgs e)
        {
            if (listBox_BranchList.SelectedItem == null) return;

            this.BranchItem = listBox_BranchList.SelectedItem;

            // Setting DialogResult ends ShowDialog with true, which is how the caller tells a
            // confirmation from a cancel.
            this.DialogResult = true;
            this.Close();
        }
    }
}

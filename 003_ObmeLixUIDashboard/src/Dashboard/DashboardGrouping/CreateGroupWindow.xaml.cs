/*
 * Dialog for creating a new group of up to four reports or editing an existing one. Before showing
 * it, the caller sets Group (null to create, the existing group to edit) and AllGroups. Loading
 * splits the report catalog between the available list and the selected list, and the transfer
 * control is bound to both lists. The up and down buttons reorder the selected list. On OK the
 * name and selection are checked against the limits and the existing names, and a new ReportGroup
 * is stored back in Group with DialogResult set to true for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Collections.ObjectModel;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.CentralManager.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.DashboardGrouping
{
    public partial class CreateGroupWindow : Window
    {
        /// <summary>
        /// Input and output of the dialog: null means create, otherwise the group being edited.
        /// After a successful OK it is replaced by a new ReportGroup instance rather than changed
        /// in place.
        /// </summary>
        public ReportGroup Group
        {
            get;
            set;
        }

        /// <summary>
        /// Existing groups used only for the duplicate-name check; when it is null that check is
        /// skipped.
        /// </summary>
        public ObservableCollection<ReportGroup> AllGroups
        {
            get;
            set;
        }

        public CreateGroupWindow()
        {
            InitializeComponent();
            // The left list holds the reports still available and the right list holds the reports
            // chosen for the group.
            transfer.LeftListBox = this.AllReportsList;
            transfer.RightListBox = this.SelectedList;
            windowHelpHandler = new WindowHelpHandler(this, HelpUtil.HelpTopic_CreateGroupWindow);
        }

        private void button_Ok_Click(object sender, RoutedEventArgs e)
        {
            // A name made only of whitespace counts as empty; the name is trimmed here and
            // everywhere it is compared or stored.
            if (GroupName_TextBlock.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, WPFDashboard.Grouping_InvalidGroupName, string.Empty, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            if (SelectedList.Items.Count == 0)
            {
                MessageBox.Show(this, WPFDashboard.Grouping_FailedToCreateGroupNoReports, string.Empty, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // Between one and four reports are accepted; for example, five selected reports are
            // rejected here.
            if (SelectedList.Items.Count > 4)
            {
                MessageBox.Show(this, WPFDashboard.Grouping_FailedToCreateGroup4IsMaxSelected, string.Empty, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // verify the duplicate name;
            if (null != this.AllGroups)
            {
                // Both names are trimmed and compared with == on strings, which is case-sensitive,
                // so " Sales " matches "Sales" but "sales" does not. Array.Find returns the first
                // match or null.
                ReportGroup existGroup = Array.Find(this.AllGroups.ToArray(), o => o.GroupName.Trim() == GroupName_TextBlock.Text.Trim());

                if (existGroup != null)
                {
                    if (this.Group == null)
                    {
                        MessageBox.Show(this, WPFDashboard.Grouping_FailedToCreateDuplicateName, string.Empty, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    else
                    {
                        // When editing, a match that is the group being edited is allowed, so
                        // saving under its current name passes.
                        if (existGroup != this.Group)
                        {
                            MessageBox.Show(this, WPFDashboard.Grouping_FailedToModifyDuplicateName, string.Empty, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return;
                        }
                    }
                }
            }

            // Copying in displayed order makes the order set with the move buttons the report
            // order of the group.
            ObservableCollection<ReportInfo> reports = new ObservableCollection<ReportInfo>();
            foreach (ReportInfo ri in SelectedList.Items)
            {
                reports.Add(ri);
            }

            if (this.Group == null)
            {
                this.Group = new ReportGroup(GroupName_TextBlock.Text.Trim(), reports);
            }
            else
            {
                // Editing keeps TooltipOri from the previous group; only the name and the reports
                // change.
                this.Group = new ReportGroup(GroupName_TextBlock.Text.Trim(), reports, this.Group.TooltipOri);
            }

            DialogResult = true;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.LoadReportContent();
        }

        /// <summary>
        /// For a new group every catalog report goes to the available list. For an edited group its
        /// reports fill the selected list in their stored order, and only catalog reports with
        /// other titles go to the available list.
        /// </summary>
        private void LoadReportContent()
        {
            if (this.Group == null)
            {
                foreach (ReportInfo ri in ReportListFactory.ReportTitles)
                {
                    this.AllReportsList.Items.Add(ri);
                }
            }
            else
            {
                // Keyed by ReportTitle; Hashtable.Add throws if the group holds two reports with
                // the same title.
                Hashtable SelectedListInfo = new Hashtable();
                foreach (ReportInfo ri in this.Group.Reports)
                {
                    SelectedListInfo.Add(ri.ReportTitle, ri.ReportTitle);
                    this.SelectedList.Items.Add(ri);
                }

                this.GroupName_TextBlock.Text = this.Group.GroupName;

                foreach (ReportInfo ri in ReportListFactory.ReportTitles)
                {
                    // Reports are matched by title rather than by object, so a catalog entry is
                    // hidden whenever its title is already selected.
                    if (!SelectedListInfo.Contains(ri.ReportTitle))
                    {
                        this.AllReportsList.Items.Add(ri);
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the selected item with the one above it by copying the items to an array,
        /// swapping, and refilling the list. For example, with A, B, C and B selected at index 1,
        /// the list becomes B, A, C and the selection moves to index 0.
        /// </summary>
        private void MoveUpButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is selected, or the top item is selected and cannot move up.
            if (this.SelectedList.SelectedIndex == -1 || this.SelectedList.SelectedIndex == 0)
            {
                return;
            }

            int idx = SelectedList.SelectedIndex;
            ICollection coll = SelectedList.Items;

            object[] items = new object[coll.Count];
            coll.CopyTo(items, 0);

            object itemAbove = items[idx - 1];
            object selectedItem = items[idx];

            items[idx] = itemAbove;
            items[idx - 1] = selectedItem;

            // Refilling the list drops the selection, so it is set again after the loop.
            this.SelectedList.Items.Clear();
            foreach (object obj in items)
            {
                this.SelectedList.Items.Add(obj);
            }

            this.SelectedList.SelectedIndex = idx - 1;
        }

        /// <summary>
        /// Mirror of MoveUpButton_Click. With A, B, C and B selected at index 1, the list becomes
        /// A, C, B and the selection moves to index 2.
        /// </summary>
        private void MoveDownButton_Click(object sender, RoutedEventArgs e)
        {
            // This also covers an empty list, where SelectedIndex is -1.
            if (this.SelectedList.SelectedIndex == -1
                || this.SelectedList.SelectedIndex == this.SelectedList.Items.Count - 1)
            {
                return;
            }

            int idx = SelectedList.SelectedIndex;
            ICollection coll = SelectedList.Items;

            object[] items = new object[coll.Count];
            coll.CopyTo(items, 0);

            object itemBelow = items[idx + 1];
            object selectedItem = items[idx];

            items[idx] = itemBelow;
            items[idx + 1] = selectedItem;

            this.SelectedList.Items.Clear();
            foreach (object obj in items)
            {
                this.SelectedList.Items.Add(obj);
            }

            this.SelectedList.SelectedIndex = idx + 1;
        }

        private WindowHelpHandler windowHelpHandler;

        private void button_Help_Click(object sender, RoutedEventArgs e)
        {
            windowHelpHandler.ShowHelp();
        }
    }
}

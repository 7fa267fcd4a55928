/*
 * A WPF user control that lists branch sites and lets the user delete, suspend, resume, configure
 * and export them, or add them to a group. Each bulk action filters the current list selection and
 * copies it into a list. That list goes to a BackgroundWorker, whose DoWork calls
 * ServiceManager.ASDB. RunWorkerCompleted changes the bound BranchSites collection or item
 * statuses only after ErrorReporter.CheckWorkerResult returns true. Dependency properties hold the
 * site and group collections, the group and status filters shown in the CSV export, and the
 * selected and detail items. After sites are added to a group that still exists, the AddGroup
 * event is raised.
 */
namespace ObmeLix.UI.CentralManager.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using ObmeLix.CommunicationFoundation.Client;
    using ObmeLix.CommunicationFoundation.TransferObject;
    using ObmeLix.UI.CentralManager.Converters;
    using ObmeLix.UI.CentralManager.Resource;
    using ObmeLix.UI.CentralManager.Util;
    using ObmeLix.UI.CentralManager.Windows;
    using ObmeLix.UIControl;

    public partial class BranchSiteView : UserControl
    {
        /// <summary>
        /// Defaults to Configuration.AllGroupID. The CLR wrapper is private, but the registered
        /// property can still be set through the dependency property system. The group combo box
        /// handler and the CSV export read it.
        /// </summary>
        public static readonly DependencyProperty GroupFilterProperty =
            DependencyProperty.Register("GroupFilter", typeof(long), typeof(BranchSiteView), new PropertyMetadata(Configuration.AllGroupID));
        private long GroupFilter
        {
            get { return (long)GetValue(GroupFilterProperty); }
            set { SetValue(GroupFilterProperty, value); }
        }

        /// <summary>
        /// Defaults to StatisticsStatus.None. In this class it is only read to write the status
        /// filter line of the CSV export.
        /// </summary>
        public static readonly DependencyProperty StatusFilterProperty =
            DependencyProperty.Register("StatusFilter", typeof(StatisticsStatus), typeof(BranchSiteView), new PropertyMetadata(StatisticsStatus.None));
        private StatisticsStatus StatusFilter
        {
            get { return (StatisticsStatus)GetValue(StatusFilterProperty); }
            set { SetValue(StatusFilterProperty, value); }
        }

        /// <summary>
        /// The full site collection. The delete completion removes items from it, and the export
        /// takes its count as the total. The export rows and the shown count come from
        /// ListView_BranchSite.Items instead.
        /// </summary>
        public static readonly DependencyProperty BranchSitesProperty =
            DependencyProperty.Register("BranchSites", typeof(CMCollection<UIBranchSiteItem>), typeof(BranchSiteView));
        public CMCollection<UIBranchSiteItem> BranchSites
        {
            get { return (CMCollection<UIBranchSiteItem>)GetValue(BranchSitesProperty); }
            set { SetValue(BranchSitesProperty, value); }
        }

        /// <summary>
        /// Used to resolve group names in the export, as the source of the context menu's group
        /// items, and to find the target group after an add. The context menu and group filter
        /// handlers treat null as having no groups.
        /// </summary>
        public static readonly DependencyProperty GroupsProperty =
            DependencyProperty.Register("Groups", typeof(CMCollection<UIBranchGroupItem>), typeof(BranchSiteView));
        public CMCollection<UIBranchGroupItem> Groups
        {
            get { return (CMCollection<UIBranchGroupItem>)GetValue(GroupsProperty); }
            set { SetValue(GroupsProperty, value); }
        }

        #region SelectedBranchSite

        /// <summary>
        /// Configuring a site and filling DetailBranchSite both need this to be non-null and
        /// exactly one list item to be selected.
        /// </summary>
        public static readonly DependencyProperty SelectedBranchSiteProperty =
            DependencyProperty.Register("SelectedBranchSite", typeof(UIBranchSiteItem), typeof(BranchSiteView));
        public UIBranchSiteItem SelectedBranchSite
        {
            get { return (UIBranchSiteItem)GetValue(SelectedBranchSiteProperty); }
            set { SetValue(SelectedBranchSiteProperty, value); }
        }

        #endregion

        #region DetailBranchSite

        /// <summary>
        /// Binds two-way by default. The selection handler sets it to the single selected site, or
        /// to null when zero or several are selected.
        /// </summary>
        public static readonly DependencyProperty DetailBranchSiteProperty =
            DependencyProperty.Register("DetailBranchSite", typeof(UIBranchSiteItem), typeof(BranchSiteView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public UIBranchSiteItem DetailBranchSite
        {
            get { return (UIBranchSiteItem)GetValue(DetailBranchSiteProperty); }
            set { SetValue(DetailBranchSiteProperty, value); }
        }

        #endregion

        /// <summary>
        /// Backing delegate for AddGroup. The explicit accessors let the add-group completion
        /// handler null-check and invoke the field directly.
        /// </summary>
        event EventHandler _addGroupEvent;
        public event EventHandler AddGroup
        {
            add { _addGroupEvent += value; }
            remove { _addGroupEvent -= value; }
        }

        public BranchSiteView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lazy cast over the list's selected items: each enumeration reads the selection as it is
        /// at that moment. For this reason each action copies it into a List before starting a
        /// worker, so the worker thread receives a fixed snapshot.
        /// </summary>
        private IEnumerable<UIBranchSiteItem> SelectedBranchSites
        {
            get { return ListView_BranchSite.SelectedItems.Cast<UIBranchSiteItem>(); }
        }

        private void Button_Delete_Click(object sender, RoutedEventArgs e)
        {
            // Confirmation is asked before the empty-selection check, so confirming with nothing
            // selected simply does nothing.
            var confirmResult = MessageBox.Show(WPFCentralManager.Message_Question_ConfirmDeleteBranch,
                WPFCentralManager.MessageBox_CaptionConfirm, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (confirmResult != MessageBoxResult.Yes)
            {
                return;
            }

            if (SelectedBranchSites.Count() == 0)
            {
                return;
            }

            // DoWork runs on a thread-pool thread. RunWorkerCompleted runs back on the UI thread
            // when started from it, which is why BranchSites is only touched in the completion
            // handler.
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork +=
                (s, ex) =>
                {
                    var slist = ex.Argument as List<UIBranchSiteItem>;
                    if (slist != null && slist.Count > 0)
                    {
                        var ids = slist.Select(item => item.ID).ToArray();
                        // RemoveLicense receives the names of all selected branches, not just
                        // those whose IDs came back. ex.Result is the whole list, so every
                        // selected item is removed from the view on success.
                        var successIds = ServiceManager.ASDB.DeleteBranchs(ids);
                        var names = slist.Select(item => item.Name).ToArray();
                        ServiceManager.ASDB.RemoveLicense(names);
                        ex.Result = slist;

                        foreach (var branch in slist)
                        {
                            // A log entry is written for each branch whose ID is absent from the
                            // returned IDs. For example, with ids {3, 5} and returned {3}, only
                            // branch 5 gets the delete-finished entry.
                            if (successIds.Where(id => id == branch.ID).ToArray().Count() <= 0)
                            {
                                ServiceManager.ASDB.AddEventLogIntoDB(-1, LogSeverity.Information,
                                     string.Format(WPFCentralManager.LogMsg_BranchDeleteFinished, branch.Name));
                            }
                        }
                    }
                };

            bw.RunWorkerCompleted +=
                (s, ex) =>
                {
                    // When the check returns false, the handler returns and the collection is left
                    // unchanged.
                    if (!ErrorReporter.CheckWorkerResult(ex))
                    {
                        return;
                    }

                    // Result is the same list passed as the argument. It is null only if DoWork
                    // skipped its block.
                    var slist = ex.Result as List<UIBranchSiteItem>;
                    if (slist != null)
                    {
                        foreach (var branch in slist)
                        {
                            BranchSites.Remove(branch);
                        }
                    }
                };

            bw.RunWorkerAsync(new List<UIBranchSiteItem>(SelectedBranchSites));
        }

        private void Button_Suspend_Click(object sender, RoutedEventArgs e)
        {
            // Only the three unsuspended states can be suspended. The query is lazy, so both Count
            // and the List copy below re-run the filter against the current selection.
            var sites = SelectedBranchSites.Where(
                bs => bs.Status == BranchSiteStatus.Available
                || bs.Status == BranchSiteStatus.NotAvailable_Retry
                || bs.Status == BranchSiteStatus.NotAvailable_NotRetry);
            if (sites.Count() == 0)
            {
                return;
            }

            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork +=
                (s, ex) =>
                {
                    var slist = ex.Argument as List<UIBranchSiteItem>;
                    if (slist != null && slist.Count > 0)
                    {
                        var ids = slist.Select(item => item.ID).ToArray();
                        var successIds = ServiceManager.ASDB.SuspendBranchs(ids);
                        ex.Result = slist;

                        foreach (var branch in slist)
                        {
                            // As with delete, the suspend-finished entry is logged for each branch
                            // whose ID is not among the returned IDs.
                            if (successIds.Where(id => id == branch.ID).ToArray().Count() <= 0)
                            {
                                ServiceManager.ASDB.AddEventLogIntoDB(-1, LogSeverity.Information,
                                    string.Format(WPFCentralManager.LogMsg_BranchSuspendFinished, branch.Name));
                            }
                        }
                    }
                };

            bw.RunWorkerCompleted +=
                (s, ex) =>
                {
                    if (!ErrorReporter.CheckWorkerResult(ex))
                    {
                        return;
                    }

                    var slist = ex.Result as List<UIBranchSiteItem>;
                    if (slist != null)
                    {
                        foreach (var branch in slist)
                        {
                            // Each state maps to its suspended counterpart, for example Available
                            // becomes AvailableSuspended. The status is read again at completion,
                            // so an item whose status has since moved outside these three cases is
                            // left as is. Items are updated whether or not their ID was returned.
                            switch (branch.Status)
                            {
                                case BranchSiteStatus.Available:
                                    branch.Status = BranchSiteStatus.AvailableSuspended;
                                    break;
                                case BranchSiteStatus.NotAvailable_Retry:
                                    branch.Status = BranchSiteStatus.NotAvailable_Retry_Suspended;
                                    break;
                                case BranchSiteStatus.NotAvailable_NotRetry:
                                    branch.Status = BranchSiteStatus.NotAvailable_NotRetry_Suspended;
                                    break;
                            }
                        }
                    }
                };

            bw.RunWorkerAsync(new List<UIBranchSiteItem>(sites));
        }

        private void Button_Resume_Click(object sender, RoutedEventArgs e)
        {
            // The exact inverse of the suspend filter: only the three suspended states are
            // resumed.
            var sites = SelectedBranchSites.Where(
                bs => bs.Status == BranchSiteStatus.AvailableSuspended
                || bs.Status == BranchSiteStatus.NotAvailable_Retry_Suspended
                || bs.Status == BranchSiteStatus.NotAvailable_NotRetry_Suspended);
            if (sites.Count() == 0)
            {
                return;
            }

            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork +=
                (s, ex) =>
                {
                    var slist = ex.Argument as List<UIBranchSiteItem>;
                    if (slist != null && slist.Count > 0)
                    {
                        var ids = slist.Select(item => item.ID).ToArray();
                        var successIds = ServiceManager.ASDB.ResumeBranchs(ids);
                        ex.Result = slist;

                        foreach (var branch in slist)
                        {
                            // A resume-finished entry is logged for each branch whose ID is
                            // missing from the returned IDs.
                            if (successIds.Where(id => id == branch.ID).ToArray().Count() <= 0)
                            {
                                ServiceManager.ASDB.AddEventLogIntoDB(-1, LogSeverity.Information,
                                      string.Format(WPFCentralManager.LogMsg_BranchResumeFinished, branch.Name));
                            }
                        }
                    }
                };

            bw.RunWorkerCompleted +=
                (s, ex) =>
                {
                    if (!ErrorReporter.CheckWorkerResult(ex))
                    {
                        return;
                    }

                    var slist = ex.Result as List<UIBranchSiteItem>;
                    if (slist != null)
                    {
                        foreach (var branch in slist)
                        {
                            // Reverses the suspend mapping, for example
                            // NotAvailable_Retry_Suspended becomes NotAvailable_Retry.
                            switch (branch.Status)
                            {
                                case BranchSiteStatus.AvailableSuspended:
                                    branch.Status = BranchSiteStatus.Available;
                                    break;
                                case BranchSiteStatus.NotAvailable_Retry_Suspended:
                                    branch.Status = BranchSiteStatus.NotAvailable_Retry;
                                    break;
                                case BranchSiteStatus.NotAvailable_NotRetry_Suspended:
                                    branch.Status = BranchSiteStatus.NotAvailable_NotRetry;
                                    break;
                            }
                        }
                    }
                };

            bw.RunWorkerAsync(new List<UIBranchSiteItem>(sites));
        }

        private void Button_Config_Click(object sender, RoutedEventArgs e)
        {
            ConfigBranchSite();
        }

        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            // The CSV is laid out as a title, a blank row, the group, status and count lines,
            // another blank row, then the table.
            CSVExporter exporter = new CSVExporter();
            exporter.FileName = WPFCentralManager.CSVExporter_BranchFileName;
            exporter.Title = WPFCentralManager.CSVExporter_BranchTitle;
            exporter.AddRow();

            // A filter ID with no matching group, or a group with an empty name, is written with
            // the all-groups label.
            var groupName = Groups.Where(grpItem => grpItem.ID == GroupFilter).Select(grpItem => grpItem.Name).FirstOrDefault();
            if (String.IsNullOrEmpty(groupName)) groupName = WPFCentralManager.String_All;
            exporter.AddRow(WPFCentralManager.Filter_Group + " " + groupName);
            exporter.AddRow(WPFCentralManager.Filter_Status + " " + UIBranchSiteItem.StatisticsStatusToString(StatusFilter));
            // The first count comes from the list view's items and the second from the full
            // BranchSites collection. Both are 0 when their source is empty or null.
            Int32 listItemCnt = 0;
            if (ListView_BranchSite.HasItems)
            {
                listItemCnt = ListView_BranchSite.Items.Count;
            }
            Int32 totalCnt = 0;
            if (BranchSites != null)
            {
                totalCnt = BranchSites.Count;
            }
            exporter.AddRow(String.Format(WPFCentralManager.Filter_Result, listItemCnt, totalCnt));

            exporter.AddRow();
            if (ListView_BranchSite.HasItems)
            {
                // The column order must match the row indexes 0 to 17 filled below; adding a
                // column means shifting those indexes.
                var table = new DataTable();
                table.Columns.Add(WPFCentralManager.Header_Detail_BranchName);
                table.Columns.Add(WPFCentralManager.Header_Detail_Description);
                table.Columns.Add(WPFCentralManager.Header_Detail_Status);
                table.Columns.Add(WPFCentralManager.Header_Detail_Group);
                table.Columns.Add(WPFCentralManager.Header_Detail_ServerName);
                table.Columns.Add(WPFCentralManager.Header_Detail_TimeZone);
                table.Columns.Add(WPFCentralManager.Header_Detail_IP);
                table.Columns.Add(WPFCentralManager.Header_Detail_Location);
                table.Columns.Add(WPFCentralManager.Header_Detail_Contact);
                table.Columns.Add(WPFCentralManager.Header_Detail_Email);
                table.Columns.Add(WPFCentralManager.Header_Detail_LastConnection);
                table.Columns.Add(WPFCentralManager.Header_Detail_Comment);
                table.Columns.Add(WPFCentralManager.Label_SyncTime);
                table.Columns.Add(WPFCentralManager.Label_RetryTimes);
                table.Columns.Add(WPFCentralManager.Label_RetryInterval);
                table.Columns.Add(WPFCentralManager.Header_Version);
                table.Columns.Add(WPFCentralManager.Header_BuildNumber);
                table.Columns.Add(WPFCentralManager.Header_IsLicensed);

                // The converters are called directly with null target type and culture. Their
                // results are stored as column values.
                var groupsToGroupConv = new BranchSiteGroupsToGroupConverter();
                var utcOffsetConv = new UTCOffsetToStringConverter();
                var branchItemConv = new BranchConfigItemConverter();
                var lastTimeConv = new LastUpdatedTimeConverter();
                foreach (var item in ListView_BranchSite.Items)
                {
                    // Any item that is not a UIBranchSiteItem is skipped without a row.
                    var itemTmp = item as UIBranchSiteItem;
                    if (itemTmp != null)
                    {
                        var row = table.NewRow();
                        row[0] = itemTmp.Name;
                        row[1] = itemTmp.Description;
                        row[2] = itemTmp.StatusDescription;
                        // The multi-value converters expect their inputs in this order: the item
                        // value first, then the lookup source or the status.
                        row[3] = groupsToGroupConv.Convert(new object[] { itemTmp.GroupIDs, Groups }, null, null, null);
                        row[4] = itemTmp.ServerName;
                        row[5] = utcOffsetConv.Convert(itemTmp.UTCOffset, null, null, null);
                        row[6] = itemTmp.IP;
                        row[7] = itemTmp.Location;
                        row[8] = itemTmp.Contact;
                        row[9] = itemTmp.Email;
                        row[10] = lastTimeConv.Convert(new object[] { itemTmp.Status, itemTmp.LastConnection }, null, null, null);
                        row[11] = itemTmp.Comments;
                        // Only the sync time column passes "t" as the converter parameter. The
                        // retry count and interval columns pass null.
                        row[12] = branchItemConv.Convert(new object[] { itemTmp.Status, itemTmp.SyncTime }, null, "t", null);
                        row[13] = branchItemConv.Convert(new object[] { itemTmp.Status, itemTmp.MaxRetryCount }, null, null, null);
                        row[14] = branchItemConv.Convert(new object[] { itemTmp.Status, itemTmp.RetryInterval }, null, null, null);
                        row[15] = itemTmp.BranchVersion;
                        row[16] = itemTmp.BuildNumber;
                        row[17] = itemTmp.LicenseStatus;
                        table.Rows.Add(row);
                    }
                }

                exporter.AddTable(table);
            }
            // Save runs even when the list is empty, producing a file with only the header lines.
            exporter.Save();
        }

        #region For Group Filter Control

        /// <summary>
        /// When the filter holds a specific group ID, this handler resyncs the combo box display.
        /// </summary>
        private void ComboBox_GroupFilter_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            if (Groups == null || GroupFilter == Configuration.AllGroupID || GroupFilter == Configuration.UngroupedID)
            {
                return; // banned other invalid value
            }

            // try to find correspond group item
            var groupItem = Groups.Where(g => g.ID == GroupFilter).FirstOrDefault();
            // The group may be gone from Groups, for example after deletion. In that case the
            // first combo entry is selected instead.
            if (groupItem == null)
            {
                // select all
                if (ComboBox_GroupFilter.HasItems)
                {
                    ComboBox_GroupFilter.SelectedIndex = 0;
                }
            }
            else
            {
                // display name in combobox
                ComboBox_GroupFilter.Text = groupItem.Name;
            }
        }

        #endregion For Group Filter

        #region For Data Grid

        /// <summary>
        /// Opens the modal config dialog, owned by the main window, for a single selected site.
        /// Only a true dialog result re-sorts the list.
        /// </summary>
        private void ConfigBranchSite()
        {
            if (SelectedBranchSite == null || ListView_BranchSite.SelectedItems.Count != 1)
            {
                return;
            }

            var wndConfig = new WndBranchConfig(SelectedBranchSite) { Owner = Configuration.MainWindow };
            var dialogResult = wndConfig.ShowDialog();
            if (dialogResult.HasValue && dialogResult.Value)
            {
                UpdateBranchList();
            }
        }

        /// <summary>
        /// Clearing and re-adding the same sort descriptions forces the view to re-sort with the
        /// edited values. With no sort applied, nothing happens.
        /// </summary>
        private void UpdateBranchList()
        {
            // just update sorting
            if (ListView_BranchSite.Items.SortDescriptions.Count > 0)
            {
                // The copy is needed because Clear empties the collection that would otherwise be
                // iterated.
                var sdl = new List<SortDescription>(ListView_BranchSite.Items.SortDescriptions);
                ListView_BranchSite.Items.SortDescriptions.Clear();
                foreach (var sd in sdl)
                {
                    ListView_BranchSite.Items.SortDescriptions.Add(sd);
                }
            }
        }

        /// <summary>
        /// Only a left-button double-click opens the configuration; other buttons are ignored.
        /// </summary>
        private void OnItemMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                ConfigBranchSite();
            }
        }

        #endregion For Data Grid

        #region //For listview

        /// <summary>
        /// The menu items mirror the current enabled state of the buttons each time the menu opens.
        /// </summary>
        private void ListView_BranchSite_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            MenuItem_Delete.IsEnabled = Button_Delete.IsEnabled;
            MenuItem_Suspend.IsEnabled = Button_Suspend.IsEnabled;
            MenuItem_Resume.IsEnabled = Button_Resume.IsEnabled;
            MenuItem_Config.IsEnabled = Button_Config.IsEnabled;
            // Add-to-group follows the Delete button's state and also needs at least one group.
            // ItemsSource is reassigned on every opening so the menu lists the current Groups.
            MenuItem_AddGroup.IsEnabled = Button_Delete.IsEnabled && Groups != null && Groups.Count > 0;
            MenuItem_AddGroup.ItemsSource = Groups;
        }

        /// <summary>
        /// Carries the site snapshot and target group ID as the single worker argument. DoWork
        /// returns the same object as the result.
        /// </summary>
        private class WorkParameterAddGroup
        {
            public List<UIBranchSiteItem> BranchSites { get; set; }
            public long GroupID { get; set; }
        }

        private void MenuItem_AddGroup_Click(object sender, RoutedEventArgs e)
        {
            var item = sender as MenuItem;
            if (item == null)
            {
                return;
            }

            // The menu item's Tag must be a boxed long. Any other type, including a boxed int,
            // gives null and the click is ignored.
            long? grpId = item.Tag as long?;
            if (!grpId.HasValue)
            {
                return;
            }

            // Sites already in the group are skipped, and a null GroupIDs counts as not in the
            // group. If every selected site is already a member, no worker starts.
            var sites = SelectedBranchSites.Where(bs => bs.GroupIDs == null || !bs.GroupIDs.Contains(grpId.Value));
            if (sites.Count() == 0)
            {
                return;
            }

            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork +=
                (s, ex) =>
                {
                    var param = ex.Argument as WorkParameterAddGroup;
                    if (param != null && param.BranchSites != null && param.BranchSites.Count > 0)
                    {
                        var ids = param.BranchSites.Select(item2 => item2.ID).ToArray();
                        // The service call's return value is not checked. On a clean completion
                        // every site in the snapshot is added locally.
                        ServiceManager.ASDB.AddBranchsIntoGroup(ids, param.GroupID);
                        ex.Result = param;
                    }
                };

            bw.RunWorkerCompleted +=
                (s, ex) =>
                {
                    if (!ErrorReporter.CheckWorkerResult(ex))
                    {
                        return;
                    }

                    var result = ex.Result as WorkParameterAddGroup;
                    if (result == null || result.BranchSites == null || result.BranchSites.Count == 0)
                    {
                        return;
                    }

                    foreach (var bs in result.BranchSites)
                    {
                        // The group is looked up again on each iteration. If it has left Groups,
                        // no site is added locally.
                        var grp = Groups.Where(g => g.ID == result.GroupID).FirstOrDefault<UIBranchGroupItem>();
                        if (grp != null)
                        {
                            grp.AddBranchSiteToGroup(bs, BranchSites);
                        }
                    }

                    // The event is raised once for the whole batch, only when there is a
                    // subscriber and the target group still exists.
                    if (_addGroupEvent != null)
                    {
                        var grp = Groups.Where(item2 => item2.ID == result.GroupID).FirstOrDefault<UIBranchGroupItem>();
                        if (grp != null)
                        {
                            _addGroupEvent(this, EventArgs.Empty);
                        }
                    }
                };

            bw.RunWorkerAsync(new WorkParameterAddGroup() { BranchSites = new List<UIBranchSiteItem>(sites), GroupID = grpId.Value });
        }

        private void ListView_BranchSite_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clicking several rows clears the detail view instead of showing the last one
            // clicked.
            if (SelectedBranchSite != null && ListView_BranchSite.SelectedItems.Count == 1)
            {
                DetailBranchSite = SelectedBranchSite;
            }
            else
            {
                DetailBranchSite = null;
            }
        }

        private void ListView_BranchSite_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            // Runs when the list's binding target updates, letting the column headers be resized
            // to the new data.
            Helper.AdjustListViewColumnHeaderWidth(sender as ListView);
        }

        #endregion //For listview
    }
}

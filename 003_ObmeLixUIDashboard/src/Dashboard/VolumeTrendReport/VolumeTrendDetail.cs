/*
 * Shows a three-level drill-down of branches, then nodes, then volumes, with a selection checkbox
 * on each row. The shared VolumeFilters object in _keyFilters holds the selection for every key,
 * and the visible lists are rebuilt from it. Call Reset first, then LoadVolumeDataKeys: it fills
 * the filters, shows the branches and selects the first one. That selection cascades to the node
 * list and then to an asynchronous volume query. Each checkbox handler updates _keyFilters, copies
 * the result up or down to the visible rows under the _isInternalUpdate guard, and raises
 * KeySelectionChanged. Save and Print walk the same three lists and stop at the first level that
 * has no selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Dashboard.VolumeTrendReport
{
    /// <summary>
    /// Interaction logic for VolumeTrendDetail.xaml
    /// </summary>
    public partial class VolumeTrendDetail : UserControl
    {
        #region Fields

        /// <summary>
        /// Backing delegate for KeySelectionChanged, invoked by OnKeySelectionChanged with the keys
        /// the filters report as unselected.
        /// </summary>
        private Action<VolumeDataKey[]> _keySelectionChanged;

        /// <summary>
        /// Set while this code itself changes lists or checkboxes, so the CheckChanged handlers
        /// this triggers return early instead of writing their half-updated state back into
        /// _keyFilters.
        /// </summary>
        private bool _isInternalUpdate;
        /// <summary>
        /// Only Reset creates this object, so Reset must run before LoadVolumeDataKeys or any
        /// checkbox handler touches it.
        /// </summary>
        private VolumeFilters _keyFilters;
        /// <summary>
        /// Incremented for each volume query; a completion handler whose captured number no longer
        /// matches discards its result.
        /// </summary>
        private int _queryVersion;

        #endregion

        #region Propertis and Events

        /// <summary>
        /// Parent portlet
        /// </summary>
        public Portlet Portlet
        {
            get;
            set;
        }

        /// <summary>
        /// Time passed to the volume-detail query; LoadVolumeDetail overwrites it with the time it
        /// is given.
        /// </summary>
        public DateTime CurrentTime
        {
            get;
            set;
        }

        /// <summary>
        /// Raised after a user checkbox change or the header checkbox; the argument comes from
        /// _keyFilters.GetUnselectedKeys.
        /// </summary>
        public event Action<VolumeDataKey[]> KeySelectionChanged
        {
            add { _keySelectionChanged += value; }
            remove { _keySelectionChanged -= value; }
        }

        #endregion

        public VolumeTrendDetail()
        {
            InitializeComponent();

            ListView_NodeNames.RightButtonDownSelection = false;
        }

        /// <summary>
        /// Clears all three lists and replaces the selection model, which discards every key added
        /// by earlier LoadVolumeDataKeys calls.
        /// </summary>
        public void Reset()
        {
            ListView_Volumes.ItemsSource = null;
            ListView_NodeNames.ItemsSource = null;
            ListView_BranchNames.ItemsSource = null;
            _keyFilters = new VolumeFilters();
            _isInternalUpdate = false;
        }

        /// <summary>
        /// Keys are added on top of whatever _keyFilters already holds, each with the flag true; a
        /// null array leaves the lists untouched.
        /// </summary>
        public void LoadVolumeDataKeys(VolumeDataKey[] keys)
        {
            if (keys == null)
            {
                return;
            }

            foreach (VolumeDataKey key in keys)
            {
                _keyFilters.Add(key, true);
            }

            //Load branches
            _isInternalUpdate = true;
            // ItemsSource receives a deferred Select query, so rows are built when the list
            // enumerates it; _isInternalUpdate stays set around this so checkbox events raised
            // during binding are ignored.
            ListView_BranchNames.ItemsSource = _keyFilters.AllBranches.Select(branch =>
            {
                return new UIBranchItem()
                {
                    IsSelected = _keyFilters.IsBranchSelected(branch.Key),
                    BranchID = branch.Key,
                    BranchName = branch.Value,
                };
            }); ;
            _isInternalUpdate = false;

            // Header checkbox mirrors whether every key is selected.
            Column_BranchName.IsChecked = _keyFilters.IsAllSelected;

            // The resulting branch SelectionChanged fills the node list, whose own first-row
            // selection then starts the volume query.
            if (ListView_BranchNames.HasItems)
            {
                ListView_BranchNames.SelectedIndex = 0; //This will trigger selection event
            }
        }

        #region Private Methods

        /// <summary>
        /// Right-click on a node row opens the node information dialog at the pointer location for
        /// that node and branch.
        /// </summary>
        private void ListView_NodeNames_ItemContextMenuOpening(string node, long branchId, Point location)
        {
            NodeInfoDialog.ShowDialog(location, node, branchId);
        }

        /// <summary>
        /// Rebuilds the node list for the newly selected branch; marking the event handled keeps
        /// this routed SelectionChanged from bubbling to enclosing selectors.
        /// </summary>
        private void ListView_BranchNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Eat the selection event.
            e.Handled = true;

            //Make other events don't response.
            _isInternalUpdate = true;

            //Clear remain items first. Or there will be terrible ripple effect 
            ListView_NodeNames.ItemsSource = null;

            UIBranchItem branchItem = this.CurrentBranch;
            if (branchItem == null)
            {
                return;
            }

            //Load nodes
            ListView_NodeNames.ItemsSource = _keyFilters.GetNodes(branchItem.BranchID).Select(node =>
            {
                return new UINodeItem()
                {
                    IsSelected = _keyFilters.IsNodeSelected(branchItem.BranchID, node),
                    BranchID = branchItem.BranchID,
                    BranchName = branchItem.BranchName,
                    NodeName = node,
                };
            });

            _isInternalUpdate = false;

            // Selecting the first node fires ListView_NodeNames_SelectionChanged, which calls
            // LoadVolumeDetail.
            if (ListView_NodeNames.HasItems)
            {
                ListView_NodeNames.SelectedIndex = 0; //This will trigger selection event
            }
        }

        /// <summary>
        /// Re-queries volumes for the newly selected node, using the stored CurrentTime.
        /// </summary>
        private void ListView_NodeNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadVolumeDetail(CurrentTime);

            //Eat the selection event.
            e.Handled = true;
        }

        /// <summary>
        /// Load volume trend detail asynchronously.
        /// </summary>
        /// <param name="time"></param>
        public void LoadVolumeDetail(DateTime time)
        {
            // The old rows are cleared at once so a previous node's volumes are never shown while
            // the new query runs.
            ListView_Volumes.ItemsSource = null;

            if (CurrentTime != time)
            {
                CurrentTime = time;
            }

            UINodeItem nodeItem = this.CurrentNode;
            if (nodeItem == null)
            {
                return;
            }

            // Forwarded to the parent portlet's busy indicator until the completion handler clears
            // it.
            this.IsBusy = true;

            //Load detail asynchronously.
            BackgroundWorker worker = new BackgroundWorker();
            // Example: node A starts query 1 and node B starts query 2; if A's result arrives
            // later, 1 != 2 and it is dropped, leaving B's completion to fill the list and clear
            // busy.
            int version = ++_queryVersion;
            worker.DoWork += (sender, e) =>
                {
                    // Runs on a thread-pool thread; only the returned array crosses back via
                    // e.Result.
                    e.Result = ServiceManager.ASDB.GetVolumeTrendDetails(nodeItem.BranchID, nodeItem.NodeName, CurrentTime);
                };
            // BackgroundWorker raises this on the thread that called RunWorkerAsync, here the UI
            // thread, so the list can be set directly.
            worker.RunWorkerCompleted += (sender, e) =>
                {
                    // A newer node's query has started since; it fills the list and clears the busy
                    // flag.
                    if (version != _queryVersion) { return; }
                    // On error the list stays empty and busy is still cleared below.
                    if (e.Error != null)
                    {
                        ExceptionLogger.LogException(e.Error);
                    }
                    else if (!e.Cancelled)
                    {
                        // Index from mount point to its details; when the service returns the same
                        // mount point twice, the first entry is kept.
                        var mountMap = new Dictionary<string, VolumeTrendDetails>();
                        VolumeTrendDetails[] details = e.Result as VolumeTrendDetails[];
                        if (details != null)
                        {
                            foreach (VolumeTrendDetails item in details)
                            {
                                if (!mountMap.ContainsKey(item.MountPoint))
                                {
                                    mountMap.Add(item.MountPoint, item);
                                }
                            }
                        }

                        // Rows come from the volumes known to _keyFilters, not from the service
                        // result; a volume the service did not return shows NotAvailable for size
                        // and used space, and byte counts are converted with ByteToPrecisionGb.
                        ListView_Volumes.ItemsSource = _keyFilters.GetVolumes(nodeItem.BranchID, nodeItem.NodeName).Select(vol =>
                        {
                            return new UIVolumeItem()
                            {
                                IsSelected = _keyFilters.IsVolumeSelected(nodeItem.BranchID, nodeItem.NodeName, vol),
                                BranchID = nodeItem.BranchID,
                                BranchName = nodeItem.BranchName,
                                NodeName = nodeItem.NodeName,
                                MountPoint = vol,
                                VolumeSize = mountMap.ContainsKey(vol) ? DataSizeUtil.ByteToPrecisionGb(mountMap[vol].VolumnSizeInByte).ToString() : WPFDashboard.NotAvailable,
                                UsedSpace = mountMap.ContainsKey(vol) ? DataSizeUtil.ByteToPrecisionGb(mountMap[vol].UsedSpaceInByte).ToString() : WPFDashboard.NotAvailable,
                            };
                        });
                    }

                    // Reached on success, error or cancellation, but not for a superseded query.
                    this.IsBusy = false;
                };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Writes the branch table, then a blank row, a branch caption and the node table, then the
        /// same for the volume table; each deeper level is written only when a row above it is
        /// selected.
        /// </summary>
        public void Save(CSVExporter exporter)
        {
            if (exporter == null || !ListView_BranchNames.HasItems)
            {
                return;
            }

            DataTable dataTable = null;

            dataTable = SimpleListViewUtil.GetSelectableDataTable(this.ListView_BranchNames);
            exporter.AddTable(dataTable);

            UIBranchItem selectedBranchItem = this.CurrentBranch;
            if (selectedBranchItem == null)
            {
                return;
            }

            exporter.AddRow();
            exporter.AddRow(String.Format("{0} {1}", WPFDashboard.Branch, selectedBranchItem.BranchName));

            dataTable = SimpleListViewUtil.GetSelectableDataTable(this.ListView_NodeNames);
            exporter.AddTable(dataTable);

            UINodeItem selectedNodeItem = this.CurrentNode;
            if (selectedNodeItem == null)
            {
                return;
            }

            exporter.AddRow();
            exporter.AddRow(String.Format("{0} {1}", WPFDashboard.Label_NodeName, selectedNodeItem.NodeName));

            dataTable = SimpleListViewUtil.GetSelectableDataTable(this.ListView_Volumes);
            exporter.AddTable(dataTable);
        }

        /// <summary>
        /// Builds the same drill-down as Save from PrintTemplateUtil fragments; returns null when
        /// there are no branches, and stops early when no branch or node is selected.
        /// </summary>
        public string Print()
        {
            if (!ListView_BranchNames.HasItems)
            {
                return null;
            }

            StringBuilder orgSb = new StringBuilder();

            DataTable excelTable = SimpleListViewUtil.GetSelectableDataTable(this.ListView_BranchNames);
            orgSb.Append(PrintTemplateUtil.GetDataTable(excelTable));

            UIBranchItem selectedItem = this.CurrentBranch;
            if (selectedItem == null)
            {
                return orgSb.ToString();
            }
            string branchTitle = String.Format("{0} {1}", WPFDashboard.Branch, selectedItem.BranchName);
            orgSb.Append(PrintTemplateUtil.GetDrillinTitle(branchTitle));

            excelTable = SimpleListViewUtil.GetSelectableDataTable(this.ListView_NodeNames);
            orgSb.Append(PrintTemplateUtil.GetDataTable(excelTable));

            UINodeItem selectedNodeItem = this.CurrentNode;
            if (selectedNodeItem == null)
            {
                return orgSb.ToString();
            }
            string nodeTitle = String.Format("{0} {1}", WPFDashboard.Label_NodeName, selectedNodeItem.NodeName);
            orgSb.Append(PrintTemplateUtil.GetDrillinTitle(nodeTitle));

            excelTable = SimpleListViewUtil.GetSelectableDataTable(this.ListView_Volumes);
            orgSb.Append(PrintTemplateUtil.GetDataTable(excelTable));
            return orgSb.ToString();
        }

        /// <summary>
        /// Sets IsSelected on every SelectableUIItem row and skips other items; callers hold
        /// _isInternalUpdate so the checkbox events this raises are ignored.
        /// </summary>
        private void SetCheckBoxStatus(ListView lv, bool? status)
        {
            if (lv == null)
            {
                return;
            }

            foreach (object obj in lv.Items)
            {
                SelectableUIItem uiItem = obj as SelectableUIItem;
                if (uiItem != null)
                {
                    uiItem.IsSelected = status;
                }
            }
        }

        /// <summary>
        /// Raised only when someone subscribed and branches are loaded, so an empty control never
        /// reports an empty unselected list.
        /// </summary>
        private void OnKeySelectionChanged()
        {
            if (_keySelectionChanged != null && ListView_BranchNames.HasItems)
            {
                _keySelectionChanged(_keyFilters.GetUnselectedKeys());
            }
        }

        /// <summary>
        /// Write-only; the portlet flag is assigned only when a portlet is attached and the value
        /// actually changes.
        /// </summary>
        private bool IsBusy
        {
            set
            {
                if (this.Portlet != null && this.Portlet.IsLongWorkInProgressing != value)
                {
                    this.Portlet.IsLongWorkInProgressing = value;
                }
            }
        }

        /// <summary>
        /// Null when no branch row is selected.
        /// </summary>
        internal UIBranchItem CurrentBranch
        {
            get { return ListView_BranchNames.SelectedItem as UIBranchItem; }
        }

        internal UINodeItem CurrentNode
        {
            get { return ListView_NodeNames.SelectedItem as UINodeItem; }
        }

        /// <summary>
        /// Header checkbox: selects or unselects every key in the filters, then pushes the same
        /// state into all three visible lists; a null IsChecked unselects everything in the
        /// filters.
        /// </summary>
        private void Column_BranchName_CheckChanged(object sender, EventArgs e)
        {
            // Ignores events raised before the control is loaded or caused by this code's own
            // updates.
            if (!this.IsLoaded || _isInternalUpdate)
            {
                return;
            }

            _isInternalUpdate = true;

            if (Column_BranchName.IsChecked ?? false)
            {
                _keyFilters.SelecteAll();
            }
            else
            {
                _keyFilters.UnselectAll();
            }

            //Set three lists
            SetCheckBoxStatus(ListView_BranchNames, Column_BranchName.IsChecked);
            SetCheckBoxStatus(ListView_NodeNames, Column_BranchName.IsChecked);
            SetCheckBoxStatus(ListView_Volumes, Column_BranchName.IsChecked);

            _isInternalUpdate = false;

            //Notify user select state changed. 
            OnKeySelectionChanged();
        }

        //This event fires only on user's click
        private void CheckBox_BranchName_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!this.IsLoaded || _isInternalUpdate)
            {
                return;
            }

            // The row item is read from the checkbox's Tag; a checkbox without a matching item is
            // ignored.
            CheckBox cb = sender as CheckBox;
            if (cb == null)
            {
                return;
            }

            UIBranchItem uiItem = cb.Tag as UIBranchItem;
            if (uiItem == null)
            {
                return;
            }

            _isInternalUpdate = true;

            // A null IsSelected is treated as unchecked.
            if (uiItem.IsSelected ?? false)
            {
                _keyFilters.SelectBranch(uiItem.BranchID);
            }
            else
            {
                _keyFilters.UnselectBranch(uiItem.BranchID);
            }

            //Update branch group state
            Column_BranchName.IsChecked = _keyFilters.IsAllSelected;

            // Only the displayed branch has visible node and volume rows to sync; another branch's
            // rows are rebuilt from _keyFilters when that branch is selected.
            if (uiItem == this.CurrentBranch)
            {
                //Sync node list state
                SetCheckBoxStatus(ListView_NodeNames, uiItem.IsSelected);
                SetCheckBoxStatus(ListView_Volumes, uiItem.IsSelected);
            }

            _isInternalUpdate = false;

            OnKeySelectionChanged();
        }

        /// <summary>
        /// Node checkbox: updates the filters for that node, syncs the volume rows if it is the
        /// shown node, then recomputes the branch row and header from the filters.
        /// </summary>
        private void CheckBox_NodeName_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!this.IsLoaded || _isInternalUpdate)
            {
                return;
            }

            CheckBox cb = sender as CheckBox;
            if (cb == null)
            {
                return;
            }

            UINodeItem uiItem = cb.Tag as UINodeItem;
            if (uiItem == null)
            {
                return;
            }

            _isInternalUpdate = true;

            if (uiItem.IsSelected ?? false)
            {
                _keyFilters.SelectNode(uiItem.BranchID, uiItem.NodeName);
            }
            else
            {
                _keyFilters.UnselectNode(uiItem.BranchID, uiItem.NodeName);
            }

            if (uiItem == this.CurrentNode)
            {
                //Sync volume list state
                SetCheckBoxStatus(ListView_Volumes, uiItem.IsSelected);
            }

            //Sync branch state
            UIBranchItem uiBranchItem = this.CurrentBranch;
            if (uiBranchItem != null)
            {
                // The branch state is read back from the filters rather than copied from the node,
                // so it reflects all of that branch's nodes.
                uiBranchItem.IsSelected = _keyFilters.IsBranchSelected(uiBranchItem.BranchID);
            }

            //Sync branch group state
            Column_BranchName.IsChecked = _keyFilters.IsAllSelected;

            _isInternalUpdate = false;

            OnKeySelectionChanged();
        }


        /// <summary>
        /// Volume checkbox: updates the filters for one mount point, then recomputes the node row,
        /// branch row and header from the filters, working upward.
        /// </summary>
        private void CheckBox_Volume_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (!this.IsLoaded || _isInternalUpdate)
            {
                return;
            }

            CheckBox cb = sender as CheckBox;
            if (cb == null)
            {
                return;
            }

            UIVolumeItem uiItem = cb.Tag as UIVolumeItem;
            if (uiItem == null)
            {
                return;
            }

            _isInternalUpdate = true;

            if (uiItem.IsSelected ?? false)
            {
                _keyFilters.SelectVolume(uiItem.BranchID, uiItem.NodeName, uiItem.MountPoint);
            }
            else
            {
                _keyFilters.UnselectVolume(uiItem.BranchID, uiItem.NodeName, uiItem.MountPoint);
            }

            //Sync node state

            UINodeItem uiNodeItem = this.CurrentNode;
            if (uiNodeItem != null)
            {
                uiNodeItem.IsSelected = _keyFilters.IsNodeSelected(uiNodeItem.BranchID, uiNodeItem.NodeName);
            }

            //Sync branch state
            UIBranchItem uiBranchItem = this.CurrentBranch;
            if (uiBranchItem != null)
            {
                uiBranchItem.IsSelected = _keyFilters.IsBranchSelected(uiBranchItem.BranchID);
            }

            //Sync branch group state
            Column_BranchName.IsChecked = _keyFilters.IsAllSelected;

            _isInternalUpdate = false;

            OnKeySelectionChanged();
        }

        #endregion
    }
}

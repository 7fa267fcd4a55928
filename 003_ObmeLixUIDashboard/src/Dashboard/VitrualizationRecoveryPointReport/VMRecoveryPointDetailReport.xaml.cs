/*
 * Shows the recovery points of one virtual machine and the volumes of whichever point is selected,
 * loading both from ServiceManager.ASDB on background workers. UpdateView stores the VM and
 * queries its points for the configured number of days. When they arrive, the points are sorted in
 * descending RecoveryPoint order into ListView_RecoveryPoints and the first one is selected. That
 * selection change starts a second query for the point's volumes, whose results fill the lv list.
 * Both paths raise the parent Portlet's IsLongWorkInProgressing flag while querying and lower it
 * on completion, and the Get methods hand the last loaded arrays and selected point to callers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using System.Windows.Controls;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.VitrualizationRecoveryPointReport
{
    public partial class VMRecoveryPointDetailReport : UserControl
    {
        /// <summary>
        /// Last recovery points loaded by UpdateView, sorted in place; null until the first query
        /// succeeds.
        /// </summary>
        private VMR_VirtualMachineRecoveryPoint[] allNodes;
        /// <summary>
        /// Volumes of the selected point, replaced by each volume query that completes
        /// successfully.
        /// </summary>
        private VMR_VMRecoveryPointVolume[] allVolumes;
        private VMR_VirtualMachineStatus selectedVM;
        private VMR_VirtualMachineRecoveryPoint selectedPoint;
        /// <summary>
        /// The most recently started volume worker; completions from any other worker are ignored.
        /// </summary>
        private BackgroundWorker volumeWorker;
        /// <summary>
        /// Look-back window passed to every recovery point query.
        /// </summary>
        private int days;
        private Portlet parent;
        private long branchId;

        /// <summary>
        /// Orders points by descending RecoveryPoint: for x=5 and y=9, 9.CompareTo(5) is positive,
        /// so y sorts ahead of x.
        /// </summary>
        private class CompareRecoveryPoints : IComparer<VMR_VirtualMachineRecoveryPoint>
        {
            #region IComparer<VMR_VirtualMachineRecoveryPoint> Members

            public int Compare(VMR_VirtualMachineRecoveryPoint x, VMR_VirtualMachineRecoveryPoint y)
            {
                return y.RecoveryPoint.CompareTo(x.RecoveryPoint);
            }

            #endregion
        }
        public VMRecoveryPointDetailReport(int days, Portlet parent,long branchId)
        {
            InitializeComponent();
            this.days = days;
            this.parent = parent;
            this.branchId = branchId;
            this.ListView_RecoveryPoints.RightButtonDownSelection = false;

        }
        public void UpdateView(VMR_VirtualMachineStatus vmStatus)
        {
            selectedVM = vmStatus;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (s, e) =>
                {
                    var param = (BkWorkerNodeParam)e.Argument;
                    // Runs on a worker thread; the array becomes e.Result for
                    // worker_RunWorkerCompleted.
                    e.Result = ServiceManager.ASDB.VMR_QueryVirtualMachineReoveryPoints(param.nodeName, days,param.branchId);
                };

            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            //get the nodes;
            BkWorkerNodeParam arg = new BkWorkerNodeParam();
            arg.nodeName = selectedVM.NodeName;
            // Points are queried with the VM's own BranchID, while volume queries use the branchId
            // given to the constructor.
            arg.branchId = vmStatus.BranchID; 
            // Cleared again at the end of worker_RunWorkerCompleted.
            parent.IsLongWorkInProgressing = true;
            this.textBlock_PointsTableStatus.Text = Resource.WPFDashboard.TableStatus_RetrievingData;
            this.textBlock_VolumeTableStatus.Text = Resource.WPFDashboard.TableStatus_RetrievingData;
            worker.RunWorkerAsync(arg);
        }
        /// <summary>
        /// On error or cancellation the list keeps its previous items and only the status texts
        /// change.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                allNodes = e.Result as VMR_VirtualMachineRecoveryPoint[];
                CompareRecoveryPoints cr = new CompareRecoveryPoints();
                // Sorts the received array in place, so allNodes and the list share the same
                // order.
                System.Array.Sort(allNodes, cr);
                this.ListView_RecoveryPoints.ItemsSource = allNodes;

                if (this.ListView_RecoveryPoints.HasItems)
                {
                    // Selecting the first point raises SelectionChanged, which starts the volume
                    // query for it.
                    this.ListView_RecoveryPoints.SelectedIndex = 0;
                }
                else
                {
                    // With no points there is nothing to select, so the volume table is marked
                    // empty here.
                    this.textBlock_VolumeTableStatus.Text = Resource.WPFDashboard.TableStatus_NoData;
                }

            }
            else
            {
                this.textBlock_VolumeTableStatus.Text = Resource.WPFDashboard.TableStatus_NoData;
            }
            this.textBlock_PointsTableStatus.Text = Resource.WPFDashboard.TableStatus_NoData;
            parent.IsLongWorkInProgressing = false;
        }
        public VMR_VirtualMachineRecoveryPoint[] GetRecoveryPoints()
        {
            return this.allNodes;
        }

        public VMR_VMRecoveryPointVolume[] GetVolumes()
        {
            return this.allVolumes;
        }
        public VMR_VirtualMachineRecoveryPoint GetSelectedPoint()
        {
            return this.selectedPoint;
        
        }
        private void ListView_RecoveryPoints_SelectionChanged(object lvSender, System.Windows.Controls.SelectionChangedEventArgs args)
        {
            // A pure deselection adds no items and must not start a query.
            if (args.AddedItems.Count == 0)
            {
                return;
            }
            this.selectedPoint = (VMR_VirtualMachineRecoveryPoint)args.AddedItems[0];
            // Clears the previous point's volumes so they are not shown while the new ones load.
            this.lv.ItemsSource = null;

            BackgroundWorker worker = new BackgroundWorker();
            // Recording the worker lets a slower earlier query be told apart from the latest one.
            this.volumeWorker = worker;
            worker.DoWork += (sender, e) =>
            {
                var param = (BkWorkerPointParam)e.Argument;
                e.Result = ServiceManager.ASDB.VMR_QueryVirtualMachineRecoveryPointVolumes(param.nodeName, param.masterJobId, param.commonJobId,param.branchId);

            };
            worker.RunWorkerCompleted += (sender, e) =>
                {
                    // A result from a worker started for an earlier selection is dropped without
                    // touching the flag or status, e.g. selecting A then B quickly shows only B's
                    // volumes.
                    if (worker != this.volumeWorker)
                    {
                        return;
                    }
                    this.parent.IsLongWorkInProgressing = false;
                    this.textBlock_VolumeTableStatus.Text = Resource.WPFDashboard.TableStatus_NoData;
                    // On error or cancellation the volume list stays empty.
                    if (!(null == e.Error && !e.Cancelled))
                    {
                        return;
                    }


                    allVolumes = e.Result as VMR_VMRecoveryPointVolume[];
                    var display = from item in allVolumes
                                  select new
                                  {
                                      // DataSize is divided by 1024 twice before
                                      // DataSizeUtil.Precision, e.g. 3145728 becomes 3.0.
                                      Size = DataSizeUtil.Precision(item.DataSize / 1024.0 / 1024.0),
                                      Time = item.ExecutionTime,
                                      Volume = item.Volume
                                  };
                    this.lv.ItemsSource = display;
                };

            BkWorkerPointParam arg = new BkWorkerPointParam();
            arg.nodeName = this.selectedVM.NodeName;
            arg.masterJobId = this.selectedPoint.MasterJobId;
            arg.commonJobId = this.selectedPoint.CommonJobId;
            arg.branchId = this.branchId;
            this.parent.IsLongWorkInProgressing = true;
            this.textBlock_VolumeTableStatus.Text = Resource.WPFDashboard.TableStatus_RetrievingData;
            worker.RunWorkerAsync(arg);
        }

        /// <summary>
        /// Argument bundles handed to RunWorkerAsync so DoWork reads its inputs without touching
        /// the control.
        /// </summary>
        private class BkWorkerNodeParam
        {
            public string nodeName = "";
            public long branchId;
        }
        private class BkWorkerPointParam
        {
            public string nodeName = "";
            public int masterJobId;
            public int commonJobId;
            public long branchId;
        }


        /// <summary>
        /// Maps message type codes 0x2, 0x100 and 0x8 to severity text; any other code throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string GetDescFromMessageTypeId(int msgId)
        {
            switch (msgId)
            {
                case 0x2:
                    return Resource.WPFDashboard.Severity_Information;

                case 0x100:
                    return Resource.WPFDashboard.Severity_Warning;

                case 0x8:
                    return Resource.WPFDashboard.Severity_Error;
            }

            throw new System.ArgumentOutOfRangeException("msgId", "Only 0x2, 0x8, 0x100 are valid.");
        }
    }
}

/*
 * Loads a two-level drill-in. On construction, a background call to ServiceManager.ASDB fetches
 * server nodes for the stored day window, device type, filter and branch parameters into
 * ListView_ServerNames. Selecting a server then queries that node's rows, by BranchID and
 * NodeName, into ListView_Devices. The busy state lives on the host Portlet, so both loads share
 * its indicator. When the server load completes it selects the first row, which raises
 * SelectionChanged and starts the device query; busy stays on until that query ends. The query
 * inputs have private setters and are set only in the constructor.
 */
using System;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.DedupeStagingReport
{
    /// <summary>
    /// Interaction logic for DedupeStagingDrillin.xaml
    /// </summary>
    public partial class DedupeStagingDrillin : UserControl
    {
        #region Properties

        #region Data

        public Portlet Portlet { get; private set; }

        public int LastDays { get; private set; }
        public NodeFilter NodeFilter { get; private set; }
        public BranchParameter[] Parameters { get; private set; }
        public DeviceTypeOnMedia DeviceType { get; private set; }

        public DedupeStatusNode SelectedItem { get; private set; }
        #endregion

        #region Progress

        /// <summary>
        /// Wraps the host Portlet's long-work flag: with no Portlet it always reads false and
        /// setting it does nothing. The status texts change only when the flag actually flips, so
        /// setting the same value again leaves them as they are.
        /// </summary>
        private bool IsBusy
        {
            get { return this.Portlet != null && this.Portlet.IsLongWorkInProgressing; }
            set
            {
                if (this.Portlet != null && this.Portlet.IsLongWorkInProgressing != value)
                {
                    this.Portlet.IsLongWorkInProgressing = value;

                    this.TextBlock_ServerNameTableStatus.Text = value ? WPFDashboard.TableStatus_RetrievingData : WPFDashboard.TableStatus_NoData;
                    this.TextBlock_DeviceTableStatus.Text = value ? WPFDashboard.TableStatus_RetrievingData : WPFDashboard.TableStatus_NoData;
                }
            }
        }

        #endregion

        #endregion

        #region Constructor

        public DedupeStagingDrillin(Portlet p, int days, NodeFilter filter, BranchParameter[] bp, DeviceTypeOnMedia type)
        {
            this.Portlet = p;

            this.LastDays = days;
            this.NodeFilter = filter;
            this.Parameters = bp;
            this.DeviceType = type;

            // InitializeComponent must run before UpdateView, because setting IsBusy writes to the
            // status text blocks and the completion handler fills ListView_ServerNames.
            InitializeComponent();

            this.UpdateView();
        }

        #endregion

        #region Private Methods

        private void UpdateView()
        {
            this.IsBusy = true;
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                // Runs off the UI thread, so it reads only the values stored by the constructor
                // and touches no control.
                e.Result = ServiceManager.ASDB.DataDistribution_GetServerListOnDevice(LastDays, DeviceType, NodeFilter, Parameters);
            };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error != null)
                {
                    ExceptionLogger.LogException(e.Error);
                }

                // Reading Result after an error rethrows the exception, so Result is read only
                // when the call succeeded.
                else if (!e.Cancelled)
                {
                    // The as cast yields null for a result of any other type, which leaves the
                    // list empty.
                    this.ListView_ServerNames.ItemsSource = e.Result as DedupeStatusNode[];

                }

                // On error or cancel the previous items stay. If the list is empty, busy is
                // cleared here. Otherwise, selecting row 0 raises SelectionChanged, and the device
                // query it starts clears busy when it completes.
                if (this.ListView_ServerNames.HasItems)
                {
                    this.ListView_ServerNames.SelectedIndex = 0;

                }
                else
                {
                    this.IsBusy = false;
                }
            };

            worker.RunWorkerAsync();
        }
        #endregion

        #region Event Handler

        private void ListView_ServerNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DedupeStatusNode node = this.ListView_ServerNames.SelectedItem as DedupeStatusNode;
            if (node == null)
            {
                return;
            }

            // Each selection starts its own worker. If selections change quickly, results can
            // arrive out of order; only the result for the server still selected is shown.
            SelectedItem = node;
            this.IsBusy = true;
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (s, ex) =>
            {
                ex.Result = ServiceManager.ASDB.DataDistribution_QueryDataDistributionOnDeviceStatus(LastDays, DeviceType, node.BranchID, NodeFilter, node.NodeName);
            };

            worker.RunWorkerCompleted += (s, ex) =>
            {
                if (ex.Error != null)
                {
                    ExceptionLogger.LogException(ex.Error);

                }
                else if (!ex.Cancelled && SelectedItem == node)
                {
                    this.ListView_Devices.ItemsSource = ex.Result as DataDistributionOnDevice[];

                }

                this.IsBusy = false;
            };

            worker.RunWorkerAsync();
        }

        private void ListView_ServerNames_ItemContextMenuOpening(string nodeName, long branchId, Point location)
        {
            NodeInfoDialog.ShowDialog(location, nodeName, branchId);
        }
        #endregion
    }
}

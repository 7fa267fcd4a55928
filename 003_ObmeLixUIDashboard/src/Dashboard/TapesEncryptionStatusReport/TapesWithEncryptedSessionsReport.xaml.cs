/*
 * Fetches tape records that hold encrypted sessions and lists them once the control has loaded,
 * without blocking the UI thread. UpdateView marks the hosting Portlet as busy, packs the date
 * range, node filter and branch parameters into a BkWorkerParam, and starts a BackgroundWorker.
 * The worker's DoWork shows a retrieving status and calls the ASDB service. RunWorkerCompleted
 * then clears the busy flag and either shows the error message or turns each record into a display
 * row, keeping the raw array in Tag.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using Common.Utilities;


namespace ObmeLix.UI.Dashboard.Dashboard.TapesEncryptionStatusReport
{
    public partial class TapesWithEncryptedSessionsReport
    {
        public Portlet Portlet { get; set; }

        public int DateRange { get; set; }

        public NodeFilter NodeFilter { get; set; }

        public BranchParameter[] BranchParameters { get; set; }

        public TapesWithEncryptedSessionsReport(BranchParameter[] branchParameters)
            : base()
        {
            this.InitializeComponent();
            this.BranchParameters = branchParameters;
        }

        private void UserControl_Loaded(object sender,RoutedEventArgs e)
        {
            UpdateView();
        }

        private void UpdateView()
        {
            // Before the Loaded event the list controls are not ready, so any earlier call does
            // nothing; UserControl_Loaded makes the first real call.
            if (!this.IsLoaded)
            {
                return;
            }

            if (Portlet != null)
            {
                Portlet.IsLongWorkInProgressing = true;
            }

            BackgroundWorker bkWorker = new BackgroundWorker();
            bkWorker.DoWork += (sender, e) =>
            {
                // DoWork runs on a pool thread, so the text block can only be changed through the
                // Dispatcher.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action(() => textBlock_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData));

                // The argument is the BkWorkerParam passed to RunWorkerAsync below.
                BkWorkerParam workerParam = e.Argument as BkWorkerParam;
                e.Result = ServiceManager.ASDB.ENCR_GetTapeStatusWithEncryptedSessions(workerParam.dateRange, workerParam.filter, workerParam.BranchParameters);
            };
            bkWorker.RunWorkerCompleted += (sender, e) =>
            {
                if (Portlet != null)
                {
                    Portlet.IsLongWorkInProgressing = false;
                }

                // When DoWork throws, the exception arrives here, and reading e.Result would throw
                // again, so the error branch must come first.
                if (e.Error != null)
                {
                    this.listView_Tapes.ItemsSource = null;
                    // Clearing Tag leaves no stale tape array from an earlier load.
                    Tag = null;
                    this.textBlock_TableStatus.Text = e.Error.Message;
                    return;
                }

                if (e.Cancelled)
                {
                    return;
                }

                // Null when the service returns nothing, which leaves the list and Tag unchanged.
                ENCR_TapeWithEncryptedSessionsStatus[] tapes = e.Result as ENCR_TapeWithEncryptedSessionsStatus[];
                if (tapes != null)
                {
                    var data = from tape in tapes
                               select new 
                               { 
                                   Branch = tape.BranchName,
                                   TapeName = tape.TapeName,
                                   RandomID = TapesEncryptionStatusUtil.RandomIdToString(tape.RandomID),
                                   SequenceNumber = tape.SequenceNumber,
                                   SerialNumber = tape.SerialNumber,
                                   Encrypted = String.Format("{0}/{1}", tape.EncryptedSessionCount, tape.EncryptedSessionCount + tape.NonEncryptedSessionCount),
                                   EncryptedAtAgent = tape.EncryptedAtAgentSideSessionCount,
                                   SoftwareHardware = String.Format("{0}/{1}",tape.SoftwareEncryptedSessionCount, tape.HardwareEncryptedSessionCount),
                                   SessionPassword = tape.ProtectedBySessionPasswordSessionCount,
                                   Onsite = NodeEncryptionStatusUtil.BooleanToYesNo(tape.IsOnsite)
                               };

                    this.listView_Tapes.ItemsSource = data;
                    Tag = tapes;



                }

                this.textBlock_TableStatus.Text = WPFDashboard.TableStatus_NoData;


            };

            // Values are copied when the call is made, so later changes to the properties do not
            // affect a worker that is already running.
            BkWorkerParam param = new BkWorkerParam();
            param.dateRange = DateRange;
            param.filter = NodeFilter;
            param.BranchParameters = this.BranchParameters;
            bkWorker.RunWorkerAsync(param);
        }

        private class BkWorkerParam
        {
            public int dateRange;
            public NodeFilter filter;
            public BranchParameter[] BranchParameters;
        }
    }

}

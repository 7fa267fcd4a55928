/*
 * Lists the tapes that hold no encrypted sessions for the set date range, node filter and
 * branches. Loading the control calls UpdateView, which marks the hosting portlet as busy and
 * fetches the status array from the ASDB service on a BackgroundWorker. When the fetch completes,
 * it fills the list and the status text on the UI thread. The raw array is kept in Tag alongside
 * the display rows built from it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using Common.Utilities;

namespace ObmeLix.UI.Dashboard.Dashboard.TapesEncryptionStatusReport
{
    /// <summary>
    /// Interaction logic for TapesWithoutEncryptedSessionsReport.xaml
    /// </summary>
    public partial class TapesWithoutEncryptedSessionsReport : UserControl
    {
        public UIControl.Portlet Portlet { get; set; }

        /// <summary>
        /// DateRange, NodeFilter and BranchParameters are read only when UpdateView starts a fetch;
        /// changing them later does not reload the list by itself.
        /// </summary>
        public int DateRange { get; set; }

        public NodeFilter NodeFilter { get; set; }

        public BranchParameter[] BranchParameters { get; set; }

        public TapesWithoutEncryptedSessionsReport(BranchParameter[] branchParameters)
        {       
            InitializeComponent();
            this.BranchParameters = branchParameters;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateView();          
        }

        private void UpdateView()
        {
            // Stops here until the control has loaded, because the handlers below write to named
            // child controls.
            if (!this.IsLoaded)
            {
                return;
            }

            if (this.Portlet != null)
            {
                this.Portlet.IsLongWorkInProgressing = true;
            }

            BackgroundWorker bkWorker = new BackgroundWorker();
            // Runs off the UI thread, so the status text is set through Dispatcher.Invoke, which
            // waits for the UI thread to apply it before the service call starts.
            bkWorker.DoWork += (object sender, DoWorkEventArgs e) =>
            {
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                {
                    textBlock_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
                }));

                BkWorkerParam param = (BkWorkerParam)e.Argument;
                e.Result = ServiceManager.ASDB.ENCR_GetTapeStatusWithoutEncryptedSessions(param.dateRange, param.filter, param.BranchParameters);
            };

            // Raised on the thread that started the worker, here the UI thread, so controls are
            // touched directly; the busy flag is reset in every outcome, including errors.
            bkWorker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
            {
                if (this.Portlet != null)
                {
                    this.Portlet.IsLongWorkInProgressing = false;
                }

                // Errors show their message; cancellation leaves the previous list and status text untouched.
                if (e.Error != null)
                {
                    textBlock_TableStatus.Text = e.Error.Message;
                    return;
                }
                else if (e.Cancelled)
                {
                    return;
                }

                ENCR_TapeWithoutEncryptedSessionsStatus[] data = e.Result as ENCR_TapeWithoutEncryptedSessionsStatus[];
                if (data != null)
                {
                    // Lazy projection into display rows, with the random ID formatted by the tapes
                    // util and IsOnsite turned into yes/no text; it runs only when the list view
                    // enumerates it.
                    var tapeRows = data.Select(tape => new
                                {
                                    BranchName = tape.BranchName,
                                    TapeName = tape.TapeName,
                                    RandomID = TapesEncryptionStatusUtil.RandomIdToString(tape.RandomID),
                                    SequenceNumber = tape.SequenceNumber,
                                    SerialNumber = tape.SerialNumber,
                                    IsOnsite = NodeEncryptionStatusUtil.BooleanToYesNo(tape.IsOnsite)
                                });
                    this.listView_Tapes.ItemsSource = tapeRows;

                    this.Tag = data;
                }

                // The overlay text is cleared when rows were loaded.
                textBlock_TableStatus.Text = (data == null || data.Length == 0) ? WPFDashboard.TableStatus_NoData : string.Empty;
            };

            // Values are copied into a private holder on the UI thread, so the worker reads this
            // copy rather than the control's properties.
            BkWorkerParam parameter = new BkWorkerParam();
            parameter.dateRange = this.DateRange;
            parameter.filter = this.NodeFilter;
            parameter.BranchParameters = this.BranchParameters;

            bkWorker.RunWorkerAsync(parameter);

        }

        private class BkWorkerParam
        {
           public int dateRange;
           public NodeFilter filter;
           public BranchParameter[] BranchParameters;
        }
    }
}

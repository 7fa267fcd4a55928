/*
 * Shows, for one node, the recovery points from the last Days days, and then the session and path
 * details of the recovery point the user selects. Both lists are fetched from ServiceManager.ASDB
 * on BackgroundWorker threads. NodeName, Days and BranchID must be set before the control loads,
 * because the Loaded handler starts the first query from them. When that query completes, the list
 * is bound and its first row is selected. The selection raises SelectionChanged, which starts the
 * second query. Both workers post status-text and portlet busy-flag updates through the
 * Dispatcher, and their completion handlers reset them.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UIControl;
using ObmeLix.CommunicationFoundation.Client;
using System.ComponentModel;
using System.Windows.Threading;
using Common.Utilities;

namespace ObmeLix.UI.Dashboard.Dashboard.RecoveryPointReport
{
    /// <summary>
    /// Interaction logic for RecoveryPointDetailControl.xaml
    /// </summary>
    public partial class RecoveryPointDetailControl : UserControl
    {
        /// <summary>
        /// The owning portlet whose IsLongWorkInProgressing flag both queries switch on while
        /// running and off when they complete.
        /// </summary>
        private Portlet portlet;
        /// <summary>
        /// Replaced with a new table on each successful recovery point query; a failed or
        /// empty-result query leaves the previous table and list contents in place.
        /// </summary>
        public DataTable JobDT { get; set; }
        public DataTable SessionDT { get; set; }

        public String NodeName { get; set; }
        public int Days { get; set; }
        public long BranchID { get; set; }

        /// <summary>
        /// Gate for the Loaded handler: true after construction and cleared after the first query,
        /// so later Loaded events do not query again unless a caller sets it back to true.
        /// </summary>
        public bool IsRefresh { get; set; }

        /// <summary>
        /// Copies NodeName, Days and BranchID at the moment UpdateView runs, so the background
        /// query uses those values even if the properties change while it is running.
        /// </summary>
        private struct RPDArgument
        {
            internal RPDArgument(String NodeName, int Days,long branchId)
            {
                this.NodeName = NodeName;
                this.Days = Days;
                this.BranchID=branchId;
            }
            internal String NodeName;
            internal int Days;
            internal long BranchID;
        }

        /// <summary>
        /// Query parameters for the session query, built from the selected recovery point row; note
        /// the constructor takes CommonJobId before MasterJobId.
        /// </summary>
        private struct RPPathArgument
        {
            internal RPPathArgument(String NodeName, int CommonJobId, int MasterJobId, long branchId)
            {
                this.NodeName = NodeName;
                this.CommonJobId = CommonJobId;
                this.MasterJobId = MasterJobId;
                this.BranchID = branchId;
            }
            internal String NodeName;
            internal int CommonJobId;
            internal int MasterJobId;
            internal long BranchID;
        }



        public RecoveryPointDetailControl(Portlet portlet)
        {
            this.portlet = portlet;
            InitializeComponent();
            // Each new selection in the recovery point list starts a session query for that row.
            this.alterNativeRowColoredListView_RecoveryPoint.SelectionChanged += new SelectionChangedEventHandler(this.alterNativeRowColoredListView_SelectionChanged);
            IsRefresh = true;
        }


        /// <summary>
        /// IsLoaded is checked along with IsRefresh so the query only starts once the control is
        /// actually in the visual tree.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded && IsRefresh)
            {
                UpdateView();
                IsRefresh = false;
            }
        }

        /// <summary>
        /// Every call starts an independent worker; earlier workers are not cancelled, so their
        /// completion handlers still run.
        /// </summary>
        private void UpdateView()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            RPDArgument arg = new RPDArgument(this.NodeName, this.Days, this.BranchID);
            worker.RunWorkerAsync(arg);
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, here the UI thread, so
        /// controls can be touched directly.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                RecoveryPointDetail[] result = e.Result as RecoveryPointDetail[];
                if (result != null)
                {
                    DataTable jobDt = new DataTable();
                    jobDt.Columns.Add("CommonJobId", typeof(int));
                    jobDt.Columns.Add("JobNo", typeof(int));
                    jobDt.Columns.Add("MasterJobId", typeof(int));
                    jobDt.Columns.Add("RecoveryPoint", typeof(DateTime));

                    foreach (RecoveryPointDetail dt in result)
                    {
                        jobDt.Rows.Add(dt.CommonJobId, dt.JobNo, dt.MasterJobId, dt.RecoveryPoint);
                    }

                    JobDT = jobDt;
                    this.alterNativeRowColoredListView_RecoveryPoint.ItemsSource = JobDT.DefaultView;
                }
            }
            // These resets run on every outcome, including success, error and cancellation.
            this.portlet.IsLongWorkInProgressing = false;
            this.textBlock_TableStatus.Text = WPFDashboard.TableStatus_NoData;

            // Selecting the first row raises SelectionChanged, which runs UpdateSessionView; with
            // no rows no selection event follows, so the session status is set here instead.
            if (this.alterNativeRowColoredListView_RecoveryPoint.HasItems)
            {
                this.alterNativeRowColoredListView_RecoveryPoint.SelectedItem = this.alterNativeRowColoredListView_RecoveryPoint.Items[0];
            }
            else
            {
                this.textBlock_SessionStatus.Text = WPFDashboard.TableStatus_NoData;
            }
        }

        /// <summary>
        /// Maps the four known session states to localized text; any other value yields an empty
        /// string.
        /// </summary>
        private Object GetStatus(SessionStatus status)
        {
            switch (status)
            {
                case SessionStatus.Cancelled:
                    return WPFDashboard.JSStatus_Cancelled;
                case SessionStatus.Failed:
                    return WPFDashboard.JSStatus_Failed;
                case SessionStatus.Incomplete:
                    return WPFDashboard.JSStatus_Incomplete;
                case SessionStatus.Finished:
                    return WPFDashboard.JSStatus_Finished;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Runs on a pool thread, so the status updates are queued to the Dispatcher rather than
        /// applied directly; because BeginInvoke does not wait, the query may start before they
        /// appear.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                this.textBlock_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
                this.portlet.IsLongWorkInProgressing = true;
                this.textBlock_SessionStatus.Text = WPFDashboard.TableStatus_RetrievingData;
            }));

            // An exception thrown here is caught by BackgroundWorker and reaches the completion
            // handler as e.Error, which skips the rebinding.
            RecoveryPointDetail[] result = ServiceManager.ASDB.QueryRecoveryPointDetails(((RPDArgument)e.Argument).NodeName, ((RPDArgument)e.Argument).Days, ((RPDArgument)e.Argument).BranchID);
            e.Result = result;
        }

        void alterNativeRowColoredListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateSessionView();
        }

        /// <summary>
        /// Returns early before load so selection changes raised before the control is displayed
        /// start no query.
        /// </summary>
        private void UpdateSessionView()
        {
            if (!this.IsLoaded)
            {
                return;
            }
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    this.textBlock_SessionStatus.Text = WPFDashboard.TableStatus_RetrievingData;
                    this.portlet.IsLongWorkInProgressing = true;
                }));

                // MasterJobId is passed before CommonJobId, an order different from the
                // RPPathArgument constructor.
                RecoveryPointPathDetail[] result = ServiceManager.ASDB.QueryRecoveryPointPathDetails(((RPPathArgument)e.Argument).NodeName, ((RPPathArgument)e.Argument).MasterJobId, ((RPPathArgument)e.Argument).CommonJobId, ((RPPathArgument)e.Argument).BranchID);
                e.Result = result;
            };

            // A fresh table per call, captured by the completion lambda, so results from one
            // selection never add rows to another's table.
            DataTable dt = new DataTable();
            dt.Columns.Add("RootPath", typeof(string));
            dt.Columns.Add("Status", typeof(string));
            dt.Columns.Add("DataSize", typeof(long));
            dt.Columns.Add("ExecuteTime", typeof(DateTime));
            dt.Columns.Add("SessionNumber", typeof(int));
            dt.Columns.Add("TapeName", typeof(string));
            dt.Columns.Add("RandomID", typeof(string));
            dt.Columns.Add("SequenceNumber", typeof(int));
            dt.Columns.Add("SerialNumber", typeof(string));
            dt.Columns.Add("IsOnsite", typeof(string));
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error == null && !e.Cancelled)
                {
                    RecoveryPointPathDetail[] result = e.Result as RecoveryPointPathDetail[];
                    if (result != null)
                    {
                        foreach (RecoveryPointPathDetail detail in result)
                        {
                            // Row values are converted for display: root path through
                            // HandleRootPath, status to localized text, RandomID through
                            // TapesEncryptionStatusUtil, and IsOnsite to localized Yes or No.
                            dt.Rows.Add(HandleRootPath(detail.RootPath), GetStatus(detail.Status), detail.DataSize, detail.ExecuteTime, detail.SessionNumber, detail.TapeName, TapesEncryptionStatusUtil.RandomIdToString(detail.RandomID),
                                detail.SequenceNumber, detail.SerialNumber, detail.IsOnsite ? WPFDashboard.Yes : WPFDashboard.No);
                        }
                        SessionDT = dt;
                        this.alterNativeRowColoredListView_Sessions.ItemsSource = dt.DefaultView;
                    }
                }
                this.portlet.IsLongWorkInProgressing = false;
                this.textBlock_SessionStatus.Text = WPFDashboard.TableStatus_NoData;

            };
            // SelectedValue is a DataRowView because the list is bound to JobDT.DefaultView; it is
            // null when nothing is selected.
            DataRowView dr = (DataRowView)this.alterNativeRowColoredListView_RecoveryPoint.SelectedValue;

            // With no selection the worker already has its handlers attached but is never started.
            if (dr == null)
            {
                this.textBlock_SessionStatus.Text = WPFDashboard.TableStatus_NoData;
                return;
            }

            // The casts hold because these columns are typed int in the table built by
            // worker_RunWorkerCompleted.
            int mId = (int)dr["MasterJobId"];
            int cId = (int)dr["CommonJobId"];
            RPPathArgument arg = new RPPathArgument(this.NodeName, cId, mId,this.BranchID);
            worker.RunWorkerAsync(arg);
        }

        /// <summary>
        /// Null gives an empty string; otherwise the path is trimmed, and a case-insensitive match
        /// on "System State" is swapped for the localized label, so "  system state " shows
        /// WPFDashboard.RootPath_SystemState.
        /// </summary>
        private string HandleRootPath(string rootPath)
        {
            if (rootPath == null)
            {
                return "";
            }
            string displayPath = rootPath.Trim();
            if (String.Compare(displayPath, "System State", true) == 0)
            {
                displayPath = WPFDashboard.RootPath_SystemState;
            }
            return displayPath;
        }
    }
}

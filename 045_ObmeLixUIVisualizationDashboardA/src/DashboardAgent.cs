/*
 * Hosts dashboard report controls inside windows owned by a client in another application domain.
 * The client first calls Initialize, which makes sure a WPF Application exists, connects
 * ServiceManager and installs a dispatcher synchronization context on the calling thread.
 * GetRelatedReports maps a visualization item type to report descriptors found through
 * ReportListFactory. CreateReportView takes one of those descriptors and builds the report by
 * reflection, using its type name. It then publishes the branch selection, applies the
 * item-specific filter, wraps the report in Portlet, Portal and ReportHolder, and hosts the result
 * in a Win32 child window of the caller's handle. The data agent and the latest view are static,
 * so every instance in the domain shares them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Threading;
using System.Reflection;
using System.Windows.Media;

using ObmeLix.UI.Visualization.DashboardAgent.Interfaces;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.UI.Visualization.DashboardAgent.CentralDashboardImpl.Data;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UIControl;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Dashboard.DashboardGrouping;
using ReportInfo = ObmeLix.UI.Visualization.DashboardAgent.Interfaces.ReportInfo;
using Reports = ObmeLix.UI.Dashboard.Dashboard;

namespace ObmeLix.UI.Visualization.DashboardAgent.CentralDashboardImpl
{
    /// <summary>
    /// Implement IDashboardAgent interface.
    /// This is a MarshalbyRefObject, so the methods can be called accross AppDomain.
    /// The client obtains a reference to the proxy to this class by calling loading the assembly
    /// and using Activator.CreateInstance. The client then accesses the methods of this class 
    /// through the proxy.
    /// Because the methods are only called by a single client, they are not multi-threading safe. 
    /// </summary>
    public class DashboardAgent : MarshalByRefObject, IDashboardAgent
    {
        /// <summary>
        /// Window style bits passed to HwndSource. Combined they give 0x50000000, so the view is
        /// created visible and as a child of the parent handle rather than as a top-level window.
        /// </summary>
        private const int WS_VISIBLE = 0x10000000;
        private const int WS_CHILD = 0x40000000;

        /// <summary>
        /// Created on first request in GetDataAgent and shared by every DashboardAgent in this
        /// AppDomain.
        /// </summary>
        private static DataAgent m_dataAgent;
        /// <summary>
        /// Overwritten by each CreateReportView call, so it refers only to the most recently
        /// created view.
        /// </summary>
        private static HwndSource m_reportView;

        #region remoting

        /// <summary>
        /// This makes this object valid for 35600 days so we can use it directly as a remoting object.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // Lease properties can be changed only while the lease is still in its Initial state,
            // so later calls return the lease unchanged.
            System.Runtime.Remoting.Lifetime.ILease lease = (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                // 35600 days is about 97 years, so the object stays alive while the client is
                // idle. RenewOnCallTime uses the same span, so each remote call pushes expiry back
                // out to that length.
                lease.InitialLeaseTime = TimeSpan.FromDays(35600);
                lease.SponsorshipTimeout = TimeSpan.FromMinutes(1);
                lease.RenewOnCallTime = TimeSpan.FromDays(35600);
            }
            return lease;
        }
        #endregion

        /// <summary>
        /// Initialise this object's connections to the service. 
        /// Needs to be called by the client before calling other methods.
        /// </summary>
        /// <param name="primaryServer">Server to connect.</param>
        ///<param name="username">Login Name.</param>
        public void Initialize(string primaryServer, string username)
        {
            // WPF allows one Application per AppDomain, so an existing one is reused and a new one
            // is created only when none exists.
            Application theApp = Application.Current;
            if (theApp == null)
            {
                theApp = new Application();
                // Explicit shutdown keeps the Application alive when windows close, because the
                // hosted views are children of the client's own windows.
                theApp.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            }

            // The service port is fixed at 6053; only the server name and user name come from the
            // caller.
            ServiceManager.Initialize(primaryServer, 6053, username, true);
            Dispatcher theDispatcher = Dispatcher.CurrentDispatcher;
            // Installs a dispatcher-based context for the calling thread, so continuations that
            // capture SynchronizationContext are posted back to this thread's dispatcher.
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(theDispatcher));
        }



        /// <summary>
        /// Returns an object that can obtain dashboard data. This object should be called 
        /// to bind data to report controls.
        /// </summary>
        public IDataAgent GetDataAgent()
        {
            // Lazy creation without locking, which relies on the single-client, single-thread use
            // stated in the class comment.
            if (m_dataAgent == null)
            {
                m_dataAgent = new DataAgent();
            }
            return m_dataAgent;
        }



        /// <summary>
        /// Builds a new array on each call. The WAN item types, and any value not listed, fall
        /// through to an empty array rather than null. Sessions and NodeName return the same five
        /// reports, and the order added here is the order the caller receives. A report type may
        /// appear under several item types, as BackupJobStatus does for ServerNode and Job.
        /// </summary>
        public ReportInfo[] GetRelatedReports(VisualizationItemType itemType)
        {
            List<ReportInfo> list = new List<ReportInfo>();
            switch (itemType)
            {
                case VisualizationItemType.ServerNode:
                    list.Add(ToInterfaceReportInfo(typeof(Reports.AgentDistributionReport.AgentDistributionReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.AgentLicensingReport.AgentLicensing)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.NodeTierReport.NodeTierReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.BackupStatusOfNodesReport.BackupStatusOfNodesReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.TopBackupFailedNodesReport.TopBackupFailedNodesReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.NodesWhoseLastBackupFailedReport.NodesWhoesLastBackupFailedReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.BackupJobStatus.BackupJobStatus)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.SnapshotReport.SnapshotReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.VolumeReport.VolumeReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.DiskReport.DiskReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.NicReport.NicReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.NodeCPUReport.NodeCPUReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.MemoryReport.MemoryReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.OSReport.OSReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.FiberCardReport.FiberCardReport)));
                    break;
                case VisualizationItemType.Job:
                    list.Add(ToInterfaceReportInfo(typeof(Reports.RTORPO.RTORPOControl)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.BackupJobStatus.BackupJobStatus)));
                    break;
                case VisualizationItemType.Sessions:
                    list.Add(ToInterfaceReportInfo(typeof(Reports.BackupStatusOfNodesReport.BackupStatusOfNodesReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.NodesDRStatusReport.NodesDRStatusReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.NodesEncryptionStatusReport.NodesEncryptionStatusReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.RecoveryPointReport.RecoveryPointControl)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.SnapshotReport.SnapshotReport)));
                    break;
                case VisualizationItemType.NodeName:
                    list.Add(ToInterfaceReportInfo(typeof(Reports.BackupStatusOfNodesReport.BackupStatusOfNodesReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.NodesDRStatusReport.NodesDRStatusReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.NodesEncryptionStatusReport.NodesEncryptionStatusReport)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.RecoveryPointReport.RecoveryPointControl)));
                    list.Add(ToInterfaceReportInfo(typeof(Reports.SnapshotReport.SnapshotReport)));
                    break;
                case VisualizationItemType.WANConnectedSite:
                case VisualizationItemType.WANSource:
                case VisualizationItemType.WANSourceGroup:
                case VisualizationItemType.WANTarget:
                case VisualizationItemType.WANSourceOnDemand:
                case VisualizationItemType.WANTargetOnDemand:
                default:
                    break;
            }
            return list.ToArray();
        }

        /// <summary>
        /// Copies title, description, footer and the report type's full name from the
        /// grouping-layer descriptor into the interface descriptor. The full name is what
        /// CreateReportObject later resolves in the Dashboard assembly. If FindReport returns null,
        /// reading its fields throws.
        /// </summary>
        private ReportInfo ToInterfaceReportInfo(Type reportType)
        {
            ObmeLix.UI.Dashboard.Dashboard.DashboardGrouping.ReportInfo reportInfo = ReportListFactory.FindReport(reportType);
            ReportInfo result = new ReportInfo();
            result.ReportTitle = reportInfo.ReportTitle;
            result.ReportDescription = reportInfo.ReportDescription;
            result.ReportFooter = reportInfo.ReportFooter;
            result.ReportTypeName = reportInfo.ReportType.FullName;
            return result;
        }



        /// <summary>
        /// Create a window that contains a report control as a child.
        /// Use Win32 API to bind the window to the parent window.
        /// </summary>
        /// <param name="hwndParent">Window handle of the parent window.</param>
        /// <returns>Window handle of the window created.</returns>
        public IntPtr CreateReportView(IntPtr hwndParent, ReportInfo reportInfo, long branchId, string branchName, VisualizationItemType itemType, object param)
        {
            // Sets the dispatcher context of the thread handling this call, so the report created
            // next captures the same dispatcher that owns the window.
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Dispatcher.CurrentDispatcher));

            object report = CreateReportObject(reportInfo, branchId, branchName, itemType, param);
            // CreateReportObject returns null when loading, type lookup or construction failed; a
            // zero handle tells the caller no view was created.
            if (report == null)
            {
                return IntPtr.Zero;
            }

            Portlet thePortlet = new Portlet();
            thePortlet.Title = reportInfo.ReportTitle;
            thePortlet.Description = reportInfo.ReportDescription;
            thePortlet.Footer = reportInfo.ReportFooter;
            thePortlet.Content = report;
            // The report shows its title, description and footer through the Portlet, with the
            // portlet's control buttons hidden.
            thePortlet.ControlButtonsVisibility = Visibility.Collapsed;


            Portal thePortal = new Portal();
            // A single row and column, so the portlet fills the whole portal.
            thePortal.ColumnDefinitions.Add(new ColumnDefinition());
            thePortal.RowDefinitions.Add(new RowDefinition());
            thePortal.Children.Add(thePortlet);

            ReportHolder holder = new ReportHolder();
            holder.border_ReportBorder.Child = thePortal;

            // Arguments are class style 0, the child and visible style, extended style 0, position
            // 0,0, window name, and the parent handle. No size is given here.
            HwndSource h = new HwndSource(0, WS_VISIBLE | WS_CHILD, 0, 0, 0, "ReportView", hwndParent);
            h.RootVisual = holder;
            h.CompositionTarget.BackgroundColor = Colors.White;
            // Manual sizing leaves the window's size to the Win32 host instead of the WPF content.
            h.SizeToContent = SizeToContent.Manual;

            m_reportView = h;
            // The handle is returned to the client so it can position and size the child inside
            // its own window.
            return h.Handle;
        }

        /// <summary>
        /// Loads the assembly named Dashboard, resolves the type by full name and invokes its
        /// parameterless constructor. View updates are switched off while the branch and filter are
        /// applied, then switched back on. Every exception is swallowed. If a step after
        /// construction fails, for example the object is not an IPortlet, the partly configured
        /// object is still returned.
        /// </summary>
        public object CreateReportObject(ReportInfo reportInfo, long branchId, string branchName, VisualizationItemType itemType, object param)
        {
            object o = null;
            try
            {
                Assembly assembly = Assembly.Load("Dashboard");
                // Assembly.GetType returns null for an unknown name; the GetConstructor call then
                // throws, the catch handles it and the method returns null.
                Type reportType = assembly.GetType(reportInfo.ReportTypeName);



                ConstructorInfo reportConstructor = reportType.GetConstructor(Type.EmptyTypes);
                o = reportConstructor.Invoke(null);

                IPortlet report = o as IPortlet;
                // Keeps the report from updating its view while branch and filter values are
                // applied; it is re-enabled at the end of the try block.
                report.IsUpdateViewDisabled = true;
                //Set Branch ID
                UIBranchParameter par = new UIBranchParameter();
                par.ParameterType = BranchParameterType.NodeID;
                par.Parameter = branchId;
                par.Name = branchName;
                BranchNavigationEventDispatcher.FireBranchParameterSelectionEvent(par);

                // For Job items the parameter is read as a primary server name. Only RTORPOControl
                // and BackupJobStatus receive it, and the exact type comparison means subclasses
                // do not match.
                if (itemType == VisualizationItemType.Job)
                {
                    string primaryServerName = param as string;
                    if (primaryServerName != null)
                    {
                        if (o.GetType() == typeof(Reports.RTORPO.RTORPOControl))
                        {
                            Reports.RTORPO.RTORPOControl report2 = o as Reports.RTORPO.RTORPOControl;
                            report2.ServerName = primaryServerName;
                        }
                        else if (o.GetType() == typeof(Reports.BackupJobStatus.BackupJobStatus))
                        {
                            Reports.BackupJobStatus.BackupJobStatus report2 = o as Reports.BackupJobStatus.BackupJobStatus;
                            report2.ServerName = primaryServerName;
                        }
                    }
                }
                else if (itemType == VisualizationItemType.Sessions || itemType == VisualizationItemType.NodeName)
                {
                    // For Sessions and NodeName the parameter is read as a node name pattern and
                    // applied to whichever of the five matching report types was built. A
                    // non-string parameter leaves the report unfiltered.
                    string namePattern = param as string;
                    if (namePattern != null)
                    {
                        if (o.GetType() == typeof(Reports.BackupStatusOfNodesReport.BackupStatusOfNodesReport))
                        {
                            Reports.BackupStatusOfNodesReport.BackupStatusOfNodesReport report2 = o as Reports.BackupStatusOfNodesReport.BackupStatusOfNodesReport;
                            report2.NodeNamePattern = namePattern;
                        }

                        if (o.GetType() == typeof(Reports.NodesDRStatusReport.NodesDRStatusReport))
                        {
                            Reports.NodesDRStatusReport.NodesDRStatusReport report2 = o as Reports.NodesDRStatusReport.NodesDRStatusReport;
                            report2.NodeNamePattern = namePattern;
                        }

                        if (o.GetType() == typeof(Reports.NodesEncryptionStatusReport.NodesEncryptionStatusReport))
                        {
                            Reports.NodesEncryptionStatusReport.NodesEncryptionStatusReport report2 = o as Reports.NodesEncryptionStatusReport.NodesEncryptionStatusReport;
                            report2.NodeNamePattern = namePattern;
                        }

                        if (o.GetType() == typeof(Reports.RecoveryPointReport.RecoveryPointControl))
                        {
                            Reports.RecoveryPointReport.RecoveryPointControl report2 = o as Reports.RecoveryPointReport.RecoveryPointControl;
                            report2.NodeNamePattern = namePattern;
                        }

                        if (o.GetType() == typeof(Reports.SnapshotReport.SnapshotReport))
                        {
                            Reports.SnapshotReport.SnapshotReport report2 = o as Reports.SnapshotReport.SnapshotReport;
                            report2.NodeNamePattern = namePattern;
                        }
                    }
                }
                // Re-enables view updates, now that branch and filter are in place.
                report.IsUpdateViewDisabled = false;
            }
            catch
            {
            }
            return o;
        }



        /// <summary>
        /// Passes through to the owner window handle held statically by ServiceManager.
        /// </summary>
        public IntPtr GetWin32OwnerWindow()
        {
            return ServiceManager.Win32OwnerWindow;
        }

        /// <summary>
        /// Stores the client's window handle in ServiceManager, where it is shared by everything in
        /// this domain that reads Win32OwnerWindow.
        /// </summary>
        public void SetWin32OwnerWindow(IntPtr windowHandle)
        {
            ServiceManager.Win32OwnerWindow = windowHandle;
        }
    }
}

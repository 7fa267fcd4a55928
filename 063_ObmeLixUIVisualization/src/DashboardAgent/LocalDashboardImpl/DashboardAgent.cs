/*
 * Builds dashboard report views for a host that uses this object by reference and shows WPF
 * content inside native windows. GetRelatedReports picks a fixed set of report types for a
 * visualization item type. It turns each one into a ReportInfo whose ReportTypeName is the CLR
 * full name. CreateReportView passes that ReportInfo to CreateReportObject, which creates the type
 * by reflection and applies the node name or name pattern from param. CreateReportView then wraps
 * the control in a Portlet, Portal and ReportHolder and returns the handle of a child HwndSource
 * under the caller's window. The data agent and the latest report view live in static fields
 * shared by every instance.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Runtime.Remoting.Lifetime;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Dashboard.DashboardGrouping;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Dashboard.NodesWhoseLastBackupFailedReport;
using ObmeLix.UI.Dashboard.Dashboard.RecoveryPointReport;
using ObmeLix.UI.Dashboard.Dashboard.RTORPO;
using ObmeLix.UI.Dashboard.Dashboard.AgentLicensingReport;
using ObmeLix.UI.Dashboard.Dashboard.AgentDistributionReport;
using ObmeLix.UI.Dashboard.Dashboard.NodeTierReport;
using ObmeLix.UI.Dashboard.Dashboard.BackupStatusOfNodesReport;
using ObmeLix.UI.Dashboard.Dashboard.TopBackupFailedNodesReport;
using ObmeLix.UI.Dashboard.Dashboard.BackupJobStatus;
using ObmeLix.UI.Dashboard.Dashboard.SnapshotReport;
using ObmeLix.UI.Dashboard.Dashboard.DiskReport;
using ObmeLix.UI.Dashboard.Dashboard.NicReport;
using ObmeLix.UI.Dashboard.Dashboard.NodeCPUReport;
using ObmeLix.UI.Dashboard.Dashboard.MemoryReport;
using ObmeLix.UI.Dashboard.Dashboard.OSReport;
using ObmeLix.UI.Dashboard.Dashboard.FiberCardReport;
using ObmeLix.UI.Dashboard.Dashboard.NodesDRStatusReport;
using ObmeLix.UI.Dashboard.Dashboard.NodesEncryptionStatusReport;
using ObmeLix.UI.Dashboard.Dashboard.VolumeReport;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.UI.Visualization.DashboardAgent.LocalDashboardImpl.Data;
using ObmeLix.UIControl;
using ReportInfo = ObmeLix.UI.Visualization.DashboardAgent.Interfaces.ReportInfo;

namespace ObmeLix.UI.Visualization.DashboardAgent.LocalDashboardImpl
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a caller in another application domain or process use
    /// this object through a proxy, so the lease set up in InitializeLifetimeService decides how
    /// long that proxy stays usable.
    /// </summary>
    public class DashboardAgent : MarshalByRefObject, IDashboardAgent
    {
        #region Variables

        private const int WS_VISIBLE = 0x10000000;
        private const int WS_CHILD = 0x40000000;

        /// <summary>
        /// Created on the first GetDataAgent call and then handed to every later caller, across all
        /// DashboardAgent instances.
        /// </summary>
        private static DataAgent m_dataAgent;
        /// <summary>
        /// Holds only the HwndSource from the latest CreateReportView call; each call replaces the
        /// previous reference.
        /// </summary>
        private static HwndSource m_reportView;

        #endregion

        #region IDashboardAgent Members

        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            // Lease settings can only be changed while the lease is still in its Initial state, so
            // they are applied only on first activation. An initial time and a per-call renewal of
            // 35600 days keep the object alive for the whole session, and a sponsor gets one
            // minute to answer a renewal request.
            if (lease.CurrentState == LeaseState.Initial)
            {
                lease.InitialLeaseTime = TimeSpan.FromDays(35600);
                lease.SponsorshipTimeout = TimeSpan.FromMinutes(1);
                lease.RenewOnCallTime = TimeSpan.FromDays(35600);
            }
            return lease;
        }

        /// <summary>
        /// The body is empty, so primaryServer and username have no effect here; GetDataAgent
        /// creates its DataAgent without them.
        /// </summary>
        public void Initialize(string primaryServer, string username)
        {
        }

        /// <summary>
        /// The first call constructs the shared DataAgent; later calls return that same instance.
        /// </summary>
        public IDataAgent GetDataAgent()
        {
            if (m_dataAgent == null)
            {
                m_dataAgent = new DataAgent();
            }
            return m_dataAgent;
        }

        /// <summary>
        /// Returns the report descriptors for one kind of tree item, in the order they are added
        /// below. RecoverySet, HistoryJob, Empty and any other value give an empty array, not null.
        /// Each entry goes through ToInterfaceReportInfo, so its ReportTypeName can later be
        /// resolved by CreateReportObject.
        /// </summary>
        public ReportInfo[] GetRelatedReports(VisualizationItemType itemType)
        {
            var reportList = new List<ReportInfo>();
            switch (itemType)
            {
                case VisualizationItemType.RootNode:
                    reportList.Add(ToInterfaceReportInfo(typeof(AgentDistributionReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(AgentLicensing)));
                    reportList.Add(ToInterfaceReportInfo(typeof(NodeTierReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(BackupStatusOfNodesReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(TopBackupFailedNodesReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(NodesWhoesLastBackupFailedReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(BackupJobStatus)));
                    reportList.Add(ToInterfaceReportInfo(typeof(SnapshotReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(VolumeReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(DiskReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(NicReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(NodeCPUReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(MemoryReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(OSReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(FiberCardReport)));
                    break;
                // These are the two report types to which CreateReportObject passes the node name
                // from param as ServerName.
                case VisualizationItemType.SingleNode:
                    reportList.Add(ToInterfaceReportInfo(typeof(RTORPOControl)));
                    reportList.Add(ToInterfaceReportInfo(typeof(BackupJobStatus)));
                    break;
                // Subnet and branch groups share the same five reports, and each of them receives
                // param as NodeNamePattern in CreateReportObject.
                case VisualizationItemType.SubnetGroup:
                    reportList.Add(ToInterfaceReportInfo(typeof(BackupStatusOfNodesReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(NodesDRStatusReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(NodesEncryptionStatusReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(RecoveryPointControl)));
                    reportList.Add(ToInterfaceReportInfo(typeof(SnapshotReport)));
                    break;
                case VisualizationItemType.BranchGroup:
                    reportList.Add(ToInterfaceReportInfo(typeof(BackupStatusOfNodesReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(NodesDRStatusReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(NodesEncryptionStatusReport)));
                    reportList.Add(ToInterfaceReportInfo(typeof(RecoveryPointControl)));
                    reportList.Add(ToInterfaceReportInfo(typeof(SnapshotReport)));
                    break;
                case VisualizationItemType.RecoverySet:
                    break;
                case VisualizationItemType.HistoryJob:
                    break;
                case VisualizationItemType.Empty:
                    break;
                default:
                    break;
            }
            return reportList.ToArray();
        }

        /// <summary>
        /// Looks up the UI-side report metadata for a report type and copies its title, description
        /// and footer into the interface's ReportInfo. The type travels only as its full name
        /// string, which CreateReportObject resolves later.
        /// </summary>
        private ReportInfo ToInterfaceReportInfo(Type reportType)
        {
            var uiReportInfo = ReportListFactory.FindReport(reportType);
            return new ReportInfo()
            {
                ReportTitle = uiReportInfo.ReportTitle,
                ReportDescription = uiReportInfo.ReportDescription,
                ReportFooter = uiReportInfo.ReportFooter,
                ReportTypeName = uiReportInfo.ReportType.FullName
            };
        }

        /// <summary>
        /// Returns IntPtr.Zero when the report cannot be built. Otherwise it returns the Win32
        /// handle of a new child window of hwndParent that shows the report. branchName is not
        /// read; branchId is only forwarded to CreateReportObject.
        /// </summary>
        public IntPtr CreateReportView(IntPtr hwndParent, ReportInfo reportInfo, long branchId, string branchName, VisualizationItemType itemType, object param)
        {
            var reportControl = CreateReportObject(reportInfo, branchId, itemType, param);
            if (reportControl == null)
            {
                return IntPtr.Zero;
            }

            Portlet view = new Portlet();
            view.Title = reportInfo.ReportTitle;
            view.Description = reportInfo.ReportDescription;
            view.Footer = reportInfo.ReportFooter;
            view.Content = reportControl;
            // The portlet's own control buttons are hidden, leaving the title, description, footer
            // and report content.
            view.ControlButtonsVisibility = Visibility.Collapsed;

            // A one-row, one-column Portal holds the single Portlet and stretches it to fill the
            // ReportHolder border.
            Portal portal = new Portal();
            portal.ColumnDefinitions.Add(new ColumnDefinition());
            portal.RowDefinitions.Add(new RowDefinition());

            portal.Children.Add(view);
            portal.HorizontalAlignment = HorizontalAlignment.Stretch;
            portal.VerticalAlignment = VerticalAlignment.Stretch;

            var border = new ReportHolder();
            border.border_ReportBorder.Child = portal;

            // The arguments are class style, window style WS_CHILD, extended style, x, y, window
            // name and parent, so the window is created as a child of hwndParent at the parent's
            // origin.
            HwndSource hwndSource = new HwndSource(0, WS_CHILD, 0, 0, 0, "ReportView", hwndParent);
            hwndSource.RootVisual = border;
            hwndSource.CompositionTarget.BackgroundColor = System.Windows.Media.Colors.White;
            // With Manual sizing the window does not resize itself to the report's desired size.
            hwndSource.SizeToContent = System.Windows.SizeToContent.Manual;
            m_reportView = hwndSource;

            return hwndSource.Handle;
        }


        /// <summary>
        /// Loads the type named by reportInfo.ReportTypeName from the assembly named Dashboard and
        /// calls its public parameterless constructor. For SingleNode, a string param becomes
        /// ServerName on RTORPOControl or BackupJobStatus. For SubnetGroup and BranchGroup it
        /// becomes NodeNamePattern on the five group reports. A non-string param or any other item
        /// type leaves the new object as constructed, and branchId is not used.
        /// </summary>
        public object CreateReportObject(ReportInfo reportInfo, long branchId, VisualizationItemType itemType, object param)
        {
            object reportControl = null;
            try
            {
                Assembly assembly = Assembly.Load("Dashboard");
                Type type = assembly.GetType(reportInfo.ReportTypeName);
                // If the type is not found or has no parameterless constructor, the next
                // dereference throws, and the catch below ends the method with a null result.
                ConstructorInfo constructorInfo = type.GetConstructor(Type.EmptyTypes);
                reportControl = constructorInfo.Invoke(null);
                if (itemType == VisualizationItemType.SingleNode)
                {
                    var nodeName = param as string;
                    if (nodeName != null)
                    {
                        // Types are compared for exact equality, so a subclass of these reports
                        // does not receive the node name.
                        if (reportControl.GetType() == typeof(RTORPOControl))
                        {
                            var rtorpo = reportControl as RTORPOControl;
                            rtorpo.ServerName = nodeName;
                        }
                        else if (reportControl.GetType() == typeof(BackupJobStatus))
                        {
                            var backupJobStatus = reportControl as BackupJobStatus;
                            backupJobStatus.ServerName = nodeName;
                        }
                    }
                }
                else if (itemType == VisualizationItemType.SubnetGroup
                    || itemType == VisualizationItemType.BranchGroup)
                {
                    var nameType = param as string;
                    if (nameType != null)
                    {
                        if (reportControl.GetType() == typeof(BackupStatusOfNodesReport))
                        {
                            var connectedNodesStatus = reportControl as BackupStatusOfNodesReport;
                            connectedNodesStatus.NodeNamePattern = nameType;
                        }
                        if (reportControl.GetType() == typeof(NodesDRStatusReport))
                        {
                            var connectedNodesStatus = reportControl as NodesDRStatusReport;
                            connectedNodesStatus.NodeNamePattern = nameType;
                        }
                        if (reportControl.GetType() == typeof(NodesEncryptionStatusReport))
                        {
                            var connectedNodesStatus = reportControl as NodesEncryptionStatusReport;
                            connectedNodesStatus.NodeNamePattern = nameType;
                        }
                        if (reportControl.GetType() == typeof(RecoveryPointControl))
                        {
                            var connectedNodesStatus = reportControl as RecoveryPointControl;
                            connectedNodesStatus.NodeNamePattern = nameType;
                        }
                        if (reportControl.GetType() == typeof(SnapshotReport))
                        {
                            var connectedNodesStatus = reportControl as SnapshotReport;
                            connectedNodesStatus.NodeNamePattern = nameType;
                        }
                    }
                }
            }
            catch
            {
            }

            // Null if loading or construction failed; if an exception came after construction, the
            // object built so far is still returned.
            return reportControl;
        }

        /// <summary>
        /// The owner window handle is stored in ServiceManager, so this getter and
        /// SetWin32OwnerWindow share it with any other code that reads
        /// ServiceManager.Win32OwnerWindow.
        /// </summary>
        public IntPtr GetWin32OwnerWindow()
        {
            return ServiceManager.Win32OwnerWindow;
        }

        public void SetWin32OwnerWindow(IntPtr windowHandle)
        {
            ServiceManager.Win32OwnerWindow = windowHandle;
        }

        #endregion
    }
}

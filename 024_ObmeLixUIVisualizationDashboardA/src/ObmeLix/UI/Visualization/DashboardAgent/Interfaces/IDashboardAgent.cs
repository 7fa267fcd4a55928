using System;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.DashboardAgent.Interfaces
{
    /// <summary>
    /// Describes a report the host can open; passed back into CreateReportView to choose the view.
    /// </summary>
    [Serializable]
    public class ReportInfo
    {
        public string ReportTitle
        {
            get;
            set;
        }

        public string ReportDescription
        {
            get;
            set;
        }

        public string ReportFooter
        {
            get;
            set;
        }

        public string ReportTypeName
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Explicit numbers keep values stable across serialization; Unknown is 0, the default of an
    /// unset field.
    /// </summary>
    public enum VisualizationItemType
    {
        Unknown = 0,
        Domain = 1,
        BackupServer = 2,
        SubnetGroup = 3,
        AgentGroup = 4,
        Node = 5,
        VCBProxy = 6,
        VirtualCenter = 7,
        ESXServer = 8,
        HyperVServer = 9,
        VirtualMachine = 10,
        Device = 11,
        SAN = 12,

        // Other names the callers use: an alias has the value of the member it names. The agents'
        // report lists follow the details window: the domain gets the overview reports, a backup
        // server (param: its name) the job reports, a node (param: its name) the node reports.
        VcbProxy = VCBProxy,
        PhysicalNode = Node,
        SingleNode = BackupServer,
        NodeName = Node,
        ServerNode = Domain,
        RootNode = Domain,
        Empty = 14,
        BranchGroup = Node,
        HistoryJob = 16,
        Job = BackupServer,
        RecoverySet = 18,
        Sessions = 19,
        WANConnectedSite = 20,
        WANSource = 21,
        WANSourceGroup = 22,
        WANSourceOnDemand = 23,
        WANTarget = 24,
        WANTargetOnDemand = 25,
    }

    public interface IDashboardAgent
    {
        /// <summary>
        /// Call before the other members so the agent knows the primary server and user.
        /// </summary>
        void Initialize(string primaryServer, string username);

        IDataAgent GetDataAgent();

        ReportInfo[] GetRelatedReports(VisualizationItemType itemType);

        /// <summary>
        /// Returns a native window handle created under hwndParent, so a non-.NET host can embed
        /// the report view.
        /// </summary>
        IntPtr CreateReportView(IntPtr hwndParent, ReportInfo reportInfo, long branchId, string branchName, VisualizationItemType itemType, object param);

        IntPtr GetWin32OwnerWindow();

        /// <summary>
        /// Sets the Win32 owner window for windows the agent opens.
        /// </summary>
        void SetWin32OwnerWindow(IntPtr windowHandle);
    }
}

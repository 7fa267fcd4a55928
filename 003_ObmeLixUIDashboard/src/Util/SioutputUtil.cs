/*
 * Defines data holders for the software-installed-on-client-nodes report: a property bag carrying
 * view options, filters and drill-in data, and AppStatus, a per-application row with a label, a
 * brush and several counts. AppStatus also holds shared static label and tooltip texts for each
 * supported application, read from the dashboard resources.
 */
using System.Collections.Generic;

using ObmeLix.CommunicationFoundation.TransferObject;
using System.Windows.Media;
using ObmeLix.UI.Dashboard.Resource;
using System.Data;
using System.Windows.Threading;
using System.Windows;

using System.Windows.Controls;
using ObmeLix.UI.Dashboard.BranchNavigation;

namespace ObmeLix.UI.Dashboard.Util
{
    #region Startup

    /// <summary>
    /// Plain settable properties with no logic; each value stays at its type default until
    /// assigned, so the arrays, DataTable, dictionary and NodeFilter start as null.
    /// </summary>
    public class SoftwareInstalledOnClientNodeReportData
    {
        public bool PieView { get; set; }
        public string PageDescription { get; set; }
        public string DrillInTitle { get; set; }
        public string[] DrillInNodeNames { get; set; }
        public bool IsVMShowing { get; set; }
        public string AppFilter { get; set; }
        public bool ShowAppHistory { get; set; }
        public string AppStatusFilter { get; set; }
        public string[] DrillInDataOrder { get; set; }
        public DataTable DrillInData { get; set; }
        public Dictionary<string, DataTable> DrillInGroupData { get; set; }
        public string BranchName { get; set; }
        public int NotBackupDays { get; set; }
        public NodeFilter NodeFilter { get; set; }
    }

    public class AppStatus
    {
        private string name;
        private Brush brush;
        private string installCount;
        private string protectCount;
        private string notBackupCount;
        private string noAgentCount;
        /// <summary>
        /// Allows filling through object initializers or property setters; every field stays null
        /// until set.
        /// </summary>
        public AppStatus() { }

        /// <summary>
        /// Sets the name and the four counts only; Fill and ToolTip remain null and must be
        /// assigned separately.
        /// </summary>
        public AppStatus(string name, string installCount, string pCount, string notBackupCount, string noAgentCount)
        {
            this.name = name;
            this.installCount = installCount;
            this.protectCount = pCount;
            this.notBackupCount = notBackupCount;
            this.noAgentCount = noAgentCount;
        }

        public string ToolTip { get; set; }

        public string Label
        {
            get { return name; }
            set { name = value; }
        }

        public Brush Fill
        {
            get { return brush; }
            set { brush = value; }
        }

        /// <summary>
        /// Counts are stored as strings and returned unparsed, so their formatting is whatever the
        /// caller supplied.
        /// </summary>
        public string InstallCount
        {
            get { return installCount; }
            set { installCount = value; }
        }

        public string ProtectCount
        {
            get { return protectCount; }
            set { protectCount = value; }
        }

        public string NotBackupCount
        {
            get { return notBackupCount; }
            set { notBackupCount = value; }
        }

        public string NoAgentCount
        {
            get { return noAgentCount; }
            set { noAgentCount = value; }
        }

        
        /// <summary>
        /// Static readonly fields are evaluated once when the type is first initialized, so they
        /// keep the resource text returned at that moment rather than following a later culture
        /// change.
        /// </summary>
        public static readonly string SQLServerToolTip = Resource.WPFDashboard.AppFilter_SQLServer;
        public static readonly string ExchangeToolTip = Resource.WPFDashboard.AppFilter_Exchange;
        public static readonly string SharePointToolTip = Resource.WPFDashboard.AppFilter_SharePoint;
        public static readonly string OracleToolTip = Resource.WPFDashboard.AppFilter_Oracle;
        public static readonly string IBMInformixToolTip = Resource.WPFDashboard.AppFilter_Informix;
        public static readonly string SybaseToolTip = Resource.WPFDashboard.AppFilter_Sybase;
        public static readonly string IBMLotusToolTip = Resource.WPFDashboard.AppFilter_Lotus;
        /// <summary>
        /// EvteTo uses the ESX server header string rather than an AppFilter entry.
        /// </summary>
        public static readonly string EvteToToolTip = Resource.WPFDashboard.Header_ESXServer;
        public static readonly string HyperVToolTip = Resource.WPFDashboard.AppFilter_HyperV;
        public static readonly string SapToolTip = Resource.WPFDashboard.AppFilter_Sap;

        /// <summary>
        /// Each label reads the same resource entry as its tooltip counterpart, so label and
        /// tooltip texts match for every application.
        /// </summary>
        public static readonly string SQLServerLabel = Resource.WPFDashboard.AppFilter_SQLServer;
        public static readonly string ExchangeLabel = Resource.WPFDashboard.AppFilter_Exchange;
        public static readonly string SharePointLabel = Resource.WPFDashboard.AppFilter_SharePoint;
        public static readonly string OracleLabel = Resource.WPFDashboard.AppFilter_Oracle;
        public static readonly string IBMInformixLabel = Resource.WPFDashboard.AppFilter_Informix;
        public static readonly string SybaseLabel = Resource.WPFDashboard.AppFilter_Sybase;
        public static readonly string IBMLotusLabel = Resource.WPFDashboard.AppFilter_Lotus;
        /// <summary>
        /// Comes from the same header resource as EvteToToolTip.
        /// </summary>
        public static readonly string EvteToLabel = Resource.WPFDashboard.Header_ESXServer;
        public static readonly string HyperVLabel = Resource.WPFDashboard.AppFilter_HyperV;
        public static readonly string SapLabel = Resource.WPFDashboard.AppFilter_Sap;
    }
    #endregion
}

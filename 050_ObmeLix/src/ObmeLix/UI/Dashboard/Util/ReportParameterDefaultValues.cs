/*
 * Holds a default for each report parameter, every one stored as a string, whether it is a number
 * such as "7" or a value taken from ReportParameterValues. Most fields share their name with a
 * field in ReportParameters, but MoreOrLess and RelationValue have no field of the same name
 * there.
 */
namespace ObmeLix.UI.Dashboard.Util
{
    public static class ReportParameterDefaultValues
    {
        /// <summary>
        /// Numeric defaults are stored as text, the same type as the named-value defaults below.
        /// </summary>
        public static readonly string LastDays = "7";
        public static readonly string TopCount = "5";
        /// <summary>
        /// Referencing ReportParameterValues keeps these defaults equal to the values that class
        /// defines, without copying the strings here.
        /// </summary>
        public static readonly string FastestOrSlowest = ReportParameterValues.Slowest;

        public static readonly string ChartType = ReportParameterValues.Pie;
        public static readonly string ListDrillInData = ReportParameterValues.No;

        public static readonly string BackupServer = ReportParameterValues.AllServers;
        public static readonly string BackupMethod = ReportParameterValues.All;
        public static readonly string RecoveryPointNumber = "5";
        public static readonly string MoreOrLess = ReportParameterValues.More;

        public static readonly string TapeCost = "100";
        public static readonly string TapeCapacity = "40";

        public static readonly string DedupeSavingRate = "10";

        public static readonly string AgentName = ReportParameterValues.AllAgent;

        public static readonly string ReportType = ReportParameterValues.PieChart;
        public static readonly string ChartData = ReportParameterValues.PhysicalCPUs;

        /// <summary>
        /// The group field and every name-pattern field default to an empty string.
        /// </summary>
        public static readonly string NodeGroup = string.Empty;
        public static readonly string NodeNamePattern = string.Empty;

        public static readonly string NodeTier = "-1";
        public static readonly string OSNamePattern = string.Empty;
        public static readonly string SPNamePattern = string.Empty;
        public static readonly string JobNamePattern = string.Empty;

        public static readonly string VMType = "-1";

        public static readonly string RelationValue = "-2";

        public static readonly string BranchID = ReportParameterValues.AllBranchSites;
        public static readonly string BranchType = ReportParameterValues.BranchGroup;

        public static readonly string TopFilter = "0";

        public static readonly string Forecast = "7";

        public static readonly string NotBackupDays = "7";

        public static readonly string ViewMode = ReportParameterValues.Day;
        public static readonly string ViewDateRange = "0";
        public static readonly string BackupType = ReportParameterValues.All;
    }
}

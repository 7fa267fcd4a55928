/*
 * Lists report parameter names as static string fields, with each value spelled exactly like its
 * field's name. ReportParameterDefaultValues supplies defaults under mostly matching field names.
 */
namespace ObmeLix.UI.Dashboard.Util
{
    public static class ReportParameters
    {
        // Do Not Internationalize

        public static readonly string LastDays = "LastDays";
        public static readonly string TopCount = "TopCount";
        public static readonly string FastestOrSlowest = "FastestOrSlowest";

        public static readonly string ChartType = "ChartType";
        public static readonly string ListDrillInData = "ListDrillInData";

        public static readonly string BackupServer = "BackupServer";
        public static readonly string BackupMethod = "BackupMethod";
        public static readonly string RecoveryPointNumber = "RecoveryPointNumber";
        /// <summary>
        /// Relation has no field of the same name in ReportParameterDefaultValues, where its
        /// default is called RelationValue.
        /// </summary>
        public static readonly string Relation = "Relation";

        public static readonly string TapeCost = "TapeCost";
        public static readonly string TapeCapacity = "TapeCapacity";

        public static readonly string DedupeSavingRate = "DedupeSavingRate";

        public static readonly string AgentName = "AgentName";

        public static readonly string ReportType = "ReportType";
        public static readonly string ChartData = "ChartData";

        public static readonly string NodeGroup = "NodeGroup";
        public static readonly string NodeNamePattern = "NodeNamePattern";
        
        public static readonly string NodeTier = "NodeTier";
        public static readonly string OSNamePattern = "OSNamePattern";
        public static readonly string SPNamePattern = "SPNamePattern";
        public static readonly string JobNamePattern = "JobNamePattern";

        public static readonly string VMType = "VMType";

        /// <summary>
        /// BranchType and BranchID appear here in the reverse order to
        /// ReportParameterDefaultValues; each field is read by name, so the order has no effect.
        /// </summary>
        public static readonly string BranchType = "BranchType";
        public static readonly string BranchID = "BranchID";

        public static readonly string Forecast = "Forecast";

        public static readonly string NotBackupDays = "NotBackupDays";

        public static readonly string TopFilter = "TopFilter";

        public static readonly string ViewMode = "ViewMode";

        /// <summary>
        /// Each value is plain text, so renaming a field leaves the parameter name unchanged, while
        /// editing the value changes it.
        /// </summary>
        public static readonly string ViewDateRange ="ViewDateRange";

        public static readonly string BackupType = "BackupType";
    };

}

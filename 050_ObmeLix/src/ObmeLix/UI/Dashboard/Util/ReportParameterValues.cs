/*
 * Holds the fixed text values passed as report parameters, such as chart kinds, sort directions,
 * backup kinds and branch groupings. They are static readonly fields rather than const, so their
 * values are read at run time and cannot be used as switch case labels or attribute arguments.
 */
namespace ObmeLix.UI.Dashboard.Util
{
    public static class ReportParameterValues
    {
        public static readonly string Fastest = "Fastest";
        public static readonly string Slowest = "Slowest";
        public static readonly string Pie = "Pie";
        public static readonly string Column = "Column";
        public static readonly string Yes = "Yes";
        public static readonly string No = "No";
        public static readonly string AllServers = "AllServers";
        public static readonly string All = "All";
        public static readonly string Full = "Full";
        public static readonly string Incremental = "Incremental";
        public static readonly string Differential = "Differential";
        public static readonly string More = "More";
        public static readonly string Less = "Less";
        /// <summary>
        /// The field is named AllAgent, but its value is "AllAgents", and comparisons see only the
        /// value.
        /// </summary>
        public static readonly string AllAgent = "AllAgents";
        public static readonly string PieChart = "PieChart";
        public static readonly string Table = "Table";
        public static readonly string PhysicalCPUs = "PhysicalCPUs";
        public static readonly string Manufacturer = "Manufacturer";
        public static readonly string Architecture = "Architecture";
        public static readonly string BranchSite = "BranchSite";
        public static readonly string BranchGroup = "BranchGroup";
        /// <summary>
        /// These two values are numeric text rather than words, so code that parses this parameter
        /// as a number gets -1 or -2.
        /// </summary>
        public static readonly string AllBranchSites = "-1";
        public static readonly string UngroupedBranches = "-2";
        public static readonly string Day = "Day";
        public static readonly string Week = "Week";
        public static readonly string NormalBackup = "NormalBackup";
        public static readonly string ArchiveBackup = "ArchiveBackup";
        public static readonly string SyntheticBackup = "SyntheticBackup";
    }
}

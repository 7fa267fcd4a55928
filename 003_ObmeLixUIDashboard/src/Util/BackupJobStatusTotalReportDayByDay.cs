namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// The job counts of one day by outcome, as DP.GetBackupJobStatusReportDayByDay builds them.
    /// </summary>
    public class BackupJobStatusTotalReportDayByDay
    {
        public int Successful { get; set; }
        public int Incomplete { get; set; }
        public int Canceled { get; set; }
        public int Failed { get; set; }

        /// <summary>
        /// Never 0: a day with no jobs gives 1, so callers may divide by it.
        /// </summary>
        public int Total
        {
            get
            {
                int total = Successful + Incomplete + Canceled + Failed;
                return total == 0 ? 1 : total;
            }
        }

        /// <summary>
        /// The axis text of the day.
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// The tooltip text of the day.
        /// </summary>
        public string FullDate { get; set; }
    }
}

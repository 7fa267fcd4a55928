/*
 * Parameter collector for report 406, disk utilization. It supplies only the ID, name and
 * description; all other behaviour comes from Rpc_HWUtilizationReportBase.
 */
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R14
{
    internal class Rpc406_DiskUtilizationReport : Rpc_HWUtilizationReportBase
    {
        #region IReportParamCollector
        /// <summary>
        /// Fixed report number that identifies this collector.
        /// </summary>
        public override int ReportId { get { return 406; } }
        public override string ReportName { get { return WPFDashboard.DiskUtiliReport_Title; } }
        public override string ReportDescription { get { return WPFDashboard.DiskUtiliReport_Description; } }
        #endregion
    }
}

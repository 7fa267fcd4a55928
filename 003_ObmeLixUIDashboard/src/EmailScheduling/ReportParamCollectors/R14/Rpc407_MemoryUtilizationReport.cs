/*
 * Presents memory utilization as report 407, giving only its id, title and description; parameter
 * handling is left to the base class Rpc_HWUtilizationReportBase.
 */
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R14
{
    class Rpc407_MemoryUtilizationReport : Rpc_HWUtilizationReportBase
    {
        public override int ReportId
        {
            get { return 407; }
        }

        public override string ReportName
        {
            get { return Resource.WPFDashboard.MemoryUtiliReport_Title; }
        }

        public override string ReportDescription
        {
            get { return Resource.WPFDashboard.MemoryUtiliReport_Description; }
        }
    }

}

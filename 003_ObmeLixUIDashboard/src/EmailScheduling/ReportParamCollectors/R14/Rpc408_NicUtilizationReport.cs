/*
 * Describes report 408 by overriding only its id, name and description, and takes everything else
 * from Rpc_HWUtilizationReportBase.
 */
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R14
{
    class Rpc408_NicUtilizationReport : Rpc_HWUtilizationReportBase
    {
        public override int ReportId
        {
            get { return 408; }
        }

        public override string ReportName
        {
            get { return WPFDashboard.NicUtiliReport_Title; }
        }

        public override string ReportDescription
        {
            get { return WPFDashboard.NicUtiliReport_Description; }
        }
    }
}

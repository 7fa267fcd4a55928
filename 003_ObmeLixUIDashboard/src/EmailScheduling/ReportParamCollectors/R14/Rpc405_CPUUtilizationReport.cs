/*
 * Gives the CPU utilization report its identity, ID 405 plus its title and description resources,
 * on top of the shared hardware utilization collector base, which supplies the view and all
 * parameter handling.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R14
{
    internal class Rpc405_CPUUtilizationReport : Rpc_HWUtilizationReportBase
    {
        override public int ReportId
        {
            get
            {
                return 405;
            }
        }
        override public string ReportName
        {
            get
            {
                return WPFDashboard.CPUUtiliReport_Title;
            }
        }
        override public string ReportDescription
        {
            get
            {
                return WPFDashboard.CPUUtiliReport_Description;
            }
        }

        /// <summary>
        /// Adds nothing of its own; the base constructor loads the shared layout.
        /// </summary>
        public Rpc405_CPUUtilizationReport()
            : base()
        {
        }
    }
}

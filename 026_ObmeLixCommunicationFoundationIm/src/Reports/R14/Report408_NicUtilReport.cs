/*
 * Overrides members of Report_HWUtilizationReportBase with NIC utilization text and data: the
 * title, description, axis label and column headers come from resources. GetSummary fetches the
 * trend and GetDetails fetches detail rows for one point in time, both scoped by NodeFilter,
 * BranchParameters and DateType.
 */
using System;
using System.Collections.Generic;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R14
{
    class Report408_NicUtilReport : Report_HWUtilizationReportBase
    {
        protected override string Title
        {
            get
            {
                return WPFDashboard.NicUtiliReport_Title;
            }
        }

        protected override string Description
        {
            get
            {
                return WPFDashboard.NicUtiliReport_Description;
            }
        }

        protected override string AxisValueLabel
        {
            get
            {
                return WPFDashboard.Header_NicUtilization;
            }
        }

        /// <summary>
        /// The format string receives the time description from GetDrillinTitleTimeDesc as its
        /// first argument and the utilization value as its second.
        /// </summary>
        protected override string GetDrillinTitle(DateTime time, double value)
        {
            return string.Format(WPFDashboard.NicUtilization_DrillinTitleFormat,
                                GetDrillinTitleTimeDesc(time),
                                value);
        }

        protected override ObmeLix.UI.Dashboard.Util.GridViewColumnHeaderDefinition[] Columns
        {
            get
            {
                return HWUtilizationReportUtil.NicUtilizationColumnHeaders;
            }
        }

        protected override TrendLineData GetSummary()
        {
            return dbService.GetNicTrendData(NodeFilter, BranchParameters, DateType);
        }

        /// <summary>
        /// Same filters as GetSummary, plus the time of the selected point, so the details line up
        /// with that point of the trend.
        /// </summary>
        protected override IEnumerable<object> GetDetails(DateTime time)
        {
            return dbService.GetNicTrendDetails(NodeFilter, BranchParameters, time, DateType);
        }
    }
}

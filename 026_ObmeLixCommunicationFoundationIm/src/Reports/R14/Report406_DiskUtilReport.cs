/*
 * Supplies the disk utilization values to the hardware utilization report base: the localized
 * title, description and axis label, a drill-in title, the column headers, and two dbService
 * queries. One query fetches the summary trend line for NodeFilter and DateType. The other fetches
 * the detail rows for one chosen time.
 */
using System;
using System.Collections.Generic;

using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.R14
{
    class Report406_DiskUtilReport : Report_HWUtilizationReportBase
    {
        protected override string Title { get { return WPFDashboard.DiskUtiliReport_Title   ; } }
        protected override string Description { get { return WPFDashboard.DiskUtiliReport_Description   ; } }

        protected override string AxisValueLabel { get { return WPFDashboard.Header_DiskThroughput ; } }
        /// <summary>
        /// The title is filled from the time description given by GetDrillinTitleTimeDesc and from
        /// the value rounded by DataSizeUtil.Precision.
        /// </summary>
        protected override string GetDrillinTitle(DateTime time, double value) 
        {
            return string.Format(WPFDashboard.DiskUtilization_DrillinTitleFormat,
                GetDrillinTitleTimeDesc(time), DataSizeUtil.Precision(value)); 
        }

        protected override bool IsFixedAxisValue { get { return false; } }

        protected override GridViewColumnHeaderDefinition[] Columns
        {
            get
            {
                return HWUtilizationReportUtil.DiskUtilizationColumnHeaders;
            }
        }

        /// <summary>
        /// The summary trend data comes from dbService, scoped by the node filter and the current
        /// DateType.
        /// </summary>
        protected override TrendLineData GetSummary()
        {
            return dbService.GetDiskUtilizationData(this.NodeFilter, this.DateType);
        }

        /// <summary>
        /// The details for a single point in time use the same node filter and DateType as the
        /// summary.
        /// </summary>
        protected override IEnumerable<object> GetDetails(DateTime time)
        {
            return dbService.GetDiskUtilizationDetail(NodeFilter, time, this.DateType);
        }
    }
}

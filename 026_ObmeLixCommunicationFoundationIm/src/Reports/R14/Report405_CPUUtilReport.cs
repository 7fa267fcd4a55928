/*
 * Supplies the CPU-specific parts of a hardware utilization report: localized title, description
 * and axis label, a drill-in title, grid column headers, and the summary and detail queries. Both
 * queries pass the inherited node filter, branch parameters and date type to dbService, so the
 * trend data and its details cover the same scope.
 */
using System;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.R14
{
    internal class Report405_CPUUtilReport : Report_HWUtilizationReportBase
    {
        #region implementation overrides

        protected override string Title
        {
            get { return WPFDashboard.CPUUtiliReport_Title; }
        }

        protected override string Description
        {
            get { return WPFDashboard.CPUUtiliReport_Description; }
        }

        protected override string AxisValueLabel
        {
            get { return WPFDashboard.Header_CPUUtilizationInPercent; }
        }

        /// <summary>
        /// The time description fills format argument 0 and the value fills argument 1, so the
        /// resource format string must use placeholders in that order.
        /// </summary>
        protected override string GetDrillinTitle(DateTime time, Double value)
        {
            return String.Format(WPFDashboard.CPUUtilization_DrillinTitleFormat,
                GetDrillinTitleTimeDesc(time),
                value);
        }

        protected override GridViewColumnHeaderDefinition[] Columns
        {
            get
            {
                return HWUtilizationReportUtil.CPUUtilizationColumnHeaders;
            }
        }

        protected override ObmeLix.CommunicationFoundation.TransferObject.TrendLineData GetSummary()
        {
            return this.dbService.GetCPUUtilizationData(this.NodeFilter, BranchParameters, this.DateType);
        }

        /// <summary>
        /// Adds the given time to the same filters that GetSummary uses, so the details match one
        /// point on the trend line.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<Object> GetDetails(DateTime time)
        {
            return this.dbService.GetCPUUtilizationDetail(this.NodeFilter, BranchParameters, time, this.DateType);
        }
        #endregion
    }
}

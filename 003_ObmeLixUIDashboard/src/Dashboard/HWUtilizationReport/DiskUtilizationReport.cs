/*
 * Supplies the disk-specific pieces of a hardware utilization trend report on top of
 * HWUtilizationReportBase. These pieces are the axis label, the chart tooltips and drill-in
 * titles, the legend and CSV lines for a selected detail row, the CSV file name and value
 * rounding. Data is fetched through ServiceManager.ASDB in three steps: summary trend data for a
 * filter, details for one point in time, then the trend for one selected detail. A ViewMode of 0
 * picks daily wording for times, and any other value picks weekly wording.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.HWUtilizationReport
{
    /// <summary>
    /// Each override is called by the base report; this class keeps no state of its own beyond what
    /// the base provides.
    /// </summary>
    public class DiskUtilizationReport : HWUtilizationReportBase
    {
        #region override members

        public override string AxisValueLabel
        {
            get
            {
                return WPFDashboard.Header_DiskThroughput;
            }
        }

        protected override string GetDrillinTitle(DateTime time, double value)
        {
            // ViewMode cast to 0 selects the daily time text; every other value, whatever it is,
            // selects the weekly text.
            string timeStr = (int)ViewMode == 0 ? DateTimeUtil.ToDailyText(time) : DateTimeUtil.ToWeeklyText(time);

            // Fills the resource format with the time text as argument 0 and the raw value as
            // argument 1.
            return string.Format(
                WPFDashboard.DiskUtilization_DrillinTitleFormat,
                timeStr,
                value);
        }

        protected override GridViewColumnHeaderDefinition[] ColumnHeaders
        {
            get
            {
                return HWUtilizationReportUtil.DiskUtilizationColumnHeaders;
            }
        }

        protected override string CsvFileName
        {
            get
            {
                return DefaultCSVNames.GetName(DefaultCSVNames.Report406_DiskUtilizationReport);
            }
        }

        /// <summary>
        /// Returning false leaves the value axis free rather than fixed.
        /// </summary>
        protected override bool IsFixedAxisValue
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Rounds chart values through DataSizeUtil.Precision before they are shown.
        /// </summary>
        protected override double FormatValue(double value)
        {
            return DataSizeUtil.Precision(value);
        }

        protected override string GetChartTooltip(DateTime time, double value)
        {
            string timeStr = (int)ViewMode == 0 ? DateTimeUtil.ToDailyTooltip(time) : DateTimeUtil.ToWeeklyTooltip(time);
            return string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.DiskUtilization_TooltipFormat_LineChart, timeStr, value);
        }

        protected override string GetSelectedItemLegendLabel(object selectedItem)
        {
            // Only DiskTrendDetail items get a label; any other object, or null, returns null.
            DiskTrendDetail d = selectedItem as DiskTrendDetail;

            if (d == null)
                return null;

            // For node N1 on branch B1 with disk D1, this yields three lines: N1, then the branch
            // label and B1 in parentheses, then D1 in parentheses.
            return string.Format("{0}\n({1} {2})\n({3})",
                d.NodeName,
                WPFDashboard.Branch,
                d.BranchName,
                d.DiskName);
        }

        protected override IEnumerable<string> GetSelectedItemCSV(object selectedItem)
        {
            List<string> result = new List<string>();
            // Produces the branch line, the node line and the disk name in that order; any other
            // item type gives an empty list.
            DiskTrendDetail d = selectedItem as DiskTrendDetail;

            if (d != null)
            {
                result.Add(string.Format("{0} {1}", WPFDashboard.Branch, d.BranchName));
                result.Add(string.Format("{0} {1}", WPFDashboard.Label_NodeName, d.NodeName));
                result.Add(d.DiskName);
            }

            return result;
        }

        protected override TrendLineData GetSummary(NodeFilter filter, BranchParameter[] parameters, DateType type)
        {
            // The summary query takes the node filter, the branch parameters and the date type,
            // and passes the service result through unchanged.
            return ServiceManager.ASDB.GetDiskTrendData(filter, parameters, type);
        }

        protected override object GetDetails(NodeFilter filter, BranchParameter[] parameters, DateTime time, DateType type)
        {
            return ServiceManager.ASDB.GetDiskTrendDetails(filter, parameters, time, type);
        }

        protected override TrendLineData GetNodeTrendData(object detail, DateType type, DateTime from, DateTime to)
        {
            // The detail is cast with as, so an object that is not a DiskTrendDetail reaches the
            // service as null.
            return ServiceManager.ASDB.GetNodeDiskTrendData(detail as DiskTrendDetail, type, from, to);
        }

        #endregion
    }
}

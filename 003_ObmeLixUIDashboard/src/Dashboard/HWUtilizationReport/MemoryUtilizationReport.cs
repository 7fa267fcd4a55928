/*
 * Supplies the memory-specific pieces that HWUtilizationReportBase needs: the axis label, the grid
 * columns, the CSV file name, and the three service queries for summary trend data, details at a
 * chosen time and one node's trend. It also turns a selected MemoryTrendDetail into a legend label
 * and CSV header lines. Selected items of any other type produce no label and no header lines.
 */
using System;
using System.Collections.Generic;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.HWUtilizationReport
{
    /// <summary>
    /// Logical of control of Memory Utilization Report
    /// </summary>
    public class MemoryUtilizationReport : HWUtilizationReportBase
    {
        public override string AxisValueLabel
        {
            get { return WPFDashboard.Header_MemoryUtilization; }
        }

        protected override string GetDrillinTitle(DateTime time, double value)
        {
            // Day view gets the daily date text. Every other view mode falls through to the weekly
            // text.
            string date = (this.ViewMode == DateViewMode.Day)
                              ? DateTimeUtil.ToDailyText(time)
                              : DateTimeUtil.ToWeeklyText(time);
            // The resource format receives the date text as {0} and the utilization value as {1}.
            return string.Format(WPFDashboard.MemoryUtilization_DrillinTitleFormat, date, value);
        }

        protected override GridViewColumnHeaderDefinition[] ColumnHeaders
        {
            get { return HWUtilizationReportUtil.MemoryUtilizationColumnHeaders; }
        }

        protected override string CsvFileName
        {
            get { return DefaultCSVNames.GetName(DefaultCSVNames.Report407_MemoryUtilizationReport); }
        }

        protected override string GetSelectedItemLegendLabel(object selectedItem)
        {
            // The base passes the selection as object. Anything that is not a MemoryTrendDetail,
            // including null, gives a null label.
            MemoryTrendDetail detail = selectedItem as MemoryTrendDetail;
            if (detail == null)
            {
                return null;
            }

            // The node name goes on the first line, and the branch follows on a second line in
            // parentheses.
            return string.Format(
                "{0}\n({1} {2})",
                detail.NodeName,
                WPFDashboard.Branch,
                detail.BranchName);
        }

        protected override IEnumerable<string> GetSelectedItemCSV(object selectedItem)
        {
            // The list stays empty when the selection is not a MemoryTrendDetail. Otherwise it
            // holds the branch line followed by the node line.
            List<string> headers = new List<string>();

            MemoryTrendDetail detail = selectedItem as MemoryTrendDetail;
            if (detail != null)
            {
                headers.Add(string.Format("{0} {1}", WPFDashboard.Branch, detail.BranchName));
                headers.Add(string.Format("{0} {1}", WPFDashboard.Label_NodeName, detail.NodeName));
            }

            return headers;
        }

        protected override TrendLineData GetSummary(NodeFilter filter, BranchParameter[] parameters, DateType type)
        {
            return ServiceManager.ASDB.GetMemoryTrendData(filter, parameters, type);
        }

        protected override object GetDetails(NodeFilter filter, BranchParameter[] parameters, DateTime time, DateType type)
        {
            return ServiceManager.ASDB.GetMemoryTrendDetails(filter, parameters, time, type);
        }

        protected override TrendLineData GetNodeTrendData(object detail, DateType type, DateTime from, DateTime to)
        {
            // The detail is cast with as, so a detail of another type reaches the service as null.
            return ServiceManager.ASDB.GetNodeMemoryTrendData(detail as MemoryTrendDetail, type, from , to);
        }
    }
}

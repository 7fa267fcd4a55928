/*
 * Supplies the CPU-specific parts of a hardware utilization report by overriding
 * HWUtilizationReportBase members. These cover the axis and drill-in titles, grid headers, the CSV
 * file name, and legend and CSV text for a selected detail row. Three data fetches pass their
 * arguments straight to ServiceManager.ASDB.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Collections.Generic;

using Infragistics.Windows.Controls;

using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Dashboard.HWUtilizationReport
{
    using Resource = ObmeLix.UI.Dashboard.Resource.WPFDashboard;

    public class CPUUtilizationReport : HWUtilizationReportBase
    {
        public override string AxisValueLabel
        {
            get { return Resource.Header_CPUUtilizationInPercent; }
        }

        /// <summary>
        /// ViewMode 0 formats the time as a day and any other value as a week. The formatted time
        /// and the utilization value then fill the two placeholders of the localized title format.
        /// </summary>
        protected override string GetDrillinTitle(DateTime time, double value)
        {
            var timeStr = ViewMode == 0 ? DateTimeUtil.ToDailyText(time) : DateTimeUtil.ToWeeklyText(time);
            return string.Format(Resource.CPUUtilization_DrillinTitleFormat, timeStr, value);
        }
        protected override ObmeLix.UI.Dashboard.Util.GridViewColumnHeaderDefinition[] ColumnHeaders
        {
            get
            {
                return HWUtilizationReportUtil.CPUUtilizationColumnHeaders;
            }
        }

        protected override string CsvFileName
        {
            get { return DefaultCSVNames.GetName(DefaultCSVNames.Report405_CPUUtilizationReport); }
        }

        protected override string GetSelectedItemLegendLabel(object selectedItem)
        {
            // Null or any non-CPU item yields a null label. Otherwise the label has two lines: the
            // node name, then the branch label and branch name in parentheses.
            var entry = selectedItem as CPUUtilization_Details;
            if (entry == null)
                return null;
            return string.Format("{0}\n({1} {2})", entry.NodeName, Resource.Branch, entry.BranchName);
        }

        protected override IEnumerable<string> GetSelectedItemCSV(object selectedItem)
        {
            // Items that are not CPU details get an empty list, so they add no CSV lines.
            var csv = new List<string>();
            var detail = selectedItem as CPUUtilization_Details;
            if (detail != null)
            {
                csv.Add(string.Format("{0} {1}", Resource.Branch, detail.BranchName));
                csv.Add(string.Format("{0} {1}", Resource.Label_NodeName, detail.NodeName));
            }
            return csv;
        }

        protected override TrendLineData GetSummary(NodeFilter filter, BranchParameter[] parameters, DateType type)
        {
            return ServiceManager.ASDB.GetCPUUtilizationData(filter, parameters, type);
        }

        protected override object GetDetails(NodeFilter filter, BranchParameter[] parameters, DateTime time, DateType type)
        {
            return ServiceManager.ASDB.GetCPUUtilizationDetail(filter, parameters, time, type);
        }

        protected override TrendLineData GetNodeTrendData(object detail, DateType type, DateTime from, DateTime to)
        {
            // The as cast hands the service null when the detail is some other type.
            return ServiceManager.ASDB.GetNodeCPUTrendData(detail as CPUUtilization_Details, type, from, to);
        }


    }
}

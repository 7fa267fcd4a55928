/*
 * Adapts the hardware utilization trend report to network interface data. It supplies the NIC axis
 * label, column headers and CSV file name, and builds drill-in titles for a point in time. It
 * turns a selected NicTrendDetail into a legend label and CSV header lines. It fetches summary
 * trend, per-point details and per-node trend data through ServiceManager.ASDB.
 */
using System.Collections.Generic;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using System;
using System.Linq;
using ObmeLix.UI.Dashboard.Util;
using _p = ObmeLix.UI.Dashboard.Resource.WPFDashboard;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.HWUtilizationReport
{
    public class NicUtilizationReport : HWUtilizationReportBase
    {
        #region Overrides of HWUtilizationReportBase

        public override string AxisValueLabel
        {
            get { return ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_NicUtilization; }
        }

        #endregion

        #region Overrides of ReportBase

        protected override string GetDrillinTitle(System.DateTime time, double value)
        {
            // Day view uses the daily text; any other ViewMode falls back to the weekly text.
            string timeString = this.ViewMode == DateViewMode.Day ? DateTimeUtil.ToDailyText(time) : DateTimeUtil.ToWeeklyText(time);
            return string.Format(_p.NicUtilization_DrillinTitleFormat, timeString, value);
        }

        protected override GridViewColumnHeaderDefinition[] ColumnHeaders
        {
            get { return HWUtilizationReportUtil.NicUtilizationColumnHeaders; }
        }

        protected override string CsvFileName
        {
            get
            {
                return DefaultCSVNames.GetName(DefaultCSVNames.Report408_NicUtilizationReport);
            }
        }

        /// <summary>
        /// Builds three lines: the node name, then the branch label and name in parentheses, then
        /// the MAC address in parentheses; any item that is not a NicTrendDetail gives null.
        /// </summary>
        protected override string GetSelectedItemLegendLabel(object selectedItem)
        {
            NicTrendDetail details = selectedItem as NicTrendDetail;
            if (details == null)
            {
                return null;
            }

            return string.Format("{0}\n({1} {2})\n({3})", details.NodeName, _p.Branch, details.BranchName, details.MacAddress);
        }


        /// <summary>
        /// Yields branch, node name and MAC address lines in that order, or an empty list when the
        /// item is not a NicTrendDetail.
        /// </summary>
        protected override IEnumerable<string> GetSelectedItemCSV(object selectedItem)
        {
            List<string> list = new List<string>();
            NicTrendDetail details = selectedItem as NicTrendDetail;
            if (details != null)
            {
                list.Add(string.Format("{0} {1}", _p.Branch, details.BranchName));
                list.Add(string.Format("{0} {1}", _p.Label_NodeName, details.NodeName));
                list.Add(string.Format("{0} {1}", _p.Label_MacAddress, details.MacAddress));
            }

            return list;
        }

        protected override TrendLineData GetSummary(NodeFilter filter, BranchParameter[] parameters, DateType type)
        {
            return ServiceManager.ASDB.GetNicTrendData(filter, parameters, type);
        }

        protected override object GetDetails(NodeFilter filter, BranchParameter[] parameters, System.DateTime time, DateType type)
        {
            return ServiceManager.ASDB.GetNicTrendDetails(filter, parameters, time, type);
        }

        protected override TrendLineData GetNodeTrendData(object detail, DateType type, System.DateTime from, System.DateTime to)
        {
            // A detail of any other type reaches the service as null through the as cast.
            return ServiceManager.ASDB.GetNodeNicTrendData(detail as NicTrendDetail, type, from, to);
        }

        #endregion
    }
}

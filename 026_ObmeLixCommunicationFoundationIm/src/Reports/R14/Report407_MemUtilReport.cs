/*
 * Defines the memory-utilisation variant of the hardware utilisation report. It supplies the
 * title, description, axis label and grid column headers from resources. It loads the summary
 * trend through dbService.GetMemoryTrendData and the rows for one chosen time point through
 * GetMemoryTrendDetails. Both queries use the same node filter, branch parameters and date type,
 * so the detail rows match the summary.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.PInvoke;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Collections;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.R14
{
    class Report407_MemUtilReport : Report_HWUtilizationReportBase
    {
        protected override string Title
        {
            get { return WPFDashboard.MemoryUtiliReport_Title; }
        }

        protected override string Description
        {
            get { return WPFDashboard.MemoryUtiliReport_Description; }
        }

        protected override string AxisValueLabel
        {
            get { return WPFDashboard.Header_MemoryUtilization; }
        }

        /// <summary>
        /// The drill-in title fills the resource format with the base class's description of the
        /// chosen time as argument {0} and the utilisation value as argument {1}.
        /// </summary>
        protected override string GetDrillinTitle(DateTime time, double value)
        {
            return string.Format(WPFDashboard.MemoryUtilization_DrillinTitleFormat, GetDrillinTitleTimeDesc(time), value);
        }

        protected override GridViewColumnHeaderDefinition[] Columns
        {
            get { return HWUtilizationReportUtil.MemoryUtilizationColumnHeaders; }
        }

        protected override TrendLineData GetSummary()
        {
            return this.dbService.GetMemoryTrendData(NodeFilter, BranchParameters, this.DateType);
        }

        protected override IEnumerable<object> GetDetails(DateTime time)
        {
            return dbService.GetMemoryTrendDetails(NodeFilter, BranchParameters, time, DateType);
        }
    }
}

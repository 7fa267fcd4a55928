/*
 * Shared page flow for SRM reports: subclasses supply the chart, table markup and description.
 * DoGenerate uses the ReportType and ListDrillInData parameters to decide which of them follow the
 * title and filter line.
 */
using System;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.SRM
{
    public abstract class DefaultSRMReport : DefaultReport
    {
        protected DefaultSRMReport()
            : base()
        {
        }

        /// <summary>
        /// Must write the chart image to destFolder under chartFilename, because DoGenerate links
        /// it by that name.
        /// </summary>
        protected abstract void GenerateChart(string destFolder, string chartFilename);
        protected abstract string GenerateTable();
        protected abstract string GetReportDescription();

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            string inNeedListInData = paramList.GetValue(ReportParameters.ListDrillInData, ReportParameterDefaultValues.ListDrillInData);
            string reportType = paramList.GetValue(ReportParameters.ReportType, ReportParameterDefaultValues.ReportType);

            var htmlGen = new HtmlGenerator();
            htmlGen.ReportName = GetReportName();
            htmlGen.ReportDescription = GetReportDescription();
            htmlGen.ReportTime = DateTime.Now;

            AddFilters(htmlGen);

            // Case-insensitive checks. A pie chart type with drill-in Yes gives chart then table.
            // Table alone gives only the table. Any other type with drill-in off gives only header
            // and filters.
            if (reportType.ToUpper() == ReportParameterValues.PieChart.ToUpper())
            {
                string chartFilename = "chart.png";
                GenerateChart(destFolder, chartFilename);
                htmlGen.Contents.Add(htmlGen.GenerateImageContent(chartFilename));
            }

            if (reportType.ToUpper() == ReportParameterValues.Table.ToUpper()
                || inNeedListInData.ToUpper() == ReportParameterValues.Yes.ToUpper())
            {
                htmlGen.Contents.Add("<br><br>");
                htmlGen.Contents.Add(GenerateTable());
            }

            htmlGen.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        /// <summary>
        /// Virtual so subclasses can replace the filter section; the base writes only the node
        /// filter as a paragraph.
        /// </summary>
        protected virtual void AddFilters(HtmlGenerator htmlGen)
        {
            if (htmlGen == null)
            {
                return;
            }

            htmlGen.Contents.Add("<p>");
            htmlGen.Contents.Add(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            htmlGen.Contents.Add("</p>");
        }
   }
}

/*
 * Produces an HTML backup status report for the last N days, either as a pie of overall outcome
 * counts or as a stacked column chart per date. DoGenerate reads the day window, backup type,
 * drill-in flag and chart type from paramList and writes a header paragraph of the filters. It
 * renders the chart to chart.png in destFolder, references that image from the page, and writes
 * the page to destFolder/mainFilename last. In pie mode with drill-in enabled, WriteContent
 * appends one paragraph per outcome listing node names, each built from its own dbService query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeLix.UI.Dashboard.Resource;
using System.Windows.Media;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Data;
using ObmeLix.UI.Dashboard.Util;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_0
{
    public class Report103_NodeBackupStatus : DefaultReport
    {
        protected string reportName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupStatusTitle;
        protected string reportDescription = ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupStatusDesc;
        /// <summary>
        /// When this is false, the backup type still filters every query; only its text in the
        /// header is left out.
        /// </summary>
        protected bool isBackupTypeFilterVisible = true;

        protected override string GetReportName()
        {
            return this.reportName;
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            int lastdays = int.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
            BackupType type = BackupTypeUtility.ReportParameterValueToBackupType(paramList.GetValue(ReportParameters.BackupType, ReportParameterDefaultValues.BackupType));
            // Drill-in lists are written only when the value is exactly "Yes", and only in pie
            // mode.
            bool isListed =
                (paramList.GetValue(ReportParameters.ListDrillInData, ReportParameterDefaultValues.ListDrillInData) == "Yes")
                ? true : false;
            // Any value other than exactly "Pie" falls back to the bar layout, so exactly one of
            // the two branches below runs.
            ChartType chartType = (paramList.GetValue(ReportParameters.ChartType, ReportParameterDefaultValues.ChartType) == "Pie")
                ? ChartType.Pie : ChartType.Bar;

            HtmlGenerator gen = new HtmlGenerator();
            gen.ReportName = this.reportName;
            gen.ReportDescription = this.reportDescription;
            gen.ReportTime = DateTime.Now;

            gen.Contents.Add("<p>");
            gen.Contents.Add(PrintTemplateUtil.GetLastDays(lastdays));
            gen.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            if (this.isBackupTypeFilterVisible)
            {
                gen.Contents.Add(PrintTemplateUtil.GetBackupTypeFilter(type));
            }
            gen.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            gen.Contents.Add(PrintTemplateUtil.GetNodeFilter(NodeFilter));

            gen.Contents.Add("</p>");

            // Pie mode works from a single summary of outcome counts across the whole window.
            if (chartType == ChartType.Pie)
            {
                BackupStatusReport data = dbService.QueryBackupStatusReport(lastdays, type, NodeFilter, BranchParameters);

                DataTable tb = new DataTable();
                tb.Columns.Add("Category", typeof(string));
                tb.Columns.Add("Count", typeof(int));
                // Rows are added in a fixed order: Cancelled, Failed, Successful, Incomplete,
                // NotAttempted. The drill-in calls further down follow the same order.
                DataRow row = tb.NewRow();
                row[0] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Cancelled;
                row[1] = data.Cancelled;
                tb.Rows.Add(row);
                row = tb.NewRow();
                row[0] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Failed;
                row[1] = data.Failed;
                tb.Rows.Add(row);
                row = tb.NewRow();
                row[0] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Successful;
                row[1] = data.Finished;
                tb.Rows.Add(row);
                row = tb.NewRow();
                row[0] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Incomplete;
                row[1] = data.Incomplete;
                tb.Rows.Add(row);
                row = tb.NewRow();
                row[0] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAttempted;
                row[1] = data.NotAttempt;
                tb.Rows.Add(row);

                List<ChartSeries> series = new List<ChartSeries>();
                series.Add(new ChartSeries("Count", Brushes.Red));

                // Five brushes, one for each of the five rows above, kept in row order; adding or
                // removing a category means changing both lists together.
                List<Brush> lables = new List<Brush>();
                lables.Add(new SolidColorBrush(Color.FromArgb(0xff, 0xD2, 0x6F, 0x05)));
                lables.Add(new SolidColorBrush(Color.FromArgb(0xff, 0xBA, 0x0C, 0x0C)));
                lables.Add(new SolidColorBrush(Color.FromArgb(0xff, 0x09, 0x8D, 0x09)));
                lables.Add(new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0xda, 0x78)));
                lables.Add(new SolidColorBrush(Color.FromArgb(0xff, 0x0B, 0x5E, 0xA5)));

                ChartGenerator cgen = new ChartGenerator();
                cgen.ChartType = ChartType.Pie;
                cgen.Series = series;
                cgen.Data = tb;
                cgen.DataPointFillList = lables;
                // The image has a fixed name in destFolder and the page links to it by that
                // relative name, so the chart has to stay beside the main file.
                cgen.GenrateToFile(destFolder + "\\chart.png");

                gen.Contents.Add(gen.GenerateImageContent("chart.png"));

                if (isListed == true)
                {
                    WriteContent(gen, JSStatusExtention.Cancelled, lastdays, type);
                    WriteContent(gen, JSStatusExtention.Failed, lastdays, type);
                    WriteContent(gen, JSStatusExtention.Success, lastdays, type);
                    WriteContent(gen, JSStatusExtention.Incomplete, lastdays, type);
                    WriteContent(gen, JSStatusExtention.NotAttempt, lastdays, type);
                }
            }

            if (chartType == ChartType.Bar)
            {
                NodeBackedupStatus[] nodes;
                // Bar mode queries per-date detail, and each returned element becomes one stacked
                // column.
                BackupStatusDetail[] datas = dbService.QueryBackupStatusDetail(lastdays, type, out nodes, NodeFilter, BranchParameters);

                DataTable tb = new DataTable();
                tb.Columns.Add("Date", typeof(string));
                tb.Columns.Add("Complete", typeof(int));
                tb.Columns.Add("Incomplete", typeof(int));
                tb.Columns.Add("Failed", typeof(int));
                tb.Columns.Add("Cancelled", typeof(int));
                tb.Columns.Add("NotAttempted", typeof(int));

                foreach (BackupStatusDetail data in datas)
                {
                    // Values must follow the column order Date, Complete, Incomplete, Failed,
                    // Cancelled, NotAttempted. DateTimeUtil.ToAxisString turns each date into its
                    // axis label.
                    tb.Rows.Add(new object[]{
                        DateTimeUtil.ToAxisString(data.Date), 
                        data.Complete,
                        data.Incomplete,
                        data.Failed,
                        data.Cancelled, 
                        data.NotAttempted});
                }

                // Five series, one per count column, named in the same order as those columns,
                // with Complete labelled Successful.
                List<ChartSeries> series = new List<ChartSeries>();
                series.Add(new ChartSeries(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Successful, new SolidColorBrush(Color.FromRgb(9, 141, 9))));
                series.Add(new ChartSeries(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Incomplete, new SolidColorBrush(Color.FromRgb(255, 218, 12))));
                series.Add(new ChartSeries(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Failed, new SolidColorBrush(Color.FromRgb(186, 12, 12))));
                series.Add(new ChartSeries(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Cancelled, new SolidColorBrush(Color.FromRgb(210, 111, 5))));
                series.Add(new ChartSeries(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAttempted, new SolidColorBrush(Color.FromRgb(11, 94, 165))));

                ChartGenerator cgen = new ChartGenerator();
                cgen.ChartType = ChartType.StackedColumn;
                cgen.Series = series;
                cgen.Data = tb;
                cgen.VerticalAxisLabel = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Y_NodeCount;
                cgen.GenrateToFile(destFolder + "\\chart.png");

                gen.Contents.Add(gen.GenerateImageContent("chart.png"));
            }


            // Written last so the page includes every paragraph and image reference added above.
            gen.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        /// <summary>
        /// Appends a bold status heading, then a comma-separated list of the node names the
        /// database returns for that status within the day window and backup type.
        /// </summary>
        private void WriteContent(HtmlGenerator htmlGen, JSStatusExtention status, int days, BackupType backupType)
        {
            string strStatus = null;
            string[] detailData;

            // NotAttemptSchProtected shares the NotAttempted label. A status with no case leaves
            // strStatus null, which concatenates as empty and produces a bare ":" heading.
            switch (status)
            {
                case JSStatusExtention.Success:
                    strStatus = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Successful;
                    break;

                case JSStatusExtention.Cancelled:
                    strStatus = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Cancelled;
                    break;

                case JSStatusExtention.Failed:
                    strStatus = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Failed;
                    break;

                case JSStatusExtention.Incomplete:
                    strStatus = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Incomplete;
                    break;

                case JSStatusExtention.NotAttempt:
                    strStatus = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAttempted;
                    break;

                case JSStatusExtention.NotAttemptSchProtected:
                    strStatus = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAttempted;
                    break;
            }

            htmlGen.Contents.Add("<p>");
            htmlGen.Contents.Add("<b>" + strStatus + ":</b><br>");

            // An empty result leaves an empty line under the heading.
            detailData = dbService.QueryNodeListForBackupStatusOfNodesDetail(days, backupType, status, -1, NodeFilter, BranchParameters).Select(n => n.NodeName).ToArray();
            htmlGen.Contents.Add(string.Join(", ", detailData));

            htmlGen.Contents.Add("</p>");
        }

    }

}

/*
 * Builds an HTML report that ranks nodes by backup throughput over a recent window of days.
 * DoGenerate reads the count, the day window and the fastest/slowest choice from paramList and
 * asks dbService for that many nodes. It copies the results into a four-column DataTable whose
 * column names match columnDefList. HtmlGenerator then writes a heading paragraph of the active
 * filters, followed by the table, to destFolder/mainFilename.
 */
using System;
using System.Data;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_0
{
    public class Report102_TopNodesWithFastestOrSlowestPerf : DefaultReport
    {
        /// <summary>
        /// Column layout of the rendered table. Each DataColumnName must equal a column name added
        /// in DoGenerate, and the array order is the display order.
        /// </summary>
        private static TableColumnDefinition[] columnDefList
              = new TableColumnDefinition[] {
                new TableColumnDefinition(){
                     DataColumnName = "NodeName",
                     DisplayName = WPFDashboard.NodeName,
                     Alignment = TableColumnDefinition.TAlignment.Left
                },
                new TableColumnDefinition(){
                    DataColumnName="ThroughputPerMin",
                    DisplayName = WPFDashboard.Throughput,
                     Alignment = TableColumnDefinition.TAlignment.Left
                },
             new TableColumnDefinition(){
                 DataColumnName = "TotalSZ",
                 DisplayName = WPFDashboard.Total,
                 Alignment = TableColumnDefinition.TAlignment.Right
             },
             new TableColumnDefinition(){
                 DataColumnName = "TotalTimeInMin",
                 DisplayName = WPFDashboard.TotalTimeInMin,
                 Alignment = TableColumnDefinition.TAlignment.Right
             }
            };

        protected override string GetReportName()
        {
            return WPFDashboard.TopFastestOrSlowestNdRepTitle;
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            NodePerformanceReport[] datas = null;

            // The second GetValue argument is the fallback value; int.Parse throws FormatException
            // if the resulting text is not an integer.
            int topcount = int.Parse(paramList.GetValue(ReportParameters.TopCount, ReportParameterDefaultValues.TopCount));
            int lastdays = int.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
            // Only the exact, case-sensitive text "Fastest" selects the fastest nodes; any other
            // value, including "fastest", ranks the slowest.
            bool isFastest = (paramList.GetValue(ReportParameters.FastestOrSlowest, ReportParameterDefaultValues.FastestOrSlowest) == "Fastest") ? true : false;

            datas = dbService.QueryTopPerformanceNodes(topcount, lastdays, isFastest, NodeFilter, BranchParameters);

            // The indexes 0 to 3 used when filling rows follow the order of these Add calls.
            DataTable tb = new DataTable();
            tb.Columns.Add().ColumnName = "NodeName";
            tb.Columns[0].DataType = typeof(string);

            tb.Columns.Add().ColumnName = "ThroughputPerMin";
            tb.Columns[1].DataType = typeof(double);

            tb.Columns.Add().ColumnName = "TotalSZ";
            tb.Columns[2].DataType = typeof(double);

            tb.Columns.Add().ColumnName = "TotalTimeInMin";
            tb.Columns[3].DataType = typeof(double);


            foreach (NodePerformanceReport data in datas)
            {
                DataRow row = tb.NewRow();
                row[0] = data.NodeName;
                // Throughput is megabytes per minute, and any run of 60 seconds or less counts as
                // one minute, so a zero time never divides by zero. For example, TotalKbs 10240
                // over 120 seconds gives 10 / 2 = 5.0000.
                row[1] = string.Format("{0:0.0000}",
                            (data.TotalKbs / 1024) /
                            (double)(((data.TotalTimeInSecs <= 60) ? 1 : (data.TotalTimeInSecs / 60))));
                // The formatted strings go into double columns, which convert them back to
                // numbers, so only the rounding to four or two decimals carries through.
                row[2] = string.Format("{0:0.0000}", data.TotalKbs / 1024);
                // The same one-minute floor applies to the displayed total time, so a 30-second
                // run shows as 1.
                row[3] = string.Format("{0:0.00}", ((data.TotalTimeInSecs <= 60) ? 1 : (data.TotalTimeInSecs / 60)));

                tb.Rows.Add(row);
            }

            HtmlGenerator gen = new HtmlGenerator();
            gen.ReportName = WPFDashboard.TopFastestOrSlowestNdRepTitle;
            gen.ReportDescription = WPFDashboard.TopFastestNdRepDesc;
            gen.ReportTime = DateTime.Now;

            // The heading line lists the day window, the fastest or slowest choice and the node
            // filter, separated by non-breaking spaces.
            gen.Contents.Add("<p>");
            gen.Contents.Add(ObmeLix.UI.Dashboard.Util.PrintTemplateUtil.GetLastDays(lastdays));
            gen.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            gen.Contents.Add(ObmeLix.UI.Dashboard.Util.PrintTemplateUtil.GetFilter(isFastest ? WPFDashboard.Fastest : WPFDashboard.Slowest));
            gen.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            gen.Contents.Add(ObmeLix.UI.Dashboard.Util.PrintTemplateUtil.GetNodeFilter(NodeFilter));
            gen.Contents.Add("</p>");

            gen.Contents.Add(gen.GenerateTableContent(columnDefList, tb));
            gen.GenrateToFile(destFolder + "\\" + mainFilename);
        }
    }
}

/*
 * Builds an HTML report of how much data each backup server received over a recent number of days.
 * It shows either a pie chart of per-server totals or a stacked column chart of per-day amounts.
 * DoGenerate reads the day count, backup method and chart type from paramList and writes a text
 * line describing those filters. It then queries dbService and turns the result into a DataTable
 * that ChartGenerator renders to chart.png in destFolder. The HTML page is written last under
 * mainFilename and links the image by its relative name; if the query returns nothing, the page
 * holds only the filter line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Media;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_0
{
    public class Report106_BackupServerLoadDistribution : DefaultReport
    {
        #region Protected Methods

        protected override string GetReportName()
        {
            return WPFDashboard.WorkLoadTitle;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Expects lower-cased input, as DoGenerate passes it, so the lower-case literals are what
        /// normally match. Anything not recognised as all, full or incremental, including
        /// "differential" and unknown text, falls through to Differential.
        /// </summary>
        private BackupMethod GetBkpMethod(string input)
        {
            if (input == "all" || input == BackupMethod.All.ToString())
                return BackupMethod.All;
            if (input == "full" || input == BackupMethod.Full.ToString())
                return BackupMethod.Full;
            if (input == "incremental" || input == BackupMethod.Incremental.ToString())
                return BackupMethod.Incremental;
            return BackupMethod.Differential;
        }

        /// <summary>
        /// Gives the localized label shown after the backup method caption; a value outside the
        /// four handled members yields an empty string.
        /// </summary>
        private string GetDescFromBkp(BackupMethod bk)
        {
            switch(bk)
            {
                case BackupMethod.Full: return WPFDashboard.BackupMethod_FULL;
                case BackupMethod.Incremental: return WPFDashboard.BackupMethod_INCR;
                case BackupMethod.Differential: return WPFDashboard.BackupMethod_DIFF;
                case BackupMethod.All: return WPFDashboard.BackupMethod_ALL;
            }
            return string.Empty;
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            // A missing LastDays parameter means 30 days; text that is not an integer makes
            // int.Parse throw and stops the report.
            int lastDays = int.Parse(paramList.GetValue(ReportParameters.LastDays, "30"));
            BackupMethod bkp = GetBkpMethod(paramList.GetValue(ReportParameters.BackupMethod, "All").ToLower());
            // Only the exact, case-sensitive value "Pie" selects the pie chart; any other value
            // gives a stacked column chart.
            ChartType chartType = (ChartType)((paramList.GetValue(ReportParameters.ChartType, "Pie") == "Pie") ? ChartType.Pie : ChartType.StackedColumn);

            HtmlGenerator output = new HtmlGenerator();
            output.ReportName = WPFDashboard.WorkLoadTitle;
            output.ReportDescription = WPFDashboard.WorkLoadDescription;
            output.ReportTime = DateTime.Now;

            // Produces a line such as the localized "Last 30 days", five spaces, then the backup
            // method caption and its label.
            string showDatapoint = WPFDashboard.Last + " " + lastDays.ToString() + " " + WPFDashboard.days;
            showDatapoint += "     ";

            showDatapoint += WPFDashboard.BackupMethod + " " + GetDescFromBkp(bkp);
            output.Contents.Add(output.GeneratePlainTextContent(showDatapoint));
            if (chartType == ChartType.Pie)
            {
                var wls = dbService.QueryWorkloadReport(lastDays, bkp, this.NodeFilter, BranchParameters);
                if (wls != null && wls.Length > 0)
                {
                    System.Data.DataTable dataTable = new DataTable();
                    dataTable.Columns.Add("Category", typeof(string));
                    dataTable.Columns.Add("Count", typeof(double));

                    List<Brush> fillBrushes = new List<Brush>();
                    List<ChartSeries> targetSeries = new List<ChartSeries>();
                    targetSeries.Add(new ChartSeries("Count", Brushes.Red));
                    // The grand total is the denominator for each server's percentage; when every
                    // server totals zero it is set to 1, so the shares print as 0.00% instead of
                    // dividing by zero.
                    double allSum = 0;
                    foreach (var wl in wls)
                        allSum += wl.TotalGB;
                    if (allSum == 0)
                        allSum = 1;
                    var items = new System.Collections.Generic.List<CustomLegendItem>();
                    for (int i = 0; i < wls.Length; i++)
                    {
                        WorkloadReport wl = wls[i];
                        DataRow row = dataTable.NewRow();
                        row[0] = wl.BackupServer;
                        row[1] = wl.TotalGB;
                        dataTable.Rows.Add(row);
                        // The same brush list colours both the pie slices and the custom legend,
                        // so slice i and legend row i share GetPriorityColor(i).
                        fillBrushes.Add(ColorUtil.GetPriorityColor(i));

                        CustomLegendItem item = new CustomLegendItem(2);
                        item.ColumnTexts[0] = wl.BackupServer;
                        // Totals of at most 0.01024 GB (0.00001 TB) are shown in GB, larger ones
                        // in TB; for example 512 GB out of an allSum of 2048 reads "0.50000 TB,
                        // 25.00%".
                        if (wl.TotalGB / 1024 <= 0.00001)
                            item.ColumnTexts[1] = string.Format("{0:0.00000} GB, {1:0.00%}", wl.TotalGB, wl.TotalGB / allSum);
                        else
                            item.ColumnTexts[1] = string.Format("{0:0.00000} TB, {1:0.00%}", wl.TotalGB/1024, wl.TotalGB / allSum);
                        items.Add(item);
                    }
                    var chartGenerator = new ChartGenerator(true);
                    chartGenerator.ChartType = ChartType.Pie;
                    chartGenerator.Series = targetSeries;
                    chartGenerator.Data = dataTable;
                    chartGenerator.DataPointFillList = fillBrushes;
                    chartGenerator.LegendType = LegendType.Custom;
                    chartGenerator.CustomLegendFillList = fillBrushes;
                    chartGenerator.CustomLegendData = items.ToArray();
                    chartGenerator.GenrateToFile(destFolder + "\\chart.png");
                    output.Contents.Add(output.GenerateImageContent("chart.png"));
                }
            }
            else
            {
                // Each WorkloadDetailReport carries one server's per-day amounts in
                // ReportByMachine; the servers become chart series and the days become rows.
                WorkloadDetailReport[] wls = this.dbService.QueryWorkloadDetailReport(lastDays, bkp, this.NodeFilter, BranchParameters);
                List<ChartSeries> targetSeries = new List<ChartSeries>();
                List<Brush> fillBrush = new List<Brush>();
                Dictionary<string, CustomLegendItem> legendItems = new Dictionary<string, CustomLegendItem>();
                Dictionary<string, double> sizeByServer = new Dictionary<string, double>();
                double allSum = 0;

                if (wls != null && wls.Length > 0)
                {
                    DataTable dataTable = new DataTable();
                    dataTable.Columns.Add("Date", typeof(string));
                    int seriesIndex = 0;
                    foreach (WorkloadDetailReport wl in wls)
                    {
                        // Column i+1, series i and brush i all belong to server i; a repeated
                        // server name throws here or in legendItems.Add, so names must be unique.
                        dataTable.Columns.Add(wl.BackupServer, typeof(string));
                        var fill = ColorUtil.GetPriorityColor(seriesIndex);
                        targetSeries.Add(new ChartSeries(wl.BackupServer, fill));
                        fillBrush.Add(fill);
                        // Keys are seeded with null in series order so the later assignments
                        // replace values without adding keys, keeping the legend entries in the
                        // order of fillBrush.
                        legendItems.Add(wl.BackupServer, null);
                        seriesIndex++;
                    }
                    // Row dates come only from the first server, sorted ascending and converted to
                    // axis text.
                    foreach (var wl in wls[0].ReportByMachine.OrderBy(rm => rm.Date))
                    {
                        DataRow row = dataTable.NewRow();
                        row[0] = DateTimeUtil.ToAxisString(wl.Date);
                        dataTable.Rows.Add(row);
                    }
                    for (int i = 0; i < wls.Length; i++)
                    {
                        int j = 0;
                        double sum = 0;
                        // Values are placed by position after the same sort, not matched by date,
                        // so each server must report the same dates as the first; an extra entry
                        // would index past the last row.
                        foreach (var wl in wls[i].ReportByMachine.OrderBy(rm => rm.Date))
                        {
                            // Column i+1 skips the Date column at index 0; the value is stored in
                            // a string-typed column.
                            dataTable.Rows[j][i + 1] = wl.TotalGB;
                            sum += wl.TotalGB;
                            j++;
                        }
                        sizeByServer.Add(wls[i].BackupServer, sum);
                        allSum += sum;
                    }
                    if (allSum == 0)
                        allSum = 1;
                    foreach(string key in sizeByServer.Keys)
                    {
                        // Each stacked-chart legend item has a single column holding just the
                        // server name.
                        CustomLegendItem item = new CustomLegendItem(1);
                        item.ColumnTexts[0] =key;
                        legendItems[key] = item;
                    }
                    

                    var chartGenerator = new ChartGenerator(true);
                    chartGenerator.ChartType = ChartType.StackedColumn;
                    chartGenerator.Series = targetSeries;
                    chartGenerator.Data = dataTable;
                    chartGenerator.VaryColorsByPoint = false;
                    chartGenerator.CustomLegendFillList = fillBrush;
                    chartGenerator.CustomLegendData=legendItems.Values.ToArray();
                    chartGenerator.LegendType = LegendType.Custom;
                    chartGenerator.VerticalAxisLabel = WPFDashboard.Y_DataBackedUp;
                    // Both chart types write the same chart.png, so the image reference added to
                    // the page is the same whichever branch ran.
                    chartGenerator.GenrateToFile(destFolder + "\\chart.png");
                    output.Contents.Add(output.GenerateImageContent("chart.png"));
                }
            }
            // Written even when the query returned no rows, in which case the page contains only
            // the filter line.
            output.GenrateToFile(destFolder + "\\" + mainFilename);
        }
        #endregion
    }
}

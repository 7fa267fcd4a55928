/*
 * Builds the application-data trend report as an HTML file in destFolder. The header lists the
 * node filter, the look-back days and the forecast days. It then loads the trend entry and its
 * data points through dbService, draws a per-application line chart into a PNG beside the HTML,
 * and can add a drill-in table of application sizes at the entry's end time. When there is no
 * entry or no usable data, the chart step writes a placeholder chart under the same image name, so
 * the HTML always links a chart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Media;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R14
{
    class Report403_ApplicationDataTrendReport : DefaultReport
    {
        /// <summary>
        /// Sort key for the legend and chart order, so application types appear alphabetically by
        /// their display text rather than by enum value.
        /// </summary>
        static Func<ApplicationType, string> g_orderByAppType = (item) => ApplicationUtil.TypeToString(item);
        protected override string GetReportName()
        {
            return WPFDashboard.AppDataTrend_Title;
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            HtmlGenerator generator = new HtmlGenerator();
            generator.ReportName = WPFDashboard.AppDataTrend_Title;
            generator.ReportDescription = WPFDashboard.AppDataTrend_Description;
            generator.ReportTime = DateTime.Now;

            // Both values come from paramList with defaults and go through Convert.ToInt32, so a
            // non-numeric parameter string throws a FormatException here.
            int lastDays = Convert.ToInt32( paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
            int forecastDays = Convert.ToInt32(paramList.GetValue(ReportParameters.Forecast,ReportParameterDefaultValues.Forecast));

            generator.Contents.Add("<p>");
            generator.Contents.Add(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            generator.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            generator.Contents.Add(PrintTemplateUtil.GetLastDays(lastDays));
            generator.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            generator.Contents.Add(PrintTemplateUtil.GetForecastDays(forecastDays));
            generator.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            generator.Contents.Add("</p>");


            ApplicationDataEntry entry = null;
            ApplicationData[] data = null;

            // Data is requested only when a trend entry exists, and the entry's StartTime and
            // EndTime bound the query. Any failure in either call surfaces as DBErrorException.
            try
            {
                entry = this.dbService.GetApplicationDataTrendEntry(NodeFilter, BranchParameters);
                if (entry != null)
                {
                    data = this.dbService.GetApplicationData(NodeFilter, BranchParameters, entry.StartTime, entry.EndTime);
                }
            }
            catch (Exception)
            {
                throw new DBErrorException();
            }

            // entry and data may still be null here, and GenerateLineChart falls back to the dummy
            // chart in that case.
            generator.Contents.Add(this.GenerateLineChart(destFolder, data, entry, lastDays, forecastDays));

            string showDrillinText = paramList.GetValue(ReportParameters.ListDrillInData, ReportParameterDefaultValues.ListDrillInData);
            // Compares upper-cased strings, so "yes", "Yes" and "YES" all enable the drill-in
            // section.
            if (showDrillinText.ToUpper() == ReportParameterValues.Yes.ToUpper())
            {
                if (entry == null)
                {
                    generator.Contents.Add(PrintTemplateUtil.GetDrillinTitle(WPFDashboard.TableStatus_NoData));
                }
                else
                {
                    // Details are fetched only for the entry's EndTime, the latest snapshot, not
                    // for the whole trend range.
                    ApplicationDetails[] details = this.dbService.GetApplicationDetails(NodeFilter, BranchParameters, entry.EndTime, null);
                    if (details != null)
                    {
                        string title = ApplicationDataTrendUtil.GetDrillinTitle(entry.EndTime, details,
                                                                   ApplicationType.Unknown);
                        generator.Contents.Add(PrintTemplateUtil.GetDrillinTitle(title));
                    }

                    // The table is appended even when details is null; only the title depends on
                    // it.
                    generator.Contents.Add(this.GenerateDrillin(details));
                }

            }
            generator.GenrateToFile(Path.Combine(destFolder, mainFilename));
        }

        /// <summary>
        /// Turns the drill-in details into an HTML table with three columns, node, application and
        /// size in GB. Each column is keyed by its localized header text, and a null result from
        /// GetUiDetails yields a header-only table.
        /// </summary>
        private string GenerateDrillin(ApplicationDetails[] details)
        {
            DataTable dt = new DataTable();

            dt.Columns.Add(WPFDashboard.NodeName);
            dt.Columns.Add(WPFDashboard.Header_ApplicationName);
            dt.Columns.Add(WPFDashboard.Header_DataSizeInGb);

            IEnumerable<UiAppDetail> result = ApplicationDataTrendUtil.GetUiDetails(details);
            if (result != null)
            {
                DataRow row;
                foreach (UiAppDetail detail in result)
                {
                    row = dt.NewRow();
                    row[WPFDashboard.NodeName] = detail.NodeName;
                    row[WPFDashboard.Header_ApplicationName] = detail.Application;
                    row[WPFDashboard.Header_DataSizeInGb] = detail.SizeInGB;
                    dt.Rows.Add(row);
                }
            }
            return PrintTemplateUtil.GetDataTable(dt);
        }

        private string GenerateLineChart(string destFolder, ApplicationData[] data, ApplicationDataEntry entry, int lastDays, int forecastDays)
        {
            // Each of the three empty cases produces the placeholder chart instead of an empty
            // plot.
            if (entry == null || data == null || data.Length == 0)
                return GenerateDummyChart(destFolder);

            Dictionary<ApplicationType, IHistoryDataBuffer> buffers = ApplicationDataTrendUtil.FillBuffers(data, entry.EndTime);
            List<Brush> legendList = new List<Brush>();
            List<CustomLegendItem> legendInfo = new List<CustomLegendItem>();


            // Legend entries are built from every buffer in sorted order, using the same fill
            // brush as the matching series.
            List<ApplicationType> typeList = buffers.Keys.OrderBy(g_orderByAppType).ToList();

            CustomLegendItem item;
            foreach (ApplicationType type in typeList)
            {
                legendList.Add(ApplicationDataTrendUtil.GetLineHistoryFill(type));
                item = new CustomLegendItem(1);
                item.ColumnTexts[0] = ApplicationUtil.TypeToString(type);
                legendInfo.Add(item);
            }

            DateTime fromTime;
            {
                // Limits the window to the last lastDays days when the entry spans more. Example:
                // a 45-day span with lastDays 30 starts at EndTime minus 30 days, while a 10-day
                // span starts at StartTime.
                if ((entry.EndTime - entry.StartTime).Days > lastDays)
                {
                    fromTime = entry.EndTime.AddDays(-lastDays);
                }
                else
                {
                    fromTime = entry.StartTime;
                }

            }

            // The forecast extension is applied only when the entry spans at least one whole day.
            // Example: a 12-hour span has Days 0, so the window ends at EndTime.
            DateTime toTime = (entry.EndTime - entry.StartTime).Days > 0 ? entry.EndTime.AddDays(forecastDays) : entry.EndTime;
            // Widens a zero-length window to two days around the point. Example: lastDays 0 and
            // forecastDays 0 on a multi-day entry give fromTime equal to toTime, both EndTime.
            if (fromTime == toTime)
            {
                fromTime = fromTime.AddDays(-1);
                toTime = toTime.AddDays(1);
            }

            Dictionary<ApplicationType, SortedDictionary<DateTime, double>> dict = new Dictionary<ApplicationType, SortedDictionary<DateTime, double>>();

            foreach (var pair in buffers)
            {
                // Samples each buffer at one-day steps across the window. Types that yield no
                // samples are left out of the series and the table.
                SortedDictionary<DateTime, double> values = pair.Value.GetValue(fromTime, toTime, TimeSpan.FromDays(1));
                if (values.Count > 0)
                {
                    dict.Add(pair.Key, values);
                }
            }

            List<ChartSeries> series = new List<ChartSeries>();
            Dictionary<ChartSeries, List<Brush>> chartFlls = new Dictionary<ChartSeries, List<Brush>>();
            Dictionary<ChartSeries, ChartType> chartTypes = new Dictionary<ChartSeries, ChartType>();

            DataTable table = new DataTable();
            table.Columns.Add(WPFDashboard.Date, typeof(DateTime));

            foreach (ApplicationType type in dict.Keys)
            {
                ChartSeries s = new ChartSeries(
                    ApplicationUtil.TypeToString(type),
                    ApplicationDataTrendUtil.GetLineHistoryFill(type));
                
                series.Add(s);

                // A series with a single point is drawn as a scatter because a line needs at least
                // two points.
                chartTypes.Add(s, dict[type].Count < 2 ? 
                    ChartType.Scatter : 
                    ChartType.ScatterLine);

                chartFlls.Add(s, new List<Brush>());
                table.Columns.Add(ApplicationUtil.TypeToString(type), typeof(double));
            }

            // Covers the case where every buffer was empty in the window; the series and columns
            // built above are discarded.
            if (dict.Count == 0)
                return GenerateDummyChart(destFolder);
            // Table rows take their dates from the first series in dictionary enumeration order.
            // Another series' dates that this one lacks get no row, and missing values stay
            // DBNull.
            var d = dict.First();

            foreach (var date in d.Value.Keys)
            {
                DataRow row = table.NewRow();
                row[WPFDashboard.Date] = date;
                foreach (var pair in dict)
                {
                    string appName = ApplicationUtil.TypeToString(pair.Key);
                    if (pair.Value.ContainsKey(date))
                    {
                        row[appName] = DataSizeUtil.Precision(pair.Value[date]);
                    }

                    // Finds the series by name, which matches because both the series and appName
                    // come from ApplicationUtil.TypeToString.
                    ChartSeries found = chartFlls.Keys.FirstOrDefault(item => item.Name == appName);
                    if (found != null)
                    {

                        // Adds one fill per row for every series, even when the value is missing,
                        // keeping fills aligned with rows. Points before EndTime, and every point
                        // of a scatter series, use the history fill; later points use the forecast
                        // fill.
                        chartFlls[found].Add(
                            (date < entry.EndTime || (chartTypes.ContainsKey(found) && chartTypes[found] == ChartType.Scatter)) ?
                            ApplicationDataTrendUtil.GetLineHistoryFill(pair.Key) :
                            ApplicationDataTrendUtil.GetLineForecastFill(pair.Key));
                    }

                }
                table.Rows.Add(row);
            }


            ChartGenerator generator = new ChartGenerator();
            generator.ChartType = ChartType.ScatterLine;
            generator.SeriesChartTypes = chartTypes;
            generator.Series = series;
            generator.LineThickness = DataTrendUtil.LineThickness;
            generator.Data = table;
            generator.SeriesDataPointFillList = chartFlls;
            generator.HasLegend = true;
            generator.LegendType = LegendType.Custom;
            generator.CustomLegendFillList = legendList;
            generator.CustomLegendData = legendInfo.ToArray();
            generator.VerticalAxisLabel = WPFDashboard.Header_DataSizeInGb;
            generator.UseValueXY = true;

            // The value axis is scaled from the largest maximum across all buffers.
            generator.Axes.Add(DataTrendUtil.GetValueAxis(buffers.Values.Max(b => AxisSizeUtil.GetMinAndMaxValue(b, fromTime, toTime).Value), 0f));
            generator.Axes.Add(DataTrendUtil.GetTimeAxis(fromTime, toTime, false));

            // Both chart methods write this same file name, so the image is overwritten on each
            // run and the returned markup refers to it relative to the HTML.
            string filename = "ApplicationDataTrendReport.png";
            generator.GenrateToFile(Path.Combine(destFolder, filename));

            return new HtmlGenerator().GenerateImageContent(filename);
        }

        /// <summary>
        /// Draws a placeholder chart with one black zero-valued series and no legend. The two rows
        /// are dated three and two days before today, while the time axis runs from yesterday to
        /// today and the value axis tops out at 1.0.
        /// </summary>
        private string GenerateDummyChart(string destFolder)
        {
            List<ChartSeries> series = new List<ChartSeries>();

            string title = "DummyApplication";
            series.Add(new ChartSeries(title, Brushes.Black));

            DataTable table = new DataTable();
            table.Columns.Add(WPFDashboard.Date, typeof(DateTime));
            table.Columns.Add(title, typeof(double));

            DateTime today = DateTime.Today;
            DateTime yestoday = today.AddDays(-1);

            table.Rows.Add(yestoday.AddDays(-2), 0);
            table.Rows.Add(yestoday.AddDays(-1), 0);

            ChartGenerator generator = new ChartGenerator();
            generator.ChartType = ChartType.ScatterLine;
            generator.Series = series;
            generator.Data = table;
            generator.HasLegend = false;

            generator.VerticalAxisLabel = WPFDashboard.Header_DataSizeInGb;
            generator.UseValueXY = true;

            generator.Axes.Add(DataTrendUtil.GetValueAxis(1.0f, 0f));
            generator.Axes.Add(DataTrendUtil.GetTimeAxis(yestoday, today, false));

            string filename = "ApplicationDataTrendReport.png";
            generator.GenrateToFile(Path.Combine(destFolder, filename));

            return new HtmlGenerator().GenerateImageContent(filename);
        }
    }
}

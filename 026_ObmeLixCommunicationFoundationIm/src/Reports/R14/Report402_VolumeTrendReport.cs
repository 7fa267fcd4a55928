/*
 * Builds the HTML volume trend report. DoGenerate reads the day parameters and asks dbService for
 * a trend entry, its data points, and per-node volume details. It then adds a chart image and a
 * node-grouped table of the details to the page. GenerateLineChart writes the chart as
 * VolumeTrendReport.png in destFolder and falls back to GenerateDummyChart, which writes the same
 * file, when there is nothing to plot. The HTML refers to the image only by file name, so the page
 * and the image must stay together in destFolder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

using System.IO;
using System.Windows.Media;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R14
{
    internal class Report402_VolumeTrendReport : DefaultReport
    {
        protected override string GetReportName()
        {
            return ObmeLix.UI.Dashboard.Resource.WPFDashboard.VolumeTrend_Title;
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            HtmlGenerator html = new HtmlGenerator();
            html.ReportName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VolumeTrend_Title;
            html.ReportDescription = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VolumeTrend_Description;
            html.ReportTime = DateTime.Now;

            // Both values come from paramList, with the report defaults used when a value is not
            // set; Convert.ToInt32 throws if a stored value is not numeric.
            int lastDays = Convert.ToInt32(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
            int forecastDays = Convert.ToInt32(paramList.GetValue(ReportParameters.Forecast, ReportParameterDefaultValues.Forecast));
            html.Contents.Add("<p>");
            html.Contents.Add(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            html.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            html.Contents.Add(PrintTemplateUtil.GetLastDays(lastDays));
            html.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            html.Contents.Add(PrintTemplateUtil.GetForecastDays(forecastDays));
            html.Contents.Add("</p>");

            VolumeTrendEntry vlmnEntry = null;
            VolumeTrendData[] vlmnData = null;
            VolumeTrendDetails[] vlmnDetails = null;

            // An exception from any of the queries below, including those in the per-node loop,
            // reaches the caller as DBErrorException.
            try
            {
                vlmnEntry = dbService.GetVolumeTrendEntry(NodeFilter, BranchParameters);
                // With no entry, vlmnData and vlmnDetails stay null, so the chart becomes the
                // dummy chart and the drill-in table has headers only.
                if (vlmnEntry != null)
                {
                    vlmnData = dbService.GetVolumeTrendData(NodeFilter, BranchParameters, vlmnEntry.StartTime, vlmnEntry.EndTime, null);

                    if (vlmnEntry.DataKeys != null && vlmnEntry.DataKeys.Length > 0)
                    {
                        List<VolumeTrendDetails> details = new List<VolumeTrendDetails>();

                        // Distinct makes sure each node is queried once, even when DataKeys holds
                        // several keys for the same node.
                        foreach (string nodeName in vlmnEntry.DataKeys.Select(item => item.NodeName).Distinct())
                        {
                            // Details are fetched as of the entry's EndTime, so the table shows
                            // the last measured point, not a forecast. A null result for a node
                            // adds no rows.
                            VolumeTrendDetails[] partail = dbService.GetVolumeTrendDetails(0, nodeName, vlmnEntry.EndTime);
                            if (partail != null)
                            {
                                details.AddRange(partail);
                            }
                        }

                        vlmnDetails = details.ToArray();
                    }
                }
            }
            catch (Exception)
            {
                throw new DBErrorException();
            }

            html.Contents.Add(GenerateLineChart(destFolder, vlmnData, vlmnEntry, lastDays, forecastDays));

            // vlmnDetails is only assigned when vlmnEntry is non-null, so EndTime can be read
            // here. For example, volumes of 100 GB and 50 GB with 40 GB and 10 GB used give 50 GB
            // used and 100 GB free in the title.
            if (vlmnDetails != null)
            {
                string title = string.Format(WPFDashboard.VolumeTrend_DrillinTitleFormat, DateTimeUtil.ToToolTipString(vlmnEntry.EndTime), DataSizeUtil.ByteToPrecisionGb(vlmnDetails.Sum(item => item.UsedSpaceInByte)),
                    DataSizeUtil.ByteToPrecisionGb(vlmnDetails.Sum(item => (item.VolumnSizeInByte - item.UsedSpaceInByte))));
                html.Contents.Add(PrintTemplateUtil.GetDrillinTitle(title));
            }

            // Called even when details are null, which yields a table with column headers and no
            // rows.
            html.Contents.Add(GenerateDrillin(vlmnDetails));
            // The page is written last, after the chart image it references is already in
            // destFolder.
            html.GenrateToFile(Path.Combine(destFolder, mainFilename));
        }

        private string GenerateDrillin(VolumeTrendDetails[] details)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(WPFDashboard.NodeName);
            dataTable.Columns.Add(WPFDashboard.VR_MountPoint);
            dataTable.Columns.Add(WPFDashboard.Header_VolumeSize);
            dataTable.Columns.Add(WPFDashboard.Header_VolumeUsedSpace);
            dataTable.Columns.Add(WPFDashboard.Header_VolumeFreeSpace);
            dataTable.Columns.Add(WPFDashboard.VR_VolumeUsedSpacePercent);

            if (details != null)
            {
                foreach (VolumeTrendDetails item in details)
                {
                    DataRow row = dataTable.NewRow();
                    row[WPFDashboard.NodeName] = item.NodeName;
                    row[WPFDashboard.VR_MountPoint] = item.MountPoint;
                    row[WPFDashboard.Header_VolumeSize] = DataSizeUtil.ByteToPrecisionGb(item.VolumnSizeInByte);
                    row[WPFDashboard.Header_VolumeUsedSpace] = DataSizeUtil.ByteToPrecisionGb(item.UsedSpaceInByte);
                    row[WPFDashboard.Header_VolumeFreeSpace] = DataSizeUtil.ByteToPrecisionGb(item.VolumnSizeInByte - item.UsedSpaceInByte);

                    // -1 marks a size of zero or less, where the ratio cannot be computed.
                    int percent = -1;
                    if (item.VolumnSizeInByte > 0)
                    {
                        // The cast truncates: 2 GB used of 3 GB gives 66, not 67.
                        percent = (int)((double)item.UsedSpaceInByte / (double)item.VolumnSizeInByte * 100.0);
                    }

                    // Any value outside 0..100, such as the -1 marker or used space larger than
                    // the volume, prints NotAvailable instead of a number.
                    string percentStr = percent >= 0 && percent <=100 ? string.Format("{0}%", percent) : WPFDashboard.NotAvailable;
                    row[WPFDashboard.VR_VolumeUsedSpacePercent] = percentStr;
                    dataTable.Rows.Add(row);
                }
            }

            // Rows are grouped by the node name column, so each node's mount points appear
            // together.
            return PrintTemplateUtil.GetGroupDataTable(dataTable, WPFDashboard.NodeName);
        }

        private string GenerateLineChart(string destFolder, VolumeTrendData[] data, VolumeTrendEntry entry, int lastDays, int forecastDays)
        {
            if (entry == null || data == null || data.Length == 0)
            {
                // With nothing to plot, an empty chart covering yesterday to today is still
                // written, so the page always has an image.
                return GenerateDummyChart(destFolder, DateTime.Today.AddDays(-1), DateTime.Today);
            }

            IHistoryDataBuffer spaceBuffer;
            IHistoryDataBuffer volumeBuffer;
            // Values from spaceBuffer go to the UsedSpace column and series below, and values from
            // volumeBuffer go to the FreeSpace column.
            VolumeTrendUtil.FillBuffers(data, entry.EndTime, out spaceBuffer, out volumeBuffer);  

            // The window starts lastDays before EndTime only when the history is longer than that.
            // For a 40-day history with lastDays 30 and forecastDays 7, the chart runs from
            // EndTime-30 to EndTime+7. A history shorter than one whole day gets no forecast, and
            // end stays at EndTime.
            DateTime start = (entry.EndTime - entry.StartTime).Days > lastDays ? entry.EndTime.AddDays(-lastDays) : entry.StartTime;
            DateTime end = (entry.EndTime - entry.StartTime).Days > 0 ? entry.EndTime.AddDays(forecastDays) : entry.EndTime;

            // if max is very close to min, chart will looks strange
            if (start == end)
            {
                // A zero-width window is widened to two days around the single point, so both axes
                // have a range.
                start = start.AddDays(-1);
                end = end.AddDays(1);
            }

            // Both buffers are sampled once per day over the same window. The results are keyed by
            // date and matched up below.
            var spaces = spaceBuffer.GetValue(start, end, TimeSpan.FromDays(1));
            var volumes = volumeBuffer.GetValue(start, end, TimeSpan.FromDays(1));
            // Mismatched sample counts, or no samples at all, fall back to the dummy chart over
            // the computed window.
            if (spaces.Count != volumes.Count || spaces.Count == 0)
            {
                return GenerateDummyChart(destFolder, start, end);
            }

            // ========================================
            // series
            // ========================================
            ChartSeries volumeSeries = new ChartSeries(WPFDashboard.Header_UsedSpace, Brushes.Blue);
            ChartSeries spaceSeries = new ChartSeries(WPFDashboard.Header_FreeSpace, Brushes.Magenta);

            List<ChartSeries> series = new List<ChartSeries>();
            series.Add(volumeSeries);
            series.Add(spaceSeries);

            // Each series gets one brush per chart row. Brushes are added only when a row is
            // added, which keeps each list in step with chartData.Rows.
            Dictionary<ChartSeries, List<Brush>> seriesDataPointFillList = new Dictionary<ChartSeries, List<Brush>>();
            seriesDataPointFillList.Add(volumeSeries, new List<Brush>());
            seriesDataPointFillList.Add(spaceSeries, new List<Brush>());

            // ========================================
            // data
            // ========================================
            DataTable chartData = new DataTable();
            chartData.Columns.Add(WPFDashboard.Date, typeof(DateTime));
            chartData.Columns.Add(WPFDashboard.Header_UsedSpace, typeof(double));
            chartData.Columns.Add(WPFDashboard.Header_FreeSpace, typeof(double));
            foreach (DateTime date in spaces.Keys)
            {
                // A date missing from volumes skips both the row and its brushes, which keeps the
                // fill lists aligned.
                if (volumes.ContainsKey(date))
                {
                    chartData.Rows.Add(date, DataSizeUtil.Precision(spaces[date]), DataSizeUtil.Precision(volumes[date]));

                    // Points before EndTime are measured and use solid colours. Points at or after
                    // EndTime are forecast and use the lighter colours. When there are fewer than
                    // two samples, the point is treated as measured.
                    bool isActual = date < entry.EndTime || spaces.Count < 2;
                    Brush volumeFill = isActual ? Brushes.Blue : Brushes.CornflowerBlue;
                    Brush spaceFill = isActual ? Brushes.Magenta : Brushes.Plum;

                    seriesDataPointFillList[volumeSeries].Add(volumeFill);
                    seriesDataPointFillList[spaceSeries].Add(spaceFill);
                }
            }

            // ========================================
            // chart
            // ========================================
            ChartGenerator chart = new ChartGenerator();
            // An area needs at least two points, so a single row is drawn as a point line.
            chart.ChartType = (chartData.Rows.Count > 1 ? ChartType.Area : ChartType.PointLine);
            chart.Series = series;
            chart.LineThickness = DataTrendUtil.LineThickness;
            chart.Data = chartData;
            chart.SeriesDataPointFillList = seriesDataPointFillList;

            chart.HasLegend = true;
            chart.LegendType = LegendType.Custom;
            chart.CustomLegendFillList = GetLegendFillList();
            chart.CustomLegendData = GetLegendData();

            chart.VerticalAxisLabel = WPFDashboard.Header_DataSizeInGb;

            chart.UseValueXY = true;
            // The axis top is the larger of the two buffers' maxima over the window. The bottom is
            // 0 unless volumeBuffer's minimum is negative, in which case that minimum is used.
            KeyValuePair<double, double> volumeMinMax = AxisSizeUtil.GetMinAndMaxValue(spaceBuffer, start, end);
            KeyValuePair<double, double> spaceMinMax = AxisSizeUtil.GetMinAndMaxValue(volumeBuffer, start, end);
            double max = Math.Max(volumeMinMax.Value, spaceMinMax.Value);
            double min = spaceMinMax.Key < 0 ? spaceMinMax.Key : 0;
            chart.Axes.Add(DataTrendUtil.GetValueAxis(max, min));
            chart.Axes.Add(DataTrendUtil.GetTimeAxis(start, end, false));

            // The fixed name overwrites any earlier image in destFolder and matches the name used
            // by GenerateDummyChart.
            string imagename = "VolumeTrendReport.png";
            chart.GenrateToFile(Path.Combine(destFolder, imagename));

            return new HtmlGenerator().GenerateImageContent(imagename);
        }

        /// <summary>
        /// The colours match the solid, measured-point brushes of the used and free series, and are
        /// in the same order as GetLegendData.
        /// </summary>
        private List<Brush> GetLegendFillList()
        {
            return new List<Brush>()
                { Brushes.Blue, Brushes.Magenta };
        }

        private CustomLegendItem[] GetLegendData()
        {
            // Each item has one text column. Index 0 is used space and index 1 is free space,
            // matching the fill list order.
            CustomLegendItem[] legends = new CustomLegendItem[2];
            
            legends[0] = new CustomLegendItem(1);
            legends[0].ColumnTexts[0] = WPFDashboard.Header_UsedSpace;    
        
            legends[1] = new CustomLegendItem(1);
            legends[1].ColumnTexts[0] = WPFDashboard.Header_FreeSpace;

            return legends;
        }


        private string GenerateDummyChart(string destFolder, DateTime start, DateTime end)
        {
            // ========================================
            // series
            // ========================================
            const string DummyChartSeries = "DummyVolumeSpace";

            List<ChartSeries> series = new List<ChartSeries>();
            series.Add(new ChartSeries(DummyChartSeries, Brushes.Black));

            // ========================================
            // data
            // ========================================
            DataTable chartData = new DataTable();
            chartData.Columns.Add(WPFDashboard.Date, typeof(DateTime));
            chartData.Columns.Add(DummyChartSeries, typeof(double));

            // Both zero points are dated before start, the left end of the time axis, so the chart
            // shows labelled empty axes rather than data.
            chartData.Rows.Add(start.AddDays(-2), 0);
            chartData.Rows.Add(start.AddDays(-1), 0);

            // ========================================
            // chart
            // ========================================
            ChartGenerator chart = new ChartGenerator();
            chart.ChartType = ChartType.ScatterLine;
            chart.Series = series;
            chart.Data = chartData;

            chart.HasLegend = true;
            chart.LegendType = LegendType.Custom;
            chart.CustomLegendFillList = GetLegendFillList();
            chart.CustomLegendData = GetLegendData();

            chart.VerticalAxisLabel = WPFDashboard.Header_DataSizeInGb;

            chart.UseValueXY = true;
            // A fixed 0..1 value range is used, since there are no real sizes to scale to.
            chart.Axes.Add(DataTrendUtil.GetValueAxis(1, 0));
            chart.Axes.Add(DataTrendUtil.GetTimeAxis(start, end, false));

            string imagename = "VolumeTrendReport.png";
            chart.GenrateToFile(Path.Combine(destFolder, imagename));

            return new HtmlGenerator().GenerateImageContent(imagename);
        }
    }
}

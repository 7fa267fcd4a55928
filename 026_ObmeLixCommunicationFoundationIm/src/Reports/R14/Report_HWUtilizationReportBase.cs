/*
 * Builds an HTML hardware-utilization report with a trend chart and an optional drill-in table,
 * leaving the title, data queries, columns and labels to subclasses. DoGenerate reads the view
 * mode first, then writes the filter header and asks the subclass for summary data. It renders
 * that data as a PNG line chart next to the main file. When drill-in listing is on, it fetches
 * details for the last point in the summary. GenerateDrillin then turns those objects into a table
 * by reading properties through reflection. ViewMode is shared state that the title, axis and
 * date-type helpers all read, so it must be set before they run.
 */
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using Infragistics.Windows.Chart;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Media;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.R14
{
    /// <summary>
    /// Subclasses supply the text, the column layout and the two queries; this base class owns the
    /// layout and charting.
    /// </summary>
    abstract class Report_HWUtilizationReportBase :DefaultReport
    {
        protected abstract string Title { get; }
        protected abstract string Description { get; }
        protected abstract string AxisValueLabel { get; }

        /// <summary>
        /// When true, the Y axis is pinned from 0 to a rounded maximum; an override returning false
        /// leaves the Y axis to the chart's own range.
        /// </summary>
        protected virtual bool IsFixedAxisValue
        {
            get { return true; }
        }

        protected abstract string GetDrillinTitle(DateTime time, double value);
        protected abstract GridViewColumnHeaderDefinition[] Columns { get; }
        protected abstract TrendLineData GetSummary();
        protected abstract IEnumerable<object> GetDetails(DateTime time);

        /// <summary>
        /// Set from the report parameters at the start of DoGenerate, before GetSummary and
        /// GetDetails run, so subclasses can read it inside those calls.
        /// </summary>
        protected string ViewMode { get; set; }

        /// <summary>
        /// Any mode other than Day, including an unset one, falls through to the weekly text.
        /// </summary>
        protected string GetDrillinTitleTimeDesc(DateTime dt)
        {
            if (ViewMode == ReportParameterValues.Day)
                return DateTimeUtil.ToDailyText(dt);
            return DateTimeUtil.ToWeeklyText(dt);
        }

        protected DateType DateType
        {
            // The reverse test of GetDrillinTitleTimeDesc: anything other than Week maps to Day.
            get { return ViewMode == ReportParameterValues.Week ? DateType.Week : DateType.Day; }
        }

        protected override string GetReportName()
        {
            return this.Title;    
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            HtmlGenerator webReportGenerator = new HtmlGenerator();
            webReportGenerator.ReportName = Title;
            webReportGenerator.ReportDescription = Description;
            webReportGenerator.ReportTime = DateTime.Now;
            // Must come before GetSummary and charting, which read ViewMode through DateType and
            // AddAxis.
            ViewMode = paramList.GetValue(ReportParameters.ViewMode, ReportParameterDefaultValues.ViewMode);

            webReportGenerator.Contents.Add("<p>");
            webReportGenerator.Contents.Add(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            webReportGenerator.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            webReportGenerator.Contents.Add(PrintTemplateUtil.GetFilter(string.Format("{0} {1}", WPFDashboard.Label_DateMode, ViewMode == ReportParameterValues.Week ? WPFDashboard.Utilization_WeekMode : WPFDashboard.Utilization_DayMode)));
            webReportGenerator.Contents.Add("</p>");

            TrendLineData summaryData = null;
            try
            {
                summaryData = GetSummary();
            }
            catch (Exception)
            {
                // Any query failure, whatever its type, surfaces as DBErrorException and the
                // original exception is not passed on.
                throw new DBErrorException();
            }

            // A missing Start, or a Start after End, would give an invalid time axis, so these are
            // treated as a database error.
            if (summaryData == null || summaryData.Start == default(DateTime) || summaryData.Start > summaryData.End)
            {
                throw new DBErrorException();
            }

            // Computed before GenerateLineChart, which can swap empty Data for a one-point
            // placeholder; after that call the flag would no longer show that there was no data.
            bool hasSummary = summaryData != null && summaryData.Data != null && summaryData.Data.Count > 0;

            webReportGenerator.Contents.Add(GenerateLineChart(destFolder, summaryData));

            if (ListDrillinData)
            {
                if (!hasSummary)
                {
                    webReportGenerator.Contents.Add(PrintTemplateUtil.GetDrillinTitle(WPFDashboard.TableStatus_NoData));
                }
                else
                {
                    // Drill-in covers only the last key that Data.Keys yields; its value is passed
                    // along for the heading.
                    DateTime time = summaryData.Data.Keys.Last();
                    webReportGenerator.Contents.Add(PrintTemplateUtil.GetDrillinTitle(GetDrillinTitle(time, summaryData.Data[time])));

                    var datails = GetDetails(time);
                    webReportGenerator.Contents.Add(this.GenerateDrillin(datails));
                }
            }

            webReportGenerator.GenrateToFile(Path.Combine(destFolder, mainFilename));
        }

        /// <summary>
        /// Reads a public property by name through reflection. A null or empty name returns the
        /// object itself, and an unknown property gives null rather than throwing.
        /// </summary>
        private object GetValue(object obj, string propertyName)
        {
            if (obj == null)
                return null;

            if(string.IsNullOrEmpty(propertyName))
                return obj;

            var pInfo = obj.GetType().GetProperty(propertyName);
            if (pInfo == null)
                return null;

            return pInfo.GetValue(obj, null);
        }

        /// <summary>
        /// The table has a node-name column followed by one column per header. Header texts must be
        /// unique and must differ from the node-name column, because DataTable rejects duplicate
        /// column names.
        /// </summary>
        private string GenerateDrillin(IEnumerable<object> details)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(WPFDashboard.NodeName);
            if (Columns != null)
            {
                foreach (GridViewColumnHeaderDefinition header in Columns)
                {
                    dt.Columns.Add(header.Header);
                }
            }
            if (details != null)
            {
                foreach (object d in details)
                {
                    DataRow dr = dt.NewRow();
                    dr[WPFDashboard.NodeName] = GetValue(d, "NodeName");
                    if (Columns != null)
                    {
                        foreach (GridViewColumnHeaderDefinition header in Columns)
                        {
                            object value = GetValue(d, header.BindingPath);
                            if (header.Converter != null)
                            {
                                // Called like a WPF value converter, with the target type and
                                // culture passed as null.
                                value = header.Converter.Convert(value, null, header.ConverterParameters, null);
                            }
                            dr[header.Header] = value;
                        }
                    }

                    dt.Rows.Add(dr);
                }
            }

            return PrintTemplateUtil.GetDataTable(dt);
        }

        private string GenerateLineChart(string destFolder, TrendLineData summaryData)
        {
            // Placeholder point dated the day before Start with value 0. It gives the chart
            // something to draw and keeps Values.Max() below from throwing on an empty sequence.
            if (summaryData.Data == null || summaryData.Data.Count == 0)
            {
                summaryData.Data = new SortedDictionary<DateTime, double>();
                summaryData.Data.Add(summaryData.Start.AddDays(-1), 0);
            }

            // A single purple legend entry labelled for all nodes, matching the colour used by
            // every series.
            List<Brush> lengend = new List<Brush>();
            {
                lengend.Add(Brushes.Purple);
            }
            CustomLegendItem[] customLegendItems = new CustomLegendItem[]
                {
                    new CustomLegendItem(1),
                }; 
            
            {
                customLegendItems[0].ColumnTexts[0] = WPFDashboard.String_AllNodes;
            }

            List<ChartSeries> seriesList = new List<ChartSeries>();
            Dictionary<ChartSeries, ChartType> ChartTypeDict = new Dictionary<ChartSeries, ChartType>();
            List<Brush> pointFillList = null;

            DataTable dataSource = new DataTable();
            dataSource.Columns.Add(WPFDashboard.Date, typeof(DateTime));

            // Each dictionary returned here becomes its own series, so several segments draw as
            // separate lines of the same colour.
            IEnumerable<IDictionary<DateTime, double>> discreteData = HWUtilizationReportUtil.GetDiscreteLineData(summaryData.Data, DateType);
            // With only one segment, every point gets an explicit purple fill, one brush per
            // point.
            if (discreteData.Count() == 1)
            {
                pointFillList = new  List<Brush>();
                foreach(var item in discreteData.First())
                {
                    pointFillList.Add(Brushes.Purple);
                }
            }
            int index = 0;
            foreach (var data in discreteData)
            {
                // Series names are the axis label plus a counter; with label X, segments are named
                // X0, X1 and so on, and the same names serve as data columns.
                string seriesName = AxisValueLabel + index++;
                var series = new ChartSeries(seriesName, Brushes.Purple);
                seriesList.Add(series);
                // A segment holding a single point cannot form a line, so it is drawn as a point.
                ChartTypeDict.Add(series, data.Count == 1 ? ChartType.PointChartType : ChartType.LineChartType);
                dataSource.Columns.Add(seriesName, typeof(double));
            }

            index = 0;
            foreach (var data in discreteData)
            {
                string valueColName = AxisValueLabel + index++;
                foreach (var kvPair in data)
                {
                    // One row per point, with only that segment's column filled and the other
                    // series columns left null. The row count is therefore the total number of
                    // points across all segments.
                    DataRow dataRow = dataSource.NewRow();
                    dataRow[WPFDashboard.Date] = HWUtilizationReportUtil.GetAxisTime(kvPair.Key, DateType);
                    dataRow[valueColName] = kvPair.Value;
                    dataSource.Rows.Add(dataRow);
                }
            }

            ChartGenerator chartGen = new ChartGenerator();
            // The whole chart falls back to points only when exactly one row exists in total.
            chartGen.ChartType = dataSource.Rows.Count == 1 ? ChartType.PointChartType : ChartType.LineChartType;
            chartGen.SeriesChartTypes = ChartTypeDict;
            chartGen.Series = seriesList;
            chartGen.LineThickness = DataTrendUtil.LineThickness;
            chartGen.Data = dataSource;
            if (pointFillList != null)
                chartGen.DataPointFillList = pointFillList;
            chartGen.HasLegend = true;
            chartGen.LegendType = LegendType.Custom;
            chartGen.CustomLegendFillList = lengend;
            chartGen.CustomLegendData = customLegendItems;
            chartGen.VerticalAxisLabel = AxisValueLabel;
            chartGen.UseValueXY = true;

            AddAxis(chartGen, summaryData.Start, summaryData.End, summaryData.Data.Values.Max());

            // The name is fixed, and the HTML image tag refers to this same name inside
            // destFolder.
            String IMAGE_NAME = "HardwareUtilizationReport.png";
            chartGen.GenrateToFile(Path.Combine(destFolder, IMAGE_NAME));
            string content = new HtmlGenerator().GenerateImageContent(IMAGE_NAME);

            string tpl = string.Empty;
            if(ViewMode == ReportParameterValues.Day)
                tpl = string.Format("<p>{0:d} - {1:d}</p>", summaryData.Start, summaryData.End.AddDays(-1));

            return string.Format("{0}{1}", tpl, content);
        }

        private void AddAxis(ChartGenerator chartGen, DateTime start, DateTime end, double maxValue)
        {
            if (IsFixedAxisValue)
            {
                Axis valueAxis = new Axis();
                valueAxis.AxisType = AxisType.PrimaryY;
                valueAxis.Minimum = 0;
                valueAxis.Maximum = HWUtilizationReportUtil.GetAxisMaximum(maxValue);
                // Five equal intervals; a maximum of 100 would give ticks every 20.
                valueAxis.Unit = valueAxis.Maximum / 5.0;
                valueAxis.AutoRange = false;

                chartGen.Axes.Add(valueAxis);
            }

            Axis timeAxis = new Axis();
            timeAxis.AxisType = AxisType.PrimaryX;
            // The X axis is numeric because UseValueXY is on, so dates become OLE Automation day
            // numbers, in which one unit equals one day.
            timeAxis.Minimum = start.ToOADate();
            timeAxis.Maximum = end.ToOADate();
            // One tick per week in week mode and one per day otherwise, in OLE Automation day
            // units.
            timeAxis.Unit = ViewMode == ReportParameterValues.Week ? 7 : 1;
            timeAxis.AutoRange = false;
            if (ViewMode == ReportParameterValues.Week)
            {
                timeAxis.Label.Format = DateTimeUtil.AxisDailyFormat;
            }
            else
            {
                timeAxis.Label.Format = DateTimeUtil.AxisHourlyFormat;
            }

            chartGen.Axes.Add(timeAxis);
        }
    }
}

/*
 * Renders a chart image from a DataTable. The caller sets series definitions, data and display
 * options, then calls GenrateToFile. That call validates the settings, builds a fresh ChartWindow,
 * adds one chart series per ChartSeries and one data point per row and series column, builds the
 * legend, shows the window, saves it to the file and closes it. Column 0 of every row supplies the
 * category label (or X value), and column i supplies the values of Series[i-1]. Chart and Legend
 * read through the window field, which is set only while GenrateToFile runs and is null before the
 * first call and after each call. Axes persists across calls and is added to every generated
 * chart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Infragistics.Windows.Chart;
using System.Data;
using System.Windows.Controls;
using System.Windows;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.Helpers
{
    public class ChartGenerator
    {
        #region private fields

        /// <summary>
        /// Window holding the chart and legend; created at the start of each GenrateToFile and
        /// released at its end.
        /// </summary>
        private ChartWindow chartWindow;
        /// <summary>
        /// When one series is plotted and no fill lists are given, each point gets its own color
        /// from ColorUtil; it also decides how a custom legend's fills are derived for a single
        /// series.
        /// </summary>
        private bool varyColorsByPoint = true;
        private bool hasLegend = true;
        private bool isLegendHasValue = true;
        private string horizontalAxisLabel = "";
        private string verticalAxisLabel = "";

        private ChartType chartType;

        private List<ChartSeries> seriesList;

        private DataTable dataTable;

        /// <summary>
        /// Per-row fills, read only when there is a single series and no SeriesDataPointFillList;
        /// it must hold at least one brush per data row or generation throws.
        /// </summary>
        private List<Brush> dataPointFillList;

        /// <summary>
        /// Auto is resolved during generation to DataPoints for one series and to Series otherwise;
        /// Custom requires CustomLegendData.
        /// </summary>
        private LegendType legendType = LegendType.Auto;
        private CustomLegendItem[] customLegendData;
        /// <summary>
        /// Fills for the custom legend; when null they are derived from the generated points or
        /// series.
        /// </summary>
        private List<Brush> customLegendFillList;
        /// <summary>
        /// When true, the data table is passed to the save call together with the file path.
        /// </summary>
        private bool printDataAsTable = false;

        /// <summary>
        /// Set only by the constructor; lets the window height follow its content between 768 and
        /// 1024.
        /// </summary>
        private bool autoHeight;

        #endregion 

        #region constructors

        public ChartGenerator()
        {
            this.Axes = new List<Axis>();
        }

        public ChartGenerator(bool autoHeight)
        {
            this.Axes = new List<Axis>();
            this.autoHeight = autoHeight;
        }

        #endregion


        #region public properties
        public ChartType ChartType
        {
            get { return chartType; }
            set
            {
                chartType = value;
            }
        }

        public List<ChartSeries> Series
        {
            get { return seriesList; }
            set
            {
                seriesList = value;
            }
        }

        public DataTable Data
        {
            get { return dataTable; }
            set
            {
                dataTable = value;
            }
        }

        public bool VaryColorsByPoint
        {
            get { return varyColorsByPoint; }
            set { varyColorsByPoint = value; }
        }


        public List<Brush> DataPointFillList
        {
            get { return dataPointFillList; }
            set { dataPointFillList = value; }
        }

        /// <summary>
        /// Per-series fills indexed by row number. When set, they take precedence over
        /// DataPointFillList and VaryColorsByPoint for every series. A list shorter than the row
        /// count leaves the later points without an explicit fill.
        /// </summary>
        public Dictionary<ChartSeries, List<Brush>> SeriesDataPointFillList
        {
            get;
            set;
        }

        public LegendType LegendType
        {
            get { return legendType; }
            set { legendType = value; }
        }

        public bool HasLegend
        {
            get { return hasLegend; }
            set { hasLegend = value; }
        }

        public bool IsLegendHasValue
        {
            get { return isLegendHasValue; }
            set { isLegendHasValue = value; }
        }

        public string HorizontalAxisLabel
        {
            get { return horizontalAxisLabel; }
            set { horizontalAxisLabel = value; }
        }

        public string VerticalAxisLabel
        {
            get { return verticalAxisLabel; }
            set { verticalAxisLabel = value; }
        }

        public CustomLegendItem[] CustomLegendData
        {
            get { return customLegendData; }
            set
            {
                customLegendData = value;
            }
        }

        public List<Brush> CustomLegendFillList
        {
            get { return customLegendFillList; }
            set { customLegendFillList = value; }
        }

        public bool PrintDataAsTable
        {
            get { return printDataAsTable; }
            set { printDataAsTable = value; }
        }
        #endregion 

        #region hidden existent chart properties
        public XamChart Chart
        {
            get { return chartWindow.Chart; }
        }

        public ItemsControl Legend
        {
            get { return chartWindow.Legend; }
        }

        /// <summary>
        /// Extra axes added to the chart on every generation; the constructors create the list, and
        /// it is never cleared here.
        /// </summary>
        public List<Axis> Axes
        {
            get;
            private set;
        }
        #endregion

        /// <summary>
        /// When set, the first column of each row is used as the X value and
        /// the series column as the Y value of the data point; rows whose
        /// series value is not numeric are skipped.
        /// </summary>
        public bool UseValueXY { get; set; }

        /// <summary>
        /// This property is used to set the LineThickness of the series line
        /// </summary>
        public double? LineThickness { get; set; }

        /// <summary>
        /// Optional per-series chart type overrides, looked up with the ChartSeries objects from
        /// Series; series without an entry use ChartType.
        /// </summary>
        public Dictionary<ChartSeries, ChartType> SeriesChartTypes { get; set; }

        #region public methods
        /// <summary>
        /// Builds the chart in a new window and writes it to filePath. Series and Data must be set,
        /// and Data needs one column more than there are series: three series need at least four
        /// columns, and any extra columns are ignored.
        /// </summary>
        public void GenrateToFile(string filePath)
        {
            this.chartWindow = new ChartWindow();
            //// set some custom values for used when chart windows size autoheight
            if (this.autoHeight)
            {
                // NaN height lets the window size itself to its content within the min/max bounds.
                this.chartWindow.Height = double.NaN;
                this.chartWindow.MinHeight = 768;
                this.chartWindow.MaxHeight = 1024;
            }
            #region checks and exceptions
            if (filePath == null)
            {
                throw new ArgumentNullException("filePath");
            }

            if (filePath.Trim().Length == 0)
            {
                throw new ArgumentException("The specified path is not valid.", "filePath");
            }

            if (seriesList == null)
            {
                throw new ArgumentException("Series is null, please set it first.", "Series");
            }

            if (dataTable == null)
            {
                throw new ArgumentException("Data is null, please set it first.", "Data");
            }

            // Column 0 holds the category, so n series need n + 1 columns.
            if (dataTable.Columns.Count < seriesList.Count + 1)
            {
                throw new ArgumentException("Data doesn't match series count.", "Data/Series");
            }

            // The fill list is indexed by row below, so it needs one brush per row; this is
            // checked only for a single series, the only case that reads it.
            if (seriesList.Count == 1 && dataPointFillList != null && dataPointFillList.Count < dataTable.Rows.Count)
            {
                throw new ArgumentException("Data doesn't match fill count.", "Data/DataPointFillList");
            }

            if (legendType == LegendType.Custom && customLegendData == null)
            {
                throw new ArgumentException("No custom legend data.", "LegendType/CustomLegendData");
            }
            #endregion


            #region generate chart

            // Series outline is white for column charts and black for every other type.
            Color foregroundColor = (chartType == ChartType.Column)
               ? Colors.White : Colors.Black;

            int seriesIndex = 0;
            Series series;
            foreach (var tempSeries in seriesList)
            {
                series = new Series();
                series.Label = tempSeries.Name;
                series.Fill = tempSeries.Fill;
                series.Stroke = new SolidColorBrush(foregroundColor);
                if (LineThickness != null)
                {
                    series.StrokeThickness = LineThickness.Value;
                }
                if (SeriesChartTypes != null && SeriesChartTypes.ContainsKey(tempSeries))
                {
                    series.ChartType = SeriesChartTypes[tempSeries];
                }
                else
                {
                    series.ChartType = chartType;
                }

                // Series are added in Series order, so Chart.Series[k] matches Series[k] and data
                // column k + 1.
                Chart.Series.Add(series);

                seriesIndex++;
            }

            int totalRow = dataTable.Rows.Count;
            //// add data
            for (int rowIndex = 0; rowIndex < totalRow; rowIndex++)
            {
                DataRow row = dataTable.Rows[rowIndex];
                string category = "";
                object dateValue = null;
                // Index 0 reads the category column; each later index is a value column for chart
                // series index - 1.
                for (int seriesIdx = 0; seriesIdx < seriesList.Count + 1; seriesIdx++)
                {
                    if (seriesIdx == 0)
                    {
                        category = row[seriesIdx].ToString();
                        // The raw cell is kept so that UseValueXY can plot it as the X value
                        // without conversion.
                        dateValue = row[seriesIdx];
                    }
                    else
                    {
                        DataPoint dataPoint = new DataPoint();
                        double doubleValue;
                        // Parsing goes through ToString, so string columns holding numbers work as
                        // well as numeric columns; on failure doubleValue is 0.
                        bool canConvertDoubleValue = double.TryParse(row[seriesIdx].ToString(), out doubleValue);
                        // With UseValueXY an unparsable cell drops the point, so that series can
                        // end up with fewer points than rows. Without it the point is still
                        // plotted: a cell of "n/a" yields a point of value 0 labelled with the
                        // row's category.
                        if (!canConvertDoubleValue && this.UseValueXY)
                        {
                            continue;
                        }
                        if (this.UseValueXY)
                        {
                            //// find out actually X, Y
                            dataPoint.ChartParameters.Add(ChartParameterType.ValueX, dateValue);
                            dataPoint.ChartParameters.Add(ChartParameterType.ValueY, doubleValue);
                        }
                        else
                        {
                            dataPoint.Label = category;
                            dataPoint.Value = doubleValue;
                        }

                        // Fill precedence is: the per-series list by row index; then, for a single
                        // series, DataPointFillList; then a generated color when VaryColorsByPoint
                        // is set. With several series and no per-series list, points get no
                        // explicit fill.
                        if (SeriesDataPointFillList != null)
                        {
                            ChartSeries currSeries = seriesList[seriesIdx - 1];
                            if (SeriesDataPointFillList.ContainsKey(currSeries))
                            {
                                if (SeriesDataPointFillList[currSeries].Count > rowIndex)
                                {
                                    dataPoint.Fill = SeriesDataPointFillList[currSeries][rowIndex];
                                }

                            }
                        }
                        else if (seriesList.Count == 1)
                        {
                            if (dataPointFillList != null)
                            {
                                // Indexed by row rather than by point count; the earlier check
                                // guarantees the list is long enough.
                                dataPoint.Fill = dataPointFillList[rowIndex];
                            }
                            else
                            {
                                if (varyColorsByPoint)
                                {
                                    // ColorUtil picks the color from the total row count and this
                                    // row's index.
                                    dataPoint.Fill = ColorUtil.GetColor(totalRow, rowIndex);
                                }
                            }
                        }
                        // seriesIdx - 1 is the chart series created for this data column.
                        Chart.Series[seriesIdx - 1].DataPoints.Add(dataPoint);
                    }
                }
            }


            // set axis labels
            chartWindow.HorizontalAxisLabel = horizontalAxisLabel;
            chartWindow.VerticalAxisLabel = verticalAxisLabel;

            //// add extra axes to the chart
            if (Axes != null && Axes.Count != 0)
            {
                foreach (Axis axis in Axes)
                {
                    Chart.Axes.Add(axis);
                }
            }


            // make legend data
            List<LegendObject> legendData = new List<LegendObject>();

            // Resolved into a local so that Auto stays configured for later calls instead of being
            // replaced.
            LegendType tempLegendType = legendType;
            if (legendType == LegendType.Auto)
            {
                tempLegendType = seriesList.Count == 1 ? LegendType.DataPoints : LegendType.Series;
            }
            // One legend entry per series with its fill; counts are turned off for this layout.
            if (tempLegendType == LegendType.Series)
            {
                foreach (Series s in Chart.Series)
                {
                    LegendObject legend = new LegendObject();
                    legend.Name = s.Label;
                    legend.Color = s.Fill;
                    legend.Count = 0;
                    legendData.Add(legend);
                }
                chartWindow.IsLegendHasCount = false;
                Legend.ItemsSource = legendData.ToArray();
            }
            else if (tempLegendType == LegendType.DataPoints)
            {
                // Only the first series is listed, one entry per point with the point value as its
                // count; a point without its own fill falls back to the series fill.
                foreach (DataPoint pt in Chart.Series[0].DataPoints)
                {
                    LegendObject legend = new LegendObject();
                    legend.Name = pt.Label;
                    legend.Color = pt.Fill;
                    legend.Count = pt.Value;

                    if (legend.Color == null)
                    {
                        legend.Color = Chart.Series[0].Fill;
                    }

                    legendData.Add(legend);
                }
                chartWindow.IsLegendHasCount = true;
                Legend.ItemsSource = legendData.ToArray();
            }
            else if (tempLegendType == LegendType.Custom)
            {
                List<Brush> fills = null;

                //// if customLegendFillList isn't set,
                //// build one from the series setting:
                //// data point colors for a single series,
                //// series colors otherwise
                if (customLegendFillList == null)
                {
                    // Derived fills, in order: for one series, each point's own fill when colors
                    // vary by point; for one series otherwise, the series fill repeated once per
                    // point; for several series, one fill per series.
                    fills = new List<Brush>();

                    if (Series.Count == 1)
                    {
                        if (varyColorsByPoint)
                        {
                            foreach (DataPoint pt in Chart.Series[0].DataPoints)
                            {
                                fills.Add(pt.Fill);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < Chart.Series[0].DataPoints.Count; i++)
                            {
                                fills.Add(Chart.Series[0].Fill);
                            }
                        }
                    }
                    else
                    {
                        foreach (Series s in Chart.Series)
                        {
                            fills.Add(s.Fill);
                        }
                    }
                }
                else
                {
                    fills = customLegendFillList;
                }

                // The window draws the custom legend from these items and fills, so the bound item
                // source is cleared.
                chartWindow.UseCustomLegend = true;
                chartWindow.SetCustomLegendData(customLegendData, fills);
                Legend.ItemsSource = null;
            }

            Legend.Visibility = hasLegend ? Visibility.Visible : Visibility.Collapsed;
            // The window is shown before saving and closed afterwards; clearing the reference
            // makes Chart and Legend unavailable until the next call.
            chartWindow.Show();
            if (PrintDataAsTable)
            {
                chartWindow.SaveChartToFile(filePath,Data);
            }
            else
            {
                chartWindow.SaveChartToFile(filePath);
            }
            
            chartWindow.Close();
            chartWindow = null;
            #endregion
        }
        #endregion

        #region nested type
        /// <summary>
        /// Item bound into the legend's ItemsSource; Count carries the point value for data-point
        /// legends and 0 for series legends.
        /// </summary>
        class LegendObject
        {
            private string name = "";
            private Brush color = Brushes.Transparent;
            private double count = 0;

            public string Name
            {
                get { return name; }
                set { this.name = value; }
            }

            public Brush Color
            {
                get { return color; }
                set { color = value; }
            }

            public double Count
            {
                get { return count; }
                set { count = value; }
            }
        }
        #endregion

    }

    #region tester

    /// <summary>
    /// Manual check that plots one ChartSeries over a table of four string columns holding random
    /// values 0..149; only column 1 is plotted, its values parsed from text.
    /// </summary>
    static class ChartGeneratorTester
    {
        public static void Test()
        {
            Random rd = new Random();
            List<ChartSeries> seriesList = new List<ChartSeries>();
            seriesList.Add(new ChartSeries("ActiveX", Brushes.Red));

            DataTable table = new DataTable();
            table.Columns.Add("WeekNo", typeof(string));
            table.Columns.Add("ActiveX", typeof(string));
            table.Columns.Add("Java", typeof(string));
            table.Columns.Add("Net", typeof(string));

            for (int i = 0; i < 5; i++)
            {
                DataRow row = table.NewRow();
                row[0] = "Week " + i;
                row[1] = rd.Next(150);
                row[2] = rd.Next(150);
                row[3] = rd.Next(150);

                table.Rows.Add(row);
            }

            ChartGenerator helper = new ChartGenerator()
            {
                ChartType = ChartType.Column,
                Series = seriesList,
                Data = table,
                VerticalAxisLabel = "People"
            };

            helper.GenrateToFile("D:\\abc.png");

        }
    }

    #endregion

}

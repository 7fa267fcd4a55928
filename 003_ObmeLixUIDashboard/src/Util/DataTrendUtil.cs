/*
 * Helpers for the trend line charts built on Infragistics Series and Axis objects. The reset
 * methods replace a series' points with two zero-valued placeholders dated before the start, and
 * can also fix the axis ranges. SetAxisDateRange and ResetAxisX express date ranges as OLE
 * Automation dates, in which one unit is one day. Other methods build the localized view-mode and
 * forecast labels and an empty "no data" series.
 */
using System;
using ObmeLix.UI.Dashboard.Resource;
using Infragistics.Windows.Chart;
using System.Windows.Media;
using System.Windows;
using ObmeLix.UI.Dashboard.Common.Controls;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class DataTrendUtil
    {
        public const double HourlyLineThickness = 3.0;
        public const double LineChartThickness = 4.0;
        public const double SelectedLineThickness = 6.0;

        /// <summary>
        /// Update the placeholder point for a line chart series, to avoid the chart immediately ploting data when only several data points are available       
        /// </summary>
        /// <param name="series">the series</param>
        /// <param name="start">the current start time</param>
        /// <param name="end">the current end time</param>
        public static void ResetScatterLineSeries(Series series, DateTime start, DateTime end)
        {
            if (series == null)
                return;

            // Existing points are dropped, so afterwards the series holds only the two
            // placeholders. For a start on day D they sit at D−2 and D−1 with Y 0, both earlier
            // than start.
            series.DataPoints.Clear();
            DataPoint dummyDataPoint = new DataPoint();
            dummyDataPoint.ChartParameters.Add(ChartParameterType.ValueX, start.AddDays(-2));
            dummyDataPoint.ChartParameters.Add(ChartParameterType.ValueY, 0.0);
            series.DataPoints.Add(dummyDataPoint);

            dummyDataPoint = new DataPoint();
            dummyDataPoint.ChartParameters.Add(ChartParameterType.ValueX, start.AddDays(-1));
            dummyDataPoint.ChartParameters.Add(ChartParameterType.ValueY, 0.0);
            series.DataPoints.Add(dummyDataPoint);
        }

        /// <summary>
        /// Update the placeholder point for a line chart series, to avoid the chart immediately ploting data when only several data points are available
        /// Use the first data point as the base date time
        /// </summary>
        /// <param name="series">the series</param>
        public static void ResetScatterLineSeries(Series series)
        {
            if (series == null || series.DataPoints.Count == 0)
                return;

            // The base time is taken from the first chart parameter of the first point, which is
            // its X value only when ValueX was added before ValueY, as the methods here do.
            object time = series.DataPoints[0].ChartParameters[0].Value;
            // A series whose first value is not a DateTime, such as a numeric X, is left unchanged
            // rather than cleared.
            if (!(time is DateTime))
                return;

            DateTime start = (DateTime)time;

            series.DataPoints.Clear();
            DataPoint dummyDataPoint = new DataPoint();
            dummyDataPoint.ChartParameters.Add(ChartParameterType.ValueX, start.AddDays(-2));
            dummyDataPoint.ChartParameters.Add(ChartParameterType.ValueY, 0);
            series.DataPoints.Add(dummyDataPoint);

            dummyDataPoint = new DataPoint();
            dummyDataPoint.ChartParameters.Add(ChartParameterType.ValueX, start.AddDays(-1));
            dummyDataPoint.ChartParameters.Add(ChartParameterType.ValueY, 0);
            series.DataPoints.Add(dummyDataPoint);
        }

        /// <summary>
        /// Update the placeholder point for line chart, to avoid the chart immediately ploting data when only several data points are available
        /// </summary>
        /// <param name="series">the series</param>
        /// <param name="axisX">the X axis</param>
        /// <param name="axisY">the Y axis</param>
        public static void ResetScatterLineChart(Series series, Axis axisX, Axis axisY)
        {
            // DateTime.Today is midnight of the current local day, so every value below is a
            // whole-day offset from it.
            DateTime base_time = DateTime.Today;
            // reset the series
            if (series != null)
            {
                series.DataPoints.Clear();

                // Add two dummy points to fill in the blank when chuck is set to all
                DataPoint dummyDataPoint = new DataPoint();
                // The placeholders sit at today−3 and today−2 days. Both lie outside the X range
                // set below, which runs from today−1 to today.
                dummyDataPoint.ChartParameters.Add(ChartParameterType.ValueX, base_time.AddDays(-3));
                dummyDataPoint.ChartParameters.Add(ChartParameterType.ValueY, 0);
                series.DataPoints.Add(dummyDataPoint);

                dummyDataPoint = new DataPoint();
                dummyDataPoint.ChartParameters.Add(ChartParameterType.ValueX, base_time.AddDays(-2));
                dummyDataPoint.ChartParameters.Add(ChartParameterType.ValueY, 0);
                series.DataPoints.Add(dummyDataPoint);
            }

            // reset the X axis
            if (axisX != null)
            {
                axisX.AutoRange = false;
                // ToOADate gives days as a double, so with Unit 1 the axis spans exactly one tick
                // step, from yesterday midnight to today midnight.
                axisX.Minimum = base_time.AddDays(-1).ToOADate();
                axisX.Maximum = base_time.ToOADate();
                axisX.Unit = 1;
            }

            // reset the Y axis
            if (axisY != null)
            {
                // Y spans 0 to 1 in steps of 0.2, which gives five intervals and six ticks.
                axisY.AutoRange = false;
                axisY.Minimum = 0;
                axisY.Maximum = 1;
                axisY.Unit = 0.2;
            }
        }

        public static void SetAxisMaximum(Axis axisSize, double max)
        {
            // Uses 0 as the lower bound handed to AxisSizeUtil.
            SetAxisMaxAndMin(axisSize, max, 0);
        }

        public static void SetAxisMaxAndMin(Axis axisSize, double max, double min)
        {
            // Unit, minimum and maximum all come from AxisSizeUtil, each computed from the same
            // max and min pair.
            axisSize.Unit = AxisSizeUtil.GetUnit(max, min);
            axisSize.Minimum = AxisSizeUtil.GetMin(max, min);
            axisSize.Maximum = AxisSizeUtil.GetMax(max, min);
        }

        public static void SetAxisDateRange(Axis axisDate, IDataTrendTracker tracker)
        {
            if (axisDate == null || tracker == null)
                return;

            // Units are in days because the axis holds OLE Automation dates. Day mode uses 1/24
            // (one hour), Week and Month use one day, and Year uses 30 days.
            switch (tracker.ViewModeItem.ViewMode)
            {
                case DateViewMode.Day:
                    axisDate.Unit = 1.0 / 24.0;
                    break;

                case DateViewMode.Week:
                case DateViewMode.Month:
                    axisDate.Unit = 1;
                    break;
                case DateViewMode.Year:
                    axisDate.Unit = 30;
                    break;
                case DateViewMode.Custom:
                    // A custom unit that matches none of the three cases leaves Unit at its
                    // previous value, while the range below is still set.
                    switch (tracker.ViewModeItem.CustomUnit)
                    {
                        case CustomViewUnit.Day:
                            axisDate.Unit = 1;
                            break;
                        case CustomViewUnit.Month:
                            axisDate.Unit = 30;
                            break;
                        case CustomViewUnit.Year:
                            axisDate.Unit = 365;
                            break;
                    }
                    break;
                default:
                    // Any other mode, such as DateViewMode.All, uses the unit the tracker computes
                    // itself.
                    axisDate.Unit = tracker.AutoAxisUnit;

                    break;
            }

            // The range always comes from the tracker's axis times, whichever unit was chosen.
            axisDate.Minimum = tracker.AxisStartTime.ToOADate();
            axisDate.Maximum = tracker.AxisEndTime.ToOADate();

        }




        public static String GetViewModeString(ViewModeItem item)
        {
            // Starts as the not-available text, which is kept for modes not listed and for a
            // custom unit that matches no case.
            string mode = WPFDashboard.NotAvailable;
            switch (item.ViewMode)
            {
                case DateViewMode.Day:
                    mode = WPFDashboard.DateMode_Day;
                    break;
                case DateViewMode.Week:
                    mode = WPFDashboard.DateMode_Week;
                    break;
                case DateViewMode.Month:
                    mode = WPFDashboard.DateMode_Month;
                    break;
                case DateViewMode.Year:
                    mode = WPFDashboard.DateMode_Year;
                    break;
                case DateViewMode.All:
                    mode = WPFDashboard.DateMode_All;
                    break;
                case DateViewMode.Custom:
                    switch (item.CustomUnit)
                    {
                        case CustomViewUnit.Day:
                            // Custom modes combine the range number with the unit word. For
                            // example, a CustomRange of 3 with CustomUnit.Month gives "3" followed
                            // by the Months text.
                            mode = String.Format("{0} {1}", item.CustomRange, WPFDashboard.days);
                            break;
                        case CustomViewUnit.Month:
                            mode = String.Format("{0} {1}", item.CustomRange, WPFDashboard.Months);
                            break;
                        case CustomViewUnit.Year:
                            mode = String.Format("{0} {1}", item.CustomRange, WPFDashboard.Years);
                            break;
                    }

                    break;
                default:
                    break;
            }

            // The result is always the date-mode label, a space, and then the mode text.
            return String.Format("{0} {1}", WPFDashboard.Label_DateMode, mode);
        }

        public static String GetForecastString(ForecastItem item)
        {
            // For a Range of 7 this yields the Forecast text, "7" and the days text, separated by
            // spaces.
            return string.Format("{0} {1} {2}", WPFDashboard.Forecast, item.Range, WPFDashboard.days);
        }

        public static Series CreateDummySeries()
        {
            // Returns a new black scatter-line series with no data points, labeled with the
            // no-data status text and drawn with a stroke of 1.
            return new Series()
            {
                ChartType = ChartType.ScatterLine,
                Fill = Brushes.Black,
                Label = WPFDashboard.TableStatus_NoData,
                StrokeThickness = 1
            };
        }

        public static void ResetAxisX(Axis axis, DateTime start, DateTime end, double unit)
        {
            if (axis != null)
            {
                axis.Minimum = start.ToOADate();
                axis.Maximum = end.ToOADate();
                axis.Unit = unit;
                // AutoRange is turned off so the chart keeps this minimum, maximum and unit
                // instead of fitting the axis to the data.
                axis.AutoRange = false;
            }
        }
    }
}

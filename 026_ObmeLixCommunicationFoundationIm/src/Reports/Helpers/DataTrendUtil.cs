using System;
using Infragistics.Windows.Chart;
using ObmeLix.UI.Dashboard.Util;


namespace ObmeLix.CommunicationFoundation.Impl.Reports.Helpers
{
    /// <summary>
    /// Util class
    /// </summary>
    public static class DataTrendUtil
    {
        /// <summary>
        /// Constant. Line thickness.
        /// </summary>
        public const double LineThickness = 2.0;


        /// <summary>
        /// Generate value axis.
        /// </summary>
        /// <param name="max">Max value.</param>
        /// <param name="min">Min value.</param>
        /// <returns>Infragistics.Windows.Chart.Axis</returns>
        public static Axis GetValueAxis(double max, double min)
        {
            // AutoRange is false so the chart keeps the computed unit, minimum and maximum instead
            // of rescaling on its own.
            return new Axis()
            {
                AxisType = AxisType.Numeric,
                AutoRange = false, 
                Unit = AxisSizeUtil.GetUnit(max, min),
                Minimum = AxisSizeUtil.GetMin(max, min),
                Maximum = AxisSizeUtil.GetMax(max, min)
            };
        }

        /// <summary>
        /// Generate time axis.
        /// </summary>
        /// <param name="start">Start datetime.</param>
        /// <param name="end">End datetime.</param>
        /// <param name="supportHourView">Whether this chart need support hour view.</param>
        /// <returns>Axis</returns>
        public static Axis GetTimeAxis(DateTime start, DateTime end, bool supportHourView)
        {
            Axis axis = new Axis();
            axis.AxisType = AxisType.Category;
            axis.Label.Format = DateTimeUtil.AxisDailyFormat;

            // When start equals end, start is moved back one hour (hour view) or one day, so the
            // axis never has zero width.
            if (start == end)
            {
                start = supportHourView? end.AddHours(-1) : end.AddDays(-1);
            }

            // The unit is measured in days, matching the OLE Automation date values used for
            // Minimum and Maximum. A unit below 1 means steps shorter than a day.
            axis.Unit = supportHourView ? AxisDateUtil.GetAutoHourlyUnit(start, end) : AxisDateUtil.GetAutoDailyUnit(start, end);

            if (supportHourView)
            {
                // Steps shorter than a day need hour labels instead of the daily format.
                if (axis.Unit < 1)
                {
                    axis.Label.Format = DateTimeUtil.AxisHourlyFormat;
                }
                else
                {
                    // For example:
                    // Input: [start, end] = [2000-01-01 18:00:00, 2000-01-02 05:00:00]
                    // Output: [start, end] = [2000-01-01 18:00:00, 2000-01-03 00:00:00].
                    //
                    // The displaying range [2000-01-01 18:00:00, 2000-01-03 00:00:00] contains the 
                    // input range [start, end]. 
                    // 
                    // Output of this function will be used as the axis data range. If we don't extend  
                    // the end point, the result might mislead user: valid data of last day is not displayed.  
                    DateTime day = new DateTime(end.Year, end.Month, end.Day);
                    // An end already at midnight stays as it is. For example, 2000-01-02 00:00 is
                    // not pushed on to 2000-01-03.
                    if (end != day)
                    {
                        end = day.AddDays(1);
                    }   
                }
            }

            // ToOADate gives days as a double, so the range and the unit share the same scale.
            axis.Minimum = start.ToOADate();
            axis.Maximum = end.ToOADate();
            axis.AutoRange = false;

            return axis;
        }



    }
}

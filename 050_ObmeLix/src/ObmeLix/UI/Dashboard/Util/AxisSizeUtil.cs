using System;
using System.Collections.Generic;
using System.Linq;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class AxisSizeUtil
    {
        /// <summary>
        /// calculate min & max value between start to end
        /// </summary>
        public static KeyValuePair<double, double> GetMinAndMaxValue(IHistoryDataBuffer buffer, DateTime start, DateTime end)
        {
            double minValue = 0;
            double maxValue = 0;

            if (buffer != null)
            {
                // Assumes GetValue never returns null and returns only the points between start
                // and end.
                SortedDictionary<DateTime, double> historyValues = buffer.GetValue(start, end);

                if (historyValues.Count > 0)
                {
                    minValue = historyValues.Values.Min();
                    maxValue = historyValues.Values.Max();
                }
            }

            // With no buffer or no points in range, the result is (0, 0).
            return new KeyValuePair<double, double>(minValue, maxValue);
        }

        /// <summary>
        /// use min and max to calculate a good unit
        /// </summary>
        /// <param name="max">max value</param>
        /// <param name="min">min value</param>
        /// <returns>axis unit</returns>
        public static double GetUnit(double max, double min)
        {
            // Aims for about four steps between min and max; for example, max 10 and min 2 give a
            // unit of 2.
            return PrecisionUnit((max - min) / 4);
        }

        /// <summary>
        /// y axis's max value
        /// </summary>
        public static double GetMax(double max, double min)
        {
            double unit = GetUnit(max, min);
            // Guarantees at least five units of height and one spare unit above the data; for
            // example, max 10 with unit 2 gives max(10, 12) = 12.
            return Math.Max(unit * 5, max + unit);
        }

        /// <summary>
        /// y axis's min value
        /// </summary>
        public static double GetMin(double max, double min)
        {
            double unit = GetUnit(max, min);
            // The minimum is cut toward zero by the long cast and never rises above five units.
            return Math.Min(unit * 5, (long)min);
        }

        /// <summary>
        /// precision calcuate unit
        /// </summary>
        private static double PrecisionUnit(double value)
        {
            const double min = 0.01;

            // Values of 1 or more are rounded up to a whole number, so 2.1 becomes 3 while 2 stays
            // 2.
            if (value >= 1)
            {
                long result = (long)value;

                if (result != value)
                {
                    return result + 1;
                }

                return value;
            }
            else if (value <= 0)
            {
                return min;
            }
            else if (value > min)
            {
                // Values between 0.01 and 1 are truncated to two decimals, so 0.257 becomes 0.25;
                // zero, negatives and tiny values use 0.01.
                long result = (long)(value * 100);
                return result / 100.00;
            }
            else
            {
                return min;
            }
        }
    }
}

/*
 * Chooses the x-axis tick spacing, measured in days, from a date range. Ranges up to a day get
 * hourly ticks, ranges up to 30 days get daily ticks, ranges up to 30 calendar months get monthly
 * ticks, and anything longer gets yearly ticks.
 */
using System;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class AxisDateUtil
    {
        public const double HourUnit = 1.0 / 24;
        public const double DayUnit = 1;
        public const double MonthUnit = 30;
        public const double YearUnit = 365;

        public static double GetAutoDailyUnit(DateTime start, DateTime end)
        {
            // An empty or reversed range returns the daily unit instead of failing.
            if (start >= end)
            {
                return DayUnit;
            }

            if (end - start <= TimeSpan.FromDays(MonthUnit))
            {
                return DayUnit;
            }
            else if ((end.Year - start.Year) * 12 + end.Month - start.Month <= 30)
            {
                return MonthUnit;
            }
            else
            {
                return YearUnit;
            }
        }

        public static double GetAutoHourlyUnit(DateTime start, DateTime end)
        {
            if (start >= end)
            {
                return HourUnit;
            }

            if (end - start <= TimeSpan.FromDays(1))
            {
                return HourUnit;
            }

            return DayUnit;
        }
    }
}

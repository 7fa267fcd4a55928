using System;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class DateTimeUtil
    {
        /// <summary>
        /// "{0:dddd}" shows the full weekday name; "{0:d}" shows the short date.
        /// </summary>
        public static readonly string AxisHourlyFormat = "{0:dddd}";
        public static readonly string AxisDailyFormat = "{0:d}";

        /// <summary>
        /// Convert date time to hourly/daily axis text
        /// </summary>
        /// <param name="dt">datetime</param>
        public static string ToAxisString(DateTime dt)
        {
            return dt.ToString(Resource.WPFDashboard.DateFormat_AxisString);
        }


        /// <summary>
        /// Convert date time to hourly axis tool tip text
        /// </summary>
        /// <param name="dt">datetime</param>
        public static string ToToolTipString(DateTime dt)
        {
            return string.Format("{0} ({1})", dt.ToString("d"), dt.ToString("dddd"));
        }

        /// <summary>
        /// Convert date time to daily axis tool tip text
        /// </summary>
        /// <param name="dt">datetime</param>
        public static string ToDailyTooltip(DateTime dt)
        {
            return string.Format("{0} ({1})\n{2}", dt.ToString("d"), dt.ToString("dddd"), dt.ToString("t"));
        }

        /// <summary>
        /// Convert date time to weekly axis tool tip text
        /// </summary>
        /// <param name="dt">datetime</param>
        public static string ToWeeklyTooltip(DateTime dt)
        {
            // The range starts six days earlier, matching the week-long span GetAxisTime stretches
            // one day over.
            return string.Format("{0} - {1} ({2})\n{3}", dt.AddDays(-6).ToString("d"), dt.ToString("d"), dt.ToString("dddd"), dt.ToString("t"));
        }

        /// <summary>
        /// Convert date time to daily axis tool tip text
        /// </summary>
        /// <param name="dt">datetime</param>
        public static string ToDailyText(DateTime dt)
        {
            return string.Format("{0} ({1}) {2}", dt.ToString("d"), dt.ToString("dddd"), dt.ToString("t"));
        }

        /// <summary>
        /// Convert date time to weekly axis tool tip text
        /// </summary>
        /// <param name="dt">datetime</param>
        public static string ToWeeklyText(DateTime dt)
        {
            return string.Format("{0} - {1} ({2}) {3}", dt.AddDays(-6).ToString("d"), dt.ToString("d"), dt.ToString("dddd"), dt.ToString("t"));
        }

        /// <summary>
        /// Convert date time to file name
        /// </summary>
        /// <param name="dt">datetime</param>
        public static string ToFileNameString(DateTime dt)
        {
            // Month, day and two-digit year, so dates a century apart give the same name.
            return dt.ToString("MMddyy");
        }

        public static DateTime PrecisionToDay(DateTime time)
        {
            // Drops the time part and also the Kind, so the result is always Unspecified.
            return new DateTime(time.Year, time.Month, time.Day);
        }

        public static DateTime PrecisionToHour(DateTime time)
        {
            return new DateTime(time.Year, time.Month, time.Day, time.Hour, 0, 0);
        }

        /// <summary>
        /// Convert the date time to the last second of the date.
        /// e.g. 2012-6-18 17:42:00 => 2012-6-18 23:59:59
        /// </summary>
        public static DateTime ToLastTimeOfDay(DateTime time)
        {
            DateTime day = PrecisionToDay(time);
            // Adds a day before subtracting a second, so the result is 23:59:59 and any fraction
            // of a second is not covered.
            return day.AddDays(1).AddSeconds(-1);
        }

        /// <summary>
        /// Convert the date time to the last second of the hour.
        /// e.g. 2012-6-18 17:42:00 => 2012-6-18 17:59:59
        /// </summary>
        public static DateTime ToLastTimeOfHour(DateTime time)
        {
            DateTime day = PrecisionToHour(time);
            return day.AddHours(1).AddSeconds(-1);
        }
    }
}

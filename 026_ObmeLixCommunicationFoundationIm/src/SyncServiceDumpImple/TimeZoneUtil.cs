/*
 * Static helpers that shift times between local and remote servers by minute offsets, and encode a
 * DateTime as eight bytes holding a day count and a time count.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    public class TimeZoneUtil
    {
        /// <summary>
        /// Time zone captured once at type initialization and used by the daylight saving check.
        /// </summary>
        private static System.TimeZone t = System.TimeZone.CurrentTimeZone; 

        /// <summary>
        /// Marks the cached offset as not yet computed.
        /// </summary>
        private const int InitUTCOffset = -99;
        private static int localUTCOffset = InitUTCOffset;

        private static System.DateTime dayBase = new System.DateTime(1900, 1, 1, 0, 0, 0);

        /// <summary>
        /// Computes the local UTC offset in minutes once, at a fixed reference date, caches it and
        /// returns it negated: a UTC+8 zone gives 480 and returns -480. Later time zone changes are
        /// not seen.
        /// </summary>
        public static int GetUTCOffset()
        {
            if (localUTCOffset == InitUTCOffset)
            {
                System.TimeZone currentTimeZone = System.TimeZone.CurrentTimeZone;
                System.DateTime validTime = new System.DateTime(2000, 1, 1);
                System.DateTime localTime = currentTimeZone.ToLocalTime(validTime);
                localUTCOffset = (int)(currentTimeZone.GetUtcOffset(localTime).TotalMinutes);
            }
            return localUTCOffset * (-1);
        }

        /// <summary>
        /// Difference of the two offsets, so a remote offset of 480 and a local offset of 300 give
        /// 180.
        /// </summary>
        public static int GetServerTimeOffset(int RemoteServerTimeOffset, int LocalTimeOffset)
        {
            return RemoteServerTimeOffset - LocalTimeOffset;
        }

        /// <summary>
        /// Adds the offset minutes, then subtracts one hour when the result falls in daylight
        /// saving time of the local zone: 10:00 with offset 60 gives 11:00, or 10:00 during
        /// daylight saving time.
        /// </summary>
        public static DateTime ConvertToRemoteTime(DateTime data, int RemoteServerTimeOffset)
        {
            DateTime current = data;
            current = current.AddMinutes((double)RemoteServerTimeOffset);
            if (t.IsDaylightSavingTime(current))
            {
                current = current.AddHours(-1.0);
            }
            return current;
        }

        /// <summary>
        /// The first four bytes hold whole days since dayBase. The last four hold the time of day
        /// in milliseconds divided by the constant and truncated, so 5 ms gives 1. Both use
        /// BitConverter's platform byte order.
        /// </summary>
        public static byte[] ConvertDateTimeToSQLBinary( DateTime date )
        {
            byte[] bDate = new byte[ 8 ];
            byte[] bDays = null;
            byte[] bTime = null;

            TimeSpan ts = date - dayBase;
            bDays = BitConverter.GetBytes(ts.Days);
            int iTimes = (int) (date.TimeOfDay.TotalMilliseconds / 3.3333333333333335);
            bTime = BitConverter.GetBytes(iTimes);
            bDays.CopyTo(bDate, 0);
            bTime.CopyTo(bDate, 4);
            return bDate;
        }
    }
}

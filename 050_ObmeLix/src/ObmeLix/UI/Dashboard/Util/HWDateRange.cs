using System;
using System.Collections.Generic;
using System.Linq;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// Weekly archive ranges where a week ends on Saturday and runs from Sunday; all values come
    /// from the time captured on creation.
    /// </summary>
    public class HWDateRange
    {
        public static readonly DayOfWeek ArchiveDayOfWeek = DayOfWeek.Saturday;
        public static readonly int ArchiveWeeks = 4;

        /// <summary>
        /// Get <see cref="HWDateRange"/> instance of current date.
        /// </summary>
        public static HWDateRange GetCurrentRange()
        {
            return new HWDateRange();
        }

        /// <summary>
        /// The current time on creation
        /// </summary>
        public DateTime CurrentTime { get; private set; }

        private HWDateRange()
        {
            this.CurrentTime = DateTime.Now;
        }


        /// <summary>
        /// The exclusive archive day of current week.
        /// </summary>
        public DateTime EndDateOfCurrentWeek
        {
            get
            {
                //--- Designated archive DateTime of week
                DayOfWeek archiveDayOfWeek = HWDateRange.ArchiveDayOfWeek;
                DateTime result = DateTimeUtil.PrecisionToDay(this.CurrentTime);

                // If today is Saturday the loop does not move, so the result is the following
                // Sunday midnight.
                while (result.DayOfWeek != archiveDayOfWeek)
                {
                    result += TimeSpan.FromDays(1);
                }

                return result.AddDays(1);
            }
        }


        /// <summary>
        /// The inclusive archive day of current week.
        /// </summary>
        public DateTime StartDateOfCurrentWeek
        {
            get
            {
                //--- One day after archive day
                DayOfWeek beginDayOfWeek = (DayOfWeek)((HWDateRange.ArchiveDayOfWeek == DayOfWeek.Saturday)
                                                                            ? 0
                                                                            : (int)HWDateRange.ArchiveDayOfWeek + 1);

                DateTime result = DateTimeUtil.PrecisionToDay(this.CurrentTime);
                // Steps back to the most recent Sunday, including today.
                while (result.DayOfWeek != beginDayOfWeek)
                {
                    result -= TimeSpan.FromDays(1);
                }

                return result;
            }
        }

        public DateTime EndDateOfWeekBefore
        {
            get
            {
                return StartDateOfCurrentWeek;
            }
        }

        public DateTime StartDateOfWeekBefore
        {
            get
            {
                int weekCount = HWDateRange.ArchiveWeeks;
                // With ArchiveWeeks 4 this is 28 days before the current week's start.
                return StartDateOfCurrentWeek.AddDays(-7 * weekCount);
            }
        }


        /// <summary>
        /// Get the archive dateTime of designated weeks before current now.
        /// e.g. this week: 2012-4-28 ~ 2012-5-5, and weeks the before is 1(last week),
        /// this method will return "2012-5-5 00:00:00.000", which is the last
        /// moment of last week.
        /// </summary>
        public DateTime GetArchiveDayBeforeWeeks(int weeksBefore)
        {
            DateTime endDayOfPreviousWeek = StartDateOfCurrentWeek;
            // Gives the Saturday ending the week that lies weeksBefore weeks back: 1 gives the
            // last Saturday, 2 the one before.
            return endDayOfPreviousWeek.AddDays(-1).AddDays(-7 * (weeksBefore - 1));
        }


        /// <summary>
        /// Get archive days in specified range
        /// </summary>
        /// <param name="from">start of range (include)</param>
        /// <param name="to">end of range (include)</param>
        public static IEnumerable<DateTime> GetArchiveDays(DateTime from, DateTime to)
        {
            List<DateTime> result = new List<DateTime>();

            DateTime current = DateTimeUtil.PrecisionToDay(from);
            // The time part of 'to' counts, so a Saturday at midnight on or before 'to' is
            // included.
            while (current <= to)
            {
                if (current.DayOfWeek != ArchiveDayOfWeek)
                {
                    current += TimeSpan.FromDays(1);
                    continue;
                }

                result.Add(current);

                // Once on a Saturday the walk jumps whole weeks, so only Saturdays are collected.
                current += TimeSpan.FromDays(7);
            }

            return result;
        }


    }
}

using System;
using System.Collections.Generic;

namespace EPO.Framework.Calendar
{
    /// <summary>
    /// A span of time from one moment to another.
    /// </summary>
    [Serializable]
    public struct DateTimeSpan
    {
        public DateTime From;
        public DateTime Till;

        public DateTimeSpan(DateTime from, DateTime till)
        {
            From = from;
            Till = till;
        }
    }

    /// <summary>
    /// The spans of each day of the week; a span's times of day are what count.
    /// </summary>
    [Serializable]
    public class DaySchedule
    {
        private readonly Dictionary<DayOfWeek, List<DateTimeSpan>> days = new Dictionary<DayOfWeek, List<DateTimeSpan>>();

        public IList<DateTimeSpan> this[DayOfWeek day]
        {
            get
            {
                List<DateTimeSpan> spans;
                if (!days.TryGetValue(day, out spans))
                {
                    days[day] = spans = new List<DateTimeSpan>();
                }
                return spans;
            }
        }

        public void Add(DayOfWeek day, TimeSpan start, TimeSpan end)
        {
            this[day].Add(new DateTimeSpan(DateTime.MinValue + start, DateTime.MinValue + end));
        }
    }

    /// <summary>
    /// A weekly schedule of working times (a service window's shifts).
    /// </summary>
    [Serializable]
    public class WorkShift
    {
        public readonly DaySchedule DaySchedule = new DaySchedule();
    }
}

// Stand-in for the backup engine's scheduler type library (VProScheduler): a task that holds a
// start time and a repeat interval and answers the next run after a given time from them.
using System;
using System.Runtime.InteropServices;

namespace VProScheduler
{
    public enum eINTERVAL
    {
        ONCE = 0,
        DAILY = 1,
        WEEKLY = 2,
        MONTHLY = 3,
    }

    public interface IPQTask2
    {
        bool Enabled { get; set; }
        eINTERVAL RepeatInterval { get; set; }
        /// <summary>Local time of the first run; later runs keep its time of day.</summary>
        DateTime StartTime { get; set; }
        string DailyRepeatIntervalDisplayName { get; }
        /// <summary>The first run after the given local time, in UTC; throws when there is none.</summary>
        DateTime get_FutureRunTime(DateTime after);
    }

    [ComImport, Guid("5B3C1C21-6E0E-4C43-9A49-3F1B0C2C7A10"), CoClass(typeof(PQTaskClass))]
    public interface PQTask : IPQTask2 { }

    public class PQTaskClass : PQTask
    {
        public bool Enabled { get; set; } = true;
        public eINTERVAL RepeatInterval { get; set; }
        public DateTime StartTime { get; set; } = DateTime.Now;
        public string DailyRepeatIntervalDisplayName { get { return ""; } }

        public DateTime get_FutureRunTime(DateTime after)
        {
            DateTime run = StartTime;
            while (run <= after)
            {
                switch (RepeatInterval)
                {
                    case eINTERVAL.DAILY: run = run.AddDays(Math.Max(1, (int)(after - run).TotalDays)); break;
                    case eINTERVAL.WEEKLY: run = run.AddDays(7 * Math.Max(1, (int)(after - run).TotalDays / 7)); break;
                    case eINTERVAL.MONTHLY: run = run.AddMonths(1); break;
                    default: throw new COMException("The task does not run again.", unchecked((int)0x80040154));
                }
            }
            return DateTime.SpecifyKind(run, DateTimeKind.Local).ToUniversalTime();
        }
    }
}

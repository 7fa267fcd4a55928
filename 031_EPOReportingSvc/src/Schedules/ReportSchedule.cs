using System;
using System.Linq;
using EPO.Framework.Objects;

namespace EPOReportingSvc.Schedules
{
	/// <summary>
    /// Base report schedule will schedule reports at the given time daily.
    /// Please see the derived classes for more options.
    /// </summary>
    [Serializable]
    public class ReportSchedule
	{
        /// <summary>
        /// Name in UI/on diplay
        /// </summary>
        public static string Name = "Daily";
		/// <summary>
		/// Holds both the start date and the time of day of each run.
		/// </summary>
		private DateTime time;
		private bool neverRun = true;
        private bool enabled = true;

        public ReportSchedule()
        {

        }

        /// <summary>
        /// Calculate the next report date
        /// </summary>
        /// <returns></returns>
        public virtual DateTime NextRunDate()
        {
            // A start date after today returns Time unchanged, seconds included. From the start
            // day on, only Time's time of day counts: the run is today if that time has not
            // passed, otherwise tomorrow.
            DateTime time = DateTime.Now;
            DateTime next = this.Time;
            if (next.Date > time.Date)
            {
                // Starting later, always try as soon as possible...
                return Time;
            }

            // It's the starting date...
            TimeSpan timeOfDay = time.TimeOfDay;
            // Seconds are dropped for the comparison only, and the returned value keeps them. With
            // Time at 10:20:30 and now at 10:20:10, now is past 10:20:00, so the run moves to
            // tomorrow.
            next = this.time.AddSeconds(-this.time.Second);

            // This is the time it should run...
            if (timeOfDay > next.TimeOfDay)
            {
                // Too late now, tomorrow...
                next = time.AddDays(1);
                next = next.Date;
                return next.Add(this.time.TimeOfDay);
            }

            // Run it today...
            next = DateTime.Now;
            next = next.Date;
            return next.Add(this.time.TimeOfDay);
        }

		/// <summary>
		/// Time of the report. Specified as 10:20, 23:20, 1:20 etc...
		/// This will do a "At this time ", eg, the report will run 
        /// every day (or other schedule criteria like every other
        /// day) at this time.
		/// </summary>
		[Field]
		public DateTime Time
		{
			get { return time; }
			set { time = value; }
		}

        /// <summary>
        /// Text based report easy for the UI.
        /// This is an overridable method.
        /// </summary>
        /// <returns></returns>
        public virtual string ScheduleAsText()
        {
            return string.Format("Every day at {0:HH:mm}, starting from {1:d}", time, time.Date);
        }

        /// <summary>
        /// To never run the report on a starting date/time. True if it
        /// will not run on start date/time...
        /// </summary>
		[Field]
        public bool NeverRun
		{
			// In these schedules only WeeklySchedule reads this value; the daily rule above
			// ignores it.
			get { return neverRun; }
			set { neverRun = value; }
        }

        /// <summary>
        /// Enabled state for this schedule
        /// </summary>
        [Field]
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Returns a field-by-field copy as a plain ReportSchedule, so derived types override it to
        /// keep their own type and fields.
        /// </summary>
        public virtual ReportSchedule Save()
        {
            ReportSchedule w = new ReportSchedule();
            w.enabled = enabled;
            w.neverRun = neverRun;
            w.time = time;

            return w;
        }
	}
}

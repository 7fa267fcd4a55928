using System;
using System.Collections.Generic;
using System.Linq;
using EPO.Framework.Objects;

namespace EPOReportingSvc.Schedules
{
	/// <summary>
	/// This class will schedule reports at every day(s) of the week.
	/// It will calculate the future runs for this report. By selecting month and/or adding
	/// dates, this class creates a very accurate runs 
	/// </summary>
    [Serializable]
    public class WeeklySchedule : ReportSchedule
	{
		/// <summary>
		/// Naam in UI
		/// </summary>
		public static string Name { get { return "Day(s) of Week"; } }
		/// <summary>
		/// An empty Dow makes CalculateDaysFromTime return 8.
		/// </summary>
		private DayOfWeek[] dow = new DayOfWeek[] { };
		private int recursEvery = 1;

        public WeeklySchedule()
        {

        }

        /// <summary>
        /// Calculated next "at" taking arrays into account.
        /// </summary>
        /// <returns></returns>
        public override DateTime NextRunDate()
        {
            // With NeverRun and a future start date, the run is the first selected weekday on or
            // after that date, at Time. Otherwise it is today at Time plus the days to the next
            // selected weekday, plus (RecursEvery - 1) weeks. For example, RecursEvery 2, Monday
            // selected, now Saturday: 2 + 7 = 9 days.
            DateTime now = DateTime.Now;

            if (this.NeverRun && this.Time.Date > now.Date)
            {
                // Time compared with itself never counts as past, so a selected start day gives 0
                // days.
                now = this.Time.AddDays(CalculateDaysFromTime(this.Time));
            }
            else
            {
                // Weeks are counted from today and not from the start date, so RecursEvery 2 adds
                // 7 days to every run.
                now = now.Date.Add(this.Time.TimeOfDay).AddDays(CalculateDaysFromTime(now) + (recursEvery-1) * 7);
            }

            return now;
        }

        public override string ScheduleAsText()
        {
            string t = "Every week";
            // Values above 4 still read as "Every week", although NextRunDate uses the full value.
            if (recursEvery == 2) t = "Every other week";
            if (recursEvery == 3) t = "Every third week";
            if (recursEvery == 4) t = "Every fourth week";

            string u = "on ";
            for (int i = 0; i < dow.Length; i++)
            {
                if (i == dow.Length - 1)
                    u += string.Format("{0}", dow[i].ToString());
                else
                    u += string.Format("{0}, ", dow[i].ToString());
            }

            return string.Format("{0} {1} at {2}, starting from {3}", t, u, this.Time.TimeOfDay, this.Time.Date);
        }

		/// <summary>
		/// We need to fly to a specific weekday which may or may not be already selected for starttime.
		/// <BR />This function finds the earliest next day that is selected and is in the future.
		/// </summary>
		/// <param name="now"></param>
		/// <returns>An int which specifies how many day it should add to be in the future and at the first selected day.</returns>
		private int CalculateDaysFromTime(DateTime now)
		{
            // Compare time to What DOW is selected.
            // If today at before the time, select today (so it will result in 0)
            // If today after the time, select the next selected DOW

			int FinalNbOfDays = 8;
			// Starts at 8, above any real result of 0 to 7.
			int NowInt = (int)now.DayOfWeek;

			int NewDayInt = 0;
			for (int i = 0; i < dow.Length; i++)
			{
				NewDayInt = (int)dow[i];

				int nbOfDays = 0;
                // The same weekday gives 0 days unless Time's time of day has already passed
                // today, in which case it gives 7.
                if (NewDayInt == NowInt && Time.TimeOfDay < now.TimeOfDay)
                {
                    // It's today, but already too late, schedule in exactly one week...
                    nbOfDays = 7;
                }
				else if (NewDayInt < NowInt)
				{
					// Wraps into next week. From Friday (5) to Tuesday (2) this gives 7 - 5 + 2 =
					// 4.
					nbOfDays = 7 - NowInt + NewDayInt;
				}
				else
				{
					nbOfDays = NewDayInt - NowInt;
				}
				if (FinalNbOfDays > nbOfDays)
				{
					FinalNbOfDays = nbOfDays;
				}
			}

			return FinalNbOfDays;
		}

		/// <summary>
		/// List with days on which the scheduler will schedule.
		/// Note that we take the first random new day in the week from now and re-use that.
		/// </summary>
		[Field]
		public DayOfWeek[] Dow
		{
			get { return dow; }
			set { dow = value; }
		}

		/// <summary>
		/// 1 means every week, 2 every other week, and so on.
		/// </summary>
		[Field]
		public int RecursEvery
		{
			get { return recursEvery; }
			set { recursEvery = value; }
        }

        public override ReportSchedule Save()
        {
            WeeklySchedule w = new WeeklySchedule();

            w.Enabled = this.Enabled;
            w.NeverRun = this.NeverRun;
            w.Time = this.Time;
            // The Dow array is shared with the copy, not duplicated.
            w.Dow = this.Dow;
            w.RecursEvery = this.RecursEvery;

            return w;
        }
	}
}

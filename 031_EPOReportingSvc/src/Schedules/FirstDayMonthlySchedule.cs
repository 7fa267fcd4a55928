using System;
using System.Linq;
using EPO.Framework.Objects;

namespace EPOReportingSvc.Schedules
{
    /// <summary>
    /// This class will schedule reports at monthly interval at the first day of the week.
    /// It will calculate the future runs for this report. By selecting month and/or adding
    /// dates, this class creates a very accurate runs 
    /// </summary>
    [Serializable]
    public class FirstDayMonthlySchedule : ReportSchedule
    {
        private Rank weekRank;
        private DayOfWeek dayInWeek;
        private Months[] inMonths = new Months[] { };

        public FirstDayMonthlySchedule()
        {
        }

        public override DateTime NextRunDate()
        {
            DateTime now = DateTime.Now;
            DateTime next = DateTime.MinValue;

            // From a week before this month starts, Calculate lands on this month's run;
            // once that has passed, the next month's.
            next = Calculate(new DateTime(now.Year, now.Month, 1).AddDays(-7));
            if (next <= now)
                next = Calculate(next);

            if (InMonths.Length != 0)
            {
                bool monthFound = false;
                while (!monthFound)
                {
                    for (int i = 0; i < inMonths.Length; i++)
                    {
                        if (next.Month == (int)(inMonths[i]))
                        {
                            monthFound = true;
                            break;
                        }
                    }
                    if (monthFound) break;
                    next = Calculate(next);
                }
            }

            return next;
        }

        public override string ScheduleAsText()
        {
            string t = "Every " + WeekRank.ToString() + " " + DayInWeek.ToString();
            string u = "in ";
            for (int i = 0; i < InMonths.Length; i++)
            {
                if (i == InMonths.Length - 1)
                    u += string.Format("{0}", InMonths[i].ToString());
                else
                    u += string.Format("{0}, ", InMonths[i].ToString());
            }
            if (InMonths.Length == 0)
                u = "of a new month";

            return string.Format("{0} {1} at {2}, starting from {3}", t, u, this.Time.TimeOfDay, this.Time.Date);
        }

        private DateTime Calculate(DateTime from)
        {
            DateTime result = DateTime.MinValue;

            int Dif = (int)DayInWeek - (int)from.DayOfWeek;
            result = from.Date.AddDays(Dif).Add(this.Time.TimeOfDay);
            //Looping through up to 5 weeks to reach this weekday in the next month;
            for (int i = 1; i <= 5; i++)
            {
                if (!(result.AddDays((7 * i)).Month == result.Month))
                {
                    result = result.AddDays((7 * i));
                    break;
                }
            }

	        int rank = (int)weekRank;
            if (!(result.Month == result.AddDays((7 * rank)).Month))
                rank--;
            result = result.AddDays((7 * rank));

	        return result;
        }

        /// <summary>
        /// This list box contains the selection for the months the report will be ran in.
        /// This means the report will not be run outside of this specified time.
        /// </summary>
        [Field]
        public Months[] InMonths
        {
            set { inMonths = value; }
            get { return inMonths; }
        }

        [Field]
        public Rank WeekRank
        {
            get { return weekRank; }
            set { weekRank = value; }
        }

        [Field]
        public DayOfWeek DayInWeek
        {
            get { return dayInWeek; }
            set { dayInWeek = value; }
        }

        public override ReportSchedule Save()
        {
            FirstDayMonthlySchedule w = new FirstDayMonthlySchedule();

            w.Enabled = this.Enabled;
            w.NeverRun = this.NeverRun;
            w.Time = this.Time;
            w.DayInWeek = this.DayInWeek;
            w.InMonths = this.InMonths;
            w.WeekRank = this.WeekRank;

            return w;
        }
    }
}

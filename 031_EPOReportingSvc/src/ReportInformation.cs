using System;
using EPO.Framework.Objects;
using EPOReportingSvc.Schedules;

namespace EPOReportingSvc
{
    /// <summary>
    /// Information about a report, this is saved to disk
    /// in the reporting service directory.
    /// The protocol is one ReportInformation per report.
    /// </summary>
    [Serializable]
    public class ReportInformation
    {
        private string reportName = "Report";
        private string actionFile = "";
        private ReportSchedule[] schedule = new ReportSchedule[0];
        private bool enabled = true;

        /// <summary>
        /// MaxValue means there is no run date, which is the case when no schedule is enabled.
        /// </summary>
        private DateTime nextScheduledDate = DateTime.MaxValue;

        public ReportInformation()
        {

        }

        /// <summary>
        /// Enkel als naam voor de rapportage.
        /// </summary>
        [Field]
        public string ReportName
        {
            get
            {
                return reportName;
            }
            set
            {
                reportName = value;
            }
        }

        /// <summary>
        /// Actie-file die ingelezen wordt
        /// en uitgevoerd wordt op de geschedulede tijdstippen.
        /// </summary>
        [Field]
        public string ActionFile
        {
            get
            {
                return actionFile;
            }
            set
            {
                actionFile = value;
            }
        }

        [Field]
        public ReportSchedule[] Schedule
        {
            get
            {
                return schedule;
            }
            set
            {
                schedule = value;
            }
        }

        /// <summary>
        /// Enkel om de rapporage in/uit te kunnen schakelen.
        /// </summary>
        [Field]
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// Calculated element, the time to run this report.
        /// </summary>
        public DateTime NextScheduledDate
        {
            get
            {
                return nextScheduledDate;
            }
        }

        /// <summary>
        /// Calculates NextScheduledDate (run method) for all schedules
        /// and then picks the one that runs first.
        /// </summary>
        public void CalcNextRunDate()
        {
            // Resetting first makes an empty Schedule, or one with every entry disabled, end at
            // MaxValue. The seconds are then stripped, so 10:15:42 becomes 10:15:00. MaxValue has
            // 59 seconds, so stripping them stays in range.
            nextScheduledDate = DateTime.MaxValue;
            for (int i = 0; i < Schedule.Length; i++)
            {
                // Schedule and its entries must not be null.
                if (Schedule[i].Enabled)
                {
                    DateTime next = Schedule[i].NextRunDate();
                    if (next < nextScheduledDate)
                        nextScheduledDate = next;
                }
            }
            // Reset seconds to zero to make it run to the minute.
            nextScheduledDate = nextScheduledDate.AddSeconds(-nextScheduledDate.Second);
        }
    }
}

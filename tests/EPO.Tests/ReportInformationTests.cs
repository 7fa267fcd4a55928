/*
 * Tests report definitions and their schedules. One test round-trips a report with a monthly
 * schedule and a plain schedule through the XML exporter and builder, then checks that every value
 * and each concrete schedule type come back. The other tests check how CalcNextRunDate and each
 * schedule's NextRunDate pick the next run time. Those tests build their dates from
 * DateTime.Today, so they hold on any day they run.
 */
using System;
using EPO.Framework.Objects;
using EPOReportingSvc;
using EPOReportingSvc.Schedules;
using Xunit;

namespace EPO.Tests
{
    public class ReportInformationTests
    {
        [Fact]
        public void ReportsFile_KeepsEachScheduleKindAndItsValues()
        {
            DateTime time = new DateTime(2024, 3, 1, 6, 30, 0, DateTimeKind.Local);
            ReportInformation report = new ReportInformation { ReportName = "Monthly", ActionFile = "m.xml", Enabled = false };
            report.Schedule = new ReportSchedule[]
            {
                new FirstDayMonthlySchedule { Time = time, WeekRank = Rank.Last, DayInWeek = DayOfWeek.Friday, InMonths = new[] { Months.March, Months.December } },
                new ReportSchedule { Time = time, Enabled = false },
            };

            string xml = XmlExporter.ExportToXmlString("ReportInformation", new[] { report });
            // The builder is asked for the same array type that was exported. Assert.Single checks
            // that exactly one report came back and unwraps it.
            ReportInformation read = Assert.Single((ReportInformation[])XmlBuilder.BuildFromXmlString(typeof(ReportInformation[]), xml));

            Assert.Equal("Monthly", read.ReportName);
            Assert.False(read.Enabled);
            FirstDayMonthlySchedule monthly = Assert.IsType<FirstDayMonthlySchedule>(read.Schedule[0]);
            Assert.Equal(time, monthly.Time);
            Assert.Equal(Rank.Last, monthly.WeekRank);
            Assert.Equal(DayOfWeek.Friday, monthly.DayInWeek);
            Assert.Equal(new[] { Months.March, Months.December }, monthly.InMonths);
            // IsType checks the exact type, so the plain schedule must come back as ReportSchedule
            // itself and not as the derived schedule listed before it.
            Assert.IsType<ReportSchedule>(read.Schedule[1]);
            Assert.False(read.Schedule[1].Enabled);
        }

        [Fact]
        public void NextRunDate_IsTheEarliestEnabledScheduleToTheMinute()
        {
            DateTime tomorrow = DateTime.Today.AddDays(1);
            ReportInformation report = new ReportInformation();
            report.Schedule = new ReportSchedule[]
            {
                new ReportSchedule { Time = tomorrow.AddHours(9).AddSeconds(42) },
                new ReportSchedule { Time = tomorrow.AddHours(8), Enabled = false },
                new ReportSchedule { Time = tomorrow.AddHours(10) },
            };

            // Expected result is 09:00 tomorrow. The 08:00 entry is disabled and skipped, 09:00:42
            // is earlier than 10:00, and the 42 seconds are dropped because the date is kept to
            // the minute.
            report.CalcNextRunDate();

            Assert.Equal(tomorrow.AddHours(9), report.NextScheduledDate);
        }

        [Fact]
        public void FirstDayMonthlySchedule_RunsThisMonthWhenItsDayIsStillAhead()
        {
            // The last day of the current month: the first of this month, plus one month, minus
            // one day. For example, 1 March + 1 month − 1 day = 31 March.
            DateTime last = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
            // Only the time of day of Time should matter here. The last weekday of that kind in
            // this month is the month's final day itself, and at 23:59 it is still ahead of now.
            FirstDayMonthlySchedule monthly = new FirstDayMonthlySchedule { Time = new DateTime(2024, 1, 1, 23, 59, 0), WeekRank = Rank.Last, DayInWeek = last.DayOfWeek };

            Assert.Equal(last.AddHours(23).AddMinutes(59), monthly.NextRunDate());
        }

        [Fact]
        public void WeeklySchedule_StartingLater_RunsOnTheFirstSelectedDayFromItsStart()
        {
            // start lies ten days ahead at 06:00. The selected weekday first falls 5 days from
            // today (12 days minus a week), so expecting start + 2 shows the search begins at
            // Time, not at now.
            DateTime start = DateTime.Today.AddDays(10).AddHours(6);
            WeeklySchedule weekly = new WeeklySchedule { Time = start, Dow = new[] { start.AddDays(2).DayOfWeek } };

            Assert.Equal(start.AddDays(2), weekly.NextRunDate());
        }
    }
}

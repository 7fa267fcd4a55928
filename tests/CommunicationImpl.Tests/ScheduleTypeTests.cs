/*
 * Checks each day rule's ShouldDoOnThisDay answer for a given day. The parameters are parsed from
 * the string the editor stores, and the history holds only a last action time. Due does the
 * parsing and builds the history, so each case supplies just the string, the day and the last
 * action. The cases cover an interval counted from the last action, chosen weekdays, and a day
 * counted from either end of the month.
 */
using System;
using ObmeLix.CommunicationFoundation.Impl.Common.ParamString;
using ObmeLix.CommunicationFoundation.Impl.ScheduleTypes;
using ObmeLix.UI.Dashboard.Common.ParamString;
using Xunit;

namespace CommunicationImpl.Tests
{
    /// <summary>
    /// The day rules the scheduler asks before a schedule's action time, with the parameters as
    /// the schedule editor stores them.
    /// </summary>
    public class ScheduleTypeTests
    {
        private static bool Due(IScheduleType type, string scheduleParam, DateTime day, DateTime lastAction)
        {
            IParamList parameters = ParamStringFactory.CreateParamStringParser().Parse(scheduleParam);
            // Only LastActionTime is set in the history; the weekday and month cases pass
            // DateTime.MinValue for it.
            return type.ShouldDoOnThisDay(day, parameters, new ScheduleActionHistory { LastActionTime = lastAction });
        }

        /// <summary>
        /// With Interval 3 and the last action on the 1st at 08:00, days 0, 3 and 6 days on (the
        /// 1st, 4th and 7th, at 09:00) are due and the 5th, 4 days on, is not, so only multiples of
        /// the interval fire even when an hour past them.
        /// </summary>
        [Theory]
        [InlineData(4, true)]
        [InlineData(5, false)]
        [InlineData(7, true)]
        [InlineData(1, true)]
        public void EverySeveralDaysCountsFromTheLastAction(int day, bool due)
        {
            Assert.Equal(due, Due(new ScheduleType_EverySeveralDays(), "Interval=\"3\"", new DateTime(2024, 3, day, 9, 0, 0), new DateTime(2024, 3, 1, 8, 0, 0)));
        }

        [Fact]
        public void EverySeveralDaysIsDueBeforeAnyAction()
        {
            // A last action of DateTime.MinValue means nothing has run yet, and the rule is
            // expected to fire on the first day asked.
            Assert.True(Due(new ScheduleType_EverySeveralDays(), "Interval=\"5\"", new DateTime(2024, 3, 2), DateTime.MinValue));
        }

        /// <summary>
        /// In April of that year the 1st is a Monday, the 2nd a Tuesday and the 5th a Friday; "yes"
        /// counts like "YES", "NO" is off, and a weekday with no entry is not due.
        /// </summary>
        [Theory]
        [InlineData("Monday=\"YES\", Friday=\"NO\"", 2024, 4, 1, true)]
        [InlineData("Monday=\"yes\"", 2024, 4, 1, true)]
        [InlineData("Monday=\"YES\", Friday=\"NO\"", 2024, 4, 5, false)]
        [InlineData("Monday=\"YES\"", 2024, 4, 2, false)]
        public void SelectedWeekdaysAreDue(string param, int year, int month, int day, bool due)
        {
            Assert.Equal(due, Due(new ScheduleType_EverySelectedWeekdays(), param, new DateTime(year, month, day), DateTime.MinValue));
        }

        /// <summary>
        /// April has 30 days: DayCount 2 from End is the 29th, not the 30th; DayCount 30 from
        /// Beginning is the 30th; a CountFrom other than End or Beginning is not due in these
        /// cases.
        /// </summary>
        [Theory]
        [InlineData("DayCount=\"2\", CountFrom=\"End\"", 29, true)]
        [InlineData("DayCount=\"2\", CountFrom=\"End\"", 30, false)]
        [InlineData("DayCount=\"30\", CountFrom=\"Beginning\"", 30, true)]
        [InlineData("DayCount=\"1\", CountFrom=\"Elsewhere\"", 1, false)]
        public void SomeDayOfEveryMonthCountsFromEitherEnd(string param, int aprilDay, bool due)
        {
            Assert.Equal(due, Due(new ScheduleType_SomeDayOfEveryMonth(), param, new DateTime(2024, 4, aprilDay), DateTime.MinValue));
        }

        [Fact]
        public void ADayCountBeyondTheMonthNeverFires()
        {
            // DayCount 31 with no CountFrom is asked for each of April's 30 days, and none may be
            // due.
            var type = new ScheduleType_SomeDayOfEveryMonth();
            for (int day = 1; day <= 30; day++)
            {
                Assert.False(Due(type, "DayCount=\"31\"", new DateTime(2024, 4, day), DateTime.MinValue));
            }
        }
    }
}

/*
 * Decides whether a schedule runs on a given date by checking that weekday's YES/NO entry in the
 * schedule parameters.
 */
using ObmeLix.UI.Dashboard.Common.ParamString;
using System;
using System.Collections.Generic;
using ObmeLix.CommunicationFoundation.Impl.Common.ParamString;

namespace ObmeLix.CommunicationFoundation.Impl.ScheduleTypes
{
    public class ScheduleType_EverySelectedWeekdays : IScheduleType
    {
        /// <summary>
        /// Maps every DayOfWeek value to the parameter key holding that day's flag, so the lookup
        /// below never misses.
        /// </summary>
        private static Dictionary<DayOfWeek, string> weekdayParamDict;

        static ScheduleType_EverySelectedWeekdays()
        {
            weekdayParamDict = new Dictionary<DayOfWeek, string>();
            weekdayParamDict.Add(DayOfWeek.Sunday, "Sunday");
            weekdayParamDict.Add(DayOfWeek.Monday, "Monday");
            weekdayParamDict.Add(DayOfWeek.Tuesday, "Tuesday");
            weekdayParamDict.Add(DayOfWeek.Wednesday, "Wednesday");
            weekdayParamDict.Add(DayOfWeek.Thursday, "Thursday");
            weekdayParamDict.Add(DayOfWeek.Friday, "Friday");
            weekdayParamDict.Add(DayOfWeek.Saturday, "Saturday");
        }

        bool IScheduleType.ShouldDoOnThisDay(DateTime date, IParamList scheduleParams, ScheduleActionHistory actionHistory)
        {
            string weekday = weekdayParamDict[date.DayOfWeek];
            // A missing key defaults to NO, and the comparison ignores case: Wednesday set to
            // "yes" runs, while "Y" or an absent entry does not.
            return scheduleParams.GetValue(weekday, "NO").ToUpper() == "YES";
        }
    }

}

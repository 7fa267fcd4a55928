/*
 * Decides whether a scheduled action falls on a date, counting DayCount days from the start or end
 * of its month. Any other CountFrom value never matches.
 */
using ObmeLix.UI.Dashboard.Common.ParamString;
using System;
using ObmeLix.CommunicationFoundation.Impl.Common.ParamString;

namespace ObmeLix.CommunicationFoundation.Impl.ScheduleTypes
{
	public class ScheduleType_SomeDayOfEveryMonth : IScheduleType
	{
		#region IScheduleType Members

		bool IScheduleType.ShouldDoOnThisDay(DateTime date, IParamList scheduleParams, 
			ScheduleActionHistory actionHistory)
		{
			int dayCount = int.Parse(scheduleParams.GetValue("DayCount", "1"));
			string countFrom = scheduleParams.GetValue("CountFrom", "Beginning").ToUpper();

			if (countFrom == "BEGINNING")
			{
				return (date.Day == dayCount);
			}
			else if (countFrom == "END")
			{
				int daysInMonth = DateTime.DaysInMonth(date.Year, date.Month);
				// Counting from the end, the last day is 1: in a 30-day month, DayCount 1 matches
				// day 30 and DayCount 2 matches day 29.
				return (daysInMonth - date.Day + 1 == dayCount);
			}
			else
				return false;
		}

		#endregion
	}
}

using ObmeLix.UI.Dashboard.Common.ParamString;
using System;
using ObmeLix.CommunicationFoundation.Impl.Common.ParamString;

namespace ObmeLix.CommunicationFoundation.Impl.ScheduleTypes
{
	/// <summary>
	/// Fires every Interval days, counted from the date of the last action.
	/// </summary>
	public class ScheduleType_EverySeveralDays : IScheduleType
	{
		#region IScheduleType Members

		bool IScheduleType.ShouldDoOnThisDay(DateTime date, IParamList scheduleParams,
			ScheduleActionHistory actionHistory)
		{
			//For the first time, we should do this action
			if (actionHistory.LastActionTime == DateTime.MinValue)
				return true;

			//The action is still due on the day it was last done.
            if (actionHistory.LastActionTime.Date == date.Date)
				return true;

			// Example: last run on the 1st with Interval 3 fires on the 4th, 7th, 10th and so on.
			// An Interval of 1 fires daily.
			int interval = int.Parse(scheduleParams.GetValue("Interval", "1"));
			int daysBetween = (date.Date - actionHistory.LastActionTime.Date).Days;
			return (daysBetween % interval == 0);
		}

		#endregion
	}
}

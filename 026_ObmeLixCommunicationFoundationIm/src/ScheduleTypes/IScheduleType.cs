using System;
using ObmeLix.UI.Dashboard.Common.ParamString;

namespace ObmeLix.CommunicationFoundation.Impl.ScheduleTypes
{
    /// <summary>
    /// The day rule of a schedule: whether it is due on a date, given its parameters and its
    /// history.
    /// </summary>
    public interface IScheduleType
    {
        bool ShouldDoOnThisDay(DateTime date, IParamList scheduleParams, ScheduleActionHistory actionHistory);
    }
}

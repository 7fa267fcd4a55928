using System;

namespace ObmeLix.CommunicationFoundation.Impl.ScheduleTypes
{
    /// <summary>
    /// record the time when the schedule state match a condition
    /// </summary>
    public class ScheduleActionHistory
    {
        public DateTime LastActionTime { get; set; }

        public int ActedTimes { get; set; }
    }
}

namespace EPOReportingSvc.Schedules
{
    /// <summary>
    /// These enums are helper classes where we can easily work with time/day type events.
    /// </summary>
    public enum Months : int
    {
        /// <summary>
        /// Numbered 1 to 12 to match DateTime.Month, which FirstDayMonthlySchedule compares against
        /// directly.
        /// </summary>
        January = 1, February = 2, March = 3, April = 4, May = 5, June = 6,
        July = 7, August = 8, September = 9, October = 10, November = 11, December = 12
	}
}

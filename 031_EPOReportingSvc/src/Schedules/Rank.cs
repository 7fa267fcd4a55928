namespace EPOReportingSvc.Schedules
{
	/// <summary>
	/// These enums are helper classes where we can easily work with time/day type events.
	/// </summary>
	public enum Rank : int
	{
		/// <summary>
		/// These values are week offsets, since FirstDayMonthlySchedule adds 7 days per step, so
		/// they must stay 0 to 4.
		/// </summary>
		First=0, Second=1, Third=2, Fourth=3, Last=4
	}
}

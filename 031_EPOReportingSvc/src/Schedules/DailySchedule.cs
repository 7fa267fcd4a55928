namespace EPOReportingSvc.Schedules
{
    public class DailySchedule : ReportSchedule
    {
        public DailySchedule()
        {
        }
    }
}

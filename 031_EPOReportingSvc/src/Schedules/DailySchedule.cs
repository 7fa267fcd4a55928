/*
 * Adds nothing to ReportSchedule, whose NextRunDate already schedules a daily run.
 */
namespace EPOReportingSvc.Schedules
{
    [System.Serializable]
    public class DailySchedule : ReportSchedule
    {
        public DailySchedule()
        {
        }
    }
}

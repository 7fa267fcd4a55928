/*
 * Content contract: set a day-count date range, refresh, or reset.
 */
namespace ObmeLix.UI.Dashboard.Dashboard.NodesWhoseLastBackupFailedReport
{
    public interface IPortletContent
    {
        void SetDateRange(int dayCount);

        void Refresh();
        void Reset();
    }
}

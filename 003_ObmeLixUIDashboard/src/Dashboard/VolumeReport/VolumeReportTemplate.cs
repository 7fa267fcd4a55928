using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.VolumeReport
{
    /// <summary>
    /// Print page of the volume report: the pie and the drill-in volumes, or the volume table.
    /// </summary>
    public class VolumeReportTemplate : ChartTableReportTemplate
    {
    }
}

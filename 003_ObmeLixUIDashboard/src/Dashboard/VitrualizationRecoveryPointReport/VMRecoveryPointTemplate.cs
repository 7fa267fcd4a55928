using System.Collections.Generic;
using System.Data;
using System.Text;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.VitrualizationRecoveryPointReport
{
    /// <summary>
    /// Print page of the VM recovery point report: the VMs, then the recovery points of the
    /// selected VM and the volumes of its selected point.
    /// </summary>
    public class VMRecoveryPointTemplate : ChartTableReportTemplate
    {
        public int Days
        {
            get { return DateRange; }
            set { DateRange = value; }
        }

        public string VMType { get; set; }
        public DataTable PointsDataContext { get; set; }
        public DataTable VolumesDataContext { get; set; }
        public string RecoveryPoint { get; set; }

        protected override IEnumerable<string> GetFilters()
        {
            yield return Filter(WPFDashboard.VMR_VMType, VMType);
        }

        protected override void AppendBody(StringBuilder html)
        {
            AppendTable(html, null, DataContext, ColumnOrder);
            AppendTable(html, DrillinTitle, PointsDataContext, null);
            AppendTable(html, RecoveryPoint == null ? null : WPFDashboard.VMRP_RecoveryPoint + " " + RecoveryPoint, VolumesDataContext, null);
        }
    }
}

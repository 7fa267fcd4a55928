using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.MemoryReport
{
    /// <summary>
    /// The node list of one memory-size slice of the memory report (or of all nodes).
    /// </summary>
    public partial class MemoryDetailReport : UserControl
    {
        /// <summary>
        /// Upper bounds in MB of the pie slices 0 to 3; slice 4 holds everything above.
        /// </summary>
        private static readonly int[] SliceUpperBounds = { 512, 1024, 2048, 4096 };

        public MemoryDetailReport()
        {
            InitializeComponent();
        }

        public MemoryDetailReport(int selectedItem, MemR_MemoryReportData[] allData)
            : this()
        {
            UpdateNodeList(selectedItem, allData);
        }

        /// <summary>
        /// The label of the slice shown.
        /// </summary>
        public string SelectedItem { get; set; }

        /// <summary>
        /// Shows the nodes of slice selectedItem (0 to 4, as in the pie), or all nodes for -1.
        /// </summary>
        public void UpdateNodeList(int selectedItem, MemR_MemoryReportData[] allData)
        {
            IEnumerable<MemR_MemoryReportData> nodes = allData ?? new MemR_MemoryReportData[0];
            if (selectedItem >= 0)
            {
                nodes = nodes.Where(node => GetSlice(node.TotalSize) == selectedItem);
            }
            lv.ItemsSource = nodes.ToList();
        }

        private static int GetSlice(int totalSize)
        {
            int slice = 0;
            while (slice < SliceUpperBounds.Length && totalSize > SliceUpperBounds[slice])
            {
                slice++;
            }
            return slice;
        }

        public DataTable GetDataTable()
        {
            DataTable dt = new DataTable();
            ListViewLinqUtil.GetDataTable(lv, ref dt);
            return dt;
        }

        public IList<string> GetColumnOrder()
        {
            return ((GridView)lv.View).Columns.Select(column => column.Header.ToString()).ToList();
        }
    }
}

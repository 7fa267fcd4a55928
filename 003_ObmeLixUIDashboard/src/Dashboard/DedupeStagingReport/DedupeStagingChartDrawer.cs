/*
 * Turns per-device-type size totals into a two-series column chart. The constructor fixes a
 * two-entry legend whose labels and brushes match the series that Draw creates, so the two must be
 * changed together. Draw clears the chart and adds one compressed point and one raw point per
 * item, in input order. It attaches the caller's click handler to both series and adds compressed
 * before raw.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Windows.Chart;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using Legend = ObmeLix.UI.Dashboard.Util.Legend;

namespace ObmeLix.UI.Dashboard.Dashboard.DedupeStagingReport
{
    /// <summary>
    /// The summed sizes of one column of the data distribution chart.
    /// </summary>
    public class CommonDataDistribution
    {
        public string Label { get; set; }
        /// <summary>
        /// Kept in kilobytes; CreatePoint converts to gigabytes only for the plotted value.
        /// </summary>
        public long RawInKB { get; set; }
        public long CompressedInKB { get; set; }
    }

    /// <summary>
    /// Draws the compressed and raw sizes (in GB) of each device type as two column series; each
    /// point carries the device type text as its label, which the drill-in reads back.
    /// </summary>
    public class DedupeStagingChartDrawer
    {
        /// <summary>
        /// Priority colours 0 and 1 are shared by the legend entries and the series points, so each
        /// legend swatch matches its columns.
        /// </summary>
        private static readonly Brush CompressedFill = ColorUtil.GetPriorityColor(0);
        private static readonly Brush RawFill = ColorUtil.GetPriorityColor(1);

        public DedupeStagingChartDrawer()
        {
            LegendItemsSource = new ObservableCollection<Legend>
            {
                new Legend { Label = WPFDashboard.DedupeStaging_CompressedGB, Fill = CompressedFill },
                new Legend { Label = WPFDashboard.DedupeStaging_RawGB, Fill = RawFill }
            };
        }

        public ObservableCollection<Legend> LegendItemsSource { get; private set; }

        public void Draw(XamChart chart, IList<CommonDataDistribution> drawInfo, MouseButtonEventHandler onClick)
        {
            // Clearing first lets Draw run again for new data without stacking old series.
            chart.Series.Clear();
            Series compressed = new Series { ChartType = ChartType.Column, Label = WPFDashboard.DedupeStaging_CompressedGB, Fill = CompressedFill };
            Series raw = new Series { ChartType = ChartType.Column, Label = WPFDashboard.DedupeStaging_RawGB, Fill = RawFill };
            // An empty list gives two empty series; a null list throws here.
            foreach (CommonDataDistribution item in drawInfo)
            {
                compressed.DataPoints.Add(CreatePoint(item.Label, item.CompressedInKB, CompressedFill));
                raw.DataPoints.Add(CreatePoint(item.Label, item.RawInKB, RawFill));
            }
            // The handler goes on newly created series each time, so redrawing never attaches it
            // twice to one series.
            compressed.MouseLeftButtonDown += onClick;
            raw.MouseLeftButtonDown += onClick;
            chart.Series.Add(compressed);
            chart.Series.Add(raw);
        }

        private static DataPoint CreatePoint(string label, long sizeInKB, Brush fill)
        {
            // The value divides kilobytes by 1024² to give gigabytes, e.g. 3,145,728 KB plots as
            // 3.0. The tooltip formats the original kilobyte size.
            return new DataPoint
            {
                Label = label,
                Value = sizeInKB / (1024.0 * 1024.0),
                Fill = fill,
                ToolTip = label + " : " + DedupeStatusUtil.BackupSizeInKBToString(sizeInKB)
            };
        }
    }
}

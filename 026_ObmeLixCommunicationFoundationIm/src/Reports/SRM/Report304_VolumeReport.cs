/*
 * Produces the volume report as a pie-chart image and an HTML table from the same volume query.
 * GenerateChart sorts each volume by used-space percent into six ranges. It builds a two-column
 * DataTable with one row per range, plus a matching list of fill brushes, and hands both to
 * ChartGenerator to write a file. GenerateTable copies each volume into a thirteen-column string
 * table in the same column order as columnDefList, then renders it with HtmlGenerator. Both
 * methods turn any query failure into DBErrorException, and the name and description overrides
 * return resource strings.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Windows.Media;

using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.SRM
{
    internal class Report304_VolumeReport : DefaultSRMReport
    {
        /// <summary>
        /// Column definitions for the HTML output, in the same order in which GenerateTable adds
        /// its columns and fills row indexes 0 to 12. Each entry links a DataTable column name to a
        /// localized header and an alignment. The constants declared below can be used here because
        /// const values are fixed at compile time.
        /// </summary>
        private static TableColumnDefinition[] columnDefList = new TableColumnDefinition[]
        {
            new TableColumnDefinition() { DataColumnName = COLNAME_NODENAME, DisplayName = WPFDashboard.TableColumn_NodeName, Alignment= TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition() { DataColumnName = COLNAME_MOUNTPOINT, DisplayName = WPFDashboard.VR_MountPoint, Alignment= TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_CLUSTERSIZE, DisplayName = WPFDashboard.VR_ClusterSize, Alignment= TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_VOLUMESIZE, DisplayName = WPFDashboard.VR_VolumeSize, Alignment= TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_VOLUMEUSEDSPACE, DisplayName = WPFDashboard.VR_VolumeUsedSpace, Alignment= TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_VOLUMEUNUSEDSPACE, DisplayName = WPFDashboard.VR_VolumeUnusedSpace, Alignment= TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_USEDSPACEPERCENT, DisplayName = WPFDashboard.VR_VolumeUsedSpacePercent, Alignment= TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_VOLUMETYPE, DisplayName = WPFDashboard.VR_VolumeType, Alignment= TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_DISKNAME, DisplayName = WPFDashboard.VR_DiskName, Alignment= TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_COMPRESSED, DisplayName = WPFDashboard.VR_Compressed, Alignment= TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_FILESYSTEM, DisplayName = WPFDashboard.VR_FileSystem, Alignment= TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_FRAGMENTATION, DisplayName = WPFDashboard.VR_TotalFragmentation, Alignment= TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_OS, DisplayName = WPFDashboard.TableColumn_OS, Alignment= TableColumnDefinition.TAlignment.Center }
        };
        /// <summary>
        /// These names are shared by columnDefList and the table built in GenerateTable. Both refer
        /// to columns only through these constants, so changing a value here changes it in both
        /// places.
        /// </summary>
        private const string COLNAME_NODENAME = "NodeName";
        private const string COLNAME_OS = "OSName";
        private const string COLNAME_MOUNTPOINT = "MountPoint";
        private const string COLNAME_CLUSTERSIZE = "ClusterSize";
        private const string COLNAME_VOLUMESIZE = "VolumeSize";
        private const string COLNAME_VOLUMEUSEDSPACE = "VolumeUsedSpace";
        private const string COLNAME_VOLUMEUNUSEDSPACE = "VolumeUnusedSpace";
        private const string COLNAME_USEDSPACEPERCENT = "VolumeUsedSpacePercent";
        private const string COLNAME_VOLUMETYPE = "VolumeType";
        private const string COLNAME_DISKNAME = "DiskName";
        private const string COLNAME_COMPRESSED = "Compressed";
        private const string COLNAME_FILESYSTEM = "FileSystemType";
        private const string COLNAME_FRAGMENTATION = "TotalFragmentation";


        protected override void GenerateChart(string destFolder, string chartFilename)
        {
            #region Data Query
            VolumeR_VolumeReportData[] dataList = null;
            try
            {
                // Any exception from the query is replaced by DBErrorException, and the original
                // exception is not kept.
                dataList = dbService.VolumeR_QueryVolumes(0, 100, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }
            #endregion

            #region Diagram & Series Define
            // A single series named Count, matching the Count column of data2 built below.
            List<Helpers.ChartSeries> series2 = new List<Helpers.ChartSeries>();
            series2.Add(new Helpers.ChartSeries("Count", Brushes.Red));
            #endregion

            #region Data Sorting
            int count95100 = 0;
            int count9094 = 0;
            int count8089 = 0;
            int count6079 = 0;
            int count3059 = 0;
            int count029 = 0;
            foreach (VolumeR_VolumeReportData vd in dataList)
            {
                // The used percent is derived from the unused percent. For example, 7% unused
                // gives 93, which is counted in the 90 to 94 range.
                int usedSpacePercent = 100 - vd.VolumeUnusedSpacePercent;

                // The chain covers every integer, so each volume is counted exactly once. Values
                // above 94, including those over 100 when the unused percent is negative, go to
                // the top range. Values below 30, including negatives, go to the bottom range.
                if (usedSpacePercent > 94)
                {
                    count95100++;
                }
                else if (usedSpacePercent > 89 && usedSpacePercent < 95)
                {
                    count9094++;
                }
                else if (usedSpacePercent > 79 && usedSpacePercent < 90)
                {
                    count8089++;
                }
                else if (usedSpacePercent > 59 && usedSpacePercent < 80)
                {
                    count6079++;
                }
                else if (usedSpacePercent > 29 && usedSpacePercent < 60)
                {
                    count3059++;
                }
                else if (usedSpacePercent < 30)
                {
                    count029++;
                }
            }

            #endregion

            #region Chart Data construction
            // One row per range, highest usage first. The label column is the primary key, so the
            // six resource labels must differ or Rows.Add throws.
            DataTable data2 = new DataTable();
            data2.Columns.Add(new DataColumn("Percent Used Space", typeof(string)));
            data2.Columns.Add(new DataColumn("Count", typeof(int)));
            data2.PrimaryKey = new DataColumn[1] { data2.Columns[0] };
            data2.Rows.Add(new object[] { WPFDashboard.VR_95100Usedspace, count95100 });
            data2.Rows.Add(new object[] { WPFDashboard.VR_9094Usedspace, count9094 });
            data2.Rows.Add(new object[] { WPFDashboard.VR_8089Usedspace, count8089 });
            data2.Rows.Add(new object[] { WPFDashboard.VR_6079Usedspace, count6079 });
            data2.Rows.Add(new object[] { WPFDashboard.VR_3059Usedspace, count3059 });
            data2.Rows.Add(new object[] { WPFDashboard.VR_029Usedspace, count029 });

            // One fill per row of data2, in the same order, so the brush at index i colors the
            // slice for row i.
            List<Brush> dataPointFillList2 = new List<Brush>();
            dataPointFillList2.Add(new SolidColorBrush(Color.FromArgb(255, 186, 12, 12)));
            dataPointFillList2.Add(new SolidColorBrush(Color.FromArgb(255, 210, 111, 5)));
            dataPointFillList2.Add(new SolidColorBrush(Color.FromArgb(255, 255, 218, 120)));
            dataPointFillList2.Add(ColorUtil.GetPriorityColor(PriorityStatus.NONE));
            dataPointFillList2.Add(new SolidColorBrush(Color.FromArgb(255, 11, 94, 165)));
            dataPointFillList2.Add(new SolidColorBrush(Color.FromArgb(255, 9, 141, 9)));
            #endregion

            #region Chart Generation
            Helpers.ChartGenerator generator2 = new Helpers.ChartGenerator();
            generator2.ChartType = ChartType.Pie;
            generator2.Series = series2;
            generator2.Data = data2;
            generator2.DataPointFillList = dataPointFillList2;
            // The output path is the folder and the file name joined with a backslash, so a folder
            // that already ends in one yields a doubled separator.
            generator2.GenrateToFile(destFolder + "\\" + chartFilename);
            #endregion
        }

        protected override string GenerateTable()
        {
            #region Data Query
            VolumeR_VolumeReportData[] dataList = null;
            try
            {
                // Uses the same query arguments as GenerateChart, so the chart and the table
                // describe the same set of volumes.
                dataList = dbService.VolumeR_QueryVolumes(0, 100, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }
            #endregion

            #region Construct Table
            // All thirteen columns are string columns, so the numeric values assigned below are
            // stored in their converted string form.
            DataTable table = new DataTable();
            DataColumn tableColumn = table.Columns.Add();
            tableColumn.ColumnName = COLNAME_NODENAME; tableColumn.DataType = typeof(string);
            tableColumn = table.Columns.Add();
            tableColumn.ColumnName = COLNAME_MOUNTPOINT; tableColumn.DataType = typeof(string);
            tableColumn = table.Columns.Add();
            tableColumn.ColumnName = COLNAME_CLUSTERSIZE; tableColumn.DataType = typeof(string);
            tableColumn = table.Columns.Add();
            tableColumn.ColumnName = COLNAME_VOLUMESIZE; tableColumn.DataType = typeof(string);
            tableColumn = table.Columns.Add();
            tableColumn.ColumnName = COLNAME_VOLUMEUSEDSPACE; tableColumn.DataType = typeof(string);
            tableColumn = table.Columns.Add();
            tableColumn.ColumnName = COLNAME_VOLUMEUNUSEDSPACE; tableColumn.DataType = typeof(string);
            tableColumn = table.Columns.Add();
            tableColumn.ColumnName = COLNAME_USEDSPACEPERCENT; tableColumn.DataType = typeof(string);
            tableColumn = table.Columns.Add();
            tableColumn.ColumnName = COLNAME_VOLUMETYPE; tableColumn.DataType = typeof(string);
            tableColumn = table.Columns.Add();
            tableColumn.ColumnName = COLNAME_DISKNAME; tableColumn.DataType = typeof(string);
            tableColumn = table.Columns.Add();
            tableColumn.ColumnName = COLNAME_COMPRESSED; tableColumn.DataType = typeof(string);
            tableColumn = table.Columns.Add();
            tableColumn.ColumnName = COLNAME_FILESYSTEM; tableColumn.DataType = typeof(string);
            tableColumn = table.Columns.Add();
            tableColumn.ColumnName = COLNAME_FRAGMENTATION; tableColumn.DataType = typeof(string);
            tableColumn = table.Columns.Add();
            tableColumn.ColumnName = COLNAME_OS; tableColumn.DataType = typeof(string);

            foreach (VolumeR_VolumeReportData dataItem in dataList)
            {
                // Values are assigned by index, so the order of the Columns.Add calls above
                // decides which field lands in which column.
                DataRow tableRow = table.NewRow();
                tableRow[0] = dataItem.NodeName;
                tableRow[1] = dataItem.MountPoint;
                tableRow[2] = dataItem.ClusterSize;
                tableRow[3] = dataItem.VolumeSize;
                // Used space is the volume size minus the unused space; for example, a size of 500
                // with 120 unused gives 380.
                tableRow[4] = dataItem.VolumeSize - dataItem.VolumeUnusedSpace;
                tableRow[5] = dataItem.VolumeUnusedSpace;
                // Uses the same derivation as the chart ranges and adds a percent sign; for
                // example, 7 unused gives "93%".
                tableRow[6] = string.Format("{0}%", 100 - dataItem.VolumeUnusedSpacePercent);
                tableRow[7] = VolumeTypeToString(dataItem.VolumeType);

                // Puts the disk label before the first name and, by replacing each comma, before
                // every later name too. With a label L, "0,1" becomes "L0,L1".
                string diskName = string.Format("{0}{1}", WPFDashboard.Disk, dataItem.DiskName);
                diskName = diskName.Replace(",", string.Format(",{0}", WPFDashboard.Disk));
                tableRow[8] = diskName;

                tableRow[9] = dataItem.Compressed ? WPFDashboard.Yes : WPFDashboard.No;
                tableRow[10] = dataItem.FileSystemType;
                tableRow[11] = string.Format("{0}%", dataItem.TotalPercentFragmentation);
                tableRow[12] = dataItem.OSName;

                table.Rows.Add(tableRow);
            }

            #endregion

            #region Generate HTML

            Helpers.HtmlGenerator htmlGen = new Helpers.HtmlGenerator();
            return htmlGen.GenerateTableContent(columnDefList, table);

            #endregion
        }

        /// <summary>
        /// Maps volume type codes 0 to 6 to their resource strings. Any other code shows the same
        /// text as code 0.
        /// </summary>
        private string VolumeTypeToString(int volType)
        {
            switch (volType)
            {
                case 0: return WPFDashboard.VT_0;
                case 1: return WPFDashboard.VT_1;
                case 2: return WPFDashboard.VT_2;
                case 3: return WPFDashboard.VT_3;
                case 4: return WPFDashboard.VT_4;
                case 5: return WPFDashboard.VT_5;
                case 6: return WPFDashboard.VT_6;
                default: return WPFDashboard.VT_0;
            }
        }

        protected override string GetReportDescription()
        {
            return WPFDashboard.ReportDesc_VolumeReport;
        }

        protected override string GetReportName()
        {
            return WPFDashboard.ReportName_VolumeReport;
        }
    }
}

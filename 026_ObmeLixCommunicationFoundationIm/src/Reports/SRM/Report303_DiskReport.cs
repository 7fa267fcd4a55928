/*
 * Builds the disk free-space report for the nodes picked by the base report's filter. One disk
 * query feeds two outputs: a pie chart of disks grouped by percent of space used, and an HTML
 * table with one row per disk. GenerateChart counts disks into seven fixed buckets and puts the
 * counts in a two-column DataTable. It hands that table and a parallel list of fill brushes to
 * ChartGenerator, which writes the image file. GenerateTable copies each disk into an eight-column
 * DataTable whose column order matches columnDefList, then renders it with HtmlGenerator. A zero
 * disk size is treated as unknown throughout and shown as the not-available text, as
 * DiskSizeConverter also does for bound int values.
 */
using System;
using System.Collections.Generic;

using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;

using System.Data;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel;
using System.Windows.Data;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.SRM
{
    #region Report #303: Disk volume free space

    /// <summary>
    /// Report 303, hooked into DefaultSRMReport through four overrides; dbService, NodeFilter and
    /// BranchParameters come from that base and are read by both generators.
    /// </summary>
    class Report303_DiskReport : DefaultSRMReport
    {
        #region Columns and Formats

        /// <summary>
        /// The trailing numbers are the positions GenerateTable writes by index (r[0] to r[7]), so
        /// reordering the dt.Columns.Add calls without updating those writes puts values under the
        /// wrong header.
        /// </summary>
        private const string COLNAME_NODENAME = "NodeName";//0
        private const string COLNAME_OS = "OSName"; // 7
        private const string COLNAME_DISKNAME = "DiskName"; //1
        private const string COLNAME_DISKSIZE = "DiskSize"; //2
        private const string COLNAME_DISKUSEDSPACE = "DiskUsedSpace"; //3
        private const string COLNAME_DISKUNUSEDSPACE = "DiskUnusedSpace"; //4
        private const string COLNAME_VOLUMES = "Volumes"; //5
        private const string COLNAME_VOLUMENAMES = "VolumeNames"; //6


        /// <summary>
        /// Headers and alignment for the HTML table, in the same order as the DataTable columns
        /// built in GenerateTable: node, disk, size, used, unused, volume count, volume names, OS.
        /// </summary>
        private static ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition[] columnDefList = new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition[]
        {
             new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition(){ DataColumnName = COLNAME_NODENAME, 
             DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_NodeName, Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Left},

             new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition(){ DataColumnName = COLNAME_DISKNAME, 
             DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_DiskName, Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Center},

             new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition(){ DataColumnName = COLNAME_DISKSIZE, 
             DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_DiskSize, Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Center},

             new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition(){ DataColumnName = COLNAME_DISKUSEDSPACE, 
             DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_UsedSpace, Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Center},

             new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition(){ DataColumnName = COLNAME_DISKUNUSEDSPACE, 
             DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_UnusedSpace, Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Center},

             new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition(){ DataColumnName = COLNAME_VOLUMES, 
            DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_NumberOfVolumes, Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Center},

            new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition(){ DataColumnName = COLNAME_VOLUMENAMES,
            DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_VolumeNames, Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Center},
            
             new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition(){ DataColumnName = COLNAME_OS, 
             DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_OS, Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Center},
        };

        #endregion



        /// <summary>
        /// Writes the pie chart image to destFolder and filename. Disks with a zero size are
        /// counted as not available, and the rest fall into one of six percent-used buckets.
        /// </summary>
        protected override void GenerateChart(string destFolder, string filename)
        {
            DiskR_DiskReportData[] disks = null;

            #region Get report data

            // Any exception from the disk query, whatever its type, is replaced by
            // DBErrorException, so callers see only that type.
            try
            {
                disks = dbService.DiskR_QueryDisks(NodeFilter, BranchParameters);                
            }
            catch
            {
                throw new DBErrorException();
            }

            #endregion

            #region Generate chart

            // Single series, with the same name as the Count column of the data table below.
            List<ChartSeries> series = new List<ChartSeries>();
            series.Add(new ChartSeries("Count", Brushes.Red));
            
            int totalCount = disks.Length;
            
            int percent95to100Count = 0;
            int percent90to94Count = 0;
            int percent80to89Count = 0;
            int percent60to79Count = 0;
            int percent30to59Count = 0;
            int percent0to29Count = 0;
            int percentNACount = 0;

            double used, usagepercent;
            foreach (DiskR_DiskReportData disk in disks)
            {
                // Used space is size minus unused space. The percent is worked out before the
                // zero-size test, but that test comes first in the chain, so a zero size never
                // reaches a percent bucket.
                used = disk.DiskSize - disk.DiskUnusedSpace;

                
                usagepercent = used / (disk.DiskSize) * 100;

                // The chain takes the first match, and the open bounds leave no gaps for
                // fractional percents. Size 200 with 15 unused gives 185 used, 92.5%, which fails
                // >94 and passes >89 && <95, so it lands in 90-94; 94.5% goes to 95-100 and 29.5%
                // to 30-59. Unused space larger than the size gives a negative percent, counted in
                // 0-29.
                if (disk.DiskSize == 0)
                {
                    percentNACount++;
                }
                else if (usagepercent > 94)
                {
                    percent95to100Count++;
                }
                else if (usagepercent > 89 && usagepercent < 95)
                {
                    percent90to94Count++;
                }
                else if (usagepercent > 79 && usagepercent < 90)
                {
                    percent80to89Count++;
                }
                else if (usagepercent > 59 && usagepercent < 80)
                {
                    percent60to79Count++;
                }
                else if (usagepercent < 60 && usagepercent > 29)
                {
                    percent30to59Count++;
                }
                else if (usagepercent < 30)
                {
                    percent0to29Count++;
                }
            }

            // Chart source: one label per bucket and the disk count for it.
            DataTable oDt = new DataTable();
            oDt.Columns.Add(new DataColumn("Percent Used Space", typeof(string)));
            oDt.Columns.Add(new DataColumn("Count", typeof(int)));
            // The label column is the primary key, so the seven resource labels must be distinct;
            // a duplicate label makes Rows.Add throw a ConstraintException.
            oDt.PrimaryKey = new DataColumn[] { oDt.Columns[0] };

            // Each of these seven rows has a brush at the same position in dataPointFillList
            // below; keep both lists the same length and order when adding or moving a bucket.
            oDt.Rows.Add(new object[] { ObmeLix.UI.Dashboard.Resource.WPFDashboard.DiskR_95100Usedspace, percent95to100Count });
            oDt.Rows.Add(new object[] { ObmeLix.UI.Dashboard.Resource.WPFDashboard.DiskR_9094Usedspace, percent90to94Count });
            oDt.Rows.Add(new object[] { ObmeLix.UI.Dashboard.Resource.WPFDashboard.DiskR_8089Usedspace, percent80to89Count });
            oDt.Rows.Add(new object[] { ObmeLix.UI.Dashboard.Resource.WPFDashboard.DiskR_6079Usedspace, percent60to79Count });
            oDt.Rows.Add(new object[] { ObmeLix.UI.Dashboard.Resource.WPFDashboard.DiskR_3059Usedspace, percent30to59Count });
            oDt.Rows.Add(new object[] { ObmeLix.UI.Dashboard.Resource.WPFDashboard.DiskR_029Usedspace, percent0to29Count });
            oDt.Rows.Add(new object[] { ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAvailable, percentNACount });


            // One fill per data row, in row order; the fourth comes from ColorUtil's priority
            // colour and the last, gray, goes with the not-available row.
            List<Brush> dataPointFillList = new List<Brush>();
            dataPointFillList.Add(new SolidColorBrush(Color.FromArgb(255, 0xBA, 0x0C, 0x0C)));
            dataPointFillList.Add(new SolidColorBrush(Color.FromArgb(255, 0xD2, 0x6F, 0x05)));
            dataPointFillList.Add(new SolidColorBrush(Color.FromArgb(255, 0xFF, 0xDA, 0x78)));
            dataPointFillList.Add(ColorUtil.GetPriorityColor(3));
            dataPointFillList.Add(new SolidColorBrush(Color.FromArgb(255, 0x0B, 0x5E, 0xA5)));
            dataPointFillList.Add(new SolidColorBrush(Color.FromArgb(255, 0x09, 0x8D, 0x09)));
            dataPointFillList.Add(new SolidColorBrush(Colors.Gray));

            ChartGenerator cg = new ChartGenerator();
            cg.ChartType = Infragistics.Windows.Chart.ChartType.Pie;
            cg.Series = series;
            cg.Data = oDt;
            cg.DataPointFillList = dataPointFillList;
            // Pie chart written to destFolder and filename joined with a backslash.
            cg.GenrateToFile(destFolder + "\\" + filename);

            #endregion
        }

        /// <summary>
        /// Returns the HTML table markup, one row per queried disk, with the same query error
        /// handling as GenerateChart.
        /// </summary>
        protected override string GenerateTable()
        {
            DiskR_DiskReportData[] disks = null;

            #region Collect data

            try
            {
                disks = dbService.DiskR_QueryDisks(NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            // All eight columns are typed string; the DataTable converts the numeric sizes and
            // volume counts assigned below to text when storing them.
            DataTable dt = new DataTable();
            dt.Columns.Add(COLNAME_NODENAME, typeof(string));
            dt.Columns.Add(COLNAME_DISKNAME, typeof(string));
            dt.Columns.Add(COLNAME_DISKSIZE, typeof(string));
            dt.Columns.Add(COLNAME_DISKUSEDSPACE, typeof(string));
            dt.Columns.Add(COLNAME_DISKUNUSEDSPACE, typeof(string));
            dt.Columns.Add(COLNAME_VOLUMES, typeof(string));
            dt.Columns.Add(COLNAME_VOLUMENAMES, typeof(string));
            dt.Columns.Add(COLNAME_OS, typeof(string));

            DataRow r;
            foreach (DiskR_DiskReportData disk in disks)
            {
                r = dt.NewRow();

                // Cells are set by position, so these indexes rely on the Columns.Add order above,
                // with OS last at 7.
                r[0] = disk.NodeName;

                // The disk name is prefixed with the localized Disk label.
                r[1] = string.Format("{0}{1}", WPFDashboard.Disk, disk.DiskName);

                // A zero size shows the not-available text instead of 0.
                if (disk.DiskSize == 0)
                {
                    r[2] = WPFDashboard.NotAvailable;
                }
                else
                {
                    r[2] = disk.DiskSize;
                }

                // Used space is derived, not queried: size 500 with 120 unused stores 380; for a
                // zero size the cell holds 0 minus the unused space.
                r[3] = disk.DiskSize - disk.DiskUnusedSpace;

                r[4] = disk.DiskUnusedSpace;

                r[5] = disk.Volumes;

                // Null or empty volume names also fall back to the not-available text.
                r[6] = string.IsNullOrEmpty(disk.VolumeNames) ? WPFDashboard.NotAvailable : disk.VolumeNames;

                r[7] = disk.OSName;

                dt.Rows.Add(r);
            }

            #endregion

            #region Generate content

            HtmlGenerator tableGenerator = new HtmlGenerator();

            // HtmlGenerator lays out dt using columnDefList for the headers and alignment.
            return tableGenerator.GenerateTableContent(columnDefList, dt);

            #endregion
        }

        protected override string GetReportDescription()
        {
            return ObmeLix.UI.Dashboard.Resource.WPFDashboard.ReportDesc_DiskReport;
        }

        protected override string GetReportName()
        {
            return ObmeLix.UI.Dashboard.Resource.WPFDashboard.ReportName_DiskReport;
        }
    }

    /// <summary>
    /// Binding converter for an int size: 0 becomes the not-available text and any other value its
    /// ToString text, so 512 gives "512"; the culture argument is not used.
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class DiskSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed int; any other type, including null, throws when unboxed.
            int size = (int)value;

            if (size == 0)
            {
                return ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAvailable;
            }
            else
            {
                return size.ToString();
            }
        }

        /// <summary>
        /// For one-way use: ConvertBack ignores its input and returns 0.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return 0;
        }
    }
    #endregion
}

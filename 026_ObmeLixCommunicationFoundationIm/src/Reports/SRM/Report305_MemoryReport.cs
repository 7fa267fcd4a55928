/*
 * Supplies the chart and table parts of the memory report to its DefaultSRMReport base, plus a
 * localized name and description. GenerateChart queries per-node memory data, sorts each node's
 * TotalSize into five megabyte ranges, and writes a pie chart image of node counts per range.
 * GenerateTable runs the same query with the same arguments and returns an HTML table of node
 * name, total memory, slot count and OS name. Both methods turn any query failure into
 * DBErrorException. Column-name constants link the DataTable columns to the static columnDefList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Media;
using System.Windows;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;


using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.SRM
{
    /// <summary>
    /// 
    /// [Memory report]
    ///
    /// [Help file path]
    /// \SRM Help\Appendix\SRM Help_Memory Report.htm
    ///
    /// [Data source]
    /// ALROREN PellaRa SRM service, interface "IMemoryReport"
    /// 
    /// [Filter]
    /// Time Range: fixed
    /// Node Name 
    /// 
    /// [HTML generate]
    /// Chart: Memory size/count pie chart
    /// Table (see the table below)
    ///
    /// |------------------|--------------|------|-------------------|
    /// | Node Name        | Memory       | Slots| OS                |   (L,C,C,C)	
    /// |------------------|--------------|------|-------------------|
    /// | (Node)           | (Memory Size)| (#)  | (Name) (Version)  |   
    /// |------------------|--------------|------|-------------------|
    /// 
    /// short name: mem
    /// 
    /// Drill-Ins: Group By (no order by)
    /// </summary>
    class Report305_MemoryReport : DefaultSRMReport
    {
        /// <summary>
        /// These constants are the DataTable column names that columnDefList refers to through
        /// DataColumnName.
        /// </summary>
        private const string COLNAME_NODENAME = "NodeName";
        private const string COLNAME_OS = "OS";
        private const string COLNAME_MEMORYSIZE = "MemorySize";
        private const string COLNAME_SLOTS = "Slots";
        private const string COLNAME_MANUFACTURER = "MemoryManufacturer";

        /// <summary>
        /// Constructor
        /// </summary>
        public Report305_MemoryReport()
        {
        }

        /// <summary>
        /// Return the report name
        /// </summary>
        /// <returns>report name.</returns>
        protected override string GetReportName()
        {
            // Localized report name returned to the base class.
            return ObmeLix.UI.Dashboard.Resource.WPFDashboard.ReportName_MemoryReport;
        }

        /// <summary>
        /// Return the report description that be used to show in UI
        /// </summary>
        /// <returns>The description of report</returns>
        protected override string GetReportDescription()
        {
            // Localized description returned to the base class.
            return ObmeLix.UI.Dashboard.Resource.WPFDashboard.ReportDesc_MemoryReport;
        }

        /// <summary>
        /// Generate pie chart of node counts by memory size range.
        /// </summary>
        /// <param name="destFolder">Destination path.</param>
        /// <param name="filename">File name.</param>
        protected override void GenerateChart(string destFolder, string filename)
        {
            // Get day from DB
            MemR_MemoryReportData[] dataTable = null;
            try
            {
                // GenerateTable makes this same call with the same arguments, so the chart and the
                // table are built from separate queries over the same node scope.
                dataTable = dbService.MemR_QueryMemory(-1, this.NodeFilter, BranchParameters);
            }
            catch
            {
                // Any query exception becomes DBErrorException.
                throw new DBErrorException();
            }

            // The series name matches the "Count" column added below.
            List<ChartSeries> series = new List<ChartSeries>();
            series.Add(new ChartSeries("Count", Brushes.Red));

            DataTable data = new DataTable();
            // "Memory Size" holds the range label of each slice.
            data.Columns.Add(new DataColumn("Memory Size",typeof(string)));
            data.Columns.Add(new DataColumn("Count", typeof(int)));

            // One counter per range, each starting at zero.
            int count512 = 0;
            int count513to1024 = 0;
            int count1025to2048 = 0;
            int count2049_4096 = 0;
            int count4096 = 0;
            foreach (MemR_MemoryReportData dt in dataTable)
            {
                // logic partition:
                //  <= 512 MB
                //  > 512 MB(exclude), but <= 1024 MB
                //  > 1024 MB(exclude), but <= 2048 MB
                //  > 2048 MB(exclude), but <= 4096 MB
                //  > 4096 MB
                int memorySize = dt.TotalSize;

                // Because sizes are integers, the branches form contiguous ranges: below 513
                // (including zero or negative values), 513–1024, 1025–2048, 2049–4096, and
                // anything larger. For example, 1024 lands in the second bucket, 1025 in the
                // third, 4096 in the fourth and 4097 in the last. The lower-bound checks in the
                // else-if branches always hold once the earlier branches have failed.
                if (memorySize < 513)
                {
                    count512++;
                }
                else if (memorySize > 512 && memorySize < 1025)
                {
                    count513to1024++;
                }
                else if (memorySize > 1024 && memorySize < 2049)
                {
                    count1025to2048++;
                }
                else if (memorySize > 2048 && memorySize < 4097)
                {
                    count2049_4096++;
                }
                else
                {
                    // Anything from 4097 MB upward is counted here.
                    count4096++;
                }
            }

            // All five rows are added in a fixed order even when a count is zero; with no nodes
            // returned, every slice is 0.
            DataRow row = null;
            row = data.NewRow();
            row["Memory Size"] = "0 - 512 MB";
            row["Count"] = count512;
            data.Rows.Add(row);

            row = data.NewRow();
            row["Memory Size"] = "513 - 1024 MB";
            row["Count"] = count513to1024;
            data.Rows.Add(row);

            row = data.NewRow();
            row["Memory Size"] = "1025 - 2048 MB";
            row["Count"] = count1025to2048;
            data.Rows.Add(row);

            row = data.NewRow();
            row["Memory Size"] = "2049 - 4096 MB";
            row["Count"] = count2049_4096;
            data.Rows.Add(row);

            row = data.NewRow();
            row["Memory Size"] = "> 4096 MB";
            row["Count"] = count4096;
            data.Rows.Add(row);

            // Slice fills come from ColorUtil's priority palette, starting at index 0.
            List<Brush> colorList = new List<Brush>();
            colorList.Add(ColorUtil.GetPriorityColor(0));
            colorList.Add(ColorUtil.GetPriorityColor(1));
            colorList.Add(ColorUtil.GetPriorityColor(2));
            colorList.Add(ColorUtil.GetPriorityColor(3));
            colorList.Add(ColorUtil.GetPriorityColor(4));
            colorList.Add(ColorUtil.GetPriorityColor(5));

            ChartGenerator generator = new ChartGenerator();
            generator.ChartType = ChartType.Pie;
            generator.Series = series;
            generator.Data = data;
            generator.DataPointFillList = colorList;
            // Writes the pie chart image into destFolder under the name the base class passes in.
            generator.GenrateToFile(destFolder + "\\" + filename);
        }

        /// <summary>
        /// Table column define
        /// </summary>
        static TableColumnDefinition[] columnDefList = {
            new TableColumnDefinition(){ DataColumnName = COLNAME_NODENAME, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_NodeName, Alignment=TableColumnDefinition.TAlignment.Left},
            new TableColumnDefinition(){ DataColumnName = COLNAME_MEMORYSIZE, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_MemorySize, Alignment=TableColumnDefinition.TAlignment.Center},
            new TableColumnDefinition(){ DataColumnName = COLNAME_SLOTS, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_Slots, Alignment=TableColumnDefinition.TAlignment.Center},
            new TableColumnDefinition(){ DataColumnName = COLNAME_OS, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_OS, Alignment=TableColumnDefinition.TAlignment.Center}

        };

        /// <summary>
        /// Generate the HTML content of table.
        /// </summary>
        /// <returns>Generated HTML content.</returns>
        protected override string GenerateTable()
        {
            // Get data from DB
            MemR_MemoryReportData[] dataTable = null;
            try
            {
                // Same query and arguments as in GenerateChart.
                dataTable = dbService.MemR_QueryMemory(-1, this.NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            // Columns are added in the order NodeName, MemorySize, Slots, OS. The row fill below
            // writes by position, so this order must stay in step with those indexes.
            DataTable data = new DataTable();
            DataColumn col = data.Columns.Add();
            col.ColumnName = COLNAME_NODENAME;
            col.DataType = typeof(string);
            col = data.Columns.Add();
            col.ColumnName = COLNAME_MEMORYSIZE;
            col.DataType = typeof(string);
            col = data.Columns.Add();
            col.ColumnName = COLNAME_SLOTS;
            col.DataType = typeof(string);
            col = data.Columns.Add();
            col.ColumnName = COLNAME_OS;
            col.DataType = typeof(string);

            int index = 0;
            foreach (MemR_MemoryReportData dt in dataTable)
            {
                DataRow row = data.NewRow();
                // Index 0 is NodeName, 1 MemorySize, 2 Slots and 3 OS, matching the order in which
                // the columns were added.
                row[0] = dt.NodeName;
                // The integer TotalSize is converted to text when stored in the string column, so
                // the table shows the raw number in MB.
                row[1] = dt.TotalSize;
                // The slot count is the length of the first dimension of Memories, which is the
                // number of memory entries reported for the node.
                row[2] = dt.Memories.GetLength(0);
                // Only OSName goes into the OS column.
                row[3] = dt.OSName;
                data.Rows.Add(row);
                index++;
            }


            // Generate table content.
            HtmlGenerator html = new HtmlGenerator();
            // columnDefList matches columns by name, so it sets the displayed header text and
            // alignment regardless of the positional writes above.
            return html.GenerateTableContent(columnDefList, data);
        }
    }
}

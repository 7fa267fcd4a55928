/*
 * Builds the node CPU report, which is either a pie chart image or an HTML table of per-node CPU
 * details. On the chart path, the ChartData parameter picks one of three summary queries. Each
 * result row becomes a label and count row in a DataTable, paired with a brush picked by its
 * position, and ChartGenerator writes the image to a file. On the table path, per-node details are
 * copied into columns whose names match columnDefList, and HtmlGenerator renders them. AddFilters
 * writes the active chart choice and the node filter as the report's header line.
 */
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using Common.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Media;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.SRM
{
    class Report302_CPUReport : DefaultSRMReport
    {
        /// <summary>
        /// Each DataColumnName must equal a column name created in GenerateTable. The definitions
        /// follow the same order as that table's columns, and their display names come from
        /// resource strings.
        /// </summary>
        static TableColumnDefinition[] columnDefList = new TableColumnDefinition[]
            {
                new TableColumnDefinition(){DataColumnName = "NodeName",
                                            DisplayName = WPFDashboard.TableColumn_NodeName,
                                            Alignment = TableColumnDefinition.TAlignment.Left},
                new TableColumnDefinition(){DataColumnName = "OSName",
                                            DisplayName = WPFDashboard.TableColumn_OS,
                                            Alignment = TableColumnDefinition.TAlignment.Left},
                new TableColumnDefinition(){DataColumnName = "NumberOfCores",
                                            DisplayName = WPFDashboard.NodeCPU_TotalNumberOfCPU,
                                            Alignment = TableColumnDefinition.TAlignment.Left},
                new TableColumnDefinition(){DataColumnName = "Manufacture",
                                            DisplayName = WPFDashboard.NodeCPU_Manufacturer,
                                            Alignment = TableColumnDefinition.TAlignment.Left},
                new TableColumnDefinition(){DataColumnName = "Architecture",
                                            DisplayName = WPFDashboard.NodeCPU_Architecture,
                                            Alignment = TableColumnDefinition.TAlignment.Left},
                new TableColumnDefinition(){DataColumnName = "CPUSpeed",
                                            DisplayName = WPFDashboard.TableColumn_CPUSpeed,
                                            Alignment = TableColumnDefinition.TAlignment.Left},
                new TableColumnDefinition(){DataColumnName = "L2Cache",
                                            DisplayName = WPFDashboard.TableColumn_L2Cache,
                                            Alignment = TableColumnDefinition.TAlignment.Left},
            };
        protected override void GenerateChart(string destFolder, string chartFilename)
        {
            #region prepare chart data
            CPUReport_Details[] details = null;
            // Any failure of the details query reaches the caller as DBErrorException rather than
            // as the underlying exception.
            try
            {
                details = dbService.CPUReport_GetDetails(NodeFilter, BranchParameters);
            }
            catch (Exception e)
            {
                throw new DBErrorException();
            }

            // This is an exact, case-sensitive match, unlike GetChartDataDisplayName, which
            // compares upper-cased. Any value other than PhysicalCPUs or Manufacturer, including
            // the default, falls through to the architecture summary.
            string chartDataType = paramList.GetValue(ReportParameters.ChartData, ReportParameterDefaultValues.ChartData);
            
            // There is one brush per data row, added in row order, so row n gets the priority
            // colour for index n (0, 1, 2, and so on).
            List<Brush> DataPointFillList = new List<Brush>();

            DataTable dataSource = new DataTable();
            if (chartDataType == ReportParameterValues.PhysicalCPUs)
            {
                CPUReport_SummaryByNumOfCPUs[] result = dbService.CPUReport_GetSummaryByNumOfCPUs(NodeFilter, BranchParameters);

                dataSource.Columns.Add(new DataColumn("Number of CPUs", typeof(string)));
                dataSource.Columns.Add(new DataColumn("Count", typeof(int)));
                // Because the label column is the primary key, two result rows with the same label
                // make Rows.Add throw. For example, two entries with NumberOfCPUs 2 both become "2
                // CPU".
                dataSource.PrimaryKey = new DataColumn[] { dataSource.Columns[0] };
                int i = 0 ;
                foreach (var vo in result)
                {
                    // A value of 4 CPUs produces the slice label "4 CPU".
                    string numberString = vo.NumberOfCPUs + " CPU";
                    dataSource.Rows.Add(new object[] { numberString, vo.Count });
                    DataPointFillList.Add(ColorUtil.GetPriorityColor(i++));
                }
            }
            else if (chartDataType == ReportParameterValues.Manufacturer)
            {
                CPUReport_SummaryByManufacturer[] result = dbService.CPUReport_GetSummaryByManufacturer(NodeFilter, BranchParameters);

                dataSource.Columns.Add(new DataColumn("Manufacturer", typeof(string)));
                dataSource.Columns.Add(new DataColumn("Count", typeof(int)));
                dataSource.PrimaryKey = new DataColumn[] { dataSource.Columns[0] };

                int i = 0;
                foreach (var vo in result)
                {
                    // The manufacturer name is used unchanged as the label, so the primary-key
                    // rule applies to it directly.
                    dataSource.Rows.Add(new object[] { vo.Manufacturer, vo.Count });
                    DataPointFillList.Add(ColorUtil.GetPriorityColor(i++));
                }
            }
            else
            {
                CPUReport_SummaryByArchitecture[] result = dbService.CPUReport_GetSummaryByArchitecture(NodeFilter, BranchParameters);

                dataSource.Columns.Add(new DataColumn("Architecture", typeof(string)));
                dataSource.Columns.Add(new DataColumn("Count", typeof(int)));
                dataSource.PrimaryKey = new DataColumn[] { dataSource.Columns[0] };
                int i = 0;
                foreach (var vo in result)
                {
                    // A DataWidth of 64 produces the label "64 bit".
                    string architectureString = vo.DataWidth + " bit";
                    dataSource.Rows.Add(new object[] { architectureString, vo.Count });
                    DataPointFillList.Add(ColorUtil.GetPriorityColor(i++));
                }
            }

            // The single series is named "Count" to match the value column that all three branches
            // create.
            List<ChartSeries> series = new List<ChartSeries>();
            series.Add(new ChartSeries("Count", Brushes.Red));
            #endregion

            ChartGenerator generator = new ChartGenerator()
            {
                ChartType = ChartType.Pie,
                Series = series,
                Data = dataSource,
                DataPointFillList = DataPointFillList
            };
            // The path is joined with a backslash, so destFolder is expected to have no trailing
            // separator.
            generator.GenrateToFile(destFolder + "\\" + chartFilename);
        }

        protected override string GenerateTable()
        {
            #region prepare table data
            CPUReport_Details[] details = null;
            try
            {
                // This is the same details query and error handling as the chart path, here
                // feeding every table row.
                details = dbService.CPUReport_GetDetails(NodeFilter, BranchParameters);
            }
            catch (Exception e)
            {
                throw new DBErrorException();
            }

            // All seven columns are declared as strings and named to match columnDefList, since
            // the HTML generator receives both together.
            DataTable table = new DataTable();
            var datacolumn = table.Columns.Add();
            datacolumn.ColumnName = "NodeName";
            datacolumn.DataType = typeof(string);

            datacolumn = table.Columns.Add();
            datacolumn.ColumnName = "OSName";
            datacolumn.DataType = typeof(string);

            datacolumn = table.Columns.Add();
            datacolumn.ColumnName = "NumberOfCores";
            datacolumn.DataType = typeof(string);

            datacolumn = table.Columns.Add();
            datacolumn.ColumnName = "Manufacture";
            datacolumn.DataType = typeof(string);

            datacolumn = table.Columns.Add();
            datacolumn.ColumnName = "Architecture";
            datacolumn.DataType = typeof(string);

            datacolumn = table.Columns.Add();
            datacolumn.ColumnName = "CPUSpeed";
            datacolumn.DataType = typeof(string);

            datacolumn = table.Columns.Add();
            datacolumn.ColumnName = "L2Cache";
            datacolumn.DataType = typeof(string);

            // Values are given in the same order as the columns above. Only L2Cache is
            // reformatted, through NodeCPUUtil, and the other fields are passed as returned.
            foreach (var data in details)
            {
                table.Rows.Add(new object[] { 
                    data.NodeName,
                    data.OSName,
                    data.NumberOfCores,
                    data.Manufacture,
                    data.Architecture,
                    data.CPUSpeed,
                    NodeCPUUtil.L2CacheToString(data.L2Cache)
                });
            }

            HtmlGenerator generator = new HtmlGenerator();
            // The column definitions are passed next to the table, and the generated HTML fragment
            // is the result of this method.
            return generator.GenerateTableContent(columnDefList, table);
            #endregion
        }

        protected override string GetReportDescription()
        {
            return WPFDashboard.ReportDesc_NodeCPU;
        }
        protected override string GetReportName()
        {
            return WPFDashboard.ReportName_NodeCPU;
        }

        protected override void AddFilters(HtmlGenerator htmlGen)
        {
            // A null generator turns the whole call into a no-op, so no filter line is written.
            if (htmlGen == null)
                return;

            // The report type is compared upper-cased, so "piechart" and "PieChart" select the
            // same branch.
            string reportType = paramList.GetValue(ReportParameters.ReportType, ReportParameterDefaultValues.ReportType);

            htmlGen.Contents.Add("<p>");
            // The chart-data label appears only for pie chart reports, because table reports do
            // not depend on ChartData.
            if (reportType.ToUpper() == ReportParameterValues.PieChart.ToUpper())
            {
                string chartDataType = paramList.GetValue(ReportParameters.ChartData, ReportParameterDefaultValues.ChartData);
                htmlGen.Contents.Add(string.Format("{0}: {1}", WPFDashboard.NodeCPU_Type, this.GetChartDataDisplayName(chartDataType)));
                // Four non-breaking spaces separate the chart-data label from the node filter text
                // within the same paragraph.
                htmlGen.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            }
            htmlGen.Contents.Add(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            htmlGen.Contents.Add("</p>");
        }

        /// <summary>
        /// Maps a ChartData value to its display label, comparing upper-cased forms so case does
        /// not matter. An unrecognised value yields an empty string, so the filter line then shows
        /// the type caption followed by nothing.
        /// </summary>
        protected string GetChartDataDisplayName(string chartDataType)
        {
            if (chartDataType.ToUpper() == ReportParameterValues.PhysicalCPUs.ToUpper())
            {
                return WPFDashboard.NodeCPU_NumberCPUs;
            }
            else if (chartDataType.ToUpper() == ReportParameterValues.Manufacturer.ToUpper())
            {
                return WPFDashboard.NodeCPU_Manufacturer;
            }
            else if (chartDataType.ToUpper() == ReportParameterValues.Architecture.ToUpper())
            {
                return WPFDashboard.NodeCPU_Architecture;
            }
            else
            {
                return "";
            }
        }
    }
}

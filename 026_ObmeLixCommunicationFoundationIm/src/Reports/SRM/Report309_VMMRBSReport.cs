/*
 * Produces the virtualization backup status report as an HTML page. DoGenerate reads the report
 * parameters and writes a filter description, then adds a pie chart of the latest backup status
 * per machine, a table of machine details, or both. GenerateChart and GenerateTable each query the
 * virtual-machine status records on their own and pass them through MergeProxies, which folds
 * records sharing a node name into one and joins their proxy names. The chart counts records by
 * status group and renders a PNG next to the page, while the table lists one row per merged
 * record.
 */
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Media;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.SRM
{
    class Report309_VMMRBSReport : DefaultReport
    {
        /// <summary>
        /// Maps the VM type filter to its display label; a value outside the three handled cases
        /// gives an empty string, so the filter line then shows only its caption.
        /// </summary>
        private string GetStringFromVMType(VMType type)
        {
            switch (type)
            {
                case VMType.ALL:
                    return WPFDashboard.VMR_VMType_All;

                case VMType.EvteTo:
                    return WPFDashboard.VMR_VMType_EvteTo;

                case VMType.HyperV:
                    return WPFDashboard.VMR_VMType_HyperV;

                default:
                    return String.Empty;
            }
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            string showTableIn = paramList.GetValue(ReportParameters.ListDrillInData, ReportParameterDefaultValues.ListDrillInData);
            string reportType = paramList.GetValue(ReportParameters.ReportType, ReportParameterDefaultValues.ReportType);
            // days and vmType are parsed again inside GenerateChart and GenerateTable from the
            // same parameters, so the filter description matches the data those methods query.
            int days = int.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
            // The parameter text is parsed as an integer and cast to VMType; int.Parse throws on
            // text that isn't a number.
            VMType vmType = (VMType)int.Parse(paramList.GetValue(ReportParameters.VMType, ReportParameterDefaultValues.VMType));

            // generate the content
            HtmlGenerator generator = new HtmlGenerator();
            generator.ReportName = GetReportName();
            generator.ReportDescription = GetReportDescription();
            generator.ReportTime = DateTime.Now;

            List<string> additionalDescription = new List<string>();
            additionalDescription.Add(string.Format("{0} {1} {2}", WPFDashboard.Last, days, WPFDashboard.days));
            additionalDescription.Add(string.Format("{0} {1}", WPFDashboard.VMR_VMType, GetStringFromVMType(vmType)));
            // The node filter lines are appended after the fixed days and VM type lines, and
            // GenerateFilterDescription receives them all as one list that is then wrapped in a
            // paragraph.
            additionalDescription.AddRange(DashboardFilterUtil.GetNodeFilters(this.NodeFilter));

            generator.Contents.Add("<p>" + generator.GenerateFilterDescription(additionalDescription) + "</p>");

            // The comparison is case-insensitive through ToUpper on both sides; only the pie chart
            // value adds the chart.
            if (reportType.ToUpper() == ReportParameterValues.PieChart.ToUpper())
            {
                string chartFile = "chart.png";
                GenerateChart(destFolder, chartFile);
                generator.Contents.Add(generator.GenerateImageContent(chartFile));
            }

            // The table is shown when the report type is Table or when drill-in listing is Yes, so
            // a pie chart report with drill-in Yes gets both a chart and a table, each built from
            // its own query.
            if (reportType.ToUpper() == ReportParameterValues.Table.ToUpper() ||
                showTableIn.ToUpper() == ReportParameterValues.Yes.ToUpper())
            {
                // The two breaks separate the table from the filter paragraph or chart that
                // precedes it.
                generator.Contents.Add("<br><br>");
                generator.Contents.Add(GenerateTable());
            }

            generator.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        protected void GenerateChart(string destFolder, string chartFilename)
        {
            int days = int.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
            // Enum.Parse accepts either the numeric text or a member name, while DoGenerate and
            // GenerateTable accept only numeric text through int.Parse.
            VMType vmType = (VMType)Enum.Parse(typeof(VMType), paramList.GetValue(ReportParameters.VMType, ReportParameterDefaultValues.VMType));
            VMR_VirtualMachineStatus[] data = null;
            try
            {
                data = dbService.VMR_QueryVirtualMachineStatus(NodeFilter, days, vmType, BranchParameters);
                // MergeProxies runs inside the try, so any exception it raises is also reported as
                // DBErrorException; examples are a null record array or a null node name used as a
                // dictionary key.
                data = MergeProxies(data);
            }
            catch
            {
                throw new DBErrorException();
            }
            List<ChartSeries> chartSeriesList = new List<ChartSeries>();
            chartSeriesList.Add(new ChartSeries("Count", Brushes.Red));

            int cancelledCount = 0;
            int failedCount = 0;
            int incompleteCount = 0;
            int notAttemptedCount = 0;
            int sucessfulCount = 0;
            // Each merged record adds to one counter by its most recent status. Both failure
            // statuses count as Failed, and a status with no case here is left out of the chart
            // entirely.
            foreach (VMR_VirtualMachineStatus status in data)
            {
                switch (status.MostRecentStatus)
                {
                    case ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention.JOB_ENGINE_STATUS_SUCCESSFUL:
                        sucessfulCount++;
                        break;
                    case ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention.JOB_ENGINE_STATUS_CANCELLED:
                        cancelledCount++;
                        break;
                    case ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention.JOB_ENGINE_STATUS_FAILED:
                    case ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention.JOB_ENGINE_STATUS_FAILED_TO_RECOVER:
                        failedCount++;
                        break;
                    case ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention.JOB_ENGINE_STATUS_INCOMPLETE:
                        incompleteCount++;
                        break;
                    case ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention.JOB_ENGINE_STATUS_NOT_ATTEMPTED:
                        notAttemptedCount++;
                        break;
                }
            }

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(new DataColumn("Status", typeof(string)));
            dataTable.Columns.Add(new DataColumn("Count", typeof(int)));
            // Status is the primary key, so the five localized labels must differ from each other;
            // adding a duplicate label would throw.
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns[0] };
            // Rows are added in a fixed order that the point brushes below follow by position, so
            // reordering one list without the other changes which slice gets which colour.
            dataTable.Rows.Add(WPFDashboard.Failed, failedCount);
            dataTable.Rows.Add(WPFDashboard.Cancelled, cancelledCount);
            dataTable.Rows.Add(WPFDashboard.Incomplete, incompleteCount);
            dataTable.Rows.Add(WPFDashboard.NotAttempted, notAttemptedCount);
            dataTable.Rows.Add(WPFDashboard.Successful, sucessfulCount);

            List<Brush> pointColorList = new List<Brush>();
            pointColorList.Add(new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xba, 0x0c, 0x0c)));
            pointColorList.Add(new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xd2, 0x6f, 0x05)));
            pointColorList.Add(new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xff, 0xda, 0x0c)));
            pointColorList.Add(new SolidColorBrush(System.Windows.Media.Color.FromRgb(0x0b, 0x5e, 0xa5)));
            pointColorList.Add(new SolidColorBrush(System.Windows.Media.Color.FromRgb(0x09, 0x8d, 0x09)));

            ChartGenerator generator = new ChartGenerator();
            generator.ChartType = ChartType.Pie;
            generator.Series = chartSeriesList;
            generator.Data = dataTable;
            generator.DataPointFillList = pointColorList;

            // The file name comes from DoGenerate, which uses the same name for the image
            // reference in the page.
            generator.GenrateToFile(destFolder + "\\" + chartFilename);
        }

        protected string GenerateTable()
         {
            int days = int.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
            VMType vmType = (VMType)int.Parse(paramList.GetValue(ReportParameters.VMType, ReportParameterDefaultValues.VMType));
            VMR_VirtualMachineStatus[] data = null;
            try
            {
                data = dbService.VMR_QueryVirtualMachineStatus(NodeFilter, days, vmType, BranchParameters);
                data = MergeProxies(data);
            }
            catch
            {
                throw new DBErrorException();
            }

            DataTable dataTable = new DataTable();
            // Columns are created with only a title, so they default to string type, and the
            // values in Rows.Add below must follow this column order.
            dataTable.Columns.Add(WPFDashboard.TableColumn_NodeName);
            dataTable.Columns.Add(WPFDashboard.TableColumn_PhysicalMachine);
            dataTable.Columns.Add(WPFDashboard.TableColumn_VirtualCenter);
            dataTable.Columns.Add(WPFDashboard.TableColumn_Proxy);
            dataTable.Columns.Add(WPFDashboard.TableColumn_VMType);
            dataTable.Columns.Add(WPFDashboard.TableColumn_OS);
            dataTable.Columns.Add(WPFDashboard.TableColumn_VMBackupType);
            dataTable.Columns.Add(WPFDashboard.VMR_LastBackupTime);
            dataTable.Columns.Add(WPFDashboard.TableColumn_VMLastBackupStatus);

            if (data != null)
            {
                foreach (VMR_VirtualMachineStatus item in data)
                {
                    // Empty or null virtual center and proxy values are shown as the localized
                    // not-available text; after MergeProxies, the proxy cell can hold several
                    // names separated by newlines.
                    dataTable.Rows.Add(
                        item.NodeName,
                        item.PhysicalMachine,
                        string.IsNullOrEmpty(item.VirtualCenter)? WPFDashboard.NotAvailable : item.VirtualCenter,
                        string.IsNullOrEmpty(item.Proxy)? WPFDashboard.NotAvailable : item.Proxy,
                        global::Common.Utilities.VMUtil.VMTypeToString(item.Type),
                        global::Common.Utilities.VMUtil.OSTypeToString(item.OSType),
                        global::Common.Utilities.VMUtil.RecoveryTypeToString(item.MostRecentRecoveryType),
                        item.LastBackupTime,
                        global::Common.Utilities.JSStatusExtentionUtil.ToString(item.MostRecentStatus));
                }
            }

            HtmlGenerator generator = new HtmlGenerator();

            // The column definitions are derived from this same table, so every column is shown
            // under its own title in creation order.
            return generator.GenerateTableContent(GetDefaultTableColumnDefinitionFromDataTable(dataTable), dataTable);
        }

        protected string GetReportDescription()
        {
            return WPFDashboard.ReportDesc_VirtualizationBackupStatusReport;
        }

        protected override string GetReportName()
        {
            return WPFDashboard.ReportName_VirtualizationBackupStatusReport;
        }

        private TableColumnDefinition[] GetDefaultTableColumnDefinitionFromDataTable(DataTable dataTable)
        {
            // Each definition uses the column name both as the data key and as the header; the
            // array length equals the column count, so index never runs past its end.
            TableColumnDefinition[] result = new TableColumnDefinition[dataTable.Columns.Count];

            int index = 0;
            foreach (DataColumn dataColumn in dataTable.Columns)
            {
                result[index] = new TableColumnDefinition();
                result[index].DataColumnName = dataColumn.ColumnName;
                result[index].DisplayName = dataColumn.ColumnName;
                index++;
            }

            return result;
        }

        private VMR_VirtualMachineStatus[] MergeProxies(VMR_VirtualMachineStatus[] originalData)
        {
            // Records are keyed by node name, and the first record seen for a node is the one
            // kept, so its status, type and backup time stand for the whole node.
            Dictionary<string, VMR_VirtualMachineStatus> dataDictionary = new Dictionary<string, VMR_VirtualMachineStatus>();
            foreach (VMR_VirtualMachineStatus item in originalData)
            {
                // A non-empty proxy replaces an empty kept proxy and is otherwise appended to it;
                // all other fields of the duplicate are dropped.
                if (dataDictionary.ContainsKey(item.NodeName))
                {
                    if (!string.IsNullOrEmpty(item.Proxy) && string.IsNullOrEmpty(dataDictionary[item.NodeName].Proxy))
                    {
                        dataDictionary[item.NodeName].Proxy = item.Proxy;
                    }
                    else if (!string.IsNullOrEmpty(item.Proxy))
                    {
                        // Example: records for one node with proxies empty, P1 and P2 leave the
                        // kept record holding P1 after the second record, then P1, a newline and
                        // P2 after the third.
                        dataDictionary[item.NodeName].Proxy = string.Format("{0}{1}{2}", dataDictionary[item.NodeName].Proxy, Environment.NewLine, item.Proxy);                   
                    }
                }
                else
                {
                    // The kept object is the record from the input array, so later proxy changes
                    // are applied to that record itself.
                    dataDictionary[item.NodeName] = item;
                }
            }

            // One record per distinct node name is returned.
            return dataDictionary.Values.ToArray();
        }
    }
}

/*
 * Builds an HTML report of the software installed on client nodes, either as a stacked-column
 * chart of node counts per application or as a table with one row per node and application.
 * DoGenerate reads the report type parameter and picks one of the two paths. Both paths read the
 * not-backed-up day threshold and query dbService with NodeFilter and BranchParameters, turning
 * any query failure into DBErrorException. Each then writes a header paragraph and finishes by
 * writing the main HTML file into destFolder. The chart path first writes chart.png into that same
 * folder, because the page links to it by its bare file name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Media;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using Microsoft.Win32;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;
using Common.Utilities;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R14
{
    internal class Report401_SoftwareInstalledOnClientNodeReport : DefaultReport
    {
        private static TableColumnDefinition[] columnDefList_Nodes = new TableColumnDefinition[]
        {
            new TableColumnDefinition{ DataColumnName = COLNAME_NODENAME, DisplayName = WPFDashboard.NodeName, Alignment = TableColumnDefinition.TAlignment.Left },
        };

        /// <summary>
        /// Column layout for the table report; each DataColumnName must match a column that
        /// GenerateTableReport adds to its DataTable, so GenerateTableContent can find the data for
        /// each header.
        /// </summary>
        private static TableColumnDefinition[] columnDefList_NodeApps = new TableColumnDefinition[]
        {
            new TableColumnDefinition{ DataColumnName = COLNAME_NODENAME, DisplayName = WPFDashboard.NodeName, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition{ DataColumnName = COLNAME_APPNAME, DisplayName = WPFDashboard.Header_ApplicationName, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition{ DataColumnName = COLNAME_EDITION, DisplayName = WPFDashboard.Header_Edition, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition{ DataColumnName = COLNAME_SP, DisplayName = WPFDashboard.Header_ServicePack, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition{ DataColumnName = COLNAME_VERSION, DisplayName = WPFDashboard.Header_Version, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition{ DataColumnName = COLNAME_INSTALLTIME, DisplayName = WPFDashboard.Header_InstallTime, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition{ DataColumnName = COLNAME_AGENT, DisplayName = WPFDashboard.Header_ProtectedPellaRa, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition{ DataColumnName = COLNAME_LASTSUCCBACKUP, DisplayName = WPFDashboard.Header_LastSuccessfulBackup, Alignment = TableColumnDefinition.TAlignment.Left },
        };

        /// <summary>
        /// These constants are the DataTable column keys shared by the column definitions above and
        /// the table built in GenerateTableReport; being const, they are already set when the
        /// static arrays above are initialised.
        /// </summary>
        private const string COLNAME_NODENAME = "NodeName";
        private const string COLNAME_APPNAME = "ApplicationName";
        private const string COLNAME_EDITION = "Edition";
        private const string COLNAME_SP = "ServicePack";
        private const string COLNAME_VERSION = "Version";
        private const string COLNAME_INSTALLTIME = "InstallTime";
        private const string COLNAME_AGENT = "ProtectedPellaRa";
        private const string COLNAME_LASTSUCCBACKUP = "LastSuccessfulBackup";

        protected override string GetReportName()
        {
            return WPFDashboard.InstalledSoftwareReport_Title;
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            // The default value is used when the caller supplied no report type.
            string Report_Type = paramList.GetValue(ReportParameters.ReportType, ReportParameterDefaultValues.ReportType);
            
            // The comparison ignores case by upper-casing both sides; any other value, including
            // an unrecognised one, falls through to the table report.
            if (Report_Type.ToUpper() == ReportParameterValues.PieChart.ToUpper())
            {
                GenerateChartReport(destFolder, mainFilename);
            }
            else
            {
                GenerateTableReport(destFolder, mainFilename);
            }
        }

        private void GenerateChartReport(string destFolder, string mainFilename)
        {
            // int.Parse throws FormatException if the parameter is not an integer, and that
            // exception is not wrapped here.
            int notBackupDays = int.Parse(paramList.GetValue(ReportParameters.NotBackupDays, ReportParameterDefaultValues.NotBackupDays));

            SoftwareReportStatistics overviewStatistics = null;
            try
            {
                overviewStatistics = dbService.GetSoftwareInstallationStatistics(NodeFilter, notBackupDays, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            HtmlGenerator htmlGenerator = new HtmlGenerator();
            htmlGenerator.ReportName = WPFDashboard.InstalledSoftwareReport_Title;
            htmlGenerator.ReportDescription = WPFDashboard.InstalledSoftwareReport_Desc;
            htmlGenerator.ReportTime = DateTime.Now;

            htmlGenerator.Contents.Add("<p>");
            // With a threshold of 7 this emits "&nbsp;7&nbsp;" followed by the days label and
            // three non-breaking spaces, and then the node filter text.
            htmlGenerator.Contents.Add("&nbsp;" + notBackupDays.ToString() + "&nbsp;" + WPFDashboard.Header_DaysSinceLastProtected + "&nbsp;&nbsp;&nbsp;");
            htmlGenerator.Contents.Add(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            htmlGenerator.Contents.Add("</p>");

            // The first column holds the category label and the other four hold counts as strings;
            // chart and table headers come from these localised column names.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(WPFDashboard.Header_ApplicationName, typeof(string));
            dataTable.Columns.Add(WPFDashboard.Header_Protected, typeof(string));
            dataTable.Columns.Add(WPFDashboard.Header_NotBackup, typeof(string));
            dataTable.Columns.Add(WPFDashboard.Header_NoAgent, typeof(string));
            dataTable.Columns.Add(WPFDashboard.Header_ESXServer, typeof(string));

            // Each application row puts "0" in the ESX column, so only the ESX row has a non-zero
            // value in the last column.
            dataTable.Rows.Add(WPFDashboard.AppFilter_SQLServer, overviewStatistics.SQLServerProtectCount.ToString(), overviewStatistics.SQLServerNotBackupCount.ToString(), overviewStatistics.SQLServerNoAgentCount.ToString(), "0"); 
            dataTable.Rows.Add(WPFDashboard.AppFilter_Exchange, overviewStatistics.ExchangeProtectCount.ToString(), overviewStatistics.ExchangeNotBackupCount.ToString(), overviewStatistics.ExchangeNoAgentCount.ToString(), "0");
            dataTable.Rows.Add(WPFDashboard.AppFilter_SharePoint, overviewStatistics.SharePointProtectCount.ToString(), overviewStatistics.SharePointNotBackupCount.ToString(), overviewStatistics.SharePointNoAgentCount.ToString(), "0");
            dataTable.Rows.Add(WPFDashboard.AppFilter_Oracle, overviewStatistics.OracleProtectCount.ToString(), overviewStatistics.OracleNotBackupCount.ToString(), overviewStatistics.OracleNoAgentCount.ToString(), "0");
            dataTable.Rows.Add(WPFDashboard.AppFilter_Informix, overviewStatistics.IBMInformixProtectCount.ToString(), overviewStatistics.IBMInformixNotBackupCount.ToString(), overviewStatistics.IBMInformixNoAgentCount.ToString(), "0");
            dataTable.Rows.Add(WPFDashboard.AppFilter_Sybase, overviewStatistics.SybaseProtectCount.ToString(), overviewStatistics.SybaseNotBackupCount.ToString(), overviewStatistics.SybaseNoAgentCount.ToString(), "0");
            dataTable.Rows.Add(WPFDashboard.AppFilter_Lotus, overviewStatistics.IBMLotusProtectCount.ToString(), overviewStatistics.IBMLotusNotBackupCount.ToString(), overviewStatistics.IBMLotusNoAgentCount.ToString(), "0");
            // The ESX row is shaped differently: it shows not-applicable text for protected and
            // not-backed-up, 0 for no-agent, and EvteToInstallCount in the last column.
            dataTable.Rows.Add(WPFDashboard.Header_ESXServer, WPFDashboard.NotApplicable, WPFDashboard.NotApplicable, "0", overviewStatistics.EvteToInstallCount.ToString());
            dataTable.Rows.Add(WPFDashboard.AppFilter_HyperV, overviewStatistics.HyperVProtectCount.ToString(), overviewStatistics.HyperVNotBackupCount.ToString(), overviewStatistics.HyperVNoAgentCount.ToString(), "0");
  
            // The four series are listed in the same order as the four value columns: protected in
            // green, not backed up in blue, no agent in red and ESX in gray.
            List<ChartSeries> chartSeriesList = new List<ChartSeries>();
            chartSeriesList.Add(new ChartSeries(WPFDashboard.Header_ProtectedCount, new SolidColorBrush(Colors.Green)));
            chartSeriesList.Add(new ChartSeries(WPFDashboard.Header_NotBackupCount, new SolidColorBrush(Colors.Blue)));
            chartSeriesList.Add(new ChartSeries(WPFDashboard.Header_NoAgentCount, new SolidColorBrush(Colors.Red)));
            chartSeriesList.Add(new ChartSeries(WPFDashboard.Header_ESXServer, new SolidColorBrush(Colors.Gray)));

            ChartGenerator chartGenerator = new ChartGenerator();
            chartGenerator.ChartType = ChartType.StackedColumn;
            chartGenerator.Series = chartSeriesList;
            chartGenerator.Data = dataTable;
            // Setting PrintDataAsTable also asks the chart generator to print the same figures as
            // a table.
            chartGenerator.PrintDataAsTable = true;
            chartGenerator.VerticalAxisLabel = WPFDashboard.Y_NodeCount;
            // The image path is built with a backslash separator and a fixed name, so the HTML
            // below must be written into the same destFolder to resolve "chart.png".
            chartGenerator.GenrateToFile(destFolder + "\\chart.png");

            htmlGenerator.Contents.Add(htmlGenerator.GenerateImageContent("chart.png"));

            htmlGenerator.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        private void GenerateTableReport(string destFolder, string mainFilename)
        {
            int notBackupDays = int.Parse(paramList.GetValue(ReportParameters.NotBackupDays, ReportParameterDefaultValues.NotBackupDays));

            TransferObject.NodeAppInfo[] nodeApps = null;
            try
            {
                // Unlike the statistics query, this one takes the day threshold as its first
                // argument and the node filter as its second.
                nodeApps = dbService.GetAllApplications(notBackupDays, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            HtmlGenerator htmlGenerator = new HtmlGenerator();
            htmlGenerator.ReportName = WPFDashboard.InstalledSoftwareReport_Title;
            htmlGenerator.ReportDescription = WPFDashboard.InstalledSoftwareReport_Desc;
            htmlGenerator.ReportTime = DateTime.Now;

            htmlGenerator.Contents.Add("<p>");
            htmlGenerator.Contents.Add("&nbsp;" + notBackupDays.ToString() + "&nbsp;" + WPFDashboard.Header_DaysSinceLastProtected + "&nbsp;&nbsp;&nbsp;");
            htmlGenerator.Contents.Add(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            htmlGenerator.Contents.Add("</p>");

            // Columns are named with the COLNAME constants so that columnDefList_NodeApps can map
            // them to display headers.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(COLNAME_NODENAME, typeof(string));
            dataTable.Columns.Add(COLNAME_APPNAME, typeof(string));
            dataTable.Columns.Add(COLNAME_EDITION, typeof(string));
            dataTable.Columns.Add(COLNAME_SP, typeof(string));
            dataTable.Columns.Add(COLNAME_VERSION, typeof(string));
            dataTable.Columns.Add(COLNAME_INSTALLTIME, typeof(string));
            dataTable.Columns.Add(COLNAME_AGENT, typeof(string));
            dataTable.Columns.Add(COLNAME_LASTSUCCBACKUP, typeof(string));

            // If the query returns null or an empty array, no rows are added, but the empty table
            // is still passed to GenerateTableContent below.
            if (nodeApps != null && nodeApps.Length > 0)
            {
                // RefreshAppNames is given the array before the loop reads ApplicationName, so the
                // rows see the array as it is after this call.
                SoftwaresNameMap.RefreshAppNames(nodeApps);

                foreach (NodeAppInfo nodeApp in nodeApps)
                {
                    // Values are added in the same order as the columns above; install time is
                    // shown as a date only, while the last successful backup shows date and time.
                    dataTable.Rows.Add(
                        nodeApp.NodeName,
                        nodeApp.ApplicationName,
                        nodeApp.Edition,
                        nodeApp.ServicePack,
                        nodeApp.Version,
                        DateToString(nodeApp.InstallTime),
                        AgentToString(nodeApp.Agent),
                        DateTimeToString(nodeApp.LastSuccessfulBackup)
                        );
                }
            }
            htmlGenerator.Contents.Add(
                htmlGenerator.GenerateTableContent(columnDefList_NodeApps, dataTable)
                );

            htmlGenerator.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        /// <summary>
        /// Formats a full date and time in the current culture. Because the parameter is a
        /// non-nullable DateTime, the wrapped value always has a value, so only default(DateTime),
        /// 01/01/0001 00:00:00, yields the not-available text.
        /// </summary>
        private string DateTimeToString(DateTime dateTime)
        {
            DateTime? time = dateTime;
            if (time.HasValue && time.HasValue && time.Value != default(DateTime))
            {
                return time.Value.ToString();
            }

            return WPFDashboard.NotAvailable;
        }

        /// <summary>
        /// Same rule as DateTimeToString, but the output is the short date only; for example, a
        /// default DateTime becomes the not-available text, and any other value becomes just its
        /// date.
        /// </summary>
        private string DateToString(DateTime dateTime)
        {
            DateTime? time = dateTime;
            if (time.HasValue && time.HasValue && time.Value != default(DateTime))
            {
                return time.Value.ToShortDateString();
            }

            return WPFDashboard.NotAvailable;
        }

        /// <summary>
        /// Turns agent details into "&lt;type label&gt; &lt;major&gt;.&lt;minor&gt;"; a null agent
        /// yields the not-available text instead.
        /// </summary>
        private string AgentToString(AgentInformation agent)
        {
            if (agent == null)
            {
                return WPFDashboard.NotAvailable;
            }

            string agentStr = "";
            // BASE maps to the client label. Any type not listed leaves agentStr empty, so the
            // result starts with a space; for example, version 3.1 gives " 3.1".
            switch (agent.Agents)
            { 
                case AgentType.SQL:
                    agentStr = WPFDashboard.AgentType_SQL;
                    break;
                case AgentType.SHAREPOINT:
                    agentStr = WPFDashboard.AgentType_SHAREPOINT;
                    break;
                case AgentType.EXCHANGE:
                    agentStr = WPFDashboard.AgentType_EXCHANGE;
                    break;
                case AgentType.ORACLE:
                    agentStr = WPFDashboard.AgentType_ORACLE;
                    break;
                case AgentType.INFORMIX:
                    agentStr = WPFDashboard.AgentType_INFORMIX;
                    break;
                case AgentType.BASE:
                    agentStr = WPFDashboard.AgentType_CLIENT;
                    break;
                case AgentType.SYBASE:
                    agentStr = WPFDashboard.AgentType_SYBASE;
                    break;
                case AgentType.LOTUS_DOMINO:
                    agentStr = WPFDashboard.AgentType_LOTUS_DOMINO;
                    break;
                case AgentType.VMAGENT:
                    agentStr = WPFDashboard.AgentType_VMAGENT;
                    break;
                default:
                    break;            
            }

            // For example, an SQL agent with MajorVersion 17 and MinorVersion 0 becomes the SQL
            // label followed by " 17.0".
            return string.Format("{0} {1}.{2}", agentStr, agent.MajorVersion, agent.MinorVersion);
        }
    }
}

/*
 * Builds the media assurance report as an HTML page from backup sessions of the last N days, shown
 * either as a pie chart with two node lists or as a session table. DoGenerate reads the report
 * type and day count, fetches the sessions once, and passes them to CountNodes for the chart or to
 * GenerateTable for the table. In the pie branch, GenerateNodeList queries the database again for
 * each list, so the list contents and lengths come from those queries rather than from CountNodes.
 * Database failures are rethrown as DBErrorException, and the page is written to destFolder joined
 * with mainFilename.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

using ObmeLix.CommunicationFoundation.TransferObject;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_V
{
    public class Report213_MediaAssuranceReport : DefaultReport
    {
        /// <summary>
        /// Pairs each column name that GenerateTable adds to its DataTable with a localized header
        /// and an alignment. The fourteen entries here match the fourteen columns added there, so a
        /// column added or renamed in one place must be changed in the other as well.
        /// </summary>
        private static TableColumnDefinition[] columnDefList = new TableColumnDefinition[]
        {
            new TableColumnDefinition
            {
                // The COLNAME constants are declared further down, but they can be used in this
                // static initializer because const values are fixed at compile time, unlike static
                // field initializers, which run in textual order.
                DataColumnName = COLNAME_NODENAME,
                DisplayName = WPFDashboard.NodeName,
                Alignment= TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition
            {
                DataColumnName = COLNAME_SESSIONBACKUPTIME,
                DisplayName = WPFDashboard.MediaAssuranceReport_SessionList_StartTime,
                Alignment= TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition
            {
                DataColumnName = COLNAME_SESSIONROOTPATH,
                DisplayName = WPFDashboard.MediaAssuranceReport_SessionList_SourcePath,
                Alignment= TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition
            {
                DataColumnName = COLNAME_SESSIONNO,
                DisplayName = WPFDashboard.MediaAssuranceReport_SessionList_SessionNumber,
                Alignment= TableColumnDefinition.TAlignment.Center
            },
            new TableColumnDefinition
            {
                DataColumnName = COLNAME_SCANMETHOD,
                DisplayName = WPFDashboard.MediaAssuranceReport_SessionList_ScanMethod,
                Alignment= TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition
            {
                DataColumnName = COLNAME_SCANSTATUS,
                DisplayName = WPFDashboard.MediaAssuranceReport_SessionList_ScanStatus,
                Alignment= TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition
            {
                DataColumnName = COLNAME_SCANTIME,
                DisplayName = WPFDashboard.MediaAssuranceReport_SessionList_ScanTime,
                Alignment= TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition
            {
                DataColumnName = COLNAME_SESSIONTOTALFILES,
                DisplayName = WPFDashboard.MediaAssuranceReport_SessionList_TotalFiles,
                Alignment= TableColumnDefinition.TAlignment.Right
            },
            new TableColumnDefinition
            {
                DataColumnName = COLNAME_SESSIONTOTALSIZE,
                DisplayName = WPFDashboard.MediaAssuranceReport_SessionList_TotalKB,
                Alignment= TableColumnDefinition.TAlignment.Right
            },
            new TableColumnDefinition
            {
                DataColumnName = COLNAME_SESSIONMETHOD,
                DisplayName = WPFDashboard.MediaAssuranceReport_SessionList_BackupMethod,
                Alignment= TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition
            {
                DataColumnName = COLNAME_TAPENAME,
                DisplayName = WPFDashboard.MediaAssuranceReport_SessionList_TapeName,
                Alignment= TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition
            {
                DataColumnName = COLNAME_TAPESERIALNO,
                DisplayName = WPFDashboard.MediaAssuranceReport_SessionList_TapeSerialNumber,
                Alignment= TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition
            {
                DataColumnName = COLNAME_TAPESEQUENCENO,
                DisplayName = WPFDashboard.MediaAssuranceReport_SessionList_TapeSequenceNumber,
                Alignment= TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition
            {
                DataColumnName = COLNAME_TAPERANDOMID,
                DisplayName = WPFDashboard.MediaAssuranceReport_SessionList_TapeRandomId,
                Alignment= TableColumnDefinition.TAlignment.Left
            },
        };

        /// <summary>
        /// Shared keys that tie the columnDefList entries to the columns and row cells filled in
        /// GenerateTable.
        /// </summary>
        private const string COLNAME_NODENAME = "NodeName";
        private const string COLNAME_SESSIONBACKUPTIME = "SessionBackupTime";
        private const string COLNAME_SESSIONROOTPATH = "SessionRootPath";
        private const string COLNAME_SESSIONNO = "SessionNo";
        private const string COLNAME_SCANMETHOD = "ScanMethod";
        private const string COLNAME_SCANSTATUS = "ScanStatus";
        private const string COLNAME_SCANTIME = "ScanTime";
        private const string COLNAME_SESSIONTOTALFILES = "SessionTotalFiles";
        private const string COLNAME_SESSIONTOTALSIZE = "SessionTotalSize";
        private const string COLNAME_SESSIONMETHOD = "SessionMethod";
        private const string COLNAME_TAPENAME = "TapeName";
        private const string COLNAME_TAPESERIALNO = "TapeSerialNo";
        private const string COLNAME_TAPESEQUENCENO = "TapeSequenceNo";
        private const string COLNAME_TAPERANDOMID = "TapeRandomId";
        
        /// <summary>
        /// DoGenerate sets the page title from the same resource directly rather than calling this
        /// method, so changing one does not change the other.
        /// </summary>
        protected override string GetReportName()
        {            
            return WPFDashboard.MediaAssuranceReport_Title;
        }

        /// <summary>
        /// Order matters here: parameters and filter text come first, then all session data is
        /// fetched, then the header is built, and only then is chart or table content added and the
        /// file written.
        /// </summary>
        protected override void DoGenerate(
            string destFolder, string mainFilename)
        {
            // -- get parameters --
            string typeString = this.paramList.GetValue(ReportParameters.ReportType, ReportParameterDefaultValues.ReportType);
            // int.Parse sits outside the try block, so a non-numeric LastDays value surfaces as a
            // FormatException rather than as DBErrorException.
            int lastDays = int.Parse(this.paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));

            // -- get filter descriptions --
            List<string> filterDescs = new List<string>();
            // Add the report filter ("Backup in last X days")
            filterDescs.Add(string.Format("{0} {1} {2}",
                ObmeLix.UI.Dashboard.Resource.WPFDashboard.MediaAssuranceReport_bkpInLast, lastDays.ToString(), ObmeLix.UI.Dashboard.Resource.WPFDashboard.days));
            // Add the filters from the filter spm file
            filterDescs.AddRange(DashboardFilterUtil.GetNodeFilters(this.NodeFilter));


            // -- get report data --
            MediaAssuranceReportSession[] sessionArray = null;
            MediaAssuranceStatusItem[] statusArray = null;
            // CountNodes runs inside this try as well, so an exception from it, such as a null
            // session array reaching its foreach, is also reported as DBErrorException.
            try
            {
                // data for table report
                sessionArray = dbService.GetMediaAssuranceSessionsForNodes(lastDays, NodeFilter, BranchParameters, null, out int total);

                // data for pie chart report
                statusArray = CountNodes(sessionArray);
            }
            catch
            {
                // Whatever the underlying cause, callers see only DBErrorException.
                throw new DBErrorException();
            }

            // build report contents
            HtmlGenerator reportHtmlGen = new HtmlGenerator();
            {
                reportHtmlGen.ReportName = WPFDashboard.MediaAssuranceReport_Title;
                reportHtmlGen.ReportDescription = WPFDashboard.MediaAssuranceReport_Desc;
                // DateTime.Now stamps the report in the local time of the machine that generates
                // it.
                reportHtmlGen.ReportTime = DateTime.Now;
                reportHtmlGen.Contents.Add(
                    "<p>" +
                    reportHtmlGen.GenerateFilterDescription(filterDescs) +
                    "</p>");
            }
            // Both sides are upper-cased, so the match ignores case. A type that matches neither
            // PieChart nor Table adds no body, and the page is still written with only the header
            // and the filter description.
            if (typeString.ToUpper() == ReportParameterValues.PieChart.ToUpper())
            {
                // pie chart type
                string chartfilename = "chart.png";

                // generate pie chart
                GenerateChart(destFolder, chartfilename, statusArray);

                // add pie image
                reportHtmlGen.Contents.Add(
                    reportHtmlGen.GenerateImageContent(chartfilename));

                // add node lists
                GenerateNodeList(reportHtmlGen,
                    MediaAssuranceStatusType.NodesWithAssuredSessions, lastDays);
                // Each GenerateNodeList call makes its own database query, so the pie branch makes
                // two more database calls in addition to the session fetch.
                GenerateNodeList(reportHtmlGen,
                    MediaAssuranceStatusType.NodesWithoutAssuredSessions, lastDays);
            }
            else if (typeString.ToUpper() == ReportParameterValues.Table.ToUpper())
            {
                // table type
                reportHtmlGen.Contents.Add(GenerateTable(sessionArray));
            }

            // generate HTML page
            reportHtmlGen.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        // for a given array of MediaAssuranceReportSession, generate a status array that contains two elements - 
        // StatusType.NodesWithAssuredSessions and StatusType.NodesWithoutAssuredSessions, and each with a count
        // of node numbers.
        private MediaAssuranceStatusItem[] CountNodes(MediaAssuranceReportSession[] sessionItems)
        {
            // Index 0 always holds the assured count and index 1 the not-assured count.
            // GenerateChart assigns its fill brushes in this same row order.
            MediaAssuranceStatusItem[] statusArray = new MediaAssuranceStatusItem[2];

            // initialize status array
            statusArray[0] = new MediaAssuranceStatusItem();
            statusArray[0].StatusType = MediaAssuranceStatusType.NodesWithAssuredSessions;
            statusArray[0].Count = 0;
            statusArray[1] = new MediaAssuranceStatusItem();
            statusArray[1].StatusType = MediaAssuranceStatusType.NodesWithoutAssuredSessions;
            statusArray[1].Count = 0;

            // generate status array
            Dictionary<string, int> nodeDic = new Dictionary<string, int>(); // nodeName -> sessionAssuredFlag (0-not assured, 1-assured)
            // A session counts as assured only when it was scanned (its method is not NoScan) and
            // its status is Assured. Per node the flags are summed. For example, node A with one
            // assured and one unassured session sums to 1, while node B with two unassured
            // sessions sums to 0. An empty array leaves both counts at zero, and nodes with no
            // sessions in the array are not counted at all.
            foreach (MediaAssuranceReportSession session in sessionItems)
            {
                int sessionAssuredFlag = 0;
                if (session.ScanMethod != SessionScanMethod.NoScan && session.ScanStatus == SessionScanStatus.Assured)
                    sessionAssuredFlag = 1;
                
                // Node names are dictionary keys under default ordinal comparison, so names
                // differing only in case are counted as separate nodes.
                if (nodeDic.Keys.Contains(session.NodeName))
                    nodeDic[session.NodeName] += sessionAssuredFlag;
                else
                    nodeDic[session.NodeName] = sessionAssuredFlag;
            }
            // Only whether a node's sum is positive matters. In the example above, A raises the
            // assured count to 1 and B raises the not-assured count to 1.
            foreach (int nodeAssuredCount in nodeDic.Values)
            {
                if (nodeAssuredCount > 0)
                    statusArray[0].Count++;
                else
                    statusArray[1].Count++;
            }

            return statusArray;
        }


        // generate the chart (Pie)
        private void GenerateChart(string destFolder, string filename, MediaAssuranceStatusItem[] statusArray)
        {
            // prepare series
            List<ChartSeries> serieses = new List<ChartSeries>();
            // The single series is named "Count", which matches the value column of the data table
            // built below.
            serieses.Add(new ChartSeries("Count", System.Windows.Media.Brushes.Red));

            // create data
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Category", typeof(string));
            dataTable.Columns.Add("Count", typeof(Int32));

            foreach (MediaAssuranceStatusItem status in statusArray)
            {
                DataRow row = dataTable.NewRow();

                string typeString = "";
                // A status type other than the two handled here leaves the Category label as an
                // empty string.
                if (status.StatusType == MediaAssuranceStatusType.NodesWithAssuredSessions)
                    typeString = ObmeLix.UI.Dashboard.Resource.WPFDashboard.MediaAssuranceReport_StatusItemType_NodesWithAssuredSessions;
                else if (status.StatusType == MediaAssuranceStatusType.NodesWithoutAssuredSessions)
                    typeString = ObmeLix.UI.Dashboard.Resource.WPFDashboard.MediaAssuranceReport_StatusItemType_NodesWithoutAssuredSessions;

                row["Category"] = typeString;
                row["Count"] = status.Count;

                dataTable.Rows.Add(row);
            }


            // generator chart file
            {
                List<System.Windows.Media.Brush> dataPointBrushList = new List<System.Windows.Media.Brush>();
                // These brushes are listed in the order CountNodes fills its array: green for
                // nodes with assured sessions, red for nodes without.
                dataPointBrushList.Add(System.Windows.Media.Brushes.DarkGreen);
                dataPointBrushList.Add(System.Windows.Media.Brushes.DarkRed);

                ChartGenerator chartGen = new ChartGenerator();
                chartGen.ChartType = ChartType.Pie;
                chartGen.Series = serieses;
                chartGen.Data = dataTable;
                chartGen.DataPointFillList = dataPointBrushList; // manually set
                // The chart file is written beside the HTML page, and DoGenerate refers to it by
                // file name alone, so both must share destFolder.
                chartGen.GenrateToFile(destFolder + "\\" + filename);
            }
        }

        // format node list title
        private string FormatNodeListTitle(MediaAssuranceStatusType statusType, int count)
        {
            // An unhandled status type falls through to the default case and leaves the label
            // empty rather than throwing.
            string statusTypeString = "";
            switch (statusType)
            {
            case MediaAssuranceStatusType.NodesWithAssuredSessions:
                statusTypeString = WPFDashboard.MediaAssuranceReport_StatusItemType_NodesWithAssuredSessions;
                break;
            case MediaAssuranceStatusType.NodesWithoutAssuredSessions:
                statusTypeString = WPFDashboard.MediaAssuranceReport_StatusItemType_NodesWithoutAssuredSessions;
                break;
            default:
                break;
            }

            // The status label and the count are passed as the first and second arguments to the
            // localized format string.
            return string.Format(WPFDashboard.MediaAssuranceReport_DrillInTitleFormat, statusTypeString, count);
        }

        // generate node lists
        private void GenerateNodeList(
            HtmlGenerator htmlGen,
            MediaAssuranceStatusType statusType,
            int lastDays)
        {
            string[] nodeList = null;
            try
            {
                // Only node names are kept. The count shown in the title is the length of this
                // query's result, not the tally from CountNodes.
                nodeList = dbService.GetMediaAssuranceNodeList(statusType, lastDays, NodeFilter, BranchParameters).Select(n => n.Name).ToArray();
            }
            catch
            {
                throw new DBErrorException();
            }

            // add node list
            htmlGen.Contents.Add("<p>" + "<b>" + FormatNodeListTitle(statusType, nodeList.Length) + "</b>" + "</p>");

            // Each node name becomes one list item, and an empty result still produces an empty ul
            // element.
            StringBuilder nodeListBuilder = new StringBuilder();
            nodeListBuilder.Append("<ul>\n");
            foreach (string nodeName in nodeList)
                nodeListBuilder.Append(string.Format("<li>{0}</li>\n", nodeName));
            nodeListBuilder.Append("</ul>\n");

            htmlGen.Contents.Add("<p>" + nodeListBuilder.ToString() + "</p>");
        }

        /// <summary>
        /// The session time is kept as a DateTime value. The file and size totals are preformatted
        /// as strings with "N0" in the current culture, so 1234567 becomes "1,234,567" under en-US.
        /// The scan time shows NotAvailable when it is unset.
        /// </summary>
        protected string GenerateTable(MediaAssuranceReportSession[] sessionArray)
        {
            // create data table
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(COLNAME_NODENAME, typeof(string));
            dataTable.Columns.Add(COLNAME_SESSIONBACKUPTIME, typeof(DateTime));
            dataTable.Columns.Add(COLNAME_SESSIONROOTPATH, typeof(string));
            dataTable.Columns.Add(COLNAME_SESSIONNO, typeof(int));
            dataTable.Columns.Add(COLNAME_SCANMETHOD, typeof(string));
            dataTable.Columns.Add(COLNAME_SCANSTATUS, typeof(string));
            dataTable.Columns.Add(COLNAME_SCANTIME, typeof(string));
            dataTable.Columns.Add(COLNAME_SESSIONTOTALFILES, typeof(string));
            dataTable.Columns.Add(COLNAME_SESSIONTOTALSIZE, typeof(string));
            dataTable.Columns.Add(COLNAME_SESSIONMETHOD, typeof(string));
            dataTable.Columns.Add(COLNAME_TAPENAME, typeof(string));
            dataTable.Columns.Add(COLNAME_TAPESERIALNO, typeof(string));
            dataTable.Columns.Add(COLNAME_TAPESEQUENCENO, typeof(int));
            dataTable.Columns.Add(COLNAME_TAPERANDOMID, typeof(string));

            foreach (MediaAssuranceReportSession session in sessionArray)
            {
                DataRow row = dataTable.NewRow();
                row[COLNAME_NODENAME] = session.NodeName;
                row[COLNAME_SESSIONBACKUPTIME] = session.StartTime;
                row[COLNAME_SESSIONROOTPATH] = session.SourcePath;
                row[COLNAME_SESSIONNO] = session.SessionNumber;
                row[COLNAME_SCANMETHOD] = MediaAssuranceUtilities.SessionScanMethodToString(session.ScanMethod);
                row[COLNAME_SCANSTATUS] = MediaAssuranceUtilities.SessionScanStatusToString(session.ScanStatus);
                row[COLNAME_SCANTIME] = DateTimeToString(session.ScanTime);
                row[COLNAME_SESSIONTOTALFILES] = session.TotalFiles.ToString("N0");
                row[COLNAME_SESSIONTOTALSIZE] = session.TotalKB.ToString("N0");
                row[COLNAME_SESSIONMETHOD] = GetBackupMethodName(session.BackupMethod);
                row[COLNAME_TAPENAME] = session.TapeName;
                row[COLNAME_TAPESERIALNO] = session.TapeSerialNumber;
                row[COLNAME_TAPESEQUENCENO] = session.TapeSequenceNumber;
                // "X4" gives uppercase hexadecimal padded to at least four digits, so 255 becomes
                // "00FF" and 74565 becomes "12345".
                row[COLNAME_TAPERANDOMID] = string.Format("{0:X4}", session.TapeRandomId);

                dataTable.Rows.Add(row);
            }

            // generate table
            {
                // This generator only renders the table fragment. The returned HTML string is
                // added to the caller's own page generator.
                HtmlGenerator reportHtmlGen = new HtmlGenerator();
                return reportHtmlGen.GenerateTableContent(columnDefList, dataTable);
            }
        }
       
        // helper
        private string GetBackupMethodName(BackupMethod backupMethod)
        {
            // A backup method not listed here yields an empty cell rather than an error.
            switch (backupMethod)
            {
                case BackupMethod.ALL:
                    return WPFDashboard.BackupMethod_ALL;

                case BackupMethod.DIFF:
                    return WPFDashboard.BackupMethod_DIFF;

                case BackupMethod.FULL:
                    return WPFDashboard.BackupMethod_FULL;

                case BackupMethod.INCR:
                    return WPFDashboard.BackupMethod_INCR;

                default:
                    return "";
            }
        }
        
        // helper
        private string DateTimeToString(DateTime dateTime)
        {
            // default(DateTime), which is 0001-01-01 00:00:00, is treated as "no value". Any other
            // time is formatted with the current culture's default pattern.
            if (dateTime == default(DateTime))
                return WPFDashboard.NotAvailable;
            
            return dateTime.ToString();
        }
    }
}

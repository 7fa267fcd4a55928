/*
 * Builds the node DR status report as an HTML file. DoGenerate reads the LastDays and
 * ListDrillInData parameters. It fetches per-status node counts once, draws them as a pie chart
 * image in the destination folder, and writes the HTML page that shows the filters and that chart.
 * When drill-in is requested, it also runs two more database queries, one for nodes with DR status
 * and one for nodes without. Each query result becomes a DataTable, which is rendered through the
 * matching static column definition list. Every database failure is rethrown as DBErrorException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Media;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.TransferObject;

using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_V
{
    /// <summary>
    /// DR Status Report
    /// </summary>
    public class Report203_NodesDRStatus : DefaultReport
    {

        #region definition of the generated data table

        /// <summary>
        /// definitions of the columns in the data table to be displayed in the report 
        /// </summary>
        private static TableColumnDefinition[] columnDefList_WithDR = {
            new TableColumnDefinition
            {
                // These DataColumnName values must match the column names that
                // GenerateTableOfWithDR adds to its DataTable. The order of entries here sets the
                // display order and the alignment of the columns.
                DataColumnName = COLNAME_NODENAME, 
                DisplayName = WPFDashboard.NodesDRStatusReport_NodeName,
                Alignment = TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition()
            {
                DataColumnName = COLNAME_LASTDRBACKUPTIME, 
                DisplayName = WPFDashboard.NodesDRStatusReport_MostRecentSuccessfulDRBackup,
                Alignment = TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition()
            {
                DataColumnName = COLNAME_TAPEINFO, 
                DisplayName = WPFDashboard.NodesDRStatusReport_TapeForMostRecentSuccessfulDRBackup,
                Alignment = TableColumnDefinition.TAlignment.Left
            }
        };

        /// <summary>
        /// definitions of the columns in the data table to be displayed in the report 
        /// </summary>
        private static TableColumnDefinition[] columnDefList_WithoutDR = {
            new TableColumnDefinition
            {
                // This list pairs with GenerateTableOfWithoutDR. The job number, job id and
                // full-node columns are centered, while the text columns are left-aligned.
                DataColumnName = COLNAME_NODENAME, 
                DisplayName = WPFDashboard.NodesDRStatusReport_NodeName,
                Alignment = TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition()
            {
                DataColumnName = COLNAME_JOBNO, 
                DisplayName = WPFDashboard.NodesDRStatusReport_MostRecentBackupJobNumber,
                Alignment = TableColumnDefinition.TAlignment.Center
            },
            new TableColumnDefinition()
            {
                DataColumnName = COLNAME_JOBID, 
                DisplayName = WPFDashboard.NodesDRStatusReport_MostRecentBackupJobId,
                Alignment = TableColumnDefinition.TAlignment.Center
            },
            new TableColumnDefinition()
            {
                DataColumnName = COLNAME_JOBNAME, 
                DisplayName = WPFDashboard.NodesDRStatusReport_MostRecentBackupJobName,
                Alignment = TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition()
            {
                DataColumnName = COLNAME_ISFULLNODEBACKUP, 
                DisplayName = WPFDashboard.NodesDRStatusReport_IsFullNodeInMostRecentBackup,
                Alignment = TableColumnDefinition.TAlignment.Center
            }
        };
        #endregion

        #region columns of data table

        /// <summary>
        /// node name column
        /// </summary>
        private const string COLNAME_NODENAME = "NodeName";

        /// <summary>
        /// last successful DR backup time column
        /// </summary>
        private const string COLNAME_LASTDRBACKUPTIME = "LastDRBackupTime";

        /// <summary>
        /// tape information column
        /// </summary>
        private const string COLNAME_TAPEINFO = "TapeInfo";

        /// <summary>
        /// job no column
        /// </summary>
        private const string COLNAME_JOBNO = "JobNo";

        /// <summary>
        /// job id column
        /// </summary>
        private const string COLNAME_JOBID = "JobId";

        /// <summary>
        /// job name column
        /// </summary>
        private const string COLNAME_JOBNAME = "JobName";

        /// <summary>
        /// IsFullNodeBackup column
        /// </summary>
        private const string COLNAME_ISFULLNODEBACKUP = "IsFullNodeBackup";

        #endregion

        /// <summary>
        /// Selects the entries of the nodes with DR status
        /// </summary>
        private static Func<DR_NodeDRStatus, bool> filterWithDRStatus = status => (status.Status == DR_Status.WithDRStatus);

        /// <summary>
        /// Selects the entries of the nodes without DR status
        /// </summary>
        private static Func<DR_NodeDRStatus, bool> filterWithoutDRStatus = status => (status.Status == DR_Status.WithoutDRStatus);

        /// <summary>
        /// Gets the value to measure
        /// </summary>
        private static Func<DR_NodeDRStatus, Int32> countMeasure = status => status.Count;

        /// <summary>
        /// Returns the localized title. DoGenerate uses the same resource string when it sets the
        /// report name on the HTML generator.
        /// </summary>
        protected override string GetReportName()
        {
            return WPFDashboard.NodesDRStatusReport_Title;
        }

        /// <summary>
        /// Writes the chart image and the main HTML file into destFolder. All three database
        /// queries use the same lastDays, NodeFilter and BranchParameters, so the summary and the
        /// detail tables cover the same scope.
        /// </summary>
        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            // get report parameter

            Int32 lastDays = Int32.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));

            // The value is only ever compared with "YES" after ToUpper, so "yes" or "Yes" also
            // turns on the detail tables. Any other value leaves them out.
            string listDrillinData         = (paramList.GetValue(ReportParameters.ListDrillInData,         ReportParameterDefaultValues.ListDrillInData));
            List<string> filterList = new List<string>();
            // With lastDays 7, this line reads as the localized "Last", then "7", then the
            // localized "days". The node filter texts follow it.
            filterList.Add(string.Format("{0} {1} {2}", WPFDashboard.Last, lastDays.ToString(), WPFDashboard.days));
            filterList.AddRange(DashboardFilterUtil.GetNodeFilters(NodeFilter));

            DR_NodeDRStatus[] statusArray;

            try
            {
                // Any exception from the status query is replaced by DBErrorException, and the
                // original exception is not kept.
                statusArray = dbService.DR_GetNodeStatus(lastDays, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            // generate chart
            string chartImageFile = "chart.png";
            // The chart is written before the HTML. The image is referenced by its bare file name,
            // so it has to sit in the same folder as the main file.
            GenerateChart(destFolder, chartImageFile, statusArray);

            HtmlGenerator generator = new HtmlGenerator();
            
            generator.ReportName        = WPFDashboard.NodesDRStatusReport_Title;
            generator.ReportDescription = WPFDashboard.NodesDRStatusReport_Description;
            generator.ReportTime        = DateTime.Now;
            // The page content is, in order: the filter description paragraph, then the chart
            // image, then the optional detail sections.
            generator.Contents.Add("<p>" + generator.GenerateFilterDescription(filterList) + "</p>");
            generator.Contents.Add(generator.GenerateImageContent(chartImageFile));


            //generate detail tables if the parameter specifies it
            if (listDrillinData.ToUpper() == "YES")
            {
                // Each detail section is a bold heading that carries a node count, followed by its
                // table.
                generator.Contents.Add("<br><br>");

                // The heading count adds up the Count field of the summary entries, not the rows
                // of the detail table. For entries {WithDR, 5}, {WithoutDR, 3} and {WithDR, 2}, it
                // is 5 + 2 = 7. If there is no matching entry, the sum is 0.
                int nodesWithDRCount = statusArray.Where(filterWithDRStatus).Select(countMeasure).Sum();
                string addendum      = string.Format(WPFDashboard.NodesDRStatusReport_NodesWithDRStatus, nodesWithDRCount);
                generator.Contents.Add("<p><b>" + addendum + "</b></p>");
                // The table comes from a separate query, so its rows are fetched independently of
                // the count shown above it.
                generator.Contents.Add(GenerateTableOfWithDR(lastDays));

                generator.Contents.Add("<br><br>");

                // The same summing is done over the WithoutDRStatus entries. In the example above,
                // it gives 3.
                int nodesWithoutDRCount = statusArray.Where(filterWithoutDRStatus).Select(countMeasure).Sum();
                addendum = string.Format(WPFDashboard.NodesDRStatusReport_NodesWithoutDRStatus, nodesWithoutDRCount);
                generator.Contents.Add("<p><b>" + addendum + "</b></p>");
                generator.Contents.Add(GenerateTableOfWithoutDR(lastDays));
            }

            // The path is joined with a backslash, so destFolder should not already end with one.
            generator.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        /// <summary>
        /// Generate the chart image to shown in the report
        /// </summary>
        private void GenerateChart(string destFolder, string filename, DR_NodeDRStatus[] statusArray)
        {
            // The series is named "Count", the same as the numeric column of the table built
            // below.
            List<ChartSeries> seriesList = new List<ChartSeries>();

            seriesList.Add(new ChartSeries("Count", Brushes.Red));

            // construct data table

            DataTable table = new DataTable();
            // The table has one row per status entry: the localized legend text as the category,
            // and that entry's node count.
            table.Columns.Add("Category", typeof(string));
            table.Columns.Add("Count"   , typeof(int));

            foreach (DR_NodeDRStatus status in statusArray)
            {
                DataRow row = table.NewRow();

                // A status that is neither WithDRStatus nor WithoutDRStatus still gets a row, but
                // with an empty category.
                string category = "";
                if      (status.Status == DR_Status.WithDRStatus   ) { category = WPFDashboard.NodesDRStatusReport_Legend_WithDRStatus; }
                else if (status.Status == DR_Status.WithoutDRStatus) { category = WPFDashboard.NodesDRStatusReport_Legend_WithoutDRStatus; }

                row["Category"] = category;
                row["Count"] = status.Count;

                table.Rows.Add(row);
            }

            // Two fill brushes are given for the pie's data points, one for each of the two known
            // statuses.
            List<Brush> pointFillList = new List<Brush>();
            pointFillList.Add(Brushes.Purple);
            pointFillList.Add(Brushes.PowderBlue);


            ChartGenerator generator = new ChartGenerator();
            
            generator.ChartType = ChartType.Pie;
            generator.Series = seriesList;

            generator.Data = table;

            generator.DataPointFillList = pointFillList;

            // The image is written to destFolder under the name DoGenerate passes in, "chart.png".
            generator.GenrateToFile(destFolder + "\\" + filename);
        }

        /// <summary>
        /// Generates the table of the nodes of which (the most recent) DR backup was a success.
        /// </summary>
        private string GenerateTableOfWithDR(Int32 lastDays)
        {
            DR_NodesWithDRStatus[] nodesWithDRStatusArray;

            try
            {
                // Detail rows for nodes with DR status. A failure here is likewise turned into
                // DBErrorException.
                nodesWithDRStatusArray = dbService.DR_GetNodesWithDRStatus(lastDays, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            DataTable table = new DataTable();

            table.Columns.Add(COLNAME_NODENAME              , typeof(string));
            // A DateTime column holds the most recent successful DR backup time as a date value
            // instead of text.
            table.Columns.Add(COLNAME_LASTDRBACKUPTIME      , typeof(DateTime));
            table.Columns.Add(COLNAME_TAPEINFO              , typeof(string));

            foreach (DR_NodesWithDRStatus nodesWithDRStatus in nodesWithDRStatusArray)
            {
                DataRow row = table.NewRow();

                row[COLNAME_NODENAME             ] = nodesWithDRStatus.NodeName;
                row[COLNAME_LASTDRBACKUPTIME     ] = nodesWithDRStatus.MostRecentSuccessfulDRBackup;
                // The tape column is one string with one line per tape, built by GenerateTapeInfo.
                row[COLNAME_TAPEINFO             ] = GenerateTapeInfo(nodesWithDRStatus.TapeForMostRecentSuccessfulDRBackup);
                table.Rows.Add(row); ;
            }

            HtmlGenerator generator = new HtmlGenerator();
            
            // Only the columns listed in columnDefList_WithDR are rendered, in that list's order.
            return generator.GenerateTableContent(columnDefList_WithDR, table);
        }

        /// <summary>
        /// Generates the table of the nodes of which DR backups were never a success.
        /// </summary>
        private string GenerateTableOfWithoutDR(Int32 lastDays)
        {
            DR_NodesWithoutDRStatus[] nodesWithoutDRStatusArray;

            try
            {
                // Detail rows for nodes without DR status, for the same day range and the same
                // filters.
                nodesWithoutDRStatusArray = dbService.DR_GetNodesWithoutDRStatus(lastDays, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }
           

            DataTable table = new DataTable();

            table.Columns.Add(COLNAME_NODENAME              , typeof(string));
            table.Columns.Add(COLNAME_JOBNO                 , typeof(Int32));
            table.Columns.Add(COLNAME_JOBID                 , typeof(Int32));
            table.Columns.Add(COLNAME_JOBNAME               , typeof(string));
            // The full-node flag is stored as yes/no text rather than as a bool, so the table
            // shows words.
            table.Columns.Add(COLNAME_ISFULLNODEBACKUP      , typeof(string));

            foreach (DR_NodesWithoutDRStatus nodesWithoutDRStatus in nodesWithoutDRStatusArray)
            {
                DataRow row = table.NewRow();

                row[COLNAME_NODENAME             ] = nodesWithoutDRStatus.NodeName;
                row[COLNAME_JOBNO                ] = nodesWithoutDRStatus.MostRecentBackupJobNumber;
                row[COLNAME_JOBID                ] = nodesWithoutDRStatus.MostRecentBackupJobId;
                row[COLNAME_JOBNAME              ] = nodesWithoutDRStatus.MostRecentBackupJobName;
                // The boolean is converted by NodeEncryptionStatusUtil.BooleanToYesNo.
                row[COLNAME_ISFULLNODEBACKUP     ] = NodeEncryptionStatusUtil.BooleanToYesNo(nodesWithoutDRStatus.IsFullNodeInMostRecentBackup);

                table.Rows.Add(row);
            }

            HtmlGenerator generator = new HtmlGenerator();
            
            // The returned HTML fragment is added straight into the main report's content by
            // DoGenerate.
            return generator.GenerateTableContent(columnDefList_WithoutDR, table);
        }

        /// <summary>
        /// Generates the string shown in the table
        /// </summary>
        private string GenerateTapeInfo(TapeInfo[] tapeInfoArray)
        {
            // An empty tape array gives an empty string.
            string result = "";

            foreach (TapeInfo tapeInfo in tapeInfoArray)
            {
                // Each tape is formatted from its name, random id, sequence and serial number. A
                // null or empty name or serial number is shown as the localized NotAvailable text.
                result += string.Format(WPFDashboard.NodesDRStatusReport_TapeForMostRecentSuccessfulDRBackup_Format,
                        string.IsNullOrEmpty(tapeInfo.TapeName) ? WPFDashboard.NotAvailable : tapeInfo.TapeName, 
                        global::Common.Utilities.TapesEncryptionStatusUtil.RandomIdToString((UInt16)tapeInfo.TapeRandomId),
                        tapeInfo.TapeSequence,
                        string.IsNullOrEmpty(tapeInfo.SerialNumber) ? WPFDashboard.NotAvailable : tapeInfo.SerialNumber);

                // A newline follows every tape, including the last one, so a non-empty result
                // always ends with "\n".
                result += "\n";
            }

            return result;
        }
    }
}

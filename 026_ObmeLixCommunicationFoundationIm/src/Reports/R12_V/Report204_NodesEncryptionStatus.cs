/*
 * Builds the node encryption status report as an HTML file with a pie chart image beside it.
 * DoGenerate reads the last-days and drill-in parameters, queries the service database, and writes
 * the chart with GenerateChart. It then assembles the HTML from the filter description and the
 * chart image. When drill-in is on, it also adds the two tables that GenerateTableOfWithEncryption
 * and GenerateTableOfWithoutEncryption build. Each table method runs its own query with the same
 * lastDays, NodeFilter and BranchParameters, and every query failure is rethrown as
 * DBErrorException. Shared column-name constants link each DataTable to its static column
 * definition array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using System.Windows.Media;
using System.Windows;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using Common.Utilities;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_V
{
    /// <summary>
    /// Status Summary(Encrypted Sessions)
    /// Data Source: 
    ///  Both get from svcDB: NER_GetNodeEncryptionStatus
    /// Filter: Time Range; Node Name
    /// Table Headers: Node Name; Encrypt Method at Agent; Encrypt Method at Server(During Backup);Encrypt Method at Server(During Migration);All Backup Session Encrypted; Remember Password in DB
    /// Drill-In: “Group Table By” , choose “ Order By” to edit table content.
    ///     
    /// Status Summary(Sessions Without Encryption)
    /// Data Source: 
    ///  Both get from svcDB: NER_GetNodeEncryptionStatus
    /// Filter: Time Range; Node Name 
    /// Table Headers: Node Name; Tape Name; Tape Random ID; Serial Number;Onsite(Yes/No) 
    /// Drill-In: “Group Table By” , choose “ Order By” to edit table content.
    /// </summary>
    public class Report204_NodesEncryptionStatus:DefaultReport
    {
        /// <summary>
        /// These names label the DataTable columns and are reused as DataColumnName in the column
        /// definition arrays, so the table generator can pair each definition with its data;
        /// renaming a column on only one side breaks that pairing. This group feeds the
        /// with-encryption table.
        /// </summary>
        private const string COLNAME_NODENAME = "NodeName";  
        private const string COLNAME_ENCRATAGENT = "EncrAtAgent";
        private const string COLNAME_ENCRATSERVERBACKUP = "EncrAtServerBackup";
        private const string COLNAME_ENCRATSERVERMIGRATION = "EncrAtServerMigration"; 
        private const string COLNAME_ALLBACKUPSESSIONENCR = "AllBackupSessionEncr";  
        private const string COLNAME_REMEMBERPWDINDB = "RememberPwdInDB";  

        /// <summary>
        /// These columns feed the without-encryption table; COLNAME_NODENAME above is used by both
        /// tables.
        /// </summary>
        private const string COLNAME_TAPENAME = "TapeName";  
        private const string COLNAME_TAPERANDOMID = "TapeRandomID";
        private const string COLNAME_SERIIALNUMBER= "SerialNumber";  
        private const string COLNAME_ISONSITE = "IsOnSite";


        /// <summary>
        /// Constructor
        /// </summary>
        public Report204_NodesEncryptionStatus()
        {
        }
        /// <summary>
        /// Return the report name
        /// </summary>
        /// <returns>report name.</returns>
        protected override string GetReportName()
        {
            // The same resource string is set as html.ReportName in DoGenerate, so the returned
            // name and the HTML title match.
            return ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_Title;
        }


        /// <summary>
        /// Generate HTML file content.
        /// </summary>
        /// <param name="destFolder">Destination path.</param>
        /// <param name="mainFilename">Main file name (include extension).</param>
        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            // Initializes parameters 

            int lastDays = int.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
            // lastDays above is read with int.Parse, so a non-numeric value throws FormatException
            // before any query runs. The drill-in value is later upper-cased and compared to
            // "YES", so "yes" or "Yes" also enable the tables.
            string visibility = paramList.GetValue(ReportParameters.ListDrillInData, ReportParameterDefaultValues.ListDrillInData);

            // Gets report filter description
            List<string> filters = new List<string>();
            // Builds the time-range line from two localized words around the number; for example,
            // lastDays = 7 puts "7" between the Last and days resources.
            filters.Add(String.Format("{0} {1} {2}",
                ObmeLix.UI.Dashboard.Resource.WPFDashboard.Last,
                lastDays.ToString(), 
                ObmeLix.UI.Dashboard.Resource.WPFDashboard.days));
            // Node filter lines are appended after the time range, so the time range always comes
            // first in the filter description.
            filters.AddRange(DashboardFilterUtil.GetNodeFilters(NodeFilter));

            // Get data from DB
            NER_NodeEncryptionStatus[] statusArray;

            // Any exception from the service call is replaced by DBErrorException, a
            // ReportException subtype, so callers see one exception type for database failures.
            try
            {
                // The table queries later pass the same three arguments, so the chart and both
                // tables cover the same time range and node scope.
                statusArray = dbService.NER_GetNodeEncryptionStatus(lastDays, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }
             

            // The chart is written under this fixed name in destFolder, and the HTML image content
            // refers to the same name string.
            string chartFileName = "chart.png";
            // Each element of statusArray becomes one pie slice.
            GenerateChart(destFolder, chartFileName, statusArray);


            // Generate HTML content.
            HtmlGenerator html = new HtmlGenerator();
            html.ReportName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_Title;
            html.ReportDescription = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_Description;
            // Uses local time at the moment of generation.
            html.ReportTime = DateTime.Now;

            // Filter
            html.Contents.Add("<p>" + html.GenerateFilterDescription(filters) + "</p>");
            // Chart
            html.Contents.Add(html.GenerateImageContent(chartFileName));


            // When drill-in is off, the two table queries are skipped and the report holds only
            // the filter description and the chart.
            if (visibility.ToUpper() == "YES")
            {
                html.Contents.Add("<br><br>");
                // Table Of With Encryption
                int withEncryptionCount =
                    statusArray.Where(status => status.EncryptionStatus == NER_EncyptionStatus.WithEncryptedSessions).Select(status => status.Count).Sum();
                // The heading count is the sum of Count over elements with WithEncryptedSessions
                // status; for example, two such elements with counts 3 and 4 give 7, and none
                // gives 0 because Sum of an empty sequence is 0.
                string text = string.Format(WPFDashboard.NodesEncryptionStatusReport_NodesWithEncryptedSessions, withEncryptionCount);
                html.Contents.Add("<p><b>" + text + "</b></p>");
                // The table runs its own query and does not reuse statusArray.
                html.Contents.Add(GenerateTableOfWithEncryption(lastDays));

                html.Contents.Add("<br><br>");


                // Table Of Without Encryption
                int withoutEncryptionCount =
                    statusArray.Where(status => status.EncryptionStatus == NER_EncyptionStatus.WithoutEncryptedSessions).Select(status => status.Count).Sum();

                // Same sum for WithoutEncryptedSessions; an element with any other status is
                // counted under neither heading.
                text = string.Format(WPFDashboard.NodesEncryptionStatusReport_NodesWithoutEncryptedSessions, withoutEncryptionCount);
                html.Contents.Add("<p><b>" + text + "</b></p>");
                html.Contents.Add(GenerateTableOfWithoutEncryption(lastDays));
            }
            // Joins with a backslash; a destFolder that already ends with a separator yields a
            // doubled separator in the path.
            html.GenrateToFile(destFolder + "\\" + mainFilename);
        }
         
        /// <summary>
        /// Generate pie chart of session counts by encryption status.
        /// </summary>
        /// <param name="destFolder">Destination path.</param>
        /// <param name="filename">File name.</param>
        /// <param name="statusArray">Encryption status data.</param>
        private void GenerateChart(string destFolder, string filename, NER_NodeEncryptionStatus[] statusArray)
        {
            // Uses a single series named "Count", matching the value column of the DataTable
            // below.
            List<ChartSeries> series = new List<ChartSeries>();
            series.Add(new ChartSeries("Count", Brushes.Red));

            // Category holds the slice label and Count holds the slice value.
            DataTable data = new DataTable();
            data.Columns.Add("Category",typeof(string));
            data.Columns.Add("Count", typeof(int));
            foreach (NER_NodeEncryptionStatus status in statusArray)
            {
                DataRow row = data.NewRow();
                // An element whose status matches neither branch keeps this empty label, but its
                // count is still added as a slice.
                string text = "";
                if (status.EncryptionStatus == NER_EncyptionStatus.WithEncryptedSessions)
                {
                    text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_Legend_WithEncryptedSessions;
                }
                else if (status.EncryptionStatus == NER_EncyptionStatus.WithoutEncryptedSessions)
                {
                    text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_Legend_WithoutEncryptedSessions;
                }
                row["Category"] = text;
                row["Count"] = status.Count;
                data.Rows.Add(row);
            }

            // Two fills are provided for the slices, one per status handled above.
            List<Brush> colorList = new List<Brush>();
            colorList.Add(Brushes.Purple);
            colorList.Add(Brushes.PowderBlue);

            ChartGenerator generator = new ChartGenerator();
            generator.ChartType = ChartType.Pie;
            generator.Series = series;
            generator.Data = data;
            generator.DataPointFillList = colorList;
            
            // Writes the image to the same folder and name that DoGenerate later references in the
            // HTML.
            generator.GenrateToFile(destFolder + "\\" + filename);
        }


        /// <summary>
        /// Table column define
        /// </summary>
        static TableColumnDefinition[] columnDefList_WithEncryption = {
            new TableColumnDefinition(){ DataColumnName = COLNAME_NODENAME, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_NodeName, Alignment=TableColumnDefinition.TAlignment.Left},
            new TableColumnDefinition(){ DataColumnName = COLNAME_ENCRATAGENT, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_EncryptMethodAtAgent, Alignment=TableColumnDefinition.TAlignment.Center},
            new TableColumnDefinition(){ DataColumnName = COLNAME_ENCRATSERVERBACKUP, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_EncryptMethodAtServerDuringBackup, Alignment=TableColumnDefinition.TAlignment.Center},
            new TableColumnDefinition(){ DataColumnName = COLNAME_ENCRATSERVERMIGRATION, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_EncryptMethodAtServerDuringMigration, Alignment=TableColumnDefinition.TAlignment.Center},
            new TableColumnDefinition(){ DataColumnName = COLNAME_ALLBACKUPSESSIONENCR, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_AllBackupSessionEncrypted, Alignment=TableColumnDefinition.TAlignment.Center},
            new TableColumnDefinition(){ DataColumnName = COLNAME_REMEMBERPWDINDB, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_RememberPasswordInDB, Alignment=TableColumnDefinition.TAlignment.Center}
        };

        /// <summary>
        /// Table column define
        /// </summary>
        static TableColumnDefinition[] columnDefList_WithoutEncryption = {
            new TableColumnDefinition(){ DataColumnName = COLNAME_NODENAME, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_NodeName, Alignment=TableColumnDefinition.TAlignment.Left},
            new TableColumnDefinition(){ DataColumnName = COLNAME_TAPENAME, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_TapeName, Alignment=TableColumnDefinition.TAlignment.Left},
            new TableColumnDefinition(){ DataColumnName = COLNAME_TAPERANDOMID, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_RandomID, Alignment=TableColumnDefinition.TAlignment.Left},
            new TableColumnDefinition(){ DataColumnName = COLNAME_SERIIALNUMBER, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_SerialNumber, Alignment=TableColumnDefinition.TAlignment.Left},
            new TableColumnDefinition(){ DataColumnName = COLNAME_ISONSITE, DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesEncryptionStatusReport_IsOnsite, Alignment=TableColumnDefinition.TAlignment.Center} 
         };


        /// <summary>
        /// Generate the HTML content of table "Nodes With Encryption".
        /// </summary>
        /// <returns>Generated HTML content.</returns>
        private string GenerateTableOfWithEncryption(int lastDays)
        {
            NER_NodeWithEncryptedSessionsStatus[] dataSource;

            try
            {
                // Fetches per-node detail for nodes with encrypted sessions, using the same scope
                // as the chart query.
                dataSource = dbService.NER_GetNodeStatusWithEncryptedSessions(lastDays, NodeFilter, BranchParameters);
            }
            catch
            {
                // Wraps the failure the same way as the summary query in DoGenerate.
                throw new DBErrorException();
            }

            // Every column is a string, because each value is stored as the text the helpers
            // produce.
            DataTable data = new DataTable();
            data.Columns.Add(COLNAME_NODENAME, typeof(string));
            data.Columns.Add(COLNAME_ENCRATAGENT, typeof(string));
            data.Columns.Add(COLNAME_ENCRATSERVERBACKUP, typeof(string));
            data.Columns.Add(COLNAME_ENCRATSERVERMIGRATION, typeof(string));
            data.Columns.Add(COLNAME_ALLBACKUPSESSIONENCR, typeof(string));
            data.Columns.Add(COLNAME_REMEMBERPWDINDB, typeof(string));

            foreach (NER_NodeWithEncryptedSessionsStatus status in dataSource)
            {
                DataRow row = data.NewRow();
                row[COLNAME_NODENAME] = status.NodeName;
                // Each of the three encryption-method fields is turned into display text by
                // EncryptionMethodToString, and the two booleans are turned into Yes/No by
                // BooleanToYesNo.
                row[COLNAME_ENCRATAGENT] = NodeEncryptionStatusUtil.EncryptionMethodToString(status.EncryptMethodAtAgent);
                row[COLNAME_ENCRATSERVERBACKUP] = NodeEncryptionStatusUtil.EncryptionMethodToString(status.EncryptMethodAtServerDuringBackup);
                row[COLNAME_ENCRATSERVERMIGRATION] = NodeEncryptionStatusUtil.EncryptionMethodToString(status.EncryptMethodAtServerDuringMigration);
                row[COLNAME_ALLBACKUPSESSIONENCR] = NodeEncryptionStatusUtil.BooleanToYesNo(status.AllBackupSessionEncrypted);
                row[COLNAME_REMEMBERPWDINDB] = NodeEncryptionStatusUtil.BooleanToYesNo(status.RememberPasswordInDB);
                data.Rows.Add(row);

            }


            // Generate table content.
            HtmlGenerator html = new HtmlGenerator();
            // The definition array sets the header text, column order and alignment; each
            // DataColumnName must match a column added above.
            return html.GenerateTableContent(columnDefList_WithEncryption, data);
        }

        /// <summary>
        /// Generate the HTML content of table "Nodes Without Encryption".
        /// </summary>
        /// <returns>Generated HTML content.</returns>
        private string GenerateTableOfWithoutEncryption(int lastDays)
        {
            NER_NodeWithoutEncryptedSessionsStatus[] dataSource;

            try
            {
                // Fetches per-node tape detail for nodes without encrypted sessions.
                dataSource = dbService.NER_GetNodeStatusWithoutEncryptedSessions(lastDays, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }
             

            // All five columns are strings, matching columnDefList_WithoutEncryption by name.
            DataTable data = new DataTable();
            data.Columns.Add(COLNAME_NODENAME, typeof(string));
            data.Columns.Add(COLNAME_TAPENAME, typeof(string));
            data.Columns.Add(COLNAME_TAPERANDOMID, typeof(string));
            data.Columns.Add(COLNAME_SERIIALNUMBER, typeof(string));
            data.Columns.Add(COLNAME_ISONSITE, typeof(string));


            foreach (NER_NodeWithoutEncryptedSessionsStatus status in dataSource)
            {
                DataRow row = data.NewRow();
                row[COLNAME_NODENAME] = status.NodeName;
                row[COLNAME_TAPENAME] = status.TapeName;
                // The random ID is formatted by TapesEncryptionStatusUtil, while the on-site flag
                // uses the node helper's Yes/No conversion.
                row[COLNAME_TAPERANDOMID] = TapesEncryptionStatusUtil.RandomIdToString(status.RandomID);
                row[COLNAME_SERIIALNUMBER] = status.SerialNumber;
                row[COLNAME_ISONSITE] = NodeEncryptionStatusUtil.BooleanToYesNo(status.IsOnsite);
                data.Rows.Add(row);

            }

            // Generate table content.
            HtmlGenerator html = new HtmlGenerator();
            // The rows keep the order in which the service returned them.
            return html.GenerateTableContent(columnDefList_WithoutEncryption, data);
        }  
    }
}

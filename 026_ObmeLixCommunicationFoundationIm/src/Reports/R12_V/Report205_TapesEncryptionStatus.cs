/*
 * Produces the tapes encryption status report as an HTML file. It fetches per-status tape counts
 * for the last N days, draws them as a pie chart image next to the HTML, and, when drill-in is
 * YES, adds one table of tapes with encrypted sessions and one of tapes without. Each data set
 * comes from its own dbService query using the same day count and the NodeFilter and
 * BranchParameters inherited from DefaultReport, and any query failure surfaces as
 * DBErrorException. The static column definition arrays are joined to the DataTables built in the
 * two table methods through the column name constants.
 */
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Common.Utilities;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Util;
using System.Windows.Media;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_V
{
    public class Report205_TapesEncryptionStatus : DefaultReport
    {
        /// <summary>
        /// Column name constants shared by the DataTables and the column definition arrays, which
        /// find each other's columns only through these names.
        /// </summary>
        const string COLNAME_TAPENAME = "TapeName";
        const string COLNAME_RANDOMID = "RandomId";
        const string COLNAME_SEQUENCENUMBER = "SequenceNumber";
        const string COLNAME_SERIALNUMBER = "SerialNumber";
        const string COLNAME_TOTALSESSIONS = "TotalSessions";
        const string COLNAME_SESSIONSENCRATAGENT = "SessionsEncrAtAgent";
        const string COLNAME_SESSIONSENCRATSERVER = "SessionsEncrAtServer";
        const string COLNAME_PASSWORDONLYSESSIONS = "PasswordOnlySessions";
        const string COLNAME_ISONSITE = "IsOnsite";

        public Report205_TapesEncryptionStatus()
            : base()
        {
        }

        /// <summary>
        /// The same resource title is also set as the HTML report name in DoGenerate.
        /// </summary>
        protected override string GetReportName()
        {
            return UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_Title;
        }
        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            // int.Parse throws FormatException if the LastDays value is not a whole number; this
            // one day count drives every query in the report.
            int lastDays = int.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
            string inNeedListInData = paramList.GetValue(ReportParameters.ListDrillInData, ReportParameterDefaultValues.ListDrillInData);

            List<string> filterDescList = new List<string>();
            // One filter line of the form word, count, word, for example with 7 days: Last 7 days,
            // using the localized words.
            filterDescList.Add(string.Format("{0} {1} {2}",
                UI.Dashboard.Resource.WPFDashboard.Last, lastDays.ToString(), UI.Dashboard.Resource.WPFDashboard.days));

            ObmeLix.CommunicationFoundation.TransferObject.ENCR_TapeEncryptionStatus[] statusArray;
            // Any failure of the query, whatever its type, is replaced by DBErrorException, so
            // callers see one error type and the original exception is not passed on.
            try
            {
                statusArray = dbService.ENCR_GetTapesByEncryptionStatus(lastDays, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            // The chart is written into destFolder under this fixed name and the HTML refers to it
            // by the same relative name, so both files must stay in one folder.
            string chartName = "chart.png";
            GenerateChart(destFolder, chartName, statusArray);

            var htmlGen = new HtmlGenerator();

            htmlGen.ReportName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_Title;
            htmlGen.ReportDescription = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_Description;
            htmlGen.ReportTime = DateTime.Now;
            // The filter paragraph is added before the chart image, and the optional tables come
            // after both.
            htmlGen.Contents.Add("<p>" + htmlGen.GenerateFilterDescription(filterDescList) + "</p>");
            htmlGen.Contents.Add(htmlGen.GenerateImageContent(chartName));

            // The ToUpper comparison makes yes, Yes and YES all enable the drill-in tables; any
            // other value leaves the report with the chart only.
            if (inNeedListInData.ToUpper() == "YES")
            {
                htmlGen.Contents.Add("<br><br>");
                // Sums Count over every entry with WithEncryptedSessions status, for example
                // entries with counts 4 and 1 give 5, and no matching entry gives 0.
                int iWithEncKeyCnt = statusArray.Where(status => status.EncryptionStatus == ENCR_EncyptionStatus.WithEncryptedSessions).Select(status => status.Count).Sum();
                string strWithEnc = string.Format
                    (UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_TapesWithEncryptedSessions, iWithEncKeyCnt);
                htmlGen.Contents.Add("<p><b>" + strWithEnc + "</b></p>");
                // The rows come from a separate query with the same filters, not from statusArray.
                htmlGen.Contents.Add(GenerateTableOfWithEncryption(lastDays));

                htmlGen.Contents.Add("<br><br>");
                int iWithoutEncKeyCnt = statusArray.Where(status => status.EncryptionStatus == ENCR_EncyptionStatus.WithoutEncryptedSessions).Select(status => status.Count).Sum();
                string strWithoutEnc = string.Format
                    (UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_TapesWithoutEncryptedSessions, iWithoutEncKeyCnt);
                htmlGen.Contents.Add("<p><b>" + strWithoutEnc + "</b></p>");
                htmlGen.Contents.Add(GenerateTableOfWithoutEncryption(lastDays));
            }

            // Joined with a backslash, so mainFilename must be a bare file name placed inside
            // destFolder.
            htmlGen.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        /// <summary>
        /// Turns each status entry into one Category/Count row and renders the rows as a pie chart
        /// PNG at destFolder\filename.
        /// </summary>
        void GenerateChart(string destFolder, string filename, ObmeLix.CommunicationFoundation.TransferObject.ENCR_TapeEncryptionStatus[] statusArray)
        {
            List<ChartSeries> seriesList = new List<ChartSeries>();
            // The series is named Count, like the data column that holds the values.
            seriesList.Add(new ChartSeries("Count", Brushes.Red));

            DataTable chartData = new DataTable();
            chartData.Columns.Add("Category", typeof(string));
            chartData.Columns.Add("Count", typeof(int));
            foreach (ObmeLix.CommunicationFoundation.TransferObject.ENCR_TapeEncryptionStatus status in statusArray)
            {
                DataRow row = chartData.NewRow();
                string categoryName = "";
                // A status other than the two known values gets an empty category name but still
                // adds a row to the chart data.
                if (status.EncryptionStatus == ENCR_EncyptionStatus.WithEncryptedSessions)
                {
                    categoryName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_Legend_WithEncryptedSessions;
                }
                else if (status.EncryptionStatus == ENCR_EncyptionStatus.WithoutEncryptedSessions)
                {
                    categoryName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_Legend_WithoutEncryptedSessions;
                }
                row["Category"] = categoryName;
                row["Count"] = status.Count;
                chartData.Rows.Add(row);
            }

            // Two slice fills, one per expected category.
            List<Brush> dataPointFillList = new List<Brush>();
            dataPointFillList.Add(Brushes.Purple);
            dataPointFillList.Add(Brushes.PowderBlue);

            ChartGenerator generator = new ChartGenerator();
            generator.ChartType = ChartType.Pie;
            generator.Series = seriesList;
            generator.Data = chartData;
            generator.DataPointFillList = dataPointFillList;
            generator.GenrateToFile(destFolder + "\\" + filename);
        }

        /// <summary>
        /// Column layout for the table of tapes with encrypted sessions. Each DataColumnName must
        /// name a column of the DataTable built in GenerateTableOfWithEncryption. Name and serial
        /// columns align left and the rest center.
        /// </summary>
        private static TableColumnDefinition[] columnDefList_WithEncryption = new TableColumnDefinition[]
        {
            new TableColumnDefinition() { DataColumnName = COLNAME_TAPENAME, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_TapeName, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition() { DataColumnName = COLNAME_RANDOMID, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_RandomID, Alignment = TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_SEQUENCENUMBER, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_SequenceNumber, Alignment = TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_SERIALNUMBER, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_SerialNumber, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition() { DataColumnName = COLNAME_TOTALSESSIONS, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_TotalSessions, Alignment = TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_SESSIONSENCRATAGENT, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_SessionsEncryptedAtAgent, Alignment = TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_SESSIONSENCRATSERVER, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_SessionsEncryptedByAtServer, Alignment = TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_PASSWORDONLYSESSIONS, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_PasswordOnlySessions, Alignment = TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_ISONSITE, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_IsOnsite, Alignment = TableColumnDefinition.TAlignment.Center },
        };

        /// <summary>
        /// Queries tapes that hold encrypted sessions and returns them as an HTML table fragment,
        /// one row per tape; a query failure becomes DBErrorException.
        /// </summary>
        string GenerateTableOfWithEncryption(int lastDays)
        {
            ObmeLix.CommunicationFoundation.TransferObject.ENCR_TapeWithEncryptedSessionsStatus[] tapeArray;
            try
            {
                tapeArray = dbService.ENCR_GetTapeStatusWithEncryptedSessions(lastDays, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(COLNAME_TAPENAME, typeof(string));
            dataTable.Columns.Add(COLNAME_RANDOMID, typeof(string));
            // Only SequenceNumber is numeric; the session columns are strings because two of them
            // hold x/y pairs.
            dataTable.Columns.Add(COLNAME_SEQUENCENUMBER, typeof(int));
            dataTable.Columns.Add(COLNAME_SERIALNUMBER, typeof(string));
            dataTable.Columns.Add(COLNAME_TOTALSESSIONS, typeof(string));
            dataTable.Columns.Add(COLNAME_SESSIONSENCRATAGENT, typeof(string));
            dataTable.Columns.Add(COLNAME_SESSIONSENCRATSERVER, typeof(string));
            dataTable.Columns.Add(COLNAME_PASSWORDONLYSESSIONS, typeof(string));
            dataTable.Columns.Add(COLNAME_ISONSITE, typeof(string));

            foreach (var tapeEnc in tapeArray)
            {
                DataRow row;

                row = dataTable.NewRow();
                row[COLNAME_TAPENAME] = tapeEnc.TapeName;
                // RandomID is turned into display text by TapesEncryptionStatusUtil.
                row[COLNAME_RANDOMID] = TapesEncryptionStatusUtil.RandomIdToString(tapeEnc.RandomID);
                row[COLNAME_SEQUENCENUMBER] = tapeEnc.SequenceNumber;
                row[COLNAME_SERIALNUMBER] = tapeEnc.SerialNumber;
                // Shown as encrypted over total, where total is encrypted plus non-encrypted; for
                // example 3 encrypted and 5 non-encrypted give 3/8.
                row[COLNAME_TOTALSESSIONS] = string.Format("{0}/{1}",
                    tapeEnc.EncryptedSessionCount, tapeEnc.EncryptedSessionCount + tapeEnc.NonEncryptedSessionCount);
                row[COLNAME_SESSIONSENCRATAGENT] = tapeEnc.EncryptedAtAgentSideSessionCount;
                // Server-side encryption shown as the software count over the hardware count; for
                // example 2 software and 1 hardware give 2/1.
                row[COLNAME_SESSIONSENCRATSERVER] = string.Format("{0}/{1}",
                    tapeEnc.SoftwareEncryptedSessionCount, tapeEnc.HardwareEncryptedSessionCount);
                row[COLNAME_PASSWORDONLYSESSIONS] = tapeEnc.ProtectedBySessionPasswordSessionCount;
                // The onsite flag is shown as yes/no text.
                row[COLNAME_ISONSITE] = NodeEncryptionStatusUtil.BooleanToYesNo(tapeEnc.IsOnsite);

                dataTable.Rows.Add(row);
            }

            // A separate HtmlGenerator only renders the table markup; the returned string is
            // appended to the caller's report contents.
            HtmlGenerator htmlGen = new HtmlGenerator();
            return htmlGen.GenerateTableContent(columnDefList_WithEncryption, dataTable);
        }

        /// <summary>
        /// The five identity columns only, since tapes without encrypted sessions get no session
        /// count columns; the names must match GenerateTableOfWithoutEncryption's DataTable.
        /// </summary>
        private static TableColumnDefinition[] columnDefList_WithoutEncryption = new TableColumnDefinition[]
        {
            new TableColumnDefinition() { DataColumnName = COLNAME_TAPENAME, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_TapeName, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition() { DataColumnName = COLNAME_RANDOMID, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_RandomID, Alignment = TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_SEQUENCENUMBER, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_SequenceNumber, Alignment = TableColumnDefinition.TAlignment.Center },
            new TableColumnDefinition() { DataColumnName = COLNAME_SERIALNUMBER, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_SerialNumber, Alignment = TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition() { DataColumnName = COLNAME_ISONSITE, DisplayName = UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_IsOnsite, Alignment = TableColumnDefinition.TAlignment.Center },
        };

        /// <summary>
        /// Same flow as GenerateTableOfWithEncryption, but with a different query and only the five
        /// identity columns.
        /// </summary>
        string GenerateTableOfWithoutEncryption(int lastDays)
        {
            ObmeLix.CommunicationFoundation.TransferObject.ENCR_TapeWithoutEncryptedSessionsStatus[] tapeArray;
            try
            {
                tapeArray = dbService.ENCR_GetTapeStatusWithoutEncryptedSessions(lastDays, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(COLNAME_TAPENAME, typeof(string));
            dataTable.Columns.Add(COLNAME_RANDOMID, typeof(string));
            dataTable.Columns.Add(COLNAME_SEQUENCENUMBER, typeof(int));
            dataTable.Columns.Add(COLNAME_SERIALNUMBER, typeof(string));
            dataTable.Columns.Add(COLNAME_ISONSITE, typeof(string));

            foreach (var tapeEnc in tapeArray)
            {
                DataRow row;

                row = dataTable.NewRow();
                row[COLNAME_TAPENAME] = tapeEnc.TapeName;
                row[COLNAME_RANDOMID] = TapesEncryptionStatusUtil.RandomIdToString(tapeEnc.RandomID);
                row[COLNAME_SEQUENCENUMBER] = tapeEnc.SequenceNumber;
                row[COLNAME_SERIALNUMBER] = tapeEnc.SerialNumber;
                row[COLNAME_ISONSITE] = NodeEncryptionStatusUtil.BooleanToYesNo(tapeEnc.IsOnsite);
                dataTable.Rows.Add(row);
            }

            HtmlGenerator htmlGen = new HtmlGenerator();
            return htmlGen.GenerateTableContent(columnDefList_WithoutEncryption, dataTable);
        }
    }
}

/*
 * Builds an HTML report that lists the nodes whose last backup failed within the LastDays window.
 * DoGenerate runs one database query and converts each returned record into a DataTable row. Day
 * counts and makeup job status are turned into display text first. It then writes the filter
 * description and a single table, rendered through the static column definitions, into the main
 * file. A database failure is rethrown as DBErrorException.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;




namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_V
{
    /// <summary>
    /// status report for nodes whose last backup failed
    /// </summary>
    public class Report206_NodesWhoseLastBackupFailed : DefaultReport
    {
        /// <summary>
        /// node name column
        /// </summary>
        private const string COLNAME_NODENAME = "NodeName";

        /// <summary>
        /// failure time column
        /// </summary>
        private const string COLNAME_FAILURETIME = "FailureTime";

        /// <summary>
        /// throughput column
        /// </summary>
        private const string COLNAME_THROUGHPUT = "Throughput";

        /// <summary>
        /// failure count column
        /// </summary>
        private const string COLNAME_FAILURECOUNT = "FailureCount";

        /// <summary>
        /// DaysSinceLastSuccess column
        /// </summary>
        private const string COLNAME_DAYSSINCELASTSUCCESS = "DaysSinceLastSuccess";

        /// <summary>
        /// job name column
        /// </summary>
        private const string COLNAME_JOBNAME = "JobName";

        /// <summary>
        /// job id column
        /// </summary>
        private const string COLNAME_JOBID = "JobId";

        /// <summary>
        /// makeup job status column
        /// </summary>
        private const string COLNAME_MAKEUPJOBSTATUS = "MakeupJobStatus";

        /// <summary>
        ///  definitions of the columns in the data table to be displayed in the report 
        /// </summary>
        private static TableColumnDefinition[] columnDefList = {
            new TableColumnDefinition
            {
                // The order of this list sets which table columns appear and in what order. Each
                // DataColumnName must match a column added in DoGenerate.
                DataColumnName = COLNAME_NODENAME, 
                DisplayName = WPFDashboard.NodeName,
                Alignment = TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition()
            {
                DataColumnName = COLNAME_FAILURETIME, 
                DisplayName = WPFDashboard.FailureTime,
                Alignment = TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition()
            {
                DataColumnName = COLNAME_FAILURECOUNT, 
                DisplayName = WPFDashboard.FailedCount,
                Alignment = TableColumnDefinition.TAlignment.Right
            },
            new TableColumnDefinition()
            {
                DataColumnName = COLNAME_DAYSSINCELASTSUCCESS, 
                DisplayName = WPFDashboard.DaysSinceLastSuccessful,
                Alignment = TableColumnDefinition.TAlignment.Right,
            },
            new TableColumnDefinition()
            {
                DataColumnName = COLNAME_JOBNAME, 
                DisplayName = WPFDashboard.JobName,
                Alignment = TableColumnDefinition.TAlignment.Left
            },
            new TableColumnDefinition()
            {
                DataColumnName = COLNAME_JOBID, 
                DisplayName = WPFDashboard.JobStatus_Column_ID,
                Alignment = TableColumnDefinition.TAlignment.Center
            },
            new TableColumnDefinition()
            {
                DataColumnName = COLNAME_MAKEUPJOBSTATUS, 
                DisplayName = WPFDashboard.MakeupJobStatus,
                Alignment = TableColumnDefinition.TAlignment.Center
            }
        };

        /// <summary>
        /// Returns the same localized name that DoGenerate sets as the HTML report name.
        /// </summary>
        protected override string GetReportName()
        {
            return WPFDashboard.ReportName_NodesWhoseLastBackupFailed;
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            // get report parameter

            NodeWhoseLastBackupFailed[] lastBackupFailedNodeArray;

            // LastDays is parsed with Int32.Parse, so a non-numeric parameter value throws
            // FormatException before any query is run.
            Int32 lastDays = Int32.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));

            try
            {
                // Any exception from the query is replaced by DBErrorException, and the original
                // cause is dropped.
                lastBackupFailedNodeArray = dbService.QueryNodesWhoseLastBackupFailed(lastDays, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            // construct a table.
            DataTable table = new DataTable();
            // Each column type matches the record field it receives. DaysSinceLastSuccess is a
            // string because negative counts become text.
            table.Columns.Add(COLNAME_NODENAME              , typeof(string));
            table.Columns.Add(COLNAME_FAILURETIME           , typeof(DateTime));
            table.Columns.Add(COLNAME_THROUGHPUT            , typeof(Double));
            table.Columns.Add(COLNAME_FAILURECOUNT          , typeof(Int32));
            table.Columns.Add(COLNAME_DAYSSINCELASTSUCCESS  , typeof(string));
            table.Columns.Add(COLNAME_JOBNAME               , typeof(string));
            table.Columns.Add(COLNAME_JOBID                 , typeof(Int32));
            table.Columns.Add(COLNAME_MAKEUPJOBSTATUS       , typeof(string));
            


            foreach (NodeWhoseLastBackupFailed node in lastBackupFailedNodeArray)
            {
                DataRow row = table.NewRow();

                row[COLNAME_NODENAME                ] = node.NodeName;
                row[COLNAME_FAILURETIME             ] = node.FailureTime;
                row[COLNAME_THROUGHPUT              ] = node.Throughput;
                row[COLNAME_FAILURECOUNT            ] = node.FailureCount;
                // For example, 3 is stored as "3", and -1 is stored as the localized
                // no-successful-backup text.
                row[COLNAME_DAYSSINCELASTSUCCESS    ] = DaysSinceLastSuccessToString(node.DaysSinceLastSuccess);
                row[COLNAME_JOBNAME                 ] = node.JobName;
                row[COLNAME_JOBID                   ] = node.JobId;
                // The makeup job status is converted to text by JobBackupStatusUtil, with
                // JSStatus.No_Selection passed as its second argument.
                row[COLNAME_MAKEUPJOBSTATUS         ] = JobBackupStatusUtil.MakeupJobStatusToString(node.MakeupJobStatus, JSStatus.No_Selection);
                 
                table.Rows.Add(row);
            }

            List<string> filterList = new List<string>();

            // With lastDays 30, the first filter line reads the localized "Last", then "30", then
            // the localized "days". The node filter texts are appended after it.
            filterList.Add(string.Format("{0} {1} {2}", 
                WPFDashboard.Last, lastDays.ToString(), WPFDashboard.days));

            filterList.AddRange(DashboardFilterUtil.GetNodeFilters(NodeFilter));

            // generates html
            HtmlGenerator generator = new HtmlGenerator();
            generator.ReportName        = WPFDashboard.ReportName_NodesWhoseLastBackupFailed;
            generator.ReportDescription = WPFDashboard.ReportDesc_NodesWhoseLastBackupFailed;
            generator.ReportTime        = DateTime.Now;
            generator.Contents.Add("<p>" + generator.GenerateFilterDescription(filterList) + "</p>");
            // The filter paragraph comes first, then the table. The main file is joined to
            // destFolder with a backslash.
            generator.Contents.Add(generator.GenerateTableContent(columnDefList, table));
            generator.GenrateToFile(destFolder+"\\"+mainFilename);
        }

        /// <summary>
        /// returns the day count as string, or the text for no successful backup if it is negative
        /// </summary>
        private string DaysSinceLastSuccessToString(Int32 dayCount)
        {
            // Zero counts as a real day count and prints "0". Only values below zero are treated
            // as having no successful backup.
            if (dayCount >= 0)
            {
                return dayCount.ToString();
            }

            return WPFDashboard.NoSuccessfulBackup;
        }
    }
}

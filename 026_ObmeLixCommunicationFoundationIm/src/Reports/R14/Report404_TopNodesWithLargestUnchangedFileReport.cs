/*
 * Builds an HTML report ranking nodes by their unchanged files, preceded by a table of the
 * exclusion patterns returned by GetMergeCatExclusions. DoGenerate reads the top count, the
 * ranking criterion and the duration filter from paramList, then queries dbService. It copies the
 * results into two DataTables whose column names are the same as those in the two static column
 * definition arrays. An HtmlGenerator then renders a filter summary line and both tables and
 * writes the page to disk. Any failure in the database calls is rethrown as DBErrorException.
 */
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using System;
using System.Data;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.R14
{
    public class Report404_TopNodesWithLargestUnchangedFileReport : DefaultReport
    {
        /// <summary>
        /// Definition for the single-column exclusion table; its DataColumnName is the same name
        /// given to the only column of excludePatternDataTable in DoGenerate.
        /// </summary>
        private static TableColumnDefinition[] excludePatternColumnDefList = new TableColumnDefinition[]
        {
            new TableColumnDefinition(){ DataColumnName="ExcludePattern", DisplayName=WPFDashboard.TableColumn_ExcludePattern, Alignment=TableColumnDefinition.TAlignment.Left },
        };
        /// <summary>
        /// Definitions for the main node table; each DataColumnName is one of the column names
        /// DoGenerate adds to dataTable, with counts, sizes, durations and times right-aligned.
        /// </summary>
        private static TableColumnDefinition[] columnDefList = new TableColumnDefinition[]
        {
            new TableColumnDefinition(){ DataColumnName="NodeName", DisplayName=WPFDashboard.NodeName, Alignment=TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition(){ DataColumnName="Volume", DisplayName=WPFDashboard.UnchangedFile_Volume, Alignment=TableColumnDefinition.TAlignment.Left },
            new TableColumnDefinition(){ DataColumnName="UnchangedFilesCount", DisplayName=WPFDashboard.UnchangedFile_UnchangedFilesCount, Alignment=TableColumnDefinition.TAlignment.Right },
            new TableColumnDefinition(){ DataColumnName="UnchangedFilesTotalSize", DisplayName=WPFDashboard.UnchangedFile_UnchangedFilesTotalSize, Alignment=TableColumnDefinition.TAlignment.Right },
            new TableColumnDefinition(){ DataColumnName="DurationOfUnchangedFile", DisplayName=WPFDashboard.UnchangedFile_DurationOfUnchangedFile, Alignment=TableColumnDefinition.TAlignment.Right },
            new TableColumnDefinition(){ DataColumnName="LastFullBackupTime", DisplayName=WPFDashboard.UnchangedFile_LastFullBackupTime, Alignment=TableColumnDefinition.TAlignment.Right },
            new TableColumnDefinition(){ DataColumnName="LastUpdateTime", DisplayName=WPFDashboard.AgentDistribution_LastUpdateTime, Alignment=TableColumnDefinition.TAlignment.Right },
        };

        protected override string GetReportName()
        {
            return WPFDashboard.TopNodesWithLargestUnchangedFile_Title;
        }

        /// <summary>
        /// Writes the finished report to destFolder joined with mainFilename, so both must form a
        /// valid path before the call.
        /// </summary>
        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            ExcludePattern[] excludePatterns = null;
            NodeUnchangedFileStatisticData[] topN = null;

            //Obtain filters
            int topCount = int.Parse(paramList.GetValue(ReportParameters.TopCount, ReportParameterDefaultValues.TopCount));
            // A topType of 0 ranks by file count and any other value ranks by total size: "1" or
            // "5" both give FileSize. Unlike the duration below, a non-numeric top count or top
            // type is not caught here and propagates as the int.Parse exception.
            int topType = int.Parse(paramList.GetValue(ReportParameters.TopFilter, ReportParameterDefaultValues.TopFilter));
            NodeUnchangedFileTopFilter topFilter = topType == 0 ? NodeUnchangedFileTopFilter.FileCount : NodeUnchangedFileTopFilter.FileSize;
            DurationFilterMode durationFilter = DurationFilterMode.None;
            int durationType = 0;
            try
            {
                // A missing or non-numeric ViewDateRange falls back to 0 instead of aborting the
                // report.
                durationType = int.Parse(paramList.GetValue(ReportParameters.ViewDateRange, ReportParameterDefaultValues.ViewDateRange));
            }
            catch (Exception e1)
            {
                durationType = 0;
            }
            // The integer is cast without a range check; a value matching no case in the label
            // switch below keeps the one-month label.
            durationFilter = (DurationFilterMode)durationType;

            int timerangeParamInDB = 0;
            int viewDateRangeInUI = 0;
            int viewDateRangeInReport = 0;
            // Any exception from the three queries is replaced by DBErrorException, so the caller
            // sees a single error type without the original exception.
            try
            {
                dbService.GetUnchangedFileDuration(BranchParameters);
                excludePatterns = dbService.GetMergeCatExclusions(BranchParameters);
                // Asks for at most topCount nodes, ranked by topFilter and narrowed by the
                // duration, node and branch filters.
                topN = dbService.GetNodesLargestUnchangedFileStatistics(topCount, topFilter, durationFilter, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            // One row per exclusion pattern; an empty array yields a table with headers and no
            // rows.
            DataTable excludePatternDataTable = new DataTable();
            DataColumn colExcludePattern = excludePatternDataTable.Columns.Add();
            colExcludePattern.ColumnName = "ExcludePattern";
            colExcludePattern.DataType = typeof(string);
            foreach (ExcludePattern pattern in excludePatterns)
            {
                DataRow row = excludePatternDataTable.NewRow();
                row[0] = pattern.ExcludePatternItem;
                excludePatternDataTable.Rows.Add(row);
            }

            // Column types must accept the values in stat, since Rows.Add converts each positional
            // value to its column's type.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("NodeName", typeof(string));
            dataTable.Columns.Add("Volume", typeof(string));
            dataTable.Columns.Add("UnchangedFilesCount", typeof(int));
            dataTable.Columns.Add("UnchangedFilesTotalSize", typeof(long));
            dataTable.Columns.Add("DurationOfUnchangedFile", typeof(int));
            dataTable.Columns.Add("LastFullBackupTime", typeof(DateTime));
            dataTable.Columns.Add("LastUpdateTime", typeof(DateTime));

            foreach (NodeUnchangedFileStatisticData stat in topN)
            {
                // Values are positional, so their order must match the order in which the columns
                // were added above.
                dataTable.Rows.Add(new object[] { stat.NodeName, stat.Volume, stat.UnchangedFilesCount, stat.UnchangedFilesTotalSize, stat.DurationOfUnchangedFile, stat.LastFullBackupTime, stat.LastUpdateTime });
            }

            TableColumnDefinition[] tablecols = Report404_TopNodesWithLargestUnchangedFileReport.columnDefList;

            ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.HtmlGenerator generator = new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.HtmlGenerator();

            generator.ReportName = WPFDashboard.TopNodesWithLargestUnchangedFile_Title;
            generator.ReportDescription = WPFDashboard.TopNodesWithLargestUnchangedFile_Desc;
            generator.ReportTime = DateTime.Now;

            // Stays at the one-month label for None and for any mode not listed in the switch.
            string durationstring = WPFDashboard.DurationFilter_OneMonth;    // default
            switch (durationFilter)
            {
                case DurationFilterMode.OneMonth:
                    durationstring = WPFDashboard.DurationFilter_OneMonth;
                    break;
                case DurationFilterMode.ThreeMonth:
                    durationstring = WPFDashboard.DurationFilter_ThreeMonths;
                    break;
                case DurationFilterMode.SixMonth:
                    durationstring = WPFDashboard.DurationFilter_SixMonths;
                    break;
                case DurationFilterMode.OneYear:
                    durationstring = WPFDashboard.DurationFilter_OneYear;
                    break;
                case DurationFilterMode.ThreeYear:
                    durationstring = WPFDashboard.DurationFilter_ThreeYears;
                    break;
            }

            // Filter line, e.g. topCount 10 with FileCount renders as "Top 10 By" plus the
            // files-count label, then the node filter and the duration label, separated by
            // non-breaking spaces.
            generator.Contents.Add("<p>");
            generator.Contents.Add(PrintTemplateUtil.GetFilter(string.Format("{0} {1} {2} {3}", WPFDashboard.Top, topCount, WPFDashboard.String_By, topFilter==NodeUnchangedFileTopFilter.FileCount ? WPFDashboard.Filter_FilesCount : WPFDashboard.Filter_FilesSize)));
            generator.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            generator.Contents.Add(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            generator.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            generator.Contents.Add(PrintTemplateUtil.GetFilter(string.Format("{0} {1}", WPFDashboard.Label_UnchangedDuration, durationstring)));
            generator.Contents.Add("</p>");

            // The exclusion pattern table is added to Contents before the node table, so it is
            // rendered first.
            generator.Contents.Add(generator.GenerateTableContent(excludePatternColumnDefList, excludePatternDataTable));
            generator.Contents.Add(generator.GenerateTableContent(tablecols, dataTable));

            // Joined with a literal backslash, so a destFolder already ending in one gives a
            // doubled separator.
            generator.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        /// <summary>
        /// Builds a space-prefixed duration text: years appear only when above zero, and once years
        /// appear months are always shown, even if zero. Months without years appear only when
        /// above zero, and days are always shown. For example, (0,2,5) gives " 2 month 5 day",
        /// (1,0,3) gives " 1 year 0 month 3 day" and (0,0,0) gives " 0 day", using the resource
        /// labels.
        /// </summary>
        private string FormatDuration(int year, int month, int day)
        {
            string duration = string.Empty;
            if (year > 0)
            {
                duration = " " + year.ToString() + " " + WPFDashboard.Duration_Year;
            }
            if (string.IsNullOrEmpty(duration))
            {
                if (month > 0)
                {
                    duration = " " + month.ToString() + " " + WPFDashboard.Duration_Month;
                }
            }
            else
            {
                duration += " " + month.ToString() + " " + WPFDashboard.Duration_Month;
            }

            if (string.IsNullOrEmpty(duration))
            {
                duration = " " + day.ToString() + " " + WPFDashboard.Duration_Day;
            }
            else
            {
                duration += " " + day.ToString() + " " + WPFDashboard.Duration_Day;
            }

            return duration;
        }
    }
}

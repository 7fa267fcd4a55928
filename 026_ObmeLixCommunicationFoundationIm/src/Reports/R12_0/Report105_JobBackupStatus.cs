/*
 * Builds an HTML job status report from the report parameters. DoGenerate reads the parameters and
 * writes a filter line. For a pie chart it totals the jobs per status and can add a job table for
 * each status through WriteContent. Otherwise it draws a stacked column chart of per-date counts.
 * Either chart is rendered to chart.png in destFolder and referenced by that relative name from
 * the main HTML file, which is written last. Subclasses change the title, description and filter
 * line through the protected fields below.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Data;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_0
{
    public class Report105_JobBackupStatus : DefaultReport
    {       

        /// <summary>
        /// These initializers run before a subclass constructor body, so values a subclass assigns
        /// in its constructor replace them before DoGenerate reads them.
        /// </summary>
        protected string reportName = WPFDashboard.BackupJobStatusTitle;
        protected string reportDescription = WPFDashboard.BackupJobStatusDescription;
        /// <summary>
        /// Controls only whether the backup-type text and its trailing comma appear in the filter
        /// title.
        /// </summary>
        protected bool isBackupTypeFilterVisible = true;


        protected override string GetReportName()
        {
            return reportName;
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            // int.Parse throws FormatException on non-numeric text; when the parameter is absent,
            // "30" is used.
            int days = int.Parse(paramList.GetValue(ReportParameters.LastDays, "30"));
            BackupType backupType = BackupTypeUtility.ReportParameterValueToBackupType(paramList.GetValue(ReportParameters.BackupType, ReportParameterDefaultValues.BackupType));
            // Only the exact text "Yes" turns on the per-status job tables; any other value,
            // including "yes", turns them off.
            bool IsListData = paramList.GetValue(ReportParameters.ListDrillInData, "No") == "Yes";
            // Any value other than exactly "Pie" selects the stacked column chart.
            ChartType chartType = paramList.GetValue(ReportParameters.ChartType, "Pie") == "Pie" ? ChartType.Pie : ChartType.StackedColumn;
            string jobNamePattern = paramList.GetValue(ReportParameters.JobNamePattern, ReportParameterDefaultValues.JobNamePattern);

            HtmlGenerator htmlGen = new HtmlGenerator();
            htmlGen.ReportName = reportName;
            htmlGen.ReportDescription = reportDescription;
            htmlGen.ReportTime = System.DateTime.Now;

            // The backup-type piece carries its own ", ", so hiding it leaves no double comma. For
            // example, 30 days gives "<Last> 30 <days>, <type filter>, <JobNameContains> pattern"
            // when the filter is shown, and "<Last> 30 <days>, <JobNameContains> pattern" when it
            // is hidden.
            string filterTitle = string.Format("{0} {1} {2}, {3}{4} {5}"
                , WPFDashboard.Last, days.ToString(), WPFDashboard.days, isBackupTypeFilterVisible ? (PrintTemplateUtil.GetBackupTypeFilter(backupType)+ ", ") : string.Empty, WPFDashboard.JobNameContains, jobNamePattern);

            htmlGen.Contents.Add(htmlGen.GeneratePlainTextContent(filterTitle));


            if (chartType == ChartType.Pie)
            {
                BackupJobStatusReport[] rptSet = dbService.GetBackupJobStatusReport(days, "%", backupType, jobNamePattern, NodeFilter, BranchParameters);
                // Four rows are preset to 0 in the fixed order Cancelled, Failed, Successful,
                // Incomplete. A status missing from the results still shows as 0, and the switch
                // below writes counts by these row indexes.
                DataTable dvReports = new DataTable();
                dvReports.Columns.Add("Category", typeof(string));
                dvReports.Columns.Add("Count", typeof(int));
                DataRow row;
                row = dvReports.NewRow();
                row[0] = WPFDashboard.Cancelled;
                row[1] = 0;
                dvReports.Rows.Add(row);
                row = dvReports.NewRow();
                row[0] = WPFDashboard.Failed;
                row[1] = 0;
                dvReports.Rows.Add(row);
                row = dvReports.NewRow();
                row[0] = WPFDashboard.Successful;
                row[1] = 0;
                dvReports.Rows.Add(row);
                row = dvReports.NewRow();
                row[0] = WPFDashboard.Incomplete;
                row[1] = 0;
                dvReports.Rows.Add(row);

                foreach (BackupJobStatusReport bjstatus in rptSet)
                {
                    switch ((JobStatus)bjstatus.JobStatus)
                    {
                        case JobStatus.Successful:
                            {
                                // The count is assigned rather than added, so if two entries share
                                // a status the last one wins. Statuses other than these four are
                                // ignored.
                                dvReports.Rows[2]["Count"] = bjstatus.Count;
                                break;
                            }
                        case JobStatus.Cancelled:
                            {
                                dvReports.Rows[0]["Count"] = bjstatus.Count;
                                break;
                            }
                        case JobStatus.Failed:
                            {
                                dvReports.Rows[1]["Count"] = bjstatus.Count;
                                break;
                            }
                        case JobStatus.Incomplete:
                            {
                                dvReports.Rows[3]["Count"] = bjstatus.Count;
                                break;
                            }
                    }
                }
                List<ChartSeries> seriesList = new List<ChartSeries>();
                seriesList.Add(new ChartSeries("Count", Brushes.Red));
                List<Brush> brushList = new List<Brush>();
                // The brushes are listed in the same order as the rows above, one per row, so
                // changing the row order means changing this order too.
                brushList.Add(new SolidColorBrush(Color.FromArgb(255, 210, 111, 5)));
                brushList.Add(new SolidColorBrush(Color.FromArgb(255, 186, 12, 12)));
                brushList.Add(new SolidColorBrush(Color.FromArgb(255, 9, 141, 9)));
                brushList.Add(new SolidColorBrush(Color.FromArgb(255, 255, 218, 120)));
                ChartGenerator gen = new ChartGenerator();
                gen.ChartType = ChartType.Pie;
                gen.Series = seriesList;
                gen.Data = dvReports;
                gen.DataPointFillList = brushList;
                // Both branches write the same chart.png, replacing any earlier file. The HTML
                // refers to it by relative name, so it must sit in the same folder as the main
                // file written at the end.
                gen.GenrateToFile(destFolder + @"\chart.png");
                htmlGen.Contents.Add(htmlGen.GenerateImageContent(@"chart.png"));

                #region Generate html report related contents

                // Each WriteContent call runs its own query, and a status with no jobs adds
                // nothing to the page.
                if (IsListData)
                {
                    WriteContent(htmlGen, JSStatus.Cancelled, days, backupType, jobNamePattern);
                    WriteContent(htmlGen, JSStatus.Failed, days, backupType, jobNamePattern);
                    WriteContent(htmlGen, JSStatus.Successful, days, backupType, jobNamePattern);
                    WriteContent(htmlGen, JSStatus.Incomplete, days, backupType, jobNamePattern);
                }
                #endregion
            }
            else
            {
                #region Generate Table
                BackupJobStatusTotalReportDayByDay[] list;
                {
                    // The days value only sets the dictionary's starting capacity; dates with no
                    // rows get no entry and so no column.
                    Dictionary<DateTime, BackupJobStatusTotalReportDayByDay> reports = new Dictionary<DateTime, BackupJobStatusTotalReportDayByDay>(days);
                    BackupJobStatusReportDayByDay[] rptSet = dbService.GetBackupJobStatusReportDayByDay(days, "%", backupType, jobNamePattern, NodeFilter, BranchParameters);
                    foreach (BackupJobStatusReportDayByDay report in rptSet)
                    {
                        // The first row for a date creates a zeroed entry whose axis label comes
                        // from DateTimeUtil.ToAxisString. Later rows for that date fill in their
                        // own status.
                        if (!reports.ContainsKey(report.Date))
                        {
                            reports.Add(report.Date, new BackupJobStatusTotalReportDayByDay { Canceled = 0, Failed = 0, Incomplete = 0, Successful = 0, Date = DateTimeUtil.ToAxisString(report.Date) });
                        }
                        // The entry is a class instance, so setting its properties below updates
                        // the object held in the dictionary.
                        BackupJobStatusTotalReportDayByDay data = reports[report.Date];
                        switch ((JobStatus)report.JobStatus)
                        {
                            case JobStatus.Successful:
                                {
                                    // As in the pie branch, the count is assigned, so a repeated
                                    // status on the same date keeps the last count.
                                    data.Successful = report.Count;
                                    break;
                                }
                            case JobStatus.Cancelled:
                                {
                                    data.Canceled = report.Count;
                                    break;
                                }
                            case JobStatus.Failed:
                                {
                                    data.Failed = report.Count;
                                    break;
                                }
                            case JobStatus.Incomplete:
                                {
                                    data.Incomplete = report.Count;
                                    break;
                                }
                        }
                    } // foreach reports

                    list = new BackupJobStatusTotalReportDayByDay[reports.Count];
                    reports.Values.CopyTo(list, 0);

                }
                 #endregion

                #region
                    {
                        // The Successful count goes into the "Complete" column. Columns one to
                        // four match the order of the four series added below: Successful,
                        // Incomplete, Failed, Cancelled.
                        DataTable dvBackupJobStatusSummary = new DataTable();
                        dvBackupJobStatusSummary.Columns.Add("Date", typeof(string));
                        dvBackupJobStatusSummary.Columns.Add("Complete", typeof(int));
                        dvBackupJobStatusSummary.Columns.Add("Incomplete", typeof(int));
                        dvBackupJobStatusSummary.Columns.Add("Failed", typeof(int));
                        dvBackupJobStatusSummary.Columns.Add("Cancelled", typeof(int));

                        foreach (BackupJobStatusTotalReportDayByDay report in list)
                        {
                            dvBackupJobStatusSummary.Rows.Add(new object[] { report.Date, report.Successful, report.Incomplete, report.Failed, report.Canceled });
                        }
                

                        List<ChartSeries> seriesList = new List<ChartSeries>();
                        seriesList.Add(new ChartSeries(WPFDashboard.Successful, new SolidColorBrush(Color.FromRgb(9, 141, 9))));
                        seriesList.Add(new ChartSeries(WPFDashboard.Incomplete, new SolidColorBrush(Color.FromRgb(255, 218, 12))));
                        seriesList.Add(new ChartSeries(WPFDashboard.Failed, new SolidColorBrush(Color.FromRgb(186, 12, 12))));
                        seriesList.Add(new ChartSeries(WPFDashboard.Cancelled, new SolidColorBrush(Color.FromRgb(210, 111, 5))));

                        ChartGenerator gen = new ChartGenerator();
                        gen.ChartType = ChartType.StackedColumn;
                        gen.Series = seriesList;
                        gen.Data = dvBackupJobStatusSummary;

                        // Only the stacked chart sets a vertical axis label; the pie branch has no
                        // axis.
                        gen.VerticalAxisLabel = WPFDashboard.Y_JobCount;

                        gen.GenrateToFile(destFolder + @"\chart.png");
                        htmlGen.Contents.Add(htmlGen.GenerateImageContent(@"chart.png"));
                    }
                #endregion
            }

            // The main file is written after all content has been added, including any job tables.
            htmlGen.GenrateToFile(destFolder + @"\" + mainFilename);           
        }

        /// <summary>
        /// Each DataColumnName must match a column name in the table WriteContent builds. The
        /// columns are shared by every status table, and all of them except the name and server are
        /// right-aligned.
        /// </summary>
        static TableColumnDefinition[] columnDefList = new TableColumnDefinition[]{
                new TableColumnDefinition { DataColumnName="JobName" , DisplayName= WPFDashboard.JobName, Alignment=TableColumnDefinition.TAlignment.Left},
                new TableColumnDefinition { DataColumnName="BackupServer", DisplayName=WPFDashboard.BackupServer, Alignment=TableColumnDefinition.TAlignment.Left},
                new TableColumnDefinition { DataColumnName="JobNo", DisplayName=WPFDashboard.JobNo, Alignment=TableColumnDefinition.TAlignment.Right},
                new TableColumnDefinition { DataColumnName="MostRecentStatus", DisplayName=WPFDashboard.MostRecentStatus, Alignment=TableColumnDefinition.TAlignment.Right},
                new TableColumnDefinition { DataColumnName="StartTime", DisplayName=WPFDashboard.Job_StartTime, Alignment=TableColumnDefinition.TAlignment.Right},
                new TableColumnDefinition { DataColumnName="EndTime", DisplayName= WPFDashboard.Job_EndTime, Alignment=TableColumnDefinition.TAlignment.Right },
                new TableColumnDefinition { DataColumnName="TotalSize", DisplayName= WPFDashboard.Job_TotalSize, Alignment=TableColumnDefinition.TAlignment.Right},
                new TableColumnDefinition { DataColumnName="NumberOfFiles", DisplayName=WPFDashboard.Job_NumberOfFiles, Alignment=TableColumnDefinition.TAlignment.Right},
                new TableColumnDefinition { DataColumnName="MakeupJobStatus", DisplayName=WPFDashboard.MakeupJobStatus, Alignment=TableColumnDefinition.TAlignment.Right}
                       };

        /// <summary>
        /// Queries the jobs for one status and appends a heading and a table for them. It returns
        /// without adding anything when the query gives null or no rows, so empty statuses get no
        /// heading.
        /// </summary>
        private void WriteContent(HtmlGenerator htmlGen, JSStatus status, int days, BackupType backupType, string jobNamePattern)
        {
            BackupJobStatusJobInfo[] jobinfoList = dbService.GetBackupJobStatusReportJobInfoList(days, "%", backupType, status, -1, jobNamePattern, NodeFilter, BranchParameters);

            if (jobinfoList == null || jobinfoList.Length == 0)
            {
                return;
            }

            DataTable dt = new DataTable();

            DataColumn col;

            // The columns are added in the same order as columnDefList, and the rows below are
            // filled by these positional indexes.
            col = dt.Columns.Add();
            col.ColumnName = "JobName";
            col.DataType = typeof(string);

            col = dt.Columns.Add();
            col.ColumnName = "BackupServer";
            col.DataType = typeof(string);

            col = dt.Columns.Add();
            col.ColumnName = "JobNo";
            col.DataType = typeof(int);

            col = dt.Columns.Add();
            col.ColumnName = "MostRecentStatus";
            col.DataType = typeof(string);

            col = dt.Columns.Add();
            col.ColumnName = "StartTime";
            col.DataType = typeof(System.DateTime);

            col = dt.Columns.Add();
            col.ColumnName = "EndTime";
            col.DataType = typeof(System.DateTime);

            col = dt.Columns.Add();
            col.ColumnName = "TotalSize";
            col.DataType = typeof(long);

            col = dt.Columns.Add();
            col.ColumnName = "NumberOfFiles";
            col.DataType = typeof(int);

            col = dt.Columns.Add();
            col.ColumnName = "MakeupJobStatus";
            col.DataType = typeof(string);

           
            foreach (BackupJobStatusJobInfo info in jobinfoList)
            {
                DataRow dr = dt.NewRow();
                
                // JobName and BackupServer must not be null, because Trim on null throws
                // NullReferenceException.
                dr[0]=info.JobName.Trim();
                dr[1]=info.BackupServer.Trim();
                dr[2]=info.JobNo;
                // Both status codes are turned into display text, and the makeup job text depends
                // on the most recent status as well.
                dr[3]=JobBackupStatusUtil.JobStatusToString(info.MostRecentStatus);
                dr[4]=info.StartTime;
                dr[5]=info.EndTime;
                dr[6]=info.TotalSize;
                // The info's FileCount fills the NumberOfFiles column.
                dr[7]=info.FileCount;
                dr[8]=JobBackupStatusUtil.MakeupJobStatusToString(info.MakeupJobStatus, info.MostRecentStatus);
                
                 dt.Rows.Add(dr);
            }

            // Two line breaks and a bold title separate each status's table from what comes before
            // it.
            htmlGen.Contents.Add("<br><br>");
            // The resource format string has a {0} slot, which is filled with the display name of
            // the status.
            string title = string.Format(WPFDashboard.BackupJobStatus_DetailJobListTitle_CSV, GetStringByJSStatus(status));
            htmlGen.Contents.Add("<p><b>"+title+":</b></p>"); 
            htmlGen.Contents.Add(htmlGen.GenerateTableContent(columnDefList, dt));
        }

        /// <summary>
        /// Maps each of the four statuses to its display text; any other value gives an empty
        /// string.
        /// </summary>
        private string GetStringByJSStatus(JSStatus status)
        { 
            switch(status)
            {
                case JSStatus.Successful:
                    return WPFDashboard.Successful;                    
                case JSStatus.Cancelled:
                    return WPFDashboard.Cancelled;                    
                case JSStatus.Failed:
                    return WPFDashboard.Failed;                    
                case JSStatus.Incomplete:
                    return WPFDashboard.Incomplete;
                default:
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// Holds the four status counts for one date, with an axis-formatted label in Date.
        /// </summary>
        private class BackupJobStatusTotalReportDayByDay 
        {
            public int Successful { get; set; }
            public int Incomplete { get; set; }
            public int Canceled { get; set; }
            public int Failed { get; set; }
            public int Total 
            {
                get 
                {
                    // The sum of the four counts, for example 3+1+0+2 gives 6. When all counts are
                    // zero it returns 1 instead of 0.
                    int total= Successful + Incomplete + Canceled + Failed;
                    if (total == 0)
                        return 1;
                    else
                        return total;
                }
            }
            public string Date { get; set; }
            public string FullDate { get; set; }

        }
    }
}

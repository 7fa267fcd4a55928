/*
 * Builds the printed backup job status page from properties the report sets before printing.
 * GetFilters yields the header filters in order: backup server, backup type only while that filter
 * is visible, then the job name pattern. AppendBody writes the chart image and the upper drill-in
 * table. Only when lower drill-in data is set does it add a line of branch, job name, severity and
 * description, followed by the log table.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.BackupJobStatus
{
    /// <summary>
    /// Print page of the backup job status report: the chart, the jobs of the clicked status and
    /// the logs of the selected job.
    /// </summary>
    public class BackupJobStatusPrintTemplate : ReportPrintTemplate
    {
        public string BackupServer { get; set; }
        public BackupType BackupType { get; set; }
        public bool IsBackupTypeFilterVisible { get; set; }
        public string JobNamePattern { get; set; }
        public string imgURL { get; set; }
        public string DrillinTitle { get; set; }
        public IList<string> UpDrillinColumnSeq { get; set; }
        public DataTable UpDrillinDataSrc { get; set; }
        public string BranchNameForLog { get; set; }
        public string JobName { get; set; }
        public string Severity { get; set; }
        public string PageDescription { get; set; }
        public IList<string> DownDrillinColumnSeq { get; set; }
        public DataTable DownDrillinDataSrc { get; set; }

        protected override IEnumerable<string> GetFilters()
        {
            yield return Filter(WPFDashboard.BackupServer, BackupServer);
            // When the filter is hidden, the line is skipped and BackupType's value is ignored.
            if (IsBackupTypeFilterVisible)
            {
                yield return PrintTemplateUtil.GetBackupTypeFilter(BackupType);
            }
            yield return Filter(WPFDashboard.JobName, JobNamePattern);
        }

        protected override void AppendBody(StringBuilder html)
        {
            html.Append(PrintTemplateUtil.GetImage(imgURL));
            AppendTable(html, DrillinTitle, UpDrillinDataSrc, UpDrillinColumnSeq);
            // A null DownDrillinDataSrc drops the whole lower section, filter line included,
            // whatever BranchNameForLog, JobName or Severity hold.
            if (DownDrillinDataSrc != null)
            {
                AppendFilterLine(html, PrintTemplateUtil.GetBranch(BranchNameForLog), Filter(WPFDashboard.JobName, JobName),
                    Filter(WPFDashboard.Severity_Filter, Severity), PrintTemplateUtil.MakeHtmlSafeText(PageDescription));
                // The log table gets no title of its own; the filter line above heads it.
                AppendTable(html, null, DownDrillinDataSrc, DownDrillinColumnSeq);
            }
        }
    }
}

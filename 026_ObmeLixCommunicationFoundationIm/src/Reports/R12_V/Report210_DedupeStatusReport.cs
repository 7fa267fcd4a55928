/*
 * Produces the HTML dedupe status report for the last N days. DoGenerate parses the LastDays
 * parameter, writes a header showing that period and the node filter, loads node counts per dedupe
 * category, and passes them to GeneratePieChart, which saves a chart image beside the HTML. If
 * drill-in is Yes, it adds two sections, with and without dedupe benefit, each headed by a summed
 * node count and filled by GenerateNodeDetails. That method queries node names, then each node's
 * job details. Each job becomes one table row, with ratio and percentage computed by
 * GetCompressRatio and GetCompressPercentage.
 */
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_V
{
    using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
    using ObmeLix.UI.Dashboard.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Media;

    /// <summary>
    /// Provide Dedupe status report Generation.
    /// </summary>
    public class Report210_DedupeStatusReport : DefaultReport
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Report210_DedupeStatusReport()
        {
        }

        #region Member

        /// <summary>
        /// Provide report name.
        /// </summary>
        /// <returns></returns>
        protected override string GetReportName()
        {
            return ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Title;
        }

        /// <summary>
        /// Generate report content.
        /// </summary>
        /// <param name="destFolder"></param>
        /// <param name="mainFilename"></param>
        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            // A single HtmlGenerator collects every fragment in order, and the file is written
            // only at the end of DoGenerate.
            HtmlGenerator gen = new HtmlGenerator();
            gen.ReportName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Title;
            gen.ReportDescription = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Description;
            gen.ReportTime = DateTime.Now;

            //Build print templage and append to html content.
            int lastDays = int.Parse(
                this.paramList.GetValue(ObmeLix.UI.Dashboard.Util.ReportParameters.LastDays, ObmeLix.UI.Dashboard.Util.ReportParameterDefaultValues.LastDays));
            // lastDays comes from int.Parse on the LastDays parameter, or on its default value
            // when none is given. A non-numeric value throws FormatException before any query
            // runs. The header joins the Last resource, the number and the days resource with
            // single spaces; for example, 7 gives those three parts around "7".
            string str = string.Format("{0} {1} {2}",
                ObmeLix.UI.Dashboard.Resource.WPFDashboard.Last,
                lastDays,
                ObmeLix.UI.Dashboard.Resource.WPFDashboard.days);
            gen.Contents.Add("<p>");
            // The period text goes through MakeHtmlSafeText before being added to the page.
            gen.Contents.Add(gen.MakeHtmlSafeText(str));
            // Four non-breaking spaces separate the period text from the node filter template on
            // the same line.
            gen.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            gen.Contents.Add(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
            gen.Contents.Add("</p>");

            //Load data.
            TransferObject.DedupeStatus[] statusArray = null;
            // Any failure in the status query is rethrown as DBErrorException, so statusArray is
            // set whenever the code goes on to the chart.
            try
            {
                statusArray = this.dbService.Dedupe_QueryDedupeStatus(lastDays, NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            //Generate chart and append to html content.
            gen.Contents.Add(GeneratePieChart(destFolder, statusArray));

            //Check whether show detail info.
            string showDetail = this.paramList.GetValue(
                ObmeLix.UI.Dashboard.Util.ReportParameters.ListDrillInData,
                ObmeLix.UI.Dashboard.Util.ReportParameterDefaultValues.ListDrillInData);
            // Both sides are upper-cased, so a parameter of yes, Yes or YES turns on the detail
            // sections.
            if (showDetail.ToUpper() == ObmeLix.UI.Dashboard.Util.ReportParameterValues.Yes.ToUpper())
            {
                gen.Contents.Add("<br><br>");
                // The heading count is the sum of NodeCount over every status entry with that
                // flag, so two true entries of 3 and 5 give 8. If no entry matches, Sum returns 0.
                int count = statusArray.Where(status => status.IsBenefitFromDedupe).Select(status => status.NodeCount).Sum();
                string msg = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_NodeWithDedupe, count);
                gen.Contents.Add("<p><b>" + msg + "</b></p>");
                // The table under each heading comes from separate queries in GenerateNodeDetails,
                // not from statusArray, so its rows are loaded independently of the count above
                // it.
                gen.Contents.Add(GenerateNodeDetails(lastDays, true));
                gen.Contents.Add("<br><br>");
                count = statusArray.Where(status => status.IsBenefitFromDedupe == false).Select(status => status.NodeCount).Sum();
                msg = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_NodeWithoutDedupe, count);
                gen.Contents.Add("<p><b>" + msg + "</b></p>");
                gen.Contents.Add(GenerateNodeDetails(lastDays, false));
            }

            //Generate html file.
            gen.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        /// <summary>
        /// Generate the node details information html to represent these nodes who on(or not) dedupe device.
        /// </summary>
        /// <param name="lastDays"></param>
        /// <param name="isDedupe"></param>
        /// <returns></returns>
        private string GenerateNodeDetails(int lastDays, bool isDedupe)
        {
            //Load data.
            string[] nodeNames = null;
            try
            {
                // Only the NodeName of each result is kept. Each name then drives its own detail
                // query in the loop below.
                nodeNames = this.dbService.QueryNodeNamesForDedupeStatus(lastDays, isDedupe, NodeFilter, BranchParameters).Select(n => n.NodeName).ToArray();
            }
            catch
            {
                throw new DBErrorException();
            }
            // ExecutionTime is typed DateTime and JobNo and JobId are int. The other columns hold
            // text that is already formatted, such as sizes and Yes/No.
            DataTable data = new DataTable();
            data.Columns.Add(COLNAME_NODE_NAME, typeof(string));
            data.Columns.Add(COLNAME_ON_DEDUPE, typeof(string));
            data.Columns.Add(COLNAME_EXECUTION_TIME, typeof(DateTime));
            data.Columns.Add(COLNAME_JOB_NAME, typeof(string));
            data.Columns.Add(COLNAME_RAW_BACKUP_SIZE, typeof(string));
            data.Columns.Add(COLNAME_COMPRESSED_BACKUP_SIZE, typeof(string));
            data.Columns.Add(COLNAME_COMPRESS_RATIO, typeof(string));
            data.Columns.Add(COLNAME_COMPRESS_PERCENTAGE, typeof(string));
            data.Columns.Add(COLNAME_JOB_NO, typeof(int));
            data.Columns.Add(COLNAME_JOB_ID, typeof(int));

            // This makes one database call per node name, and a failure on any node ends the whole
            // report with DBErrorException. Each detail becomes one row, so a node with three jobs
            // gives three rows under the same name.
            foreach (string nodeName in nodeNames)
            {
                //Load data.
                TransferObject.DedupeNodeDetail[] details = null;
                try
                {
                    details = this.dbService.QueryNodeDetailForDedupeStatus(nodeName, lastDays, NodeFilter, 0);
                }
                catch
                {
                    throw new DBErrorException();
                }
                foreach (TransferObject.DedupeNodeDetail d in details)
                {
                    DataRow row = data.NewRow();
                    row[COLNAME_NODE_NAME] = nodeName;
                    // The flag is shown as the localized Yes or No resource text.
                    row[COLNAME_ON_DEDUPE] = d.IsDedupe ? ObmeLix.UI.Dashboard.Resource.WPFDashboard.Yes : ObmeLix.UI.Dashboard.Resource.WPFDashboard.No;
                    row[COLNAME_EXECUTION_TIME] = d.ExecutionTime;
                    row[COLNAME_JOB_NAME] = d.JobName;
                    // The raw size is always formatted. For jobs not on dedupe, the compressed
                    // size, ratio and percentage all show NotAvailable.
                    row[COLNAME_RAW_BACKUP_SIZE] = DedupeStatusUtil.BackupSizeInKBToString(d.RawBackupSizeInKB);
                    row[COLNAME_COMPRESSED_BACKUP_SIZE] = d.IsDedupe ? DedupeStatusUtil.BackupSizeInKBToString(d.CompressedBackupSizeInKB) : ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAvailable;
                    row[COLNAME_COMPRESS_RATIO] = GetCompressRatio(d);
                    row[COLNAME_COMPRESS_PERCENTAGE] = GetCompressPercentage(d);
                    row[COLNAME_JOB_NO] = d.JobNo;
                    row[COLNAME_JOB_ID] = d.JobId;
                    data.Rows.Add(row);
                }
            }
            //Generate html.
            HtmlGenerator gen = new HtmlGenerator();
            return gen.GenerateTableContent(NodeDetailColumnDefList, data);
        }

        /// <summary>
        /// Get the compress ratio by given node detail.
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        private string GetCompressRatio(TransferObject.DedupeNodeDetail detail)
        {
            // Jobs not on dedupe return NotAvailable before any arithmetic, matching the
            // compressed size column.
            if (detail.IsDedupe == false)
            {
                return ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAvailable;
            }
            long compressSize = detail.CompressedBackupSizeInKB;
            long rawSize = detail.RawBackupSizeInKB;
            // Sizes of zero become 1 so the division below never divides by zero. For example, raw
            // 0 with compressed 0 becomes 1 and 1, a ratio of 1.
            if (compressSize == 0)
            {
                compressSize = 1;
            }
            if (rawSize == 0)
            {
                rawSize = 1;
            }
            // Capping compressed at raw keeps the ratio at 1 or above. For example, raw 100 with
            // compressed 150 gives 100/100, a ratio of 1.
            if (compressSize > rawSize)
            {
                compressSize = rawSize;
            }
            // The ratio is raw divided by compressed. For example, raw 1000 KB and compressed 250
            // KB give 4, which CompressRatioToString then formats.
            float ratio = (float)rawSize / (float)compressSize;
            return DedupeStatusUtil.CompressRatioToString(ratio);
        }

        /// <summary>
        /// Get the compress percentage by given node detail.
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        private string GetCompressPercentage(TransferObject.DedupeNodeDetail detail)
        {
            // The same guards as GetCompressRatio are used, so the ratio and percentage shown in
            // one row come from the same adjusted sizes.
            if (detail.IsDedupe == false)
            {
                return ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAvailable;
            }
            long compressSize = detail.CompressedBackupSizeInKB;
            long rawSize = detail.RawBackupSizeInKB;
            if (compressSize == 0)
            {
                compressSize = 1;
            }
            if (rawSize == 0)
            {
                rawSize = 1;
            }
            if (compressSize > rawSize)
            {
                compressSize = rawSize;
            }
            // The result is the fraction of the raw size saved. For example, raw 1000 and
            // compressed 250 give 750/1000 = 0.75. The guards keep it from 0 up to, but not
            // reaching, 1, and CompressPercentageToString turns it into text.
            float percentage = (float)(rawSize - compressSize) / (float)rawSize;
            return DedupeStatusUtil.CompressPercentageToString(percentage);
        }

        /// <summary>
        /// Generate the status chart.
        /// </summary>
        /// <param name="destFolder"></param>
        /// <param name="statusArray"></param>
        /// <returns></returns>
        private string GeneratePieChart(string destFolder, TransferObject.DedupeStatus[] statusArray)
        {
            // The single series is named Count, the same name as the value column added below. It
            // is the only series given to the pie chart.
            List<ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.ChartSeries> series = new List<Helpers.ChartSeries>();
            //Series Name: Count, Brush: Red (used in Pie Chart only).
            series.Add(new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.ChartSeries("Count", Brushes.Red));
            DataTable data = new DataTable();
            data.Columns.Add("Category", typeof(string));
            data.Columns.Add("Count", typeof(int));
            // Each status entry becomes one pie slice, labelled as with or without dedupe by its
            // IsBenefitFromDedupe flag and sized by its NodeCount.
            foreach (TransferObject.DedupeStatus status in statusArray)
            {
                DataRow row = data.NewRow();
                if (status.IsBenefitFromDedupe)
                {
                    row["Category"] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Legend_WithDedupe;
                }
                else
                {
                    row["Category"] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Legend_WithoutDedupe;
                }
                row["Count"] = status.NodeCount;
                data.Rows.Add(row);
            }
            // Two fill brushes, purple then powder blue, are given for the slices.
            List<Brush> fillList = new List<Brush>();
            fillList.Add(Brushes.Purple);
            fillList.Add(Brushes.PowderBlue);

            ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.ChartGenerator chartGen = new ChartGenerator();
            chartGen.ChartType = Infragistics.Windows.Chart.ChartType.Pie;
            chartGen.Series = series;
            chartGen.Data = data;
            chartGen.DataPointFillList = fillList;
            // The image is saved under destFolder, but the returned HTML refers to it only by file
            // name, so it resolves against the folder where the main HTML file is written.
            string filename = "DedupeStatusReport.png";
            string path = Path.Combine(destFolder, filename);
            chartGen.GenrateToFile(path);
            HtmlGenerator htmlgen = new HtmlGenerator();
            return htmlgen.GenerateImageContent(filename);
        }
        #endregion

        #region Field
        /// <summary>
        /// These names are shared by the DataTable built in GenerateNodeDetails and the
        /// DataColumnName entries in NodeDetailColumnDefList, so a change here applies to both.
        /// </summary>
        private const string COLNAME_NODE_NAME = "NodeName";
        private const string COLNAME_ON_DEDUPE = "IsDedupe";
        private const string COLNAME_EXECUTION_TIME = "ExecutionTime";
        private const string COLNAME_JOB_NAME = "JobName";
        private const string COLNAME_RAW_BACKUP_SIZE = "RawBackupSizeInKB";
        private const string COLNAME_COMPRESSED_BACKUP_SIZE = "CompressedBackupSizeInKB";
        private const string COLNAME_COMPRESS_RATIO = "CompressRatio";
        private const string COLNAME_COMPRESS_PERCENTAGE = "CompressPercentage";
        private const string COLNAME_JOB_NO = "JobNo";
        private const string COLNAME_JOB_ID = "JobId";

        /// <summary>
        /// Sets the order, header text and alignment of the ten detail columns. Node name, dedupe
        /// flag, time and job name are left aligned, while the sizes, ratio, percentage, job number
        /// and job id are right aligned.
        /// </summary>
        private static ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition[] NodeDetailColumnDefList = new[]
        {
            new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition()
            {
                DataColumnName = COLNAME_NODE_NAME,
                DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodeName,
                Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Left
            },
            new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition()
            {
                DataColumnName = COLNAME_ON_DEDUPE,
                DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatus_BkpOnDedupeDevice,
                Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Left
            },
            new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition()
            {
                DataColumnName = COLNAME_EXECUTION_TIME,
                DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.ExecutionTime,
                Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Left
            },
            new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition()
            {
                DataColumnName = COLNAME_JOB_NAME,
                DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.JobName,
                Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Left
            },
            new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition()
            {
                DataColumnName = COLNAME_RAW_BACKUP_SIZE,
                DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_RawBackupSize,
                Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Right
            },
            new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition()
            {
                DataColumnName = COLNAME_COMPRESSED_BACKUP_SIZE,
                DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_CompressedBackupSize,
                Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Right
            },
            new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition()
            {
                DataColumnName = COLNAME_COMPRESS_RATIO,
                DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_CompressRatio,
                Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Right
            },
            new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition()
            {
                DataColumnName = COLNAME_COMPRESS_PERCENTAGE,
                DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_CompressPercentage,
                Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Right
            },
            new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition()
            {
                DataColumnName = COLNAME_JOB_NO,
                DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.JobNo,
                Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Right
            },
            new ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition()
            {
                DataColumnName = COLNAME_JOB_ID,
                DisplayName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.JobLog_Column_ID,
                Alignment = ObmeLix.CommunicationFoundation.Impl.Reports.Helpers.TableColumnDefinition.TAlignment.Right
            }
        };
        #endregion
    }
}

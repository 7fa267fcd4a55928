/*
 * Produces an HTML report of the nodes with the most failed backups. It reads the LastDays and
 * TopCount parameters and queries the database service. The returned records are copied into a
 * four-column DataTable, and a filter summary line followed by a table is rendered into the main
 * output file. The DataTable column names must match DataColumnName in columnDefList, because the
 * table generator receives both.
 */
using System;
using ObmeLix.UI.Dashboard.Util;
using System.Data;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_0
{
    public class Report101_TopBackupFailedReport : DefaultReport
    {
        /// <summary>
        /// Headers and alignment for the output table; each DataColumnName must name a column
        /// created in DoGenerate, in the same order as the row values are written.
        /// </summary>
        private static TableColumnDefinition[] columnDefList = new TableColumnDefinition[]{
         new TableColumnDefinition(){ DataColumnName = "NodeName", DisplayName = WPFDashboard.NodeName , Alignment = TableColumnDefinition.TAlignment.Left},
         new TableColumnDefinition(){ DataColumnName = "FailedCount", DisplayName = WPFDashboard.FailedCount, Alignment = TableColumnDefinition.TAlignment.Left },
         new TableColumnDefinition(){ DataColumnName = "SuccessCounts", DisplayName = WPFDashboard.SuccessCounts, Alignment = TableColumnDefinition.TAlignment.Right },
         new TableColumnDefinition(){ DataColumnName = "DaysSinceLastSuccessful", DisplayName = WPFDashboard.DaysSinceLastSuccessful, Alignment = TableColumnDefinition.TAlignment.Right }
      };

        protected override string GetReportName()
        {
            return WPFDashboard.TopBackupFailedNdRepTitle;
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            NodeFailsReport[] results = null;
            // Both parameters go through int.Parse, which throws FormatException when the stored
            // text is not an integer.
            int lastDays = int.Parse(this.paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
            int topCount = int.Parse(this.paramList.GetValue(ReportParameters.TopCount, ReportParameterDefaultValues.TopCount));

            try
            {
                results = this.dbService.QueryTopBackupFailedNodes(topCount, lastDays, this.NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            // set data table
            DataTable dataTable = new DataTable();

            DataColumn column = dataTable.Columns.Add();
            column.ColumnName = "NodeName";
            column.DataType = typeof(string);

            column = dataTable.Columns.Add();
            column.ColumnName = "FailedCount";
            column.DataType = typeof(int);

            column = dataTable.Columns.Add();
            column.ColumnName = "SuccessCounts";
            column.DataType = typeof(int);


            column = dataTable.Columns.Add();
            column.ColumnName = "DaysSinceLastSuccessful";
            // Typed as string rather than int so that a negative day count can be shown as text
            // instead of a number.
            column.DataType = typeof(string);

            DataRow dataRow;
            foreach (NodeFailsReport report in results)
            {
                dataRow = dataTable.NewRow();
                dataRow[0] = report.NodeName;
                dataRow[1] = report.FailedCount;
                dataRow[2] = report.SuccessCounts;
                dataRow[3] = DaysSinceLastSuccessToString(report.DaysSinceLastSuccessful);

                dataTable.Rows.Add(dataRow);
            }
            HtmlGenerator generator = new HtmlGenerator();
            generator.ReportName = WPFDashboard.TopBackupFailedNdRepTitle;
            generator.ReportDescription = WPFDashboard.TopBackupFailedNdRepDesc;
            generator.ReportTime = DateTime.Now;
            generator.Contents.Add("<p>");

            // Filter summary inside one paragraph: the period, the top count and the node filter,
            // separated by non-breaking spaces.
            generator.Contents.Add(ObmeLix.UI.Dashboard.Util.PrintTemplateUtil.GetLastDays(lastDays));
            generator.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            generator.Contents.Add(ObmeLix.UI.Dashboard.Util.PrintTemplateUtil.GetFilter(String.Format("{0} {1}", WPFDashboard.Top, topCount)));
            generator.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            generator.Contents.Add(PrintTemplateUtil.GetNodeFilter(NodeFilter));

            generator.Contents.Add("</p>");
            generator.Contents.Add(generator.GenerateTableContent(columnDefList, dataTable));

            // The output path is the destination folder and file name joined with a backslash.
            generator.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        /// <summary>
        /// Returns the count as text for 0 and above, so 5 becomes "5"; any negative value, such as
        /// -1, becomes the no-successful-backup resource string.
        /// </summary>
        private string DaysSinceLastSuccessToString(int dayCount)
        {
            if (dayCount >= 0)
            {
                return dayCount.ToString();
            }

            return WPFDashboard.NoSuccessfulBackup;
        }


    }
}

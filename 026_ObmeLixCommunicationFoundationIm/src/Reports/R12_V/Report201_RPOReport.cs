/*
 * Produces the RPO report: a stacked column chart of per-day node counts split by storage
 * location, and an HTML page that shows the filters and embeds that chart. DoGenerate reads the
 * server and day count and queries one RPONode per day. It builds a table whose columns come from
 * the chart series, saves chart.png in destFolder and writes the main file beside it.
 */
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Media;

using Infragistics.Windows.Chart;
using Dashboard = ObmeLix.UI.Dashboard;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_V
{
    class Report201_RPOReport : DefaultReport
    {
        protected override string GetReportName()
        {
            return Dashboard.Resource.WPFDashboard.RPO_Title;
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            // Defaults are all servers ("%") and 7 days. int.Parse throws when the day count is
            // not a number.
            string bkpServerName = paramList.GetValue(Dashboard.Util.ReportParameters.BackupServer, "%");
            int lastDays = int.Parse(paramList.GetValue(Dashboard.Util.ReportParameters.LastDays, "7"));

            // Either all-servers label is turned into "%", the value this report passes for every
            // server.
            if ("AllServers" == bkpServerName || Dashboard.Resource.WPFDashboard.AllTheServers == bkpServerName)
            {
                bkpServerName = "%";
            }

            RPONode[] rpoNodes;
            try
            {
                // Any query failure is rethrown as DBErrorException without the original
                // exception.
                rpoNodes = this.dbService.QueryRPONodesDaily(bkpServerName, lastDays, this.NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            ChartGenerator cg = new ChartGenerator();
            cg.ChartType = ChartType.StackedColumn;

            // Each series name below becomes an int column of the data table, in this order, after
            // the Label column.
            List<ChartSeries> seriesList = new List<ChartSeries>();
            seriesList.Add(new ChartSeries(Dashboard.Resource.WPFDashboard.RTORPO_Replication,
                new SolidColorBrush(Color.FromRgb(0x4F, 0x81, 0xBD))));
            seriesList.Add(new ChartSeries(Dashboard.Resource.WPFDashboard.BackupLocation_Disk,
                new SolidColorBrush(Color.FromRgb(0xC0, 0x50, 0x4D))));
            seriesList.Add(new ChartSeries(Dashboard.Resource.WPFDashboard.BackupLocation_Cloud,
                new SolidColorBrush(Color.FromRgb(0x98, 0x50, 0x59))));
            seriesList.Add(new ChartSeries(Dashboard.Resource.WPFDashboard.BackupLocation_Onsite,
                new SolidColorBrush(Color.FromRgb(0x9B, 0xBB, 0x59))));
            seriesList.Add(new ChartSeries(Dashboard.Resource.WPFDashboard.BackupLocation_Offsite,
                new SolidColorBrush(Color.FromRgb(0x80, 0x64, 0xA2))));

            DataTable data = new DataTable();
            data.Columns.Add("Label", typeof(string));
            foreach (ChartSeries seri in seriesList)
            {
                data.Columns.Add(seri.Name, typeof(int));
            }

            // One row per day: the axis label from the node's date, then the counts in series
            // order (Replication, Disk, Cloud, TapeOnsite, TapeOffsite). Reordering the series
            // without this array would put counts under the wrong location.
            foreach (RPONode node in rpoNodes)
            {
                data.Rows.Add(new object[] { Dashboard.Util.DateTimeUtil.ToAxisString(node.Date),
                node.Replication, node.Disk, node.Cloud, node.TapeOnsite, node.TapeOffsite});
            }

            cg.Data = data;
            cg.Series = seriesList;
            cg.VerticalAxisLabel = Dashboard.Resource.WPFDashboard.Y_NodeCount;

            cg.GenrateToFile(destFolder + "\\" + "chart.png");

            HtmlGenerator gen = new HtmlGenerator();
            gen.ReportName = GetReportName();
            gen.ReportTime = DateTime.Now;
            gen.ReportDescription = Dashboard.Resource.WPFDashboard.RPO_Description;

            gen.Contents.Add("<p>");
            // The day filter is built from the Last and days labels around the number, so 7 prints
            // as the Last label, then 7, then the days label.
            gen.Contents.Add(Dashboard.Util.PrintTemplateUtil.GetFilter(Dashboard.Resource.WPFDashboard.Last + " " + lastDays.ToString() + " " + Dashboard.Resource.WPFDashboard.days));
            gen.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            gen.Contents.Add(Dashboard.Util.PrintTemplateUtil.GetFilter(Dashboard.Resource.WPFDashboard.ServerName + " " + (bkpServerName == "%" || "AllServers" == bkpServerName ? Dashboard.Resource.WPFDashboard.AllTheServers : bkpServerName)));
            gen.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            gen.Contents.Add(Dashboard.Util.PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
            gen.Contents.Add("</p>");
            // The chart is referenced by its bare file name, which resolves because it was saved
            // into the same destFolder as the main file.
            gen.Contents.Add(gen.GenerateImageContent("chart.png"));
            gen.GenrateToFile(destFolder + "\\" + mainFilename);
        }
    }
}

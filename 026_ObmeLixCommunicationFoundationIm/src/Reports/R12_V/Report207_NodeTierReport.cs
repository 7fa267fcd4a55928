/*
 * Builds an HTML report that groups nodes into three priority tiers. DoGenerate loads the tier
 * counts from the database service, renders them as a pie chart saved as chart.png in the
 * destination folder, and then assembles the HTML page around that image. When the drill-in
 * parameter is YES, it calls GenerateTable once for each tier. Each call runs its own detail query
 * and returns an HTML table of node name, OS and agents. The static cols and columnDefList arrays
 * link the DataTable columns to their display headers.
 */
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_V
{
    using ObmeLix.CommunicationFoundation.TransferObject;
    using ObmeLix.UI.Dashboard.Resource;
    using ObmeLix.UI.Dashboard.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Windows.Media;

    internal class Report207_NodeTierReport : DefaultReport
    {
        #region Constructor
        /// <summary>
        /// Instances a new instance of the <see cref="Report207_NodeTierReport" /> class.
        /// </summary>
        public Report207_NodeTierReport()
        {
        }
        #endregion

        #region Override DefaultReport
        /// <summary>
        /// Get the report name.
        /// </summary>
        /// <returns></returns>
        protected override string GetReportName()
        {
            return WPFDashboard.NodeTierReport_Title;
        }

        /// <summary>
        /// Generate the report.
        /// </summary>
        /// <param name="destFolder"></param>
        /// <param name="mainFilename"></param>
        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            // Show the detail indo.
            string strShowDetail = this.paramList.GetValue(ReportParameters.ListDrillInData, "YES");

            // Get the data.
            TierNode tier;
            // Any failure in the tier query is replaced by DBErrorException, so callers see one
            // error type and the original exception is not passed on.
            try
            {
                tier = this.dbService.GetTierNodes(this.NodeFilter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            // Generate the chart image.
            List<Helpers.ChartSeries> series = new List<Helpers.ChartSeries>();
            // There is one series for the pie, and the colour of each slice comes from the fill
            // list below.
            series.Add(new Helpers.ChartSeries("NodeTiersSeries", Brushes.DodgerBlue));

            DataTable data = new DataTable();
            data.Columns.Add("Category", typeof(string));
            data.Columns.Add("Value", typeof(int));
            // Tier keys 1, 2 and 3 map to high, medium and low. A key missing from tier.Values
            // gives a zero slice instead of a lookup failure. For example, Values {1:4, 3:2} gives
            // rows of 4, 0 and 2.
            data.Rows.Add(WPFDashboard.NodeTier_HighPriorityTier, tier.Values.ContainsKey(1) ? tier.Values[1] : 0);
            data.Rows.Add(WPFDashboard.NodeTier_MediumPrioriyTier, tier.Values.ContainsKey(2) ? tier.Values[2] : 0);
            data.Rows.Add(WPFDashboard.NodeTier_LowPriorityTier, tier.Values.ContainsKey(3) ? tier.Values[3] : 0);

            // The brushes are in the same order as the three rows above: purple for high, dark
            // blue for medium, dark green for low.
            List<Brush> fillList = new List<Brush>();
            fillList.Add(Brushes.Purple);
            fillList.Add(Brushes.DarkBlue);
            fillList.Add(Brushes.DarkGreen);

            Helpers.ChartGenerator chartGen = new Helpers.ChartGenerator()
            {
                ChartType = Infragistics.Windows.Chart.ChartType.Pie,
                Series = series,
                DataPointFillList = fillList,
                Data = data,
            };
            // The image is written into destFolder, and the HTML saved there later refers to it
            // only by the relative name chart.png.
            chartGen.GenrateToFile(destFolder + "\\chart.png");

            // Generate the report.
            Helpers.HtmlGenerator gen = new Helpers.HtmlGenerator();
            gen.ReportName = this.GetReportName();
            gen.ReportDescription = WPFDashboard.NodeTierReport_Desc;
            gen.ReportTime = DateTime.Now;

            gen.Contents.Add("<p>");
            // The print template of the current node filter appears above the chart, so the reader
            // sees which nodes were counted.
            gen.Contents.Add(NodeTierUtil.GetPrintTemplate(this.NodeFilter));
            gen.Contents.Add("</p>");

            // Show image
            gen.Contents.Add(gen.GenerateImageContent("chart.png"));

            // Show details
            if (strShowDetail.ToUpper() == "YES")
            {
                // Each tier section is a bold heading followed by its table. The numbers passed to
                // GenerateTable match the keys used for the chart rows.
                gen.Contents.Add("<br/><br/>");
                gen.Contents.Add("<p><b>" + WPFDashboard.NodeTier_HighPriorityTier + "</b></p>");
                gen.Contents.Add(this.GenerateTable(1));
                gen.Contents.Add("<br><br>");
                gen.Contents.Add("<p><b>" + WPFDashboard.NodeTier_MediumPrioriyTier + "</b></p>");
                gen.Contents.Add(this.GenerateTable(2));
                gen.Contents.Add("<br/><br/>");
                gen.Contents.Add("<p><b>" + WPFDashboard.NodeTier_LowPriorityTier + "</b></p>");
                gen.Contents.Add(this.GenerateTable(3));
            }

            // Save to files.
            gen.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        /// <summary>
        /// Queries the nodes of one tier and returns them as HTML table markup, laid out by
        /// columnDefList.
        /// </summary>
        private string GenerateTable(int tier)
        {
            // Load the table's data.
            TierNodesDetail[] AllNodes;
            var filter = this.NodeFilter;
            // The tier number is set on the filter before the detail query, so only nodes of that
            // tier are requested.
            filter.Tier = tier;
            try
            {
                // A query failure here also becomes DBErrorException, which ends the whole report.
                AllNodes = this.dbService.GetTierNodesDetail(filter, BranchParameters);
            }
            catch
            {
                throw new DBErrorException();
            }

            var table = new DataTable();
            table.Columns.Add(cols[0], typeof(string));
            table.Columns.Add(cols[1], typeof(string));
            table.Columns.Add(cols[2], typeof(string));

            foreach (var node in AllNodes)
            {
                StringBuilder builder = new StringBuilder("");

                // Each agent is written followed by a newline. A node with agents A and B gets
                // "A\nB\n", and a node with no agents gets an empty cell.
                foreach (var app in node.Agents)
                {
                    builder.AppendFormat("{0}\n", app);
                }

                table.Rows.Add(
                    node.NodeName,
                    ObmeLix.UI.Dashboard.Util.NodeTierUtil.OsTypeCategoryToString(node.OSCategory),
                    builder.ToString());
            }

            // Generat html column.
            Helpers.HtmlGenerator gen = new Helpers.HtmlGenerator();
            return gen.GenerateTableContent(columnDefList, table);
        }
        #endregion

        #region Private Members
        /// <summary>
        /// cols holds the DataTable column names, and columnDefList refers to them by index, so the
        /// two arrays must keep the same order and length.
        /// </summary>
        static readonly string[] cols = new[] {
            "NodeName",
            "OS",
            "Application"
        };
        static Helpers.TableColumnDefinition[] columnDefList = new[]{
            new Helpers.TableColumnDefinition(){
                DataColumnName = cols[0], DisplayName = WPFDashboard.NodeTier_NodeName,
                Alignment = Helpers.TableColumnDefinition.TAlignment.Left},
            new Helpers.TableColumnDefinition(){
                DataColumnName = cols[1], DisplayName = WPFDashboard.NodeTier_OS,
                Alignment = Helpers.TableColumnDefinition.TAlignment.Left},
            new Helpers.TableColumnDefinition(){
                DataColumnName = cols[2], DisplayName = WPFDashboard.NodeTier_Application,
                Alignment = Helpers.TableColumnDefinition.TAlignment.Left}
        };
        #endregion
    }
}

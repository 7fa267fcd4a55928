/*
 * Builds an HTML report of how agent installations are spread across versions, optionally followed
 * by one table of nodes per version. DoGenerate turns the AgentName parameter into an AgentType
 * filter, writes the filter line, and queries dbService for per-version counts. It merges those
 * counts with AgentDistributionUtil and passes the merged array to GeneratePieChart. When drill-in
 * is requested it walks the same merged array, so the detail sections follow the pie's order, and
 * GenerateAgentInformationReport queries and tabulates each version's nodes using the static
 * columnDefList. Database failures are rethrown as DBErrorException, and the page is written last
 * to destFolder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using Common.Utilities;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_V
{
    public class Report209_AgentDistributionReport : DefaultReport
    {
        #region Constants

        /// <summary>
        /// The drill-in DataTable columns and the columnDefList entries both use these names, so
        /// the two must stay paired.
        /// </summary>
        private const string COLNAME_AGENT_NAME = "AgentName";

        private const string COLNAME_NODE_NAME = "NodeName";

        private const string COLNAME_BUILDNUMBER = "BuildNumber";

        private const string COLNAME_SERVICEPACK = "ServicePack";

        #endregion

        #region Protected Methods

        protected override string GetReportName()
        {
            return WPFDashboard.AgentDistribution_Title;
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            HtmlGenerator output = new HtmlGenerator();
            output.ReportName = WPFDashboard.AgentDistribution_Title;
            output.ReportDescription = WPFDashboard.AgentDistribution_Description;
            output.ReportTime = DateTime.Now;

            // The default value stands for all agent types; any other value must be an AgentType
            // member name, since Enum.Parse throws ArgumentException on anything else.
            string defaultAll = ReportParameterDefaultValues.AgentName;
            string value = paramList.GetValue(ReportParameters.AgentName, defaultAll);
            // The parameter is parsed twice: here for the displayed label, and below for the query
            // filter, which uses AllAgents for the default.
            string agentNameDesp = value == defaultAll ? WPFDashboard.AgentDistribution_AllAgentName : AgentDistributionUtil.AgentTypeToString((AgentType)Enum.Parse(typeof(AgentType), value));
            string filterHeadline = string.Format("{0} {1}", WPFDashboard.AgentDistribution_AgentNameFilterLabel, agentNameDesp);
            AgentType agentType = value == defaultAll ? AgentDistributionUtil.AllAgents : (AgentType)Enum.Parse(typeof(AgentType), value);

            // The filter label is HTML-escaped, then separated from the node filter markup by four
            // non-breaking spaces inside one paragraph.
            output.Contents.Add("<p>");
            output.Contents.Add(output.MakeHtmlSafeText(filterHeadline));
            output.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            output.Contents.Add(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
            output.Contents.Add("</p>");

            AgentDistribution[] distributions = null;
            // Any failure of the query is replaced by DBErrorException; the original exception is
            // not carried along.
            try
            {
                distributions = dbService.GetAgentDistribution(agentType, this.NodeFilter, BranchParameters);
            }
            catch (Exception)
            {
                throw new DBErrorException();
            }
            // Merging happens before both the chart and the drill-in loop, so slice order, colours
            // and detail sections all follow this merged array.
            distributions = AgentDistributionUtil.MergeAgentDistribution(distributions);

            output.Contents.Add(this.GeneratePieChart(destFolder, distributions));

            string isDrillIn = paramList.GetValue(ReportParameters.ListDrillInData, ReportParameterDefaultValues.ListDrillInData);
            // Both sides are upper-cased before comparing, so Yes in any letter case turns on the
            // drill-in.
            if (isDrillIn.ToUpper() == ReportParameterValues.Yes.ToUpper())
            {
                // append detail reports of each type/version, based upon the main pieChart priority
                foreach (AgentDistribution distibution in distributions)
                {
                    output.Contents.Add("<br><br>");

                    string sentence = string.Format(WPFDashboard.AgentDistribution_Drillin_Title, AgentDistributionUtil.GetVersion(distibution), distibution.Count);
                    output.Contents.Add("<p><b>" + sentence + "</b></p>");
                    // Each section queries the database again for the nodes at this major and
                    // minor version, under the same agent type and node filter.
                    output.Contents.Add(GenerateAgentInformationReport(agentType, distibution.MajorVersion, distibution.MinorVersion, this.NodeFilter));
                }

            }

            output.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns only an image fragment; the PNG itself is written into destFolder under a fixed
        /// name, so the fragment's relative path resolves only for a page in that folder.
        /// </summary>
        private string GeneratePieChart(string destFolder, AgentDistribution[] distributions)
        {
            String legendText = "Count";
            String axisTitle = "Version";
            List<ChartSeries> mainSeries = new List<ChartSeries>();
            mainSeries.Add(new ChartSeries(legendText, System.Windows.Media.Brushes.Red));

            DataTable mainData = new DataTable();
            mainData.Columns.Add(axisTitle, typeof(string));
            // The "Version" column holds the label text for each slice and "Count" holds the
            // numeric value; the single series is named after the value column.
            mainData.Columns.Add(legendText, typeof(int));

            List<System.Windows.Media.Brush> fillBrushes = new List<System.Windows.Media.Brush>();
            // The pool is sized to the number of slices and yields one brush per row, so brush i
            // colours slice i.
            AgentDistributionUtil.ColorPool pool = new AgentDistributionUtil.ColorPool(distributions.Length);
            foreach (AgentDistribution distribution in distributions)
            {
                DataRow row = mainData.NewRow();
                string version = AgentDistributionUtil.GetVersion(distribution);
                string displayName = string.Format(WPFDashboard.AgentDistribution_Legend_VersionDescription, version);
                row[axisTitle] = displayName;
                row[legendText] = distribution.Count;

                mainData.Rows.Add(row);
                fillBrushes.Add(pool.GetNext());
            }

            ChartGenerator pieGenerator = new ChartGenerator();
            pieGenerator.ChartType = ChartType.Pie;
            pieGenerator.Series = mainSeries;
            pieGenerator.Data = mainData;
            pieGenerator.DataPointFillList = fillBrushes;

            //generate the png
            String imageName = "AgentDistributionReport.png";
            String imagePath = Path.Combine(destFolder, imageName);
            // Because the file name is fixed, a later run into the same folder overwrites the
            // previous image.
            pieGenerator.GenrateToFile(imagePath);

            //generate the html
            HtmlGenerator output = new HtmlGenerator();
            // A fresh generator is used only to format the image markup for the relative file
            // name.
            return output.GenerateImageContent(imageName);
        }

        private string GenerateAgentInformationReport(AgentType agentType, int majorVersion, int minorVersion, NodeFilter filter)
        {
            AgentInformation[] informations = null;
            try
            {
                informations = dbService.GetAgentInformation(minorVersion, majorVersion, agentType, filter, BranchParameters);
            }
            catch
            {
                // As with the summary query, any error here surfaces as DBErrorException.
                throw new DBErrorException();
            }

            DataTable drillinData = new DataTable();
            drillinData.Columns.Add(COLNAME_NODE_NAME, typeof(string));
            drillinData.Columns.Add(COLNAME_AGENT_NAME, typeof(string));
            drillinData.Columns.Add(COLNAME_BUILDNUMBER, typeof(string));
            drillinData.Columns.Add(COLNAME_SERVICEPACK, typeof(string));

            foreach (AgentInformation information in informations)
            {
                DataRow row = drillinData.NewRow();

                // For an Unknown agent type, the agent, build and service pack columns all show
                // the localized Unknown text instead of the stored values.
                bool unknownVerion = information.Agents == AgentType.Unknown;

                row[COLNAME_NODE_NAME] = information.NodeName;
                row[COLNAME_AGENT_NAME] = unknownVerion ? WPFDashboard.AgentDistribution_Unknown : AgentDistributionUtil.AgentTypeToString(information.Agents);
                row[COLNAME_BUILDNUMBER] = unknownVerion ? WPFDashboard.AgentDistribution_Unknown : information.BuildVersion.ToString();
                row[COLNAME_SERVICEPACK] = unknownVerion ? WPFDashboard.AgentDistribution_Unknown : information.ServicePack.ToString();

                drillinData.Rows.Add(row);
            }

            HtmlGenerator output = new HtmlGenerator();
            return output.GenerateTableContent(columnDefList, drillinData);
        }

        /// <summary>
        /// Defines header text and alignment for the drill-in table: node and agent names are
        /// left-aligned, build number and service pack right-aligned. Being static, it is built
        /// once and shared by every report instance and call.
        /// </summary>
        static private TableColumnDefinition[] columnDefList =
        {
            new TableColumnDefinition() { 
                DataColumnName = COLNAME_NODE_NAME, 
                DisplayName = WPFDashboard.AgentDistribution_NodeName, 
                Alignment = TableColumnDefinition.TAlignment.Left
                },            
            new TableColumnDefinition() { 
                DataColumnName = COLNAME_AGENT_NAME, 
                DisplayName = WPFDashboard.AgentDistribution_AgentName, 
                Alignment = TableColumnDefinition.TAlignment.Left
                },            
            new TableColumnDefinition() { 
                DataColumnName = COLNAME_BUILDNUMBER, 
                DisplayName = WPFDashboard.ListViewColumnHeader_BuildNumber, 
                Alignment = TableColumnDefinition.TAlignment.Right
                },            
             new TableColumnDefinition() { 
                DataColumnName = COLNAME_SERVICEPACK, 
                DisplayName = WPFDashboard.TableColumn_ServicePackVersion, 
                Alignment = TableColumnDefinition.TAlignment.Right
                },
        };

        #endregion

    }
}

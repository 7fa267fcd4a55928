/*
 * Builds the backup data location report as an HTML file with a chart image. DoGenerate reads the
 * day count, server, backup method and drill-in flag from the report parameters. It queries one
 * summary of node counts per storage location and draws it as a column chart saved as chart.png
 * beside the main file. The HTML shows a filter line and the chart. When drill-in listing is on,
 * WriteTable adds one node table per location, each from its own detail query. GetBkpMethod turns
 * the method parameter into a BackupMethod, and GetDescFromBkp turns that into a localized label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using System.Data;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Windows.Media;
using ObmeLix.UI.Dashboard.Util;

using Infragistics.Windows.Chart;
using Dashboard = ObmeLix.UI.Dashboard;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_0
{
	public class Report104_BackupDataLocation : DefaultReport
	{
		#region Variables
		/// <summary>
		/// Columns of every drill-in table. Each DataColumnName must match a column that WriteTable
		/// adds to its DataTable, or the table generator cannot pair them. Node name and
		/// replication align left; the other location marks align right.
		/// </summary>
		static TableColumnDefinition[] columnDefList = new TableColumnDefinition[]{
			new TableColumnDefinition(){
				  DataColumnName = "NodeName"
				, DisplayName = Dashboard.Resource.WPFDashboard.NodeName
				, Alignment = TableColumnDefinition.TAlignment.Left
			},
			new TableColumnDefinition(){
				  DataColumnName = "Replication"
				, DisplayName = Dashboard.Resource.WPFDashboard.RTORPO_Replication
				, Alignment = TableColumnDefinition.TAlignment.Left
			},
			new TableColumnDefinition(){
				  DataColumnName = "Disk"
				, DisplayName = Dashboard.Resource.WPFDashboard.RTORPO_Disk
				, Alignment = TableColumnDefinition.TAlignment.Right
			},
			new TableColumnDefinition(){
				  DataColumnName = "Cloud"
				, DisplayName = Dashboard.Resource.WPFDashboard.RTORPO_Cloud
				, Alignment = TableColumnDefinition.TAlignment.Right
			},
			new TableColumnDefinition(){
				  DataColumnName = "TapeOnsite"
				, DisplayName = Dashboard.Resource.WPFDashboard.RTORPO_TapeOnsite
				, Alignment = TableColumnDefinition.TAlignment.Right
			},
			new TableColumnDefinition(){
				  DataColumnName = "TapeOffsite"
				, DisplayName = Dashboard.Resource.WPFDashboard.RTORPO_TapeOffsite
				, Alignment = TableColumnDefinition.TAlignment.Right
			}
		};
		#endregion

		#region Methods
		protected override string GetReportName()
		{
			return ObmeLix.UI.Dashboard.Resource.WPFDashboard.RTORPOTitle;
		}

		/// <summary>
		/// Convert content of parameter string, " all", "full", "incremental", "diff"...etc into BackupMethod.
		/// </summary>
		/// <param name="input">Should be toLowered.</param>
		private BackupMethod GetBkpMethod(string input)
		{
			// Comparisons are case-sensitive. Any text not matched here, such as "diff" or
			// "differential", falls to the last branch and yields Differential.
			if (input == "all" || input == BackupMethod.All.ToString())
			{
				return BackupMethod.All;
			}
			else if (input == "full" || input == BackupMethod.Full.ToString())
			{
				return BackupMethod.Full;
			}
			else if (input == "incremental" || input == BackupMethod.Incremental.ToString())
			{
				return BackupMethod.Incremental;
			}
			else
			{
				return BackupMethod.Differential;
			}
		}

		/// <summary>
		/// Get localized description of bkp method.
		/// </summary>
		private string GetDescFromBkp(BackupMethod bkpMethod)
		{
			// Turns the parsed method back into its localized label for the filter line. Each
			// value GetBkpMethod can return has a case here.
			switch (bkpMethod)
			{
				case BackupMethod.Full:
					return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_FULL;
				case BackupMethod.Incremental:
					return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_INCR;
				case BackupMethod.Differential:
					return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_DIFF;
				case BackupMethod.All:
					return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_ALL;
				default:
					return string.Empty;
			}
		}

		protected override void DoGenerate(string destFolder, string mainFilename)
		{
			// Defaults are 7 days, server "%", method All and drill-in tables listed. int.Parse
			// throws on a non-numeric day count. The drill-in flag is true only for "YES" in any
			// letter case.
			int days = int.Parse(paramList.GetValue(Dashboard.Util.ReportParameters.LastDays, "7"));
			string bkpServerName = paramList.GetValue(Dashboard.Util.ReportParameters.BackupServer, "%");
			BackupMethod bkpMethod = GetBkpMethod(paramList.GetValue(Dashboard.Util.ReportParameters.BackupMethod, "All").ToLower());
			bool isListingDrillInData = paramList.GetValue(Dashboard.Util.ReportParameters.ListDrillInData, "YES").ToUpper() == "YES";

			// Both all-servers labels, the fixed "AllServers" and the localized one, are replaced
			// by "%", the value this report passes for every server.
			if ("AllServers" == bkpServerName || Dashboard.Resource.WPFDashboard.AllTheServers == bkpServerName)
			{
				bkpServerName = "%";
			}

			//Query statistics data from database
			RTORPONodeStatistics rtorpoNodes;
			// Any failure of the summary query is rethrown as DBErrorException, dropping the
			// original exception.
			try
			{
				rtorpoNodes = this.dbService.GetRTORPONodes(bkpServerName, bkpMethod, days, this.NodeFilter, BranchParameters);
			}
			catch
			{
				throw new DBErrorException();
			}

			DataTable data = new DataTable();
			data.Columns.Add("BackupMediaName", typeof(string));
			data.Columns.Add("NodeCount", typeof(int));

			DataRow dr = data.NewRow();
			dr[0] = Dashboard.Resource.WPFDashboard.RTORPO_Replication;
			dr[1] = rtorpoNodes.Replication;
			data.Rows.Add(dr);

			dr = data.NewRow();
			dr[0] = Dashboard.Resource.WPFDashboard.BackupLocation_Disk;
			dr[1] = rtorpoNodes.Disk;
			data.Rows.Add(dr);

			dr = data.NewRow();
			dr[0] = Dashboard.Resource.WPFDashboard.BackupLocation_Cloud;
			dr[1] = rtorpoNodes.Cloud;
			data.Rows.Add(dr);

			dr = data.NewRow();
			dr[0] = Dashboard.Resource.WPFDashboard.BackupLocation_Onsite;
			dr[1] = rtorpoNodes.TapeOnsite;
			data.Rows.Add(dr);

			dr = data.NewRow();
			dr[0] = Dashboard.Resource.WPFDashboard.BackupLocation_Offsite;
			dr[1] = rtorpoNodes.TapeOffsite;
			data.Rows.Add(dr);

			List<ChartSeries> series = new List<ChartSeries>();
			// The single series carries the same name as the NodeCount column of the chart table.
			series.Add(new ChartSeries("NodeCount", new SolidColorBrush(Color.FromArgb(0xFF, 0x09, 0x8D, 0x09))));

			ChartGenerator cg = new ChartGenerator();
			cg.ChartType = ChartType.Column;
			cg.Series = series;
			cg.Data = data;
			cg.HasLegend = false;
			cg.VaryColorsByPoint = false;
			cg.VerticalAxisLabel = Dashboard.Resource.WPFDashboard.Y_NodeCount;

			// The image goes into destFolder, and the HTML refers to it by the bare name
			// chart.png. It only resolves while both files stay in the same folder.
			cg.GenrateToFile(destFolder + "\\" + "chart.png");

			HtmlGenerator gen = new HtmlGenerator();
			gen.ReportName = Dashboard.Resource.WPFDashboard.RTORPOTitle;
			gen.ReportDescription = Dashboard.Resource.WPFDashboard.RTORPODescription;
			gen.ReportTime = DateTime.Now;

			gen.Contents.Add("<p>");
			gen.Contents.Add(PrintTemplateUtil.GetLastDays(days));
			gen.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
			// Whenever the filter is "%", the line shows the localized all-servers label, so
			// either all-servers choice prints the same text.
			gen.Contents.Add(PrintTemplateUtil.GetFilter(Dashboard.Resource.WPFDashboard.ServerName + " " + (bkpServerName == "%" || "AllServers" == bkpServerName ? Dashboard.Resource.WPFDashboard.AllTheServers : bkpServerName)));
			gen.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
			gen.Contents.Add(PrintTemplateUtil.GetFilter(Dashboard.Resource.WPFDashboard.BackupMethod + GetDescFromBkp(bkpMethod)));
			gen.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
			gen.Contents.Add(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
			gen.Contents.Add("</p>");
			
			gen.Contents.Add(gen.GenerateImageContent("chart.png"));
			// Each detail table is a separate database query, so turning drill-in off saves five
			// queries. Sections appear in the order of these calls, with tape offsite before tape
			// onsite.
			if (isListingDrillInData)
			{
				WriteTable(gen, days, bkpServerName, bkpMethod, MediaType.Replication);
				WriteTable(gen, days, bkpServerName, bkpMethod, MediaType.Disk);
				WriteTable(gen, days, bkpServerName, bkpMethod, MediaType.Cloud);
				WriteTable(gen, days, bkpServerName, bkpMethod, MediaType.TapeOffsite);
				WriteTable(gen, days, bkpServerName, bkpMethod, MediaType.TapeOnsite);
			}
			gen.GenrateToFile(destFolder + "\\" + mainFilename);
		}

		private void WriteTable(HtmlGenerator htmlGen, int days, string bkpServerName, BackupMethod bkpMethod, MediaType mt)
		{
			// Unlike the summary query, a failure here is not wrapped. A null or empty result adds
			// neither a heading nor a table for that location.
			RTORPONodeDetail[] details = this.dbService.GetRTORPONodesDetail(bkpServerName, bkpMethod, days, mt, this.NodeFilter, BranchParameters);
			if (details == null || details.Length == 0)
			{
				return;
			}

			DataTable data = new DataTable();
			data.Columns.Add("NodeName", typeof(string));
			data.Columns.Add("Replication", typeof(string));
			data.Columns.Add("Disk", typeof(string));
			data.Columns.Add("Cloud", typeof(string));
            data.Columns.Add("TapeOnsite", typeof(string));
            data.Columns.Add("TapeOffsite", typeof(string));
			
			foreach (RTORPONodeDetail node in details)
			{
				DataRow dr = data.NewRow();
				dr[0] = node.NodeName;

				// A location column gets an X when the node's count there is positive, so one node
				// can be marked in several columns. For example, Disk 3 and Cloud 0 gives an X
				// under Disk only.
				dr[1] = node.Replication > 0 ? "X" : string.Empty;
				dr[2] = node.Disk > 0 ? "X" : string.Empty;
				dr[3] = node.Cloud > 0 ? "X" : string.Empty;
                dr[4] = node.TapeOnsite > 0 ? "X" : string.Empty;
                dr[5] = node.TapeOffSite > 0 ? "X" : string.Empty;
				data.Rows.Add(dr);
			}

			htmlGen.Contents.Add("<br><br>");
			// The media type enum value is formatted into the localized title template.
			string title = string.Format(Dashboard.Resource.WPFDashboard.RTORPOTitleSpecLocation_CSV, mt);
			htmlGen.Contents.Add("<p><b>" + title + ":</b></p>");

			htmlGen.Contents.Add(htmlGen.GenerateTableContent(columnDefList, data));
		}
		#endregion
	}

	
}

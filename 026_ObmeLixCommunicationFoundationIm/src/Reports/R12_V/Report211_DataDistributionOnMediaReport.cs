/*
 * Builds the data-distribution-on-media HTML report into a destination folder. The report holds a
 * filter line, a stacked column chart saved as a PNG next to the page, and optionally one table
 * per device type. DoGenerate drives the steps in order. It queries per-media totals for the
 * chart, reordered by a fixed device-type order. When the drill-in parameter is yes, it queries
 * each server's devices for every device type. Query failures of any kind surface as
 * DBErrorException. The static column definitions are shared by every drill-in table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using System.IO;
using System.Windows.Media;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.R12_V
{
	public class Report211_DataDistributionOnMediaReport : DefaultReport
	{
		/// <summary>
		/// Static and shared by all instances. Each entry's DataColumnName must match a column
		/// created in GenerateDeviceDataDistribution.
		/// </summary>
		private static TableColumnDefinition[] columnDefList = new TableColumnDefinition[]
		{
			new TableColumnDefinition() {DataColumnName = COLNAME_SERVER_NAME, DisplayName=WPFDashboard.ListViewColumnHeader_ServerName, Alignment = TableColumnDefinition.TAlignment.Left},
			new TableColumnDefinition() {DataColumnName = COLNAME_DEVICE_NAME, DisplayName = WPFDashboard.TableColumn_TapeName, Alignment = TableColumnDefinition.TAlignment.Left},
			new TableColumnDefinition() {DataColumnName = COLNAME_COMPRESSED, DisplayName=WPFDashboard.DedupeStaging_CompressedGB, Alignment = TableColumnDefinition.TAlignment.Right},
			new TableColumnDefinition() {DataColumnName = COLNAME_RAW, DisplayName=WPFDashboard.DedupeStaging_RawGB, Alignment = TableColumnDefinition.TAlignment.Right}
		};

		/// <summary>
		/// Sizes arrive in KB, and 1024 × 1024 = 1,048,576 KB make one GB. For example, 2,097,152
		/// KB / 1,048,576 = 2.0 in the chart.
		/// </summary>
		private const int KBS_IN_GB = (int)(1024.0 * 1024.0);
		private const string COLNAME_SERVER_NAME = "ServerName";
		private const string COLNAME_DEVICE_NAME = "DeviceName";
		private const string COLNAME_COMPRESSED = "Compressed";
		private const string COLNAME_RAW = "Raw";
		
		public Report211_DataDistributionOnMediaReport()
		{
		}
		
		protected override string GetReportName()
		{
			return WPFDashboard.DedupeStagingReport_Title;
		}
		
		protected override void DoGenerate(string destFolder, string mainFilename)
		{
			HtmlGenerator generator = new HtmlGenerator();
			generator.ReportName = WPFDashboard.DedupeStagingReport_Title;
			generator.ReportDescription = WPFDashboard.DedupeStagingReport_Description;
			generator.ReportTime = DateTime.Now;

			// int.Parse throws on a non-numeric parameter. The default applies only when the
			// parameter is absent.
			int lastDays = int.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
			// Print filter condition
            generator.Contents.Add("<p>");
            generator.Contents.Add(PrintTemplateUtil.GetLastDays(lastDays));
            generator.Contents.Add("&nbsp;&nbsp;&nbsp;&nbsp;");
            generator.Contents.Add(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            generator.Contents.Add("</p>");
            
            //chart
			generator.Contents.Add(GenerateAllDeviceStackedColumnChart(destFolder, lastDays));

            //Drill-in data
            //list device
            string drillinData = paramList.GetValue(ReportParameters.ListDrillInData, ReportParameterDefaultValues.ListDrillInData);
            // Compared after upper-casing both sides, so "yes", "Yes" and "YES" all enable the
            // drill-in tables.
            if (drillinData.ToUpper() == ReportParameterValues.Yes.ToUpper())
            {
            	// Deduplication is charted but gets no drill-in table; only these three types are
            	// listed.
            	DeviceTypeOnMedia[] deviceTypeArray = new DeviceTypeOnMedia[] {DeviceTypeOnMedia.FileSystem, DeviceTypeOnMedia.Tape, DeviceTypeOnMedia.CloudConnector};
            	
                foreach (DeviceTypeOnMedia deviceType in deviceTypeArray)
                {
                	generator.Contents.Add("<br><br>");
                	string deviceTypeString = string.Format(WPFDashboard.DedupeStaging_DrillinDeviceType, DataDistributionUtil.DeviceTypeToString(deviceType));
                	generator.Contents.Add("<p><b>" + deviceTypeString + "</b></p>");
                	generator.Contents.Add(GenerateDeviceDataDistribution(lastDays, deviceType));
                }
            }

			// The page is written into the same folder as the chart PNG. This lets the image
			// reference by bare file name resolve.
			generator.GenrateToFile(destFolder + @"\" + mainFilename);
		}
		
		private string GenerateAllDeviceStackedColumnChart(string destFolder, int lastDays)
		{
			DataDistributionOnMedia[] dataDistributions = null;
			try
			{
				// Any exception from the query, whatever its cause, is replaced by
				// DBErrorException. The original exception is not kept.
				dataDistributions = dbService.DataDistribution_QueryDataDistributionOnMediaStatus(lastDays, NodeFilter, BranchParameters);
			}
			catch
			{
				throw new DBErrorException();
			}
			
            List<ChartSeries> seriesList = new List<ChartSeries>();
            seriesList.Add(new ChartSeries(WPFDashboard.DedupeStaging_Compressed, Brushes.DodgerBlue));
            seriesList.Add(new ChartSeries(WPFDashboard.DedupeStaging_Raw, Brushes.Purple));
            
			DataTable chartData = new DataTable();
			chartData.Columns.Add(WPFDashboard.DedupeStaging_DeviceType, typeof(string));
			chartData.Columns.Add(WPFDashboard.DedupeStaging_Compressed, typeof(double));
			chartData.Columns.Add(WPFDashboard.DedupeStaging_Raw, typeof(double));
			
			// Rows follow the fixed device-type order, so the columns always appear in the same
			// sequence across runs.
			foreach (DataDistributionOnMedia dataDistribution in GetDataDistributionOnMediaInOrder(dataDistributions))
			{
				var dataRow = chartData.NewRow();
				dataRow[WPFDashboard.DedupeStaging_DeviceType] = DataDistributionUtil.DeviceTypeToString(dataDistribution.DeviceType);
				// A zero compressed size with a nonzero raw size is shown as the raw size. For
				// example, compressed 0 and raw 5000 KB plot as 5000 KB. When both are zero, the
				// value stays 0.
				long compressedKB = dataDistribution.CompressedInKB==0 && dataDistribution.RawInKB!=0 ? dataDistribution.RawInKB : dataDistribution.CompressedInKB;
				dataRow[WPFDashboard.DedupeStaging_Compressed] = compressedKB / (double)KBS_IN_GB;
				dataRow[WPFDashboard.DedupeStaging_Raw] = dataDistribution.RawInKB / (double)KBS_IN_GB;
				chartData.Rows.Add(dataRow);
			}
			
			//chart
            var chartGenerator = new ChartGenerator();
            chartGenerator.ChartType = ChartType.Column;
            chartGenerator.Series = seriesList;
            chartGenerator.Data = chartData;
            chartGenerator.VerticalAxisLabel = WPFDashboard.DedupeStaging_AllDataSizeLegend;
            
			// A fixed name, so each generation into the same folder overwrites the previous chart.
			string chartFilename = "DedupeStagingReport.png";
			string chartFileFullname = Path.Combine(destFolder, chartFilename);
			chartGenerator.GenrateToFile(chartFileFullname);
			
			HtmlGenerator generator = new HtmlGenerator();
			// Only the file name is passed, not the full path, so the page links to the image
			// relative to its own folder.
			return generator.GenerateImageContent(chartFilename);
		}
		
		private string GenerateDeviceDataDistribution(int lastDays, DeviceTypeOnMedia deviceType)
		{
			Dictionary<string, DataDistributionOnDevice[]> results = new Dictionary<string, DataDistributionOnDevice[]>();
			try
			{
				NodeFilter nodeFilter = NodeFilter;

				// Each listed server then needs its own device query, giving one extra database
				// call per server.
				string[] serverList = dbService.DataDistribution_GetServerListOnDevice(lastDays, deviceType, nodeFilter, BranchParameters).Select(n => n.NodeName).ToArray();
				if (serverList != null && serverList.Length > 0)
				{
					foreach (string serverName in serverList)
					{
						DataDistributionOnDevice[] deviceList = dbService.DataDistribution_QueryDataDistributionOnDeviceStatus(lastDays, deviceType, 0, nodeFilter, serverName);
						// Servers that return no devices are left out and get no rows.
						if (deviceList != null && deviceList.Length > 0)
						{
							// Dictionary.Add throws on a repeated server name. Because this runs
							// inside the try, a duplicate also ends up as DBErrorException.
							results.Add(serverName, deviceList);
						}
					}
				}
			}
			catch
			{
				throw new DBErrorException();
			}
            
			// Every column is a string because sizes are pre-formatted text. The names must match
			// columnDefList.
			DataTable dtTemp = new DataTable();
			dtTemp.Columns.Add(COLNAME_SERVER_NAME, typeof(string));
			dtTemp.Columns.Add(COLNAME_DEVICE_NAME, typeof(string));
			dtTemp.Columns.Add(COLNAME_COMPRESSED, typeof(string));
			dtTemp.Columns.Add(COLNAME_RAW, typeof(string));
			
			foreach (var pair in results)
			{
				foreach (DataDistributionOnDevice dev in pair.Value)
				{
					var dataRow = dtTemp.NewRow();
					dataRow[COLNAME_SERVER_NAME] = pair.Key;
					// The numeric ID is shown as at least four uppercase hex digits. For example,
					// 255 becomes "00FF", giving "Name [ID:00FF]".
					dataRow[COLNAME_DEVICE_NAME] = string.Format("{0} [ID:{1}]", dev.DeviceName, dev.RandomID.ToString("X4"));
					// Same fallback as the chart: a zero compressed size with a nonzero raw size
					// shows the raw size.
					long compressedKB = dev.CompressedInKB==0 && dev.RawInKB!=0 ? dev.RawInKB : dev.CompressedInKB;
					dataRow[COLNAME_COMPRESSED] = DedupeStatusUtil.BackupSizeInKBToString(compressedKB);
					dataRow[COLNAME_RAW] = DedupeStatusUtil.BackupSizeInKBToString(dev.RawInKB);
					dtTemp.Rows.Add(dataRow);
				}
			}
            
			HtmlGenerator generator = new HtmlGenerator();
			return generator.GenerateTableContent(columnDefList, dtTemp);
		}
		
		/// <summary>
		/// Returns the input grouped by FileSystem, Tape, Deduplication, then CloudConnector.
		/// Entries keep their original relative order within a type. Entries of any other device
		/// type are dropped.
		/// </summary>
		private List<DataDistributionOnMedia> GetDataDistributionOnMediaInOrder(IEnumerable<DataDistributionOnMedia> distributions)
		{
			List<DataDistributionOnMedia> returnList = new List<DataDistributionOnMedia>();
			
			DeviceTypeOnMedia[] DeviceTypeOnMediaInOrder = new DeviceTypeOnMedia[] 
			{
				DeviceTypeOnMedia.FileSystem,
				DeviceTypeOnMedia.Tape,
				DeviceTypeOnMedia.Deduplication,
				DeviceTypeOnMedia.CloudConnector
			};
			
			foreach (DeviceTypeOnMedia type in DeviceTypeOnMediaInOrder)
            {
				// Where is lazy, but AddRange enumerates it immediately, so each type's matches
				// are added before the next type is filtered.
				var value = distributions.Where(d => d.DeviceType == type);
				returnList.AddRange(value);
            }
			
            return returnList;
		}
	}
}

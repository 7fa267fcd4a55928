/*
 * Builds the backup capacity HTML report. It shows a filter line, a total size in GB or TB, and a
 * per-node table of backup size and last successful backup time. DoGenerate reads the period and
 * backup-type parameters and queries capacity per node. It then sums the sizes and relabels two
 * headers of the shared static column list according to the backup type, before rendering the
 * table. Protected fields let subclasses change the name, description and which filters are
 * listed, while reusing the same generation path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.R14
{
	public class Report409_BackupCapacityReport : DefaultReport
	{
		/// <summary>
		/// Static, so the header changes made in DoGenerate apply to every instance. Each run sets
		/// both headers again before the table is built.
		/// </summary>
		private static TableColumnDefinition[] columnDefList = new TableColumnDefinition[]
		{
			new TableColumnDefinition() {DataColumnName = COLNAME_NODENAME, DisplayName=WPFDashboard.BackupCapacityReport_TableColumn_NodeName, Alignment = TableColumnDefinition.TAlignment.Left},
			new TableColumnDefinition() {DataColumnName = COLNAME_BACKUPSIZE, DisplayName=WPFDashboard.BackupCapacityReport_TableColumn_BackupSize, Alignment = TableColumnDefinition.TAlignment.Right},
			new TableColumnDefinition() {DataColumnName = COLNAME_LASTSUCCFULLBACKUPDATE, DisplayName=WPFDashboard.BackupCapacityReport_TableColumn_LastSuccessfulFullBackupTime, Alignment = TableColumnDefinition.TAlignment.Left}
		};

		private const string COLNAME_NODENAME = "NodeName";
		private const string COLNAME_BACKUPSIZE = "BackupSize";
		private const string COLNAME_LASTSUCCFULLBACKUPDATE = "LastSuccFullBackupDate";
		
		/// <summary>
		/// Off by default: the period is still used in the query but is not listed among the
		/// filters.
		/// </summary>
		protected bool isDateRangeFilterVisible = false;
		protected string reportName = WPFDashboard.BackupCapacityReport_Title;
		protected string reportDescription = WPFDashboard.BackupCapacityReport_Desc;
		protected bool isBackupTypeFilterVisible = true;
		
		public Report409_BackupCapacityReport()
		{
			
		}
		
		protected override string GetReportName()
		{
			return reportName;
		}
		
		protected override void DoGenerate(string destFolder, string mainFilename)
		{
			// The period and backup type come from parameters, with defaults used when they are
			// absent. int.Parse throws on non-numeric text.
			int lastDays = int.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
			BackupType backupType = BackupTypeUtility.ReportParameterValueToBackupType(paramList.GetValue(ReportParameters.BackupType, ReportParameterDefaultValues.BackupType));
						
			List<String> filterList = new List<string>();
			if (isDateRangeFilterVisible)
			{
				filterList.Add(string.Format("{0} {1} {2}", WPFDashboard.Last, lastDays.ToString(), WPFDashboard.days));
			}
			if (isBackupTypeFilterVisible)
			{
				filterList.Add(DashboardFilterUtil.GetBackupTypeFilterString(backupType));
			}
			filterList.AddRange(DashboardFilterUtil.GetNodeFilters(NodeFilter));
			BackupCapacityInfo[] capacityInfoArray = null;
			long totalSize = 0;
			try
			{
				capacityInfoArray = this.dbService.GetBackupCapacityInfo(lastDays, backupType, NodeFilter, BranchParameters);
			}
			catch
			{
				// Any query failure is replaced by DBErrorException.
				throw new DBErrorException();
			}
			totalSize = SumTotalSize(capacityInfoArray);
			
			HtmlGenerator generator = new HtmlGenerator();
			generator.ReportName = reportName;        
			generator.ReportDescription = reportDescription;
			generator.ReportTime=DateTime.Now;
						
			// Filter condition
			generator.Contents.Add("<p>" + generator.GenerateFilterDescription(filterList) + "</p>");
			// Total size
			string totalSizeText = string.Format("<b>{0}</b>&nbsp;&nbsp;{1}", WPFDashboard.BackupCapacityReport_Label_TotalSize, TotalSizeToString(totalSize));
			generator.Contents.Add("<p>" + totalSizeText + "</p>");
			
			string sizeColName="";
			string dateColName="";
			// Full and the default case share labels. IncrementalDifferential switches both
			// headers to archive wording. Synthetic and Undefined change only the date header.
			switch(backupType)
			{
			case BackupType.Full:
				sizeColName=WPFDashboard.BackupCapacityReport_TableColumn_BackupSize;
				dateColName=WPFDashboard.BackupCapacityReport_TableColumn_LastSuccessfulFullBackupTime;
				break;
            case BackupType.IncrementalDifferential:
				sizeColName=WPFDashboard.BackupCapacityReport_TableColumn_ArchiveSize;
				dateColName=WPFDashboard.BackupCapacityReport_TableColumn_LastSuccessfulArchiveBackupTime;
				break;
			case BackupType.Synthetic:
				sizeColName=WPFDashboard.BackupCapacityReport_TableColumn_BackupSize;
				dateColName=WPFDashboard.BackupCapacityReport_TableColumn_LastSuccessfulSyntheticBackupTime;
				break;
			case BackupType.Undefined:
				sizeColName=WPFDashboard.BackupCapacityReport_TableColumn_BackupSize;
				dateColName=WPFDashboard.BackupCapacityReport_TableColumn_LastSuccessfulFullOrSyntheticBackupTime;
				break;
			default:
				sizeColName=WPFDashboard.BackupCapacityReport_TableColumn_BackupSize;
				dateColName=WPFDashboard.BackupCapacityReport_TableColumn_LastSuccessfulFullBackupTime;
				break;
			}			
			
			// Headers are matched by DataColumnName rather than by position, so reordering
			// columnDefList keeps this working.
			foreach (TableColumnDefinition cd in columnDefList)
			{
				if(cd.DataColumnName==COLNAME_BACKUPSIZE)
				{
					cd.DisplayName = sizeColName;
				}
				if(cd.DataColumnName==COLNAME_LASTSUCCFULLBACKUPDATE)
				{
					cd.DisplayName = dateColName;
				}
			}
			
			//table
			generator.Contents.Add(GenerateTable(capacityInfoArray));
            generator.GenrateToFile(destFolder + @"\" + mainFilename);
		}

		/// <summary>
		/// Adds BackupSize over every node into a long. An empty array gives 0.
		/// </summary>
		private long SumTotalSize(BackupCapacityInfo[] capacityInfoArray)
		{
			long totalSize = 0;
			foreach (BackupCapacityInfo capacity in capacityInfoArray)
			{
				totalSize += capacity.BackupSize;
			}
			return totalSize;
		}

		/// <summary>
		/// Divides twice by 1024 and labels the result GB. At 1024 GB or more, it divides once more
		/// and labels it TB.
		/// </summary>
		private string TotalSizeToString(long totalSize)
		{
			double TotalSizeinMB=totalSize / 1024.0 / 1024.0;
			// Without this clamp, a value such as 1023.996 would round to "1,024.00" but still
			// carry the GB unit. It is forced to 1023.99 GB instead.
			if(TotalSizeinMB>1023.99 && TotalSizeinMB<1024.0)
			{
				TotalSizeinMB = 1023.99 ;
			}
			// "N02" gives two decimals with culture group separators. For example, 1536 becomes
			// "1.50" with the TB unit, and 512.345 becomes "512.35" GB.
			string size = TotalSizeinMB >= 1024.0 ? (TotalSizeinMB / 1024.0).ToString("N02") : TotalSizeinMB.ToString("N02");
			string unit = TotalSizeinMB >= 1024.0 ? WPFDashboard.BackupCapacityReport_Unit_TB : WPFDashboard.BackupCapacityReport_Unit_GB;
			return string.Format("{0} {1}", size, unit);
		}
		
		protected string GenerateTable(BackupCapacityInfo[] capacityInfoArray)
		{
            // prepare data
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add(COLNAME_NODENAME, typeof(string));
			dataTable.Columns.Add(COLNAME_BACKUPSIZE, typeof(string));//it will be displayed as a number with 2 decimal digits
            dataTable.Columns.Add(COLNAME_LASTSUCCFULLBACKUPDATE, typeof(string));
            			
			foreach (BackupCapacityInfo capacity in capacityInfoArray)
			{
				var dataRow = dataTable.NewRow();
				dataRow[COLNAME_NODENAME] = capacity.NodeName;
				// Uses the same scaling as the total but never switches to TB, so every node is
				// shown in the unit of the size header.
				dataRow[COLNAME_BACKUPSIZE] = (capacity.BackupSize / 1024.0 / 1024.0).ToString("N02");
				dataRow[COLNAME_LASTSUCCFULLBACKUPDATE] = DateTimeToString(capacity.LastSuccessfulFullBackupTime);
				dataTable.Rows.Add(dataRow);
			}
            
            // generate content
			HtmlGenerator generator = new HtmlGenerator();
			return generator.GenerateTableContent(columnDefList, dataTable);
		}
		
		private string DateTimeToString(DateTime dateTime)
		{
			// The default DateTime marks a node with no successful backup and is shown as the
			// not-available text. Other values use the current culture's default format.
			if (dateTime == default(DateTime))
			{
				return WPFDashboard.NotAvailable;
			}
			else
			{
				return dateTime.ToString();
			}
		}
	}

}

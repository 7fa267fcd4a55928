/*
 * Calls the backup database service through ServiceManager.ASDB and reshapes its results for
 * dashboard widgets and charts. Day-by-day job status rows are merged into one total per date.
 * Backup status details are copied into a clone of a cached empty schema table. Per-node status
 * records are reduced to counts of distinct nodes per status, and overall status rows from a
 * name/value table are summed by name onto a fresh OveralStatusData. Lazily created static tables
 * are shared by all callers, and only the pie-chart helper edits its argument in place.
 */
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using Infragistics.Windows.Chart;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Resource;
using System;
using System.Collections;
using ObmeLix.CommunicationFoundation.TransferObject;
namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// Provides Dependency Property values for either User Controls or Windows Forms applications.
    /// </summary>
    public class DP
    {
        /// <summary>
        /// Folds the service's per-date, per-status rows into one total per date. Counts are
        /// assigned, not added, so a second row with the same date and status replaces the first,
        /// and statuses outside the four handled stay 0. For example, (Mon, Successful, 5), (Mon,
        /// Failed, 2) and (Tue, Successful, 3) yield Mon with Successful 5 and Failed 2, and Tue
        /// with Successful 3.
        /// </summary>
        public static BackupJobStatusTotalReportDayByDay[] GetBackupJobStatusReportDayByDay(int days, string serverName, BackupType backupType, string jobNamePattern, NodeFilter filter, BranchParameter[] parameters)
        {
             // days only sets the initial capacity; a negative value makes the Dictionary
             // constructor throw ArgumentOutOfRangeException.
             Dictionary<DateTime, BackupJobStatusTotalReportDayByDay> dicData = new Dictionary<DateTime, BackupJobStatusTotalReportDayByDay>(days);
            BackupJobStatusReportDayByDay[] data = ServiceManager.ASDB.GetBackupJobStatusReportDayByDay(days, serverName, backupType, jobNamePattern, filter, parameters);
            
            foreach (BackupJobStatusReportDayByDay item in data)
            {
                // The first row for a date creates its total with all counts at 0 plus the axis
                // and tooltip date strings, so dates with no rows are absent from the result.
                if (!dicData.ContainsKey(item.Date))
                {
                    dicData.Add(item.Date, new BackupJobStatusTotalReportDayByDay
                    {
                        Canceled = 0,
                        Failed = 0,
                        Incomplete = 0,
                        Successful = 0,
                        Date = DateTimeUtil.ToAxisString(item.Date),
                        FullDate = DateTimeUtil.ToToolTipString(item.Date)
                    });
                }
                BackupJobStatusTotalReportDayByDay currentItem = dicData[item.Date];
                switch (item.JobStatus)
                {
                    case JobStatus.Successful:
                        currentItem.Successful = item.Count;
                        break;
                    case JobStatus.Canceled:
                        currentItem.Canceled = item.Count;
                        break;
                    case JobStatus.Failed:
                        currentItem.Failed = item.Count;
                        break;
                    case JobStatus.Incomplete:
                        currentItem.Incomplete = item.Count;
                        break;
                }
            }
            // The result follows the dictionary's enumeration order; nothing here sorts by date.
            BackupJobStatusTotalReportDayByDay[] result = new BackupJobStatusTotalReportDayByDay[dicData.Count];
            dicData.Values.CopyTo(result, 0);
            return result;
        }

        /// <summary>
        /// Builds a server table for a selector: Name holds the shown text and Value the string
        /// exactly as the service returned it.
        /// </summary>
        public static DataTable GetAllServers()
        {
            DataTable dtSource = new DataTable();
            dtSource.Columns.Add("Name", typeof(string));
            dtSource.Columns.Add("Value", typeof(string));
            try
            {
                string[] serverNames = ServiceManager.ASDB.GetCurrentDomainServers(System.Environment.MachineName, null);
                string serverName;
                DataRow row;
                foreach (string serverNameOriginal in serverNames)
                {
                    // The "%" entry shows the localized all-servers label while its Value keeps
                    // "%"; other names are trimmed only for display.
                    if (serverNameOriginal == "%")
                    {
                        serverName = WPFDashboard.AllTheServers;
                    }
                    else
                    {
                        serverName = serverNameOriginal.Trim();
                    }
                    row = dtSource.NewRow();
                    row[0] = serverName;
                    row[1] = serverNameOriginal;
                    dtSource.Rows.Add(row);
                }
                // Marks the rows as unchanged. If the service call or the loop throws, this step
                // is skipped and the table is returned with whatever rows were already added,
                // possibly none.
                dtSource.AcceptChanges();
            }
            catch 
            {
                //do nothing, just add a temp DataTable as the ItemSource
            }

            return dtSource;
        }

        static DataTable overalStatusTable = null;

        /// <summary>
        /// Returns a new empty Name/MyValue table on each call; the property below caches one
        /// instance.
        /// </summary>
        public static DataTable CreatOveralStatusTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add(new DataColumn("Name", typeof(string)));
            table.Columns.Add(new DataColumn("MyValue", typeof(Int32)));
            return table;
        }
        /// <summary>
        /// Created on first read and returned on every later read, so all callers share the same
        /// table and its rows.
        /// </summary>
        public static DataTable OveralStatusTable
        {
            get
            {
                if (overalStatusTable == null)
                {
                    overalStatusTable = CreatOveralStatusTable();
                }
                return overalStatusTable; 
            }
        }
        
        static DataTable backupStatusDetailsTable = null;
        /// <summary>
        /// The column order must match the order of values in GetBackupStatusDetails, because rows
        /// there are added by position.
        /// </summary>
        public static DataTable CreatBackupStatusDetailsTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add(new DataColumn("FullDate", typeof(string)));
            table.Columns.Add(new DataColumn("Date", typeof(string)));
            table.Columns.Add(new DataColumn("Complete", typeof(Int32)));
            table.Columns.Add(new DataColumn("Incomplete", typeof(Int32)));
            table.Columns.Add(new DataColumn("Failed", typeof(Int32)));
            table.Columns.Add(new DataColumn("Cancelled", typeof(Int32)));
            table.Columns.Add(new DataColumn("NotAttempted", typeof(Int32)));
            return table;
        }
        /// <summary>
        /// Kept empty as a schema template; GetBackupStatusDetails clones it, which copies the
        /// columns but not the rows.
        /// </summary>
        public static DataTable BackupStatusDetailsTable
        {
            get
            {
                if (backupStatusDetailsTable == null)
                {
                    backupStatusDetailsTable = CreatBackupStatusDetailsTable();
                }
                return backupStatusDetailsTable;
            }
        }
        /// <summary>
        /// Fills columns by position, so dt needs a string first column and an int-compatible
        /// second column, as in the overall status table.
        /// </summary>
        private void AddRecord(string name, int value, DataTable dt )
        {

          DataRow newRow  = dt.NewRow();
          newRow[0] = name;
          newRow[1] = value;
          dt.Rows.Add(newRow);
        }

        //querying data here
        public DataTable GetBackupStatusDetails(int days, BackupType backupType, out NodeBackedupStatus[] nodes,NodeFilter filter,BranchParameter branchParam)
        {
            // The single branch parameter is wrapped in a one-element array, and nodes is filled
            // by the same service call.
            BackupStatusDetail[] backupStatusDetails = ServiceManager.ASDB.QueryBackupStatusDetail(days, backupType, out nodes, filter,new BranchParameter[]{branchParam});
            DataTable table = BackupStatusDetailsTable.Clone();
            foreach (BackupStatusDetail detail in backupStatusDetails)
            {
                table.Rows.Add(new object[] { DateTimeUtil.ToToolTipString(detail.Date), DateTimeUtil.ToAxisString(detail.Date), 
                                              detail.Complete, detail.Incomplete, detail.Failed, detail.Cancelled, detail.NotAttempted});
            }
            return table;
        }
        /// <summary>
        /// Returns a StatusData with only what its constructor sets and no service data applied.
        /// </summary>
        public StatusData GetBackupStatusData()
        {
            return new StatusData();
        }

        public OveralStatusData GetBackupOveralStatusData()
        {
            return new OveralStatusData();
        }
        /// <summary>
        /// Calculates the status values by using the NodeBackUpStatus[], by Owner Backup Status Widget
        /// </summary>
        /// <param name="details">NodeBackUpStatus[], data source for status widget</param>
        /// <returns>StatusData that contains the 5 possible status, each represents one Node Status in Status Widget</returns>
        public static StatusData GetBackupStatusData(NodeBackedupStatus[] details)
        {
            // Each dictionary collects the distinct node names that have a positive count in one
            // status. A node with several records therefore counts once per status but can count
            // in several statuses. For example, A (Failed 1, Complete 3), A (Failed 2) and B
            // (Complete 1) give Failed 1 and Complete 2.
            Dictionary<string, NodeBackedupStatus> dicFailed = new Dictionary<string, NodeBackedupStatus>();
            Dictionary<string, NodeBackedupStatus> dicCancelled = new Dictionary<string, NodeBackedupStatus>();
            Dictionary<string, NodeBackedupStatus> dicIncomplete = new Dictionary<string, NodeBackedupStatus>();
            Dictionary<string, NodeBackedupStatus> dicNotAttempted = new Dictionary<string, NodeBackedupStatus>();
            Dictionary<string, NodeBackedupStatus> dicComplete = new Dictionary<string, NodeBackedupStatus>();
            // Its entries 0 to 4 are set below to the Failed, Cancelled, Incomplete, NotAttempted
            // and Complete node counts, in that order.
            StatusData Data = new StatusData();
            //if there is no data,return directly
            if (details == null || details.Length == 0)
            {
                // With null or empty input, the StatusData is returned as its constructor sets it.
                return Data;
            }
            //Fill all the dic[] for 5 possible status
            foreach (NodeBackedupStatus item in details)
            {
                // A null NodeName on a record with a positive count makes ContainsKey throw
                // ArgumentNullException.
                if (item.Cancelled>0 && !dicCancelled.ContainsKey(item.NodeName))
                {
                    dicCancelled.Add(item.NodeName, item);
                }
                if (item.Complete>0 && !dicComplete.ContainsKey(item.NodeName))
                {
                    dicComplete.Add(item.NodeName, item);
                }
                if (item.Failed>0 && !dicFailed.ContainsKey(item.NodeName))
                {
                    dicFailed.Add(item.NodeName, item);
                }
                if (item.Incomplete>0 &&!dicIncomplete.ContainsKey(item.NodeName))
                {
                    dicIncomplete.Add(item.NodeName, item);
                }
                if (item.NotAttempted>0&&!dicNotAttempted.ContainsKey(item.NodeName))
                {
                    dicNotAttempted.Add(item.NodeName, item);
                }
            }
            //set the Value property
            Data[0].Value = dicFailed.Count;
            Data[1].Value = dicCancelled.Count;
            Data[2].Value = dicIncomplete.Count;
            Data[3].Value = dicNotAttempted.Count;
            Data[4].Value = dicComplete.Count;
            return Data;
        }


        /// <summary>
        /// called by Backup Over All Status Widget, it takes the source data table and checks the data, then  returns a IEnumerable
        /// </summary>
        /// <param name="overalStatusTable">DataTable will be used as source data</param>
        /// <returns>IEnumerable</returns>
        public static IEnumerable GetBackupOveralStatusData(DataTable overalStatusTable)
        {
            // Sums column 1 per status name, then writes each sum onto the entry whose label
            // matches that status. For example, rows (Failed, 2), (Failed, 3) and (Canceled, 1)
            // set Failed to 5 and Cancelled to 1, and the other matched entries to 0. Null or
            // empty input returns the data as constructed.
            OveralStatusData data = new OveralStatusData();
            //if the table is empty, return directly
            if (overalStatusTable == null || overalStatusTable .Rows .Count == 0)
            {
                return data;
            }
            
            IEnumerator catalog = overalStatusTable.Rows.GetEnumerator();
            int countCanceled = 0, countFailed = 0, countFinished = 0,countIncomplete=0,countWaiting = 0,countNotAttempted=0 ;
            while (catalog.MoveNext())
            {
                DataRow row = (DataRow)catalog.Current;
                // Names are matched exactly and case-sensitively, "Successful" rows feed the
                // Finished entry, and unlisted names are ignored. The unboxing cast needs an Int32
                // value, as CreatOveralStatusTable defines; a DBNull value throws
                // InvalidCastException.
                if ("Canceled".Equals(row["Name"]))
                {
                    countCanceled += (int)row[1];
                }
                else if ("Failed".Equals(row["Name"]))
                {
                    countFailed += (int)row[1];
                }
                else if ("Successful".Equals(row["Name"]))
                {
                    countFinished += (int)row[1];
                }
                else if ("Incomplete".Equals(row["Name"]))
                {
                    countIncomplete += (int)row[1];
                }
                else if ("Waiting".Equals(row["Name"]))
                {
                    countWaiting += (int)row[1];
                }
                else if ("NotAttempted".Equals(row["Name"]))
                {
                    countNotAttempted += (int)row[1];
                }
            }
            // Entries whose label matches none of the five statuses keep the value the constructor
            // gave them.
            foreach (OveralStatus detail in data)
            {
                if (detail.Label.Equals(OveralStatus.Cancelled.Label))
                {
                    detail.Value = countCanceled;
                }
                else if (detail.Label.Equals(OveralStatus.Failed.Label))
                {
                    detail.Value = countFailed;
                }
                else if (detail.Label.Equals(OveralStatus.Finished.Label))
                {
                    detail.Value = countFinished;
                }
                else if (detail.Label.Equals(OveralStatus.Incomplete.Label))
                {
                    detail.Value = countIncomplete;
                }
                else if (detail.Label.Equals(OveralStatus.NotAttempted.Label))
                {
                    detail.Value = countNotAttempted;
                }            
            }
            return data;
        }

        /// <summary>
        /// Remove Zero value from the Data Points of the Pie Chart
        /// </summary>
        /// <param name="xamChart_PieChart"></param>
        public static void RemoveZeroPieChartDataPoints( XamChart xamChart_PieChart )
        {
            // The points are copied to a list first because the collection is then cleared and
            // refilled. Only the first series is changed, and negative values are dropped along
            // with zeros.
            List<DataPoint> data = xamChart_PieChart.Series[0].DataPoints.ToList();
            xamChart_PieChart.Series[0].DataPoints.Clear();
            foreach( DataPoint dp in data )
            {
                if (dp.Value > 0)
                {
                    xamChart_PieChart.Series[0].DataPoints.Add(dp);
                }
            }
        }
    }
}

/*
 * Builds a per-day summary of node backup outcomes over a recent date range. One ODBC query
 * against ASDB returns, for each node and calendar day, the status of that node's latest run, and
 * QueryBackupStatusDetail folds these rows first into per-node flags and then into per-day counts.
 * The query text depends on the shared static switch isAgentFilterEnabled and on the node filter,
 * and the query runs under the identity given by Impersonate. The file also holds a helper that
 * ranks two job statuses, a map from default dashboard group names to agent types, and two small
 * per-host records.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Principal;
using System.ServiceModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Diagnostics;

using Microsoft.Win32;

using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple.GDBSync;
using ObmeLix.CommunicationFoundation.PInvoke.ASDB;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.PInvoke.cstool;
using System.ServiceModel.Dispatcher;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        static readonly string COMPONENT_NAME = "DBServicePInvokeImpl";
        /// <summary>
        /// Seconds each ODBC command may run before it is abandoned; applied to the backup status
        /// query below.
        /// </summary>
        static int commandTimeOut = 600; //for UI dashboard optimation, we need to ensure the service operation will be accomplish in timeout
        //the agenttype filter isn't supported by querying DB when PellaRa server database version is lower than R16
        static bool isAgentFilterEnabled = true;
        static IntPtr _impersonateTokenHandler = IntPtr.Zero;
        static readonly object preferenceLockObject = new object();

        /// <summary>
        /// Returns one BackupStatusDetail per calendar day from GetStartDate(days) up to now, each
        /// counting the nodes whose latest run that day ended complete, incomplete, failed,
        /// cancelled or not attempted; nodes receives one record per node and day that had a run.
        /// </summary>
        public BackupStatusDetail[] QueryBackupStatusDetail(int days, BackupType backupType, out NodeBackedupStatus[] nodes, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, new object[] { MethodBase.GetCurrentMethod() });
            //asdb all time related fields are store as UTC, so we won't override it with local
            DateTime from = GetStartDate(days);
            DateTime to = DateTime.Now;
            string backupsview;
            // Both variants join each run to hosts grouped by rhostname that have at least one row
            // with IsVisible 1 or 3, match dbo.GetNodeName of the run's node name, and match the
            // LIKE pattern bound to the first ? placeholder.
            if (!isAgentFilterEnabled)
                backupsview = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(asnode.nodename) = h.rhostname and h.rhostname like ? {0} ", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            else
                backupsview = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(asnode.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));

            // A negative Tier means no tier filter; otherwise a second ? placeholder follows the
            // LIKE one, so the values bound by AddNodeFilterParameters must line up as pattern
            // first, then tier.
            if (filter.Tier >= 0)
            {
                backupsview = string.Format("{0} and h.tier = ? ", backupsview);
            }
            // The inner query floors exectime to midnight through a float cast and keeps each
            // node's latest exectime per day, skipping status 0 and runs older than the earliest
            // asjob start; the outer join reads that run's status, reporting 7 as 3.
            string cmd = string.Format(@"SELECT t.Date, t.nodename, CASE o.status WHEN 7 THEN 3 ELSE o.status END AS status 
                FROM 
	                asnode o
	                INNER JOIN
	                (SELECT MAX(asnode.exectime) exectime, CAST(FLOOR(CAST(asnode.exectime AS FLOAT)) AS DATETIME) AS Date, dbo.GetNodeName(asnode.nodename) nodename
	                FROM asnode
                    {0}
	                WHERE asnode.exectime >= ? 
		                AND asnode.exectime < ?
                        AND asnode.status <> 0
		                AND (asnode.jobtype IN ({1}))
						and asnode.exectime >= (select min(starttime) from asjob)
	                GROUP BY CAST(FLOOR(CAST(asnode.exectime AS FLOAT)) AS DATETIME), dbo.GetNodeName(asnode.nodename)) as t
	                ON o.exectime = t.exectime and dbo.GetNodeName(o.nodename) = t.nodename
                    ORDER BY t.Date", backupsview, GetJobTypesAccordingToBackupType(backupType));
            //Impersonate may return null
            using (WindowsImpersonationContext ctx = Impersonate())
            {
                using (OdbcConnection conn = new OdbcConnection(connectionString))
                {
                    conn.Open();
                    OdbcCommand cmd1 = conn.CreateCommand();
                    cmd1.CommandTimeout = commandTimeOut;
                    cmd1.CommandText = cmd.ToString();
                    AddNodeFilterParameters(cmd1, filter);
                    // @from and @to fill the two exectime placeholders that come after the node
                    // filter ones; ODBC binds ? markers by position, so only the order of Add
                    // calls counts.
                    cmd1.Parameters.Add(new OdbcParameter("@from", from));
                    cmd1.Parameters.Add(new OdbcParameter("@to", to));
                    TraceOdbcCommand(cmd1);
                    // CloseConnection makes reader.Close below also close the connection.
                    OdbcDataReader reader = cmd1.ExecuteReader(CommandBehavior.CloseConnection);
                    Dictionary<string, BackupStatusDetail> nodesStatus = new Dictionary<string, BackupStatusDetail>();
                    // Pre-fills one empty entry per day, keyed by ToLongDateString, so days
                    // without runs still appear with zero counts; stepping by whole days, a range
                    // starting exactly two days before to yields three entries.
                    for (DateTime date = from; date <= to; date = date.AddDays(1))
                    {
                        BackupStatusDetail backupStatus = new BackupStatusDetail();
                        backupStatus.Date = date;

                        nodesStatus.Add(date.ToLongDateString(), backupStatus);
                    }
                    Dictionary<string, NodeBackedupStatus> nodeStatusByKey = new Dictionary<string, NodeBackedupStatus>();
                    while (reader.Read())
                    {
                        DateTime date = GetDateTime(reader, "Date");
                        string nodename = GetString(reader, "nodename");
                        // Date string plus node name identifies one node on one day; rows sharing
                        // a key, as when two runs of a node tie on the latest exectime, merge into
                        // one record.
                        string key = date.ToLongDateString() + nodename;

                        NodeBackedupStatus nodeStatus;
                        if (nodeStatusByKey.ContainsKey(key))
                        {
                            nodeStatus = nodeStatusByKey[key];
                        }
                        else
                        {
                            nodeStatus = new NodeBackedupStatus();
                            nodeStatus.NodeName = nodename;
                            nodeStatus.Date = date;
                            nodeStatusByKey.Add(key, nodeStatus);
                        }
                        int status = GetInt32(reader, "status");
                        // Each matching status sets one flag to 1 and never higher, so flags stay
                        // 0 or 1; statuses outside these cases, such as running or queued, still
                        // create the record but set no flag.
                        switch ((JSStatusExtention)status)
                        {
                            case JSStatusExtention.JJS_Incomplete:
                                if (nodeStatus.Failed <= 0)
                                {
                                    nodeStatus.Failed = 1;
                                }
                                break;
                            case JSStatusExtention.JJS_Failed:
                                if (nodeStatus.Incomplete <= 0)
                                {
                                    nodeStatus.Incomplete = 1;
                                }
                                break;
                            case JSStatusExtention.JJS_Complete:
                                if (nodeStatus.Complete <= 0)
                                {
                                    nodeStatus.Complete = 1;
                                }
                                break;
                            case JSStatusExtention.JJS_Cancelled:
                                if (nodeStatus.Cancelled <= 0)
                                {
                                    nodeStatus.Cancelled = 1;
                                }
                                break;
                            case JSStatusExtention.JJS_NotAttempted:
                                if (nodeStatus.NotAttempted <= 0)
                                {
                                    nodeStatus.NotAttempted = 1;
                                }
                                break;
                            // A machine-inactive status counts as failed.
                            case JSStatusExtention.MachineIsInactiveStatus:
                                if (nodeStatus.Failed <= 0)
                                {
                                    nodeStatus.Failed = 1;
                                }
                                break;
                        }
                    }
                    reader.Close();
                    //count every day backup status

                    foreach (NodeBackedupStatus nodeStatus in nodeStatusByKey.Values)
                    {
                        BackupStatusDetail dayStatus = null;
                        if (nodesStatus.ContainsKey(nodeStatus.Date.ToLongDateString()))
                        {
                            dayStatus = nodesStatus[nodeStatus.Date.ToLongDateString()];
                            dayStatus.Complete += (nodeStatus.Complete > 0 ? 1 : 0);
                            dayStatus.Incomplete += (nodeStatus.Incomplete > 0 ? 1 : 0);
                            dayStatus.Failed += (nodeStatus.Failed > 0 ? 1 : 0);
                            dayStatus.Cancelled += (nodeStatus.Cancelled > 0 ? 1 : 0);
                            dayStatus.NotAttempted += (nodeStatus.NotAttempted > 0 ? 1 : 0);
                        }
                    }

                    nodes = new NodeBackedupStatus[nodeStatusByKey.Count];
                    nodeStatusByKey.Values.CopyTo(nodes, 0);
                    BackupStatusDetail[] dailyStatus = new BackupStatusDetail[nodesStatus.Count];
                    nodesStatus.Values.CopyTo(dailyStatus, 0);
                    conn.Close();
                    // Undo restores the previous identity before returning; if an exception leaves
                    // early, disposing ctx at the end of the using block reverts it instead.
                    if (ctx != null)
                    {
                        ctx.Undo();
                    }
                    ASTrace.Trace(ASEvents.V000005, new object[] { MethodBase.GetCurrentMethod() });
                    return dailyStatus;
                }
            }
        }

        /// <summary>
        /// Takes baseStatus as the base status and may return otherStatus instead. Complete always
        /// yields otherStatus. Cancelled yields to Incomplete. Failed yields to Incomplete or
        /// Cancelled. NotAttempted yields to anything except Complete. Every other status returns
        /// baseStatus unchanged.
        /// </summary>
        JSStatusExtention GetWorseJSStatusExtention(JSStatusExtention baseStatus, JSStatusExtention otherStatus)
        {
            //JJS_value		status
            //JJS_Complete	1
            //JJS_Cancelled 2
            //JJS_Incomplete 3
            //JJS_Failed	4
            //JJS_Running 5	
            //JJS_Queued	6
            //MachineIsInactiveStatus 7
            //JJS_NotAttempted 8

            switch (baseStatus)
            {
                case JSStatusExtention.Unknow:
                    return baseStatus;
                case JSStatusExtention.JJS_Complete:       //Complete
                    return otherStatus;
                case JSStatusExtention.JJS_Cancelled:       //Cancelled
                    if (otherStatus == JSStatusExtention.JJS_Incomplete) //incomplete
                    {
                        return otherStatus;
                    }
                    return baseStatus;
                case JSStatusExtention.JJS_Incomplete:       //Incomplete
                    return baseStatus;
                // For example, base Failed with other Cancelled gives Cancelled, but with other
                // Complete it stays Failed.
                case JSStatusExtention.JJS_Failed:           //Failed
                    if (otherStatus == JSStatusExtention.JJS_Incomplete || otherStatus == JSStatusExtention.JJS_Cancelled) // Incomplete or Cancelled
                    {
                        return otherStatus;
                    }
                    return baseStatus;
                case JSStatusExtention.JJS_Running:      //Running
                    return baseStatus;
                case JSStatusExtention.JJS_Queued:           //Queued
                    return baseStatus;
                case JSStatusExtention.MachineIsInactiveStatus:      //Machine is inactive
                    return baseStatus;
                // For example, base NotAttempted with other Failed gives Failed, while with other
                // Complete it stays NotAttempted.
                case JSStatusExtention.JJS_NotAttempted:            //Not attempted
                    if (otherStatus == JSStatusExtention.JJS_Complete)
                    {
                        return baseStatus; //Not attempted
                    }
                    else
                    {
                        return otherStatus;
                    }
                default:
                    return baseStatus;
            }
        }

        /// <summary>
        /// Maps each default dashboard group name from the WPFDashboard resources to its agent
        /// type; lookups need an exact, case-sensitive match, and two equal resource strings would
        /// make the type initializer throw.
        /// </summary>
        public static readonly Dictionary<string, AgentType> DefaultNodeGroupNameMaps = new Dictionary<string, AgentType>() 
        {
            {WPFDashboard.DefaultGroup_ClientAgent,     AgentType.Xosft},
            {WPFDashboard.DefaultGroup_SqlServer,       AgentType.SqlServer},
            {WPFDashboard.DefaultGroup_SharePoint,      AgentType.SharePoint},
            {WPFDashboard.DefaultGroup_Exchange,        AgentType.Exchange},
            {WPFDashboard.DefaultGroup_Oracle,          AgentType.ORACLE},
            {WPFDashboard.DefaultGroup_Informix,        AgentType.Informix},
            {WPFDashboard.DefaultGroup_Sybase,          AgentType.Sybase},
            {WPFDashboard.DefaultGroup_LotusDomino,     AgentType.LotusNotes},
            {WPFDashboard.DefaultGroup_NAS,             AgentType.NAS},
        };
        /// <summary>
        /// Name of the default group for other applications; it has no entry in the map above.
        /// </summary>
        public static readonly string OtherApplicationsName = WPFDashboard.DefaultGroup_OtherApp;
        /// <summary>
        /// SQL expression that shifts t.updatedate by t.timepoint hours, valid only in queries
        /// where the source table is aliased t.
        /// </summary>
        private static readonly string updatedateField = @"dateadd(hh, t.timepoint, t.updatedate)";

        static int UnlimitedLicenceCount = 99999;

        /// <summary>
        /// Per-host record of the agent type and its last successful backup time.
        /// </summary>
        private class PullAgentBackupInfo
        {
            public string HostName { get; set; }
            public DateTime LastSuccBackupTime { get; set; }
            public AgentType Agent { get; set; }
        }
        /// <summary>
        /// Per-host record linking a host to its DAG name, an agent count and its last successful
        /// backup time.
        /// </summary>
        private class DAGHostBackupInfo
        {
            public string HostName { get; set; }
            public string DAGName { get; set; }
            public int Agents { get; set; }
            public DateTime LastSuccBackupTime { get; set; }
        }
    }
}

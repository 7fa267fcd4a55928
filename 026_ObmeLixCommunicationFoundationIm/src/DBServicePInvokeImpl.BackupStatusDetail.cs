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
        static int commandTimeOut = 600; //for UI dashboard optimation, we need to ensure the service operation will be accomplish in timeout
        //the agenttype filter isn't supported by querying DB when PellaRa server database version is lower than R16
        static bool isAgentFilterEnabled = true;
        static IntPtr _impersonateTokenHandler = IntPtr.Zero;
        static readonly object preferenceLockObject = new object();

        /// <summary>
        /// Builds one summary row per calendar day from the start date up to now, plus one entry
        /// per node and day in nodes. A node counts at most once per status on a given day, however
        /// many jobs it ran.
        /// </summary>
        public BackupStatusDetail[] QueryBackupStatusDetail(int days, BackupType backupType, out NodeBackedupStatus[] nodes, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, new object[] { MethodBase.GetCurrentMethod() });
            //asdb all time related fields are store as UTC, so we won't override it with local
            DateTime from = GetStartDate(days);
            // The window runs up to the current moment, so today's partial results are included as
            // the last day.
            DateTime to = DateTime.Now;
            string backupsview;
            // Without the agent filter the version column is neither selected nor compared. With
            // it, only hosts whose version is at least 12.00005 are counted.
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

            // A negative tier means no tier filter. This extra placeholder takes its value from
            // AddNodeFilterParameters, in the order the placeholders appear.
            if (filter.Tier >= 0)
            {
                backupsview = string.Format("{0} and h.tier = ? ", backupsview);
            }
            // The inner query picks each node's latest execution per day, with the day taken by
            // flooring exectime. The outer join then reads that execution's status, and status 7
            // is reported as 3.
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
                    // ODBC parameters bind by position, not by name. The node filter values must
                    // be added before @from and @to, because the join placeholders come before the
                    // WHERE placeholders in the text.
                    AddNodeFilterParameters(cmd1, filter);
                    cmd1.Parameters.Add(new OdbcParameter("@from", from));
                    cmd1.Parameters.Add(new OdbcParameter("@to", to));
                    TraceOdbcCommand(cmd1);
                    // CloseConnection ties the connection's lifetime to the reader, so closing the
                    // reader also closes the connection.
                    OdbcDataReader reader = cmd1.ExecuteReader(CommandBehavior.CloseConnection);
                    Dictionary<string, BackupStatusDetail> nodesStatus = new Dictionary<string, BackupStatusDetail>();
                    // Pre-seeds one empty row per day, so days without any backups still appear
                    // with zero counts. The keys are long date strings, which assumes from lies at
                    // the same time of day as the dates returned by the query.
                    for (DateTime date = from; date <= to; date = date.AddDays(1))
                    {
                        BackupStatusDetail backupStatus = new BackupStatusDetail();
                        backupStatus.Date = date;

                        nodesStatus.Add(date.ToLongDateString(), backupStatus);
                    }
                    Dictionary<string, NodeBackedupStatus> nodes1 = new Dictionary<string, NodeBackedupStatus>();
                    while (reader.Read())
                    {
                        DateTime date = GetDateTime(reader, "Date");
                        string nodename = GetString(reader, "nodename");
                        // The key joins the date text and the node name with no separator, so two
                        // different date and name pairs could in principle produce the same key.
                        string key = date.ToLongDateString() + nodename;

                        NodeBackedupStatus s1;
                        if (nodes1.ContainsKey(key))
                        {
                            s1 = nodes1[key];
                        }
                        else
                        {
                            s1 = new NodeBackedupStatus();
                            s1.NodeName = nodename;
                            s1.Date = date;
                            nodes1.Add(key, s1);
                        }
                        int status = GetInt32(reader, "status");
                        switch ((JSStatusExtention)status)
                        {
                            // Incomplete sets the Failed flag here, and Failed below sets the
                            // Incomplete flag. The two labels are swapped relative to their field
                            // names.
                            case JSStatusExtention.JJS_Incomplete:
                                if (s1.Failed <= 0)
                                {
                                    s1.Failed = 1;
                                }
                                break;
                            case JSStatusExtention.JJS_Failed:
                                if (s1.Incomplete <= 0)
                                {
                                    s1.Incomplete = 1;
                                }
                                break;
                            case JSStatusExtention.JJS_Complete:
                                if (s1.Complete <= 0)
                                {
                                    s1.Complete = 1;
                                }
                                break;
                            case JSStatusExtention.JJS_Cancelled:
                                if (s1.Cancelled <= 0)
                                {
                                    s1.Cancelled = 1;
                                }
                                break;
                            case JSStatusExtention.JJS_NotAttempted:
                                if (s1.NotAttempted <= 0)
                                {
                                    s1.NotAttempted = 1;
                                }
                                break;
                            // An inactive machine is counted as failed.
                            case JSStatusExtention.MachineIsInactiveStatus:
                                if (s1.Failed <= 0)
                                {
                                    s1.Failed = 1;
                                }
                                break;
                        }
                    }
                    reader.Close();
                    //count every day backup status

                    foreach (NodeBackedupStatus s6 in nodes1.Values)
                    {
                        BackupStatusDetail s9 = null;
                        // Rows whose date has no pre-seeded day are left out of the daily totals
                        // but are still returned in nodes.
                        if (nodesStatus.ContainsKey(s6.Date.ToLongDateString()))
                        {
                            s9 = nodesStatus[s6.Date.ToLongDateString()];
                            s9.Complete += (s6.Complete > 0 ? 1 : 0);
                            s9.Incomplete += (s6.Incomplete > 0 ? 1 : 0);
                            s9.Failed += (s6.Failed > 0 ? 1 : 0);
                            s9.Cancelled += (s6.Cancelled > 0 ? 1 : 0);
                            s9.NotAttempted += (s6.NotAttempted > 0 ? 1 : 0);
                        }
                    }

                    nodes = new NodeBackedupStatus[nodes1.Count];
                    nodes1.Values.CopyTo(nodes, 0);
                    // Dictionary enumeration order is not guaranteed, so callers should not rely
                    // on the array being sorted by date.
                    BackupStatusDetail[] status1 = new BackupStatusDetail[nodesStatus.Count];
                    nodesStatus.Values.CopyTo(status1, 0);
                    conn.Close();
                    if (ctx != null)
                    {
                        ctx.Undo();
                    }
                    ASTrace.Trace(ASEvents.V000005, new object[] { MethodBase.GetCurrentMethod() });
                    return status1;
                }
            }
        }

        /// <summary>
        /// Takes var1 as the base status and may return var2 instead. Complete always yields var2.
        /// Cancelled yields to Incomplete. Failed yields to Incomplete or Cancelled. NotAttempted
        /// yields to anything except Complete. Every other status returns var1 unchanged.
        /// </summary>
        JSStatusExtention GetWorseJSStatusExtention(JSStatusExtention var1, JSStatusExtention var2)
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

            JSStatusExtention v = var1;
            switch (v)
            {
                case JSStatusExtention.Unknow:
                    return var1;
                case JSStatusExtention.JJS_Complete:       //Complete
                    return var2;
                case JSStatusExtention.JJS_Cancelled:       //Cancelled
                    if (var2 == JSStatusExtention.JJS_Incomplete) //incomplete
                    {
                        return var2;
                    }
                    return var1;
                case JSStatusExtention.JJS_Incomplete:       //Incomplete
                    return var1;
                case JSStatusExtention.JJS_Failed:           //Failed
                    if (var2 == JSStatusExtention.JJS_Incomplete || var2 == JSStatusExtention.JJS_Cancelled) // Incomplete or Cancelled
                    {
                        return var2;
                    }
                    return var1;
                case JSStatusExtention.JJS_Running:      //Running
                    return var1;
                case JSStatusExtention.JJS_Queued:           //Queued
                    return var1;
                case JSStatusExtention.MachineIsInactiveStatus:      //Machine is inactive
                    return var1;
                case JSStatusExtention.JJS_NotAttempted:            //Not attempted
                    if (var2 == JSStatusExtention.JJS_Complete)
                    {
                        return var1; //Not attempted
                    }
                    else
                    {
                        return var2;
                    }
                default:
                    return var1;
            }
        }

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
        public static readonly string OtherApplicationsName = WPFDashboard.DefaultGroup_OtherApp;
        private static readonly string updatedateField = @"dateadd(hh, t.timepoint, t.updatedate)";

        /// <summary>
        /// A licence count of 99999 is treated as unlimited.
        /// </summary>
        static int UnlimitedLicenceCount = 99999;

        private class PullAgentBackupInfo
        {
            public string HostName { get; set; }
            public DateTime LastSuccBackupTime { get; set; }
            public AgentType Agent { get; set; }
        }
        private class DAGHostBackupInfo
        {
            public string HostName { get; set; }
            public string DAGName { get; set; }
            public int Agents { get; set; }
            public DateTime LastSuccBackupTime { get; set; }
        }
    }
}

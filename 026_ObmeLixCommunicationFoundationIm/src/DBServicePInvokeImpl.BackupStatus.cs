/*
 * Answers three backup-status queries. Each one runs parameterized ODBC SQL under an impersonated
 * Windows identity and reduces the rows in memory. Every method first builds the same node-filter
 * join against ashost and splices it into its own query. That join keeps host names with at least
 * one visible entry (IsVisible 1 or 3) and applies a LIKE pattern. It can also keep only agents at
 * version 12.00005 or later, and only one tier. The node-filter values are bound before the date
 * range because ODBC binds ? placeholders by position and the join text comes first. One method
 * lists tapes of nodes with no encrypted session; the other two take each node's latest job in the
 * window, merge duplicate rows to the worse status, and either tally per-status counts or list the
 * nodes in one status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Security.Principal;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.ServiceModel;
using Vertex = System.Collections.Generic.List<ObmeLix.CommunicationFoundation.TransferObject.NodeAppInfo>;
using ObmeLix.CommunicationFoundation.Trace;
using System.Reflection;
using System.Linq;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Returns one row per node and tape for nodes whose sessions between GetStartDate(days)
        /// and now include no encrypted session, with flags for whether that tape's sessions were
        /// recorded offsite or onsite.
        /// </summary>
        public NER_NodeWithoutEncryptedSessionsStatus[] NER_GetNodeStatusWithoutEncryptedSessions(int days, NodeFilter filter, BranchParameter[] parameters)
        {
            // The matching exit trace sits in the finally block below, so it is written even when
            // the query throws.
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());

            DateTime start = GetStartDate(days);
            DateTime end = DateTime.Now;

            string join;

            // Without the agent filter, only visibility, the host name pattern and the group
            // filter decide which nodes join; grouping by rhostname yields one row per host, so
            // several ashost rows for a host do not multiply the session rows.
            if (!isAgentFilterEnabled)
            {
                join = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(n1.nodename) = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                // With the agent filter on, the subquery also exposes a version column and hosts
                // below 12.00005 are dropped; in both branches a node with no qualifying ashost
                // row is dropped because this is an inner join.
                join = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(n1.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            // A negative Tier means no tier restriction; otherwise a second placeholder is
            // appended after the LIKE one, and its value must be bound right after the pattern and
            // ahead of the dates.
            if (filter.Tier >= 0)
            {
                join = string.Format("{0} and h.tier = ? ", join);
            }

            try
            {
                // The impersonated identity covers opening the connection and running the query;
                // the context is disposed after the connection.
                using (WindowsImpersonationContext winImp = Impersonate())
                using (OdbcConnection conn = new OdbcConnection(connectionString))
                {
                    OdbcCommand cmd = new OdbcCommand();
                    cmd.Connection = conn;
                    cmd.CommandTimeout = commandTimeOut;

                    // r1 groups, by node and tape, the sessions with status 1 or 4 and type other
                    // than 110 from the listed job types in the window. It counts each session as
                    // offsite when its tape's locatstatus is 2 and as onsite when it is 0 or 1,
                    // and folds media codes -9, -14 and 242 into 247 before grouping. r2 lists
                    // nodes with at least one session whose encr_loc is 1, 2 or 3 under the same
                    // conditions. The left join with r2.nodename is null keeps only nodes absent
                    // from r2, so one encrypted session removes every row for that node.
                    cmd.CommandText = string.Format(@"select r1.* from 
	                                                (select dbo.GetNodeName(n1.nodename) nodename, t.tapename, t.randomid, t.serialnum,(case t.mediacode when -9 then 247 when -14 then 247 when 242 then 247 else t.mediacode end) mediacode,
		                                                sum(case t.locatstatus when 2 then 1 else 0 end) Offsite,
		                                                sum(case t.locatstatus when 0 then 1 when 1 then 1 else 0 end) Onsite
	                                                from asnode n1
                                                    {0}
	                                                inner merge join {1} an
			                                                on dbo.GetNodeName(an.path) = dbo.GetNodeName(n1.nodename) 
	                                                inner join asjobmap jm1
		                                                on n1.masterjobid = jm1.masterslaveflag
	                                                inner join astpses ses1
		                                                on ses1.jobid = jm1.jobid and an.id = ses1.srchostid and ses1.type <> 110
	                                                inner join astape t
		                                                on ses1.tapeid = t.id
	                                                where ses1.status in (1, 4) 
		                                                and n1.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51)
		                                                and n1.exectime >= ? and n1.exectime < ?
	                                                group by dbo.GetNodeName(n1.nodename), t.tapename, t.randomid, t.serialnum, (case t.mediacode when -9 then 247 when -14 then 247 when 242 then 247 else t.mediacode end))r1
                                                left join 
	                                                (select dbo.GetNodeName(n1.nodename) nodename
	                                                from asnode n1
	                                                inner merge join {1} an
			                                                on dbo.GetNodeName(an.path) = dbo.GetNodeName(n1.nodename) 
	                                                inner join asjobmap jm1
		                                                on n1.masterjobid = jm1.masterslaveflag
	                                                inner join astpses ses1
		                                                on ses1.jobid = jm1.jobid and an.id = ses1.srchostid and ses1.type <> 110
	                                                where ses1.status in (1, 4) 
		                                                and n1.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51)
		                                                and n1.exectime >= ? and n1.exectime < ?
	                                                group by dbo.GetNodeName(n1.nodename)
	                                                having sum(case ses1.encr_loc when 1 then 1 when 2 then 1 when 3 then 1 else 0 end) > 0)r2
	                                                on r1.nodename = r2.nodename
                                                where r2.nodename is null", join, GetPathnameTableEx());
                    conn.Open();
                    // Values are bound by position, not name: first the join's LIKE and optional
                    // tier, then r1's start and end, then r2's start and end, which is why the
                    // same dates are added twice.
                    AddNodeFilterParameters(cmd, filter);
                    cmd.Parameters.Add(new OdbcParameter("@start", start));
                    cmd.Parameters.Add(new OdbcParameter("@end", end));
                    cmd.Parameters.Add(new OdbcParameter("@start1", start));
                    cmd.Parameters.Add(new OdbcParameter("@end1", end));
                    TraceOdbcCommand(cmd);
                    OdbcDataReader reader = cmd.ExecuteReader();

                    List<NER_NodeWithoutEncryptedSessionsStatus> buf = new List<NER_NodeWithoutEncryptedSessionsStatus>();
                    while (reader.Read())
                    {
                        NER_NodeWithoutEncryptedSessionsStatus item = new NER_NodeWithoutEncryptedSessionsStatus();
                        item.NodeName = GetString(reader, "nodename");
                        item.TapeName = GetString(reader, "tapename");
                        // randomid is read as a signed 16-bit value and reinterpreted bit for bit
                        // in the default unchecked context, so -1 becomes 65535 and 100 stays 100;
                        // a DBNull or any other column type makes the unboxing cast throw.
                        item.RandomID = (UInt16)((Int16)reader["randomid"]);
                        item.SerialNumber = GetString(reader, "serialnum");
                        // Offsite and Onsite are session counts, so a flag is true when at least
                        // one session on that tape had the matching location; both can be true,
                        // and both are false when every locatstatus was outside 0, 1 and 2.
                        item.IsOffsite = GetInt32(reader, "Offsite") > 0;
                        item.IsOnsite = GetInt32(reader, "Onsite") > 0;

                        buf.Add(item);
                    }

                    reader.Close();

                    // With no matching rows this returns an empty array rather than null.
                    return buf.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Counts nodes by the status of their most recent job of the chosen backup type in the
        /// window, placing each node in at most one bucket of the returned report.
        /// </summary>
        public BackupStatusReport QueryBackupStatusReport(int days, BackupType backupType, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());

            DateTime start = GetStartDate(days);
            DateTime end = DateTime.Now;

            BackupStatusReport backupStatusReport = new BackupStatusReport();

            string join;

            if (!isAgentFilterEnabled)
            {
                join = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(asnode.nodename) = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                join = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(asnode.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            if (filter.Tier >= 0)
            {
                join = string.Format("{0} and h.tier = ? ", join);
            }

            // Undo and the exit trace at the end of this block run only when the query completes
            // normally.
            using (WindowsImpersonationContext winImp = Impersonate())
            {
                using (OdbcConnection conn = new OdbcConnection(connectionString))
                {
                    conn.Open();

                    OdbcCommand cmd = conn.CreateCommand();
                    cmd.CommandTimeout = commandTimeOut;

                    // For each node name, the inner query finds the latest exectime among its jobs
                    // with non-zero status of the given job types in the window, and no earlier
                    // than the earliest asjob starttime. The outer join then fetches the status of
                    // the asnode rows at that time, mapping 7 to 3. One node can return several
                    // rows when more than one asnode row shares that normalized name and time; the
                    // loop below merges them.
                    cmd.CommandText = string.Format(@"select CASE o.status WHEN 7 THEN 3 ELSE o.status END AS status, dbo.GetNodeName(o.nodename) nodename
                    from 
	                    asnode o 
	                    inner join
	                    (select max(asnode.exectime) exectime, dbo.GetNodeName(asnode.nodename) nodename from asnode
                            {0}
		                    WHERE asnode.status NOT IN ( 0 ) 
		                    AND	asnode.exectime >= ?
		                    AND asnode.exectime < ?
		                    AND (asnode.jobtype IN ({1}))
							and asnode.exectime >= (select min(starttime) from asjob)
	                    group by dbo.GetNodeName(asnode.nodename)) as t
	                    on o.exectime = t.exectime and dbo.GetNodeName(o.nodename) = t.nodename order by o.nodename", join, GetJobTypesAccordingToBackupType(backupType));

                    // As in the other queries, the join's placeholders precede the two date
                    // placeholders, so the node filter values must be added first.
                    AddNodeFilterParameters(cmd, filter);
                    cmd.Parameters.Add(new OdbcParameter("@from", start));
                    cmd.Parameters.Add(new OdbcParameter("@to", end));
                    TraceOdbcCommand(cmd);
                    // CloseConnection makes the reader's Close below also close the connection;
                    // the using block disposes it again harmlessly.
                    OdbcDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                    // Maps each node name to the status it is currently counted under in the
                    // report.
                    Dictionary<string, JSStatusExtention> buffer = new Dictionary<string, JSStatusExtention>();
                    while (reader.Read())
                    {
                        JSStatusExtention status = (JSStatusExtention)GetInt32(reader, "status");
                        string nodename = GetString(reader, "nodename");
                        // A repeated node first takes back the count added for its previous
                        // status, then keeps the worse of the two, so each node is counted once.
                        // Example: rows Finished then Failed give Finished=1, then Finished=0, and
                        // if GetWorseJSStatusExtention returns Failed, Failed=1.
                        if (buffer.ContainsKey(nodename))
                        {
                            switch ((JSStatusExtention)buffer[nodename])
                            {
                                case JSStatusExtention.JSS_Active:
                                    backupStatusReport.Active--;
                                    break;
                                case JSStatusExtention.JSS_Finished:
                                    backupStatusReport.Finished--;
                                    break;
                                case JSStatusExtention.JSS_Cancelled:
                                    backupStatusReport.Cancelled--;
                                    break;
                                case JSStatusExtention.JSS_Failed:
                                    backupStatusReport.Failed--;
                                    break;
                                case JSStatusExtention.JSS_Incomplete:
                                    backupStatusReport.Incomplete--;
                                    break;
                                case JSStatusExtention.JSS_Idle:
                                    backupStatusReport.Idle--;
                                    break;
                                case JSStatusExtention.JSS_Waiting:
                                    backupStatusReport.Waiting--;
                                    break;
                                // A queue failure was tallied under Failed, so it is taken back
                                // from Failed; this mirrors the increment further down.
                                case JSStatusExtention.JSS_QueuFailed:
                                    backupStatusReport.Failed--;
                                    break;
                                case JSStatusExtention.JSS_NotAttempt:
                                    backupStatusReport.NotAttempt--;
                                    break;
                            }

                            status = GetWorseJSStatusExtention(buffer[nodename], status);
                            buffer[nodename] = status;
                        }
                        else
                        {
                            buffer.Add(nodename, status);
                        }

                        // A status not listed here is stored in the dictionary but counted in no
                        // bucket; the decrement switch above lists the same values, so the counts
                        // stay balanced.
                        switch (status)
                        {
                            case JSStatusExtention.JSS_Active:
                                backupStatusReport.Active++;
                                break;
                            case JSStatusExtention.JSS_Cancelled:
                                backupStatusReport.Cancelled++;
                                break;
                            case JSStatusExtention.JSS_Failed:
                                backupStatusReport.Failed++;
                                break;
                            case JSStatusExtention.JSS_Finished:
                                backupStatusReport.Finished++;
                                break;
                            case JSStatusExtention.JSS_Idle:
                                backupStatusReport.Idle++;
                                break;
                            case JSStatusExtention.JSS_Incomplete:
                                backupStatusReport.Incomplete++;
                                break;
                            case JSStatusExtention.JSS_NotAttempt:
                                backupStatusReport.NotAttempt++;
                                break;
                            case JSStatusExtention.JSS_QueuFailed:
                                backupStatusReport.Failed++;
                                break;
                            case JSStatusExtention.JSS_Waiting:
                                backupStatusReport.Waiting++;
                                break;
                        }
                    }

                    reader.Close();
                }

                // Undo reverts to the previous identity before the exit trace is written; the null
                // check lets Impersonate return no context.
                if (winImp != null)
                {
                    winImp.Undo();
                }

                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }

            return backupStatusReport;
        }

        /// <summary>
        /// Lists the nodes whose merged latest-job status equals status, either over the whole
        /// window or, when dayIndex is 0 or more, over a single day of it.
        /// </summary>
        public BackupStatusNodeInfo[] QueryNodeListForBackupStatusOfNodesDetail(int days, BackupType backupType, JSStatusExtention status, int dayIndex, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());

            DateTime start = GetStartDate(days);
            DateTime end = DateTime.Now;

            // The window narrows to one day counted from the start. Example: days=7 and dayIndex=2
            // give start = GetStartDate(5) and end = start plus one day minus 1 ms; a midnight
            // start gives an end of 23:59:59.999 that day.
            if (dayIndex >= 0)
            {
                start = GetStartDate(days - dayIndex);
                end = start.AddDays(1).AddMilliseconds(-1);
            }

            string join;
            if (!isAgentFilterEnabled)
            {
                join = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(asnode.nodename) = h.rhostname and h.rhostname like ? {0} ", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                join = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(asnode.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            if (filter.Tier >= 0)
            {
                join = string.Format("{0} and h.tier = ? ", join);
            }

            // Impersonation and the connection both end when this block exits, including through
            // the return inside it.
            using (WindowsImpersonationContext winImp = Impersonate())
            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                conn.Open();

                OdbcCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = commandTimeOut;

                // This query matches the one in QueryBackupStatusReport: per node, the status of
                // its latest non-zero-status job of the given types, with 7 mapped to 3.
                cmd.CommandText = string.Format(@"select CASE o.status WHEN 7 THEN 3 ELSE o.status END AS status, dbo.GetNodeName(o.nodename) nodename
                    from 
	                    asnode o 
	                    inner join
	                    (select max(asnode.exectime) exectime, dbo.GetNodeName(asnode.nodename) nodename from asnode
                            {0}
		                    WHERE asnode.status NOT IN ( 0 ) 
		                    AND	asnode.exectime >= ?
		                    AND asnode.exectime < ?
                            AND asnode.status <> 0
		                    AND (asnode.jobtype IN ({1}))
							and asnode.exectime >= (select min(starttime) from asjob)
	                    group by dbo.GetNodeName(asnode.nodename)) as t
	                    on o.exectime = t.exectime and dbo.GetNodeName(o.nodename) = t.nodename order by o.nodename", join, GetJobTypesAccordingToBackupType(backupType));

                // Node filter values go first because the join's placeholders precede the date
                // range in the text.
                AddNodeFilterParameters(cmd, filter);
                cmd.Parameters.Add(new OdbcParameter("@from", start));
                cmd.Parameters.Add(new OdbcParameter("@to", end));
                TraceOdbcCommand(cmd);
                OdbcDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // Merges duplicate rows per node to the worse status, as the report does, but
                // keeps no tallies.
                Dictionary<string, JSStatusExtention> buf = new Dictionary<string, JSStatusExtention>();
                while (reader.Read())
                {
                    JSStatusExtention s = (JSStatusExtention)GetInt32(reader, "status");
                    string nodeName = GetString(reader, "nodename");
                    if (buf.ContainsKey(nodeName))
                    {
                        s = GetWorseJSStatusExtention(buf[nodeName], s);
                        buf[nodeName] = s;
                    }
                    else
                    {
                        buf.Add(nodeName, s);
                    }
                }

                reader.Close();

                // Matching is exact on the merged status, so a node whose status is JSS_QueuFailed
                // appears only when JSS_QueuFailed itself is requested, although the report counts
                // it under Failed. Each node is tagged with LocalBranchName, and no match yields
                // an empty array.
                return buf.Select(item => item.Key).Where(k => buf[k] == status).Select(n => new BackupStatusNodeInfo { NodeName = n, BranchName = LocalBranchName }).ToArray();
            }
        }
    }
}

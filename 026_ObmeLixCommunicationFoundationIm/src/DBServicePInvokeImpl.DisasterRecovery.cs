/*
 * Reads the backup catalog to report which nodes are ready for disaster recovery (DR) and which
 * are not, and adds small SQL helpers for the service class. Each of the three DR queries builds
 * the same host join fragment from the node filter and puts it into a larger SQL text. It then
 * opens an ODBC connection under impersonation, binds positional parameters in the order their "?"
 * placeholders appear in that text, and maps the reader rows into transfer objects. A node counts
 * as DR-ready when a job in the date window has DRBackup 3 or 4 and status 1 or 4, and that job
 * links through asjobmap and astpses to a source host found in the path table. The helpers after
 * the region each run one statement on a connection the caller has already opened, so they act
 * within that connection's session.
 */
namespace ObmeLix.CommunicationFoundation.Impl
{
    using ObmeLix.CommunicationFoundation.Contract;
    using ObmeLix.CommunicationFoundation.PInvoke;
    using ObmeLix.CommunicationFoundation.PInvoke.ASCore;
    using ObmeLix.CommunicationFoundation.Trace;
    using ObmeLix.CommunicationFoundation.TransferObject;
    using ABFuncWrapperTypeLib;
    using System;
    using System.Collections.Generic;
    using System.Data.Odbc;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Reflection;
    using System.Security.AccessControl;
    using System.Security.Permissions;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.ServiceProcess;
    using System.Net.Sockets;    

    public partial class DBServicePInvokeImpl : IDBService
    {
        #region DR

        /// <summary>
        /// Returns one entry per node that has a DR-ready backup in the window, with the time of
        /// its latest such backup and every tape that backup used. The SQL yields one row per node
        /// and tape, sorted by node, and the loop below folds consecutive rows into nodes. The
        /// parameters argument is not read here.
        /// </summary>
        public DR_NodesWithDRStatus[] DR_GetNodesWithDRStatus(int days, NodeFilter filter, BranchParameter[] parameters)
        {
            // Traces with V000004 here, and the finally block traces V000005, so both events are
            // logged even when the query throws.
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            // The window is half-open, start <= exectime < now, with the start date taken from
            // GetStartDate for the given number of days.
            DateTime startdate = GetStartDate(days);
            DateTime currentdate = DateTime.Now;

            // Despite its name, this holds an inner join fragment with alias h that limits nodes
            // to ashost host names matching the filter pattern, with tier and group filters. It is
            // placed into the main SQL as {0}.
            string having;
            if (!isAgentFilterEnabled)
            {
                // The grouped subquery keeps a host name only if at least one of its ashost rows
                // has IsVisible 1 or 3. The "like ?" placeholder is the first parameter this
                // fragment needs.
                having = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0}",
                                GetNodesPatternEscape(),
                                tierStr,
                                GroupFilterString(filter.Group));
            }
            else
            {
                // With the agent filter on, the fragment also selects a version column and drops
                // hosts whose version is below the fixed threshold.
                having = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005",
                                        GetNodesPatternEscape(),
                                        tierStr,
                                        versionStr,
                                        GroupFilterString(filter.Group));
            }

            // A negative Tier means no tier filter. Otherwise one more placeholder is appended, so
            // the fragment then takes a second parameter after the name pattern.
            if (filter.Tier >= 0)
            {
                having = string.Format("{0} and h.tier = ? ", having);
            }

            try
            {
                // The impersonation context is disposed last, after the connection, so the
                // connection is opened and used under the impersonated identity.
                using (WindowsImpersonationContext winImpersonationContext = Impersonate())
                {
                    using (OdbcConnection odbcConn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = odbcConn;
                        cmd.CommandTimeout = commandTimeOut;
                        // r1 lists every DR-ready job row per node with its tapes. r2 finds each
                        // node's latest DR-ready exectime. Joining them on name and exectime keeps
                        // only the tapes of each node's most recent DR-ready backup. Note that r2
                        // does not include the host fragment, so only r1 consumes filter
                        // parameters.
                        cmd.CommandText = string.Format(
                                                            @"select r1.* from 
                                                            (select distinct dbo.GetNodeName(n.nodename) nodename, n.exectime, astape.tapename, astape.randomid, astape.seqnum, astape.serialnum
                                                            from asnode n 
                                                            {0}   
                                                            inner merge join {1} p on h.rhostname = dbo.GetNodeName(p.path)
                                                            inner join asjobmap on asjobmap.masterslaveflag = n.masterjobid
                                                            inner join astpses on astpses.jobid = asjobmap.jobid and astpses.type <> 110 and astpses.srchostid = p.id                                                            
                                                            inner join astape on astpses.tapeid = astape.id
                                                            where n.DRBackup in (3, 4) and n.status in (1, 4)  and n.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
                                                                and n.exectime >= ? and n.exectime < ?
                                                            )r1
                                                            inner join 
                                                                (select dbo.GetNodeName(nn.nodename) nodename, max(nn.exectime) exectime
		                                                            from asnode nn    
                                                                    inner merge join {1} p on dbo.GetNodeName(nn.nodename) = dbo.GetNodeName(p.path)
                                                                    inner join asjobmap on asjobmap.masterslaveflag = nn.masterjobid
                                                                    inner join astpses on astpses.jobid = asjobmap.jobid and astpses.type <> 110 and astpses.srchostid = p.id                                                            
		                                                            inner join astape on astpses.tapeid = astape.id
		                                                            where nn.DRBackup in (3, 4) and nn.status in (1, 4)  and nn.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
                                                                     and nn.exectime >= ? and nn.exectime < ?
                                                                    group by dbo.GetNodeName(nn.nodename)
                                                                 ) r2
                                                            on r1.nodename = r2.nodename and r1.exectime = r2.exectime
                                                            order by r1.nodename",
                                                            having,
                                                            GetPathnameTableEx());

                        odbcConn.Open();

                        // ODBC parameters are positional, so the order of Add calls must match the
                        // order of "?" in the text: first the fragment's pattern (and tier), then
                        // r1's dates.
                        AddNodeFilterParameters(cmd, filter);

                        cmd.Parameters.Add(new OdbcParameter("@start", startdate));
                        cmd.Parameters.Add(new OdbcParameter("@end", currentdate));

                        // The second start/end pair fills r2's date placeholders. Removing it
                        // leaves r2's "?" unbound.
                        cmd.Parameters.Add(new OdbcParameter("@start", startdate));
                        cmd.Parameters.Add(new OdbcParameter("@end", currentdate));

                        TraceOdbcCommand(cmd);

                        OdbcDataReader rdr = cmd.ExecuteReader();
                        List<DR_NodesWithDRStatus> nodes = new List<DR_NodesWithDRStatus>();
                        // One tapes list is reused across nodes. ToArray copies it into the
                        // finished node before Clear empties it for the next node.
                        List<TapeInfo> tapes = null;
                        DR_NodesWithDRStatus node = null;
                        while (rdr.Read())
                        {
                            string name = GetString(rdr, "nodename");

                            // The first row starts the first node. Every row of a node carries the
                            // same exectime because of the join on r2, so the first row's exectime
                            // is the node's latest backup time.
                            if (node == null)
                            {
                                node = new DR_NodesWithDRStatus();
                                node.NodeName = name;
                                node.MostRecentSuccessfulDRBackup = GetDateTime(rdr, "exectime");

                                tapes = new List<TapeInfo>();
                                tapes.Add(new TapeInfo()
                                {
                                    TapeName = GetString(rdr, "tapename"),
                                    TapeRandomId = GetInt32(rdr, "randomid"),
                                    TapeSequence = GetInt32(rdr, "seqnum"),
                                    SerialNumber = GetString(rdr, "serialnum")
                                });

                                nodes.Add(node);
                            }
                            else if (node.NodeName != name)
                            {
                                // A new name means the previous node is complete. Grouping only
                                // works because the SQL sorts by r1.nodename, which keeps each
                                // node's rows together. Example: rows (A,t1),(A,t2),(B,t3) give A
                                // the tapes [t1,t2], and B gets [t3] after the loop.
                                node.TapeForMostRecentSuccessfulDRBackup = tapes.ToArray();
                                tapes.Clear();

                                node = new DR_NodesWithDRStatus();
                                node.NodeName = name;
                                node.MostRecentSuccessfulDRBackup = GetDateTime(rdr, "exectime");

                                tapes.Add(new TapeInfo()
                                {
                                    TapeName = GetString(rdr, "tapename"),
                                    TapeRandomId = GetInt32(rdr, "randomid"),
                                    TapeSequence = GetInt32(rdr, "seqnum"),
                                    SerialNumber = GetString(rdr, "serialnum")
                                });

                                nodes.Add(node);
                            }
                            else
                            {
                                // Same node as the previous row: another tape of the same backup.
                                tapes.Add(new TapeInfo()
                                {
                                    TapeName = GetString(rdr, "tapename"),
                                    TapeRandomId = GetInt32(rdr, "randomid"),
                                    TapeSequence = GetInt32(rdr, "seqnum"),
                                    SerialNumber = GetString(rdr, "serialnum")
                                });
                            }
                        }

                        // The last node's tapes are assigned here, because no later name change
                        // triggers it inside the loop.
                        if (node != null && tapes != null)
                        {
                            node.TapeForMostRecentSuccessfulDRBackup = tapes.ToArray();
                        }

                        rdr.Close();

                        // With no rows, node stays null and an empty array is returned.
                        return nodes.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns nodes whose latest qualifying backup job in the window did not produce a
        /// DR-ready backup, with that job's name, number, id and whether the whole node was
        /// selected. The parameters argument is not read here.
        /// </summary>
        public DR_NodesWithoutDRStatus[] DR_GetNodesWithoutDRStatus(int days, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            DateTime startdate = GetStartDate(days);
            DateTime currentdate = DateTime.Now;

            string having;
            if (!isAgentFilterEnabled)
            {
                // Same host join fragment as in the DR-ready query. Here it is placed into the SQL
                // twice.
                having = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0}",
                                GetNodesPatternEscape(),
                                tierStr,
                                GroupFilterString(filter.Group));
            }
            else
            {
                having = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost
                                        {3} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005",
                                        GetNodesPatternEscape(),
                                        tierStr,
                                        versionStr,
                                        GroupFilterString(filter.Group));
            }

            if (filter.Tier >= 0)
            {
                having = string.Format("{0} and h.tier = ? ", having);
            }

            try
            {
                using (WindowsImpersonationContext winImpersonationContext = Impersonate())
                {
                    using (OdbcConnection odbcConn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = odbcConn;
                        cmd.CommandTimeout = commandTimeOut;
                        // "total" takes each node's most recent job in the window (status 1 or 4,
                        // or DRBackup 1, 3 or 4) by matching n.exectime to the per-node maximum.
                        // "withDR" is the set of DR-ready nodes. The left join with
                        // "withDR.nodename is null" keeps only nodes that are not DR-ready. If
                        // several jobs share a node's latest exectime, that node can appear once
                        // per job.
                        cmd.CommandText = string.Format(@"select total.* from 
                                                            (select distinct dbo.GetNodeName(n.nodename) nodename, j.no, j.id, n.isFullySelected, j.comment 
                                                            from asnode n
                                                            inner join asjob j on n.masterjobid = j.id
                                                            {0}
                                                            inner join 
	                                                            (select dbo.GetNodeName(nodename) nodename, max(exectime) exectime from asnode 
	                                                            where jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
		                                                            and (status in (1, 4) or DRBackup in (1,3,4))
                                                                    and exectime >= ? and exectime < ?
	                                                            group by dbo.GetNodeName(nodename)
	                                                            )r on r.nodename = dbo.GetNodeName(n.nodename)
                                                            where n.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) and (n.status in (1, 4) or n.DRBackup in (1,3,4))
                                                                and n.exectime = r.exectime) as total
                                                            left join
                                                            (
                                                            select distinct dbo.GetNodeName(n.nodename) nodename
                                                            from asnode n
                                                            {0}
                                                            inner merge join {1} p on h.rhostname = dbo.GetNodeName(p.path)
                                                            inner join asjobmap on asjobmap.masterslaveflag = n.masterjobid
                                                            inner join astpses on astpses.jobid = asjobmap.jobid and astpses.type <> 110 and astpses.srchostid = p.id                                                            
                                                            where n.DRBackup in (3, 4) and n.status in (1, 4) 
                                                                and n.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
                                                                and exectime >= ? and exectime < ?
                                                            ) withDR
                                                            on total.nodename = withDR.nodename
                                                            where withDR.nodename is null",
                                                            having,
                                                            GetPathnameTableEx());

                        odbcConn.Open();

                        // The placeholders appear in this order: fragment in total, dates in
                        // total's inner subquery, fragment in withDR, dates in withDR. So filter
                        // and date parameters are added twice, in this sequence.
                        AddNodeFilterParameters(cmd, filter);
                        cmd.Parameters.Add(new OdbcParameter("@start", startdate));
                        cmd.Parameters.Add(new OdbcParameter("@end", currentdate));

                        AddNodeFilterParameters(cmd, filter);
                        cmd.Parameters.Add(new OdbcParameter("@start", startdate));
                        cmd.Parameters.Add(new OdbcParameter("@end", currentdate));

                        TraceOdbcCommand(cmd);

                        OdbcDataReader rdr = cmd.ExecuteReader();
                        List<DR_NodesWithoutDRStatus> nodes = new List<DR_NodesWithoutDRStatus>();
                        while (rdr.Read())
                        {
                            DR_NodesWithoutDRStatus node = new DR_NodesWithoutDRStatus();
                            node.NodeName = GetString(rdr, "nodename");
                            node.MostRecentBackupJobName = GetString(rdr, "comment");
                            node.MostRecentBackupJobNumber = GetInt32(rdr, "no");
                            node.MostRecentBackupJobId = GetInt32(rdr, "id");

                            // Only a stored value of 1 means the full node was selected. Any other
                            // value maps to false.
                            short isFullySelected = GetInt16(rdr, "isFullySelected");
                            if (isFullySelected == 1)
                            {
                                node.IsFullNodeInMostRecentBackup = true;
                            }
                            else
                            {
                                node.IsFullNodeInMostRecentBackup = false;
                            }

                            nodes.Add(node);
                        }

                        rdr.Close();

                        // With no rows, an empty array is returned.
                        return nodes.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns two counts for the window: nodes with a DR-ready backup and nodes without one.
        /// Both are counted as distinct node names after the host filter.
        /// </summary>
        public DR_NodeDRStatus[] DR_GetNodeStatus(int days, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            DateTime startdate = GetStartDate(days);
            DateTime currentdate = DateTime.Now;

            string having;
            if (!isAgentFilterEnabled)
            {
                having = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0}",
                                GetNodesPatternEscape(),
                                tierStr,
                                GroupFilterString(filter.Group));
            }
            else
            {
                having = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost
                                        {3} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005",
                                    GetNodesPatternEscape(),
                                    tierStr,
                                    versionStr,
                                    GroupFilterString(filter.Group));
            }

            if (filter.Tier >= 0)
            {
                having = string.Format("{0} and h.tier = ? ", having);
            }

            try
            {
                using (WindowsImpersonationContext winImpersonationContext = Impersonate())
                {
                    using (OdbcConnection odbcConn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = odbcConn;
                        cmd.CommandTimeout = commandTimeOut;
                        // One row with two scalar subqueries. "total" counts nodes with any
                        // qualifying job, and "withDR" counts nodes with a DR-ready job. Both are
                        // cast to int so the reader can read them with GetInt32.
                        cmd.CommandText = string.Format(@"select 
                                                            cast((select count(distinct dbo.GetNodeName(nodename)) from asnode n inner join asjobmap on n.masterjobid = asjobmap.masterslaveflag
                                                            {0} 
                                                            where n.exectime >= ? and n.exectime < ? and n.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) and (n.status in (1, 4) or n.DRBackup in (1,3,4))) as int) as total,
                                                            cast((
                                                            select count(distinct dbo.GetNodeName(n.nodename))
                                                            from asnode n
                                                            {0}
                                                            inner merge join {1} p on h.rhostname = dbo.GetNodeName(p.path)
                                                            inner join asjobmap on asjobmap.masterslaveflag = n.masterjobid
                                                            inner join astpses on astpses.jobid = asjobmap.jobid and astpses.type <> 110 and astpses.srchostid = p.id                                                            
                                                            where n.exectime >= ? and n.exectime < ? and n.DRBackup in (3, 4) and n.status in (1, 4) and n.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
                                                            ) as int) as withDR",
                                                            having,
                                                            GetPathnameTableEx());

                        odbcConn.Open();

                        // The placeholders run fragment, dates, fragment, dates across the two
                        // subqueries, so the filter/date pair is bound twice in that order.
                        AddNodeFilterParameters(cmd, filter);
                        cmd.Parameters.Add(new OdbcParameter("@start", startdate));
                        cmd.Parameters.Add(new OdbcParameter("@end", currentdate));
                        AddNodeFilterParameters(cmd, filter);
                        cmd.Parameters.Add(new OdbcParameter("@start", startdate));
                        cmd.Parameters.Add(new OdbcParameter("@end", currentdate));
                        TraceOdbcCommand(cmd);

                        OdbcDataReader rdr = cmd.ExecuteReader();

                        // Index 0 is always DRReady and index 1 is always DRNotReady. Both start
                        // at zero before the counts are read.
                        DR_NodeDRStatus[] status = new DR_NodeDRStatus[2]
                        {
                            new DR_NodeDRStatus() { Count = 0, Status = DR_Status.DRReady },
                            new DR_NodeDRStatus() { Count = 0, Status = DR_Status.DRNotReady }
                        };

                        rdr.Read();
                        status[0].Count = GetInt32(rdr, "withDR");
                        // The not-ready count is derived by subtraction. Example: total 10 and
                        // withDR 7 give DRReady 7 and DRNotReady 3.
                        status[1].Count = GetInt32(rdr, "total") - status[0].Count;

                        rdr.Close();

                        return status;
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Passes straight to the native ASCore check, with no tracing, impersonation or database
        /// access.
        /// </summary>
        public bool DR_IsDROptionInstalled()
        {
            return ASCore.IsDRInstalled();
        }

        #endregion

        /// <summary>
        /// Starts a transaction as plain SQL on the given open connection, not through
        /// OdbcTransaction. Work must run on this same connection afterwards, and must end with
        /// DBCommit or DBRollBack.
        /// </summary>
        private void DBBeginTransaction(OdbcConnection odbcConn)
        {
            OdbcCommand beginTransactionCommand = odbcConn.CreateCommand();
            beginTransactionCommand.CommandText = "BEGIN TRANSACTION";
            beginTransactionCommand.CommandTimeout = commandTimeOut;
            TraceOdbcCommand(beginTransactionCommand);
            beginTransactionCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Commits the transaction opened by DBBeginTransaction on this same connection.
        /// </summary>
        private void DBCommit(OdbcConnection odbcConn)
        {
            OdbcCommand commitCommand = odbcConn.CreateCommand();
            commitCommand.CommandText = "COMMIT";
            commitCommand.CommandTimeout = commandTimeOut;
            TraceOdbcCommand(commitCommand);
            commitCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Rolls back the transaction opened by DBBeginTransaction on this same connection.
        /// </summary>
        private void DBRollBack(OdbcConnection odbcConn)
        {
            OdbcCommand command = odbcConn.CreateCommand();
            command.CommandText = "ROLLBACK";
            command.CommandTimeout = commandTimeOut;
            TraceOdbcCommand(command);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads the last identity value generated in this connection's session. Call it on the
        /// same connection right after the insert whose key is needed, because a later insert in
        /// the session changes the value.
        /// </summary>
        private int GetIdentityValue(OdbcConnection odbcConn)
        {
            OdbcCommand getIdentityCommand = odbcConn.CreateCommand();
            // @@IDENTITY is not limited to the current scope, so an insert made by a trigger can
            // also change what it returns.
            getIdentityCommand.CommandText = "SELECT @@IDENTITY AS 'Identity'";
            getIdentityCommand.CommandTimeout = commandTimeOut;
            TraceOdbcCommand(getIdentityCommand);
            using (OdbcDataReader oddbdataReader = getIdentityCommand.ExecuteReader())
            {
                oddbdataReader.Read();
                return GetInt32(oddbdataReader, "Identity");
            }
        }

        /// <summary>
        /// Returns true when the user already has another schedule row in as_dashboard_schedule
        /// with the same name. The count query binds UserId and Name as positional parameters.
        /// </summary>
        private bool IsNameConflict(OdbcConnection odbcConn, int userId, Schedule schedule)
        {
            string conflictSql = string.Format("SELECT COUNT(*) AS Count FROM as_dashboard_schedule \nWHERE UserId = ? AND Name = ?", userId, schedule.Name);
            // An Id of -1 is treated as a schedule with no stored row. For any other Id, that row
            // is excluded so that saving a schedule under its own name is not a conflict.
            if (schedule.Id != -1)
            {
                conflictSql += @" AND id <> ?";
            }

            OdbcCommand conflictCommand = odbcConn.CreateCommand();
            conflictCommand.CommandTimeout = commandTimeOut;
            conflictCommand.CommandText = conflictSql;
            // These Add calls follow the placeholder order UserId, Name, then the optional id.
            conflictCommand.Parameters.Add(new OdbcParameter("@UserId", Convert.ToInt32(userId)));
            conflictCommand.Parameters.Add(new OdbcParameter("@ScheduleName", schedule.Name));
            if (schedule.Id != -1)
            {
                conflictCommand.Parameters.Add(new OdbcParameter("@ExcludeScheduleId", schedule.Id));
            }
            TraceOdbcCommand(conflictCommand);
            using (OdbcDataReader oddbdataReader = conflictCommand.ExecuteReader())
            {
                oddbdataReader.Read();
                // Any matching row, one or more, counts as a conflict.
                return (GetInt32(oddbdataReader, "Count") != 0);
            }
        }

        /// <summary>
        /// Never returns normally. It always throws, so callers can use it to abort a service call
        /// with a WCF fault.
        /// </summary>
        private void ReportError(ErrorCode errorCode)
        {
            // The fault code is the enum's numeric value as a string, for example "5" for a member
            // whose value is 5. The fault reason is always "ServiceFault".
            FaultCode faultcode = new FaultCode(((int)errorCode).ToString());
            throw new FaultException("ServiceFault", faultcode);
        }
    }
}

/*
 * Builds and runs reporting queries over ODBC against the backup catalog: per-server workload
 * totals, per-server daily workload, and two node encryption summaries. Each method first composes
 * a node filter join that keeps visible hosts matching a LIKE pattern, optionally a minimum agent
 * version and a tier. It then embeds that join in a larger SQL statement and opens a connection
 * under the context returned by Impersonate. Values are bound to the statement's positional ?
 * markers in the order they appear in the text. The readers' rows are then folded into transfer
 * objects. The class fields connectionString, commandTimeOut, dbType, isAgentFilterEnabled,
 * tierStr and versionStr control each query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Odbc;
using System.Data;
using System.ServiceModel;
using System.Security.Principal;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Text.RegularExpressions;
using System.Reflection;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.PInvoke;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        #region IDBService 成员

        /// <summary>
        /// Returns one WorkloadReport per backup server, summing session minutes and data size over
        /// the window from GetStartDate(days) to now; the parameters argument is not read here.
        /// </summary>
        public WorkloadReport[] QueryWorkloadReport(int days, BackupMethod method, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            DateTime startDate = GetStartDate(days);
            DateTime endDate = DateTime.Now;

            string nodeClause;
            // The derived table h groups ashost rows by rhostname and keeps a host only if at
            // least one of its rows has IsVisible 1 or 3; sessions are then tied to a host by
            // comparing dbo.GetNodeName of the source path with rhostname, and the LIKE marker
            // takes a pattern value bound later.
            if (!isAgentFilterEnabled)
            {
                nodeClause = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier
                                        from ashost {2} group by rhostname having sum(case IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(T2.path) = h.rhostname and h.rhostname like ? {0} ",
                                            GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                // With the agent filter on, h also exposes the versionStr expression as version,
                // and hosts below the fixed version threshold are dropped; the SQL text gains no
                // extra marker, so the bound parameters are the same as in the other branch.
                nodeClause = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost {3} group by rhostname having sum(case IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(T2.path) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005",
                                            GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }
            // A negative Tier means no tier restriction; otherwise one more ? marker is appended
            // after the LIKE marker, so the bound node filter values must include the tier in that
            // position.
            if (filter.Tier >= 0)
            {
                nodeClause = String.Format("{0} and h.tier = ? ", nodeClause);
            }

            StringBuilder query = new StringBuilder();
            query.Append("SELECT s.hostname AS BackupServer, ");
            query.Append("SUM(DATEDIFF(minute, s.starttime, s.endtime)) AS ElapsedMinutes, ");
            // The AND keeps only the low 32 bits of totalkb before dividing by 1,048,576, so a
            // totalkb of 2,097,152 contributes 2.00 to TotalGB.
            query.Append("SUM((convert(bigint, 0xffffffff) & s.totalkb) / (1024.00 * 1024.00)) AS TotalGB ");
            // The two branches differ only in how aspathname is qualified: bare for the embedded
            // database, through the aspath database's dbo schema otherwise.
            if (dbType == PInvoke.ASDB.DatabaseType.EMBEDDED)
            {
                query.AppendFormat("FROM astpses s inner join aspathname T2 on s.srchostid = T2.id {0} ", nodeClause);
            }
            else
            {
                query.AppendFormat("FROM astpses s inner join aspath.dbo.aspathname T2 on s.srchostid = T2.id {0} ", nodeClause);
            }           
            // Sessions of type 110 are excluded, and the start-time window is half-open, so a
            // session starting exactly at endDate is not counted.
            query.Append("WHERE s.type <> 110 AND s.starttime >= ? ");
            query.Append("AND s.starttime < ? ");
            // Each case narrows the sessions to a fixed list of method codes; the lists must stay
            // identical to the ones in QueryWorkloadDetailReport so both reports agree.
            switch (method)
            {
                case BackupMethod.FULL:
                    query.Append("AND s.method in (");
                    query.Append("1,5,6,10,11,21,28,31,32,33,34,35,36, 40,39,43,44,46,47,48,49,58,61,62,63,64,68,70,71");
                    query.Append(") ");
                    break;
                case BackupMethod.INCREMENTAL:
                    query.Append("AND s.method in (");
                    query.Append("4,7,12,24,29,37,41,50,51,52,53,54,55,56,57,59");
                    query.Append(") ");
                    break;
                case BackupMethod.DIFFERENTIAL:
                    query.Append("AND s.method in (");
                    query.Append("2,3,13,22,23,38,42,45,60,69,72");
                    query.Append(") ");
                    break;
                // ALL appends no condition, so sessions of every method code are summed.
                case BackupMethod.ALL:
                    break;
            }            

            // Grouping by hostname yields exactly one row per backup server, and the ORDER BY
            // makes the returned array sorted by server name.
            query.Append("GROUP BY s.hostname ");            
            query.Append("ORDER BY BackupServer");
                        
            // The query runs under the context returned by Impersonate; a using block accepts a
            // null context, which is why the Undo call below is guarded.
            using (WindowsImpersonationContext ctx = Impersonate())
            {
                using (OdbcConnection conn = new OdbcConnection(connectionString))
                {
                    conn.Open();

                    OdbcCommand cmd = conn.CreateCommand();
                    cmd.CommandTimeout = commandTimeOut;
                    cmd.CommandText = query.ToString();
                    // ODBC binds ? markers by position, not by name, and the node clause's markers
                    // come before the WHERE clause in the text, so the node filter values must be
                    // added before the two dates.
                    AddNodeFilterParameters(cmd, filter);

                    // The names @from and @to only label the values; what matters is that start
                    // comes before end, matching the order of the two start-time markers.
                    cmd.Parameters.Add(new OdbcParameter("@from", startDate));
                    cmd.Parameters.Add(new OdbcParameter("@to", endDate));

                    TraceOdbcCommand(cmd);

                    List<WorkloadReport> data = new List<WorkloadReport>();
                    // CloseConnection makes closing the reader also close the connection, so the
                    // later conn.Close is a repeat call on an already closed connection.
                    OdbcDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    while (dr.Read())
                    {
                        WorkloadReport item = new WorkloadReport();

                        // Column lookups are by the aliases given in the SELECT list, so renaming
                        // an alias in the SQL requires renaming it here too.
                        String backupServer = GetString(dr, "BackupServer");
                        int elapasedMinutes = GetInt32(dr, "ElapsedMinutes");
                        double totalGB = GetDouble(dr, "TotalGB");

                        //monthly chart
                        item.BackupServer = backupServer;
                        item.ElapsedMinutes = elapasedMinutes;
                        item.TotalGB = totalGB;
                        data.Add(item);
                    }
                    dr.Close();

                    conn.Close();

                    // Undo ends the impersonation only on this success path; it is skipped when
                    // Impersonate returned no context.
                    if (ctx != null)
                    {
                        ctx.Undo();
                    }

                    ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
                    return data.ToArray();
                }
            }
        }

        /// <summary>
        /// Returns one WorkloadDetailReport per backup server, each holding one
        /// WorkloadReportByMachine per calendar day of the window, with zero values for days
        /// without sessions.
        /// </summary>
        public WorkloadDetailReport[] QueryWorkloadDetailReport(int days, BackupMethod method, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            DateTime endDate = DateTime.Now;
            DateTime startDate = GetStartDate(days);


            string nodeClause;
            if (!isAgentFilterEnabled)
            {
                nodeClause = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost {2} group by rhostname having sum(case IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(T2.path) = h.rhostname and h.rhostname like ? {0} ",
                                            GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                nodeClause = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost {3} group by rhostname having sum(case IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(T2.path) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005",
                                            GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }
            if (filter.Tier >= 0)
            {
                nodeClause = String.Format("{0} and h.tier = ? ", nodeClause);
            }

            StringBuilder query = new StringBuilder();
            query.Append("SELECT s.hostname AS BackupServer, ");
            // Style 112 formats the start time as yyyymmdd, and converting that back to datetime
            // drops the time of day, so every session maps to midnight of its day; these values
            // match the dictionary keys built below.
            query.Append("CONVERT(datetime, CONVERT(varchar, s.starttime, 112), 120) AS Date, ");
            query.Append("SUM(DATEDIFF(minute, s.starttime, s.endtime)) AS ElapsedMinutes, ");
            query.Append("SUM((convert(bigint, 0xffffffff) & s.totalkb) / (1024.00 * 1024.00)) AS TotalGB ");
            if (dbType == PInvoke.ASDB.DatabaseType.EMBEDDED)
            {
                query.AppendFormat("FROM astpses s inner join aspathname T2 on s.srchostid = T2.id {0} ", nodeClause);
            }
            else
            {
                query.AppendFormat("FROM astpses s inner join aspath.dbo.aspathname T2 on s.srchostid = T2.id {0} ", nodeClause);
            }
            query.Append("WHERE s.type <> 110 AND s.starttime >= ? ");
            query.Append("AND s.starttime < ? ");
            switch (method)
            {
                case BackupMethod.FULL:
                    query.Append("AND s.method in (");
                    query.Append("1,5,6,10,11,21,28,31,32,33,34,35,36, 40, 39,43,44,46,47,48,49,58,61,62,63,64,68,70,71");
                    query.Append(") ");
                    break;
                case BackupMethod.INCREMENTAL:
                    query.Append("AND s.method in (");
                    query.Append("4,7,12,24,29,37,41,50,51,52,53,54,55,56,57,59");
                    query.Append(") ");
                    break;
                case BackupMethod.DIFFERENTIAL:
                    query.Append("AND s.method in (");
                    query.Append("2,3,13,22,23,38,42,45,60,69,72");
                    query.Append(") ");
                    break;
                case BackupMethod.ALL:
                    break;
            }            
            // Grouping by server and day gives at most one row per pair, and ordering by server
            // keeps each server's rows contiguous, which the fold loop below depends on.
            query.Append("GROUP BY s.hostname, CONVERT(datetime, CONVERT(varchar, s.starttime, 112), 120) ");
            query.Append("ORDER BY BackupServer, Date");

            using (WindowsImpersonationContext ctx = Impersonate())
            {
                using (OdbcConnection conn = new OdbcConnection(connectionString))
                {
                    conn.Open();

                    OdbcCommand cmd = conn.CreateCommand();
                    cmd.CommandTimeout = commandTimeOut;
                    cmd.CommandText = query.ToString();
                    AddNodeFilterParameters(cmd, filter);

                    // AddWithValue binds the same way as the Add calls in QueryWorkloadReport;
                    // only the order of the two values matters.
                    cmd.Parameters.AddWithValue("@from", startDate);
                    cmd.Parameters.AddWithValue("@to", endDate);

                    TraceOdbcCommand(cmd);

                    List<WorkloadDetailReport> data = new List<WorkloadDetailReport>();
                    OdbcDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    // item is the report for the server whose rows are currently being read, and
                    // daily is its date-keyed buffer; both are replaced whenever the server name
                    // changes.
                    WorkloadDetailReport item = null;
                    Dictionary<DateTime, WorkloadReportByMachine> daily = null;

                    /*
                     * because start date is different from backup date, add one more day to make sure there is enough dates
                     * for chart.
                     */
                    if (startDate.Date != startDate)
                    {
                        // For example, days 7 with a start at 10:30 becomes 8, so the buffer
                        // covers nine dates from the start date's midnight, and the partial last
                        // day of the window still has a slot.
                        days += 1;
                    }

                    while (dr.Read())
                    {
                        String currentBackupServer = GetString(dr, "BackupServer");
                        DateTime date = GetDateTime(dr, "Date");
                        int elapasedMinutes = GetInt32(dr, "ElapsedMinutes");
                        double totalGB = GetDouble(dr, "TotalGB");

                        // Because rows arrive sorted by server, a change of name means the
                        // previous server is finished; this only holds while the ORDER BY keeps
                        // BackupServer first.
                        if (item == null || item.BackupServer != currentBackupServer)
                        {
                            if (item != null)
                            {
                                // The finished server's buffer is copied into its report before
                                // the buffer variable is replaced, so no day slot is lost.
                                item.ReportByMachine.AddRange(daily.Values);
                            }

                            item = new WorkloadDetailReport();                           
                            item.BackupServer = currentBackupServer;
                            data.Add(item);
                            daily = new Dictionary<DateTime, WorkloadReportByMachine>();

                            // The loop runs days + 1 times, creating one zero-valued entry per
                            // calendar day starting at the start date's midnight, so days without
                            // sessions still appear in the chart.
                            for (int i = 0; i <= days; i++)
                            {
                                WorkloadReportByMachine machine = new WorkloadReportByMachine();
                                machine.Date = startDate.Date.AddDays(i);
                                daily.Add(machine.Date, machine);
                            }
                        }
                        

                        //monthly chart by machine
                        if (daily.ContainsKey(date))
                        {
                            // Rows whose day has no pre-created slot are ignored; assignment
                            // instead of addition is enough because each server and day pair
                            // occurs once.
                            daily[date].ElapsedMinutes = elapasedMinutes;
                            daily[date].TotalGB = totalGB;                            
                        }
                    }
                    dr.Close();

                    // The last server's buffer is never flushed inside the loop, so it is added
                    // here; with no rows at all, item stays null and the result is empty.
                    if (item != null)
                    {
                        item.ReportByMachine.AddRange(daily.Values);             
                    }
                    
                    conn.Close();

                    if (ctx != null)
                    {
                        ctx.Undo();
                    }

                    ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
                    return data.ToArray();
                }
            }
        }

        /// <summary>
        /// Counts nodes that had backup activity in the window, returning exactly two entries:
        /// nodes with at least one encrypted session and nodes with none.
        /// </summary>
        public NER_NodeEncryptionStatus[] NER_GetNodeEncryptionStatus(int days, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            DateTime startDate = GetStartDate(days);            
            DateTime endDate = DateTime.Now;
            string nodeClause;
            if (!isAgentFilterEnabled)
            {
                // Here the host join compares dbo.GetNodeName of asnode.nodename with rhostname,
                // because this clause is placed directly after the asnode table in the query.
                nodeClause = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(asnode.nodename) = h.rhostname and h.rhostname like ? {0}",
                                            GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                nodeClause = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost
                                        {3} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(asnode.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005",
                                            GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }
            if (filter.Tier >= 0)
            {
                nodeClause = String.Format("{0} and h.tier = ? ", nodeClause);
            }

            // The finally block writes the exit trace on every return and on any exception thrown
            // while querying.
            try
            {
                using (WindowsImpersonationContext ctx = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        // The node clause is inserted twice: once for the outer asnode and once
                        // inside the subquery that collects distinct job ids for matching nodes in
                        // the window; the sessions subquery keeps status 1 or 4 and type other
                        // than 110, and the outer sum counts sessions with encr_loc 1, 2 or 3 per
                        // host. The pathname table text is aliased aspathname, and the force order
                        // hint makes SQL Server join the tables in the written order.
                        cmd.CommandText = String.Format(@"
							select
								h.rhostname,
								sum( case sessions.encr_loc when 1 then 1 when 2 then 1 when 3 then 1 else 0 end ) Encrypted 
							from asnode
							{0}
							inner join asjobmap
								on asjobmap.masterslaveflag = asnode.masterjobid
							inner join (
									select distinct astpses.jobid, astpses.encr_loc, aspathname.path
									from (
											select distinct asjobmap.jobid
											from asnode
											{0}
											inner join asjobmap
												on asjobmap.masterslaveflag = asnode.masterjobid
											where asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51)
												and asnode.exectime >= ?
												and asnode.exectime < ?
										) node_and_jobs
									inner join astpses
										on astpses.jobid = node_and_jobs.jobid
											and astpses.status in (1, 4)
											and astpses.type <> 110
									inner join {1} aspathname
										on aspathname.id = astpses.srchostid
								) sessions
								on sessions.jobid = asjobmap.jobid
									and dbo.GetNodeName( sessions.path ) = h.rhostname
							where asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51)
								and asnode.exectime >= ?
								and asnode.exectime < ?
							group by h.rhostname
							option (force order)
							", nodeClause, GetPathnameTable());                        

                        // The connection is opened after the command text is set; nothing is
                        // executed until ExecuteReader.
                        conn.Open();

                        // The node clause appears twice in the text before any date marker, so the
                        // node filter values are bound twice in a row to fill both sets of
                        // positional markers.
                        AddNodeFilterParameters(cmd, filter);
                        AddNodeFilterParameters(cmd, filter);

                        // The inner subquery's start and end markers precede the outer WHERE
                        // clause's, so the same pair is bound twice, inner pair first.
                        cmd.Parameters.Add(new OdbcParameter("@start", startDate));
                        cmd.Parameters.Add(new OdbcParameter("@end", endDate));

                        cmd.Parameters.Add(new OdbcParameter("@start", startDate));
                        cmd.Parameters.Add(new OdbcParameter("@end", endDate));

                        TraceOdbcCommand(cmd);

                        OdbcDataReader dr = cmd.ExecuteReader();

                        // Index 0 always holds the encrypted count and index 1 the unencrypted
                        // count, both starting at zero, so an empty result still returns two
                        // entries.
                        NER_NodeEncryptionStatus[] data = new NER_NodeEncryptionStatus[2];
                        data[0] = new NER_NodeEncryptionStatus() { Count = 0, EncryptionStatus = NER_EncyptionStatus.ENCRYPTED };
                        data[1] = new NER_NodeEncryptionStatus() { Count = 0, EncryptionStatus = NER_EncyptionStatus.UNENCRYPTED };
                        while (dr.Read())
                        {
                            int encrypted = GetInt32(dr, "Encrypted");

                            // Each row is one host, so a host with three encrypted sessions still
                            // increases the encrypted count by one.
                            if (encrypted > 0)
                            {
                                data[0].Count++;
                            }
                            else
                            {
                                data[1].Count++;
                            }
                        }
                        dr.Close();
                        return data;
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns one entry per node that had at least one encrypted session in the window,
        /// describing which encryption locations and strengths were used and whether session
        /// passwords were involved.
        /// </summary>
        public NER_NodeWithEncryptedSessionsStatus[] NER_GetNodeStatusWithEncryptedSessions(int days, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            DateTime startDate = GetStartDate(days);
            DateTime endDate = DateTime.Now;
            string nodeClause;
            if (!isAgentFilterEnabled)
            {
                // The host join uses the alias n1 for asnode, matching the FROM clause of the
                // statements below.
                nodeClause = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(n1.nodename) = h.rhostname and h.rhostname like ? {0}",
                                            GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                nodeClause = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost
                                        {3} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(n1.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005",
                                            GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }
            if (filter.Tier >= 0)
            {
                nodeClause = String.Format("{0} and h.tier = ? ", nodeClause);
            }

            try
            {
                using (WindowsImpersonationContext ctx = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        // Both statements are identical except for the qualification of
                        // aspathname, bare for the embedded database and through the aspath
                        // database otherwise; any change to one must be made to the other.
                        if (dbType == PInvoke.ASDB.DatabaseType.EMBEDDED)
                        {
                            // Per node the query counts sessions by encr_loc and encr_type
                            // combinations, counts sessions with encr_type 1 as pwed and non-null
                            // assguid passwords as stored; the inner join to assguid means only
                            // sessions with an assguid row are counted, and the HAVING clause
                            // drops nodes with no session at encr_loc 1, 2 or 3. The merge and
                            // loop keywords are SQL Server join hints that fix the join algorithm.
                            cmd.CommandText = String.Format(@"select dbo.GetNodeName(n1.nodename) nodename,  
	                                                sum(case encr_loc when 0 then 1 when 4 then 1 else 0 end) n_e,
	                                                sum(case when encr_loc = 1 and encr_type = 2 then 1 else 0 end)na_h,
	                                                sum(case when encr_loc = 1 and encr_type = 3 then 1 else 0 end)na_s,
	                                                sum(case when encr_loc = 2 and encr_type = 2 then 1 else 0 end)ns_h,
	                                                sum(case when encr_loc = 2 and encr_type = 3 then 1 else 0 end)ns_s,
	                                                sum(case when encr_loc = 3 and encr_type = 2 then 1 else 0 end)nm_h,
	                                                sum(case when encr_loc = 3 and encr_type = 3 then 1 else 0 end)nm_s,
	                                                sum(case when encr_type = 1 then 1 else 0 end) pwed,
	                                                sum(case when assguid.password is null then 0 else 1 end) stored
                                                from asnode n1
                                                inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspathname p on s.srchostid = p.id) an
                                                        on dbo.GetNodeName(an.path) = dbo.GetNodeName(n1.nodename) 
                                                inner join asjobmap jm1
                                                    on n1.masterjobid = jm1.masterslaveflag
                                                inner merge join astpses ses1
                                                    on ses1.jobid = jm1.jobid and an.id = ses1.srchostid and ses1.type <> 110
												inner join asjob
													on asjob.id = ses1.jobid -- and asjob.type <> 48
                                                inner join assguid 
                                                    on ses1.id = assguid.sessid
                                                {0}
                                                where ses1.status in (1, 4) 
                                                    and n1.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51)
                                                    and n1.exectime >= ? and n1.exectime < ?
                                                group by dbo.GetNodeName(n1.nodename)
                                                having sum(case ses1.encr_loc when 1 then 1 when 2 then 1 when 3 then 1 else 0 end) > 0",
                                                        nodeClause);
                        }
                        else
                        {
                            cmd.CommandText = String.Format(@"select dbo.GetNodeName(n1.nodename) nodename,  
	                                                sum(case encr_loc when 0 then 1 when 4 then 1 else 0 end) n_e,
	                                                sum(case when encr_loc = 1 and encr_type = 2 then 1 else 0 end)na_h,
	                                                sum(case when encr_loc = 1 and encr_type = 3 then 1 else 0 end)na_s,
	                                                sum(case when encr_loc = 2 and encr_type = 2 then 1 else 0 end)ns_h,
	                                                sum(case when encr_loc = 2 and encr_type = 3 then 1 else 0 end)ns_s,
	                                                sum(case when encr_loc = 3 and encr_type = 2 then 1 else 0 end)nm_h,
	                                                sum(case when encr_loc = 3 and encr_type = 3 then 1 else 0 end)nm_s,
	                                                sum(case when encr_type = 1 then 1 else 0 end) pwed,
	                                                sum(case when assguid.password is null then 0 else 1 end) stored
                                                from asnode n1
                                                inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspath.dbo.aspathname p on s.srchostid = p.id) an
                                                        on dbo.GetNodeName(an.path) = dbo.GetNodeName(n1.nodename) 
                                                inner join asjobmap jm1
                                                    on n1.masterjobid = jm1.masterslaveflag
                                                inner merge join astpses ses1
                                                    on ses1.jobid = jm1.jobid and an.id = ses1.srchostid and ses1.type <> 110
												inner join asjob
													on asjob.id = ses1.jobid -- and asjob.type <> 48
                                                inner join assguid 
                                                    on ses1.id = assguid.sessid
                                                {0}
                                                where ses1.status in (1, 4) 
                                                    and n1.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51)
                                                    and n1.exectime >= ? and n1.exectime < ?
                                                group by dbo.GetNodeName(n1.nodename)
                                                having sum(case ses1.encr_loc when 1 then 1 when 2 then 1 when 3 then 1 else 0 end) > 0",
                                                    nodeClause);
                        }

                        conn.Open();

                        // The node clause sits before the WHERE clause, so its filter values are
                        // bound first, then the start and end of the execution time window.
                        AddNodeFilterParameters(cmd, filter);                        
                        cmd.Parameters.Add(new OdbcParameter("@start", startDate));
                        cmd.Parameters.Add(new OdbcParameter("@end", endDate));

                        TraceOdbcCommand(cmd);
                        OdbcDataReader dr = cmd.ExecuteReader();

                        List<NER_NodeWithEncryptedSessionsStatus> list = new List<NER_NodeWithEncryptedSessionsStatus>();

                        while (dr.Read())
                        {
                            NER_NodeWithEncryptedSessionsStatus data = new NER_NodeWithEncryptedSessionsStatus();
                            data.NodeName = GetString(dr, "nodename");
                            // n_e counts sessions with encr_loc 0 or 4, so a node is reported as
                            // fully encrypted only when no such session exists.
                            data.AllBackupSessionEncrypted = GetInt32(dr, "n_e") == 0;
                            // A single session with a stored password or with encr_type 1 is
                            // enough to set these flags.
                            data.RememberPasswordInDB = GetInt32(dr, "stored") > 0;
                            data.ProtectedBySessionPassword = GetInt32(dr, "pwed") > 0;

                            // Each location can carry both flags: a node with one encr_loc 1
                            // session of encr_type 2 and another of encr_type 3 gets AES256 and
                            // AES128 at the agent; encr_loc 2 maps to server during backup and 3
                            // to server during migration.
                            if (GetInt32(dr, "na_h") > 0) data.EncryptMethodAtAgent |= NER_EncyptionMethod.AES256;
                            if (GetInt32(dr, "na_s") > 0) data.EncryptMethodAtAgent |= NER_EncyptionMethod.AES128;

                            if (GetInt32(dr, "ns_h") > 0) data.EncryptMethodAtServerDuringBackup |= NER_EncyptionMethod.AES256;
                            if (GetInt32(dr, "ns_s") > 0) data.EncryptMethodAtServerDuringBackup |= NER_EncyptionMethod.AES128;

                            if (GetInt32(dr, "nm_h") > 0) data.EncryptMethodAtServerDuringMigration |= NER_EncyptionMethod.AES256;
                            if (GetInt32(dr, "nm_s") > 0) data.EncryptMethodAtServerDuringMigration |= NER_EncyptionMethod.AES128;

                            // Rows follow the grouping by node name, with no ORDER BY, so the list
                            // order is whatever the server returns.
                            list.Add(data);
                        }
                        dr.Close();

                        return list.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }
        #endregion
    }
}

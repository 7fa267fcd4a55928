/*
 * Runs the backup-status reports of the database service over ODBC: which nodes had their last
 * backup fail, how many jobs ended in each status, and the same counts per day. Each method first
 * builds a node-filter SQL fragment from the partial class's shared fields (isAgentFilterEnabled,
 * tierStr, versionStr) and the NodeFilter. The fragment keeps only visible hosts whose name
 * matches a pattern, optionally of one tier. The query then runs on a connection opened under an
 * impersonation context. The fragment is spliced into the query text, and because ODBC binds '?'
 * markers by position, parameters must be added in the order the markers appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Data.Common;
using System.Data.Odbc;
using System.Security.Principal;
using System.Text.RegularExpressions;


using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.PInvoke;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        #region ///// public methods /////

        /// <summary>
        /// Returns one row for each node whose most recent job in the last days window ended in
        /// status 3 or 7. Each row carries the failure count in the window, days since the node's
        /// last status-1 run, job name, makeup status and throughput. The BranchParameter array is
        /// not read here. Entry and exit are traced, with the exit trace in a finally block.
        /// </summary>
        public NodeWhoseLastBackupFailed[] QueryNodesWhoseLastBackupFailed(int days, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, System.Reflection.MethodBase.GetCurrentMethod());
            // The reporting window is [fromDate, toDate): from GetStartDate(days) up to the
            // current local time, matching the >= and < comparisons in the query.
            DateTime fromDate = GetStartDate(days);
            DateTime toDate = DateTime.Now;

            String nodeFilter;

            // The derived table h has one row per host name that has at least one ashost row with
            // IsVisible 1 or 3. The escape text from GetNodesPatternEscape is placed right after
            // 'like ?', so it applies to that pattern marker.
            if (!isAgentFilterEnabled)
            {
                nodeFilter =
                    string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(asn.nodename) = h.rhostname and h.rhostname like ? {0} ",
                        GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                // The agent-filter variant also projects versionStr as h.version and additionally
                // requires it to be at least the fixed threshold, so hosts below it drop out of
                // the join.
                nodeFilter =
                    string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost
                                        {3} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(asn.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005",
                        GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            // A negative tier means no tier restriction; otherwise one more '?' marker is appended
            // after the pattern marker, so it must be bound after the pattern value.
            if (filter.Tier >= 0)
            {
                nodeFilter = string.Format("{0} and h.tier = ? ", nodeFilter);
            }

            try
            {
                // The impersonation scope wraps the connection's whole lifetime, so opening the
                // connection and reading the rows both run under the impersonated identity.
                using (WindowsImpersonationContext impersonationContext = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand sqlCommand = new OdbcCommand();
                        sqlCommand.Connection = connection;
                        sqlCommand.CommandTimeout = commandTimeOut;
                        // For the RMDB database type the path-name table is read unqualified;
                        // otherwise it is addressed as a table in the aspath database.
                        string aspathnametablename = (dbType == ObmeLix.CommunicationFoundation.PInvoke.ASDB.DatabaseType.RMDB) ? "aspathname" : "aspath.dbo.aspathname";

                        // n1 yields, per node name, the latest exectime in the window and fc, the
                        // number of runs with status 3 or 7, restricted by the node filter.
                        // Joining back on that exact exectime with n.status in (3,7) keeps a node
                        // only if its latest run failed. nn gives the latest status-1 run of all
                        // time, so ds is -1 when none exists. Throughput is summed transferred
                        // size divided by total session minutes; the divisor becomes 1 when
                        // minutes sum to zero. The path match or null test also keeps nodes with
                        // no session rows.
                        sqlCommand.CommandText = String.Format(@"select 
								dbo.GetNodeName(n.nodename)	nodename, 
								n.exectime,	
								n.masterjobid, 
								n1.fc, 
								j.comment, 
								j.makeupJobStatus,
								(case when nn.exectime is null then	-1 else	datediff(day, nn.exectime, getdate()) end) ds, 
								sum(convert(bigint,	0xffffffff)	& s.totalkb	/ 1024)	/ 
									(case when sum(datediff(minute,	s.starttime, s.endtime)) = 0 then 1	
										  else sum(datediff(minute,	s.starttime, s.endtime)) end) throughput
							from asnode	n
								inner join (
										select 
											dbo.GetNodeName(asn.nodename) nodename,	
											max(asn.exectime) exectime,	
											sum(case asn.status	when 3 then	1 when 7 then 1	else 0 end)	fc 
										from asnode asn
											{0}
										where asn.exectime >= ? and asn.exectime < ? and
											asn.jobtype	IN (0, 1, 2, 3,	4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51)
										group by dbo.GetNodeName(asn.nodename))	n1
									on dbo.GetNodeName(n.nodename) = n1.nodename and 
										n.exectime = n1.exectime and 
										n.status in	(3,	7)
								inner join asjob j
									on j.id	= n.masterjobid
								LEFT merge JOIN (
										SELECT 
											dbo.GetNodeName(asnode.nodename) nodename, 
											MAX(asnode.exectime) exectime
										FROM asnode
										WHERE asnode.status	= 1
										GROUP BY dbo.GetNodeName(asnode.nodename)) nn
									ON nn.nodename = dbo.GetNodeName(n.nodename)
								inner join asjobmap jm
									on jm.masterslaveflag = n.masterjobid
								left join astpses s
									on s.jobid = jm.jobid and s.starttime <> s.endtime and s.type <> 110
								left join " + aspathnametablename + @" an
									on an.id =	s.srchostid
                            where dbo.GetNodeName(an.path)	= dbo.GetNodeName(n.nodename) or an.path is null
							group by dbo.GetNodeName(n.nodename), n.exectime, n.masterjobid, n1.fc,	
								j.comment, j.makeupJobStatus, nn.exectime", nodeFilter);

                        connection.Open();

                        // The node filter's '?' markers come inside n1, before the exectime
                        // markers, so its parameters must be bound before @from and @to. The names
                        // given to ODBC parameters do not affect the binding.
                        AddNodeFilterParameters(sqlCommand, filter);

                        sqlCommand.Parameters.Add(new OdbcParameter("@from", fromDate));
                        sqlCommand.Parameters.Add(new OdbcParameter("@to", toDate));

                        TraceOdbcCommand(sqlCommand);

                        // The reader is not in a using block; it is closed explicitly after the
                        // loop, and the connection is disposed on return.
                        OdbcDataReader dataReader = sqlCommand.ExecuteReader();
                        List<NodeWhoseLastBackupFailed> nodeList = new List<NodeWhoseLastBackupFailed>();

                        while (dataReader.Read())
                        {
                            NodeWhoseLastBackupFailed node = new NodeWhoseLastBackupFailed();
                            // ds is -1 when the node never had a status-1 run; otherwise it is
                            // whole days from that run until now, per the query's datediff.
                            node.DaysSinceLastSuccess = GetInt32(dataReader, "ds");
                            node.FailureCount = GetInt32(dataReader, "fc");
                            node.FailureTime = GetDateTime(dataReader, "exectime");
                            node.JobId = GetInt32(dataReader, "masterjobid");
                            node.JobName = GetString(dataReader, "comment");
                            node.MakeupJobStatus = (MakeupJobStatus)GetInt32(dataReader, "makeupJobStatus");
                            node.NodeName = GetString(dataReader, "nodename");
                            // For a node with 2048 KB moved over 2 session minutes, the query
                            // gives 2048/1024 = 2 divided by 2, which is 1 per minute.
                            node.Throughput = GetDouble(dataReader, "throughput");

                            nodeList.Add(node);
                        }

                        dataReader.Close();

                        return nodeList.ToArray();
                    }
                }
            }
            finally
            {
                // Runs on both normal return and exception, so every traced entry gets a matching
                // exit trace.
                ASTrace.Trace(ASEvents.V000005, System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Counts, per job status, the common jobs whose latest master run in the window matches
        /// the server, backup type, node filter and job-name pattern. The BranchParameter array is
        /// not read.
        /// </summary>
        public BackupJobStatusReport[] GetBackupJobStatusReport(int days, string serverName, BackupType backupType, string jobNamePattern, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, System.Reflection.MethodBase.GetCurrentMethod());
            DateTime fromDate = GetStartDate(days);
            DateTime toDate = DateTime.Now;

            String nodeFilter;
            String tierFilter = String.Empty;

            // Unlike the first method, the tier marker goes inside the node subquery via
            // placeholder {1}, right after the pattern and escape text.
            if (filter.Tier >= 0)
            {
                tierFilter = String.Format(" and h.tier = ? ");
            }

            if (!isAgentFilterEnabled)
            {
                // The fragment reduces matching asnode rows to the distinct common job ids that
                // touched an allowed host, and joins them to asjobmap. A job is kept if any of its
                // nodes qualifies.
                nodeFilter =
                    string.Format(@"inner join (select distinct n.commonjobid
                                    from 
                                        (select rhostname,
	                                        {2} tier
                                        from ashost {3} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                    inner join asnode n on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0} {1}) cids on asjobmap.commonjobid = cids.commonjobid",
                        GetNodesPatternEscape(), tierFilter, tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                nodeFilter =
                    string.Format(@"inner join (select distinct n.commonjobid
                                    from 
                                        (select rhostname,
	                                        {2} tier,
	                                        {3} version 
                                        from ashost {4} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                    inner join asnode n on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005 {1}) cids on asjobmap.commonjobid = cids.commonjobid",
                        GetNodesPatternEscape(), tierFilter, tierStr, versionStr, GroupFilterString(filter.Group));
            }

            // Builds the job-name condition on asjob.comment, appended after the node filter. Its
            // marker is bound last, with the value from GetNodesPattern.
            String jobNamePatternFilter = GetPatternFilter("asjob.comment", jobNamePattern, false);

            using (WindowsImpersonationContext impersonationContext = Impersonate())
            {
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand sqlCommand = new OdbcCommand();
                    sqlCommand.Connection = connection;
                    sqlCommand.CommandTimeout = commandTimeOut;
                    // t picks, per common job id, the latest start time among master rows (jobid
                    // equals masterslaveflag) of the backup type's job types within the window and
                    // with nonzero status. Joining asjob back on that start time recovers the
                    // status of that latest run, and the outer group counts jobs per status. A
                    // serverName of exactly "%" switches the host test to LIKE so every server
                    // matches; any other value is compared with equality.
                    sqlCommand.CommandText = string.Format(@"select asjob.status, count(t.commonjobid) StatusCount
                                    from 
	                                    asjob inner join asjobmap on asjob.id = asjobmap.jobid
	                                    inner join 
		                                    (SELECT max(asjob.starttime) starttime, asjobmap.commonjobid
		                                    FROM asjob INNER JOIN asjobmap ON asjob.id = asjobmap.jobid                                       
		                                    WHERE       
			                                    asjob.type IN ({3})
			                                    AND asjobmap.jobid = asjobmap.masterslaveflag
			                                    AND asjob.starttime >= ?
			                                    AND asjob.starttime < ?
			                                    AND asjob.jhostname {0} ?
			                                    AND asjob.status <> 0
		                                    GROUP BY asjobmap.commonjobid) as t
	                                    on asjob.starttime = t.starttime and asjobmap.commonjobid = t.commonjobid and asjob.status <> 0
                                        {1} {2}
                                    group by asjob.status", serverName == "%" ? "LIKE" : "=", nodeFilter, jobNamePatternFilter, GetJobTypesAccordingToBackupType(backupType));

                    // Bound in marker order: the window and server markers sit in t, before the
                    // node-filter fragment {1} and the job-name fragment {2}.
                    sqlCommand.Parameters.Add(new OdbcParameter("@from", fromDate));
                    sqlCommand.Parameters.Add(new OdbcParameter("@to", toDate));
                    sqlCommand.Parameters.Add(new OdbcParameter("@like", serverName));

                    AddNodeFilterParameters(sqlCommand, filter);

                    sqlCommand.Parameters.Add(new OdbcParameter("@jobname", GetNodesPattern(jobNamePattern)));

                    TraceOdbcCommand(sqlCommand);

                    List<BackupJobStatusReport> reports = new List<BackupJobStatusReport>();
                    connection.Open();
                    OdbcDataReader reader = sqlCommand.ExecuteReader();

                    while (reader.Read())
                    {
                        BackupJobStatusReport report = new BackupJobStatusReport();
                        // Status is the first selected column, so it is read by index and
                        // converted to the JobStatus enum from its numeric value.
                        report.JobStatus = (ObmeLix.CommunicationFoundation.TransferObject.JobStatus) Enum.ToObject(typeof(ObmeLix.CommunicationFoundation.TransferObject.JobStatus), reader[0]);
                        report.Count = GetInt32(reader, "StatusCount");
                        reports.Add(report);
                    }
                    reader.Close();
                    connection.Close();

                    // Undo is called explicitly before returning; the using block then also
                    // disposes the context.
                    if (impersonationContext != null)
                    {
                        impersonationContext.Undo();
                    }

                    ASTrace.Trace(ASEvents.V000005, System.Reflection.MethodBase.GetCurrentMethod());

                    return reports.ToArray();
                }
            }
        }

        /// <summary>
        /// Same selection as GetBackupJobStatusReport but bucketed by calendar day. The result
        /// holds zero-count rows for every day and for each of the four main statuses, with the
        /// counts from the query filled in.
        /// </summary>
        public BackupJobStatusReportDayByDay[] GetBackupJobStatusReportDayByDay(int days, string serverName, BackupType backupType, string jobNamePattern, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, System.Reflection.MethodBase.GetCurrentMethod());
            DateTime fromDate = GetStartDate(days);
            DateTime toDate = DateTime.Now;

            String nodeFilter;
            String tierFilter = String.Empty;

            if (filter.Tier >= 0)
            {
                tierFilter = String.Format(" and h.tier = ? ");
            }

            if (!isAgentFilterEnabled)
            {
                nodeFilter =
                    string.Format(@"inner join (select distinct n.commonjobid
                                    from 
                                        (select rhostname,
	                                        {2} tier
                                        from ashost {3} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                    inner join asnode n on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0} {1}) cids on asjobmap.commonjobid = cids.commonjobid",
                        GetNodesPatternEscape(), tierFilter, tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                nodeFilter =
                    string.Format(@"inner join (select distinct n.commonjobid
                                    from 
                                        (select rhostname,
	                                        {2} tier,
	                                        {3} version 
                                        from ashost {4} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                    inner join asnode n on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005 {1}) cids on asjobmap.commonjobid = cids.commonjobid",
                        GetNodesPatternEscape(), tierFilter, tierStr, versionStr, GroupFilterString(filter.Group));
            }

            String jobNamePatternFilter = GetPatternFilter("asjob.comment", jobNamePattern, false);

            using (WindowsImpersonationContext impersonationContext = Impersonate())
            {
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand sqlCommand = new OdbcCommand();
                    sqlCommand.Connection = connection;
                    sqlCommand.CommandTimeout = commandTimeOut;
                    // The FLOOR of the start time cast to FLOAT, cast back to DATETIME, cuts it to
                    // midnight. t therefore holds the latest master run per common job per day,
                    // and a job running on three days counts once on each day.
                    sqlCommand.CommandText = string.Format(@"select t.Date, asjob.status, count(t.commonjobid) StatusCount 
                                    from 
	                                    asjob inner join asjobmap on asjob.id = asjobmap.jobid
	                                    inner join 
		                                    (SELECT max(asjob.starttime) starttime, CAST(FLOOR(CAST(asjob.starttime AS FLOAT)) AS DATETIME) AS Date, asjobmap.commonjobid
		                                    FROM asjob INNER JOIN asjobmap ON asjob.id = asjobmap.jobid                                       
		                                    WHERE       
			                                    asjob.type IN ({3})
			                                    AND asjobmap.jobid = asjobmap.masterslaveflag
			                                    AND asjob.starttime >= ?
			                                    AND asjob.starttime < ?
			                                    AND asjob.jhostname {0} ?
			                                    AND asjob.status <> 0
		                                    GROUP BY CAST(FLOOR(CAST(asjob.starttime AS FLOAT)) AS DATETIME), asjobmap.commonjobid) as t
	                                    on asjob.starttime = t.starttime and asjobmap.commonjobid = t.commonjobid and asjob.status <> 0
                                        {1} {2}
                                    group by t.Date, asjob.status
                                    order by t.date, asjob.status", serverName == "%" ? "LIKE" : "=", nodeFilter, jobNamePatternFilter, GetJobTypesAccordingToBackupType(backupType));

                    sqlCommand.Parameters.Add(new OdbcParameter("@from", fromDate));
                    sqlCommand.Parameters.Add(new OdbcParameter("@to", toDate));
                    sqlCommand.Parameters.Add(new OdbcParameter("@like", serverName));

                    AddNodeFilterParameters(sqlCommand, filter);

                    sqlCommand.Parameters.Add(new OdbcParameter("@jobname", GetNodesPattern(jobNamePattern)));

                    // The argument is only an initial capacity; the loop below adds 4 × (days + 1)
                    // entries.
                    Dictionary<string, BackupJobStatusReportDayByDay> backupJobStatusReportDayByDayDictionary = new Dictionary<string, BackupJobStatusReportDayByDay>(days);

                    // Prefills every day from days ago through today with zero counts so days with
                    // no jobs still appear. With days = 2 this covers today-2, today-1 and today,
                    // giving 12 entries keyed like date text plus "_Failed".
                    for (int n = days; n >= 0; n--)
                    {
                        DateTime dateNoTime = DateTime.Today.AddDays(-n);
                        DateTime targetDate = new DateTime(dateNoTime.Year, dateNoTime.Month, dateNoTime.Day);
                        backupJobStatusReportDayByDayDictionary.Add(targetDate.ToString() + "_Successful",
                            new BackupJobStatusReportDayByDay { Date = targetDate, Count = 0, JobStatus = JobStatus.Successful});
                        backupJobStatusReportDayByDayDictionary.Add(targetDate.ToString() + "_Cancelled",
                            new BackupJobStatusReportDayByDay { Date = targetDate, Count = 0, JobStatus = JobStatus.Cancelled });
                        backupJobStatusReportDayByDayDictionary.Add(targetDate.ToString() + "_Failed",
                            new BackupJobStatusReportDayByDay { Date = targetDate, Count = 0, JobStatus = JobStatus.Failed });
                        backupJobStatusReportDayByDayDictionary.Add(targetDate.ToString() + "_Incomplete",
                            new BackupJobStatusReportDayByDay { Date = targetDate, Count = 0, JobStatus = JobStatus.Incomplete });
                    }

                    TraceOdbcCommand(sqlCommand);

                    connection.Open();
                    OdbcDataReader reader = sqlCommand.ExecuteReader();

                    while (reader.Read())
                    {
                        // Date comes back at midnight from the query, so its ToString text matches
                        // the prefilled key for the same day.
                        DateTime date = GetDateTime(reader, "Date");
                        JobStatus status = (ObmeLix.CommunicationFoundation.TransferObject.JobStatus)Enum.ToObject(typeof(ObmeLix.CommunicationFoundation.TransferObject.JobStatus), reader[1]);

                        String targetDateString;
                        // Builds the same key shape as the prefill. A status outside the four
                        // named ones gets the empty key, which matches no prefilled entry.
                        switch (status)
                        {
                            case JobStatus.Successful:
                                targetDateString = date.ToString() + "_Successful";
                                break;
                            case JobStatus.Cancelled:
                                targetDateString = date.ToString() + "_Cancelled";
                                break;
                            case JobStatus.Failed:
                                targetDateString = date.ToString() + "_Failed";
                                break;
                            case JobStatus.Incomplete:
                                targetDateString = date.ToString() + "_Incomplete";
                                break;
                            default:
                                targetDateString = string.Empty;
                                break;
                        }

                        // A key missing from the prefill, such as a date outside the prefilled
                        // range or an unmatched status, gets a new entry. Its placeholder values
                        // are overwritten just below.
                        if (!backupJobStatusReportDayByDayDictionary.ContainsKey(targetDateString))
                        {
                            backupJobStatusReportDayByDayDictionary.Add(targetDateString,
                                new BackupJobStatusReportDayByDay { Date = date, Count = 0, JobStatus = JobStatus.Successful });
                        }

                        BackupJobStatusReportDayByDay backupJobStatusReportDayByDay = backupJobStatusReportDayByDayDictionary[targetDateString];

                        backupJobStatusReportDayByDay.Date = date;
                        backupJobStatusReportDayByDay.JobStatus = status;
                        // The count is assigned, not added, because the query groups by date and
                        // status, so each key's row arrives once.
                        backupJobStatusReportDayByDay.Count = GetInt32(reader, "StatusCount");
                    }

                    reader.Close();
                    connection.Close();

                    // The array is sized to the dictionary's entry count and receives its values,
                    // prefilled zeros and queried counts alike.
                    BackupJobStatusReportDayByDay[] backupJobStatusReportDayBynDay
                        = new BackupJobStatusReportDayByDay[backupJobStatusReportDayByDayDictionary.Count];
                    backupJobStatusReportDayByDayDictionary.Values.CopyTo(backupJobStatusReportDayBynDay, 0);

                    if (impersonationContext != null)
                    {
                        impersonationContext.Undo();
                    }

                    ASTrace.Trace(ASEvents.V000005, System.Reflection.MethodBase.GetCurrentMethod());

                    return backupJobStatusReportDayBynDay;
                }
            }
        }


        #endregion
    }
}

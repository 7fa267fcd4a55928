/*
 * Builds and runs the ODBC queries behind a backup job status report. One query lists the latest
 * run of each job in a date window, with summed session sizes and file counts. The other returns
 * the paged, sorted log messages of one job's latest run. Both methods work out the same from/to
 * window from days and dayIndex, run under Impersonate(), and read rows through shared helpers
 * such as GetString and GetDateTime. SQL text is assembled with string.Format while values travel
 * as positional ODBC parameters, so parameters must be added in the same order as the ? markers in
 * the final text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Returns one row per common job id: the job's most recent master run whose status equals
        /// the requested status, with the sizes and file counts of all sessions under that run's
        /// master/slave set.
        /// </summary>
        public BackupJobStatusJobInfo[] GetBackupJobStatusReportJobInfoList(int days, string serverName, BackupType backupType, JSStatus status, int dayIndex, string jobNamePattern, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            // With a negative dayIndex the window runs from GetStartDate(days) to now. Otherwise
            // it narrows to a single day: for days = 7 and dayIndex = 2, from is GetStartDate(5)
            // and to is one millisecond before GetStartDate(5) plus one day.
            DateTime from = GetStartDate(days);
            DateTime to = DateTime.Now;
            if (dayIndex >= 0)
            {
                from = GetStartDate(days - dayIndex);
                DateTime fromNext = from.AddDays(1);
                to = fromNext.AddMilliseconds(-1);
            }

            // The tier test adds its own ? marker, so it is included only when filter.Tier is zero
            // or more, and the node filter parameters must add a tier value in the same case.
            string tierCondition = string.Empty;
            if (filter.Tier >= 0)
            {
                tierCondition = string.Format(" and h.tier = ? ");
            }
            // Collapses ashost to one row per rhostname, keeping only host names with at least one
            // row whose IsVisible is 1 or 3. The group filter from GetGroupFilterString narrows
            // the rows first.
            string subQueryForInnerJoin = string.Format(@"
									select rhostname,
										{0} tier,
										{1} version 
									from ashost {2} 
									group by rhostname 
									having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0", 
                                                       tierStr, 
                                                       versionStr,
                                                       GroupFilterString(filter.Group));

            // The version test is literal SQL with no marker, so it changes the text but not the
            // parameter count.
            string versionCondition = isAgentFilterEnabled ? @" and h.version >= 12.00005" : "";
            // Limits the report to common job ids that have at least one node whose host passes
            // the host, name pattern, version and tier tests. In the formatted text the pattern
            // marker comes before the optional tier marker.
            string subQueryForInnerJoinOfCommonJobIds = string.Format(@"
									inner join (
											select distinct n.commonjobid
											from ({0}) h
											inner join asnode n 
												on dbo.GetNodeName(n.nodename) = h.rhostname 
													and h.rhostname like ? {1} 
													{3} {2}
										) cids 
									on asjobmap.commonjobid = cids.commonjobid", 
                                                                      subQueryForInnerJoin,
                                                                      GetNodesPatternEscape(),
                                                                      tierCondition,
                                                                      versionCondition);

            // Session rows are kept only when their source host passes the same host tests. The
            // marker layout matches the common job id subquery, which lets one parameter-adding
            // routine serve both.
            string subQueryForLeftJoin = string.Format(@"
									select astpses.*
									from astpses
									inner join {4} aspathname
										on aspathname.id = astpses.srchostid
									inner join ({0}) h
										on dbo.GetNodeName( aspathname.path ) = h.rhostname
											and h.rhostname like ? {1} 
											{3} {2}",
                                                       subQueryForInnerJoin,
                                                       GetNodesPatternEscape(),
                                                       tierCondition,
                                                       versionCondition,
                                                       GetPathnameTable());

            // The connection and reads run under this context. The normal path calls Undo before
            // returning, and the finally block disposes the context on every path, including
            // exceptions that skip the Undo.
            WindowsImpersonationContext impersonationContext = Impersonate();
            try
            {
                using (OdbcConnection cn = new OdbcConnection(connectionString))
                {
                    OdbcCommand cmdReport = new OdbcCommand();
                    cmdReport.Connection = cn;
                    cmdReport.CommandTimeout = commandTimeOut;

                    // Empty when no job name pattern is given; otherwise an " and ... like ?"
                    // clause appended to the outer WHERE.
                    string jobNameCondition = GetPatternFilter("asjob.comment", jobNamePattern, false);

                    // Subquery t picks, per common job id, the latest start time among master jobs
                    // (jobid equal to masterslaveflag) of the selected types, inside the window,
                    // on the given server, with nonzero status. The outer join then returns the
                    // job at that time, and map widens it to every job sharing its masterslaveflag
                    // so their sessions are summed together. Staged sessions marked 110 are left
                    // out. The status test runs after the latest run is chosen, so a job whose
                    // latest run has a different status is dropped rather than replaced by an
                    // older run. A serverName of "%" switches the server test to LIKE.
                    cmdReport.CommandText = string.Format(
                        @"select asjob.comment as Name, asjob.jhostname as BackupServer, asjob.no as Num, 
                            asjob.status as Status, asjob.starttime StartTime, asjobmap.commonjobid CommonJobId, 
                            asjob.makeupJobStatus, asjob.endtime, sum(convert(bigint, 0xffffffff) & isnull(astpses.totalkb, 0)) TotalSize, sum(convert(bigint, 0xffffffff) & isnull(astpses.hightotalkb, 0)) HighTotalSize,
                            sum(isnull(astpses.totalfiles, 0)) FileCount
                    from 
                        asjob inner join asjobmap on asjob.id = asjobmap.jobid
                        inner join 
                            (SELECT max(asjob.starttime) starttime, asjobmap.commonjobid
                            FROM asjob INNER JOIN asjobmap ON asjob.id = asjobmap.jobid                                       
                            WHERE       
                                asjob.type IN ({4})
                                AND asjobmap.jobid = asjobmap.masterslaveflag
                                AND asjob.starttime >= ?
                                AND asjob.starttime < ?
                                AND asjob.jhostname {0} ?
                                AND asjob.status <> 0
                            GROUP BY asjobmap.commonjobid) as t
                        on asjob.starttime = t.starttime and asjobmap.commonjobid = t.commonjobid and asjob.status <> 0
                        inner join asjobmap map on map.masterslaveflag = asjobmap.masterslaveflag
                        left join ({3}) astpses on astpses.jobid = map.jobid and astpses.id not in (select sessid from asstaging where ismigrated = 110)
                        {1}
                    where asjob.status = ? {2}
                    group by asjob.comment, asjob.jhostname, asjob.no, asjob.status, asjob.starttime, asjobmap.commonjobid, 
                            asjob.makeupJobStatus, asjob.endtime",
                            serverName == "%" ? "LIKE" : "=", subQueryForInnerJoinOfCommonJobIds, jobNameCondition, subQueryForLeftJoin, GetJobTypesAccordingToBackupType(backupType));

                    // Order follows the markers in the text: from, to and server in subquery t,
                    // then the left join's node markers, then the common job id subquery's node
                    // markers, then status and the job name pattern.
                    cmdReport.Parameters.Add(new OdbcParameter("@from", from));
                    cmdReport.Parameters.Add(new OdbcParameter("@to", to));
                    cmdReport.Parameters.Add(new OdbcParameter("@like", serverName));
                    // Called twice because the left join subquery and the common job id subquery
                    // each hold their own copy of the node markers.
                    AddNodeFilterParameters(cmdReport, filter);
                    AddNodeFilterParameters(cmdReport, filter);
                    cmdReport.Parameters.Add(new OdbcParameter("@status", (int)status));
                    cmdReport.Parameters.Add(new OdbcParameter("@jobname", GetNodesPattern( jobNamePattern)));

                    TraceOdbcCommand(cmdReport);

                    List<BackupJobStatusJobInfo> results = new List<BackupJobStatusJobInfo>();
                    cn.Open();
                    using (OdbcDataReader reader = cmdReport.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            BackupJobStatusJobInfo info = new BackupJobStatusJobInfo();
                            info.JobName = GetString(reader, "Name");
                            info.BackupServer = GetString(reader, "BackupServer");
                            info.JobNo = GetInt32(reader, "Num");
                            info.MostRecentStatus = (JSStatus)GetInt32(reader, "Status");
                            info.StartTime = GetDateTime(reader, "StartTime");
                            info.CommonJobId = GetInt32(reader, "CommonJobId");
                            info.MakeupJobStatus = (MakeupJobStatus)GetInt32(reader, "makeupJobStatus");
                            // Each size is masked to its low 32 bits before summing, so a stored
                            // value of -1 counts as 4294967295. The low and high totals are then
                            // combined by GetInt64.
                            long totalSizeLowPart = GetLong(reader, "TotalSize");
                            long totalSizeHighPart = GetLong(reader, "HighTotalSize");
                            info.TotalSize = GetInt64(totalSizeHighPart, totalSizeLowPart);
                            info.EndTime = GetDateTime(reader, "endtime");
                            info.FileCount = GetInt32(reader, "FileCount");

                            results.Add(info);
                        }
                        reader.Close();
                    }
                    cn.Close();

                    // Undo runs here only after the reader and connection are closed, so the query
                    // work stays under the impersonated identity.
                    if (impersonationContext != null)
                    {
                        impersonationContext.Undo();
                    }

                    ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
                    return results.ToArray();
                }
            }
            finally
            {
                // Dispose also runs when an exception skips the Undo above.
                if (impersonationContext != null)
                {
                    impersonationContext.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns one page of log messages for the latest master run of commonJobId inside the
        /// window, filtered by severity type and sorted by the requested column; total receives the
        /// count before paging.
        /// </summary>
        public BackupJobStatusLogRecord[] GetBackupJobStatusReportLogRecord(int days, int commonJobId, int dayIndex, LogType types, Pagination pagination, out int total, long branchId)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            DateTime from = GetStartDate(days);
            DateTime to = DateTime.Now;
            if (dayIndex >= 0)
            {
                from = GetStartDate(days - dayIndex);
                DateTime nextDay = from.AddDays(1);
                to = nextDay.AddMilliseconds(-1);
            }

            WindowsImpersonationContext impersonationContext = Impersonate();
            try
            {
                using (OdbcConnection cn = new OdbcConnection(connectionString))
                {
                    cn.Open();
                    OdbcCommand cmdLog = cn.CreateCommand();
                    cmdLog.CommandTimeout = commandTimeOut;

                    // Finds the master job id of the newest run of this common job id that started
                    // inside the window. commonJobId is an int, so it is written straight into the
                    // text, and it is also bound again as a parameter in the outer query.
                    string subQuery = string.Format(
                        @"select top 1 asjobmap.masterslaveflag
                                        from asjob, asjobmap 
                                        where asjob.id = asjobmap.jobid 
                                        and asjobmap.masterslaveflag = asjob.id
                                        and asjobmap.commonjobid = {0} 
										and asjob.starttime >= ? AND asjob.starttime < ?
                                        order by starttime desc", commonJobId);
                    // T1 lists every job (master and slaves) under that master id, and T2 joins
                    // their log rows from the table named by GetLogTable, keeping destid 1 and
                    // ordering by log time.
                    cmdLog.CommandText = string.Format(@"SELECT T2.logtime as LogTime, T2.serverhost as ServerHost, T2.agenthost as AgentHost, T2.jobid as JobID, T2.sessid as Number, T2.msgtypeid as MsgTypeID, T2.msgtext as MsgText
                                        FROM
	                                        (SELECT asjobmap.jobid FROM asjobmap 
                                            WHERE asjobmap.masterslaveflag=({0}) 
                                            AND asjobmap.commonjobid=?) 
                                        AS T1                                           
                                        INNER JOIN {1} AS T2 ON T1.jobid = T2.jobid and T2.destid =1                            
                                        ORDER BY T2.logtime",
                                                       subQuery, GetLogTable());

                    // The two date markers sit in the nested subquery, which comes before the
                    // commonjobid marker in the text, so they are added first.
                    cmdLog.Parameters.Add(new OdbcParameter("@from", from));
                    cmdLog.Parameters.Add(new OdbcParameter("@to", to));
                    cmdLog.Parameters.Add(new OdbcParameter("@commonJobId", commonJobId));
                    TraceOdbcCommand(cmdLog);

                    List<BackupJobStatusLogRecord> resultLogRecords = new List<BackupJobStatusLogRecord>();
                    // CloseConnection closes the connection with the reader, so the later cn.Close
                    // is harmless.
                    using (OdbcDataReader reader = cmdLog.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            BackupJobStatusLogRecord record = new BackupJobStatusLogRecord();
                            record.LogTime = GetDateTime(reader, "LogTime");
                            record.ServerHost = GetString(reader, "ServerHost");
                            record.AgentHost = GetString(reader, "AgentHost");
                            record.JobId = GetInt32(reader, "JobID");
                            record.SessionNumber = GetInt32(reader, "Number");
                            record.Severity = GetInt32(reader, "MsgTypeID");
                            record.MsgText = GetString(reader, "MsgText");

                            resultLogRecords.Add(record);
                        }
                        reader.Close();
                    }
                    cn.Close();

                    if (impersonationContext != null)
                    {
                        impersonationContext.Undo();
                    }

                    // Keeps only severities 2, 8 and 256 for the Info, Warn and Error flags; rows
                    // with any other severity are never returned. Records land grouped in that
                    // flag order, and because OrderBy is stable, ties in the later sort keep this
                    // order.
                    List<BackupJobStatusLogRecord> selectedLogRecords = new List<BackupJobStatusLogRecord>();
                    if ((types & LogType.Info) == LogType.Info)
                    {
                        selectedLogRecords.AddRange(resultLogRecords.FindAll(delegate(BackupJobStatusLogRecord item) { return item.Severity == 2; }));
                    }
                    if ((LogType.Warn & types) == LogType.Warn)
                    {
                        selectedLogRecords.AddRange(resultLogRecords.FindAll(delegate(BackupJobStatusLogRecord item) { return item.Severity == 8; }));
                    }
                    if ((LogType.Error & types) == LogType.Error)
                    {
                        selectedLogRecords.AddRange(resultLogRecords.FindAll(delegate(BackupJobStatusLogRecord item) { return item.Severity == 256; }));
                    }
                    // With nothing selected, total is 0 and an empty array is returned before any
                    // paging math runs.
                    if (selectedLogRecords.Count < 1)
                    {
                        total = 0;
                        return new BackupJobStatusLogRecord[0];
                    }

                    // total is the filtered count, not the page size.
                    total = selectedLogRecords.Count;
                    int startPos = 0;
                    // Page -1 means the last page. For 23 records and CountPage 10, startPos is 22
                    // - 22 % 10 = 20, which leaves 3 records. CountPage is used as a modulo
                    // divisor and must be positive.
                    if (pagination.Page == -1)
                    {
                        startPos = Math.Max(0, (selectedLogRecords.Count - 1) - (selectedLogRecords.Count - 1) % pagination.CountPage);
                    }
                    else
                    {
                        // A page past the end is clamped to the last page. For 23 records and
                        // CountPage 10, page 5 would start at 40, so it starts at 20 instead.
                        if (selectedLogRecords.Count - 1 < pagination.CountPage * (pagination.Page - 1))
                        {
                            startPos = Math.Max(0, (selectedLogRecords.Count - 1) - (selectedLogRecords.Count - 1) % pagination.CountPage);
                        }
                        else
                        {
                            startPos = pagination.CountPage * (pagination.Page - 1);
                        }
                    }
                    // A full page unless the records run out first. With 23 records and startPos
                    // 20, 22 < 30 gives 3. With 20 records and startPos 10, 19 < 20 gives the same
                    // 10.
                    int number = pagination.CountPage;
                    if (selectedLogRecords.Count - 1 < startPos + pagination.CountPage)
                    {
                        number = selectedLogRecords.Count - startPos;
                    }

                    // The array is sized to the page, and GetFinalResultForLogRecord receives the
                    // ordered sequence, start and length along with it before it is returned.
                    BackupJobStatusLogRecord[] results = new BackupJobStatusLogRecord[number];
                    // SortName is compared by exact, case-sensitive string; any other value,
                    // including null, falls through to sorting by Severity.
                    if (pagination.SortName == "LogTime")
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.LogTime), startPos, number, results);
                        }
                        else
                        {
                            // Descending order is the reversed ascending sequence, so records with
                            // equal keys also come out in reverse of their selection order.
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.LogTime).Reverse(), startPos, number, results);
                        }
                    }
                    else if (pagination.SortName == "ServerHost")
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.ServerHost), startPos, number, results);
                        }
                        else
                        {
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.ServerHost).Reverse(), startPos, number, results);
                        }
                    }
                    else if (pagination.SortName == "AgentHost")
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.AgentHost), startPos, number, results);
                        }
                        else
                        {
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.AgentHost).Reverse(), startPos, number, results);
                        }
                    }
                    else if (pagination.SortName == "JobId")
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.JobId), startPos, number, results);
                        }
                        else
                        {
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.JobId).Reverse(), startPos, number, results);
                        }
                    }
                    else if (pagination.SortName == "MsgText")
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.MsgText), startPos, number, results);
                        }
                        else
                        {
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.MsgText).Reverse(), startPos, number, results);
                        }
                    }
                    else if (pagination.SortName == "SessionNumber")
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.SessionNumber), startPos, number, results);
                        }
                        else
                        {
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.SessionNumber).Reverse(), startPos, number, results);
                        }
                    }
                    else
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.Severity), startPos, number, results);
                        }
                        else
                        {
                            GetFinalResultForLogRecord(selectedLogRecords.OrderBy(item => item.Severity).Reverse(), startPos, number, results);
                        }
                    }

                    ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
                    return results;
                }
            }
            finally
            {
				if (impersonationContext != null)
                {
                    impersonationContext.Dispose();
                }
            }
        }        

        #region private methods
        /// <summary>
        /// Builds an optional LIKE clause for columnName that uses the escape suffix from
        /// GetNodesPatternEscape. The caller binds the pattern value to its single ? marker.
        /// </summary>
        private string GetPatternFilter(string columnName, string origNamePattern, bool isFirstFilter)
        {
            string filter = "";
            // A null, empty or whitespace-only pattern yields an empty string, so no clause and no
            // marker are emitted.
            if (!string.IsNullOrEmpty(origNamePattern) && origNamePattern.Trim().Length > 0)
            {
                filter = string.Format("{0} like ? {1} ", columnName, GetNodesPatternEscape());
                if (!isFirstFilter)
                {
                    // The leading " and " lets the clause be appended after an existing condition;
                    // a first filter is returned without it.
                    filter = " and " + filter;
                }
            }
            return filter;
        }
        #endregion
    }
}

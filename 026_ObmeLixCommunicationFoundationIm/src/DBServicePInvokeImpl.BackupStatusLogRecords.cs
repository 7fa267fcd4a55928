/*
 * Reads backup log messages for one agent host from an ODBC database, then filters, sorts and
 * pages them in memory. It works out a date window, impersonates, and builds one of two SQL
 * queries: one keeps only the node's latest execution in the window, the other keeps every
 * execution in it. It binds positional parameters in the order of the '?' markers and reads the
 * rows into records. It then undoes the impersonation, keeps only the severities asked for by the
 * LogType flags, and copies one sorted page out through GetFinalResultForLogRecord. The out value
 * total is the filtered count before paging.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceProcess;
using System.Reflection;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Trace;

using Microsoft.Win32;
using Common;
using System.Security.Principal;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl :IDBService
    {
        /// <summary>
        ///  Get the status of nodes after the last backup
        /// </summary>
        /// <param name="days">The time to collect data</param>
        /// <param name="backupType">The backup type: full, incremental</param>
        public BackupStatusOfNodesLogRecord[] QueryBackupStatusOfNodesLogRecord(int days, BackupType backupType, string agentHost, int dayIndex, LogType types, Pagination pagination, out int total, bool isForLastJobOnly, long branchId)
        {
            // The matching V000005 exit trace is written only when a non-empty page is returned;
            // the empty-result return and exceptions skip it.
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            // The default window runs from GetStartDate(days) up to the current moment.
            var startDate = GetStartDate(days);
            var endDate = DateTime.Now;
            // A non-negative dayIndex narrows the window to a single day. For example, days 7 and
            // dayIndex 2 start at GetStartDate(5) and end one millisecond before the next day
            // begins, so the BETWEEN bounds never include the following day's start.
            if (dayIndex >= 0)
            {
                startDate = GetStartDate(days - dayIndex);
                endDate = startDate.AddDays(1).AddMilliseconds(-1);
            }
            // Impersonate may return null, so both the Undo after reading and the Dispose in the
            // finally block check for null first.
            var tempImpersonate = Impersonate();
            try
            {
                using (var connection = new OdbcConnection(connectionString))
                {
                    connection.Open();

                    var cmd = connection.CreateCommand();
                    // Value in seconds: 600 allows the log join up to ten minutes before the
                    // command fails.
                    cmd.CommandTimeout = 600;


                    // The job type list is placed into the IN clause as SQL text, not as a bound
                    // parameter, because ODBC '?' markers cannot stand for a list.
                    string jobTypes = GetJobTypesAccordingToBackupType(backupType);
                    // In this branch the subquery finds the newest exectime of a nonzero-status
                    // job of these types for the node in the window. The outer filter exectime >=
                    // that value keeps only the rows of that newest execution.
                    if (isForLastJobOnly)
                    {
                        var subquery = string.Format(@"select max(exectime) from asnode 
                                        where dbo.GetNodeName(asnode.nodename) = ? 
                                        and asnode.jobtype in ({0})
                                        and asnode.status <> 0
                                        and asnode.exectime between ? and ?"
                                   , jobTypes
                                );

                        // Placeholder {0} takes the subquery, {1} the log table and {3} the job
                        // types. Node rows are mapped to job ids through asjobmap, and only log
                        // rows with destid 1 are joined. Rows whose agenthost is null, empty or
                        // matches the node are kept.
                        cmd.CommandText = string.Format(
                                    @"SELECT T1.id as Id, T1.logtime as LogTime, T1.serverhost as ServerHost, T1.agenthost as AgentHost, T1.jobid as JobId, T1.sessid as Number, T1.msgtypeid as MsgTypeId, T1.msgtext as MsgText
                                        FROM 
 		                                    (SELECT DISTINCT asjobmap.jobid 
                                            FROM asjobmap, 
		                                        (SELECT asnode.commonjobid, asnode.masterjobid 
                                                FROM asnode 
                                                WHERE asnode.exectime >= ({0}) 
                                                and asnode.exectime between ? and ?
                                                and asnode.status <> 0
                                                and dbo.GetNodeName(asnode.nodename) = ? 
                                                and asnode.jobtype in ({3}))
                                            AS tt
                                            where asjobmap.masterslaveflag = tt.masterjobid
                                                AND asjobmap.commonjobid=tt.commonjobid
		                                        --AND asjobmap.jobid <> tt.masterjobid
                                            ) AS tt1
	                                    INNER JOIN {1} AS T1 ON tt1.jobid = T1.jobid AND T1.destid = 1
	                                    WHERE (T1.agenthost IS NULL) OR (T1.agenthost = '') OR dbo.GetNodeName(T1.agenthost) = ?"
                                   , subquery
                                   , GetLogTable()
                                   , agentHost
                                   , jobTypes
                                );

                        // ODBC binds parameters by position and ignores their names, so this order
                        // must follow the '?' markers exactly: the subquery's node name, from and
                        // to; then the outer from and to; then the outer node name; then the final
                        // agenthost test. Reordering the query text requires reordering these
                        // lines.
                        cmd.Parameters.Add(new OdbcParameter("@agenthost", agentHost));
                        cmd.Parameters.Add(new OdbcParameter("@from", startDate));
                        cmd.Parameters.Add(new OdbcParameter("@to", endDate));
                        cmd.Parameters.Add(new OdbcParameter("@from", startDate));
                        cmd.Parameters.Add(new OdbcParameter("@to", endDate));
                        cmd.Parameters.Add(new OdbcParameter("@agenthost", agentHost));
                        cmd.Parameters.Add(new OdbcParameter("@agenthost", agentHost));
                    }
                    else
                    {
                        // Same query shape without the newest-execution restriction, so log rows
                        // of every matching job run in the window are returned. Here {0} is the
                        // log table and {2} the job types.
                        cmd.CommandText = string.Format(
                            @"SELECT T1.id as Id, T1.logtime as LogTime, T1.serverhost as ServerHost, T1.agenthost as AgentHost, T1.jobid as JobId, T1.sessid as Number, T1.msgtypeid as MsgTypeId, T1.msgtext as MsgText
                                        FROM 
 		                                    (SELECT DISTINCT asjobmap.jobid 
                                            FROM asjobmap, 
		                                        (SELECT asnode.commonjobid, asnode.masterjobid 
                                                FROM asnode 
                                                WHERE asnode.exectime between ? and ?
                                                    and asnode.status <> 0
													and dbo.GetNodeName(asnode.nodename) = ? 
													and asnode.jobtype in ({2}))
                                            AS tt
                                            where asjobmap.masterslaveflag = tt.masterjobid
                                                AND asjobmap.commonjobid=tt.commonjobid
		                                        --AND asjobmap.jobid <> tt.masterjobid
                                            ) AS tt1
	                                    INNER JOIN {0} AS T1 ON tt1.jobid = T1.jobid AND T1.destid = 1
										WHERE (T1.agenthost IS NULL) OR (T1.agenthost = '') OR dbo.GetNodeName(T1.agenthost) = ?",
                            GetLogTable(),
                            agentHost,
                            jobTypes
                        );

                        // Positional order for this query: the window bounds, then the asnode node
                        // name, then the final agenthost test.
                        cmd.Parameters.Add(new OdbcParameter("@from", startDate));
                        cmd.Parameters.Add(new OdbcParameter("@to", endDate));
                        cmd.Parameters.Add(new OdbcParameter("@agenthost", agentHost));
                        cmd.Parameters.Add(new OdbcParameter("@agenthost", agentHost));
                    }

                    TraceOdbcCommand(cmd);

                    var allList = new List<BackupStatusOfNodesLogRecord>();

                    // With CloseConnection, closing the reader also closes the connection; the
                    // using block disposes it in any case, even if reading throws.
                    var reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                    while (reader.Read())
                    {
                        BackupStatusOfNodesLogRecord record = new BackupStatusOfNodesLogRecord();
                        record.Id = GetInt32(reader, "Id");
                        record.LogTime = GetDateTime(reader, "LogTime");
                        record.ServerHost = GetString(reader, "ServerHost");
                        record.AgentHost = GetString(reader, "AgentHost");
                        record.JobId = GetInt32(reader, "JobId");
                        // The Number column holds the session id, and MsgTypeId becomes Severity,
                        // the code that the flag filters below test.
                        record.SessionNumber = GetInt32(reader, "Number");
                        record.Severity = GetInt32(reader, "MsgTypeId");
                        record.MsgText = GetString(reader, "MsgText");
                        allList.Add(record);
                    }
                    reader.Close();

                    connection.Close();
                    // Reverting the identity here means filtering and paging run under the
                    // service's own identity. The finally block still disposes the object on every
                    // path.
                    if (tempImpersonate != null)
                    {
                        tempImpersonate.Undo();
                    }

                    var list = new List<BackupStatusOfNodesLogRecord>();
                    // Severity codes map to flags as Error 2, Warning 8 and Information 256. Rows
                    // with any other code are dropped. If no flag is set, the list stays empty.
                    if ((types & LogType.Error) == LogType.Error)
                    {
                        list.AddRange(allList.FindAll(item => item.Severity == 2));
                    }
                    if ((types & LogType.Warning) == LogType.Warning)
                    {
                        list.AddRange(allList.FindAll(item => item.Severity == 8));
                    }
                    if ((types & LogType.Information) == LogType.Information)
                    {
                        list.AddRange(allList.FindAll(item => item.Severity == 256));
                    }
                    // An empty result returns before pagination is read, so CountPage is never
                    // used as a divisor in that case.
                    if (list.Count < 1)
                    {
                        total = 0;
                        return new BackupStatusOfNodesLogRecord[0];
                    }
                    else
                    {
                        total = list.Count;
                    }

                    int fromIndex;
                    // Page -1 asks for the last page. For example, 23 rows with CountPage 10 give
                    // fromIndex 22 - 2 = 20. CountPage must be non-zero, because the % operator
                    // throws on zero.
                    if (pagination.Page == -1)
                    {
                        fromIndex = Math.Max(0, (list.Count - 1) - ((list.Count - 1) % pagination.CountPage));
                    }
                    else
                    {
                        // A page past the end is clamped to the last page. With 23 rows and
                        // CountPage 10, Page 5 gives 22 < 40, so fromIndex becomes 20; Page 2
                        // gives 22 < 10 false, so fromIndex is 10.
                        if (list.Count - 1 < pagination.CountPage * (pagination.Page - 1))
                        {
                            fromIndex = Math.Max(0, (list.Count - 1) - ((list.Count - 1) % pagination.CountPage));
                        }
                        else
                        {
                            fromIndex = pagination.CountPage * (pagination.Page - 1);
                        }
                    }

                    // The last page is shortened to the rows that remain. With 23 rows and
                    // fromIndex 20, 22 < 30 gives length 3; with fromIndex 10, 22 < 20 is false,
                    // so length stays 10.
                    int length = pagination.CountPage;
                    if (list.Count - 1 < fromIndex + pagination.CountPage)
                    {
                        length = list.Count - fromIndex;
                    }

                    var result = new BackupStatusOfNodesLogRecord[length];
                    // With no sort column given, the default is LogTime, newest first.
                    if (string.IsNullOrEmpty(pagination.SortName))
                    {
                        pagination.SortName = "LogTime";
                        pagination.IsASC = false;
                    }

                    // LogTime sorting orders by Id, not by the LogTime column. Each descending
                    // case reverses the ascending OrderBy, so rows with equal keys also come out
                    // in reverse of their list order.
                    if (pagination.SortName == "LogTime")
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.Id), fromIndex, length, result);
                        }
                        else
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.Id).Reverse(), fromIndex, length, result);
                        }
                    }
                    else if (pagination.SortName == "ServerHost")
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.ServerHost), fromIndex, length, result);
                        }
                        else
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.ServerHost).Reverse(), fromIndex, length, result);
                        }
                    }
                    else if (pagination.SortName == "AgentHost")
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.AgentHost), fromIndex, length, result);
                        }
                        else
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.AgentHost).Reverse(), fromIndex, length, result);
                        }
                    }

                    else if (pagination.SortName == "JobId")
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.JobId), fromIndex, length, result);
                        }
                        else
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.JobId).Reverse(), fromIndex, length, result);
                        }
                    }
                    else if (pagination.SortName == "MsgText")
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.MsgText), fromIndex, length, result);
                        }
                        else
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.MsgText).Reverse(), fromIndex, length, result);
                        }
                    }
                    else if (pagination.SortName == "SessionNumber")
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.SessionNumber), fromIndex, length, result);
                        }
                        else
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.SessionNumber).Reverse(), fromIndex, length, result);
                        }
                    }
                    else
                    {
                        if (pagination.IsASC)
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.Severity), fromIndex, length, result);
                        }
                        else
                        {
                            GetFinalResultForLogRecord(list.OrderBy(item => item.Severity).Reverse(), fromIndex, length, result);
                        }
                    }

                    ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
                    return result;
                }
            }
            finally
            {
                // Runs on every exit path, including exceptions thrown before the Undo above was
                // reached.
                if (tempImpersonate != null)
                {
                    tempImpersonate.Dispose();
                }
            }
        }
    }
}

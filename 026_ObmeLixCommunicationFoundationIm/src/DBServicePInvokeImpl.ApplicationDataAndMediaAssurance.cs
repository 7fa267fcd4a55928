/*
 * Reads application trending and media assurance report data from a database over ODBC and turns
 * the rows into transfer objects. Each public method traces its entry and builds SQL text from
 * fixed parts and filter fragments returned by shared helpers. It then opens a connection from
 * connectionString inside the scope returned by Impersonate and adds positional parameters in the
 * order their ? placeholders appear. After tracing the command, it maps each row with the typed
 * getters and traces its exit in a finally block. The trending queries sum sizes in
 * tbl_wcf_appTrending, while the media assurance queries join session, job, path and tape tables
 * over a window that runs from GetStartDate(days) up to the current time.
 */
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Trace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Odbc;
using System.Reflection;
using System.Text;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Returns summed sizes per update time, date type and category for the nodes chosen by
        /// filter, limited to updateTime values between from and to. The between test includes both
        /// ends, so rows stamped exactly at from or to are counted.
        /// </summary>
        public ApplicationData[] GetApplicationData(NodeFilter filter, BranchParameter[] parameters, DateTime from, DateTime to)
        {
            ASTrace.Trace(ASEvents.V000004, (object)MethodBase.GetCurrentMethod());
            // The fragment is placed right after the from clause and is followed by "and", so it
            // has to carry the where keyword and at least one condition for the SQL to parse.
            string text = GetFilteredNodes(filter);
            try
            {
                // The connection is opened and the query runs inside the scope of the object from
                // Impersonate. The inner using disposes the connection before that scope is
                // disposed.
                using (Impersonate())
                {
                    using OdbcConnection odbcConnection = new OdbcConnection(connectionString);
                    // The command is built by hand rather than through CreateCommand, so
                    // Connection and CommandTimeout are each set explicitly before it executes.
                    OdbcCommand odbcCommand = new OdbcCommand();
                    odbcCommand.Connection = odbcConnection;
                    odbcCommand.CommandTimeout = commandTimeOut;
                    odbcConnection.Open();
                    // ODBC binds ? placeholders by position and ignores parameter names. The node
                    // filter fragment comes first, so its parameters must be added before from and
                    // to.
                    odbcCommand.CommandText = $@"select t.updatetime, t.dateType, t.categoryID, sum(t.size) as size
                                            from tbl_wcf_appTrending t
                                            {text}
                                            and t.updateTime between ? and ?
                                            group by t.updatetime, t.dateType, t.categoryID
                                            order by t.updatetime, t.dateType";
                    // This adds the values for the placeholders inside text. It is given the same
                    // filter that GetFilteredNodes read, which keeps the count and order of the
                    // values matched to that fragment.
                    AddNodeFilterParameters(odbcCommand, filter);
                    odbcCommand.Parameters.Add(new OdbcParameter("@from", from));
                    odbcCommand.Parameters.Add(new OdbcParameter("@to", to));
                    TraceOdbcCommand(odbcCommand);
                    // The rows arrive ordered by update time and then date type, and the list
                    // keeps that order.
                    OdbcDataReader odbcDataReader = odbcCommand.ExecuteReader();
                    List<ApplicationData> list = new List<ApplicationData>();
                    while (odbcDataReader.Read())
                    {
                        ApplicationData applicationData = new ApplicationData();
                        applicationData.Time = GetDateTime(odbcDataReader, "updatetime");
                        // dateType is read as a 16-bit value and categoryID as a 32-bit value
                        // before being cast to their enums. Numbers with no matching enum member
                        // still pass through as raw values.
                        applicationData.DateType = (DateType)GetInt16(odbcDataReader, "dateType");
                        applicationData.ApplicationType = (ApplicationType)GetInt32(odbcDataReader, "categoryID");
                        // size is the sum computed by the query across all rows that share the
                        // same time, date type and category.
                        applicationData.SizeInMb = GetLong(odbcDataReader, "size");
                        list.Add(applicationData);
                    }
                    odbcDataReader.Close();
                    // When no row matches, an empty array is returned, not null.
                    return list.ToArray();
                }
            }
            finally
            {
                // This runs on every return and every exception inside the try, so an exit trace
                // pairs with the entry trace.
                ASTrace.Trace(ASEvents.V000005, (object)MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns per-node, per-version and per-instance size totals at one exact updateTime.
        /// Results can be narrowed to the given application types, and a null or empty appTypes
        /// array applies no category limit.
        /// </summary>
        public ApplicationDetails[] GetApplicationDetails(NodeFilter filter, BranchParameter[] parameters, DateTime time, ApplicationType[] appTypes)
        {
            ASTrace.Trace(ASEvents.V000004, (object)MethodBase.GetCurrentMethod());
            string text = GetFilteredNodes(filter);
            // One placeholder is added per requested type. For example, three types give "?, ?,
            // ?", and text gains " and t.categoryID in (?, ?, ?)".
            if (appTypes != null && appTypes.Length != 0)
            {
                StringBuilder stringBuilder = new StringBuilder();
                ApplicationType[] array = appTypes;
                for (int i = 0; i < array.Length; i++)
                {
                    // The loop uses the element only to count, because the values themselves are
                    // bound later as parameters.
                    _ = array[i];
                    if (stringBuilder.Length != 0)
                    {
                        stringBuilder.Append(", ");
                    }
                    stringBuilder.Append("?");
                }
                // This condition goes after the node filter fragment, so the category values have
                // to be bound after the node filter values and before time.
                text = $"{text} and t.categoryID in ({stringBuilder.ToString()})";
            }
            try
            {
                using (Impersonate())
                {
                    using OdbcConnection odbcConnection = new OdbcConnection(connectionString);
                    OdbcCommand odbcCommand = new OdbcCommand();
                    odbcCommand.Connection = odbcConnection;
                    odbcCommand.CommandTimeout = commandTimeOut;
                    odbcConnection.Open();
                    odbcCommand.CommandText = $@"select t.rhostName, t.categoryID, t.majorVersion, t.minorVersion, t.instanceName, sum(t.size) as size
                                            from tbl_wcf_appTrending t
                                            {text}
                                            and t.updateTime = ?
                                            group by t.rhostName, t.categoryID, t.majorVersion, t.minorVersion, t.instanceName
                                            order by t.rhostName";
                    AddNodeFilterParameters(odbcCommand, filter);
                    // This uses the same test that added the in list, so a placeholder gets a
                    // value only when it exists.
                    if (appTypes != null && appTypes.Length != 0)
                    {
                        for (int j = 0; j < appTypes.Length; j++)
                        {
                            // Each enum is passed as its int value. The numbered names are only
                            // labels, because ODBC binds by position.
                            odbcCommand.Parameters.Add(new OdbcParameter("@category" + j, (int)appTypes[j]));
                        }
                    }
                    odbcCommand.Parameters.Add(new OdbcParameter("@time", time));
                    TraceOdbcCommand(odbcCommand);
                    OdbcDataReader odbcDataReader = odbcCommand.ExecuteReader();
                    List<ApplicationDetails> list = new List<ApplicationDetails>();
                    while (odbcDataReader.Read())
                    {
                        ApplicationDetails applicationDetails = new ApplicationDetails();
                        // The column name is lowercase here while the select list writes
                        // rhostName. The lookup relies on the getter or the driver matching names
                        // without regard to case.
                        applicationDetails.NodeName = GetString(odbcDataReader, "rhostname");
                        applicationDetails.Type = (ApplicationType)GetInt32(odbcDataReader, "categoryID");
                        applicationDetails.MajorVersion = GetInt32(odbcDataReader, "majorVersion");
                        applicationDetails.MinorVersion = GetInt32(odbcDataReader, "minorVersion");
                        applicationDetails.InstanceName = GetString(odbcDataReader, "instanceName");
                        applicationDetails.SizeInMb = GetLong(odbcDataReader, "size");
                        list.Add(applicationDetails);
                    }
                    // The rows come ordered by host name only, so the order of entries within one
                    // host is not fixed.
                    return list.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, (object)MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns the trending series for a single node and application type between from and to.
        /// The series is narrowed by major version and instance only when the detail carries them.
        /// </summary>
        public ApplicationData[] GetNodeApplicationData(ApplicationDetails detail, DateTime from, DateTime to)
        {
            ASTrace.Trace(ASEvents.V000004, (object)MethodBase.GetCurrentMethod());
            try
            {
                // A null detail returns null rather than an empty array, and the finally block
                // still writes the exit trace.
                if (detail == null)
                {
                    return null;
                }
                StringBuilder stringBuilder = new StringBuilder();
                // The leading spaces keep the fragment apart from the table alias and the
                // following "and" when it is spliced into the query.
                stringBuilder.Append(" where t.rhostname = ? and t.categoryID = ? ");
                // A major version of zero or below means no version filter. The minor version is
                // never used as a condition.
                if (detail.MajorVersion > 0)
                {
                    stringBuilder.Append(" and t.majorVersion = ? ");
                }
                // A null or empty instance name means no instance condition is added.
                if (!string.IsNullOrEmpty(detail.InstanceName))
                {
                    stringBuilder.Append(" and t.instanceName = ? ");
                }
                using (Impersonate())
                {
                    using OdbcConnection odbcConnection = new OdbcConnection(connectionString);
                    OdbcCommand odbcCommand = new OdbcCommand();
                    odbcCommand.Connection = odbcConnection;
                    odbcCommand.CommandTimeout = commandTimeOut;
                    odbcConnection.Open();
                    odbcCommand.CommandText = $@"select t.updatetime, t.dateType, t.categoryID, sum(t.size) as size
                                            from tbl_wcf_appTrending t
                                            {stringBuilder.ToString()}
                                            and t.updateTime between ? and ?
                                            group by t.updatetime, t.dateType, t.categoryID
                                            order by t.updatetime, t.dateType";
                    // Parameters must follow the order of the where fragment: node, type, then the
                    // optional version and instance, and then from and to. For example, a detail
                    // with MajorVersion 0 and an empty InstanceName binds four values.
                    odbcCommand.Parameters.Add(new OdbcParameter("@nodeName", detail.NodeName));
                    odbcCommand.Parameters.Add(new OdbcParameter("@appType", (int)detail.Type));
                    // This repeats the test used when building the fragment, so an optional
                    // placeholder and its value are added together or not at all.
                    if (detail.MajorVersion > 0)
                    {
                        odbcCommand.Parameters.Add(new OdbcParameter("@majorVersion", detail.MajorVersion));
                    }
                    if (!string.IsNullOrEmpty(detail.InstanceName))
                    {
                        odbcCommand.Parameters.Add(new OdbcParameter("@instance", detail.InstanceName));
                    }
                    odbcCommand.Parameters.Add(new OdbcParameter("@from", from));
                    odbcCommand.Parameters.Add(new OdbcParameter("@to", to));
                    TraceOdbcCommand(odbcCommand);
                    OdbcDataReader odbcDataReader = odbcCommand.ExecuteReader();
                    List<ApplicationData> list = new List<ApplicationData>();
                    while (odbcDataReader.Read())
                    {
                        ApplicationData applicationData = new ApplicationData();
                        applicationData.Time = GetDateTime(odbcDataReader, "updatetime");
                        applicationData.DateType = (DateType)GetInt16(odbcDataReader, "dateType");
                        applicationData.ApplicationType = (ApplicationType)GetInt32(odbcDataReader, "categoryID");
                        applicationData.SizeInMb = GetLong(odbcDataReader, "size");
                        list.Add(applicationData);
                    }
                    odbcDataReader.Close();
                    return list.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, (object)MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Lists the media assurance sessions for all visible nodes that match nodeFilter within
        /// the last days period. result is set to the total number of matching sessions, and only
        /// the page selected by pagination is returned.
        /// </summary>
        public MediaAssuranceReportSession[] GetMediaAssuranceSessionsForNodes(int days, NodeFilter nodeFilter, BranchParameter[] parameters, Pagination pagination, out Int32 result)
        {
            ASTrace.Trace(ASEvents.V000004, (object)MethodBase.GetCurrentMethod());
            // The window is half open. It keeps sessions whose starttime is at or after startDate
            // and strictly before the current time taken on the next line.
            DateTime startDate = GetStartDate(days);
            DateTime now = DateTime.Now;
            string text;
            // The subquery keeps a host name when at least one of its ashost rows has IsVisible 1
            // or 3. The version column is computed only when agent filtering is on, because only
            // then does the outer where test h.version.
            if (!isAgentFilterEnabled)
            {
                text = $@"(select rhostname,
	                                        {tierStr} tier
                                        from ashost
                                        {GroupFilterString(nodeFilter.Group)} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h";
            }
            else
            {
                text = $@"(select rhostname,
	                                        {tierStr} tier,
	                                        {versionStr} version 
                                        from ashost
                                        {GroupFilterString(nodeFilter.Group)} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h";
            }
            try
            {
                using (Impersonate())
                {
                    using OdbcConnection odbcConnection = new OdbcConnection(connectionString);
                    OdbcCommand odbcCommand = new OdbcCommand();
                    odbcCommand.Connection = odbcConnection;
                    odbcCommand.CommandTimeout = commandTimeOut;
                    // The host subquery comes first in the from clause, so its group filter
                    // placeholders come before the starttime pair. The name pattern and the
                    // optional tier follow the starttime pair.
                    odbcCommand.CommandText = $@"
							select 
								dbo.GetNodeName(p1.path) NodeName,
								ts.tapename			TapeName,
								ts.randomid			TapeRandomId,
								ts.seqnum			TapeSequenceNumber,
								ts.serialnum		TapeSerialNumber,
								ses1.scan_method	ScanMethod,
								ses1.scan_status	ScanStatus,
								ses1.scan_time		ScanTime,
								ses1.num			SessionNumber,
								an2.path			SourcePath,
								ses1.starttime		StartTime,
								ses1.endtime		EndTime,
								ses1.totalfiles		TotalFiles,
								convert(bigint, 0xffffffff) & ses1.totalkb		TotalKB,
                                convert(bigint, 0xffffffff) & ses1.hightotalkb		HighTotalKB,
								ses1.method			BackupMethod
							from
                                {text}
                                inner merge join {GetPathnameTableEx()} p1	on dbo.GetNodeName(p1.Path) = h.rhostname
                                inner join astpses ses1
	                                on ses1.srchostid = p1.id
                                inner join asjobmap jm
                                    on ses1.jobid = jm.jobid
                                inner join asjob j
                                    on j.id = jm.masterslaveflag          
                                inner join astape
                                    on astape.id = ses1.tapeid   
                                inner join astape ts
                                    on astape.randomid = ts.randomid 
										and astape.tapename = ts.tapename
										and astape.seqnum <= ts.seqnum 
										and (ses1.reserved = 0 or ses1.reserved >= ts.seqnum)
                                inner join aspathnameview_u an2
                                    on ses1.srcpathid = an2.id                         
                            where j.type IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51) 
                                and ses1.type <> 110
                                and ses1.status in (1, 4)
								and ses1.starttime >= ? and ses1.starttime < ?
                                and h.rhostname like ? {GetNodesPatternEscape()} {(isAgentFilterEnabled ? "and h.version >= 12.00005" : "")} {((nodeFilter.Tier >= 0) ? "and h.tier = ?" : "")}
							order by NodeName, ses1.starttime";
                    // The parameters below are added in the same order as the placeholders in the
                    // text above: group, start, end, name pattern, tier.
                    odbcConnection.Open();
                    AddNodeFilterGroupParameter(odbcCommand, nodeFilter.Group);
                    odbcCommand.Parameters.Add(new OdbcParameter("@start", startDate));
                    odbcCommand.Parameters.Add(new OdbcParameter("@end", now));
                    AddNodeFilterNameParameter(odbcCommand, nodeFilter.NamePattern);
                    // The tier placeholder is present only when Tier >= 0. The value added here
                    // has to follow the same condition, or the count of values will not match the
                    // placeholders.
                    AddNodeFilterTierParameter(odbcCommand, nodeFilter.Tier);
                    TraceOdbcCommand(odbcCommand);
                    List<MediaAssuranceReportSession> list = new List<MediaAssuranceReportSession>();
                    OdbcDataReader odbcDataReader = odbcCommand.ExecuteReader();
                    while (odbcDataReader.Read())
                    {
                        MediaAssuranceReportSession mediaAssuranceReportSession = new MediaAssuranceReportSession();
                        mediaAssuranceReportSession.NodeName = GetString(odbcDataReader, "NodeName");
                        mediaAssuranceReportSession.TapeName = GetString(odbcDataReader, "TapeName");
                        // The random id is read as a 32-bit value and cast to ushort to fit the
                        // field type.
                        mediaAssuranceReportSession.TapeRandomId = (ushort)GetInt32(odbcDataReader, "TapeRandomId");
                        mediaAssuranceReportSession.TapeSequenceNumber = GetInt32(odbcDataReader, "TapeSequenceNumber");
                        mediaAssuranceReportSession.TapeSerialNumber = GetString(odbcDataReader, "TapeSerialNumber");
                        mediaAssuranceReportSession.ScanMethod = (SessionScanMethod)GetInt32(odbcDataReader, "ScanMethod");
                        mediaAssuranceReportSession.ScanStatus = (SessionScanStatus)GetInt32(odbcDataReader, "ScanStatus");
                        mediaAssuranceReportSession.ScanTime = GetDateTime(odbcDataReader, "ScanTime");
                        mediaAssuranceReportSession.SessionNumber = GetInt32(odbcDataReader, "SessionNumber");
                        mediaAssuranceReportSession.SourcePath = GetString(odbcDataReader, "SourcePath");
                        mediaAssuranceReportSession.StartTime = GetDateTime(odbcDataReader, "StartTime");
                        mediaAssuranceReportSession.EndTime = GetDateTime(odbcDataReader, "EndTime");
                        mediaAssuranceReportSession.TotalFiles = GetInt32(odbcDataReader, "TotalFiles");
                        // The two masked halves are read as longs and passed to GetInt64 with the
                        // high half first to form the full TotalKB.
                        long low = GetLong(odbcDataReader, "TotalKB");
                        long high = GetLong(odbcDataReader, "HighTotalKB");
                        mediaAssuranceReportSession.TotalKB = GetInt64(high, low);
                        // The stored method code is converted by MethodCodeToBackupMethod rather
                        // than cast directly to an enum.
                        mediaAssuranceReportSession.BackupMethod = MethodCodeToBackupMethod(GetInt32(odbcDataReader, "BackupMethod"));
                        list.Add(mediaAssuranceReportSession);
                    }
                    odbcDataReader.Close();
                    // All matching rows are read before paging, so result counts every session and
                    // not just the returned page.
                    result = list.Count;
                    return GetPage(list, pagination);
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, (object)MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns the names of nodes whose sessions in the period are all unassured, or that have
        /// at least one assured session, depending on statusType. Each name is tagged with the
        /// local branch.
        /// </summary>
        public MediaAssuranceNode[] GetMediaAssuranceNodeList(MediaAssuranceStatusType statusType, int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, (object)MethodBase.GetCurrentMethod());
            DateTime startDate = GetStartDate(days);
            DateTime now = DateTime.Now;
            string text;
            // The host subquery is written as a join fragment that already holds the name-pattern
            // placeholder. With agent filtering on, it also holds the version test.
            if (!isAgentFilterEnabled)
            {
                text = $@"inner join
                                        (select rhostname,
	                                        {tierStr} tier
                                        from ashost 
                                        {GroupFilterString(nodeFilter.Group)}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(p1.path) = h.rhostname and h.rhostname like ? {GetNodesPatternEscape()}";
            }
            else
            {
                text = $@"inner join 
                                        (select rhostname,
	                                        {tierStr} tier,
	                                        {versionStr} version 
                                        from ashost
                                        {GroupFilterString(nodeFilter.Group)} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(p1.path) = h.rhostname and h.rhostname like ? {GetNodesPatternEscape()} and h.version >= 12.00005";
            }
            // The tier test is added to the join condition, so its placeholder comes after the
            // name pattern and before the where clause.
            if (nodeFilter.Tier >= 0)
            {
                text = $"{text} and h.tier = ? ";
            }
            try
            {
                using (Impersonate())
                {
                    using OdbcConnection odbcConnection = new OdbcConnection(connectionString);
                    OdbcCommand odbcCommand = new OdbcCommand();
                    odbcCommand.Connection = odbcConnection;
                    odbcCommand.CommandTimeout = commandTimeOut;
                    // A session counts as assured when scan_method is nonzero and scan_status is
                    // 1. Nodes are grouped by the name taken from their path, so each node appears
                    // at most once.
                    odbcCommand.CommandText = $@"
							select 
								dbo.GetNodeName(p1.path) NodeName,
                                sum(case when ses1.scan_method <> 0 and ses1.scan_status = 1 then 1 else 0 end) AssuredSessionCount
                            from astpses ses1
                                inner join asjobmap jm
								    on ses1.jobid = jm.jobid
                                inner join asjob j
                                    on j.id = jm.masterslaveflag
                                inner join {GetPathnameTableEx()} p1
                                    on ses1.srchostid = p1.id                               
							    {text}
                            where j.type IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51) 
                                and ses1.type <> 110
                                and ses1.status in (1, 4)
								and ses1.starttime >= ? and ses1.starttime < ?
                            group by dbo.GetNodeName(p1.path)
							order by NodeName";
                    odbcConnection.Open();
                    // Every placeholder in the join fragment comes before the where clause, so the
                    // node filter values are bound before start and end.
                    AddNodeFilterParameters(odbcCommand, nodeFilter);
                    odbcCommand.Parameters.Add(new OdbcParameter("@start", startDate));
                    odbcCommand.Parameters.Add(new OdbcParameter("@end", now));
                    TraceOdbcCommand(odbcCommand);
                    List<string> list = new List<string>();
                    OdbcDataReader odbcDataReader = odbcCommand.ExecuteReader();
                    while (odbcDataReader.Read())
                    {
                        int @int = GetInt32(odbcDataReader, "AssuredSessionCount");
                        string @string = GetString(odbcDataReader, "NodeName");
                        // Only Assured and NotAssured add names. For Assured a node needs a count
                        // above zero, and for NotAssured the count must be exactly zero. Any other
                        // status value yields an empty array.
                        switch (statusType)
                        {
                            case MediaAssuranceStatusType.Assured:
                                if (@int > 0)
                                {
                                    list.Add(@string);
                                }
                                break;
                            case MediaAssuranceStatusType.NotAssured:
                                if (@int == 0)
                                {
                                    list.Add(@string);
                                }
                                break;
                        }
                    }
                    odbcDataReader.Close();
                    // The name order from the query's order by is kept, and every entry gets the
                    // same LocalBranchName.
                    return list.Select(n => new MediaAssuranceNode { Name = n, BranchName = LocalBranchName }).ToArray();
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, (object)MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns every session of one named node in the last days period, ordered by start time
        /// and not paged. It maps the same tape expansion and size columns as the paged multi-node
        /// query, but without a node name.
        /// </summary>
        public MediaAssuranceReportSession[] GetMediaAssuranceSessions(MediaAssuranceStatusType statusType, string nodeName, int days, Int64 branchId)
        {
            ASTrace.Trace(ASEvents.V000004, (object)MethodBase.GetCurrentMethod());
            DateTime startDate = GetStartDate(days);
            DateTime now = DateTime.Now;
            try
            {
                using (Impersonate())
                {
                    using OdbcConnection odbcConnection = new OdbcConnection(connectionString);
                    OdbcCommand odbcCommand = new OdbcCommand();
                    odbcCommand.Connection = odbcConnection;
                    odbcCommand.CommandTimeout = commandTimeOut;
                    // No host-table subquery is used here, so this query applies no visibility,
                    // tier, version or group filter. The node is matched only by the name taken
                    // from the path.
                    odbcCommand.CommandText = $@"
							select 
								ts.tapename			TapeName,
								ts.randomid			TapeRandomId,
								ts.seqnum			TapeSequenceNumber,
								ts.serialnum		TapeSerialNumber,
								ses1.scan_method	ScanMethod,
								ses1.scan_status	ScanStatus,
								ses1.scan_time		ScanTime,
								ses1.num			SessionNumber,
								an2.path			SourcePath,
								ses1.starttime		StartTime,
								ses1.endtime		EndTime,
								ses1.totalfiles		TotalFiles,
								convert(bigint, 0xffffffff) & ses1.totalkb		TotalKB,
                                convert(bigint, 0xffffffff) & ses1.hightotalkb		HighTotalKB,
								ses1.method			BackupMethod
                            from astpses ses1
                                inner join asjobmap jm
								    on ses1.jobid = jm.jobid
                                inner join asjob j
                                    on j.id = jm.masterslaveflag
                                inner join {GetPathnameTableEx()} p1
                                    on ses1.srchostid = p1.id
                                inner join astape
                                    on astape.id = ses1.tapeid  
                                inner join astape ts
                                    on astape.randomid = ts.randomid 
										and astape.tapename = ts.tapename
										and astape.seqnum <= ts.seqnum 
										and (ses1.reserved = 0 or ses1.reserved >= ts.seqnum) 
                                inner join aspathnameview_u an2
                                    on ses1.srcpathid = an2.id                                    
                            where j.type IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51) 
                                and ses1.type <> 110
                                and ses1.status in (1, 4)
								and ses1.starttime >= ? and ses1.starttime < ?
								and dbo.GetNodeName(p1.path) = ?
							order by ses1.starttime";
                    odbcConnection.Open();
                    odbcCommand.Parameters.Add(new OdbcParameter("@start", startDate));
                    odbcCommand.Parameters.Add(new OdbcParameter("@end", now));
                    // The node name is the last placeholder in the where clause, so it is bound
                    // after start and end.
                    odbcCommand.Parameters.Add(new OdbcParameter("@node", nodeName));
                    TraceOdbcCommand(odbcCommand);
                    List<MediaAssuranceReportSession> list = new List<MediaAssuranceReportSession>();
                    OdbcDataReader odbcDataReader = odbcCommand.ExecuteReader();
                    while (odbcDataReader.Read())
                    {
                        MediaAssuranceReportSession mediaAssuranceReportSession = new MediaAssuranceReportSession();
                        mediaAssuranceReportSession.TapeName = GetString(odbcDataReader, "TapeName");
                        mediaAssuranceReportSession.TapeRandomId = (ushort)GetInt32(odbcDataReader, "TapeRandomId");
                        mediaAssuranceReportSession.TapeSequenceNumber = GetInt32(odbcDataReader, "TapeSequenceNumber");
                        mediaAssuranceReportSession.TapeSerialNumber = GetString(odbcDataReader, "TapeSerialNumber");
                        mediaAssuranceReportSession.ScanMethod = (SessionScanMethod)GetInt32(odbcDataReader, "ScanMethod");
                        mediaAssuranceReportSession.ScanStatus = (SessionScanStatus)GetInt32(odbcDataReader, "ScanStatus");
                        mediaAssuranceReportSession.ScanTime = GetDateTime(odbcDataReader, "ScanTime");
                        mediaAssuranceReportSession.SessionNumber = GetInt32(odbcDataReader, "SessionNumber");
                        mediaAssuranceReportSession.SourcePath = GetString(odbcDataReader, "SourcePath");
                        mediaAssuranceReportSession.StartTime = GetDateTime(odbcDataReader, "StartTime");
                        mediaAssuranceReportSession.EndTime = GetDateTime(odbcDataReader, "EndTime");
                        mediaAssuranceReportSession.TotalFiles = GetInt32(odbcDataReader, "TotalFiles");
                        long low = GetLong(odbcDataReader, "TotalKB");
                        long high = GetLong(odbcDataReader, "HighTotalKB");
                        mediaAssuranceReportSession.TotalKB = GetInt64(high, low);
                        mediaAssuranceReportSession.BackupMethod = MethodCodeToBackupMethod(GetInt32(odbcDataReader, "BackupMethod"));
                        list.Add(mediaAssuranceReportSession);
                    }
                    odbcDataReader.Close();
                    // Each tape a session spans yields its own entry, so one session number can
                    // appear more than once in the result.
                    return list.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, (object)MethodBase.GetCurrentMethod());
            }
        }
    }
}

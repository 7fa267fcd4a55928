/*
 * Reads backup capacity, volume-usage trends and node OS details from the backup database over
 * ODBC, and maps each result row into a transfer object returned to the service caller. Every
 * public method follows the same pattern: it traces entry, then opens a connection inside an
 * impersonation scope, then builds SQL text from shared fragments (tier, group, name-pattern and
 * node-filter clauses). It binds positional parameters in the order their placeholders appear, and
 * traces exit in a finally block. The volume-trend methods share the tbl_wcf_volTrending table,
 * and GetVolumeTrendEntry supplies the time range and host/volume keys that the data queries then
 * use.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Principal;
using System.Collections.Generic;
using System.Data.Odbc;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Diagnostics.CodeAnalysis;
using ObmeLix.CommunicationFoundation.Trace;
using System.Text;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        #region Service Contract Implement

        /// <summary>
        /// Returns one entry per visible node, giving the summed session size of that node's most
        /// recent successful job in the window, together with that job's execution time.
        /// Incremental requests look at archive sessions within the last lastDays, as resolved by
        /// GetStartDate. Every other backup type looks at the last six months and at the job types
        /// chosen by GetJobTypesAccordingToBackupType.
        /// </summary>
        public BackupCapacityInfo[] GetBackupCapacityInfo(int lastDays, BackupType backupType, NodeFilter nodeFilter, BranchParameter[] branchParameter)
        {
            // The exit trace V000005 is written in the finally block, so entry and exit traces
            // stay paired even when the query throws.
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            DateTime start;
            DateTime end = DateTime.Now;

            if (backupType == BackupType.Incremental)
            {
                start = GetStartDate(lastDays);
                end = DateTime.Now;
            }
            else
            {
                // DateTime.Today is midnight, so the window starts at 00:00 of the date six months
                // ago. For example, a call on 15 September runs from 15 March at 00:00 up to the
                // current time.
                start = DateTime.Today.AddMonths(-6);
                end = DateTime.Now;
            }

            // This subquery lists each host name that has at least one ashost row with IsVisible 1
            // or 3, along with its tier expression. It is embedded in both queries below. Any
            // placeholders that GroupFilterString adds come before the name-pattern placeholder,
            // which is why the group parameter is always bound first.
            string hostsQueryStr = string.Format(@"
				select 
					rhostname,
					{0} tier
				from ashost 
				{1}
				group by rhostname 
				having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0", tierStr, GroupFilterString(nodeFilter.Group));

            try
            {
                    // Both the impersonation context and the connection are disposed when the
                    // block exits, whether by return or by exception, so the query runs under the
                    // impersonated identity only for its duration.
                    using (WindowsImpersonationContext ctx = Impersonate())
                    using (OdbcConnection conn = new OdbcConnection(this.connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();

                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;

                        // ODBC binds parameters by position, not by name. In each branch, the Add
                        // calls must therefore follow the order in which the ? placeholders appear
                        // in the text, including those inside hostsQueryStr and the optional tier
                        // clause.
                        if (backupType == BackupType.Incremental)
                        {
                            // The inner query picks, for each filtered node, the latest execution
                            // time of a successful archive job in the window. The outer query then
                            // sums the sizes of that node's qualifying archive sessions that
                            // started in the same window. Masking with 0xffffffff makes each size
                            // count as an unsigned 32-bit value. For example, a totalkb stored as
                            // -1 is summed as 4294967295 rather than -1.
                            cmd.CommandText = string.Format(@"
								select
									lastbackuptime.nodename,
									lastbackuptime.exectime,
									sum( convert( bigint, 0xffffffff ) & astpses.totalkb ) totalkb,
                                    sum( convert( bigint, 0xffffffff ) & astpses.hightotalkb ) hightotalkb
								from astpses
								inner join assguid
									on assguid.sessid = astpses.id
										and (assguid.flag_ext & 0x00080000 = 0x00080000) -- archive session
								inner join {0} pathnames
									on pathnames.id = astpses.srchostid
								inner join (
										select
											dbo.GetNodeName( asnode.nodename ) nodename,
											max( asnode.exectime ) exectime
										from asnode
										inner join ({1}) hosts
											on hosts.rhostname = dbo.GetNodeName( asnode.nodename )
										where asnode.jobtype = 50 -- archive job
											and asnode.status in (1, 4)
											and hosts.rhostname like ? {2} {3}
											and asnode.exectime >= ?
											and asnode.exectime < ?
										group by dbo.GetNodeName( asnode.nodename )
									) lastbackuptime
									on dbo.GetNodeName( pathnames.path ) = lastbackuptime.nodename
								where astpses.status in (1, 4)
									and astpses.type <> 110
									and astpses.starttime >= ?
									and astpses.starttime < ?
									and astpses.id not in (select sessid from asstaging where ismigrated = 110)
								group by lastbackuptime.nodename, lastbackuptime.exectime
								order by lastbackuptime.nodename", GetPathnameTableEx(), hostsQueryStr, GetNodesPatternEscape(), (nodeFilter.Tier >= 0 ? "and hosts.tier = ?" : ""));

                            // These placeholders come first in this branch: group (inside
                            // hostsQueryStr), then name pattern (like ?), then tier, and only when
                            // Tier >= 0.
                            AddNodeFilterGroupParameter(cmd, nodeFilter.Group);
                            AddNodeFilterNameParameter(cmd, nodeFilter.NamePattern);
                            AddNodeFilterTierParameter(cmd, nodeFilter.Tier);

                            // This pair binds the asnode.exectime range in the inner query.
                            cmd.Parameters.Add(new OdbcParameter("@start", start));
                            cmd.Parameters.Add(new OdbcParameter("@end", end));

                            // The same window is bound a second time for the astpses.starttime
                            // range in the outer query. Repeating the parameter names has no
                            // effect, because binding is positional.
                            cmd.Parameters.Add(new OdbcParameter("@start", start));
                            cmd.Parameters.Add(new OdbcParameter("@end", end));
                        }
                        else
                        {
                            // This query finds each node's latest successful job of the requested
                            // types and backup methods, then joins back to asnode to get that
                            // job's masterjobid at that exact time. It expands the master job to
                            // its jobs through asjobmap and sums the sessions whose source host
                            // matches the node's path entry. Unlike the incremental query, it
                            // filters on job time only and not on session start time.
                            cmd.CommandText = string.Format(@"
								select
									lastbackupjob.nodename,
									lastbackupjob.exectime,
									sum( convert( bigint, 0xffffffff ) & astpses.totalkb ) totalkb,
                                    sum( convert( bigint, 0xffffffff ) & astpses.hightotalkb ) hightotalkb
								from (
										select
											lastbackuptime.nodename,
											asnode.masterjobid,
											lastbackuptime.exectime
										from asnode
										inner join (
												select
													dbo.GetNodeName( asnode.nodename ) nodename,
													max( asnode.exectime ) exectime
												from asnode
												inner join ({1}) hosts
													on hosts.rhostname = dbo.GetNodeName( asnode.nodename )
												where asnode.bkmethod in (1, 5, 6, 10, 11, 21, 28, 31, 32, 33, 34, 35, 36, 40, 39, 43, 44, 46, 47, 48, 49, 58, 61, 62, 63, 64, 68, 70, 71)
													and asnode.jobtype in ({4})
													and asnode.status in (1, 4)
													and asnode.exectime >= ? and asnode.exectime < ?
													and hosts.rhostname like ? {2} {3}
												group by dbo.GetNodeName( asnode.nodename )
											) lastbackuptime
											on dbo.GetNodeName( asnode.nodename ) = lastbackuptime.nodename
												and asnode.exectime = lastbackuptime.exectime
									) lastbackupjob
								inner join {0} pathnames
									on dbo.GetNodeName( pathnames.path ) = lastbackupjob.nodename
								inner join asjobmap
									on asjobmap.masterslaveflag = lastbackupjob.masterjobid
								inner join astpses
									on astpses.jobid = asjobmap.jobid
										and astpses.srchostid = pathnames.id
										and astpses.type <> 110
										and astpses.id not in (select sessid from asstaging where ismigrated = 110)
								group by lastbackupjob.nodename, lastbackupjob.exectime
								order by lastbackupjob.nodename", GetPathnameTableEx(), hostsQueryStr, GetNodesPatternEscape(), (nodeFilter.Tier >= 0 ? "and hosts.tier = ?" : ""), GetJobTypesAccordingToBackupType(backupType));

                            // The placeholder order here differs from the incremental branch:
                            // group first, then the exectime range, then name pattern and tier.
                            // This is because the date conditions come before the like clause in
                            // this query.
                            AddNodeFilterGroupParameter(cmd, nodeFilter.Group);

                            cmd.Parameters.Add(new OdbcParameter("@start", start));
                            cmd.Parameters.Add(new OdbcParameter("@end", end));

                            AddNodeFilterNameParameter(cmd, nodeFilter.NamePattern);
                            AddNodeFilterTierParameter(cmd, nodeFilter.Tier);
                        }

                        conn.Open();
                        TraceOdbcCommand(cmd);

                        List<BackupCapacityInfo> results = new List<BackupCapacityInfo>();
                        // Each row holds one node: the grouping is by node name and its latest
                        // execution time, and the results come ordered by node name. When no node
                        // matches, the method returns an empty array rather than null.
                        using (OdbcDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                BackupCapacityInfo info = new BackupCapacityInfo();
                                info.NodeName = GetString(reader, "nodename");
                                // The summed low-order and high-order size columns are read
                                // separately, and GetInt64 combines them into the BackupSize
                                // value.
                                long total = GetLong(reader, "totalkb");
                                long hightotal = GetLong(reader, "hightotalkb");

                                info.BackupSize = GetInt64(hightotal, total);

                                // This holds the execution time picked by the inner max() for the
                                // node, whichever branch produced it.
                                info.LastSuccessfulFullBackupTime = GetDateTime(reader, "exectime");
                                results.Add(info);
                            }
                        }

                        return results.ToArray();
                    }

            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Describes the available trend data for the filtered nodes: the earliest and latest
        /// updateTime values, plus the distinct host/volume pairs recorded between them. It returns
        /// null when the first query finds no row or either bound is a default DateTime.
        /// GetVolumeTrendData and GetVolumeTrendDetails can then be asked for data within this
        /// range and for these keys.
        /// </summary>
        public VolumeTrendEntry GetVolumeTrendEntry(NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            // The text from GetFilteredNodes must begin a WHERE clause, because the second query
            // appends "and ..." right after it. AddNodeFilterParameters must then bind exactly the
            // placeholders that this text contains.
            string condition = GetFilteredNodes(filter);

            try
            {
                    using (WindowsImpersonationContext ctx = Impersonate())
                    using (OdbcConnection conn = new OdbcConnection(this.connectionString))
                    using (OdbcCommand cmd = new OdbcCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;

                        conn.Open();

                        VolumeTrendEntry entry = null;
                        {
                            // min and max return a single row even when no rows match, so an empty
                            // match shows up as null bounds rather than as a missing row.
                            cmd.CommandText = string.Format(@"select min(t.updateTime) as startTime, max(t.updateTime) as endTime
                                            from tbl_wcf_volTrending t
                                            {0}", condition);
                            AddNodeFilterParameters(cmd, filter);

                            TraceOdbcCommand(cmd);
                            using (OdbcDataReader reader = cmd.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    entry = new VolumeTrendEntry();
                                    entry.StartTime = GetDateTime(reader, "startTime");
                                    entry.EndTime = GetDateTime(reader, "EndTime");
                                }

                                // This return sits inside the using blocks and the try, so the
                                // reader, command, connection and impersonation context are still
                                // disposed, and the exit trace is still written.
                                if (entry == null || entry.StartTime == default(DateTime) || entry.EndTime == default(DateTime))
                                {
                                    return null;
                                }

                                reader.Close();
                            }
                        }

                        // The second command runs on the same open connection once the first
                        // reader has been closed. It reuses the same condition text, so the
                        // node-filter parameters are bound again in the same order.
                        using (OdbcCommand cmd2 = conn.CreateCommand())
                        {
                            cmd2.CommandText = string.Format(@"select distinct t.rhostname, t.volumename
                                            from tbl_wcf_volTrending t
                                            {0}
                                            and t.updateTime between ? and ?
                                            order by t.rhostname, t.volumename", condition);

                            AddNodeFilterParameters(cmd2, filter);
                            // The range placeholders come after the condition text, so they are
                            // bound after the node-filter parameters. between includes both ends,
                            // so rows stamped exactly at StartTime or EndTime are counted.
                            cmd2.Parameters.Add(new OdbcParameter("@from", entry.StartTime));
                            cmd2.Parameters.Add(new OdbcParameter("@to", entry.EndTime));

                            TraceOdbcCommand(cmd2);

                            using (OdbcDataReader reader = cmd2.ExecuteReader())
                            {
                                // distinct together with the ordering yields one key per
                                // host/volume pair, sorted by host and then volume. This array
                                // becomes entry.DataKeys.
                                List<VolumeDataKey> keys = new List<VolumeDataKey>();

                                while (reader.Read())
                                {
                                    string nodename = GetString(reader, "rhostname");
                                    string volumename = GetString(reader, "volumename");

                                    keys.Add(new VolumeDataKey() { NodeName = nodename, MountPoint = volumename });
                                }

                                entry.DataKeys = keys.ToArray();
                                reader.Close();
                            }
                        }
                        return entry;
                    }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns one point per updateTime and dateType pair in the range from–to, summing
        /// capacity and used space across every matching volume. The sum covers all volumes of the
        /// filtered nodes except the host/volume pairs listed in excluded. A null or empty excluded
        /// adds no clauses.
        /// </summary>
        public VolumeTrendData[] GetVolumeTrendData(NodeFilter filter, BranchParameter[] parameters, DateTime from, DateTime to, VolumeDataKey[] excluded)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            string condition = GetFilteredNodes(filter);

            if (excluded != null && excluded.Length > 0)
            {
                StringBuilder exclusionClauses = new StringBuilder();
                // Each excluded key adds one clause, which removes only those rows whose host and
                // volume both match the key. Other volumes on the same host stay in. For example,
                // two keys add four placeholders: node1, volume1, node2, volume2.
                for (int i = 0; i < excluded.Length; i++)
                {
                    exclusionClauses.Append(" and (t.rhostname != ? or t.volumename != ?) ");
                }

                // The exclusions are appended after the filter condition and before the range
                // clause that the query adds. Their parameters are therefore bound between the
                // node-filter parameters and from/to.
                condition = string.Format("{0} {1}", condition, exclusionClauses.ToString());
            }

            try
            {
                    using (WindowsImpersonationContext ctx = Impersonate())
                    using (OdbcConnection conn = new OdbcConnection(this.connectionString))
                    using (OdbcCommand cmd = new OdbcCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;

                        conn.Open();

                        // Grouping by time and date type gives each snapshot a single total. For
                        // example, volumes of 100 and 200 at the same updateTime and dateType
                        // produce one row with capacity 300.
                        cmd.CommandText = string.Format(@"select t.updateTime, t.dateType, sum(t.capacity) as capacity, sum(t.usedspace) as usedspace
                                            from tbl_wcf_volTrending t
                                            {0}
                                            and t.updateTime between ? and ?
                                            group by t.updateTime, t.dateType
                                            order by t.updateTime, t.dateType", condition);

                        AddNodeFilterParameters(cmd, filter);

                        if (excluded != null && excluded.Length > 0)
                        {
                            for (int i = 0; i < excluded.Length; i++)
                            {
                                // The names @from0/@to0 and so on do not matter for positional
                                // binding. Each pair carries the node name and then the mount
                                // point, matching the "rhostname != ? or volumename != ?" order.
                                cmd.Parameters.Add(new OdbcParameter("@from" + i, excluded[i].NodeName));
                                cmd.Parameters.Add(new OdbcParameter("@to" + i, excluded[i].MountPoint));
                            }
                        }

                        // These are bound last because the between clause follows the condition
                        // and exclusion text.
                        cmd.Parameters.Add(new OdbcParameter("@from", from));
                        cmd.Parameters.Add(new OdbcParameter("@to", to));

                        TraceOdbcCommand(cmd);
                        using (OdbcDataReader reader = cmd.ExecuteReader())
                        {
                            List<VolumeTrendData> results = new List<VolumeTrendData>();
                            while (reader.Read())
                            {
                                VolumeTrendData data = new VolumeTrendData();
                                data.Time = GetDateTime(reader, "updateTime");
                                // The dateType column is read as a 16-bit integer and cast
                                // straight to the DateType enum, so the stored values must match
                                // that enum's numeric values.
                                data.DateType = (DateType)GetInt16(reader, "dateType");
                                data.VolumeSizeInByte = GetLong(reader, "capacity");
                                data.UsedSpaceInByte = GetLong(reader, "usedspace");
                                results.Add(data);
                            }

                            reader.Close();

                            return results.ToArray();
                        }
                    }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns per-volume capacity and used space for one node at one exact updateTime. Rows
        /// for the same volume at that time are summed. Only rows whose updateTime equals time
        /// exactly are matched, so the value passed in should come from an existing trend point,
        /// such as one returned by GetVolumeTrendData.
        /// </summary>
        public VolumeTrendDetails[] GetVolumeTrendDetails(Int64 branchId, string node, DateTime time)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            try
            {
                using (WindowsImpersonationContext ctx = Impersonate())
                using (OdbcConnection conn = new OdbcConnection(this.connectionString))
                using (OdbcCommand cmd = new OdbcCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandTimeout = commandTimeOut;

                    conn.Open();

                    cmd.CommandText = string.Format(@"select t.volumename, sum(t.capacity) as capacity, sum(t.usedspace) as usedspace
                                            from tbl_wcf_volTrending t
                                            where t.rhostName = ?
                                            and t.updateTime = ?
                                            group by t.rhostName, t.volumename
                                            order by t.rhostName, t.volumename");

                    cmd.Parameters.Add(new OdbcParameter("@node", node));
                    cmd.Parameters.Add(new OdbcParameter("@time", time));

                    TraceOdbcCommand(cmd);
                    using (OdbcDataReader reader = cmd.ExecuteReader())
                    {
                        List<VolumeTrendDetails> results = new List<VolumeTrendDetails>();
                        while (reader.Read())
                        {
                            VolumeTrendDetails data = new VolumeTrendDetails();
                            // The node name is taken from the argument rather than read back from
                            // the row, since every row already matches that node.
                            data.NodeName = node;
                            data.MountPoint = GetString(reader, "volumename");
                            data.VolumnSizeInByte = GetLong(reader, "capacity");
                            data.UsedSpaceInByte = GetLong(reader, "usedspace");

                            results.Add(data);
                        }

                        return results.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns OS details for the visible nodes that pass the node filter. When osName or
        /// servicePackVersion is given, each is also matched as a substring. When the agent filter
        /// is enabled, only hosts whose version expression is at least 12.00005 are included.
        /// </summary>
        public OSR_NodeOSInfo[] OSR_QueryNodeOSInfo(string osName, string servicePackVersion, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            string hostsQueryStr;
            // hostsQueryStr joins each node to its ashost rows and to a subquery of visible host
            // names, which are filtered by name pattern and optionally by group. The two branches
            // differ only in the version column and the version condition.
            if (!isAgentFilterEnabled)
            {
                hostsQueryStr = string.Format(@"inner join ashost on ashost.rhostid = tbl_wcf_node2host.RhostID
                                        inner join 
                                        (select rhostname, 
	                                        {1} tier from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                hostsQueryStr = string.Format(@"inner join ashost on ashost.rhostid = tbl_wcf_node2host.RhostID
                                        inner join
                                        (select rhostname, 
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            // The tier clause is added only for a non-negative tier. This must agree with the way
            // the node-filter parameters are bound, or the positional parameters will shift.
            if (filter.Tier >= 0)
            {
                hostsQueryStr = string.Format("{0} and h.tier = ? ", hostsQueryStr);
            }

            try
            {
                    using (WindowsImpersonationContext ctx = Impersonate())
                    {
                            using (OdbcConnection conn = new OdbcConnection(this.connectionString))
                            {
                                conn.Open();
                                string queryStr = @"SELECT distinct h.rhostname AS NodeName,
									tbl_wcf_osinfo.Caption + ' ' + tbl_wcf_osinfo.CSDVersion AS OSLongName,
									tbl_wcf_osinfo.Caption AS OSName,
									tbl_wcf_osinfo.Version AS OSVersion,
									tbl_wcf_osinfo.OSLanguage AS OSLanguage,
									tbl_wcf_osinfo.ServicePackMajorVersion AS ServicePackMajorVersion,
									tbl_wcf_osinfo.ServicePackMinorVersion AS ServicePackMinorVersion,
									tbl_wcf_osinfo.SystemDirectory AS SystemDirectory,
									tbl_wcf_osinfo.SystemDevice AS SystemDevice,
									tbl_wcf_osinfo.Manufacturer AS OSManufacturer,
                                    tbl_wcf_osInfo.OEMInfo
								FROM tbl_wcf_osinfo inner join  tbl_wcf_node2host
								on tbl_wcf_node2host.NodeID = tbl_wcf_osinfo.nodeID";

                                // The optional OS and service-pack conditions are appended to the
                                // ON clause of the osinfo/node2host inner join, ahead of
                                // hostsQueryStr. Their placeholders therefore come first, and for
                                // an inner join they filter just as a WHERE clause would.
                                if (!string.IsNullOrEmpty(osName))
                                {
                                    queryStr += " AND tbl_wcf_osinfo.Caption LIKE ?";
                                }
                                if (!string.IsNullOrEmpty(servicePackVersion))
                                {
                                    // The stored major and minor numbers are joined as
                                    // "major.minor" text before matching. For example, 2 and 0
                                    // become "2.0", which matches an input of "2" through the
                                    // pattern %2%.
                                    queryStr += " AND RTRIM(CAST(ServicePackMajorVersion AS CHAR(20))) + '.' + RTRIM(CAST(ServicePackMinorVersion AS CHAR(20))) LIKE ?";
                                }

                                // The where clause is appended after all the joins. It drops
                                // ashost rows with IsVisible 2 even when that host name passes the
                                // visibility subquery through another row.
                                queryStr = string.Format("{0} {1} where ashost.IsVisible <> 2", queryStr, hostsQueryStr);


                                OdbcCommand cmd = conn.CreateCommand();
                                cmd.CommandText = queryStr;

                                // The parameter order must follow the text: OS name, then service
                                // pack, then the node-filter placeholders inside hostsQueryStr.
                                // Each of the first two is added only when its condition was
                                // appended above.
                                if (!string.IsNullOrEmpty(osName))
                                {
                                    // The input is wrapped in % on both sides, so it matches
                                    // anywhere in Caption. For example, "Server" becomes
                                    // "%Server%".
                                    cmd.Parameters.Add(new OdbcParameter("@osName", "%" + osName + "%"));
                                }
                                if (!string.IsNullOrEmpty(servicePackVersion))
                                {
                                    cmd.Parameters.Add(new OdbcParameter("@sp_pattern", "%" + servicePackVersion + "%"));
                                }

                                AddNodeFilterParameters(cmd, filter);

                                TraceOdbcCommand(cmd);

                                using (OdbcDataReader reader = cmd.ExecuteReader())
                                {
                                    List<OSR_NodeOSInfo> results = new List<OSR_NodeOSInfo>();
                                    while (reader.Read())
                                    {

                                                    int majorVersion, minorVersion;
                                                    string szSPVersion;
                                                    OSR_NodeOSInfo nodeOSInfo = new OSR_NodeOSInfo();
      
                                                    majorVersion = GetInt32(reader, "ServicePackMajorVersion");
                                                    minorVersion = GetInt32(reader, "ServicePackMinorVersion");
                                                    // The service-pack string is rebuilt from the two
                                                    // integer columns rather than read as text. For
                                                    // example, major 1 and minor 0 give "1.0".
                                                    szSPVersion = majorVersion.ToString() + "." + minorVersion.ToString();
                                                    nodeOSInfo.NodeName = GetString(reader, "NodeName");
                                                    nodeOSInfo.OSLongName = GetString(reader, "OSLongName");
                                                    nodeOSInfo.OSName = GetString(reader, "OSName");
                                                    nodeOSInfo.OSVersion = GetString(reader, "OSVersion");
                                                    nodeOSInfo.OSLanguage = GetString(reader, "OSLanguage");
                                                    nodeOSInfo.ServicePackVersion = szSPVersion;
                                                    nodeOSInfo.SystemDirectory = GetString(reader, "SystemDirectory");
                                                    nodeOSInfo.SystemDevice = GetString(reader, "SystemDevice");
                                                    nodeOSInfo.OSManufacturer = GetString(reader, "OSManufacturer");
                                                    nodeOSInfo.OEMInfo = GetString(reader, "OEMInfo");
                                                    results.Add(nodeOSInfo);
                                    }
                                    conn.Close();
                                    // distinct removes only rows that are identical in every
                                    // selected column. A node whose OS rows differ can therefore
                                    // appear more than once, and the list is passed to
                                    // RemoveDuplicateNodes before the array is built.
                                    RemoveDuplicateNodes(results);
                                      return results.ToArray();
                                }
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

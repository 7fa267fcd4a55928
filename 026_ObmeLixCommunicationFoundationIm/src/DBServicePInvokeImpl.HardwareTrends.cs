/*
 * Reads hardware and topology data from an ODBC database and shapes it into service transfer
 * objects: groups of SAN devices, per-subnet node counts, and CPU, disk and memory trend lines
 * with per-node details. Every query runs inside the context returned by Impersonate, opens its
 * own connection, and binds values to positional '?' markers, so the order of Parameters.Add calls
 * must match the marker order in the SQL text. Three private helpers do the trend work:
 * GetHWTrendData builds the aggregate line, GetHWTrendDetails gives raw per-host rows for one
 * instant, and GetNodeHWTrendData gives one host's line. The public CPU, disk and memory methods
 * pass them a table and a column, then cast or rescale what comes back. Each method traces a
 * paired entry and exit event, with the exit in a finally block so it is also written when a query
 * throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Text;
using System.ServiceModel;
using System.Diagnostics;
using System.Reflection;

using System.Windows;
using System.Linq;

using System.Security.Principal;

using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        #region Public Methods
        /// <summary>
        /// Groups devices that are seen by the same set of servers. A device only qualifies when it
        /// has more than one astpdrv_ext row with bit 0 of deviceflag clear and its astpdrv row has
        /// no parent serial number. The method builds a pipe-joined server string per device, then
        /// inverts that map. For example, D1 seen by A and B, D2 by A and B, and D3 by A and C give
        /// two SANs: "A|B" with [D1, D2] and "A|C" with [D3]. No rows gives an empty array.
        /// </summary>
        public Topo_SAN[] GetSANs(BranchParameter[] branchParameter)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());

            List<Topo_SAN> sans = new List<Topo_SAN>();

            try
            {
                Hashtable serversByDevice = new Hashtable();

                // The using blocks dispose in reverse order: first the command, then the
                // connection, and last the impersonation context.
                using (WindowsImpersonationContext context = Impersonate())
                using (OdbcConnection conn = new OdbcConnection(this.connectionString))
                using (OdbcCommand comm = conn.CreateCommand())
                {
                    comm.CommandTimeout = commandTimeOut;
                    comm.CommandText = String.Format(@"
							select b.deviceid, b.tdhostname from astpdrv_ext as b
	                        join 
	                        (
		                        select * from 
		                        (
			                        select Count(deviceid) as servercount, deviceid 
									from astpdrv_ext 
									where ((deviceflag & 0x00000001) = 0)
									GROUP BY deviceid
		                        ) as a
		                        where a.servercount > 1 
	                        ) as c
	                        on b.deviceid = c.deviceid
							inner join astpdrv
								on (astpdrv.parentserialno is null or astpdrv.parentserialno = '')
									and b.deviceid = astpdrv.id
							order by b.deviceid, b.tdhostname");

                    conn.Open();
                    this.TraceOdbcCommand(comm);
                    OdbcDataReader reader = comm.ExecuteReader();
                    // Rows arrive ordered by deviceid and then tdhostname, so each device's server
                    // string is built in host-name order. Devices with the same servers therefore
                    // produce the same string, and that string is the grouping key below.
                    while (reader.Read())
                    {
                        string deviceId = GetString(reader, "deviceid");
                        string hostName = GetString(reader, "tdhostname");
                        if (serversByDevice.ContainsKey(deviceId))
                        {
                            string serverNames = (string)serversByDevice[deviceId];
                            serversByDevice[deviceId] = serverNames + "|" + hostName;
                        }
                        else
                        {
                            serversByDevice.Add(deviceId, hostName);
                        }
                    }
                    reader.Close();

                    Hashtable devicesByServers = new Hashtable();
                    // Inverts the map so that the key is the server string and the value is the
                    // list of device ids sharing it. Entries whose server string is null are
                    // skipped.
                    foreach (string deviceId in serversByDevice.Keys)
                    {
                        string servers = (string)serversByDevice[deviceId];
                        if (servers != null)
                        {
                            if (devicesByServers.ContainsKey(servers))
                            {
                                List<string> devices = (List<string>)devicesByServers[servers];
                                devices.Add(deviceId);
                            }
                            else
                            {
                                List<string> devices = new List<string>();
                                devices.Add(deviceId);
                                devicesByServers.Add(servers, devices);
                            }
                        }
                    }

                    // Hashtable enumeration order is not defined, so the returned SANs come in no
                    // particular order.
                    foreach (string servers in devicesByServers.Keys)
                    {
                        Topo_SAN san = new Topo_SAN();
                        san.Servers = servers;
                        List<String> list = (List<string>)devicesByServers[servers];
                        san.DeviceIDs = list.ToArray();
                        sans.Add(san);
                    }
                }

                ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: returns {1} items.", MethodInfo.GetCurrentMethod(), sans.Count);

                return sans.ToArray();
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }

        }
        #endregion

        #region Date
        /// <summary>
        /// Counts nodes per subnet for hosts whose name matches nodePattern and whose latest job
        /// record has jhostname equal to serveName. The hosts are drawn from ashost rows with
        /// IsVisible other than 2, optionally limited to one tier.
        /// </summary>
        public Topo_SubnetGroup[] GetSubnetGroups(string serveName, int tier, string nodePattern)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());
            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: serverName: '{1}', tier: {2}, nodePattern: '{3}'", MethodInfo.GetCurrentMethod(), serveName, tier, nodePattern);

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                using (OdbcConnection conn = new OdbcConnection(this.connectionString))
                using (OdbcCommand comm = conn.CreateCommand())
                {
                    comm.CommandTimeout = commandTimeOut;

                    // This text becomes the host subquery of the main statement. Its '?' is the
                    // first marker in the final SQL, so the pattern parameter must be added first.
                    string filter = string.Format(@"select * from ashost
							where rhostname like ? {0} AND IsVisible != 2",
                        GetNodesPatternEscape());

                    // A negative tier means no tier restriction. Otherwise the integer is written
                    // straight into the filter, for example "and tier = 2".
                    if (tier >= 0)
                    {
                        filter = string.Format("{0} and tier = {1} ", filter, tier);
                    }

                    // The right outer join keeps every matched host even when it has no NIC or IP
                    // rows. COUNT(n.Subnet) skips nulls, so such hosts fall into a null-Subnet
                    // group with a count of 0. The left-joined subquery pairs each node name with
                    // its newest asnode execution and the newest asjob run for that job number,
                    // and restricts it to master entries in asjobmap.
                    comm.CommandText = string.Format(@"
							select n.Subnet, Count(n.Subnet) as nodes from tbl_wcf_ipInfo as n
	                        inner join (
		                        select * from tbl_wcf_nicInfo
	                        ) as l
	                        on l.ID = n.nicID

	                        inner join (
		                        select * from tbl_wcf_node2host
	                        ) as h
	                        on l.NodeID = h.NodeID

	                        RIGHT OUTER join (
                                {0}		                        
	                        ) as a
	                        on h.RhostID = a.rhostid

	                        
                        	LEFT OUTER join (

		                        select o.nodename, status, l.starttime, jhostname from asjob as l 

		                        inner join (
			                        select k.no, Max(k.starttime) as starttime from asjob k 
			                        GROUP BY k.no) as m
		                        on l.starttime = m.starttime AND l.no = m.no

		                        inner join (
			                        Select * from asjobmap Where jobid = masterslaveflag
		                        ) as nn
		                        on l.id = nn.jobid

		                        inner join (		
			                        Select jobno, masterjobid, x.nodename from asnode as x
				                        inner join (
					                        Select Max(exectime) as time, nodename from asnode 
						                        Group by nodename
				                        ) as y
				                        on x.exectime = y.time AND x.nodename = y.nodename
		                        ) as o
		                        on l.no = o.jobno AND l.id = o.masterjobid
	                        ) as mmmm
	                        on nodename = a.rhostname
                        	
							where jhostname = ?
	                        
                            group by Subnet", filter);

                    // ODBC binds by position, not by name. The parameter names are labels only,
                    // and these two adds follow the marker order: pattern first, server name
                    // second.
                    comm.Parameters.Add(new OdbcParameter("@NodeNamePattern", GetNodesPattern(nodePattern)));
                    comm.Parameters.Add(new OdbcParameter("@ServerName", serveName));
                    conn.Open();
                    this.TraceOdbcCommand(comm);
                    OdbcDataReader reader = comm.ExecuteReader();

                    List<Topo_SubnetGroup> groups = new List<Topo_SubnetGroup>();
                    Topo_SubnetGroup group = null;

                    while (reader.Read())
                    {
                        group = new Topo_SubnetGroup();
                        group.Subnet = GetString(reader, "Subnet");
                        group.Count = GetInt32(reader, "nodes");
                        groups.Add(group);
                    }

                    reader.Close();
                    ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: returns {1} items.", MethodInfo.GetCurrentMethod(), groups.Count);

                    return groups.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }

        }
        #endregion

        #region CPU
        /// <summary>
        /// Builds the aggregate trend line for one hardware table and one usage column over the
        /// current week (Week) or the week before (any other type). The end bound sent to the query
        /// is the current time rather than result.End.
        /// </summary>
        private TrendLineData GetHWTrendData(NodeFilter filter, DateType type, string tableName, string usageFieldName, bool isNodeLevelAverage)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());
            ASTrace.Trace(ASEvents.V000004, tableName);
            ASTrace.Trace(ASEvents.V000004, usageFieldName);

            HWDateRange dateRange = HWDateRange.GetCurrentRange();

            TrendLineData result = new TrendLineData();
            result.Start = type == DateType.Week ? dateRange.StartDateOfCurrentWeek : dateRange.StartDateOfWeekBefore;
            result.End = type == DateType.Week ? dateRange.EndDateOfCurrentWeek : dateRange.EndDateOfWeekBefore;
            result.Data = new SortedDictionary<DateTime, double>();

            // GetFilteredNodes supplies the clause placed before "and t.datetype", so it has to
            // open the WHERE clause. Its markers come first in the SQL.
            String hwFilter = GetFilteredNodes(filter);

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                using (OdbcConnection conn = new OdbcConnection(this.connectionString))
                {
                    OdbcCommand comm = new OdbcCommand();
                    comm.Connection = conn;
                    comm.CommandTimeout = commandTimeOut;
                    conn.Open();

                    // Node-level averaging first averages each host at each time and then averages
                    // those host values. For example, host A with rows 10 and 30 and host B with a
                    // row of 80 give (20+80)/2 = 50, while the flat branch gives (10+30+80)/3 =
                    // 40.
                    if (isNodeLevelAverage)
                    {
                        comm.CommandText = string.Format(@"
                                select time, avg(node_avg_{1}) as {1}
                                from
                                    (select {3} as time, t.rhostname, avg(t.{1}) as node_avg_{1}
                                    from {2} t
                                    {0}
                                    and t.datetype = ?
                                    and {3} between ? and ?
                                    group by {3}, t.rhostname) tmp
                                group by time
                                order by time", hwFilter, usageFieldName, tableName, updatedateField);
                    }
                    else
                    {
                        comm.CommandText = string.Format(@"
                                select {3} as time, avg(t.{1}) as {1}
                                from {2} t
                                {0}
                                and t.datetype = ?
                                and {3} between ? and ?
                                group by {3}
                                order by time", hwFilter, usageFieldName, tableName, updatedateField);
                    }

                    // The node filter parameters go in before type, start and end because their
                    // markers come earlier in the SQL text.
                    this.AddNodeFilterParameters(comm, filter);
                    comm.Parameters.Add(new OdbcParameter("@type", (int)type));
                    comm.Parameters.Add(new OdbcParameter("@start", result.Start));
                    comm.Parameters.Add(new OdbcParameter("@end", dateRange.CurrentTime));

                    this.TraceOdbcCommand(comm);
                    OdbcDataReader reader = comm.ExecuteReader();

                    // Grouping by the time expression yields one row per time. This matters
                    // because SortedDictionary.Add throws on a duplicate key.
                    while (reader.Read())
                    {
                        DateTime time = GetDateTime(reader, "time");
                        // The average is read through GetLong and then stored as a double in the
                        // line.
                        long usage = GetLong(reader, usageFieldName);

                        // For Month data, only points that fall on HWDateRange.ArchiveDayOfWeek
                        // are kept, so the line has one point per week. Other types keep every
                        // row.
                        if (type != DateType.Month || time.DayOfWeek == HWDateRange.ArchiveDayOfWeek)
                        {
                            result.Data.Add(time, usage);
                        }
                    }

                    reader.Close();
                    return result;
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns raw per-host rows for one exact time. Each row is an object array: column 0 is
        /// rhostname, and the following columns hold fieldNames in the order given. Callers cast by
        /// these indexes. When isGroup is true, each field is averaged per host, so there is one
        /// row per host.
        /// </summary>
        private List<object[]> GetHWTrendDetails(NodeFilter filter, DateTime time, DateType type, string tableName, bool isGroup, params string[] fieldNames)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());
            ASTrace.Trace(ASEvents.V000004, tableName);

            String hwFilter = GetFilteredNodes(filter);

            try
            {
                // An empty or null field list returns an empty list without querying.
                // GetFilteredNodes has already run, and the finally block still traces the exit.
                if (fieldNames == null || fieldNames.Length == 0)
                {
                    return new List<object[]>();
                }

                // Build fields part
                StringBuilder fields = new StringBuilder("t.rhostname");
                foreach (string field in fieldNames)
                {
                    fields.Append(", ");
                    if (isGroup)
                    {
                        fields.Append(string.Format("avg(t.{0}) as {0}", field));
                    }
                    else
                    {
                        // In the memory table, the capacity column is taken from the joined
                        // memInfo aggregate (alias m) and not from the trending row.
                        if (tableName == "tbl_wcf_memTrending" && field == "capacity")
                        {
                            fields.Append("m.capacity");
                        }
                        else
                        {
                            fields.Append(string.Format("t.{0}", field));
                        }
                    }
                }

                string groupBy = isGroup ? "group by t.rhostname" : string.Empty;

                using (WindowsImpersonationContext context = Impersonate())
                using (OdbcConnection conn = new OdbcConnection(this.connectionString))
                {
                    OdbcCommand comm = new OdbcCommand();
                    comm.Connection = conn;
                    comm.CommandTimeout = commandTimeOut;
                    conn.Open();

                    // For memory, rows are joined to tbl_wcf_node by node name and to a per-node
                    // sum of memInfo capacity. That sum is divided by 1024 twice and converted to
                    // int. Trending rows without a node or memInfo match drop out of the inner
                    // joins.
                    if (tableName == "tbl_wcf_memTrending")
                    {
                        comm.CommandText = string.Format(@"select {1} from {2} t
                                            inner join tbl_wcf_node n
                                            on n.Name = t.nodename
                                            inner join (select nodeID, convert (int, sum(capacity) / 1024 /1024) as capacity 
                                                        from tbl_wcf_memInfo 
                                                        group by nodeID) m
                                            on n.ID = m.NodeID
                                            {0}
                                            and t.datetype = ?
                                            and {4} = ?
                                            {3}
                                            order by t.rhostname", hwFilter, fields.ToString(), tableName, groupBy, updatedateField);
                    }
                    else
                    {
                        comm.CommandText = string.Format(@"select {1} from {2} t
                                            {0}
                                            and t.datetype = ?
                                            and {4} = ?
                                            {3}
                                            order by t.rhostname", hwFilter, fields.ToString(), tableName, groupBy, updatedateField);
                    }

                    // Same marker order as in the aggregate query: node filter values, then type,
                    // then the single time value compared with the update-date expression.
                    this.AddNodeFilterParameters(comm, filter);
                    comm.Parameters.Add(new OdbcParameter("@type", (int)type));
                    comm.Parameters.Add(new OdbcParameter("@time", time));

                    this.TraceOdbcCommand(comm);
                    OdbcDataReader reader = comm.ExecuteReader();

                    List<object[]> result = new List<object[]>();
                    while (reader.Read())
                    {
                        // Values are copied as the provider returns them, including DBNull, so the
                        // callers' casts depend on the column types in the database.
                        object[] data = new object[reader.FieldCount];

                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            data[i] = reader.GetValue(i);
                        }

                        result.Add(data);
                    }

                    reader.Close();
                    return result;
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Builds one trend line restricted by each key/value pair in keys, with key being a column
        /// of the trending table, over the caller's from-to range. Unlike GetHWTrendData, there is
        /// no node filter and no node-level averaging.
        /// </summary>
        private TrendLineData GetNodeHWTrendData(Dictionary<string, object> keys, DateType type, DateTime from, DateTime to, string tableName, string usageFieldName)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());
            ASTrace.Trace(ASEvents.V000004, tableName);

            // At least one key is required. An empty or null dictionary throws ArgumentException
            // before any connection opens.
            if (keys == null || keys.Count == 0)
            {
                throw new ArgumentException();
            }

            // Each key adds " and t.<key> = ? ". The values are bound later by walking the same
            // unchanged dictionary, so the two loops see the pairs in the same order.
            StringBuilder filters = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in keys)
            {
                filters.Append(string.Format(" and t.{0} = ? ", pair.Key));
            }

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                using (OdbcConnection conn = new OdbcConnection(this.connectionString))
                {
                    OdbcCommand comm = new OdbcCommand();
                    comm.Connection = conn;
                    comm.CommandTimeout = commandTimeOut;
                    conn.Open();

                    comm.CommandText = string.Format(@"
                            select
                                {2} as time,
                                avg(t.{0}) as {0}
                            from {1} t
                            where t.datetype = ?
                                and {2} between ? and ?
                                {3}
                            group by {2}
                            order by time", usageFieldName, tableName, updatedateField, filters.ToString());

                    // Type, start and end come first to match the markers in the WHERE clause. The
                    // key values follow in the order their filters were appended.
                    comm.Parameters.Add(new OdbcParameter("@type", (int)type));
                    comm.Parameters.Add(new OdbcParameter("@start", from));
                    comm.Parameters.Add(new OdbcParameter("@end", to));

                    int index = 0;
                    foreach (KeyValuePair<string, object> pair in keys)
                    {
                        comm.Parameters.Add(new OdbcParameter("@filter" + (index++), pair.Value));
                    }
                    this.TraceOdbcCommand(comm);

                    OdbcDataReader reader = comm.ExecuteReader();
                    // Start and End echo the caller's range. Data is filled with the same Month
                    // rule as in GetHWTrendData.
                    TrendLineData result = new TrendLineData();
                    result.Start = from;
                    result.End = to;
                    result.Data = new SortedDictionary<DateTime, double>();
                    while (reader.Read())
                    {
                        DateTime time = GetDateTime(reader, "time");
                        long usage = GetLong(reader, usageFieldName);
                        if (type != DateType.Month || time.DayOfWeek == HWDateRange.ArchiveDayOfWeek)
                        {
                            result.Data.Add(time, usage);
                        }
                    }

                    reader.Close();
                    return result;
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns a fresh dictionary on every call, so callers such as the disk method can add
        /// more keys without affecting other calls.
        /// </summary>
        private Dictionary<string, object> GetCommonKeys(string nodeName)
        {
            return new Dictionary<string, object>() { { "rhostname", nodeName } };
        }

        public TrendLineData GetCPUUtilizationData(NodeFilter filter, BranchParameter[] parameters, DateType type)
        {
            // CPU uses node-level averaging, so each host weighs the same at every time point.
            return this.GetHWTrendData(filter, type, "tbl_wcf_cpuTrending", "usage", true);
        }

        public CPUUtilization_Details[] GetCPUUtilizationDetail(NodeFilter filter, BranchParameter[] parameters, DateTime time, DateType type)
        {
            // Asks for one averaged usage value per host. Index 1 of each row is that average and
            // is cast to int.
            List<object[]> rows = this.GetHWTrendDetails(filter, time, type, "tbl_wcf_cpuTrending", true, new string[] { "usage" });

            IEnumerable<CPUUtilization_Details> items = rows.Select(data =>
                new CPUUtilization_Details
                {
                    NodeName = ((string)data[0]).Trim(),
                    CPUUtilization = (int)data[1],
                });

            return items.ToArray();
        }

        public TrendLineData GetNodeCPUTrendData(CPUUtilization_Details detail, DateType type, DateTime from, DateTime to)
        {
            return this.GetNodeHWTrendData(this.GetCommonKeys(detail.NodeName), type, from, to, "tbl_wcf_cpuTrending", "usage");
        }
        #endregion

        #region Disk
        /// <summary>
        /// Scales every value in place by 1/1024 through DataSizeUtil.Precision; before rounding,
        /// 2048 becomes 2.0. The same instance is returned, and null or missing Data passes through
        /// unchanged.
        /// </summary>
        private TrendLineData ToDiskPerformanceData(TrendLineData original)
        {
            if (original != null && original.Data != null)
            {
                // The keys are copied first, so values can be assigned without enumerating the
                // dictionary that is being changed.
                foreach (DateTime key in new List<DateTime>(original.Data.Keys))
                {
                    original.Data[key] = DataSizeUtil.Precision(original.Data[key] / 1024.0);
                }
            }
            return original;
        }

        public TrendLineData GetDiskUtilizationData(NodeFilter filter, DateType type)
        {
            // Disk throughput uses the flat average, not the node-level one, and is then scaled.
            return ToDiskPerformanceData(this.GetHWTrendData(filter, type, "tbl_wcf_phydskTrending", "throughput", false));
        }

        public DiskUtilization_Details[] GetDiskUtilizationDetail(NodeFilter filter, DateTime time, DateType type)
        {
            // Disk detail rows are not grouped, so a host can have one row per disk index. Columns
            // 1 and 2 are throughput (Int64) and diskindex (Int16).
            List<object[]> rows = this.GetHWTrendDetails(filter, time, type, "tbl_wcf_phydskTrending", false, new string[] { "throughput", "diskindex" });

            DiskUtilization_Details[] result = rows.Select(data =>
                new DiskUtilization_Details
                {
                    NodeName = ((string)data[0]).Trim(),
                    DiskUtilizationInByte = (Int64)data[1],
                    Index = (Int16)data[2]
                }).ToArray();

            // Volume names come from the disk report. Only disks whose DiskName parses as an
            // integer can be matched, because that number is compared with the trending disk
            // index.
            DiskR_DiskReportData[] disks = this.DiskR_QueryDisks(filter, null);
            Dictionary<string, Dictionary<int, string>> disksDic = new Dictionary<string, Dictionary<int, string>>();
            if (disks != null)
            {
                int num;
                foreach (DiskR_DiskReportData disk in disks)
                {
                    if (int.TryParse(disk.DiskName, out num))
                    {
                        if (!disksDic.ContainsKey(disk.NodeName))
                        {
                            disksDic.Add(disk.NodeName, new Dictionary<int, string>());
                        }
                        // When a node lists the same disk number twice, the first entry's volume
                        // names are kept.
                        if (!disksDic[disk.NodeName].ContainsKey(num))
                        {
                            disksDic[disk.NodeName].Add(num, disk.VolumeNames);
                        }
                    }
                }
            }

            // Rows with no matching node and disk number keep their VolumeNames unset. For
            // example, node N1 reporting DiskName "0" fills the N1 row with index 0.
            foreach (DiskUtilization_Details item in result)
            {
                if (disksDic.ContainsKey(item.NodeName) && disksDic[item.NodeName].ContainsKey(item.Index))
                {
                    item.VolumeNames = disksDic[item.NodeName][item.Index];
                }
            }

            return result;
        }

        public TrendLineData GetNodeDiskTrendData(DiskTrendDetail detail, DateType type, DateTime from, DateTime to)
        {
            // Filters on both host name and disk index, so the line covers a single disk, and the
            // result is scaled like the aggregate disk line.
            Dictionary<string, object> keys = this.GetCommonKeys(detail.NodeName);
            keys.Add("diskindex", detail.Index);
            return ToDiskPerformanceData(
                                         this.GetNodeHWTrendData(keys, type, from, to, "tbl_wcf_phydskTrending", "throughput"));
        }
        #endregion

        #region Memory
        public TrendLineData GetMemoryTrendData(NodeFilter filter, BranchParameter[] parameters, DateType type)
        {
            // Memory usage uses the flat average of all rows at each time, without averaging per
            // node first.
            return this.GetHWTrendData(filter, type, "tbl_wcf_memTrending", "usage", false);
        }

        public MemoryTrendDetail[] GetMemoryTrendDetails(NodeFilter filter, BranchParameter[] parameters, DateTime time, DateType type)
        {
            // Rows are not grouped. Capacity comes from the memInfo sum in megabyte-scaled units
            // through the special case in GetHWTrendDetails, while the page-file columns come
            // straight from the trending row.
            List<object[]> rows = this.GetHWTrendDetails(filter, time, type, "tbl_wcf_memTrending", false, new string[] { "usage", "capacity", "PFusage", "PFcapacity" });

            IEnumerable<MemoryTrendDetail> items = rows.Select(data =>
                new MemoryTrendDetail
                {
                    NodeName = ((string)data[0]).Trim(),
                    Usage = (Int16)data[1],
                    Capacity = (int)data[2],
                    PFUsage = (Int16)data[3],
                    PFCapacity = (int)data[4]
                });

            return items.ToArray();
        }

        public TrendLineData GetNodeMemoryTrendData(MemoryTrendDetail detail, DateType type, DateTime from, DateTime to)
        {
            // Filters the memory table by host name only and returns usage without rescaling.
            return this.GetNodeHWTrendData(this.GetCommonKeys(detail.NodeName), type, from, to, "tbl_wcf_memTrending", "usage");
        }
        #endregion
    }
}

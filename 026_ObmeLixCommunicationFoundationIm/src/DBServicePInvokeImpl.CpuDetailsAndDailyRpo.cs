/*
 * Builds CPU inventory reports and a per-day protection summary by running SQL over ODBC under an
 * impersonated Windows identity. The three CPU methods share one shape: they build a host-join
 * fragment from the agent-filter flag and the node filter's group and tier, splice it into a query
 * that aggregates CPU rows per node, bind positional values in the order their markers appear, map
 * rows to CPUReport_Details and prune duplicates. An empty or out-of-range criterion sends them to
 * CPUReport_GetDetails instead. QueryRPONodesDaily seeds one RPONode per calendar day, then counts
 * per day how many nodes had sessions of each kind.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Reflection;
using System.Security.Principal;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.PInvoke.ASDB;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        #region Protection Plan - CPU

        /// <summary>
        /// Returns CPU rows whose per-node row count, the NumberOfCores column of the inner query,
        /// equals numberOfCPUs; a value below 1 falls back to CPUReport_GetDetails. Entry is traced
        /// with V000004 before the try, and the V000005 exit trace sits in finally, so it is
        /// written on the early return and when anything inside the try throws.
        /// </summary>
        public CPUReport_Details[] CPUReport_GetDetailsByNumOfCPUs(int numberOfCPUs, NodeFilter filter, BranchParameter[] parameters)
        {
            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, new object[] { MethodBase.GetCurrentMethod() });
            string deviceGroupString;

            // The fragment joins ashost to node2host, then to a per-host-name summary h that keeps
            // only names having at least one ashost row with IsVisible 1 or 3. tierStr and
            // GroupFilterString(filter.Group) are spliced in as SQL text, and the text from
            // GetNodesPatternEscape follows the like marker directly.
            if (!isAgentFilterEnabled)
            {
                deviceGroupString = String.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                // With the agent filter on, h also carries the versionStr expression as version,
                // and hosts must reach at least 12.00005 on it, so enabling the flag can only
                // narrow the result.
                deviceGroupString = String.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            // A negative Tier means no tier restriction; otherwise a second marker follows the
            // like marker, so one more value has to be bound ahead of the NumberOfCores value.
            if (filter.Tier >= 0)
            {
                deviceGroupString = String.Format("{0} and h.tier = ? ", deviceGroupString);
            }


            try
            {
                // The check sits inside the try, so this early return still produces the exit
                // trace from finally.
                if (numberOfCPUs < 1)
                {
                    return CPUReport_GetDetails(filter, parameters);
                }
                // The using blocks unwind innermost first, so the connection is disposed before
                // the impersonation context and is closed while the impersonated identity is still
                // in effect.
                using (WindowsImpersonationContext winCtx = Impersonate())
                using(OdbcConnection conn = new OdbcConnection(this.connectionString))
                {
                    using(OdbcCommand cmd = new OdbcCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        // Inner query c groups cpuInfo rows by DataWidth, Manufacturer, nodeID and
                        // LastUpdate: every row counts as a core, distinct ProcessorId values
                        // count as CPUs, the clock is the maximum and L2 is the sum over the row
                        // count. Example: four rows with two ProcessorIds and L2 sizes 256, 256,
                        // 512, 512 give NumberOfCores 4, NumberOfCPUs 2 and L2Cache 1536 / 4 =
                        // 384. The where clause then compares the bound value with NumberOfCores
                        // and drops ashost rows whose IsVisible is 2.
                        cmd.CommandText = String.Format(@"select distinct c.DataWidth, c.MaxClockSpeed, c.L2CacheSize L2Cache, c.Manufacturer, c.LastUpdate, c.NumberOfCPUs, c.NumberOfCores, h.rhostname NodeName, o.Caption, o.CSDVersion
                            from
                            (select DataWidth, max(MaxClockSpeed) MaxClockSpeed, sum(L2CacheSize) / count(*) L2CacheSize, Manufacturer, nodeID, LastUpdate, count(*) NumberOfCores, count(distinct ProcessorId) NumberOfCPUs
                            from tbl_wcf_cpuInfo
                            group by DataWidth, Manufacturer, nodeID, LastUpdate) c
                            inner join tbl_wcf_node2host n
	                            on c.NodeId = n.NodeID
                            inner join tbl_wcf_osInfo o
	                            on c.NodeId = o.NodeId 
                            {0}
                            where 
                            c.NumberOfCores = ?  and ashost.IsVisible <> 2",
                            deviceGroupString);

                        // ODBC binds ? markers by position and not by parameter name, so the
                        // filter's values go first: the like marker and the optional tier marker
                        // precede the NumberOfCores marker in the final text.
                        AddNodeFilterParameters(cmd, filter);
                        cmd.Parameters.Add(new OdbcParameter("@nc", numberOfCPUs));

                        TraceOdbcCommand(cmd);

                        conn.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();
                        List<CPUReport_Details> results = new List<CPUReport_Details>();

                        // GetInt32, GetString and GetDateTime read by the aliases in the select
                        // list, so renaming a column alias in the SQL needs the matching name
                        // changed here.
                        while (reader.Read())
                        {
                            CPUReport_Details record = new CPUReport_Details();
                            // Architecture is taken from DataWidth, and CPUSpeed is the highest
                            // MaxClockSpeed among the group's rows.
                            record.Architecture = GetInt32(reader, "DataWidth");
                            record.CPUSpeed = GetInt32(reader, "MaxClockSpeed");
                            record.L2Cache = GetInt32(reader, "L2Cache");
                            record.Manufacture = GetString(reader, "Manufacturer");
                            record.NodeName = GetString(reader, "NodeName");
                            record.NumberOfCPUs = GetInt32(reader, "NumberOfCPUs");
                            record.NumberOfCores = GetInt32(reader, "NumberOfCores");
                            record.OSName = GetString(reader, "Caption");
                            record.PollTime = GetDateTime(reader, "LastUpdate");
                            record.ServicePack = GetString(reader, "CSDVersion");

                            results.Add(record);
                        }
                        reader.Close();

                        // Because c is grouped by LastUpdate and distinct compares whole rows, one
                        // node name can still appear on several rows, for instance with two poll
                        // times; the list is passed to RemoveDuplicateNodes before conversion, and
                        // what that call keeps decides which row a node reports.
                        RemoveDuplicateNodes(results);

                        return results.ToArray();
                    }
                }
            }
            finally
            {                
                ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, new object[] { MethodBase.GetCurrentMethod() });
            }
        }

        /// <summary>
        /// Same flow as CPUReport_GetDetailsByNumOfCPUs, but it keeps rows whose c.Manufacturer
        /// equals manufacturer exactly; null or empty falls back to CPUReport_GetDetails.
        /// </summary>
        public CPUReport_Details[] CPUReport_GetDetailsByManufacturer(String manufacturer, NodeFilter filter, BranchParameter[] parameters)
        {
            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, new object[] { MethodBase.GetCurrentMethod() });
            string deviceGroupString;

            if (!isAgentFilterEnabled)
            {
                deviceGroupString = String.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier
                                        from ashost
                                        {2} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                deviceGroupString = String.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            if (filter.Tier >= 0)
            {
                deviceGroupString = String.Format("{0} and h.tier = ? ", deviceGroupString);
            }

            try
            {
                // String.IsNullOrEmpty covers both null and "", so neither reaches the query as a
                // bound value.
                if (String.IsNullOrEmpty(manufacturer))
                {
                    return CPUReport_GetDetails(filter, parameters);
                }
                using (WindowsImpersonationContext winCtx = Impersonate())
                using (OdbcConnection conn = new OdbcConnection(this.connectionString))
                {
                    using (OdbcCommand cmd = new OdbcCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        cmd.CommandText = String.Format(@"select distinct c.DataWidth, c.MaxClockSpeed, c.L2CacheSize L2Cache, c.Manufacturer, c.LastUpdate, c.NumberOfCPUs, c.NumberOfCores, h.rhostname NodeName, o.Caption, o.CSDVersion
                            from
                            (select DataWidth, max(MaxClockSpeed) MaxClockSpeed, sum(L2CacheSize) / count(*) L2CacheSize, Manufacturer, nodeID, LastUpdate, count(*) NumberOfCores, count(distinct ProcessorId) NumberOfCPUs
                            from tbl_wcf_cpuInfo
                            group by DataWidth, Manufacturer, nodeID, LastUpdate) c
                            inner join tbl_wcf_node2host n
	                            on c.NodeId = n.NodeID
                            inner join tbl_wcf_osInfo o
	                            on c.NodeId = o.NodeId	
                            {0}
                            where 
                            c.Manufacturer = ?  and ashost.IsVisible <> 2",
                            deviceGroupString);

                        AddNodeFilterParameters(cmd, filter);
                        // The manufacturer value is bound last because its marker is the last one
                        // in the text, after the like and optional tier markers.
                        cmd.Parameters.Add(new OdbcParameter("@mf", manufacturer));

                        TraceOdbcCommand(cmd);

                        conn.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();
                        List<CPUReport_Details> results = new List<CPUReport_Details>();

                        while (reader.Read())
                        {
                            CPUReport_Details record = new CPUReport_Details();
                            record.Architecture = GetInt32(reader, "DataWidth");
                            record.CPUSpeed = GetInt32(reader, "MaxClockSpeed");
                            record.L2Cache = GetInt32(reader, "L2Cache");
                            record.Manufacture = GetString(reader, "Manufacturer");
                            record.NodeName = GetString(reader, "NodeName");
                            record.NumberOfCPUs = GetInt32(reader, "NumberOfCPUs");
                            record.NumberOfCores = GetInt32(reader, "NumberOfCores");
                            record.OSName = GetString(reader, "Caption");
                            record.PollTime = GetDateTime(reader, "LastUpdate");
                            record.ServicePack = GetString(reader, "CSDVersion");

                            results.Add(record);
                        }
                        reader.Close();

                        RemoveDuplicateNodes(results);

                        return results.ToArray();
                    }
                }
            }
            finally
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, new object[] { MethodBase.GetCurrentMethod() });
            }
        }

        /// <summary>
        /// Same flow again, keeping rows whose DataWidth equals dataWidth; zero or a negative width
        /// falls back to CPUReport_GetDetails.
        /// </summary>
        public CPUReport_Details[] CPUReport_GetDetailsByArchitecture(int dataWidth, NodeFilter filter, BranchParameter[] parameters)
        {
            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, new object[] { MethodBase.GetCurrentMethod() });
            string deviceGroupString;

            if (!isAgentFilterEnabled)
            {
                deviceGroupString = String.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier
                                        from ashost
                                        {2} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                deviceGroupString = String.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            if (filter.Tier >= 0)
            {
                deviceGroupString = String.Format("{0} and h.tier = ? ", deviceGroupString);
            }


            try
            {
                if (dataWidth <= 0)
                {
                    return CPUReport_GetDetails(filter, parameters);
                }
                using (WindowsImpersonationContext winCtx = Impersonate())
                using (OdbcConnection conn = new OdbcConnection(this.connectionString))
                {
                    using (OdbcCommand cmd = new OdbcCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        cmd.CommandText = String.Format(@"select distinct c.DataWidth, c.MaxClockSpeed, c.L2CacheSize L2Cache, c.Manufacturer, c.LastUpdate, c.NumberOfCPUs, c.NumberOfCores, h.rhostname NodeName, o.Caption, o.CSDVersion
                            from
                            (select DataWidth, max(MaxClockSpeed) MaxClockSpeed, sum(L2CacheSize) / count(*) L2CacheSize, Manufacturer, nodeID, LastUpdate, count(*) NumberOfCores, count(distinct ProcessorId) NumberOfCPUs
                            from tbl_wcf_cpuInfo
                            group by DataWidth, Manufacturer, nodeID, LastUpdate) c
                            inner join tbl_wcf_node2host n
	                            on c.NodeId = n.NodeID
                            inner join tbl_wcf_osInfo o
	                            on c.NodeId = o.NodeId 	
                            {0}
                            where 
                            c.DataWidth = ?  and ashost.IsVisible <> 2",
                            deviceGroupString);

                        AddNodeFilterParameters(cmd, filter);
                        // Bound after the filter's values, matching the DataWidth marker's place
                        // at the end of the where clause.
                        cmd.Parameters.Add(new OdbcParameter("@dw", dataWidth));

                        TraceOdbcCommand(cmd);

                        conn.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();
                        List<CPUReport_Details> results = new List<CPUReport_Details>();

                        while (reader.Read())
                        {
                            CPUReport_Details record = new CPUReport_Details();
                            record.Architecture = GetInt32(reader, "DataWidth");
                            record.CPUSpeed = GetInt32(reader, "MaxClockSpeed");
                            record.L2Cache = GetInt32(reader, "L2Cache");
                            record.Manufacture = GetString(reader, "Manufacturer");
                            record.NodeName = GetString(reader, "NodeName");
                            record.NumberOfCPUs = GetInt32(reader, "NumberOfCPUs");
                            record.NumberOfCores = GetInt32(reader, "NumberOfCores");
                            record.OSName = GetString(reader, "Caption");
                            record.PollTime = GetDateTime(reader, "LastUpdate");
                            record.ServicePack = GetString(reader, "CSDVersion");

                            results.Add(record);
                        }
                        reader.Close();

                        RemoveDuplicateNodes(results);

                        return results.ToArray();
                    }
                }
            }
            finally
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, new object[] { MethodBase.GetCurrentMethod() });
            }
        }

        #endregion

        #region Protection Plan - RPO

        /// <summary>
        /// Builds one RPONode per day, from days ago through today, and for each day counts the
        /// nodes that had at least one qualifying session of each kind. bkpServerName "%" means
        /// every server; any other value restricts by s.hostname. Unlike the CPU methods, the exit
        /// trace is not in a finally block, so it is written only when the method returns normally.
        /// </summary>
        public RPONode[] QueryRPONodesDaily(String bkpServerName, int days, NodeFilter filter, BranchParameter[] parameters)
        {
            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, new object[] { MethodBase.GetCurrentMethod() });
            // fromTime from GetStartDate is the inclusive lower bound on n.exectime, and the
            // moment of the call is the exclusive upper bound, so today's sessions up to now are
            // included.
            DateTime fromTime = GetStartDate(days);
            DateTime currentTime = DateTime.Now;
            Dictionary<DateTime, RPONode> dateToRPO = new Dictionary<DateTime, RPONode>();

            // Keys run from Today minus days up to Today inclusive, so days = 7 seeds eight
            // entries and days = 0 seeds only today. A negative days seeds nothing; every row is
            // then skipped and an empty array is returned.
            for (int i = days; i >= 0; i--)
            {
                // DateTime.Today has a zero time of day, and DateTime equality compares ticks and
                // ignores Kind, so these keys match the midnight dates the query returns.
                DateTime dt = DateTime.Today.AddDays(-i);
                RPONode advHistory = new RPONode();
                advHistory.Date = dt;

                dateToRPO[dt] = advHistory;
            }

            using(WindowsImpersonationContext winCtx = Impersonate())
            using(OdbcConnection conn = new OdbcConnection(this.connectionString))
            {
                // The connection is opened before the command is built; nothing reaches the server
                // until ExecuteReader, so this order and the CPU methods' order behave alike.
                conn.Open();
                using(OdbcCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandTimeout = commandTimeOut; 
                    // Only the exact string "%" turns the server filter off; null passes this
                    // test, so it adds the hostname marker and String.Empty is bound for it below.
                    bool filterByServer = bkpServerName != "%";
                    String srchostidFilter = filterByServer ? 
                         " and s.hostname = ?" : 
                         String.Empty;

                    string deviceGroupString;

                    // Unlike the CPU fragment, h is joined by passing asnode's nodename through
                    // dbo.GetNodeName, and there is no per-row IsVisible <> 2 check, only the
                    // having clause on the grouped host names.
                    if (!isAgentFilterEnabled)
                    {
                        deviceGroupString = String.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
                    }
                    else
                    {
                        deviceGroupString = String.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
                    }
                    // Same tier rule as the CPU methods: a non-negative Tier adds a marker right
                    // after the like marker.
                    if (filter.Tier >= 0)
                    {
                        deviceGroupString = String.Format("{0} and h.tier = ? ", deviceGroupString);
                    }
                    
                    // The two query texts differ only in the aspathname reference: for SQL2005 it
                    // is resolved in the current database, otherwise through the three-part name
                    // aspath.dbo.aspathname.
                    if(dbType == DatabaseType.SQL2005)
                    {
                        // Converting exectime with style 112 to yyyymmdd and back to datetime
                        // drops the time of day, giving one row per node name and day. The query
                        // forces merge and loop joins and the PK__astpses index. Sessions of type
                        // 110 are excluded, and counts are split by tapeflag_ext, mediacode and
                        // locatstatus. One session can add to more than one column: a session with
                        // tapeflag_ext 4, a mediacode outside the list and locatstatus 2 counts as
                        // both cloud and offsite.
                        cmd.CommandText = String.Format(@"select dbo.GetNodeName(n.nodename), CAST(CONVERT(varchar(8),n.exectime,112)AS datetime) date,
                                                            sum(case s.type when 102 then 1 else 0 end) as replic, 
                                                            sum(case t.tapeflag_ext when 4 then 0 else (case t.mediacode when -9 then 1 when 247 then 1 when 242 then 1 when -14 then 1 else 0 end) end) radisk,
                                                            sum(case t.tapeflag_ext when 4 then 1 else 0 end) cloud,
                                                            sum(case when t.mediacode not in (-9, 247, 242, -14) and t.locatstatus = 2 then 1 else 0 end) offsite,
                                                            sum(case when t.mediacode not in (-9, 247, 242, -14) and t.locatstatus in (0, 1) then 1 else 0 end) onsite
                                                        from asnode n
                                                        {1}
	                                                        inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspathname p on s.srchostid = p.id) p on dbo.GetNodeName(p.path) = dbo.GetNodeName(n.nodename)     
	                                                        inner join asjobmap m on m.commonjobid = n.commonjobid and m.masterslaveflag = n.masterjobid
                                                            inner join astpses s with(index(PK__astpses)) on s.jobid = m.jobid and s.type <> 110 and s.status in (1, 4) and p.id = s.srchostid    
                                                            inner join astape t on s.tapeid = t.id    
                                                        where n.status in (1, 4) and n.exectime >= ? and n.exectime < ? {0}
                                                        group by dbo.GetNodeName(n.nodename), CAST(CONVERT(varchar(8),n.exectime,112)AS datetime)", srchostidFilter, deviceGroupString);
                    }
                    else
                    {
                        // Same aggregation as the SQL2005 text, with aspathname read from the
                        // aspath database.
                        cmd.CommandText = String.Format(@"select dbo.GetNodeName(n.nodename), CAST(CONVERT(varchar(8),n.exectime,112)AS datetime) date,
                                                            sum(case s.type when 102 then 1 else 0 end) as replic, 
                                                            sum(case t.tapeflag_ext when 4 then 0 else (case t.mediacode when -9 then 1 when 247 then 1 when 242 then 1 when -14 then 1 else 0 end) end) radisk,
                                                            sum(case t.tapeflag_ext when 4 then 1 else 0 end) cloud,
                                                            sum(case when t.mediacode not in (-9, 247, 242, -14) and t.locatstatus = 2 then 1 else 0 end) offsite,
                                                            sum(case when t.mediacode not in (-9, 247, 242, -14) and t.locatstatus in (0, 1) then 1 else 0 end) onsite
                                                        from asnode n
                                                        {1}
	                                                        inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspath.dbo.aspathname p on s.srchostid = p.id) p on dbo.GetNodeName(p.path) = dbo.GetNodeName(n.nodename)     
	                                                        inner join asjobmap m on m.commonjobid = n.commonjobid and m.masterslaveflag = n.masterjobid
                                                            inner join astpses s with(index(PK__astpses)) on s.jobid = m.jobid and s.type <> 110 and s.status in (1, 4) and p.id = s.srchostid    
                                                            inner join astape t on s.tapeid = t.id    
                                                        where n.status in (1, 4) and n.exectime >= ? and n.exectime < ? {0}
                                                        group by dbo.GetNodeName(n.nodename), CAST(CONVERT(varchar(8),n.exectime,112)AS datetime)", srchostidFilter, deviceGroupString); 
                    }
                    // In the final text the marker order is the fragment's like marker and
                    // optional tier marker, then the two exectime markers, then the optional
                    // hostname marker at the end of the where clause; the values are added in that
                    // order.
                    AddNodeFilterParameters(cmd, filter);
                    cmd.Parameters.Add(new OdbcParameter("@f", fromTime));
                    cmd.Parameters.Add(new OdbcParameter("@t", currentTime));
                    if (filterByServer)
                    {
                        cmd.Parameters.Add(new OdbcParameter("@h", (object)bkpServerName ?? String.Empty));
                    }

                    TraceOdbcCommand(cmd);

                    using(OdbcDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Rows dated outside the seeded range have no key and are skipped, so
                            // fromTime can widen the query without adding days to the result.
                            DateTime dt = GetDateTime(reader, "date");

                            if (dateToRPO.ContainsKey(dt))
                            {
                                RPONode item = dateToRPO[dt];

                                // Each counter grows by one per node per day and not by session
                                // count. Example: if node A had three cloud sessions and node B
                                // one on the same day, Cloud for that day becomes 2.
                                if (GetInt32(reader, "replic") > 0)
                                {
                                    item.Replication++;
                                }

                                if (GetInt32(reader, "radisk") > 0)
                                {
                                    item.Disk++;
                                }

                                if (GetInt32(reader, "cloud") > 0)
                                {
                                    item.Cloud++;
                                }

                                if (GetInt32(reader, "offsite") > 0)
                                {
                                    item.TapeOffsite++;
                                }

                                if (GetInt32(reader, "onsite") > 0)
                                {
                                    item.TapeOnsite++;
                                }
                            }
                        }
                    }

                    // The array follows Dictionary.Values enumeration order, which the Dictionary
                    // type does not specify, so callers should not rely on the dates arriving
                    // sorted.
                    RPONode[] results = new RPONode[dateToRPO.Count];
                    dateToRPO.Values.CopyTo(results, 0);
                    ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, new object[] { MethodBase.GetCurrentMethod() });
                    return results;
                }
            }
        }
        #endregion
    }
}

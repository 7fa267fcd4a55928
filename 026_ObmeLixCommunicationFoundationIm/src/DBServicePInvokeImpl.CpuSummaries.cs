/*
 * Builds and runs reporting queries over ODBC for node-level unchanged-file totals, fiber card
 * inventory and CPU statistics, and turns each result set into transfer-object arrays. Each public
 * method follows the same sequence. It builds a host filter fragment, then impersonates, opens a
 * connection, formats the SQL around the fragment and binds parameters with
 * AddNodeFilterParameters. It then traces the command, reads rows and always emits an exit trace
 * in finally. The CPU summary methods share GetSummaryInformation, which turns raw rows into
 * sorted counts of distinct nodes per key value. The instance fields connectionString,
 * commandTimeOut, isAgentFilterEnabled, tierStr and versionStr shape every query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Trace;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Returns one row per node and volume for the topNodes nodes with the most unchanged
        /// files, ranked by count or by size according to topFilter. Each row carries the node's
        /// last full backup time. Exceptions are not caught: they pass through to the caller after
        /// the exit trace in finally runs.
        /// </summary>
        public NodeUnchangedFileStatisticData[] GetNodesLargestUnchangedFileStatistics(int topNodes, NodeUnchangedFileTopFilter topFilter, DurationFilterMode durationFilter, NodeFilter filter, BranchParameter[] parameters)
        {
            // The list is declared before the try so that the return after finally can read it,
            // and it gives an empty array when no rows match.
            List<NodeUnchangedFileStatisticData> result = new List<NodeUnchangedFileStatisticData>();
            try
            {
                // The connection is created inside the impersonation scope, so it is opened under
                // the impersonated identity. The nested usings dispose the connection before the
                // impersonation context.
                using (Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = connection;
                        command.CommandTimeout = commandTimeOut;

                        string filterStr;
                        // With the agent filter off, the joined subquery keeps a host name only if
                        // at least one of its ashost rows has IsVisible 1 or 3. It also restricts
                        // names with the first positional ? placeholder. The tier expression and
                        // the group filter clause are spliced in as SQL text.
                        if (!isAgentFilterEnabled)
                        {
                            filterStr = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on w.hostname = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
                        }
                        else
                        {
                            // With the agent filter on, the subquery also selects the versionStr
                            // expression and requires h.version to be at least 12.00005, so hosts
                            // below that value drop out of the report.
                            filterStr = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on w.hostname = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
                        }
                            

                        // A negative Tier means no tier restriction. A value of 0 or more adds a
                        // second ? that comes after the name-pattern ?. Because ODBC placeholders
                        // are positional, the parameters must be bound in that same order.
                        if (filter.Tier >= 0)
                        {
                            filterStr = string.Format("{0} and h.tier = ? ", filterStr);
                        }

                        // Subquery u picks the top N host names by summed filenumber (fn) or
                        // filesize (fs) and then joins back to every row of those hosts. The
                        // result is the per-volume detail for only the winners, ordered by each
                        // host's total. The duration filter text fills {4} in two places, so the
                        // ranking totals and the returned rows use the same duration restriction.
                        // The left join to asnode keeps hosts with no matching backup rows. Their
                        // lastfullbackuptime comes back as NULL and is read through GetDateTime.
                        command.CommandText = string.Format(@"select r.hostname, r.volume, r.filenumber, r.filesize, r.filedurationyear, r.filedurationmonth, r.policyupdatetime, r.lastupdate, n.exectime as lastfullbackuptime
                                                        from tbl_wcf_unchgfile_info r
                                                        inner join
	                                                        (select top {1} w.hostname hostname, sum(w.filenumber) fn, sum(w.filesize) fs 
	                                                        from (select hostname, filenumber, filesize from tbl_wcf_unchgfile_info  {4} ) w
	                                                        {0}
	                                                        group by hostname
	                                                        order by {2} desc
	                                                        ) u
	                                                        on u.hostname = r.hostname
                                                        left join 
                                                            (select dbo.GetNodeName(nodename) nodename, max(exectime) exectime 
                                                            from asnode
                                                            where bkMethod in (1,5,6,10,11,21,28,31,32,33,34,35,36, 40,39,43,44,46,47,48,49,58,61,62,63,64,68,70,71)
                                                            and jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
                                                            group by dbo.GetNodeName(nodename))n
                                                            on n.nodename = r.hostname
                                                        {4}
                                                        order by {3} desc",
                            filterStr,
                            topNodes,
                            topFilter == NodeUnchangedFileTopFilter.ByCount ? "fn" : "fs",
                            topFilter == NodeUnchangedFileTopFilter.ByCount ? "u.fn" : "u.fs",
                            GetDurationFilterStr(durationFilter));
                        // Binding happens after CommandText is final because the number of ?
                        // placeholders depends on the tier branch above.
                        AddNodeFilterParameters(command, filter);
                        TraceOdbcCommand(command);

                        // The connection is opened only after the command is fully prepared and
                        // traced, so a failure in building the command never opens a connection.
                        connection.Open();
                        OdbcDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            NodeUnchangedFileStatisticData data = new NodeUnchangedFileStatisticData();
                            data.NodeName = GetString(reader, "hostname");
                            data.Volume = GetString(reader, "volume");
                            data.UnchangedFilesCount = GetLong(reader, "filenumber");
                            data.UnchangedFilesTotalSize = GetLong(reader, "filesize");
                            data.LastUpdateTime = GetDateTime(reader, "lastupdate");
                            // The duration is stored as separate year and month columns and
                            // combined into a single day count below.
                            int count = GetInt32(reader, "filedurationyear");
                            int months = GetInt32(reader, "filedurationmonth");
                            // Approximates days with 365-day years and 30-day months. For example,
                            // 2 years and 3 months gives 2*365 + 3*30 = 820. A large year count
                            // multiplied in int arithmetic can exceed the int range.
                            data.DurationOfUnchangedFile = count * 365 + months * 30;
                            data.PolicyUpdateTime = GetDateTime(reader, "policyupdatetime");
                            data.LastFullBackupTime = GetDateTime(reader, "lastfullbackuptime");
                            result.Add(data);
                        }
                    }
                }
            }            
            finally
            {
                // Runs whether the query succeeds or throws, so every call gets an exit trace.
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
            return result.ToArray();
        }

        /// <summary>
        /// Lists fiber card details for visible nodes that pass the name, group, tier and agent
        /// filters, with each node's OS caption and service pack attached. The filter is built
        /// before the try, so an exception there skips the exit trace in finally.
        /// </summary>
        public FCR_FiberCardInfo[] FCR_GetFiberCardInfo(NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            string filterStr;
            // This fragment starts with its own join to ashost through n.RhostID, which is why the
            // outer where clause can test ashost.IsVisible. The fragment must therefore be placed
            // before that where clause.
            if (!isAgentFilterEnabled)
            {
                filterStr = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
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
                filterStr = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            // As elsewhere, a tier of 0 or more appends a second positional ? after the name
            // pattern placeholder.
            if (filter.Tier >= 0)
            {
                filterStr = string.Format("{0} and h.tier = ? ", filterStr);
            }

            try
            {
                // Stacked usings release the connection first and then the impersonation context,
                // so the connection is closed under the identity that opened it.
                using (WindowsImpersonationContext impersonationCtx = Impersonate())
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand command = new OdbcCommand();
                    command.Connection = connection;
                    command.CommandTimeout = commandTimeOut;

                    // Rows whose ashost entry has IsVisible 2 are excluded here, in addition to
                    // the per-name visibility check in subquery h. DISTINCT removes identical rows
                    // that the host joins can produce for the same card. The f.* columns are read
                    // below by name, so renaming a card column in the table breaks the reader
                    // mapping.
                    command.CommandText = string.Format(@"select distinct h.rhostname as NodeName, o.Caption OSName, o.CSDVersion ServicePack, f.*
                                            from tbl_wcf_fibercardInfo f inner join tbl_wcf_node2host n on f.nodeId = n.NodeID
                                            inner join tbl_wcf_osInfo o on n.NodeID = o.nodeID
                                            {0}
                                            where ashost.IsVisible <> 2
                                            ",
                        filterStr);
                    // The placeholders come only from filterStr, so the parameter count follows
                    // the tier branch.
                    AddNodeFilterParameters(command, filter);

                    TraceOdbcCommand(command);

                    // Each row is mapped by column name. The ProtocolSupported column goes into
                    // the ProtocalSupported property exactly as spelled.
                    connection.Open();
                    OdbcDataReader reader = command.ExecuteReader();

                    List<FCR_FiberCardInfo> result = new List<FCR_FiberCardInfo>();

                    while (reader.Read())
                    {
                        FCR_FiberCardInfo info = new FCR_FiberCardInfo();
                        info.NodeName = GetString(reader, "NodeName");
                        info.OSName = GetString(reader, "OSName");
                        info.ServicePack = GetString(reader, "ServicePack");
                        info.Availability = GetInt32(reader, "Availability");
                        info.Caption = GetString(reader, "Caption");
                        info.Description = GetString(reader, "Description");
                        info.DriverName = GetString(reader, "DriverName");
                        info.Name = GetString(reader, "Name");
                        info.Manufacturer = GetString(reader, "Manufacturer");
                        info.ProtocalSupported = GetInt32(reader, "ProtocolSupported");
                        info.HardwareVersion = GetString(reader, "HardwareVersion");
                        info.DriverVersion = GetString(reader, "DriverVersion");
                        info.MaxDataWidth = GetInt32(reader, "MaxDataWidth");
                        info.MaxNumberControlled = GetInt32(reader, "MaxNumberControlled");
                        info.MaxTransferRate = GetLong(reader, "MaxTransferRate");
                        info.LastUpdate = GetDateTime(reader, "LastUpdate");
                        result.Add(info);
                    }
                    // The reader is closed before RemoveDuplicateNodes runs, so the connection is
                    // no longer busy by the time the list is post-processed.
                    reader.Close();   
                    // The list is passed to RemoveDuplicateNodes after all rows are read and
                    // before it is turned into the returned array.
                    RemoveDuplicateNodes(result);
                    return result.ToArray();
                }                                                           
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Turns rows into a count of distinct node names per key value, sorted by key through
        /// SortedDictionary. It reads until the reader is exhausted, so callers must not read from
        /// it afterwards. For example, the rows (A,4), (A,4), (B,4) and (C,8) give {4: 2, 8: 1}. An
        /// empty reader gives an empty dictionary.
        /// </summary>
        private SortedDictionary<T, int> GetSummaryInformation<T>(System.Data.Common.DbDataReader reader, string keyColumnName)
        {
            // Sets rather than counters are kept so that several rows for the same node and key
            // count once. For example, a node with four CPUs from the same manufacturer adds 1,
            // not 4.
            SortedDictionary<T, HashSet<string>> dict = new SortedDictionary<T, HashSet<string>>();
            while (reader.Read())
            {
                string nodeName = GetString(reader, "rhostname");
                // The key is read raw, not through the typed helpers, so that the type test below
                // can filter it.
                object objKey = reader[keyColumnName];
                // Only values whose boxed runtime type is T are counted. DBNull never passes, so
                // rows with a NULL key are silently skipped. A column that arrives as a different
                // numeric type than T is skipped as well.
                if (objKey is T)
                {
                    T key = (T)objKey;
                    if (!dict.ContainsKey(key))
                    {
                        dict.Add(key, new HashSet<string>());
                    }

                    // Names are normalized through RemoveBackslash before the set lookup, so two
                    // raw names that come out the same are counted as one node.
                    nodeName = RemoveBackslash(nodeName);
                    if (!dict[key].Contains(nodeName))
                    {
                        dict[key].Add(nodeName);
                    }
                }
            }

            // The second pass replaces each set with its size. Keys stay in ascending order
            // because both dictionaries are sorted.
            SortedDictionary<T, int> result = new SortedDictionary<T, int>();
            foreach (KeyValuePair<T, HashSet<string>> pair in dict)
            {
                result.Add(pair.Key, pair.Value.Count);
            }

            return result;
        }

        /// <summary>
        /// Returns how many nodes have each distinct CPU count, in ascending order of CPU count.
        /// For example, three nodes with 2 CPUs and one node with 4 give [{2, 3}, {4, 1}].
        /// </summary>
        public CPUReport_SummaryByNumOfCPUs[] CPUReport_GetSummaryByNumOfCPUs(NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            string filterStr;
            if (!isAgentFilterEnabled)
            {
                filterStr = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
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
                filterStr = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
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
                filterStr = string.Format("{0} and h.tier = ? ", filterStr);
            }

            try
            {
                using (WindowsImpersonationContext impersonationCtx = Impersonate())
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand command = new OdbcCommand();
                    command.Connection = connection;
                    command.CommandTimeout = commandTimeOut;
                    // The SQL already groups by host and counts distinct cpu.ID values, so each
                    // host normally reaches GetSummaryInformation once with its own total.
                    command.CommandText = string.Format(@"
                            select h.rhostname, count(distinct cpu.ID) cpu_count
                            from tbl_wcf_cpuInfo cpu
                            inner join tbl_wcf_node2host n on cpu.nodeID = n.NodeID
                            {0}
                            where ashost.IsVisible <> 2
                            group by h.rhostname",
                        filterStr);
                    AddNodeFilterParameters(command, filter);
                    TraceOdbcCommand(command);

                    connection.Open();
                    OdbcDataReader reader = command.ExecuteReader();
                    // The summary is keyed by int, so cpu_count must come back from the driver as
                    // a 32-bit integer. A value of any other type fails the type test and is
                    // dropped.
                    SortedDictionary<int, int> result = GetSummaryInformation<int>(reader, "cpu_count");
                    reader.Close();
                    
                    // The query is turned into an array before the using blocks end.
                    var data = result.Select(pair => new CPUReport_SummaryByNumOfCPUs { NumberOfCPUs = pair.Key, Count = pair.Value });
                    return data.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns how many distinct nodes report CPUs from each manufacturer, sorted by
        /// manufacturer name. A node with CPUs from two manufacturers is counted under both.
        /// </summary>
        public CPUReport_SummaryByManufacturer[] CPUReport_GetSummaryByManufacturer(NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            string filterStr;
            if (!isAgentFilterEnabled)
            {
                filterStr = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier
                                        from ashost {2} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                filterStr = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier,
	                                        {2} version 
                                        from ashost {3} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            if (filter.Tier >= 0)
            {
                filterStr = string.Format("{0} and h.tier = ? ", filterStr);
            }

            try
            {
                using (WindowsImpersonationContext impersonationCtx = Impersonate())
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand command = new OdbcCommand();
                    command.Connection = connection;
                    command.CommandTimeout = commandTimeOut;
                    // One row per CPU row is returned with no grouping, and GetSummaryInformation
                    // collapses the repeated host names per manufacturer.
                    command.CommandText = string.Format(@"
                            select cpu.Manufacturer, h.rhostname
                            from tbl_wcf_cpuInfo cpu
                            inner join tbl_wcf_node2host n on cpu.nodeID = n.NodeID
                            {0}
                            where ashost.IsVisible <> 2",
                        filterStr);
                    AddNodeFilterParameters(command, filter);
                    TraceOdbcCommand(command);

                    connection.Open();
                    OdbcDataReader reader = command.ExecuteReader();
                    // A NULL Manufacturer arrives as DBNull, fails the string type test and is
                    // left out of every count.
                    SortedDictionary<string, int> result = GetSummaryInformation<string>(reader, "Manufacturer");
                    reader.Close();           
                    var data =
                        result.Select(pair => new CPUReport_SummaryByManufacturer { Manufacturer = pair.Key, Count = pair.Value });
                    return data.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns how many distinct nodes report CPUs of each DataWidth value, in ascending order
        /// of width. The per-row data handling matches the manufacturer summary.
        /// </summary>
        public CPUReport_SummaryByArchitecture[] CPUReport_GetSummaryByArchitecture(NodeFilter filter, BranchParameter[] parameters)
        {
           ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            string filterStr;
            if (!isAgentFilterEnabled)
            {
                filterStr = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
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
                filterStr = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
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
                filterStr = string.Format("{0} and h.tier = ? ", filterStr);
            }

            try
            {
                using (WindowsImpersonationContext impersonationCtx = Impersonate())
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand command = new OdbcCommand();
                    command.Connection = connection;
                    command.CommandTimeout = commandTimeOut;
                    // As with manufacturers, each CPU row is returned, and duplicates per host and
                    // width are removed in GetSummaryInformation.
                    command.CommandText = string.Format(@"
                            select cpu.DataWidth, h.rhostname
                            from tbl_wcf_cpuInfo cpu
                            inner join tbl_wcf_node2host n on cpu.nodeID = n.NodeID
                            {0}
                            where ashost.IsVisible <> 2",
                        filterStr);
                    AddNodeFilterParameters(command, filter);
                    TraceOdbcCommand(command);

                    connection.Open();
                    OdbcDataReader reader = command.ExecuteReader();
                    // DataWidth must be read back as an int to be counted. Rows with NULL or
                    // another type are skipped.
                    SortedDictionary<int, int> result = GetSummaryInformation<int>(reader, "DataWidth");
                    reader.Close();

                    var data = result.Select(pair => new CPUReport_SummaryByArchitecture { DataWidth = pair.Key, Count = pair.Value });
                    return data.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns one detail row per node and CPU group, combining CPU figures with the node's OS
        /// caption and service pack, and then applies RemoveDuplicateNodes.
        /// </summary>
        public CPUReport_Details[] CPUReport_GetDetails(NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            string filterStr;
            if (!isAgentFilterEnabled)
            {
                filterStr = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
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
                filterStr = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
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
                filterStr = string.Format("{0} and h.tier = ? ", filterStr);
            }

            try
            {
                using (WindowsImpersonationContext impersonationCtx = Impersonate())
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand command = new OdbcCommand();
                    command.Connection = connection;
                    command.CommandTimeout = commandTimeOut;
                    // Subquery c groups CPU rows by DataWidth, Manufacturer, node and LastUpdate.
                    // The count of rows becomes NumberOfCores, the count of distinct ProcessorId
                    // values becomes NumberOfCPUs, and sum divided by count gives the average L2
                    // size. For example, four rows with two processor ids and L2 sizes 512, 512,
                    // 1024 and 1024 give 4 cores, 2 CPUs and 3072/4 = 768. A node whose rows
                    // differ in any grouping column produces more than one row.
                    command.CommandText = string.Format(@"select distinct c.DataWidth, c.MaxClockSpeed, c.L2CacheSize L2Cache, c.Manufacturer, c.LastUpdate, c.NumberOfCPUs, c.NumberOfCores, h.rhostname NodeName, o.Caption, o.CSDVersion
                            from
                            (select DataWidth, max(MaxClockSpeed) MaxClockSpeed, sum(L2CacheSize) / count(*) L2CacheSize, Manufacturer, nodeID, LastUpdate, count(*) NumberOfCores, count(distinct ProcessorId) NumberOfCPUs
                            from tbl_wcf_cpuInfo
                            group by DataWidth, Manufacturer, nodeID, LastUpdate) c
                            inner join tbl_wcf_node2host n
	                            on c.NodeId = n.NodeID
                            inner join tbl_wcf_osInfo o
	                            on c.NodeId = o.NodeId
                            {0} where  ashost.IsVisible <> 2",
                        filterStr);
                    AddNodeFilterParameters(command, filter);
                    TraceOdbcCommand(command);

                    connection.Open();
                    OdbcDataReader reader = command.ExecuteReader();
                    List<CPUReport_Details> result = new List<CPUReport_Details>();
                    // Column aliases from the query (L2Cache, NodeName, Caption, CSDVersion) are
                    // what the reader looks up, so the SQL aliases and these names must change
                    // together.
                    while (reader.Read())
                    {
                        CPUReport_Details info = new CPUReport_Details();
                        info.Architecture = GetInt32(reader, "DataWidth");
                        info.CPUSpeed = GetInt32(reader, "MaxClockSpeed");
                        info.L2Cache = GetInt32(reader, "L2Cache");
                        info.Manufacture = GetString(reader, "Manufacturer");
                        info.NodeName = GetString(reader, "NodeName");
                        info.NumberOfCPUs = GetInt32(reader, "NumberOfCPUs");
                        info.NumberOfCores = GetInt32(reader, "NumberOfCores");
                        info.OSName = GetString(reader, "Caption");
                        info.PollTime = GetDateTime(reader, "LastUpdate");
                        info.ServicePack = GetString(reader, "CSDVersion");
                        result.Add(info);
                    }
                    reader.Close();

                    // Rows are only post-processed by RemoveDuplicateNodes after the reader is
                    // closed, just as in the fiber card method.
                    RemoveDuplicateNodes(result);
                    return result.ToArray();
                }
            }
            finally
            {
                // The exit trace runs on success and on exceptions thrown inside the try, but not
                // for failures while building the filter text above it.
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }
    }
}

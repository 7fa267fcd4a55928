/*
 * Builds ODBC queries against the reporting database and turns their rows into report objects for
 * volumes, node throughput, memory modules and agent licensing, with helpers that classify backup
 * method codes, screen license components by version and count discovered agents. Each report
 * method traces entry, runs inside an Impersonate scope, opens a connection with the shared
 * connection string and command timeout, and reads the rows into transfer objects. The volume,
 * throughput and memory queries share one host subquery, limited by node name pattern, group, an
 * optional agent version and an optional tier. Its '?' placeholders come first in the text, so
 * AddNodeFilterParameters must run before the method's own values are bound. Volume and memory
 * rows are folded into one entry per node or mount point and then passed through
 * RemoveDuplicateNodes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.ServiceModel;
using System.Text;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.PInvoke;
using Common.Utilities;
using System.ServiceProcess;
using Microsoft.Win32;

#endregion

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        #region Private methods

        /// <summary>
        /// This maps a stored method code to Full or Incremental. The incremental list is checked
        /// first, and any code found in neither list is reported as Unknown.
        /// </summary>
        private BackupMethod MethodCodeToBackupMethod(int methodCode)
        {
             // Codes are found by a linear search with Contains, and both arrays are built again
             // on every call. The two arrays share no code, so checking the incremental list first
             // does not change any current result. For example, 5 gives Full, 2 gives Incremental
             // and 0 gives Unknown.
             int[] fullMethodCodes = new int[] { 1, 5, 6, 10, 11, 21, 28, 31, 32, 33, 34, 35, 36, 40, 39, 43, 44, 46, 47, 48, 49, 58, 61, 62, 63, 64, 68, 70, 71 };
                
            int[] incrementMethodCodes = new int[] { 2, 3, 13, 22, 23, 38, 42, 45, 60, 69, 72 };

            if (incrementMethodCodes.Contains(methodCode))
            {
                return BackupMethod.Incremental;
            }
            else
            {
                if (fullMethodCodes.Contains(methodCode))
                {
                    return BackupMethod.Full;
                }
                // Unknown method code 
                else
                {
                    return BackupMethod.Unknown;
                }
            }
        }
        #endregion

        #region IDBService Members

        /// <summary>
        /// Returns one entry per node and mount point whose free-space percentage lies between
        /// freeSpacePercentFrom and freeSpacePercentTo, both bounds included. Each entry holds OS
        /// details, sizes in MB, fragmentation and a comma-joined list of disk indexes.
        /// </summary>
        public VolumeR_VolumeReportData[] VolumeR_QueryVolumes(int freeSpacePercentFrom, int freeSpacePercentTo, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());

            // computeVersionTier becomes the join text placed at {0} of the main query. It ties
            // each volume's node to its ashost rows and to h, an aggregate of host names, so the
            // name pattern, group, version and tier can be tested on h.
            string computeVersionTier;
            // When the agent filter is off, only a tier is computed per host name. When it is on,
            // a version column is also computed, and names below the version bound written in the
            // text are dropped.
            if (!isAgentFilterEnabled)
            {
                // The HAVING clause keeps a host name only if at least one of its rows has
                // IsVisible 1 or 3. GroupFilterString's text sits between FROM ashost and GROUP
                // BY, so it can narrow which rows are aggregated. The escape text from
                // GetNodesPatternEscape follows the LIKE placeholder directly.
                computeVersionTier = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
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
                computeVersionTier = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }
            // A negative Tier means any tier, so no tier placeholder is added and no tier value is
            // bound.
            if (filter.Tier >= 0)
            {
                // The tier placeholder is appended after the name pattern placeholder, so in the
                // text any tier value follows the pattern value.
                computeVersionTier = string.Format("{0} and h.tier = ? ", computeVersionTier);
            }


            try
            {
                // The nested using blocks dispose the connection first and then the impersonation
                // object, both on return and when an exception escapes.
                using (var imp = Impersonate())
                {
                    using (var con = new OdbcConnection(this.connectionString))
                    {
                        var com = new OdbcCommand();
                        com.Connection = con;
                        com.CommandTimeout = commandTimeOut;

                        // Because every join is an inner join, a volume with no OS row, disk
                        // mapping, disk row or fragmentation record is left out. Host rows with
                        // IsVisible 2 are also excluded here, even when their host name passed the
                        // aggregate.
                        com.CommandText = string.Format(@"select distinct h.rhostname as NodeName, o.Caption OSName, o.CSDVersion ServicePack, v.Name as MountPoint, v.BlockSize as ClusterSize,
                                                v.Capacity VolumeSize, v.FreeSpace VolumeUnusedSpace, v.FreeSpacePercent, v.VolumeType, v.Compressed, v.FileSystem, v.LastUpdate as PollTime,
                                                d.[Index] as DiskName, f.FilePercentFragmentation as TotalPercentFragmentation 
                                            from tbl_wcf_volumeInfo v inner join tbl_wcf_node2host n on v.nodeId = n.NodeID
                                            inner join tbl_wcf_osInfo o on v.nodeId = o.nodeID
                                            inner join tbl_wcf_map_disk2volume d2v on v.ID = d2v.volumeID and v.nodeId = d2v.nodeID
                                            inner join tbl_wcf_fragment_record f on v.ID = f.volumeID and v.nodeId = f.nodeID
                                            inner join tbl_wcf_diskInfo d on d2v.diskID = d.ID
                                            {0}
                                            where v.FreeSpacePercent >= ? and v.FreeSpacePercent <= ? and ashost.IsVisible <> 2
                                            order by NodeName, MountPoint"
                                            , computeVersionTier);
                        con.Open();

                        // The filter parameters are bound before @from and @to because the join
                        // text, which holds the filter placeholders, comes before the free-space
                        // WHERE placeholders.
                        AddNodeFilterParameters(com, filter);

                        // ODBC binds '?' placeholders by position, so the names @from and @to
                        // serve only as labels and their order is what counts.
                        com.Parameters.Add(new OdbcParameter("@from", freeSpacePercentFrom));
                        com.Parameters.Add(new OdbcParameter("@to", freeSpacePercentTo));

                        // TraceOdbcCommand is called after every parameter has been added, so it
                        // receives the complete command.
                        TraceOdbcCommand(com);

                        var reader = com.ExecuteReader();

                        var lst = new List<VolumeR_VolumeReportData>();
                        // volumeData is the entry now being filled, and diskNameLst gathers its
                        // disk indexes until the node or the mount point changes.
                        VolumeR_VolumeReportData volumeData = null;
                        var diskNameLst = new List<string>();
                        // Rows arrive one per node, volume and disk; consecutive rows for the same
                        // node and mount point are folded into a single report entry. This relies
                        // on those rows being adjacent, which the ORDER BY on node and mount point
                        // guarantees.
                        while (reader.Read())
                        {
                            // The first row always opens a new entry.
                            if (volumeData == null)
                            {
                                volumeData = new VolumeR_VolumeReportData();
                                volumeData.NodeName = GetString(reader, "NodeName");
                                volumeData.OSName = GetString(reader, "OSName");
                                volumeData.ServicePack = GetString(reader, "ServicePack");
                                volumeData.MountPoint = GetString(reader, "MountPoint");
                                volumeData.ClusterSize = GetInt32(reader, "ClusterSize");
                                // Byte counts are converted to MB by integer division, so any
                                // remainder is dropped; 1572864 bytes gives 1.
                                volumeData.VolumeSize = GetLong(reader, "VolumeSize") / (1024 * 1024);
                                volumeData.VolumeUnusedSpace = GetLong(reader, "VolumeUnusedSpace") / (1024 * 1024);
                                volumeData.VolumeUnusedSpacePercent = GetInt32(reader, "FreeSpacePercent");
                                volumeData.VolumeType = GetInt32(reader, "VolumeType");
                                // This is a direct cast, so a NULL in Compressed throws instead of
                                // defaulting.
                                volumeData.Compressed = (bool)reader["Compressed"];
                                volumeData.FileSystemType = GetString(reader, "FileSystem");
                                volumeData.PollTime = GetDateTime(reader, "PollTime");
                                volumeData.TotalPercentFragmentation = GetInt32(reader, "TotalPercentFragmentation");
                                diskNameLst.Add(GetString(reader, "DiskName"));
                                // The entry is added to lst at once, and its DiskName is written
                                // later, when the entry is closed.
                                lst.Add(volumeData);
                            }
                            else
                            {
                                string nodeName = GetString(reader, "NodeName");
                                string mountPoint = GetString(reader, "MountPoint");

                                // A change of node or mount point closes the previous entry by
                                // writing its sorted, de-duplicated disk list joined with commas,
                                // for example "0,1".
                                if (volumeData.NodeName != nodeName || volumeData.MountPoint != mountPoint)
                                {
                                    // The sort compares strings, not numbers, so disk names 2, 10
                                    // and 2 become "10,2".
                                    volumeData.DiskName = string.Join(",", diskNameLst.Distinct().OrderBy(item => item).ToArray());
                                    diskNameLst.Clear();

                                    // The new entry is filled the same way as the first one,
                                    // except that the node name and mount point already read for
                                    // the comparison are reused.
                                    volumeData = new VolumeR_VolumeReportData();
                                    volumeData.NodeName = nodeName;
                                    volumeData.OSName = GetString(reader, "OSName");
                                    volumeData.ServicePack = GetString(reader, "ServicePack");
                                    volumeData.MountPoint = mountPoint;
                                    volumeData.ClusterSize = GetInt32(reader, "ClusterSize");
                                    volumeData.VolumeSize = GetLong(reader, "VolumeSize") / (1024 * 1024);
                                    volumeData.VolumeUnusedSpace = GetLong(reader, "VolumeUnusedSpace") / (1024 * 1024);
                                    volumeData.VolumeUnusedSpacePercent = GetInt32(reader, "FreeSpacePercent");
                                    volumeData.VolumeType = GetInt32(reader, "VolumeType");
                                    volumeData.Compressed = (bool)reader["Compressed"];
                                    volumeData.FileSystemType = GetString(reader, "FileSystem");
                                    volumeData.PollTime = GetDateTime(reader, "PollTime");
                                    volumeData.TotalPercentFragmentation = GetInt32(reader, "TotalPercentFragmentation");
                                    diskNameLst.Add(GetString(reader, "DiskName"));
                                    lst.Add(volumeData);
                                }
                                else
                                {
                                    // For the same node and mount point only the disk name is
                                    // gathered, and the other columns of this row are not read.
                                    diskNameLst.Add(GetString(reader, "DiskName"));
                                }
                            }
                        }
                        // The last entry is never closed inside the loop, so its disk list is
                        // written here. With no rows nothing is written and the result is empty.
                        if (volumeData != null && diskNameLst.Count > 0)
                        {
                            volumeData.DiskName = string.Join(",", diskNameLst.Distinct().OrderBy(item => item).ToArray());
                        }

                        reader.Close();
                        // Entries are built per mount point, so the same node can appear more than
                        // once before this step.
                        RemoveDuplicateNodes(lst);

                        // The result is empty rather than null when no row matches.
                        return lst.ToArray();
                    }
                }
            }
            finally
            {
                // The exit trace sits in finally, so it is written even when the query or a column
                // read throws.
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Ranks nodes by throughput over the last days days and returns at most top rows, highest
        /// first when isFastest is true. Session sizes and durations are summed per node name
        /// before the rate is computed.
        /// </summary>
        public NodePerformanceReport[] QueryTopPerformanceNodes(int top, int days, bool isFastest, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());
            // from comes from GetStartDate(days), and to is the local time read once here. The
            // same to value bounds the session start times and is also the latest end time
            // allowed.
            var from = GetStartDate(days);
            var to = DateTime.Now;

            var sqlBuilder = new StringBuilder();
            
            //Compute the tier for each node
            string computeTier;
            if (!isAgentFilterEnabled)
            {
                // Unlike the other reports, this text matches the host aggregate to a session's
                // source path through dbo.GetNodeName(T2.path), with no join on a host id.
                computeTier = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(T2.path) = h.rhostname and h.rhostname like ? {0} ", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                computeTier = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost
                                        {3} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(T2.path) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            // A negative Tier adds no placeholder, so no tier value is bound for it.
            if (filter.Tier >= 0)
            {
                computeTier = string.Format("{0} and h.tier = ? ", computeTier);                
            }
           
            // Only the SqlServer and SqlExpress cases append a query to the builder.
            switch (dbType)
            {
                case PInvoke.ASDB.DatabaseType.SqlServer:
                    sqlBuilder.Append("SELECT TOP ");
                    // top is an int appended as text, so the TOP clause can hold only digits and a
                    // sign.
                    sqlBuilder.Append(top);
                    // Totals of 60 seconds or less are divided by a fixed 60, so a short job
                    // cannot produce a huge rate. Example: 600 KB in 5 s gives 10, not 120.
                    sqlBuilder.Append(" dbo.GetNodeName(NodeName) NodeName, TotalKBs, TotalTimeInSecs, CASE WHEN TotalTimeInSecs<=60 THEN TotalKBs/60.0 ELSE TotalKBs/TotalTimeInSecs END as Throughput from( ");
                    // The innermost select gives each session a size in KB and a duration
                    // diffinsecs. The date difference is a fraction of a day, so multiplying by
                    // 3600*24 and rounding to 0 places gives seconds; half a day becomes 43200.
                    sqlBuilder.Append("SELECT dbo.GetNodeName(NodeName) NodeName, SUM(totalkb) TotalKBs, SUM(diffinsecs) TotalTimeInSecs from ");
                    // The 64-bit size is rebuilt from two 32-bit halves; masking with 0xffffffff
                    // stops a negative low or high half from sign-extending. Example: hightotalkb
                    // 1 and totalkb -1 give 4294967295 + 4294967296 = 8589934591 KB.
                    sqlBuilder.Append("(SELECT SUBSTRING(T2.path, 3, 512) AS NodeName, ((convert(bigint, 0xffffffff) & astpses.totalkb) +  ((convert(bigint, 0xffffffff) & astpses.hightotalkb) * 4294967296)) as totalkb, ROUND(CAST((endtime - starttime) as DECIMAL(12, 9))*3600*24, 0) AS diffinsecs, (astpses.endtime-astpses.starttime) as exectime ");
                    // Sessions are tied to a node through their source host id in aspathname. T1
                    // names each row SUBSTRING(path, 3, 512), and the outer selects pass that name
                    // through dbo.GetNodeName again.
                    sqlBuilder.Append("FROM astpses INNER JOIN aspathname AS T2 ON astpses.srchostid = T2.id ");
                    sqlBuilder.Append(computeTier);
                    // The three placeholders take @from, @to and @maxendtime in that order, and
                    // they follow the node filter placeholders inside computeTier. Sessions whose
                    // end is earlier than their start, or whose type is 110, are excluded.
                    sqlBuilder.Append(" WHERE astpses.starttime >= ? AND astpses.starttime < ? AND astpses.starttime <= astpses.endtime AND astpses.endtime <= ? AND astpses.type <> 110) as T1 ");
                    sqlBuilder.Append("GROUP BY dbo.GetNodeName(NodeName)) as T3 ");
                    // The ASC or DESC suffix is added after the switch, which keeps ORDER BY
                    // Throughput as the last clause.
                    sqlBuilder.Append("ORDER BY Throughput");
                    break;
                case PInvoke.ASDB.DatabaseType.SqlExpress:
                    sqlBuilder.Append("SELECT TOP ");
                    sqlBuilder.Append(top);
                    // The SqlExpress text reads aspathname from the aspath database by its full
                    // name, and in T1 it takes node names from dbo.GetNodeName(T2.path) instead of
                    // SUBSTRING.
                    sqlBuilder.Append(" dbo.GetNodeName(NodeName) NodeName, dbo.GetNodeName(NodeName) NodeName, TotalKBs, TotalTimeInSecs, CASE  WHEN TotalTimeInSecs <= 60 THEN TotalKBs/60.0 ELSE TotalKBs/TotalTimeInSecs END as Throughput from( ");
                    sqlBuilder.Append("SELECT dbo.GetNodeName(NodeName) NodeName, SUM(totalkb) AS TotalKBs, SUM(diffinsecs) AS TotalTimeInSecs from ");
                    sqlBuilder.Append("(SELECT dbo.GetNodeName(T2.path) AS NodeName, ((convert(bigint, 0xffffffff) & astpses.totalkb) +  ((convert(bigint, 0xffffffff) & astpses.hightotalkb) * 4294967296)) as totalkb, ROUND(CAST((endtime - starttime) as DECIMAL(12, 9))*3600*24, 0) AS diffinsecs, (astpses.endtime-astpses.starttime) as exectime ");
                    sqlBuilder.Append("FROM astpses INNER JOIN aspath.dbo.aspathname AS T2 ON astpses.srchostid = T2.id ");
                    sqlBuilder.Append(computeTier);
                    sqlBuilder.Append(" WHERE astpses.starttime >= ? AND astpses.starttime < ? AND astpses.starttime <= astpses.endtime AND astpses.endtime <= ? AND astpses.type <> 110) as T1 ");
                    sqlBuilder.Append("GROUP BY dbo.GetNodeName(NodeName)) as T3 ");
                    sqlBuilder.Append("ORDER BY Throughput");
                    break;
            }

            // With descending order the TOP rows are the highest throughputs; with ascending order
            // they are the lowest.
            if (isFastest)
            {
                sqlBuilder.Append(" DESC");
            }
            else
            {
                sqlBuilder.Append(" ASC");
            }

            using (var imp = Impersonate())
            {
                using (var con = new OdbcConnection(this.connectionString))
                {
                    con.Open();
                    // CreateCommand ties the command to con, which is already open at this point.
                    var com = con.CreateCommand();
                    com.CommandTimeout = commandTimeOut;
                    com.CommandText = sqlBuilder.ToString();

                    // The node filter parameters must be added first, because ODBC binds '?' by
                    // position and the filter placeholders come before the date placeholders in
                    // the text.
                    AddNodeFilterParameters(com, filter);
                    com.Parameters.Add(new OdbcParameter("@from", from));
                    com.Parameters.Add(new OdbcParameter("@to", to));
                    // Because @to and @maxendtime hold the same value, a session must both start
                    // before and end by the moment the method read the clock.
                    com.Parameters.Add(new OdbcParameter("@maxendtime", to));

                    TraceOdbcCommand(com);

                    var result = new List<NodePerformanceReport>();

                    // CloseConnection makes closing the reader close the connection as well.
                    var reader = com.ExecuteReader(CommandBehavior.CloseConnection);

                    while (reader.Read())
                    {
                        var rpt = new NodePerformanceReport();
                        string nodeName = GetString(reader, "NodeName");
                        long kbs = GetLong(reader, "TotalKBs");
                        // TotalTimeInSecs is a sum of rounded decimal values, so it is read as a
                        // decimal.
                        decimal time = GetDecimal(reader, "TotalTimeInSecs");
                        // The SQL Throughput is a per-second figure (KB over seconds), and it is
                        // multiplied by 60 here before being stored as ThroughputPerMin.
                        decimal throughput = GetDecimal(reader, "Throughput") * 60;
                        rpt.NodeName = nodeName;
                        rpt.TotalKbs = kbs;
                        rpt.TotalTimeInSecs = time;
                        // Example: 600 KB over 300 s gives a SQL Throughput of 2, stored as 120. A
                        // 30 s total of 600 KB is divided by 60 in the SQL, giving 10, stored as
                        // 600.
                        rpt.ThroughputPerMin = throughput;
                        result.Add(rpt);
                    }
                    reader.Close();
                    // The connection was already closed together with the reader because of
                    // CloseConnection, and calling Close again on a closed connection is allowed.
                    con.Close();
                    // The impersonation is undone explicitly before returning, and disposal still
                    // runs afterwards through the using block.
                    if (null != imp)
                        imp.Undo();
                    ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
                    return result.ToArray();
                }
            }
        }

        /// <summary>
        /// Lists each node that passes the filter with its OS and every memory module's size in MB,
        /// manufacturer and speed. A positive memSize keeps only nodes whose module sizes add up to
        /// exactly that value.
        /// </summary>
        public MemR_MemoryReportData[] MemR_QueryMemory(int memSize, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());

            
            string computeVersionTier;
            if (!isAgentFilterEnabled)
            {
                // Here the fragment is a complete select that returns rhostid and rhostname of
                // host rows whose name passed the aggregate, so it can serve as a derived table.
                // As in the other reports, the LIKE placeholder comes before any tier placeholder.
                computeVersionTier = string.Format(@"select ashost.rhostid, ashost.rhostname
                                    from ashost inner join
                                        (select rhostname, {0} tier
                                         from ashost
                                    {2} 
                                    group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                    on h.rhostname = ashost.rhostname and h.rhostname like ? {1}", tierStr, GetNodesPatternEscape(), GroupFilterString(filter.Group));
            }
            else
            {
                computeVersionTier = string.Format(@"select ashost.rhostid, ashost.rhostname
                                    from ashost inner join
                                        (select rhostname, {0} tier, {1} version
                                         from ashost 
                                    {3}
                                    group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                    on h.rhostname = ashost.rhostname and h.rhostname like ? {2} and h.version >= 12.00005", tierStr, versionStr, GetNodesPatternEscape(), GroupFilterString(filter.Group));
            }
            if (filter.Tier >= 0)
            {
                computeVersionTier = string.Format("{0} and h.tier = ? ", computeVersionTier);
            }

            // hostLst maps each qualifying host name to its NodeID through tbl_wcf_node2host, and
            // DISTINCT removes repeated name and node pairs.
            var hostLst = string.Format(@"select distinct rhostname, NodeID
                                from tbl_wcf_node2host n
                                inner join ({0}) h on n.RhostID = h.rhostid", computeVersionTier);


            try
            {
                using (var imp = Impersonate())
                {
                    using (var con = new OdbcConnection(this.connectionString))
                    {
                        var com = new OdbcCommand();
                        com.Connection = con;
                        com.CommandTimeout = commandTimeOut;

                        // A positive memSize keeps only nodes whose module capacities add up to
                        // exactly that many MB. Zero or a negative value lists every node.
                        if (memSize > 0)
                        {
                            // Size is each module's capacity in MB, and the subquery r sums those
                            // same per-module values. For example, modules of 4096 and 4096 MB
                            // match a memSize of 8192. The memSize placeholder comes after every
                            // placeholder inside hostLst.
                            com.CommandText = string.Format(@"select hton.rhostname NodeName, o.Caption OSName, o.CSDVersion ServicePack, 
	                                            m.Capacity / (1024 * 1024) Size, m.Manufacturer, m.Speed
                                                from ({0}) hton
                                                inner join tbl_wcf_osInfo o on hton.NodeID = o.nodeID
                                                inner join tbl_wcf_memInfo m on hton.NodeID = m.nodeID
                                                inner join 
                                                    (select nodeID from tbl_wcf_memInfo
                                                     group by nodeID having sum(Capacity / (1024 * 1024)) = ?) r
                                                on hton.NodeID = r.nodeID
                                                order by NodeName", hostLst);

                            AddNodeFilterParameters(com, filter);

                            // memSize is bound after the filter parameters because its placeholder
                            // comes last in the text.
                            com.Parameters.Add(new OdbcParameter("@c", memSize));
                        }
                        else
                        {
                            // Without the capacity subquery, every module row of each filtered
                            // node is returned.
                            com.CommandText = string.Format(@"select hton.rhostname NodeName, o.Caption OSName, o.CSDVersion ServicePack, 
	                                            m.Capacity / (1024 * 1024) Size, m.Manufacturer, m.Speed
                                                from ({0}) hton
                                                inner join tbl_wcf_osInfo o on hton.NodeID = o.nodeID
                                                inner join tbl_wcf_memInfo m on hton.NodeID = m.nodeID
                                                order by NodeName", hostLst);

                            // Only the filter parameters are bound, because this text has no
                            // memSize placeholder.
                            AddNodeFilterParameters(com, filter);
                        }
                        TraceOdbcCommand(com);

                        // The connection is opened only after the command has been built and
                        // traced. Nothing reaches the database until ExecuteReader.
                        con.Open();
                        var reader = com.ExecuteReader();


                        List<MemR_MemoryReportData> lst = new List<MemR_MemoryReportData>();
                        MemR_MemoryReportData memData = null;
                        // memlst is created on the first row and then reused for every later node.
                        List<MemR_MemoryInfo> memlst = null;
                        // Rows are ordered by NodeName, so all modules of one node are adjacent
                        // and are gathered into that node's Memories.
                        while (reader.Read())
                        {
                            //If it is first read record
                            if (memData == null)
                            {
                                memData = new MemR_MemoryReportData();

                                memData.NodeName = GetString(reader, "NodeName");
                                memData.OSName = GetString(reader, "OSName");
                                memData.ServicePack = GetString(reader, "ServicePack");
                                // A node's first row already describes one module, so that module
                                // is added together with the node entry.
                                memlst = new List<MemR_MemoryInfo>();
                                var memoryModule = new MemR_MemoryInfo();
                                memoryModule.Size = GetInt32(reader, "Size");
                                memoryModule.Manufacturer = GetString(reader, "Manufacturer");
                                memoryModule.Speed = GetInt32(reader, "Speed");
                                memlst.Add(memoryModule);
                                lst.Add(memData);
                            }//No first read
                            else
                            {
                                string nodeName = GetString(reader, "NodeName");                              

                                // If it is diferent with previous record, means new node started
                                if (memData.NodeName != nodeName)
                                {
                                    // ToArray copies the list before Clear, so the finished node
                                    // keeps its modules while memlst is reused for the next node.
                                    memData.Memories = memlst.ToArray();
                                    memlst.Clear();

                                    memData = new MemR_MemoryReportData();
                                    memData.NodeName = nodeName;
                                    memData.OSName = GetString(reader, "OSName");
                                    memData.ServicePack = GetString(reader, "ServicePack");
                                    
                                    var memoryModule = new MemR_MemoryInfo();
                                    memoryModule.Size = GetInt32(reader, "Size");
                                    memoryModule.Manufacturer = GetString(reader, "Manufacturer");
                                    memoryModule.Speed = GetInt32(reader, "Speed");
                                    memlst.Add(memoryModule);

                                    lst.Add(memData);
                                }
                                else
                                {
                                    var memoryModule = new MemR_MemoryInfo();
                                    memoryModule.Size = GetInt32(reader, "Size");
                                    memoryModule.Manufacturer = GetString(reader, "Manufacturer");
                                    memoryModule.Speed = GetInt32(reader, "Speed");
                                    // Later rows for the same node add only a module; OSName and
                                    // ServicePack keep the values read from the node's first row.
                                    memlst.Add(memoryModule);
                                }
                            }
                        }

                        // The modules of the final node are attached here. When there are no rows,
                        // memData stays null and nothing is set.
                        if (memData != null && memlst != null)
                        {
                            memData.Memories = memlst.ToArray();
                        }

                        reader.Close();
                        // The same node can appear in more than one block if its rows are not
                        // contiguous, which is why duplicates are removed here.
                        RemoveDuplicateNodes(lst);

                        // With no rows the result is an empty array, and no entry is left with a
                        // null Memories except through an exception.
                        return lst.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Reads every row of tbl_wcf_component2license. It returns one entry for each row that
        /// passes the excludeids and old-version checks, with counts held to UnlimitedLicenceCount.
        /// </summary>
        public AgentLicensingData[] GetAgentLicesingData(BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());
            try
            {
                using (var imp = Impersonate())
                {
                    using (var con = new OdbcConnection(this.connectionString))
                    {
                        var com = con.CreateCommand();
                        com.CommandTimeout = commandTimeOut;
                        // select * is used, so every column is read by name and the order of
                        // columns in the table does not matter.
                        com.CommandText = "select * from tbl_wcf_component2license";
                        
                        con.Open();
                        TraceOdbcCommand(com);
                        var reader = com.ExecuteReader();
                        List<AgentLicensingData> result = new List<AgentLicensingData>();

                        // The server version is read once before the loop, and each row is
                        // compared against it.
                        VersionInfo serverVersionInfo = GetServerVersion();                        
                        while (reader.Read())
                        {
                            AgentLicensingData alData = new AgentLicensingData();
                            // The id and the version columns are read first because both skip
                            // checks need them.
                            alData.ComponentId = GetInt32(reader, "componentId");
                            alData.MajorVersion = GetInt32(reader, "majorVersion");
                            alData.MinorVersion = GetInt32(reader, "minorVersion");
                            
                            // Components listed in excludeids are skipped before any count is
                            // read.
                            if (excludeids.Contains(alData.ComponentId)) // Don't include the component in excludeids.
                            {
                                continue;
                            }

                            // A component from an older major version than the server's is skipped
                            // only when its id is in options.
                            if (IsOldServerLicenseComponent(alData.ComponentId, serverVersionInfo.MajorVersion, serverVersionInfo.MinorVersion, alData.MajorVersion, alData.MinorVersion))
                            {
                                continue;
                            }

                            // Counts at or above UnlimitedLicenceCount are capped at it. When the
                            // total is unlimited, unused is also shown as unlimited and the
                            // minimum needed is shown as 0.
                            alData.TotalCount = GetInt32(reader, "TotalLicenses") >= UnlimitedLicenceCount ? UnlimitedLicenceCount : GetInt32(reader, "TotalLicenses");
                            alData.UsedCount = GetInt32(reader, "usedLicenses") >= UnlimitedLicenceCount ? UnlimitedLicenceCount : GetInt32(reader, "usedLicenses");
                            // UnusedCount and MinNeededCount test the TotalCount already capped on
                            // the line above, so they change only when the total reached the cap.
                            // UsedCount is capped on its own, even when the total is below the
                            // cap.
                            alData.UnusedCount = alData.TotalCount >= UnlimitedLicenceCount ? UnlimitedLicenceCount : GetInt32(reader, "unusedLicenses");
                            alData.MinNeededCount = alData.TotalCount >= UnlimitedLicenceCount ? 0 : GetInt32(reader, "minLicensesNeed");

                            // Only rows that passed both checks reach the result, in the order the
                            // reader returns them.
                            result.Add(alData);
                        }
                        reader.Close();
                        return result.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns true only when the server's major version is higher than the component's and the
        /// component id is in options. For example, a server major of 17 and a component major of
        /// 16 with the id in options gives true. Equal majors give false.
        /// </summary>
        private bool IsOldServerLicenseComponent(int componentId, int currentMajorVersion, int currentMinorVersion, int componentMajorVersion, int componentMinorVersion)
        {
            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: componentId = {1}, currentMajorVersion = {2}, currentMinorVersion = {3}, componentMajorVersion = {4}, componentMinorVersion = {5}", MethodInfo.GetCurrentMethod(), componentId, currentMajorVersion, currentMinorVersion, componentMajorVersion, componentMinorVersion, componentMinorVersion);

            bool isOldServerLicenseComponent = false;
            // If the options lookup throws, the error is traced and the method returns false,
            // because the flag is set to true only after Contains succeeds.
            try
            {
                // The minor versions are received and traced but never compared; only the major
                // versions decide the result.
                if (currentMajorVersion > componentMajorVersion)
                {
                    if (options.Contains(componentId)) // Verify if the component is defined in options
                    {
                        isOldServerLicenseComponent = true;
                    }
                }
            }
            catch (Exception e)
            {
                ASTrace.TraceError(COMPONENT_NAME, e, "IsOldServerLicenseComponent() failed.");
            }

            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: componentId = {1}, isOldServerLicenseComponent = {2}", MethodInfo.GetCurrentMethod(), componentId, isOldServerLicenseComponent ? "true" : "false");
       
            return isOldServerLicenseComponent;
        }

        /// <summary>
        /// Returns the number of discovered agents whose version matches the component's major and
        /// minor version. It returns -1 when the component maps to no agent type. It returns 0 when
        /// no distribution entry matches or a call throws. Otherwise it returns the Count of the
        /// first matching entry.
        /// </summary>
        private int GetDiscoveredCount(int componentId, int majorVersion, int minorVersion)
        {
            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: componentId = {1}, majorVersion = {2}, minorVersion = {3}", MethodInfo.GetCurrentMethod(), componentId, majorVersion, minorVersion);
            int discoveredCount = 0;
            try
            {
                int agentType = 0;
                // CPGetAgentType writes the type through the ref argument. The variable starts at
                // 0, so a call that leaves it unchanged makes the component count as unknown.
                AgentLicensingUtil.CPGetAgentType((uint)componentId, ref agentType);

                ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: componentId = {1}, agentType = {2}", MethodInfo.GetCurrentMethod(), componentId, agentType);
                // An agent type of zero or less gives -1, which separates an unknown component
                // from a count of 0.
                if (agentType <= 0)
                {
                    discoveredCount = -1;
                    return discoveredCount;
                }

                // An empty NodeFilter is used, so the discovered count is not narrowed by the
                // caller's tier or group.
                AgentDistribution[] agentDistributions = GetAgentDistribution(AgentDistributionUtil.Int32ToAgentType(agentType), new NodeFilter(), null);
                foreach (AgentDistribution ad in agentDistributions)
                {
                    // Both the major and the minor version must match. The first matching entry
                    // wins, and the loop stops there.
                    if (majorVersion == ad.MajorVersion && minorVersion == ad.MinorVersion)
                    {
                        discoveredCount = ad.Count;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // A failure here leaves discoveredCount at 0, unless a matching Count was already
                // stored, and the method still returns normally.
                ASTrace.TraceError(COMPONENT_NAME, e, "Failed to get discovered count.");
            }

            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: componentId = {1}, discoveredCount = {2}", MethodInfo.GetCurrentMethod(), componentId, discoveredCount);
            return discoveredCount;
        }
        #endregion
    }
}

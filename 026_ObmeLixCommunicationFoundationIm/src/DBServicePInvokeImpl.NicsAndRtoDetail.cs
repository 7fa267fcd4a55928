/*
 * Two report queries run against the backup database over ODBC inside the context returned by
 * Impersonate. One lists network adapters per node with their IP addresses, and the other counts
 * backup sessions per source path, split by media kind. Both build their SQL by formatting a node
 * filter join that keeps only host names with at least one visible ashost row. That join can be
 * narrowed by a version threshold when isAgentFilterEnabled is set, and by tier when the filter's
 * Tier is not negative. Its positional ? markers are bound by AddNodeFilterParameters before any
 * query-specific parameters, so join placement and parameter order must stay in step.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Security.Principal;
using System.Reflection;
using System.Data.Odbc;

using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.PInvoke;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        #region IDBService Members

        /// <summary>
        /// Runs one joined query over NIC, node, OS and IP tables, sorted by node name and MAC
        /// address, then folds consecutive rows into one report entry per adapter, each carrying
        /// the list of its IP rows.
        /// </summary>
        public NicR_NicReportData[] NicR_QueryNics(NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            // filter by node name
            string nodeFilter = null;
            // Both branches build a join to a derived table h holding one row per host name with
            // at least one ashost row whose IsVisible is 1 or 3; the agent-filter branch also
            // exposes a version column and keeps only hosts whose version is at least 12.00005.
            if (!isAgentFilterEnabled)
            {
                nodeFilter = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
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
                nodeFilter = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier,
	                                        {2} version 
                                        from ashost
                                        {3} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }
            // A negative Tier leaves the tier condition out, so every tier passes; otherwise one
            // more ? marker is appended, which AddNodeFilterParameters has to bind in order.
            if (filter.Tier >= 0)
            {
                nodeFilter = string.Format("{0} and h.tier = ? ", nodeFilter);
            }

            // The trace call sits in finally, so the second event is logged whether the query
            // returns or throws.
            try
            {
                using (WindowsImpersonationContext imp = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = connection;
                        cmd.CommandTimeout = commandTimeOut;

                        // The node filter is spliced in before WHERE, so its ? markers come first
                        // in the statement; the WHERE clause then drops individual ashost rows
                        // with IsVisible 2 even when the host name passed the grouped filter.
                        cmd.CommandText = string.Format(@"select distinct h.rhostname as NodeName, o.Caption OSName, o.CSDVersion ServicePack, nic.Manufacturer,
                                                nic.Speed, nic.MACAddress, i.IP, i.Subnet, i.SubnetMask
                                            from tbl_wcf_nicInfo nic inner join tbl_wcf_node2host n on nic.nodeId = n.NodeID
                                            inner join tbl_wcf_osInfo o on n.NodeID = o.nodeID
                                            inner join tbl_wcf_ipInfo i on nic.ID = i.nicID
                                            {0}
                                            where ashost.IsVisible <> 2
                                            order by NodeName, MACAddress
                                            ", nodeFilter);

                        // ODBC binds ? markers by position, so the parameters added here must
                        // match the order of the markers in the node filter text.
                        AddNodeFilterParameters(cmd, filter);
                        TraceOdbcCommand(cmd);

                        connection.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();

                        // reportData is the entry currently being filled and ipInfos collects its
                        // IP rows; both change only when the node name or MAC address differs from
                        // the previous row.
                        NicR_NicReportData reportData = null;
                        List<NicR_NicReportData> retData = new List<NicR_NicReportData>();
                        List<NicR_IpInfo> ipInfos = new List<NicR_IpInfo>();
                        // Rows are folded into one NicR_NicReportData per node name and MAC
                        // address pair, with one NicR_IpInfo per row. The folding only groups rows
                        // that arrive next to each other, which the ORDER BY on node name and MAC
                        // address guarantees.
                        while (reader.Read())
                        {
                            // Only the first row takes this branch, starting the first group with
                            // its own IP row.
                            if (reportData == null)
                            {
                                reportData = new NicR_NicReportData();
                                reportData.NodeName = GetString(reader, "NodeName");
                                reportData.OSName = GetString(reader, "OSName");
                                reportData.ServicePack = GetString(reader, "ServicePack");
                                reportData.MACAddress = GetString(reader, "MACAddress");
                                reportData.Manufacturer = GetString(reader, "Manufacturer");
                                reportData.Speed = ConvertSpeed(GetLong(reader, "Speed"));
                                retData.Add(reportData);

                                NicR_IpInfo info = new NicR_IpInfo();
                                info.IpAddress = GetString(reader, "IP");
                                info.SubNet = GetString(reader, "Subnet");
                                info.SubNetMask = GetString(reader, "SubnetMask");
                                ipInfos.Add(info);
                            }
                            else
                            {
                                // different nic
                                string nodeName = GetString(reader, "NodeName");
                                string macAddress = GetString(reader, "MACAddress");
                                // Example: rows (A, m1, ip1), (A, m1, ip2), (A, m2, ip3) yield an
                                // entry for A/m1 with two IPs, closed when the third row arrives,
                                // and an entry for A/m2 holding ip3.
                                if (nodeName != reportData.NodeName || macAddress != reportData.MACAddress)
                                {
                                    // ToArray copies the list into a new array, so clearing
                                    // ipInfos afterwards does not empty the IPs already attached
                                    // to the closed entry.
                                    reportData.IpInformations = ipInfos.ToArray();
                                    ipInfos.Clear();

                                    reportData = new NicR_NicReportData();
                                    reportData.NodeName = nodeName;
                                    reportData.OSName = GetString(reader, "OSName");
                                    reportData.ServicePack = GetString(reader, "ServicePack");
                                    reportData.MACAddress = GetString(reader, "MACAddress");
                                    reportData.Manufacturer = GetString(reader, "Manufacturer");
                                    reportData.Speed = ConvertSpeed(GetLong(reader, "Speed"));
                                    retData.Add(reportData);

                                    NicR_IpInfo info = new NicR_IpInfo();
                                    info.IpAddress = GetString(reader, "IP");
                                    info.SubNet = GetString(reader, "Subnet");
                                    info.SubNetMask = GetString(reader, "SubnetMask");
                                    ipInfos.Add(info);
                                }
                                else
                                {
                                    NicR_IpInfo info = new NicR_IpInfo();
                                    info.IpAddress = GetString(reader, "IP");
                                    info.SubNet = GetString(reader, "Subnet");
                                    info.SubNetMask = GetString(reader, "SubnetMask");
                                    ipInfos.Add(info);
                                }
                            }
                        }
                        reader.Close();

                        // The last group is never closed inside the loop, so its IP list is
                        // attached here; with no rows reportData stays null and an empty list goes
                        // on.
                        if (reportData != null)
                        {
                            reportData.IpInformations = ipInfos.ToArray();
                        }
                        // The list is handed to RemoveDuplicateNodes before conversion, so the
                        // returned array holds whatever entries that call leaves.
                        RemoveDuplicateNodes(retData);
                        return retData.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Only the exact value 1073741824 is rewritten, to 1000000000; any other speed, including
        /// 0, is returned unchanged.
        /// </summary>
        private long ConvertSpeed(long speed)
        {
            long convertedSpeed = speed;
            if (speed == 1073741824)
            {
                convertedSpeed = 1000000000;
            }
            return convertedSpeed;
        }

        /// <summary>
        /// Counts backup sessions per source path within a date window, for one backup host (or all
        /// when "%" is given), optionally limited by backup method, node filter and media kind, and
        /// returns one detail row per path.
        /// </summary>
        public RTORPONodeDetail[] GetRTORPONodesDetail(string backupHostName, BackupMethod backupMethod, int days, MediaType mtype, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            // Counts session rows whose tape is not flagged with tapeflag_ext 4 and whose
            // mediacode is one of the four listed codes; this feeds the RAMDisk column and the
            // VirtualDevice HAVING filter.
            const string tapeCountExpression = @"SUM (CASE astape.tapeflag_ext WHEN 4 THEN 0 ELSE (CASE astape.mediacode WHEN -14 THEN 1 WHEN 242 THEN 1 WHEN -9 THEN 1 WHEN 247 THEN 1 ELSE 0 END) END)";
            // Counts rows with locatstatus 0 or 1 whose mediacode is not among the four codes
            // counted by tapeCountExpression.
            const string tapeCountOnsiteExpression = @"SUM (CASE astape.locatstatus 
			                                    WHEN 0 			
			                                    THEN 
				                                    CASE astape.mediacode
				                                    WHEN -14 THEN 0 WHEN 242 THEN 0 WHEN -9	THEN 0 WHEN 247 THEN 0 ELSE 1 END
			                                    WHEN 1 
			                                    THEN 
				                                    CASE astape.mediacode
				                                    WHEN -14 THEN 0 WHEN 242 THEN 0 WHEN -9	THEN 0 WHEN 247 THEN 0 ELSE 1 END
			                                    ELSE 0 END)";
            // Same mediacode exclusion as the onsite count, but only for rows with locatstatus 2.
            const string tapeCountOffsiteExpression = @"SUM (CASE astape.locatstatus 
			                                    WHEN 2 
			                                    THEN 
				                                    CASE astape.mediacode
				                                    WHEN -14 THEN 0 WHEN 242 THEN 0 WHEN -9	THEN 0 WHEN 247 THEN 0 ELSE 1 END
			                                    ELSE 0 END)";
            // Replica counts sessions of type 102, and Cloud counts tapes whose tapeflag_ext is 4.
            const string deduplicationExpression = @"SUM (CASE astpses.type WHEN 102 THEN 1 ELSE 0 END)";
            const string CloudCountExpression = @"SUM (CASE astape.tapeflag_ext WHEN 4 THEN 1 ELSE 0 END)";

            // The window is half-open: sessions starting at or after from and strictly before now
            // are counted.
            DateTime to = DateTime.Now;
            DateTime from = GetStartDate(days);

            using (WindowsImpersonationContext imp = Impersonate())
            {
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    connection.Open();

                    using (OdbcCommand cmd = connection.CreateCommand())
                    {
                        cmd.CommandTimeout = commandTimeOut;
                        // filter by backup method
                        string methodCondition = null;
                        // Each method maps to a fixed list of astpses.method codes; All leaves the
                        // method condition empty, and any other enum value throws
                        // NotSupportedException before a query is built.
                        switch (backupMethod)
                        {
                            case BackupMethod.Full:
                                methodCondition = "1,5,6,10,11,21,28,31,32,33,34,35,36, 40,39,43,44,46,47,48,49,58,61,62,63,64,68,70,71";
                                break;
                            case BackupMethod.Incr:
                                methodCondition = "4,7,12,24,29,37,41,50,51,52,53,54,55,56,57,59";
                                break;
                            case BackupMethod.Diff:
                                methodCondition = "2,3,13,22,23,38,42,45,60,69,72";
                                break;
                            case BackupMethod.All:
                                methodCondition = string.Empty;
                                break;
                            default: throw new NotSupportedException();
                        }

                        // The code list is wrapped into an IN clause only for a specific method,
                        // so All adds nothing to the WHERE clause.
                        if (backupMethod != BackupMethod.All)
                        {
                            methodCondition = string.Format(" AND (astpses.method IN ({0})) ", methodCondition);
                        }

                        // filter by node name
                        string nodeFilterString = null;
                        if (!isAgentFilterEnabled)
                        {
                            // Session paths are matched to hosts through dbo.GetNodeName(T2.path),
                            // so the visibility, version, tier and name pattern rules apply per
                            // host that the path resolves to.
                            nodeFilterString = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier
                                        from ashost
                                        {2} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(T2.path) = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(nodeFilter.Group));
                        }
                        else
                        {
                            nodeFilterString = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost
                                        {3} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(T2.path) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(nodeFilter.Group));
                        }
                        // A negative Tier means no tier filtering; otherwise the extra ? marker is
                        // bound by AddNodeFilterParameters.
                        if (nodeFilter.Tier >= 0)
                        {
                            nodeFilterString = string.Format("{0} and h.tier = ? ", nodeFilterString);
                        }

                        // filter by media type
                        string tapeCountOnsite = tapeCountOnsiteExpression;
                        string tapeCountOffsite = tapeCountOffsiteExpression;
                        string statement = string.Empty;
                        // The chosen media kind becomes a HAVING clause that keeps only paths
                        // whose matching count is above zero; any other value adds no HAVING, so
                        // every grouped path is returned.
                        switch (mtype)
                        {
                            case MediaType.CloudMedia: statement = string.Format("HAVING {0} > 0", CloudCountExpression); break;
                            case MediaType.ReplicationMedia: statement = string.Format("HAVING {0} > 0", deduplicationExpression); break;
                            case MediaType.VirtualDevice: statement = string.Format("HAVING {0} > 0", tapeCountExpression); break;
                            case MediaType.TapeOffsite: statement = string.Format("HAVING {0} > 0", tapeCountOffsite); break;
                            case MediaType.TapeOnsite: statement = string.Format("HAVING {0} > 0", tapeCountOnsiteExpression); break;
                            default: break;
                        }

                        // The two statements differ only in how aspathname is reached: directly
                        // for SQLEXPRESS, and through the fully qualified aspath.dbo.aspathname
                        // for SQLSERVER.
                        switch (dbType)
                        {
                            case PInvoke.ASDB.DatabaseType.SQLEXPRESS:
                                // When backupHostName is exactly "%", the host comparison becomes
                                // LIKE, so the pattern matches every host; any other value is
                                // compared with = after RTRIM on the stored name.
                                cmd.CommandText = string.Format(@"SELECT T2.path as Path, 
	                                    {0} AS RAMDisk, {1} AS TapeOnSite,{2} AS TapeOffSite,{3} AS Replica, {8} as Cloud
                                        FROM astpses INNER JOIN
                                        aspathname AS T2 ON astpses.srchostid = T2.id INNER JOIN
                                        astape ON astpses.tapeid = astape.id
                                        {7}
                                        WHERE astpses.starttime >= ? 
                                        AND astpses.starttime < ? 
                                        AND astpses.type <> 110
                                        AND (RTRIM(astpses.hostname) {4} ?) {5}
                                        GROUP BY Path {6}", tapeCountExpression, tapeCountOnsite, tapeCountOffsite, deduplicationExpression, backupHostName == @"%" ? "LIKE" : "=", methodCondition, statement, nodeFilterString, CloudCountExpression);
                                break;
                            case PInvoke.ASDB.DatabaseType.SQLSERVER:
                                cmd.CommandText = string.Format(@"SELECT T2.path AS Path,
                                        {0} AS RAMDisk, {1} AS TapeOnSite,{2} AS TapeOffSite,{3} AS Replica, {8} AS Cloud 
                                        FROM astpses INNER JOIN
                                        aspath.dbo.aspathname AS T2 ON astpses.srchostid = T2.id INNER JOIN
                                        astape ON astpses.tapeid = astape.id 
                                        {7}
                                        WHERE astpses.starttime >= ? 
                                        AND astpses.starttime < ? 
                                        AND astpses.type <> 110
                                        AND (RTRIM(astpses.hostname) {4} ?) {5}
                                        GROUP BY Path {6}", tapeCountExpression, tapeCountOnsite, tapeCountOffsite, deduplicationExpression, backupHostName == @"%" ? "LIKE" : "=", methodCondition, statement, nodeFilterString, CloudCountExpression);
                                break;
                        }

                        // The node filter join sits in FROM ahead of WHERE, so its parameters must
                        // be added first, followed by from, to and the host name, matching the
                        // order of the ? markers.
                        AddNodeFilterParameters(cmd, nodeFilter);
                        cmd.Parameters.Add(new OdbcParameter("@from", from));
                        cmd.Parameters.Add(new OdbcParameter("@to", to));
                        // The value is trimmed here while the column is right-trimmed in SQL, so
                        // trailing blanks on either side do not break an equality match.
                        cmd.Parameters.Add(new OdbcParameter("@like", backupHostName.Trim()));
                        TraceOdbcCommand(cmd);

                        List<RTORPONodeDetail> retData = new List<RTORPONodeDetail>();
                        using (OdbcDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                RTORPONodeDetail detail = new RTORPONodeDetail();
                                detail.NodeName = GetString(reader, "Path");
                                // A leading double backslash is dropped from the path, so a stored
                                // value of \\HOSTA is reported as HOSTA.
                                if (detail.NodeName != null && detail.NodeName.StartsWith(@"\\")) { detail.NodeName = detail.NodeName.Substring(2); }
                                detail.Replication = GetInt32(reader, "Replica");
                                detail.Disk = GetInt32(reader, "RAMDisk");
                                detail.Cloud = GetInt32(reader, "Cloud");
                                detail.TapeOnsite = GetInt32(reader, "TapeOnSite");
                                detail.TapeOffSite = GetInt32(reader, "TapeOffSite");
                                retData.Add(detail);
                            }
                            reader.Close();
                        }
                        connection.Close();

                        // The impersonation is reverted explicitly here, before the trace and
                        // return, rather than waiting for the using block to dispose the context.
                        if (imp != null)
                        {
                            imp.Undo();
                        }
                        ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
                        return retData.ToArray();
                    }
                }
            }
        }

        #endregion IDBService Members
    }
}

/*
 * Builds a hardware and operating-system summary for each visible node. It joins tbl_wcf_node2host
 * with per-node aggregates of CPU, disk, volume, memory and NIC rows, the node's OS row, and a
 * visible-hosts table carrying the tier. Each result row becomes a SnapShortR_SnapShortData. The
 * list passes through RemoveDuplicateNodes before it is returned, and entry and exit are traced
 * around the whole call.
 */
using System.Collections.Generic;
using System.Linq;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.ServiceModel;
using System.Reflection;
using System.Data.Odbc;
using System.Security.Principal;
using ObmeLix.CommunicationFoundation.Trace;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl
    {
        /// <summary>
        /// Only the node pattern, group and tier in filter shape the query; nothing is time-bounded
        /// here.
        /// </summary>
        public SnapShortR_SnapShortData[] SnapShortR_QuerySnapShortData(NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            string visibleHostsFilter;
            // Unlike the recovery-point query, the node is reached through its ashost row by
            // RhostID and then matched by rhostname to h. h keeps hosts with at least one
            // IsVisible 1 or 3 row, and with isAgentFilterEnabled also drops versions below
            // 12.00005.
            if (!isAgentFilterEnabled)
                visibleHostsFilter = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier
                                        from ashost
                                        {2} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            else
                visibleHostsFilter = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier,
	                                        {2} version 
                                        from ashost
                                        {3} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));

            // A negative Tier adds no condition; otherwise a second marker follows the pattern
            // marker, in the order AddNodeFilterParameters binds them.
            if (filter.Tier >= 0)
                visibleHostsFilter = string.Format("{0} and h.tier = ? ", visibleHostsFilter);

            // The finally block writes the exit trace even when opening, binding or reading
            // throws.
            try
            {
                using (WindowsImpersonationContext impersonationContext = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = connection;
                        command.CommandTimeout = commandTimeOut;
                        // Every aggregate is an inner join, so a node missing CPU, disk, volume,
                        // memory, NIC or OS rows is left out. Speed is the highest MaxClockSpeed,
                        // and each Capacity is divided by 1024 * 1024 before summing. The where
                        // clause drops ashost rows with IsVisible 2, and all ? markers come from
                        // the join text in slot {0}.
                        command.CommandText = string.Format(@"select distinct h.rhostname NodeName, o.Caption OSName, o.CSDVersion ServicePack, c.NumberCPUs, c.Speed, d.Disks,
                                                        v.Volumes, m.MemorySize, nic.NicCards, h.tier
                                                    from tbl_wcf_node2host n
                                                    inner join (select nodeID, count(*) NumberCPUs, max(MaxClockSpeed) Speed 
                                                                from tbl_wcf_cpuInfo group by nodeID) c
                                                        on c.NodeID = n.NodeID
                                                    inner join (select nodeID, count(*) Disks from tbl_wcf_diskInfo group by nodeID) d
                                                        on d.NodeID = n.NodeID
                                                    inner join (select nodeID, count(*) Volumes from tbl_wcf_volumeInfo group by nodeID) v
                                                        on v.NodeID = n.NodeID
                                                    inner join (select nodeID, sum(Capacity / (1024 * 1024)) MemorySize from tbl_wcf_memInfo group by nodeID) m
                                                        on m.NodeID = n.NodeID
                                                    inner join (select nodeID, count(*) NicCards from tbl_wcf_nicInfo group by nodeID) nic
                                                        on nic.NodeID = n.NodeID
                                                    inner join tbl_wcf_osInfo o
                                                        on o.NodeID = n.NodeID
                                                    {0}                                                    
                                                    where ashost.IsVisible <> 2
                                            ", visibleHostsFilter);

                        TraceOdbcCommand(command);
                        AddNodeFilterParameters(command, filter);

                        // The connection is opened only after the command text and parameters are
                        // in place, just before execution.
                        connection.Open();

                        OdbcDataReader reader = command.ExecuteReader();
                        List<SnapShortR_SnapShortData> data = new List<SnapShortR_SnapShortData>();
                        while (reader.Read())
                        {
                            SnapShortR_SnapShortData d = new SnapShortR_SnapShortData();
                            d.CPUSpeed = GetInt32(reader, "Speed");
                            d.Disks = GetInt32(reader, "Disks");
                            d.MemorySize = GetInt32(reader, "MemorySize");
                            d.NicCards = GetInt32(reader, "NicCards");
                            d.NodeName = GetString(reader, "NodeName");
                            d.NumCPUs = GetInt32(reader, "NumberCPUs");
                            d.OSName = GetString(reader, "OSName");
                            d.ServicePack = GetString(reader, "ServicePack");
                            d.Volumes = GetInt32(reader, "Volumes");
                            // tier is the per-host value computed by tierStr inside h.
                            d.Tier = GetInt32(reader, "tier");
                            data.Add(d);
                        }
                        // The reader is closed before deduplication, and the connection is
                        // disposed when the method returns.
                        reader.Close();

                        // select distinct removes only rows equal in every column, so one host can
                        // still appear more than once, for example with two OS rows of different
                        // Caption. RemoveDuplicateNodes is applied to the list before it becomes
                        // the result array.
                        RemoveDuplicateNodes(data);
                        return data.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }
    }
}

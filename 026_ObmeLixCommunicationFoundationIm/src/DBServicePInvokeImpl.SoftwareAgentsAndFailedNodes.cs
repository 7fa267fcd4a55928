/*
 * Part of DBServicePInvokeImpl that supports software-agent and failed-node queries. Private
 * helpers turn a SoftwareCategory into session-type code strings or an AgentType flag. Others look
 * up agents, application records and patches by case-insensitive node name, and split an agent
 * bitmask into one AgentInformationInternal record per agent kind. The public
 * QueryTopBackupFailedNodes builds an ODBC query over asnode joined to ashost, runs it under the
 * identity from Impersonate(), and turns the rows into NodeFailsReport objects. All SQL work reads
 * the class fields connectionString, commandTimeOut, isAgentFilterEnabled, tierStr and versionStr.
 */
namespace ObmeLix.CommunicationFoundation.Impl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.Odbc;
    using System.Reflection;

    using global::Common.Utilities;

    using ObmeLix.CommunicationFoundation.Contract;
    using ObmeLix.CommunicationFoundation.Impl.Common;
    using ObmeLix.CommunicationFoundation.Trace;
    using ObmeLix.CommunicationFoundation.TransferObject;

    using System.Security.Principal;

    public partial class DBServicePInvokeImpl : IDBService
    {
        #region Private Members

        /// <summary>
        /// Gathers the numeric session-type codes for a category in a List&lt;short&gt; and returns
        /// them as decimal strings. The All case repeats the codes of the other cases. Its list
        /// carries 112 and 113 twice, so callers must not assume the values are distinct.
        /// </summary>
        private string[] SoftwareToBackupSessionTypes(SoftwareCategory softType)
        {
            List<short> lst = new List<short>();
            // A category with no case here leaves the list empty, so the method returns an empty
            // array rather than null. DashBoardBackup and DashBoardArchive both yield the same
            // single code, 108.
            switch (softType)
            {
                case SoftwareCategory.All:

                    lst.Add(88);
                    lst.Add(103);
                    lst.Add(105);
                    lst.Add(107);

                    lst.Add(84);
                    lst.Add(99);
                    lst.Add(116);

                    lst.Add(91);
                    lst.Add(92);
                    lst.Add(93);
                    lst.Add(94);
                    lst.Add(95);
                    lst.Add(109);
                    lst.Add(112);
                    lst.Add(113);

                    lst.Add(27);
                    lst.Add(35);

                    lst.Add(77);

                    lst.Add(50);
                    lst.Add(66);
                    lst.Add(89);
                    lst.Add(90);

                    lst.Add(32);
                    lst.Add(64);

                    lst.Add(108);
                    lst.Add(111);
                    lst.Add(112);
                    lst.Add(113);
                    break;

                case SoftwareCategory.Backup:
                    lst.Add(50);
                    lst.Add(66);
                    lst.Add(89);
                    lst.Add(90);
                    break;
                case SoftwareCategory.Backup_File:
                    lst.Add(88);
                    lst.Add(103);
                    lst.Add(105);
                    lst.Add(107);
                    break;
                case SoftwareCategory.Backup_Disk:
                    lst.Add(84);
                    lst.Add(99);
                    lst.Add(116);
                    break;
                case SoftwareCategory.Archive:
                    lst.Add(91);
                    lst.Add(92);
                    lst.Add(93);
                    lst.Add(94);
                    lst.Add(95);
                    lst.Add(109);
                    lst.Add(112);
                    lst.Add(113);
                    break;

                case SoftwareCategory.Recovery:
                    lst.Add(27);
                    lst.Add(35);
                    break;

                case SoftwareCategory.Replication:
                    lst.Add(77);
                    break;

                case SoftwareCategory.GridBackup:
                    lst.Add(32);
                    lst.Add(64);
                    break;

                case SoftwareCategory.DashBoardBackup:
                    lst.Add(108);
                    break;
                case SoftwareCategory.DashBoardArchive:
                    lst.Add(108);
                    break;
                case SoftwareCategory.DashBoardRecovery:
                    lst.Add(111);
                    break;
            }

            // Example: Recovery builds {27, 35}, which becomes the string array ["27", "35"].
            return lst.Select(item => item.ToString()).ToArray();            
        }

        /// <summary>
        /// Linear scan that returns the first entry whose node name matches and whose Agents mask
        /// shares at least one bit with agentType. The copy takes the whole Agents mask, not only
        /// the requested bits. It takes NodeName from the argument, so the caller's casing is kept.
        /// Returns null when nothing matches.
        /// </summary>
        private AgentInformation FindRelevantAgent(AgentInformationInternal[] allAgents, string nodeName, AgentType agentType)
        {
            foreach (AgentInformationInternal item in allAgents)
            {
                // String.Compare with ignoreCase true does a culture-sensitive, case-insensitive
                // comparison. Example: an entry with Agents = ImgAgent | HAAgent matches a request
                // for HAAgent because the AND leaves the HAAgent bit.
                if (String.Compare(item.NodeName, nodeName, true) == 0 && (item.Agents & agentType) != AgentType.NoneAgent)
                {
                    return new AgentInformation
                                        {
                                            Agents = item.Agents,
                                            NodeName = nodeName,
                                            LastUpdatedTime = item.LastUpdatedTime,
                                            BuildVersion = item.BuildVersion,
                                            ServicePack = item.ServicePack,
                                            MajorVersion = item.MajorVersion,
                                            MinorVersion = item.MinorVersion,                                            
                                        };
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first application record whose node name matches without regard to case,
        /// whose AppType cast to int equals softCat, and whose MajorVersion equals majorVersion.
        /// Returns null when no record passes all three tests.
        /// </summary>
        private NodeAppInfo FindNodeAppInfo(IList<NodeAppInfo> apps, string nodeName, int softCat, int majorVersion, int minorVersion)
        {
            foreach (NodeAppInfo item in apps)
            {
                if (String.Compare(item.NodeName, nodeName, true) == 0 && (int)item.AppType == softCat )
                {
                    if (softCat != (int)SoftwareCategory.Backup_File)
                    {
                         if (item.MajorVersion == majorVersion)
                        {
                            return item;
                        }
                    }
                    else
                    {
                        if (item.MajorVersion == majorVersion)
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Reports whether the list already holds an entry for the same node (case-insensitive),
        /// the same AppType and the same ServicePack. Version numbers are not compared. An empty
        /// list returns false at once. A null list would throw on Count.
        /// </summary>
        private bool FindPatch(IList<NodeAppInfo> patches, NodeAppInfo patch)
        {
            if (patches.Count == 0)
            {
                return false;
            }
            foreach (NodeAppInfo item in patches)
            {
                if (String.Compare(item.NodeName, patch.NodeName, true) == 0 && item.AppType == patch.AppType && item.ServicePack == patch.ServicePack)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps a category value to the single AgentType flag that serves it. All three dashboard
        /// categories map to DashBoardBackup. Any value not listed, including SoftwareCategory.All,
        /// falls to the default branch. Example: (int)SoftwareCategory.Replication returns
        /// AgentType.RepAgent.
        /// </summary>
        private AgentType SoftcategoryToAgentType(int cate)
        {
            switch (cate)
            {
                case (int)SoftwareCategory.Backup_File:
                    return AgentType.UFSAgent;
                case (int)SoftwareCategory.Archive:
                    return AgentType.DirSvrAgent;
                case (int)SoftwareCategory.Recovery:
                    return AgentType.HAAgent;
                case (int)SoftwareCategory.GridBackup:
                    return AgentType.HASSAgent;
                case (int)SoftwareCategory.Backup:
                    return AgentType.Framework;
                case (int)SoftwareCategory.Backup_Disk:
                    return AgentType.ImgAgent;
                case (int)SoftwareCategory.Replication:
                    return AgentType.RepAgent;
                case (int)SoftwareCategory.DashBoardBackup:
                    return AgentType.DashBoardBackup;
                case (int)SoftwareCategory.DashBoardArchive:
                    return AgentType.DashBoardBackup;
                case (int)SoftwareCategory.DashBoardRecovery:
                    return AgentType.DashBoardBackup;
                default:
                    return AgentDistributionUtil.AllAgents;// for All return all agent types
            }
        }


        /// <summary>
        /// Splits an agent bitmask into separate records that share the same node name, update time
        /// and version fields. Each is appended to result in the order of the checks below. Agents
        /// is set after the item is already in the list. That only takes effect as long as
        /// AgentInformationInternal is a reference type.
        /// </summary>
        private void AppendAgentInfoInstance(AgentType at, string name, DateTime lastUpdated, int buildVersion, int servicepack, List<AgentInformationInternal> result, int lastMajor, int lastMinor)
        {
            // When all GridAgent bits are present, a single record keeps the full mask and the
            // method returns, so none of the later per-flag records are added.
            if ((at & AgentType.GridAgent) == AgentType.GridAgent)
            {
                AgentInformationInternal item = new AgentInformationInternal();
                item.NodeName = name;
                item.LastUpdatedTime = lastUpdated;
                item.BuildVersion = buildVersion;
                item.ServicePack = servicepack;
                item.MinorVersion = lastMinor;
                item.MajorVersion = lastMajor;
                result.Add(item);
                item.Agents = at;

                return;
            }

            // Example: a mask with DashBoardBackup and DashBoardArchive set but not
            // DashBoardRecovery yields a DashBoardBackup record and a DashBoardBackupraw record.
            // It then goes on to the per-flag checks below.
            if ((at & AgentType.DashBoardBackup) == AgentType.DashBoardBackup)
            {
                AgentInformationInternal otherItem = new AgentInformationInternal();
                otherItem.NodeName = name;
                otherItem.LastUpdatedTime = lastUpdated;
                otherItem.BuildVersion = buildVersion;
                otherItem.ServicePack = servicepack;
                otherItem.MinorVersion = lastMinor;
                otherItem.MajorVersion = lastMajor;

                result.Add(otherItem);
                otherItem.Agents = AgentType.DashBoardBackup;
                // The DashBoardBackupV35 record needs both the DashBoardArchive and
                // DashBoardRecovery bits. With both set, this branch adds three records:
                // DashBoardBackup, DashBoardBackupV35 and DashBoardBackupraw.
                if ((at & (AgentType.DashBoardArchive | AgentType.DashBoardRecovery)) == (AgentType.DashBoardArchive | AgentType.DashBoardRecovery))
                {
                    otherItem = new AgentInformationInternal();
                    otherItem.NodeName = name;
                    otherItem.LastUpdatedTime = lastUpdated;
                    otherItem.BuildVersion = buildVersion;
                    otherItem.ServicePack = servicepack;
                    otherItem.MinorVersion = lastMinor;
                    otherItem.MajorVersion = lastMajor;
                    
                    result.Add(otherItem);
                    otherItem.Agents = AgentType.DashBoardBackupV35;
                }
                if ((at & AgentType.DashBoardArchive) == AgentType.DashBoardArchive)
                {
                    otherItem = new AgentInformationInternal();
                    otherItem.NodeName = name;
                    otherItem.LastUpdatedTime = lastUpdated;
                    otherItem.BuildVersion = buildVersion;
                    otherItem.ServicePack = servicepack;
                    otherItem.MinorVersion = lastMinor;
                    otherItem.MajorVersion = lastMajor;

                    result.Add(otherItem);
                    otherItem.Agents = AgentType.DashBoardBackupraw;
                }
            }
            else
            {
                // Without the DashBoardBackup bits, archive and recovery each get their own record
                // carrying just that one flag.
                if ((at & AgentType.DashBoardArchive) == AgentType.DashBoardArchive)
                {
                    AgentInformationInternal archiveItem = new AgentInformationInternal();
                    archiveItem.NodeName = name;
                    archiveItem.LastUpdatedTime = lastUpdated;
                    archiveItem.BuildVersion = buildVersion;
                    archiveItem.ServicePack = servicepack;
                    archiveItem.MinorVersion = lastMinor;
                    archiveItem.MajorVersion = lastMajor;

                    result.Add(archiveItem);
                    archiveItem.Agents = AgentType.DashBoardArchive;
                }
                if ((at & AgentType.DashBoardRecovery) == AgentType.DashBoardRecovery)
                {
                    AgentInformationInternal recoveryItem = new AgentInformationInternal();
                    recoveryItem.NodeName = name;
                    recoveryItem.LastUpdatedTime = lastUpdated;
                    recoveryItem.BuildVersion = buildVersion;
                    recoveryItem.ServicePack = servicepack;
                    recoveryItem.MinorVersion = lastMinor;
                    recoveryItem.MajorVersion = lastMajor;

                    result.Add(recoveryItem);
                    recoveryItem.Agents = AgentType.DashBoardRecovery;
                }
            }

            // The following checks are independent of each other and of the dashboard branch.
            // Every flag that is present adds one more record, so a mask with three of these flags
            // gives three records.
            if ((at & AgentType.RPSAgent) == AgentType.RPSAgent)
            {
                AgentInformationInternal item = new AgentInformationInternal();
                item.NodeName = name;
                item.LastUpdatedTime = lastUpdated;
                item.BuildVersion = buildVersion;
                item.ServicePack = servicepack;
                item.MinorVersion = lastMinor;
                item.MajorVersion = lastMajor;
                result.Add(item);
                item.Agents = AgentType.RPSAgent;
            }
            if ((at & AgentType.ImgAgent) == AgentType.ImgAgent)
            {
                AgentInformationInternal item = new AgentInformationInternal();
                item.NodeName = name;
                item.LastUpdatedTime = lastUpdated;
                item.BuildVersion = buildVersion;
                item.ServicePack = servicepack;
                item.MinorVersion = lastMinor;
                item.MajorVersion = lastMajor;
                result.Add(item);
                item.Agents = AgentType.ImgAgent;
            }
            if ((at & AgentType.HAAgent) == AgentType.HAAgent)
            {
                AgentInformationInternal item = new AgentInformationInternal();
                item.NodeName = name;
                item.LastUpdatedTime = lastUpdated;
                item.BuildVersion = buildVersion;
                item.ServicePack = servicepack;
                item.MinorVersion = lastMinor;
                item.MajorVersion = lastMajor;
                result.Add(item);
                item.Agents = AgentType.HAAgent;
            }
            if ((at & AgentType.DDAgent) == AgentType.DDAgent)
            {
                AgentInformationInternal item = new AgentInformationInternal();
                item.NodeName = name;
                item.LastUpdatedTime = lastUpdated;
                item.BuildVersion = buildVersion;
                item.ServicePack = servicepack;
                item.MinorVersion = lastMinor;
                item.MajorVersion = lastMajor;
                result.Add(item);
                item.Agents = AgentType.DDAgent;
            }
            if ((at & AgentType.RepAgent) == AgentType.RepAgent)
            {
                AgentInformationInternal item = new AgentInformationInternal();
                item.NodeName = name;
                item.LastUpdatedTime = lastUpdated;
                item.BuildVersion = buildVersion;
                item.ServicePack = servicepack;
                item.MinorVersion = lastMinor;
                item.MajorVersion = lastMajor;
                result.Add(item);
                item.Agents = AgentType.RepAgent;
            }
            // Exact equality rather than a bit test. Only a mask equal to NoneAgent gets this
            // placeholder record, so a node without agents still shows up once in result.
            if (at == AgentType.NoneAgent)
            {
                AgentInformationInternal item = new AgentInformationInternal();
                item.NodeName = name;
                item.LastUpdatedTime = lastUpdated;
                item.BuildVersion = buildVersion;
                item.ServicePack = servicepack;
                item.MinorVersion = lastMinor;
                item.MajorVersion = lastMajor;

                result.Add(item);
                item.Agents = AgentType.NoneAgent;
            }

            if ((at & AgentType.Framework) == AgentType.Framework)
            {
                AgentInformationInternal item = new AgentInformationInternal();
                item.NodeName = name;
                item.LastUpdatedTime = lastUpdated;
                item.BuildVersion = buildVersion;
                item.ServicePack = servicepack;
                item.MinorVersion = lastMinor;
                item.MajorVersion = lastMajor;

                result.Add(item);

                item.Agents = AgentType.Framework;
            }
            if ((at & AgentType.DirSvrAgent) == AgentType.DirSvrAgent)
            {

                AgentInformationInternal item = new AgentInformationInternal();
                item.NodeName = name;
                item.LastUpdatedTime = lastUpdated;
                item.BuildVersion = buildVersion;
                item.ServicePack = servicepack;
                item.MinorVersion = lastMinor;
                item.MajorVersion = lastMajor;

                result.Add(item);

                item.Agents = AgentType.DirSvrAgent;
            }


            if ((at & AgentType.UFSAgent) == AgentType.UFSAgent)
            {
                AgentInformationInternal item = new AgentInformationInternal();
                item.NodeName = name;
                item.LastUpdatedTime = lastUpdated;
                item.BuildVersion = buildVersion;
                item.ServicePack = servicepack;
                item.MinorVersion = lastMinor;
                item.MajorVersion = lastMajor;

                result.Add(item);

                item.Agents = AgentType.UFSAgent;
            }
            if ((at & AgentType.HASSAgent) == AgentType.HASSAgent)
            {
                AgentInformationInternal item = new AgentInformationInternal();
                item.NodeName = name;
                item.LastUpdatedTime = lastUpdated;
                item.BuildVersion = buildVersion;
                item.ServicePack = servicepack;
                item.MinorVersion = lastMinor;
                item.MajorVersion = lastMajor;
                result.Add(item);

                item.Agents = AgentType.HASSAgent;
            }
        }
        #endregion
        /// <summary>
        /// Returns up to top nodes that had failed jobs between GetStartDate(days) and now, ordered
        /// by failure count, highest first. Each report carries the node's success count in that
        /// window and the days since its last successful job. That last date is taken over all
        /// recorded history, not just the window.
        /// </summary>
        public NodeFailsReport[] QueryTopBackupFailedNodes(int top, int days, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004,
                         MethodBase.GetCurrentMethod());

            DateTime start = this.GetStartDate(days);
            DateTime now = DateTime.Now;

            string str;
            // Both variants join asnode to a per-rhostname derived table from ashost. The table
            // keeps only host names with at least one row whose IsVisible is 1 or 3, and filters
            // the name with a LIKE parameter. With the agent filter on, the table also selects a
            // version column and requires h.version >= 12.00005.
            if (!isAgentFilterEnabled)
            {
                str = string.Format(
                                @"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(asnode.nodename) = h.rhostname and h.rhostname like ? {0} ",
                                        GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                str = string.Format(
                                @"inner join
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(asnode.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005",
                                        GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }
            // A negative Tier means no tier filter. Zero or above appends one more positional
            // marker right after the LIKE marker.
            if (filter.Tier >= 0)
            {
                str = string.Format(@"{0} and h.tier = ? ", str);
            }
            // The connection is opened and the command run under the identity returned by
            // Impersonate().
            using (WindowsImpersonationContext wic = Impersonate())
            {
                using (OdbcConnection con = new OdbcConnection(this.connectionString))
                {
                    con.Open();

                    OdbcCommand com = con.CreateCommand();
                    com.CommandTimeout = commandTimeOut;

                    // top is formatted straight into the text as a number, not passed as a
                    // parameter. Statuses 3 and 7 count as failures and status 1 as success. The
                    // HAVING clause drops nodes with no failure in the window. r2 has no date
                    // bounds, so lastsucc can fall before the window. The left join keeps failing
                    // nodes that never succeeded, with a NULL lastsucc.
                    com.CommandText = string.Format(@"select r1.*, r2.lastsucc from
	                                        (select top {0} sum(case asnode.status when 3 then 1 when 7 then 1 else 0 end) as FailedCount,
		                                        sum(case asnode.status when 1 then 1 else 0 end) as SuccCount, dbo.GetNodeName(asnode.nodename) nodename
	                                        from asnode
                                            {1}
	                                        where asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51)
		                                        and asnode.exectime >= ? and asnode.exectime < ?
	                                        group by dbo.GetNodeName(asnode.nodename)
                                            having sum(case asnode.status when 3 then 1 when 7 then 1 else 0 end) > 0
	                                        order by FailedCount desc
	                                        )r1
                                        left merge join 
	                                        (select dbo.GetNodeName(nodename) nodename, max(exectime) lastsucc
	                                        from asnode 
	                                        where jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51)
		                                        and status = 1
	                                        group by dbo.GetNodeName(nodename)
	                                        ) r2
                                        on r1.nodename = r2.nodename order by FailedCount desc",
                                            top,
                                            str);

                    // ODBC binds ? markers by position, not by name. The markers from the join
                    // text (the LIKE pattern and the optional tier) appear before the exectime
                    // range. So the node-filter parameters must be added first, then @from and @to
                    // in that order.
                    AddNodeFilterParameters(com, filter);
                    com.Parameters.Add(new OdbcParameter("@from", start));
                    com.Parameters.Add(new OdbcParameter("@to", now));

                    this.TraceOdbcCommand(com);
                    List<NodeFailsReport> lst = new List<NodeFailsReport>();
                    OdbcDataReader reader = com.ExecuteReader();

                    while (reader.Read())
                    {
                        NodeFailsReport item = new NodeFailsReport();
                        item.NodeName = GetString(reader, "nodename");
                        item.FailedCount = GetInt32(reader, "FailedCount");
                        item.SuccessCounts = GetInt32(reader, "SuccCount");
                        DateTime dt = GetDateTime(reader, "lastsucc");
                        // Whole calendar days between today and the last success; the .Date calls
                        // drop the time of day. Example: last success at 23:50 on the 3rd, run on
                        // the 10th, gives 7. A default(DateTime) value yields -1. This uses a
                        // fresh DateTime.Now rather than the now bound as @to.
                        item.DaysSinceLastSuccessful = dt == default(DateTime) ? -1 : (int)(DateTime.Now.Date - dt.Date).TotalDays;
                        lst.Add(item);
                    }

                    // Reverts the impersonation on this normal path before the trace and return.
                    // The null check covers Impersonate() returning no context.
                    if (wic != null)
                    {
                        wic.Undo();
                    }

                    // Done
                    ASTrace.Trace(ASEvents.V000005,
                                MethodBase.GetCurrentMethod());

                    // An empty array is returned when no node failed in the window.
                    return lst.ToArray();
                }
            }
        }
    }
}

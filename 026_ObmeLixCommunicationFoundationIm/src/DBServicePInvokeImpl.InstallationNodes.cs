/*
 * Answers per-category node queries by running ODBC SQL against the backup database under
 * impersonation and reducing the rows to lists of node names. GetNoneVMInstallationNodes picks a
 * query by statistic type. It checks each returned host against per-host agent flags from
 * GetAgentInformationInternal. For some agent types it then adjusts the list with pull-agent and
 * Exchange DAG backup records. The not-installed case reuses the total-installed result and
 * removes the hosts whose agent flags carry the category's agent, taken from
 * GetSoftwareAgentNodes. Host names are compared case-insensitively throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Data.Odbc;
using System.Security.Principal;
using ObmeLix.CommunicationFoundation.Impl.Common;
using global::Common.Utilities;
using System.Reflection;
using ObmeLix.CommunicationFoundation.Trace;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Security.Policy;
using dbdata = ObmeLix.CommunicationFoundation.PInvoke;
using ObmeLix.CommunicationFoundation.PInvoke;
using System.Net.Sockets;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        #region unrelevant

        /// <summary>
        /// Returns node names for one software category according to getType. TotalInstalled lists
        /// hosts with a software record for the category. Backuped lists hosts with a relevant
        /// agent but no matching backup session in the window. RecentBackuped lists hosts that do
        /// have one. NotInstalled is derived from TotalInstalled minus the agent-bearing hosts.
        /// notBacukupDays sets the start of the backup window, and nodeFilter narrows hosts by name
        /// pattern, group and tier.
        /// </summary>
        private NodeInfo[] GetNoneVMInstallationNodes(SoftwareCategory appType, SoftwareStatisticType getType, int notBacukupDays, NodeFilter nodeFilter)
        {
            // Accumulates the result. Every branch checks this list case-insensitively before
            // adding, so each host name appears at most once.
            List<NodeInfo> returnNodes = new List<NodeInfo>();
            // Filter nodes in status with notInstalled
            if (getType == SoftwareStatisticType.NotInstalled)
            {
                // Recurses with TotalInstalled, so the same name, group and tier filters apply to
                // the full set before the subtraction.
                NodeInfo[] allNodes = GetNoneVMInstallationNodes(appType, SoftwareStatisticType.TotalInstalled, notBacukupDays, nodeFilter);
                // Hosts whose agent flags include this category's agent. A node from allNodes that
                // has no case-insensitive match here is reported as not installed.
                List<NodeInfo> installationNodes = GetSoftwareAgentNodes(appType);
                foreach (NodeInfo node in allNodes)
                {
                    if (!FindNode(installationNodes, node))
                    {
                        returnNodes.Add(node);
                    }
                }
                return returnNodes.ToArray();
            }

            // An empty name pattern is replaced by "*" before the filter parameters are bound
            // further down.
            if (string.IsNullOrEmpty(nodeFilter.NamePattern))
            {
                nodeFilter.NamePattern = "*";
            }
            // Comma-separated session types for the category. When the list is empty, the extra
            // "n.type in (...)" clause in the backup query is left out entirely.
            string sessionTypeStr = string.Join(",", SoftwareToBackupSessionTypes(appType));

            // Loaded only for the Exchange category and left null otherwise. The DAG fallback in
            // the RecentBackuped branch checks for null, and the DAG removal at the end runs only
            // for Exchange.
            IList<DAGHostBackupInfo> dags = null;
            if (SoftwareCategory.ObmeLixDatabaseBackupAgentForExchange == appType)
            {
                dags = GetDAGHostBackupInfo(nodeFilter, notBacukupDays);
            }
            {
                try
                {
                    // The backup window runs from this start up to now. Both ends are bound as the
                    // "n.exectime >= ? and n.exectime < ?" parameters.
                    DateTime start = GetStartDate(notBacukupDays);
                    DateTime end = DateTime.Now;

                    // The connection is opened and the query executed inside the impersonation
                    // scope, so the database sees the impersonated identity until both using
                    // blocks end.
                    using (WindowsImpersonationContext winImpersonationContext = Impersonate())
                    {
                        using (OdbcConnection odbcConnection = new OdbcConnection(this.connectionString))
                        {
                            string filterCondition;
                            // Both variants keep a host only if at least one of its ashost rows
                            // has IsVisible 1 or 3, and exclude the listed ostype values. The
                            // agent-filter variant also exposes a version column and keeps only
                            // hosts with version >= 12.00005.
                            if (!isAgentFilterEnabled)
                            {
                                filterCondition = string.Format(@"inner join 
                                    (select rhostname, ostype,
                                        {1} tier
                                    from ashost
                                    {2} 
                                    group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h 
                                        on h.ostype not in (71,542, 720) and ww.rhostname = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(nodeFilter.Group));
                            }
                            else
                            {
                                filterCondition = string.Format(@"inner join
                                    (select rhostname, ostype,
                                        {1} tier,
                                        {2} version 
                                    from ashost
                                    {3} 
                                    group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.ostype not in (71,542, 720) and ww.rhostname = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(nodeFilter.Group));
                            }

                            // A negative Tier means no tier filter. Otherwise an extra positional
                            // placeholder is added after the name-pattern placeholder.
                            if (nodeFilter.Tier >= 0)
                            {
                                filterCondition = string.Format("{0} and h.tier = ? ", filterCondition);
                            }
                            OdbcCommand cmd = new OdbcCommand();
                            cmd.Connection = odbcConnection;
                            cmd.CommandTimeout = commandTimeOut;
                            // ODBC "?" placeholders are bound by position, not by name. In each
                            // query the category ID, and the window bounds where present, come
                            // before the placeholders in filterCondition. They must therefore be
                            // added before AddNodeFilterParameters.
                            if (SoftwareStatisticType.TotalInstalled == getType)
                            {
                                // Picks the rows for the requested category and drops category IDs
                                // 900, 1000 and 1100, then joins the host filter. DISTINCT
                                // collapses the per-version rows to one per host.
                                cmd.CommandText = string.Format(@"SELECT distinct ww.rhostname rhostname
                                    from (select rhostname from (select rhostname, categoryID, majorversion, max(updateTime) updateTime from tbl_wcf_swInfo  group by rhostname, categoryID, majorversion) w where w.categoryID = ? and w.categoryID not in (900, 1000, 1100) ) ww
                                    {0}", filterCondition);
                                cmd.Parameters.Add(new OdbcParameter("@apid1", (int)appType));
                            }
                            else if (SoftwareStatisticType.NotInstalled != getType)
                            {
                                // For each host, only its most recently updated software rows are
                                // matched to the category. A left join attaches the latest
                                // successful session end time per node and session type, limited
                                // to the window and to the session types allowed for that category
                                // ID. When no session matches, lastBkTime comes back empty.
                                cmd.CommandText = string.Format(@"
                                    SELECT DISTINCT ww.rhostname rhostname, n.exectime lastBkTime
                                    FROM (select rhostname, max(updateTime) ut from tbl_wcf_swInfo group by rhostname) utw
                                    INNER JOIN tbl_wcf_swInfo ww on ww.rhostname = utw.rhostname and ww.updatetime = utw.ut and ww.categoryID = ?
                                    left join 
                                        (select dbo.GetNodeName(p.path) nodename, s.type, max(s.endtime) exectime 
                                        from astpses s
                                        inner join {1} p on s.srchostid = p.id 
                                        inner join asjob j on s.jobid = j.id and j.type in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) and s.status in (1, 4)   
                                        group by dbo.GetNodeName(p.path), s.type) n
                                        on n.nodename = ww.rhostname and n.exectime >= ? and n.exectime < ? {2}
                                            and (
                                                (ww.categoryID = 100 and n.type in (88, 103, 105, 107))
                                                or
                                                (ww.categoryID = 300 and n.type in (91, 92, 93, 94, 95, 109, 112, 113))
                                                or
                                                (ww.categoryID = 700 and n.type in (27, 35))
                                                or
                                                (ww.categoryID = 500 and n.type = 77)
                                                or
                                                (ww.categoryID = 400 and n.type in (50, 66, 89, 90))
                                                or
                                                (ww.categoryID = 600 and n.type in (32, 64))
                                                or 
                                                (ww.categoryID = 200 and n.type in (84, 99, 116))
                                            )

                                      {0}

                                      ", filterCondition, dbType == dbdata.ASDB.DatabaseType.Sqldb ? "aspathname" : "aspath.dbo.aspathname", string.IsNullOrEmpty(sessionTypeStr) ? string.Empty : string.Format("and n.type in ({0})", sessionTypeStr));

                                cmd.Parameters.Add(new OdbcParameter("@apid1", (int)appType));
                                cmd.Parameters.Add(new OdbcParameter("@from", start));
                                cmd.Parameters.Add(new OdbcParameter("@to", end));
                            }
                            // Binds the name-pattern and tier values last, matching their position
                            // at the end of filterCondition.
                            AddNodeFilterParameters(cmd, nodeFilter);
                            TraceOdbcCommand(cmd);
                            odbcConnection.Open();
                            // default(DateTime). The loop treats a lastBkTime equal to this as "no
                            // matching backup session".
                            DateTime defaultDt = new DateTime();
                            AgentType appAgentType = SoftcategoryToAgentType((int)appType);
                            // Loaded once before reading so every row can be checked against the
                            // host's agent flags. The null checks inside the loop only load it
                            // again if this call returned null.
                            AgentInformationInternal[] agentInfos = GetAgentInformationInternal(nodeFilter);
                            
                            OdbcDataReader reader = cmd.ExecuteReader();
                            while (reader.Read())
                            {
                                string nodeName = GetString(reader, "rhostname");

                                // Backuped keeps hosts with no backup time in the window, and only
                                // those that have an agent of this category. A host can appear in
                                // several rows, one per session type, hence the duplicate check.
                                if (SoftwareStatisticType.Backuped == getType)
                                {
                                    DateTime dt = GetDateTime(reader, "lastBkTime");

                                    if (dt == defaultDt)
                                    {
                                        if (agentInfos == null)
                                        {
                                            agentInfos = GetAgentInformationInternal(nodeFilter);
                                        }

                                        AgentInformation tempA = FindRelevantAgent(agentInfos, nodeName, appAgentType);
                                        if (tempA != null)
                                        {
                                            if (returnNodes.Where(item => string.Compare(nodeName, item.Name, true) == 0).Count() == 0)
                                            {
                                                returnNodes.Add(new NodeInfo() { Name = nodeName });
                                            }
                                        }

                                    }
                                }
                                else if (SoftwareStatisticType.RecentBackuped == getType)
                                {
                                    DateTime dt = GetDateTime(reader, "lastBkTime");
                                    if (agentInfos == null)
                                    {
                                        agentInfos = GetAgentInformationInternal(nodeFilter);
                                    }

                                    AgentInformation tempAgent = FindRelevantAgent(agentInfos, nodeName, appAgentType);
                                    if (tempAgent != null)
                                    {

                                        if (defaultDt != dt)
                                        {
                                            if (returnNodes.Where(item => string.Compare(nodeName, item.Name, true) == 0).Count() == 0)
                                            {
                                                returnNodes.Add(new NodeInfo() { Name = nodeName });
                                            }
                                        }
                                        else if (dags != null)
                                        {
                                            // Falls back to the DAG host record when the session
                                            // join found nothing for this host.
                                            DateTime dtDag = FindDagHostLastBackupTime(dags, nodeName, AgentType.DBAgentExchange);
                                            if (defaultDt != dtDag)
                                            {
                                                if (returnNodes.Where(item => string.Compare(nodeName, item.Name, true) == 0).Count() == 0)
                                                {
                                                    returnNodes.Add(new NodeInfo() { Name = nodeName });
                                                }
                                            }
                                        }

                                    }
                                }
                                else if (SoftwareStatisticType.TotalInstalled == getType)
                                {
                                    if (returnNodes.Where(item => string.Compare(nodeName, item.Name, true) == 0).Count() == 0)
                                    {
                                        returnNodes.Add(new NodeInfo() { Name = nodeName });
                                    }
                                }
                            }
                            // The reader is closed before further queries run, so those calls do
                            // not overlap with an open result set on this connection.
                            reader.Close();

                            // Pull-agent backup records only change the result for the four agent
                            // types listed below. Every other type leaves the list as it is.
                            IList<PullAgentBackupInfo> pullagents = GetPullAgentBackupInfo(nodeFilter, notBacukupDays);
                            if (pullagents != null)
                            {
                                switch (appAgentType)
                                {
                                    case AgentType.FileSystemAgent:
                                    case AgentType.EvteToAgent:
                                    case AgentType.HyperVForBackup:
                                    case AgentType.HyperVForReplica:
                                        {
                                            // Removes nodes that the pull agent has backed up
                                            // successfully, provided the host still has a relevant
                                            // agent. The index steps back after RemoveAt so the
                                            // element that shifts into slot i is not skipped.
                                            if (SoftwareStatisticType.Backuped == getType)
                                            {
                                                for (int i = 0; i < returnNodes.Count; i++)
                                                {
                                                    string nodeName = returnNodes[i].Name;
                                                    PullAgentBackupInfo pullAgent = FindHostFromPullAgent(pullagents, nodeName, appAgentType);

                                                    if (pullAgent != null && defaultDt != pullAgent.LastSuccBackupTime && FindRelevantAgent(agentInfos, pullAgent.HostName, appAgentType) != null)
                                                    {
                                                        returnNodes.RemoveAt(i);
                                                        i--;
                                                    }
                                                }
                                            }
                                            else if (SoftwareStatisticType.RecentBackuped == getType)
                                            {
                                                // Adds pull-agent hosts of the same agent type that
                                                // have a successful backup and a relevant agent, if
                                                // they are not listed yet.
                                                foreach (PullAgentBackupInfo pullAgent in pullagents)
                                                {
                                                    if (pullAgent.LastSuccBackupTime != defaultDt && pullAgent.Agent == appAgentType && !FindNode(returnNodes, pullAgent.HostName)
                                                        && FindRelevantAgent(agentInfos, pullAgent.HostName, appAgentType) != null)
                                                    {
                                                        returnNodes.Add(new NodeInfo() { Name = pullAgent.HostName });
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    default:
                                        break;
                                }
                            }

                            // For Exchange with Backuped, hosts whose DAG record has a successful
                            // backup time are collected first. They are removed afterwards so the
                            // indexed loop never sees the list change.
                            if (SoftwareCategory.ObmeLixDatabaseBackupAgentForExchange == appType)
                            {
                                List<NodeInfo> dagHosts = new List<NodeInfo>();

                                for (int i = 0; i < returnNodes.Count; i++)
                                {
                                    NodeInfo ni = returnNodes[i];
                                    if (SoftwareStatisticType.Backuped == getType)
                                    {
                                        if (dags.Where(item => string.Compare(ni.Name, item.HostName, true) == 0 && defaultDt != item.LastSuccBackupTime).Count() > 0)
                                        {
                                            dagHosts.Add(ni);
                                        }
                                    }
                                }

                                foreach (NodeInfo item in dagHosts)
                                {
                                    returnNodes.Remove(item);
                                }
                            }
                        }
                    }
                    return returnNodes.ToArray();
                }
                finally
                {
                    // Emits the exit trace event whether the method returns normally or throws.
                    ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Builds the list of nodes whose combined agent flags share at least one bit with the
        /// category's agent type. It uses the default node filter, so no name, group or tier
        /// restriction is passed.
        /// </summary>
        private List<NodeInfo> GetSoftwareAgentNodes(SoftwareCategory softType)
        {
            List<NodeInfo> nodeInstallInfo = new List<NodeInfo>();

            AgentType iType = SoftcategoryToAgentType((int)softType);

            AgentInformationInternal[] infos = GetAgentInformationInternal(NodeFilter.DefaultValue);
            foreach (AgentInformationInternal info in infos)
            {
                if ((info.Agents & iType) != AgentType.UnknownSoftware)
                {
                    NodeInfo item = new NodeInfo();
                    item.Name = info.NodeName;
                    nodeInstallInfo.Add(item);
                }
            }
            return nodeInstallInfo;
        }

        /// <summary>
        /// Produces one entry per host, ordered by host name. Each entry holds the host's
        /// OR-combined agent flags plus the update time, build, service pack and version from its
        /// latest ashost row.
        /// </summary>
        private AgentInformationInternal[] GetAgentInformationInternal(NodeFilter nodeFilter)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            // The inner aggregate r keeps a host if any of its rows has IsVisible = 1, or has
            // networktype bit 0x00001000 set with IsVisible other than 2. Joining on
            // max(lastupdated) pairs each host with its newest ashost rows.
            string commandText = string.Format(@"select r.rhostname, r.versionnum, ashost.networktype, ashost.ostype, r.lastupdated, r.buildnumber, r.ServicePack from ashost
                                inner join (select rhostname, max(lastupdated) lastupdated from ashost group by rhostname) a2 on a2.rhostname=ashost.rhostname and a2.lastupdated = ashost.lastupdated

                                inner join 
                                (select rhostname,{1} versionnum, max(lastupdated) lastupdated, max(BuildNumber) buildnumber, max(ServicePack) ServicePack from ashost
                                {2}

                                where ashost.topologyid <> 0 and ashost.rhostname like ? {0}
                                group by ashost.rhostname
                                having sum(case when ashost.IsVisible = 1 or ((networktype & 0x00001000 = 0x00001000) and ashost.IsVisible <> 2) then 1 else 0 end) > 0", GetNodesPatternEscape(), versionStr, GroupFilterString(nodeFilter.Group));

            // The command text at this point ends in the HAVING clause, so the tier condition
            // extends that clause. It adds one more positional parameter after the name pattern.
            if (nodeFilter.Tier >= 0)
            {
                commandText = string.Format("{0} and {1} = ? ", commandText, tierStr);
            }
            // Closes the r subquery. The ORDER BY is required because the reading loop groups
            // consecutive rows by host name.
            commandText = commandText + string.Format(@") r on r.rhostname = ashost.rhostname and ashost.ostype not in (71,542, 720)
                                    order by r.rhostname");

            try
            {
                using (WindowsImpersonationContext winImpersonationContext = Impersonate())
                {
                    using (OdbcConnection odbcConnection = new OdbcConnection(this.connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = odbcConnection;
                        cmd.CommandTimeout = commandTimeOut;
                        cmd.CommandText = commandText;

                        AddNodeFilterParameters(cmd, nodeFilter);
                        TraceOdbcCommand(cmd);
                        odbcConnection.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();

                        // Accumulator state for the host currently being read. It is flushed into
                        // nodeAgentInfo each time the host name changes, and once more after the
                        // last row.
                        List<AgentInformationInternal> nodeAgentInfo = new List<AgentInformationInternal>();
                        var dict = AgentDistributionUtil.AllAgents;
                        string hostName = null;
                        AgentType agt = AgentType.UnknownSoftware;
                        DateTime dt = DateTime.MinValue;
                        int buildNumber = 0;
                        int servicePack = 0;
                        int majorVersion = 0;
                        int minorVersion = 0;
                        while (reader.Read())
                        {
                            string nodename = GetString(reader, "rhostname");
                            // Any later EvteTo-category row for the current host adds the PullAgent
                            // flag. On a host change the branches below set agt from this row
                            // through their own explicit assignments.
                            if (nodename == hostName && GetOsTypeCategoryFromOsType(GetInt32(reader, "ostype")) == OsTypeCategory.VM_EvteTo)
                            {
                                agt |= AgentType.PullAgent;
                            }
                            // Further rows of the same host OR their networktype bits into the
                            // flags. This comparison is case-sensitive, so names that differ only
                            // in case start separate entries.
                            if (nodename == hostName)
                            {
                                agt |= (AgentType)GetInt32(reader, "networktype");
                            }
                            else if (hostName == null)
                            {
                                if (GetOsTypeCategoryFromOsType(GetInt32(reader, "ostype")) == OsTypeCategory.VM_EvteTo)
                                {
                                    agt = AgentType.PullAgent;
                                }
                                else
                                {
                                    agt = (AgentType)GetInt32(reader, "networktype");
                                }

                                dt = GetDateTime(reader, "lastupdated");
                                buildNumber = GetInt32(reader, "buildnumber");
                                servicePack = GetInt32(reader, "ServicePack");
                                double versionnum = GetDouble(reader, "versionnum");
                                majorVersion = (int)versionnum;
                                // versionnum is split into a whole part and five fractional digits
                                // scaled by 100000. Example: 12.00005 gives major 12 and minor 5.
                                // Floating-point error can make the scaled difference land just
                                // under an integer, so it is rounded before the cast.
                                minorVersion = (int)Math.Round((versionnum * 100000) - (majorVersion * 100000));
                                // Version 12 with minor 1 to 4 is read as a service pack. Example:
                                // 12.00003 gives major 12 and minor 3, so servicePack becomes 3
                                // and minor becomes 0. 12.00005 keeps minor 5.
                                if (majorVersion == 12 && minorVersion < 5 && minorVersion > 0)
                                {
                                    servicePack = minorVersion;
                                    minorVersion = 0;
                                }

                                hostName = nodename;
                            }
                            else
                            {
                                // A new host name: the finished host is appended before the
                                // accumulator is reset from this row.
                                AppendAgentInfoInstance(agt, hostName, dt, buildNumber, servicePack, nodeAgentInfo, majorVersion, minorVersion);
                                hostName = nodename;
                                if (GetOsTypeCategoryFromOsType(GetInt32(reader, "ostype")) == OsTypeCategory.VM_EvteTo)
                                {
                                    agt = AgentType.PullAgent;
                                }
                                else
                                {
                                    agt = (AgentType)GetInt32(reader, "networktype");
                                }
                                dt = GetDateTime(reader, "lastupdated");
                                buildNumber = GetInt32(reader, "buildnumber");
                                servicePack = GetInt32(reader, "ServicePack");
                                double versionnum = GetDouble(reader, "versionnum");
                                majorVersion = (int)versionnum;
                                minorVersion = (int)Math.Round((versionnum * 100000) - (majorVersion * 100000));
                                if (majorVersion == 12 && minorVersion < 5 && minorVersion > 0)
                                {
                                    servicePack = minorVersion;
                                    minorVersion = 0;
                                }
                            }
                        }

                        reader.Close();

                        // hostName stays null only when the query returned no rows. In that case
                        // nothing is appended and an empty array is returned.
                        if (hostName != null)
                        {
                            this.AppendAgentInfoInstance(agt, hostName, dt, buildNumber, servicePack, nodeAgentInfo, majorVersion, minorVersion);
                        }

                        return nodeAgentInfo.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// True when any node's name equals the given node's name, compared case-insensitively.
        /// </summary>
        private bool FindNode(IList<NodeInfo> nodes, NodeInfo node)
        {
            return nodes.Where(item => string.Compare(item.Name, node.Name, true) == 0).Count() > 0;
        }

        /// <summary>
        /// Same case-insensitive name match as above, taking a bare name instead of a NodeInfo.
        /// </summary>
        private bool FindNode(IList<NodeInfo> nodes, string nodeName)
        {
            return nodes.Where(item => string.Compare(item.Name, nodeName, true) == 0).Count() > 0;
        }


        #endregion

    }
}

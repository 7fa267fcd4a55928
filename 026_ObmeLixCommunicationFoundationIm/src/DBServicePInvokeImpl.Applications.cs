/*
 * Builds the list of installed applications on backup nodes, each with its patch history and the
 * latest backup session end time inside a window of days. GetAllApplications runs one ODBC query
 * that joins each host's newest software inventory to its backup sessions and folds the rows into
 * one entry per node, category and version. It then raises backup times from pull-agent sessions
 * (GetPullAgentBackupInfo) and overwrites them for Exchange DAG entries (GetDAGHostBackupInfo).
 * Last, it appends the entries from GetAllEvteToApplications. Each query runs inside Impersonate,
 * shares the host filter fragments built from the NodeFilter, and uses the window from
 * GetStartDate to now.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Text.RegularExpressions;
using System.Reflection;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.ServiceModel;
using System.Security.Principal;
using System.Diagnostics;
using System.Data.SqlClient;
using ObmeLix.CommunicationFoundation.PInvoke;

using ObmeLix.CommunicationFoundation.Trace;

namespace ObmeLix.CommunicationFoundation.Impl
{
    /// <summary>
    /// Implementation of the IDBService contract
    /// </summary>
    public partial class DBServicePInvokeImpl : Contract.IDBService
    {
        #region Get All Applications

        /// <summary>
        /// Entries reach the result in the order their first row arrives, and the query sorts rows
        /// by install date descending. The pull-agent and DAG steps change those entries in place.
        /// An exception from the main query leaves the method after the trace in finally, and none
        /// of the later steps run.
        /// </summary>
        public NodeAppInfo[] GetAllApplications(int notBackupDays, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            #region Init code
            // Holds one entry per node, category and major/minor version as matched by
            // FindNodeAppInfo, in the order each key first appears.
            List<NodeAppInfo> nodesWithApps = new List<NodeAppInfo>();
            NodeAppInfo nwapp;
            DateTime fromDateTime, toDateTime;

            AgentInformationInternal[] agents;
            #endregion

            #region Implementation
            try
            {
                #region Get fromDateTime and toDateTime

                // Both bounds go into the backup-session join as placeholders. A session outside
                // the window leaves lastsuccbk null on the row, and the application stays
                // unbacked-up unless a later step finds a time.
                fromDateTime = GetStartDate(notBackupDays);
                toDateTime = DateTime.Now;

                #endregion

                #region Init agents
                // The agent list is loaded with the default filter, not the caller's filter.
                // Restricting nodes is left to the SQL, and this list is only searched per row by
                // node name and agent type.
                agents = GetAgentInformationInternal(NodeFilter.DefaultValue);
                #endregion

                #region Retrieve all nodes and the corresponding softwares info
                // The impersonation scope covers opening the connection, running the query and
                // reading every row. It is disposed only after the install histories are attached.
                using (Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        // Create the SQL command, connection .... 
                        string sqlwhere;
                        // The two fragments differ only in that the agent-filter variant also
                        // selects versionStr per host and keeps hosts whose version is at least
                        // 12.00005. In both, hosts are grouped by name and OS type and kept when
                        // at least one ashost row has IsVisible 1 or 3. GetNodesPatternEscape
                        // output is placed right after the LIKE placeholder, and the group filter
                        // text goes before the where clause.
                        if (!isAgentFilterEnabled)
                        {
                            sqlwhere = String.Format(@"inner join 
                                    (select rhostname, ostype,
                                        {1} tier
                                    from ashost 
                                    {2}
                                    where ashost.topologyid <> 0
                                    group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.ostype not in (71,542, 720) and ww.rhostname = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(nodeFilter.Group));
                        }
                        else
                        {
                            sqlwhere = String.Format(@"inner join
                                    (select rhostname, ostype,
                                        {1} tier,
                                        {2} version 
                                    from ashost 
                                    {3}
                                    where ashost.topologyid <> 0
                                    group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.ostype not in (71,542, 720) and ww.rhostname = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(nodeFilter.Group));
                        }


                        // A negative tier means no tier filter. Otherwise one more placeholder is
                        // added after the name pattern, so the node-filter parameters must supply
                        // the tier value right after the pattern.
                        if (nodeFilter.Tier >= 0)
                        {
                            sqlwhere = String.Format("{0} and h.tier = ? ", sqlwhere);
                        }

                        OdbcCommand command = new OdbcCommand();
                        command.Connection = conn;
                        command.CommandTimeout = commandTimeOut;


                        // Step by step: utw picks each host's newest inventory update time, and hs
                        // keeps hosts whose newest rows pass the host join. w and w1 return every
                        // row of that newest snapshot per category, and p adds one row per patch
                        // of each software id, or one row with null patch columns. n adds the
                        // newest session end per node and session type, kept only inside the
                        // window and only for the types listed for the row's category. One
                        // software/patch pair can come back on several rows, for example one per
                        // matching session type.
                        command.CommandText = String.Format(@"
                                SELECT w1.id wid, w1.rhostName rhostname, w1.nodeName, w1.categoryID categoryID, w1.displayName displayname, w1.majorVersion majorVersion,
                                    w1.minorVersion minorVersion, w1.Version wversion, w1.edition edition, w1.installdate winstalldate, w1.spLvl splevel,
                                    p.id pid, p.name pname, p.version pversion, p.installdate pinstalldate, n.exectime as lastsuccbk, n.type
                                    from (select rhostname, max(updateTime) ut from tbl_wcf_swInfo group by rhostname) utw

                                    inner join 
                                    (
		                                SELECT distinct ww.rhostname rhostname from tbl_wcf_swInfo ww 
		                                inner join 
    		                                (select rhostname, MAX(updatetime) lastupdatetime from tbl_wcf_swInfo group by rhostname) st on ww.updateTime = st.lastupdatetime

		                                {0}

		                                where ww.categoryID not in (800, 900, 1000, 1100)
	                                ) hs on hs.rhostname = utw.rhostname

                                    inner join tbl_wcf_swInfo w on w.rhostname = utw.rhostname and w.updatetime = utw.ut and w.categoryID not in (800, 900, 1000, 1100)

                                    inner join tbl_wcf_swInfo w1 on w1.rhostname = w.rhostname 
	                                    and w1.categoryID = w.categoryID 
	                                    and w1.updateTime = w.updatetime

                                    left join tbl_wcf_swpatchInfo p on p.id = w1.id

                                    left join 
                                        (select dbo.GetNodeName(p.path) nodename, s.type, max(s.endtime) exectime 
                                        from astpses s
                                        inner join {1} p on s.srchostid = p.id 
                                        inner join asjob j on s.jobid = j.id and j.type in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) and s.status in (1, 4) 
                                        group by dbo.GetNodeName(p.path), s.type) n
                                        on n.nodename = w1.rhostname and n.exectime >= ? and n.exectime < ?
                                        and (
                                            (w.categoryID = 100 and n.type in (88, 103, 105, 107))
                                            or
                                            (w.categoryID = 300 and n.type in (91, 92, 93, 94, 95, 109, 112, 113))
                                            or
                                            (w.categoryID = 700 and n.type in (27, 35))
                                            or
                                            (w.categoryID = 500 and n.type = 77)
                                            or
                                            (w.categoryID = 400 and n.type in (50, 66, 89, 90))
                                            or
                                            (w.categoryID = 600 and n.type in (32, 64))
                                            or 
                                            (w.categoryID = 200 and n.type in (84, 99, 116))
                                        )

                                    where w1.categoryID not in (800, 900, 1000, 1100)
                                    order by w1.installdate desc",
                                    sqlwhere,
                                    dbType == PInvoke.ASDB.DatabaseType.SQLServer2005 ? "aspathname" : "aspath.dbo.aspathname");

                        // ODBC binds parameters by position, not by name. The node-filter
                        // placeholders sit inside sqlwhere, which comes before the two exectime
                        // placeholders in the text, so they must be added first and from/to last.
                        AddNodeFilterParameters(command, nodeFilter);

                        command.Parameters.Add(new OdbcParameter("@from", fromDateTime));
                        command.Parameters.Add(new OdbcParameter("@to", toDateTime));

                        TraceOdbcCommand(command);

                        conn.Open();
                        // Keyed by the same entry objects stored in nodesWithApps. Each new entry
                        // gets a list here when it is created, so the lookup that builds
                        // InstallHistory finds one for every entry.
                        Dictionary<NodeAppInfo, List<NodeAppInfo>> mapOfNodeToPatches = new Dictionary<NodeAppInfo, List<NodeAppInfo>>();

                        OdbcDataReader reader = command.ExecuteReader();

                        string nodeName, servicePack;
                        int swType, majorVersion, minorVersion, splevel;
                        DateTime lastBKTime;

                        NodeAppInfo matchedNode, patchInfo;
                        AgentInformation matchedAgent;
                        while (reader.Read())// each row matches at most one node
                        {
                            matchedNode = null;
                            majorVersion = GetInt32(reader, "majorVersion");
                            minorVersion = GetInt32(reader, "minorVersion");
                            nodeName = GetString(reader, "rhostname");
                            lastBKTime = GetDateTime(reader, "lastsuccbk");
                            splevel = GetInt32(reader, "splevel");

                            swType = GetInt32(reader, "categoryid");

                            //find the matched node info
                            matchedNode = FindNodeAppInfo(nodesWithApps, nodeName, swType, majorVersion, minorVersion);

                            // The agent is looked up for every row, before the match test. New
                            // entries, existing entries and patch items all use the agent found
                            // for this node and category, and a null result blocks the backup time
                            // update.
                            matchedAgent = FindRelevantAgent(agents,
                                nodeName, SoftcategoryToAgentType(swType));
                            // A new entry is created only when no entry has this node, category
                            // and major/minor version. Rows with category zero or below are
                            // dropped here with their backup time and patch data, because they
                            // never reach the code below.
                            if (matchedNode == null)
                            {
                                if (swType <= 0)
                                {
                                    continue;
                                }

                                // Identity, version, edition and install time come from the first
                                // row seen for the key. Because rows are sorted by install date
                                // descending, that row carries the latest install date among the
                                // key's rows.
                                matchedNode = new NodeAppInfo();
                                matchedNode.NodeName = nodeName;
                                matchedNode.SoftwareID = GetInt32(reader, "wid");

                                matchedNode.AppType = (SoftwareCategory)swType;

                                matchedNode.MajorVersion = majorVersion;
                                matchedNode.MinorVersion = minorVersion;
                                matchedNode.ApplicationName = GetString(reader, "displayname");
                                matchedNode.Edition = GetString(reader, "edition");
                                matchedNode.Version = GetString(reader, "wversion");
                                matchedNode.InstallTime = GetDateTime(reader, "winstallDate");

                                matchedNode.Agent = matchedAgent;

                                matchedNode.SPLevel = splevel;

                                // A new entry's service pack is the patch name on its first row.
                                if (string.IsNullOrEmpty(matchedNode.ServicePack))
                                {
                                    matchedNode.ServicePack = GetString(reader, "pname");
                                }


                                nodesWithApps.Add(matchedNode);


                                // The list starts empty, so an application without patch rows
                                // still gets an empty InstallHistory array rather than a missing
                                // key.
                                mapOfNodeToPatches[matchedNode] = new List<NodeAppInfo>();
                            }

                            // The latest backup time across the entry's rows is kept. With no
                            // agent found for this node and category, the backup time stays at the
                            // default value even when the query returned one, so the application
                            // reads as never backed up.
                            if (matchedAgent != null && lastBKTime > matchedNode.LastSuccessfulBackup)
                            {
                                matchedNode.LastSuccessfulBackup = lastBKTime;
                            }

                            // When the patch version column is null or empty, the history item
                            // takes the entry's own version. Any exception while reading the
                            // column sets noPatchInfo, and then this row adds no history item.
                            bool noPatchInfo = false;
                            string patchVersion = string.Empty;
                            try
                            {
                                if (reader["pversion"] is DBNull || string.IsNullOrEmpty(reader["pversion"].ToString()))
                                {
                                    patchVersion = matchedNode.Version;
                                }
                                else
                                {
                                    patchVersion = GetString(reader, "pversion");
                                }

                            }
                            catch
                            {
                                noPatchInfo = true;
                            }

                            // The install date stays at the current time only when reading
                            // pinstallDate throws, because that exception is swallowed. A null
                            // date falls back to the entry's install time.
                            DateTime patchInstallDate = DateTime.Now;
                            if (!noPatchInfo)
                            {
                                try
                                {
                                    if (reader["pinstallDate"] is DBNull)
                                    {
                                        patchInstallDate = matchedNode.InstallTime;
                                    }
                                    else
                                    {
                                        patchInstallDate = GetDateTime(reader, "pinstallDate");
                                    }
                                }
                                catch
                                {

                                }
                            }

                            // The patch name is empty when reading the column fails. An empty name
                            // makes the history item reuse the entry's application name.
                            servicePack = string.Empty;
                            try
                            {
                                servicePack = GetString(reader, "pname");
                            }
                            catch
                            {
                            }

                            // A row whose patch columns are null still produces a history item
                            // that mirrors the entry, with the entry's version and install time.
                            // The backup time is copied as it stands at this row, so later raises
                            // on the entry (later rows, pull agents, DAG) do not reach items
                            // already built.
                            if (!noPatchInfo)
                            {
                                patchInfo = new NodeAppInfo();
                                patchInfo.NodeName = nodeName;
                                patchInfo.SoftwareID = matchedNode.SoftwareID;
                                patchInfo.AppType = matchedNode.AppType;
                                patchInfo.ApplicationName = string.IsNullOrEmpty(servicePack) ? matchedNode.ApplicationName : servicePack;
                                patchInfo.ServicePack = servicePack;
                                patchInfo.Edition = matchedNode.Edition;
                                patchInfo.MajorVersion = matchedNode.MajorVersion;
                                patchInfo.MinorVersion = matchedNode.MinorVersion;
                                patchInfo.Version = patchVersion;
                                patchInfo.InstallTime = patchInstallDate;
                                patchInfo.Agent = matchedAgent;
                                patchInfo.LastSuccessfulBackup = matchedNode.LastSuccessfulBackup;
                                patchInfo.SPLevel = matchedNode.SPLevel;

                                if (!mapOfNodeToPatches.ContainsKey(matchedNode))
                                {
                                    mapOfNodeToPatches[matchedNode] = new List<NodeAppInfo>();
                                }

                                // The query can repeat the same patch on several rows. FindPatch
                                // decides, by its own comparison, whether an equal item is already
                                // in this entry's list, and only the first is kept.
                                if (!FindPatch(mapOfNodeToPatches[matchedNode], patchInfo))
                                {
                                    mapOfNodeToPatches[matchedNode].Add(patchInfo);
                                }
                            }
                        }
                        reader.Close();

                        // The history array keeps row order, so items follow the order their rows
                        // arrived.
                        foreach (NodeAppInfo app in nodesWithApps)
                        {
                            app.InstallHistory = mapOfNodeToPatches[app].ToArray();
                        }
                    }
                }
                #endregion
            }
            finally
            {
                // Runs whether the query succeeded or threw. An exception still propagates, and
                // the steps below do not run.
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
            #region Append "Pull Agents" EXE info
            // Runs outside the try with the caller's filter and the same day count. It returns
            // null when no pull-agent session qualified.
            IList<PullAgentBackupInfo> pullAgents = this.GetPullAgentBackupInfo(nodeFilter, notBackupDays);

            #region Update node last back up time with "Pull Agents" EXE
            // Only entries with an agent are considered, which matches the rule that backup times
            // need an agent. The pull-agent time replaces the entry's time when the entry has none
            // or has an earlier one. Example: an entry last backed up three days ago and a
            // pull-agent session ending yesterday gives yesterday.
            if (pullAgents != null)
            {
                DateTime zeroTime = new DateTime();
                for (int i = 0; i < nodesWithApps.Count; i++)
                {
                    NodeAppInfo m_Node = nodesWithApps[i];
                    if (m_Node.Agent != null)
                    {
                        // The entry's agent type is used as the pull-agent type, and the node name
                        // is compared without case.
                        PullAgentBackupInfo m_Agent = FindPullAgent(pullAgents, m_Node.NodeName, m_Node.Agent.Agents);
                        if (m_Agent != null)
                        {
                            DateTime lastBackupTime = m_Node.LastSuccessfulBackup;
                            if (lastBackupTime == zeroTime || lastBackupTime < m_Agent.LastSuccBackupTime)
                            {
                                m_Node.LastSuccessfulBackup = m_Agent.LastSuccBackupTime;
                            }
                        }

                    }
                }
            }
            #endregion

            #region DAG BackupInfo
            // DAG data is fetched at most once per call, and only when an ExchangeDAG entry
            // exists. The filter matches every name in any group, and tier -1 leaves out the tier
            // clause, so the caller's filter does not narrow this lookup.
            IList<DAGHostBackupInfo> dagBkInfo = null;
            DateTime dagBackupTime;
            DateTime zero = default(DateTime);
            foreach (NodeAppInfo app in nodesWithApps)
            {
                if (app.AppType == SoftwareCategory.ExchangeDAG)
                {
                    if (dagBkInfo == null)
                    {
                        dagBkInfo = GetDAGHostBackupInfo(new NodeFilter{Group = null, NamePattern = "*", Tier = -1}, notBackupDays);
                    }
                    // A non-default DAG time replaces the entry's backup time outright, even when
                    // the query or a pull agent gave a later one. A default result leaves the
                    // entry unchanged.
                    dagBackupTime = FindDagHostLastBackupTime(dagBkInfo, app.NodeName, AgentType.DAG);
                    if (dagBackupTime != zero)
                    {
                        app.LastSuccessfulBackup = dagBackupTime;
                    }
                }
            }
            #endregion

            {
                // Virtual machine application entries are added after the pull-agent and DAG
                // steps, so neither step changes them. A null or empty result adds nothing.
                List<NodeAppInfo> vmInfo = GetAllEvteToApplications(notBackupDays, nodeFilter);

                if (vmInfo != null && vmInfo.Count > 0)
                {
                    nodesWithApps.AddRange(vmInfo);
                }

                return nodesWithApps.ToArray();
            }
            #endregion
            #endregion
        }


        /// <summary>
        /// Returns the first item whose host name matches without case and whose agent type is
        /// equal. It returns null for a null or empty list, or when nothing matches.
        /// </summary>
        private PullAgentBackupInfo FindHostFromPullAgent(IList<PullAgentBackupInfo> pullAgents, string hostName, AgentType agent)
        {
            if (pullAgents == null || pullAgents.Count == 0)
            {
                return null;
            }
            foreach (PullAgentBackupInfo pa in pullAgents)
            {
                if (String.Compare(pa.HostName, hostName, true) == 0 && agent == pa.Agent)
                {
                    return pa;
                }
            }
            return null;
        }

        /// <summary>
        /// This function find the pull agent in the collection
        /// </summary>
        /// <param name="nodeName">node name</param>
        /// <param name="agent">agent type</param>
        /// <returns>pull agent info</returns>
        private PullAgentBackupInfo FindPullAgent(IList<PullAgentBackupInfo> pullAgents, string nodeName, AgentType agent)
        {
            // The search is linear and the first match in list order wins. GetPullAgentBackupInfo
            // can return several items for one host and agent type (one per root path), so the
            // item returned is the earliest in the list, not the one with the latest time.
            if (pullAgents == null || pullAgents.Count == 0)
            {
                return null;
            }
            foreach (PullAgentBackupInfo pa in pullAgents)
            {
                if (string.Compare(nodeName, pa.HostName, true) == 0 && agent == pa.Agent)
                {
                    return pa;
                }
            }
            return null;
        }

        /// <summary>
        /// Get the node's Pull Agents last successful job execution time.
        /// </summary>
        /// <param name="notBacukupDays">Not backup days.</param>
        /// <returns>The node which related with pull agent.</returns>
        private IList<PullAgentBackupInfo> GetPullAgentBackupInfo(NodeFilter nodeFilter, int notBacukupDays)
        {
            // The list is created only when the first recognised row is read, so the method
            // returns null, not an empty list, when nothing qualifies. Callers must check for
            // null.
            List<PullAgentBackupInfo> pullBackups = null;
            try
            {
                DateTime fromDateTime = GetStartDate(notBacukupDays);
                DateTime toDateTime = DateTime.Now;

                using (Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        conn.Open();

                        // Create the SQL command, connection .... 
                        string sqlwhere;
                        // The host join matches the main query's, except that it joins on alias w
                        // and has no topologyid condition.
                        if (!isAgentFilterEnabled)
                        {
                            sqlwhere = String.Format(@"inner join 
                                        (select rhostname, ostype,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                            on h.ostype not in (71,542, 720) and w.rhostname = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(nodeFilter.Group));

                        }
                        else
                        {
                            sqlwhere = String.Format(@"inner join
                                        (select rhostname, ostype,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                            on h.ostype not in (71,542, 720) and w.rhostname = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(nodeFilter.Group));
                        }

                        if (nodeFilter.Tier >= 0)
                        {
                            sqlwhere = String.Format("{0} and h.tier = ? ", sqlwhere);
                        }

                        OdbcCommand command = new OdbcCommand();
                        command.Connection = conn;
                        command.CommandTimeout = commandTimeOut;
                        // Subquery w gives, per node name and source root path, the latest end
                        // time of type-50 sessions inside the window with the listed job types and
                        // statuses. It is then limited to hosts that have a software inventory row
                        // at the newest update time for its id, and to hosts passing the host
                        // filter.
                        command.CommandText =
                               String.Format(@"
                                                select distinct w.rhostname hostname, w.rootpath rootpath, w.exetime exetime from
	                                            (select dbo.GetNodeName(p.path) rhostname, max(s.endtime) exetime, p2.path rootpath
	                                            from astpses s
                                                    inner join {0} p on p.id = s.srchostid
                                                    inner join aspathnameview_u p2 on p2.id = s.srcpathid
	                                                inner join asjob j on s.jobid = j.id and j.type in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) and s.status in (1, 4)
                                                where s.type=50 and s.endtime >= ? and s.endtime < ? 
                                                group by p2.path, dbo.GetNodeName(p.path) ) w
                                                inner join tbl_wcf_swInfo sw on w.rhostname = sw.rhostname
                                                inner join (select id, rhostname, max(updateTime) ut from tbl_wcf_swInfo group by id, rhostname) utw on utw.ut = sw.updatetime and sw.id=utw.id
                                                {1}",
                                               dbType == PInvoke.ASDB.DatabaseType.SQLServer2005 ? "aspathname" : "aspath.dbo.aspathname",
                                               sqlwhere);
                        // Here the two time placeholders sit in subquery w, before sqlwhere in the
                        // text, so from/to are added before the node-filter parameters. This is
                        // the reverse of the other two queries.
                        command.Parameters.Add(new OdbcParameter("@from", fromDateTime));
                        command.Parameters.Add(new OdbcParameter("@to", toDateTime));
                        AddNodeFilterParameters(command, nodeFilter);
                        OdbcDataReader reader = command.ExecuteReader();
                        while (reader.Read())// each row matches at most one node
                        {
                            // A row becomes an item only when its root path is non-empty and its
                            // prefix maps to a known agent type. Unknown prefixes are skipped.
                            string flags = GetString(reader, "rootpath");
                            if (!String.IsNullOrEmpty(flags))
                            {
                                String pullAgentFlag = ExtractPullAgentFlag(flags);
                                AgentType agent = PullAgentFlagsToType(pullAgentFlag);
                                if (agent != AgentType.Unknown)
                                {
                                    if (pullBackups == null)
                                    {
                                        pullBackups = new List<PullAgentBackupInfo>();
                                    }

                                    pullBackups.Add(new PullAgentBackupInfo() { Agent = agent, HostName = GetString(reader, "hostname"), LastSuccBackupTime = GetDateTime(reader, "exetime") });
                                }
                            }
                        }
                        reader.Close();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }

            return pullBackups;
        }

        /// <summary>
        /// Convert the DOT NET flags to the agent type
        /// </summary>
        /// <param name="flags">the flags in DOT NET based string</param>
        /// <returns>the agent type</returns>
        private AgentType PullAgentFlagsToType(string flags)
        {
            // The whole string must equal one of four prefixes, compared without case. Anything
            // else, including the empty string ExtractPullAgentFlag returns for a path without
            // '@', gives Unknown, which the caller drops.
            AgentType agent = AgentType.Unknown;
            if (String.Compare(flags, "dbanotes", true) == 0)
            {
                agent = AgentType.Notes;
            }
            else if (String.Compare(flags, "dbaifmx", true) == 0)
            {
                agent = AgentType.Oracle;
            }
            else if (String.Compare(flags, "dbasyb", true) == 0)
            {
                agent = AgentType.Sybase;
            }
            else if (String.Compare(flags, "dbasql", true) == 0)
            {
                agent = AgentType.SQL;
            }

            return agent;
        }

        /// <summary>
        /// Extract the flags information from rootpath
        /// </summary>
        /// <example>
        /// The rootpath:
        /// {0}dbasql_0@HOSTNAME@%d@C$\AsbuGWRoot@{1}:{2}:{3}@{4}@172602@0@0@0@0@0@7637861@dbasyb@
        /// </example>
        /// <param name="rootPath">rootPath</param>
        /// <returns>Extracted string</returns>
        private string ExtractPullAgentFlag(string rootPath)
        {
            // Returns the text before the first '@', so "dbanotes@1@host" gives "dbanotes". A path
            // starting with '@' or with no '@' gives an empty string.
            if (String.IsNullOrEmpty(rootPath))
            {
                return "";
            }

            // flags should be the prefx of the rootpath. For example, dbanotes@orderid@hostname@...
            int first_index = rootPath.IndexOf('@');
            if (first_index < 0)
            {
                return "";
            }

            return rootPath.Substring(0, first_index);
        }

        /// <summary>
        /// Get the DAG host backup info
        /// </summary>
        /// <param name="notBacukupDays"></param>
        private IList<DAGHostBackupInfo> GetDAGHostBackupInfo(NodeFilter nodeFilter, int notBacukupDays)
        {
            // Returns a list, possibly empty, never null. Each row is an Exchange server host
            // whose DAG name passes the host filter. Its time is the newest session end among
            // hosts named as DAGs, taken within the window and joined by DAG name. Rows without
            // such a session still appear, with lastbktime read from a null column.
            List<DAGHostBackupInfo> dagBkInfo = new List<DAGHostBackupInfo>();
            try
            {
                DateTime fromDateTime = GetStartDate(notBacukupDays);
                DateTime toDateTime = DateTime.Now;

                using (Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        // Create the SQL command, connection .... 
                        string sqlwhere;
                        if (!isAgentFilterEnabled)
                        {
                            sqlwhere = String.Format(@"inner join 
                                        (select rhostname, networktype, ostype, {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname, networktype, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h 
                                            on e.dagname = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(nodeFilter.Group));
                        }
                        else
                        {
                            sqlwhere = String.Format(@"inner join
                                        (select rhostname, networktype, ostype, {1} tier, {2} version
                                        from ashost 
                                        {3}
                                        group by rhostname, networktype, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h 
                                            on e.dagname = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(nodeFilter.Group));
                        }


                        // As in the main query, the tier placeholder follows the name pattern
                        // inside sqlwhere.
                        if (nodeFilter.Tier >= 0)
                        {
                            sqlwhere = String.Format("{0} and h.tier = ? ", sqlwhere);
                        }

                        OdbcCommand command = new OdbcCommand();
                        command.Connection = conn;
                        command.CommandTimeout = commandTimeOut;
                        command.CommandText = String.Format(
                                                    @"SELECT DISTINCT ah.rhostname rhostname, e2.DAGName DAGName, ah.networktype networktype, e2.lastbktime lastbktime 
                                                            FROM ashost ah
                                                            INNER JOIN
                                                                (SELECT DISTINCT e1.ServerName, e1.DAGName DAGName FROM as_ex_exchangeinfo e1
	                                                                INNER JOIN ashost h2 ON e1.DAGName = h2.rhostname) e ON e.ServerName = ah.rhostname
                                                                
                                                                {0}

                                                                LEFT JOIN
	                                                                (
	                                                                SELECT s2.lastbktime lastbktime, e3.DAGName DAGName FROM astpses s 
	                                                                INNER JOIN asjob j ON j.id = s.jobid and j.type in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
	                                                                INNER JOIN (SELECT srchostid, MAX(endtime) lastbktime FROM astpses WHERE status in (1,4) GROUP BY srchostid) s2 ON s.srchostid = s2.srchostid AND s.endtime = s2.lastbktime
	                                                                INNER JOIN {1} p on s.srchostid = p.id
	                                                                INNER JOIN ashost h on h.rhostname = dbo.GetNodeName(p.path)
	                                                                INNER JOIN as_ex_exchangeinfo e3 on h.rhostname = e3.DAGName
		                                                            WHERE s2.lastbktime >= ? and s2.lastbktime < ?
	                                                                GROUP BY e3.DAGName, s2.lastbktime
	                                                                ) e2 on e.DAGName = e2.DAGName",
                                                    sqlwhere,
                                                    dbType == PInvoke.ASDB.DatabaseType.SQLServer2005 ? "aspathname" : "aspath.dbo.aspathname"
                                                    );
                        // sqlwhere comes before the time window in this query text, so the
                        // node-filter parameters are added first.
                        AddNodeFilterParameters(command, nodeFilter);
                        command.Parameters.Add(new OdbcParameter("@from", fromDateTime));
                        command.Parameters.Add(new OdbcParameter("@to", toDateTime));

                        conn.Open();
                        TraceOdbcCommand(command);
                        OdbcDataReader reader = command.ExecuteReader();
                        while (reader.Read())// each row matches at most one node
                        {
                            DAGHostBackupInfo info = new DAGHostBackupInfo();
                            info.DAGName = GetString(reader, "DAGName");
                            info.HostName = GetString(reader, "rhostname");
                            // The host's networktype is stored as a set of bits, and
                            // FindDagHostLastBackupTime tests it against the agent type value.
                            info.Agents = GetInt32(reader, "networktype");
                            info.LastSuccBackupTime = GetDateTime(reader, "lastbktime");
                            dagBkInfo.Add(info);
                        }
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
            return dagBkInfo;
        }

        /// <summary>
        /// Find the DAG host last backup time
        /// </summary>
        /// <param name="dagBkInfo">DAG host backup information</param>
        /// <param name="hostname">host name</param>
        /// <param name="agent">agent type</param>
        /// <returns>last backup time</returns>
        private DateTime FindDagHostLastBackupTime(IList<DAGHostBackupInfo> dagBkInfo, string hostname, AgentType agent)
        {
            // Scans the whole list. A row counts when its Agents bits include the agent value and
            // its host name matches without case. The last counting row with a non-default time
            // wins, not the latest time. Example: matching rows with times T1 and then an earlier
            // T2 return T2. With no counting row, or a null or empty list, it returns the default
            // DateTime, which the caller treats as "no DAG time".
            DateTime zero = new DateTime();
            if (dagBkInfo == null || dagBkInfo.Count == 0)
            {
                return zero;
            }

            DateTime current = default(DateTime);

            foreach (DAGHostBackupInfo info in dagBkInfo)
            {
                if ((info.Agents & ((int)agent)) != 0 && String.Compare(info.HostName, hostname, true) == 0)
                {
                    if (info.LastSuccBackupTime != current)
                    {
                        zero = info.LastSuccBackupTime;
                    }
                }
            }
            return zero;
        }
        #endregion
    }
}

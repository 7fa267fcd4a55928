/*
 * Builds software-installation reports from the software inventory tables: per-category counts of
 * installs, installs with a matching agent, and agent-covered installs with a recent backup, plus
 * a per-node list of applications with optional patch history. Both public query methods follow
 * the same path: impersonate, open an ODBC connection, run one SQL statement whose outer join
 * attaches the latest backup session time inside a date window, then walk the reader. Agent lists,
 * pull-agent backup data and DAG host backup data come from other methods of this partial class
 * and supply the backup time when the session join finds none. The profiling trace is written in a
 * finally block.
 */
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.PInvoke;
using ObmeLix.CommunicationFoundation.PInvoke.ASDB;
using ObmeLix.CommunicationFoundation.Impl.Common;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.TransferObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Microsoft.Win32;
using System.Security.Principal;
using System.Security.Permissions;
using System.Security.Policy;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Returns one SoftwareReportStatistics with install, agent, protected, not-backed-up and
        /// no-agent counts for seven application categories, then adds the VM figures.
        /// notBacukupDays sets the start of the backup window through GetStartDate, and the window
        /// ends now. nodeFilter narrows the hosts by name pattern, group and tier.
        /// </summary>
        public SoftwareReportStatistics GetSoftwareInstallationStatistics(NodeFilter nodeFilter, int notBacukupDays, BranchParameter[] parameters)
        {
            SoftwareReportStatistics statistics = new SoftwareReportStatistics();
            // An empty or null pattern becomes "*", and the value is written back into the
            // caller's nodeFilter. AddNodeFilterParameters and GetPullAgentBackupInfo later read
            // it from there, so every query sees the same pattern.
            string namePattern = string.IsNullOrEmpty(nodeFilter.NamePattern) ? "*" : nodeFilter.NamePattern;
            nodeFilter.NamePattern = namePattern;
            string joinTablePattern;
            try
            {
                // The window is half-open, [fromDate, toDate). The SQL keeps a session's end time
                // only when it falls inside this range.
                DateTime fromDate = GetStartDate(notBacukupDays);
                DateTime toDate = DateTime.Now;
                // The ODBC connection is opened inside the impersonation scope, so the database
                // login uses the impersonated identity. Both are disposed on every exit path.
                using (Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(this.connectionString))
                    {
                        // Both join variants restrict the inventory rows to hosts in ashost whose
                        // topologyid is non-zero, whose ostype is outside the excluded list, and
                        // where at least one row grouped under that host and ostype has IsVisible
                        // 1 or 3. The host name is matched with LIKE against a placeholder,
                        // followed by the escape clause from GetNodesPatternEscape.
                        if (!isAgentFilterEnabled)
                        {
                            // Format slots: {0} is the escape clause, {1} is the tier expression
                            // and {2} is the group filter text.
                            joinTablePattern = string.Format(@"inner join 
                                        (select rhostname, ostype,
	                                        {1} tier
                                        from ashost 
                                        {2}

                                        where ashost.topologyid <> 0
                                        group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h 
                                            on h.ostype not in (71,542, 720) and w.rhostname = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(nodeFilter.Group));
                        }
                        else
                        {
                            // With the agent filter on, the subquery also projects a version
                            // column, and hosts are kept only when that version is at least
                            // 12.00005. Here {3} carries the group filter, because {2} is taken by
                            // the version expression.
                            joinTablePattern = string.Format(@"inner join
                                        (select rhostname, ostype,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}

                                        where ashost.topologyid <> 0
                                        group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h 
                                            on h.ostype not in (71,542, 720) and w.rhostname = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(nodeFilter.Group));
                        }

                        // A tier below zero means any tier. Otherwise a second placeholder is
                        // appended after the name LIKE placeholder. The parameter for it has to be
                        // added in that position, because ODBC binds ? markers strictly by order.
                        if (nodeFilter.Tier >= 0)
                        {
                            joinTablePattern = string.Format("{0} and h.tier = ? ", joinTablePattern);
                        }
                        OdbcCommand command = new OdbcCommand();

                        command.Connection = connection;
                        command.CommandTimeout = commandTimeOut;

                        // utw picks each host's newest updateTime, so only the latest inventory
                        // snapshot per host is counted. Categories 900, 1000 and 1100 are left
                        // out. Subquery n takes the newest session end time for each node and
                        // session type, over the listed job types and statuses. The left join
                        // keeps that time only when it lies in the window and its session type
                        // belongs to the row's category. When nothing matches, n.exectime is null
                        // and the row still appears, so every install is counted whether or not it
                        // was backed up.
                        command.CommandText = string.Format(@"SELECT distinct w.categoryID categoryID, w.rhostname rhostname, w.majorversion majorversion, n.exectime, n.type
                                        from (select rhostname, max(updateTime) ut from tbl_wcf_swInfo group by rhostname) utw
                                        inner join tbl_wcf_swInfo w on w.rhostname = utw.rhostname and w.updatetime = utw.ut and w.categoryID not in (900, 1000, 1100)
                                        left join 
                                            (select dbo.GetNodeName(p.path) nodename, s.type, max(s.endtime) exectime 
                                            from astpses s
                                            inner join {1} p on s.srchostid = p.id 
                                            inner join asjob j on s.jobid = j.id and j.type in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) and s.status in (1, 4)   
                                            group by dbo.GetNodeName(p.path), s.type) n
                                            on n.nodename = w.rhostname and n.exectime >= ? and n.exectime < ?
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
                                        {0}", joinTablePattern, dbType == DatabaseType.ASDB_INFORMIX ? "aspathname" : "aspath.dbo.aspathname");

                        // The from and to placeholders come before the join text in the statement,
                        // so these two parameters must be added before the name and tier
                        // parameters.
                        command.Parameters.Add(new OdbcParameter("@from", fromDate));
                        command.Parameters.Add(new OdbcParameter("@to", toDate));

                        // Adds the name-pattern parameter, and the tier parameter when Tier >= 0.
                        // These bind to the placeholders inside joinTablePattern.
                        AddNodeFilterParameters(command, nodeFilter);

                        // The connection is opened first, then the command is traced. The agent
                        // and pull-agent lists are loaded before the reader starts, so they are
                        // complete for every row.
                        connection.Open();
                        TraceOdbcCommand(command);
                        // Pull-agent backup times are the fallback protection source for
                        // SharePoint, Lotus Notes, Sybase and Informix when the session join found
                        // no time.
                        IList<PullAgentBackupInfo> pullAgentInfos = GetPullAgentBackupInfo(nodeFilter, notBacukupDays);
                        // The agent list decides whether an install counts toward the agent count
                        // of its category.
                        AgentInformationInternal[] agents = GetAgentInformationInternal(nodeFilter);
                        // Keys are lower-cased node names, and the comparer also ignores case.
                        // Each node and category pair is counted once. For example, rows for SQL01
                        // with major versions 10 and 11 in category 100 add one SQL Server
                        // install, not two.
                        Dictionary<string, Dictionary<SoftwareCategory, bool>> nodeCategoryDic = new Dictionary<string, Dictionary<SoftwareCategory, bool>>(StringComparer.CurrentCultureIgnoreCase);
                        // DAG host data is loaded lazily, at most once per call, and only when an
                        // Exchange install with an agent has no session time.
                        IList<DAGHostBackupInfo> hostBackupInfo = null;
                        using (OdbcDataReader reader = command.ExecuteReader())
                        {
                            // lastProtectTime is never reassigned, so it always holds the default
                            // DateTime. Comparing a time against it tests whether a backup time
                            // was found at all.
                            DateTime lastProtectTime = new DateTime();
                            while (reader.Read())
                            {
                                int categoryID = GetInt32(reader, "categoryid");
                                string nodeName = GetString(reader, "rhostname");
                                DateTime execTime = GetDateTime(reader, "exectime");
                                // The lower-cased name is used as the key. The per-row counters
                                // below still receive the original nodeName.
                                string nodeNameToLower = nodeName.ToLower();
                                // The first row read for a node and category decides the counts.
                                // Any later row for the same pair hits continue, even if it
                                // carries a backup time the first row lacked. The flag is only
                                // ever set to true, so after the first row the pair is always
                                // skipped.
                                if (nodeCategoryDic.ContainsKey(nodeNameToLower))
                                {
                                    Dictionary<SoftwareCategory, bool> nodeCategoryItems = nodeCategoryDic[nodeNameToLower];
                                    if (nodeCategoryItems.ContainsKey((SoftwareCategory)categoryID))
                                    {
                                        if (nodeCategoryItems[(SoftwareCategory)categoryID])
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            nodeCategoryItems[(SoftwareCategory)categoryID] = true;
                                        }
                                    }
                                    else
                                    {
                                        nodeCategoryItems[(SoftwareCategory)categoryID] = true;
                                    }
                                }
                                else
                                {
                                    Dictionary<SoftwareCategory, bool> categoryItems = new Dictionary<SoftwareCategory, bool>();
                                    categoryItems[(SoftwareCategory)categoryID] = true;
                                    nodeCategoryDic[nodeNameToLower] = categoryItems;
                                }

                                // Each category increments its install count. If an agent of the
                                // matching type exists for the node, it also increments the agent
                                // count. If that row also has a backup time, it increments the
                                // protected count. Categories outside the listed cases are
                                // ignored.
                                switch (categoryID)
                                {
                                    case 100:
                                        // sql server
                                        statistics.SQLServerInstallCount++;
                                        // FindRelevantAgent returns null when no agent of the
                                        // given type is known for the node, and the install then
                                        // counts only toward SQLServerInstallCount.
                                        if (null != FindRelevantAgent(agents, nodeName, AgentType.SQLAgent))
                                        {
                                            statistics.SQLServerAgentCount++;
                                            // A non-default execTime means a matching backup
                                            // session ended inside the window. SQL Server has no
                                            // fallback source, so a node with no such time stays
                                            // unprotected.
                                            if (lastProtectTime != execTime)
                                            {
                                                statistics.SQLServerProtectCount++;
                                            }
                                        }
                                        break;
                                    case 200:
                                        //exchange
                                        statistics.ExchangeInstallCount++;
                                        if (null != FindRelevantAgent(agents, nodeName, AgentType.ExchangeAgent))
                                        {
                                            statistics.ExchangeAgentCount++;
                                            if (lastProtectTime != execTime)
                                            {
                                                statistics.ExchangeProtectCount++;
                                            }
                                            else
                                            {
                                                // The first Exchange row that needs a DAG lookup
                                                // triggers the load. Later rows reuse the same list.
                                                if (hostBackupInfo == null)
                                                {
                                                    hostBackupInfo = GetDAGHostBackupInfo(nodeFilter, notBacukupDays);
                                                }
                                                // The install counts as protected when its DAG host
                                                // has a recorded last backup time, that is, a
                                                // non-default date.
                                                DateTime dagLastProtectTime = FindDagHostLastBackupTime(hostBackupInfo, nodeName, AgentType.ExchangeAgent);
                                                if (lastProtectTime != dagLastProtectTime)
                                                {
                                                    statistics.ExchangeProtectCount++;
                                                }
                                            }
                                        }
                                        break;
                                    case 300:
                                        // sharepoint
                                        statistics.SharePointInstallCount++;
                                        if (null != FindRelevantAgent(agents, nodeName, AgentType.SharePointAgent))
                                        {
                                            statistics.SharePointAgentCount++;
                                            if (lastProtectTime != execTime)
                                            {
                                                statistics.SharePointProtectCount++;
                                            }
                                            else if (null != pullAgentInfos && pullAgentInfos.Count > 0)
                                            {
                                                // With no qualifying session, a pull-agent entry for
                                                // the node with a non-default last successful backup
                                                // time still marks the install as protected. This
                                                // fallback is skipped when the pull-agent list is
                                                // null or empty.
                                                PullAgentBackupInfo pullAgentHost = FindHostFromPullAgent(pullAgentInfos, nodeName, AgentType.SharePointAgent);
                                                if (pullAgentHost != null && lastProtectTime != pullAgentHost.LastSuccBackupTime)
                                                {
                                                    statistics.SharePointProtectCount++;
                                                }
                                            }
                                        }
                                        break;
                                    case 400:
                                        //oracle
                                        statistics.OracleInstallCount++;
                                        if (null != FindRelevantAgent(agents, nodeName, AgentType.OracleAgent))
                                        {
                                            statistics.OracleAgentCount++;
                                            if (lastProtectTime != execTime)
                                            {
                                                statistics.OracleProtectCount++;
                                            }
                                        }
                                        break;
                                    case 500:
                                        //IBM Lotus Notes 
                                        statistics.IBMLotusInstallCount++;
                                        if (null != FindRelevantAgent(agents, nodeName, AgentType.IBMLotusAgent))
                                        {
                                            statistics.IBMLotusAgentCount++;
                                            if (lastProtectTime != execTime)
                                            {
                                                statistics.IBMLotusProtectCount++;
                                            }
                                            else if (null != pullAgentInfos && pullAgentInfos.Count > 0)
                                            {
                                                // The same pull-agent fallback is applied here,
                                                // using the Lotus agent type.
                                                PullAgentBackupInfo pullAgentHost = FindHostFromPullAgent(pullAgentInfos, nodeName, AgentType.IBMLotusAgent);
                                                if (pullAgentHost != null && lastProtectTime != pullAgentHost.LastSuccBackupTime)
                                                {
                                                    statistics.IBMLotusProtectCount++;
                                                }
                                            }
                                        }
                                        break;
                                    case 600:
                                        //Sybase 
                                        statistics.SybaseInstallCount++;
                                        if (null != FindRelevantAgent(agents, nodeName, AgentType.SybaseAgent))
                                        {
                                            statistics.SybaseAgentCount++;
                                            if (lastProtectTime != execTime)
                                            {
                                                statistics.SybaseProtectCount++;
                                            }
                                            else if (null != pullAgentInfos && pullAgentInfos.Count > 0)
                                            {
                                                PullAgentBackupInfo pullAgentHost = FindHostFromPullAgent(pullAgentInfos, nodeName, AgentType.SybaseAgent);
                                                if (pullAgentHost != null && lastProtectTime != pullAgentHost.LastSuccBackupTime)
                                                {
                                                    statistics.SybaseProtectCount++;
                                                }
                                            }
                                        }
                                        break;
                                    case 700:
                                        //IBM Informix Dynamic Server 
                                        statistics.IBMInformixInstallCount++;
                                        if (null != FindRelevantAgent(agents, nodeName, AgentType.IBMInformixAgent))
                                        {
                                            statistics.IBMInformixAgentCount++;
                                            if (lastProtectTime != execTime)
                                            {
                                                statistics.IBMInformixProtectCount++;
                                            }
                                            else if (null != pullAgentInfos && pullAgentInfos.Count > 0)
                                            {
                                                PullAgentBackupInfo pullAgentHost = FindHostFromPullAgent(pullAgentInfos, nodeName, AgentType.IBMInformixAgent);
                                                if (pullAgentHost != null && lastProtectTime != pullAgentHost.LastSuccBackupTime)
                                                {
                                                    statistics.IBMInformixProtectCount++;
                                                }
                                            }
                                        }
                                        break;
                                    // Category IDs without a case add nothing to any count,
                                    // although they still occupy an entry in nodeCategoryDic.
                                    default:
                                        break;
                                }
                            }
                            // The reader is closed before GetVMInstallationStatistics runs, so the
                            // connection is no longer busy with an open result set.
                            reader.Close();

                            // Each not-backed-up count is the agent count minus the protected
                            // count, clamped at zero. For example, 3 agent-covered installs with 2
                            // protected give 1.
                            statistics.SQLServerNotBackupCount = statistics.SQLServerAgentCount - statistics.SQLServerProtectCount;
                            if (statistics.SQLServerNotBackupCount < 0)
                            {
                                statistics.SQLServerNotBackupCount = 0;
                            }

                            statistics.ExchangeNotBackupCount = statistics.ExchangeAgentCount - statistics.ExchangeProtectCount;
                            if (statistics.ExchangeNotBackupCount < 0)
                            {
                                statistics.ExchangeNotBackupCount = 0;
                            }

                            statistics.SharePointNotBackupCount = statistics.SharePointAgentCount - statistics.SharePointProtectCount;
                            if (statistics.SharePointNotBackupCount < 0)
                            {
                                statistics.SharePointNotBackupCount = 0;
                            }

                            statistics.IBMInformixNotBackupCount = statistics.IBMInformixAgentCount - statistics.IBMInformixProtectCount;
                            if (statistics.IBMInformixNotBackupCount < 0)
                            {
                                statistics.IBMInformixNotBackupCount = 0;
                            }

                            statistics.IBMLotusNotBackupCount = statistics.IBMLotusAgentCount - statistics.IBMLotusProtectCount;
                            if (statistics.IBMLotusNotBackupCount < 0)
                            {
                                statistics.IBMLotusNotBackupCount = 0;
                            }

                            statistics.SybaseNotBackupCount = statistics.SybaseAgentCount - statistics.SybaseProtectCount;
                            if (statistics.SybaseNotBackupCount < 0)
                            {
                                statistics.SybaseNotBackupCount = 0;
                            }

                            statistics.OracleNotBackupCount = statistics.OracleAgentCount - statistics.OracleProtectCount;
                            if (statistics.OracleNotBackupCount < 0)
                            {
                                statistics.OracleNotBackupCount = 0;
                            }

                            // Each no-agent count is the install count minus the agent count,
                            // clamped at zero. For example, 5 installs with 3 agent-covered give
                            // 2.
                            statistics.SQLServerNoAgentCount = statistics.SQLServerInstallCount - statistics.SQLServerAgentCount;
                            if (statistics.SQLServerNoAgentCount < 0)
                            {
                                statistics.SQLServerNoAgentCount = 0;
                            }

                            statistics.ExchangeNoAgentCount = statistics.ExchangeInstallCount - statistics.ExchangeAgentCount;
                            if (statistics.ExchangeNoAgentCount < 0)
                            {
                                statistics.ExchangeNoAgentCount = 0;
                            }

                            statistics.SharePointNoAgentCount = statistics.SharePointInstallCount - statistics.SharePointAgentCount;
                            if (statistics.SharePointNoAgentCount < 0)
                            {
                                statistics.SharePointNoAgentCount = 0;
                            }

                            statistics.IBMInformixNoAgentCount = statistics.IBMInformixInstallCount - statistics.IBMInformixAgentCount;
                            if (statistics.IBMInformixNoAgentCount < 0)
                            {
                                statistics.IBMInformixNoAgentCount = 0;
                            }

                            statistics.IBMLotusNoAgentCount = statistics.IBMLotusInstallCount - statistics.IBMLotusAgentCount;
                            if (statistics.IBMLotusNoAgentCount < 0)
                            {
                                statistics.IBMLotusNoAgentCount = 0;
                            }

                            statistics.SybaseNoAgentCount = statistics.SybaseInstallCount - statistics.SybaseAgentCount;
                            if (statistics.SybaseNoAgentCount < 0)
                            {
                                statistics.SybaseNoAgentCount = 0;
                            }

                            statistics.OracleNoAgentCount = statistics.OracleInstallCount - statistics.OracleAgentCount;
                            if (statistics.OracleNoAgentCount < 0)
                            {
                                statistics.OracleNoAgentCount = 0;
                            }

                            // The VM categories are filled in last, on the same statistics object,
                            // which is passed by reference with the same filter and window.
                            GetVMInstallationStatistics(ref statistics, nodeFilter, notBacukupDays);

                            return statistics;
                        }
                    }
                }
            }
            finally
            {
                // Runs on return and on exception alike, so every call produces one profiling
                // trace entry.
                ASTrace.Trace(ASEvents.ASDB_PROFILING, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns the nodes behind one statistic, for example the nodes in one category that are
        /// not backed up, as BranchNodeInfo entries.
        /// </summary>
        public BranchNodeInfo[] GetSoftwareInstallationNodes(SoftwareCategory appType, SoftwareStatisticType getType, int notBacukupDays, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            // EvteTo, Hyper-V and vCenter always yield an empty array here. Every other category
            // goes to the non-VM query.
            switch (appType)
            {
                case SoftwareCategory.EvteTo:
                case SoftwareCategory.Hyper_V:
                case SoftwareCategory.EvteToVCenter:
                    // An empty array rather than null, so callers can enumerate the result without
                    // a null check.
                    return new List<BranchNodeInfo>().ToArray();
                default:
                    break;
            }

            // GetNoneVMInstallationNodes receives the category, statistic type, window and filter.
            // ToBranchNodes converts its result into the array type returned here.
            return ToBranchNodes(GetNoneVMInstallationNodes(appType, getType, notBacukupDays, nodeFilter));
        }

        /// <summary>
        /// Lists the applications installed on one node from its latest inventory snapshot. For
        /// each, it gives the agent, the last successful backup and, when getHistory is set, the
        /// installs and patches as history entries. appType &lt;= 0 means all categories. appStatus
        /// can narrow the result to backed-up or not-backed-up applications.
        /// </summary>
        public NodeAppInfo[] GetNodeApplications(BranchNodeInfo node, int appType, bool getHistory, SoftwareStatisticType appStatus, int notBacukupDays, BranchParameter[] parameters)
        {

            // appInfos holds one entry per node, category, major version and minor version, found
            // through FindNodeAppInfo.
            List<NodeAppInfo> appInfos = new List<NodeAppInfo>();
            // historyLookup maps each application entry to its patch history. The entries go into
            // InstallHistory only once the reader is finished.
            Dictionary<NodeAppInfo, List<NodeAppInfo>> historyLookup = new Dictionary<NodeAppInfo, List<NodeAppInfo>>();
            try
            {
                // The backup window is [now minus the days given by GetStartDate, now), the same
                // rule as in the statistics query.
                DateTime fromDate = GetStartDate(notBacukupDays);
                DateTime toDate = DateTime.Now;

                // Agents for all nodes are loaded with the default filter before impersonation
                // starts, and each row is matched against them by node name.
                AgentInformationInternal[] agents = GetAgentInformationInternal(NodeFilter.DefaultValue);

                using (Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(this.connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();

                        command.Connection = connection;
                        command.CommandTimeout = commandTimeOut;

                        // w is the node's latest snapshot, excluding categories 800, 900, 1000 and
                        // 1100. The self-join to w1 brings in every product row of the same
                        // category and snapshot. The left join to the patch table adds one row per
                        // patch, and none when there are no patches. The session subquery and
                        // category-to-type pairing match the statistics query. Rows are ordered
                        // newest install first, so the first row seen for an application carries
                        // its most recent install.
                        command.CommandText = string.Format(@"
                                SELECT w1.id wid, w1.rhostName rhostname, w1.nodeName, w1.categoryID categoryID, w1.displayName displayname, w1.majorVersion majorVersion,
                                    w1.minorVersion minorVersion, w1.Version wversion, w1.edition edition, w1.installdate winstalldate, w1.spLvl splevel,
                                    p.id pid, p.name pname, p.version pversion, p.installdate pinstalldate, n.exectime as lastsuccbk, n.type
                                    from (select rhostname, max(updateTime) ut from tbl_wcf_swInfo group by rhostname) utw
                                        inner join tbl_wcf_swInfo w on w.rhostname = utw.rhostname and w.updatetime = utw.ut and w.categoryID not in (800, 900, 1000, 1100)
                                    inner join tbl_wcf_swInfo w1 on w1.rhostname = w.rhostname 
	                                    and w1.categoryID = w.categoryID 
	                                    and w1.updateTime = w.updatetime
                                    left join tbl_wcf_swpatchInfo p on p.id = w1.id
                                    left join 
                                        (select dbo.GetNodeName(p.path) nodename, s.type, max(s.endtime) exectime 
                                        from astpses s
                                        inner join {0} p on s.srchostid = p.id 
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

                                    where w.rhostname = ? and w1.categoryID not in (800, 900, 1000, 1100)
                                    order by w1.installdate desc", dbType == DatabaseType.ASDB_INFORMIX ? "aspathname" : "aspath.dbo.aspathname");

                        // The placeholder order in the text is from, to, then the host name in the
                        // where clause, and the parameters are added in that order.
                        command.Parameters.Add(new OdbcParameter("@from", fromDate));
                        command.Parameters.Add(new OdbcParameter("@to", toDate));
                        // A null NodeName binds as an empty string, which matches no host name
                        // that is not empty.
                        command.Parameters.Add(new OdbcParameter("@name", node.NodeName ?? string.Empty));
                        TraceOdbcCommand(command);
                        connection.Open();

                        // Each row is either a new application, a further row of a known
                        // application (another patch or a duplicate from the self-join), or a row
                        // to skip.
                        using (OdbcDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                NodeAppInfo appInfo = null;
                                int categoryID = GetInt32(reader, "categoryid");
                                int majorVersion = GetInt32(reader, "majorVersion");
                                int minorVersion = GetInt32(reader, "minorVersion");
                                string nodeName = GetString(reader, "rhostname");
                                DateTime lastBKTime = GetDateTime(reader, "lastsuccbk");
                                int spLevel = GetInt32(reader, "splevel");
                                // Looks up an existing entry with the same node, category, major
                                // version and minor version. Rows that differ only in patch data
                                // map to that one entry.
                                appInfo = FindNodeAppInfo(appInfos, nodeName, categoryID, majorVersion, minorVersion);
                                if (appInfo != null)
                                {
                                    // Later rows for a known application can only move its last
                                    // backup time forward, so it ends up as the newest time seen
                                    // across those rows.
                                    if (appInfo.LastSuccessfulBackup < lastBKTime)
                                    {
                                        appInfo.LastSuccessfulBackup = lastBKTime;
                                    }

                                    // Without history, a known application needs nothing beyond
                                    // the backup-time update above.
                                    if (!getHistory)
                                    {
                                        continue;
                                    }
                                }

                                // Rows from other categories are skipped when a specific appType
                                // is requested. They can still raise the backup time of an entry
                                // created earlier, through the block above.
                                if (appType <= 0 || categoryID == appType)
                                {
                                    // The agent type is derived from the row's category, so each
                                    // application is paired with the agent for its own kind.
                                    AgentInformation agent = FindRelevantAgent(agents, nodeName, SoftcategoryToAgentType(categoryID));

                                    if (appInfo == null)
                                    {
                                        // Rows whose category ID is zero or negative never create
                                        // an entry.
                                        if (categoryID <= 0)
                                        {
                                            continue;
                                        }

                                        appInfo = new NodeAppInfo();
                                        appInfo.NodeName = nodeName;
                                        appInfo.SoftwareID = GetInt32(reader, "wid");
                                        appInfo.AppType = (SoftwareCategory)categoryID;
                                        appInfo.MajorVersion = majorVersion;
                                        appInfo.MinorVersion = minorVersion;
                                        appInfo.ApplicationName = GetString(reader, "displayname");
                                        appInfo.Edition = GetString(reader, "edition");
                                        appInfo.Version = GetString(reader, "wversion");
                                        appInfo.InstallTime = GetDateTime(reader, "winstallDate");
                                        appInfo.Agent = agent;
                                        // The backup time from the session join is kept only when
                                        // an agent exists. Otherwise it stays at the default date,
                                        // so the application reads as not backed up.
                                        appInfo.LastSuccessfulBackup = (agent != null) ? GetDateTime(reader, "lastsuccbk") : new DateTime();
                                        appInfo.SPLevel = spLevel;
                                        // A new NodeAppInfo starts with an empty ServicePack, so
                                        // the first row's patch name is taken, if it has one.
                                        if (string.IsNullOrEmpty(appInfo.ServicePack))
                                        {
                                            appInfo.ServicePack = GetString(reader, "pname");
                                        }

                                        appInfos.Add(appInfo);
                                        // Every new entry gets an empty history list, so the final
                                        // copy into InstallHistory yields an array even when no
                                        // patch was recorded.
                                        historyLookup[appInfo] = new List<NodeAppInfo>();
                                    }

                                    // Each row adds one history entry. For a row without a patch,
                                    // the application's own version and install time stand in. For
                                    // example, an install with two patch rows yields two entries,
                                    // and one without patches yields a single entry naming the
                                    // application.
                                    if (getHistory)
                                    {
                                        bool isPatchNull = false;
                                        string version = string.Empty;
                                        try
                                        {
                                            // A null or empty patch version falls back to the
                                            // application's version.
                                            if (reader["pversion"] is DBNull || string.IsNullOrEmpty(reader["pversion"].ToString()))
                                            {
                                                version = appInfo.Version;
                                            }
                                            else
                                            {
                                                version = GetString(reader, "pversion");
                                            }
                                        }
                                        catch
                                        {
                                            // If reading the patch version throws, no history
                                            // entry is added for this row.
                                            isPatchNull = true;
                                        }
                                        // The install time defaults to now and stays so if reading
                                        // pinstallDate throws. A null patch install date falls
                                        // back to the application's install time.
                                        DateTime installTime = DateTime.Now;
                                        if (!isPatchNull)
                                        {
                                            try
                                            {
                                                if (reader["pinstallDate"] is DBNull)
                                                {
                                                    installTime = appInfo.InstallTime;
                                                }
                                                else
                                                {
                                                    installTime = GetDateTime(reader, "pinstallDate");
                                                }
                                            }
                                            catch { }
                                        }

                                        // The patch name stays empty if it cannot be read, and the
                                        // entry then takes the application's name.
                                        string appName = string.Empty;
                                        try
                                        {
                                            appName = GetString(reader, "pname");
                                        }
                                        catch { }

                                        // Each patch entry copies the application's identity,
                                        // edition, versions, agent, backup time and SP level. Only
                                        // the version, install time and names come from the patch
                                        // row.
                                        if (!isPatchNull)
                                        {
                                            NodeAppInfo patchInfo = new NodeAppInfo();
                                            patchInfo.NodeName = nodeName;
                                            patchInfo.SoftwareID = appInfo.SoftwareID;
                                            patchInfo.AppType = appInfo.AppType;
                                            patchInfo.ApplicationName = string.IsNullOrEmpty(appName) ? appInfo.ApplicationName : appName;
                                            patchInfo.ServicePack = appName;
                                            patchInfo.Edition = appInfo.Edition;
                                            patchInfo.MajorVersion = appInfo.MajorVersion;
                                            patchInfo.MinorVersion = appInfo.MinorVersion;
                                            patchInfo.Version = version;
                                            patchInfo.InstallTime = installTime;
                                            patchInfo.Agent = agent;
                                            patchInfo.LastSuccessfulBackup = appInfo.LastSuccessfulBackup;
                                            patchInfo.SPLevel = appInfo.SPLevel;

                                            // The entry can be missing when the application was
                                            // created by an earlier row of a call. This adds the
                                            // list before it is used.
                                            if (!historyLookup.ContainsKey(appInfo))
                                            {
                                                historyLookup[appInfo] = new List<NodeAppInfo>();
                                            }

                                            // FindPatch prevents duplicate history entries, such
                                            // as those produced when the self-join returns the
                                            // same patch row more than once.
                                            if (!FindPatch(historyLookup[appInfo], patchInfo))
                                            {
                                                historyLookup[appInfo].Add(patchInfo);
                                            }
                                        }
                                    }
                                }

                            }

                            reader.Close();

                            // History arrays are attached only after all rows are read, so each
                            // array holds every patch gathered for its application.
                            if (getHistory)
                            {
                                foreach (NodeAppInfo info in appInfos)
                                {
                                    if (historyLookup.ContainsKey(info))
                                    {
                                        info.InstallHistory = historyLookup[info].ToArray();
                                    }
                                }
                            }
                        }

                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.ASDB_PROFILING, MethodBase.GetCurrentMethod());
            }

            // Applies when all categories are requested with a negative appType, or for one of the
            // four pull-agent categories. This runs after the profiling trace and outside the
            // impersonation scope.
            if (appType < 0 || appType == (int)SoftwareCategory.SharePoint || appType == (int)SoftwareCategory.InformixDynamicServer || appType == (int)SoftwareCategory.SybaseServer || appType == (int)SoftwareCategory.LotusDomino)
            {
                // Pull-agent data is loaded for all nodes and tiers, then matched by node name
                // below.
                IList<PullAgentBackupInfo> pullAgentInfos = GetPullAgentBackupInfo(new NodeFilter { NamePattern = "*", Tier = -1 }, notBacukupDays);
                // The pull-agent correction applies only when appStatus is All. The filtered
                // statuses use the backup times as they stand after the session join, apart from
                // the Exchange step.
                if (pullAgentInfos != null && appStatus == SoftwareStatisticType.All)
                {
                    DateTime emptyDate = new DateTime();
                    for (int i = 0; i < appInfos.Count; i++)
                    {
                        NodeAppInfo appInfo = appInfos[i];
                        if (appInfo.Agent != null)
                        {
                            // Only applications with an agent are checked, and the match uses the
                            // agent types that agent covers.
                            PullAgentBackupInfo hostBackupInfo = FindPullAgent(pullAgentInfos, appInfo.NodeName, appInfo.Agent.Agents);
                            if (hostBackupInfo != null)
                            {
                                // A pull-agent time replaces the recorded time when none was found
                                // or when the recorded one is older. This keeps the later of the
                                // two.
                                if ((appInfo.LastSuccessfulBackup == emptyDate || appInfo.LastSuccessfulBackup < hostBackupInfo.LastSuccBackupTime))
                                {
                                    appInfo.LastSuccessfulBackup = hostBackupInfo.LastSuccBackupTime;
                                }
                            }
                        }
                    }
                }
            }

            // This block always runs. It applies the Exchange DAG backup times, then the status
            // filter.
            if (true)
            {
                IList<DAGHostBackupInfo> hostBackupInfo = null;
                DateTime emptyDate = new DateTime();
                foreach (NodeAppInfo appInfo in appInfos)
                {
                    if (appInfo.AppType == SoftwareCategory.Exchange)
                    {
                        if (hostBackupInfo == null)
                        {
                            // Loaded once, on the first Exchange application, with an unfiltered
                            // node filter. Later Exchange entries reuse the same list.
                            hostBackupInfo = GetDAGHostBackupInfo(new NodeFilter { Group = null, NamePattern = "*", Tier = -1 }, notBacukupDays);
                        }
                        DateTime dagLastProtectTime = FindDagHostLastBackupTime(hostBackupInfo, appInfo.NodeName, AgentType.ExchangeAgent);
                        // A non-default DAG host time replaces the application's backup time
                        // outright, even when the existing time is later.
                        if (dagLastProtectTime != emptyDate)
                        {
                            appInfo.LastSuccessfulBackup = dagLastProtectTime;
                        }
                    }
                }

                // Backuped and NotBackuped split on whether a backup time was found, that is, a
                // non-default date. Any other status value falls through to the unfiltered return.
                if (appStatus != SoftwareStatisticType.All)
                {
                    switch (appStatus)
                    {
                        case SoftwareStatisticType.Backuped:
                            // For example, with two applications, one backed up yesterday and one
                            // never backed up, Backuped returns the first and NotBackuped returns
                            // the second.
                            return appInfos.Where(item => item.LastSuccessfulBackup != default(DateTime)).ToArray();
                        case SoftwareStatisticType.NotBackuped:
                            return appInfos.Where(item => item.LastSuccessfulBackup == default(DateTime)).ToArray();
                    }
                }
            }
            // Entries come back in the order they were first read, which follows the query's
            // install-date descending order.
            return appInfos.ToArray();
        }

    }
}

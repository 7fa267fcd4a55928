/*
 * Builds the virtual-machine part of the software report from the database over ODBC, with each
 * call opening its own connection inside an Impersonate() scope. GetVMInstallationStatistics
 * counts hosts per VM type and counts the Hyper-V hosts backed up in the window from GetStartDate
 * up to now, then derives the not-backed-up count from the two. GetAllEvteToApplications reads
 * rows per host, VM type, patch and backup session type, and merges them into one NodeAppInfo per
 * host, VM type and major version, each with a list of distinct service-pack entries as its
 * InstallHistory. Both methods build either a join that filters hosts by group and tier or a plain
 * name-pattern condition. Both must add ODBC parameters in the same order as the ? placeholders
 * appear in the final SQL text.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Reflection;
using System.ServiceProcess;
using System.Linq;
using System.Data.Odbc;

using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.Impl.Common;
using ObmeLix.CommunicationFoundation.PInvoke;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.TransferObject;

using ObmeLix.CommunicationFoundation.PInvoke.ASDB;


namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Fills the Hyper-V and EvteTo counts in data from the VM topology table. It uses two
        /// queries on one connection: host counts per VM type, then Hyper-V hosts with a qualifying
        /// backup between GetStartDate(notBacukupDays) and now.
        /// </summary>
        private void GetVMInstallationStatistics(ref SoftwareReportStatistics data, NodeFilter nodeFilter, int notBacukupDays)
        {
            string leftJoinSql = string.Empty;
            // When a group or tier is given, hosts are filtered through an inner join on ashost.
            // Otherwise the string stays empty, which tells the code below to use a plain
            // name-pattern condition instead, so only one of the two filters ever appears in a
            // query.
            if (!string.IsNullOrEmpty(nodeFilter.Group) || nodeFilter.Tier >= 0)
            {
                // The join keeps hosts whose ostype is outside the listed values and that have at
                // least one ashost row with IsVisible 1 or 3, matched to the VM host name and the
                // name pattern. tierStr supplies the tier column and GroupFilterString the clause
                // for the group.
                leftJoinSql = string.Format(@"inner join 
                                (select rhostname, ostype,
                                    {1} tier
                                from ashost
                                {2} 
                                group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h 
                                    on h.ostype not in (71,542, 720) and a.phost = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(nodeFilter.Group));

                if (nodeFilter.Tier >= 0)
                {
                    // The tier placeholder comes after the name-pattern placeholder, so the
                    // parameters for this join must be supplied in that order;
                    // AddNodeFilterParameters is the call that supplies them below.
                    leftJoinSql = string.Format("{0} and h.tier = ? ", leftJoinSql);
                }
            }

            try {
                // The backup window is half-open: the second query keeps backups ending at or
                // after from and strictly before to, the moment this call started.
                DateTime from = GetStartDate(notBacukupDays);
                DateTime to = DateTime.Now;
                // The connection is created, opened and used inside the disposable impersonation
                // scope, so both queries run while it is active.
                using (Impersonate())
                {
                    using (OdbcConnection dbConnection = new OdbcConnection(connectionString)) {
                        string phostWhereSql = string.Empty;
                        // Needed only without the join, since the join already carries the
                        // name-pattern placeholder.
                        if (string.IsNullOrEmpty(leftJoinSql))
                        {
                            phostWhereSql = string.Format(" where a.phost like ? {0}", GetNodesPatternEscape());
                        }

                        OdbcCommand command = new OdbcCommand();
                        command.Connection = dbConnection;
                        command.CommandTimeout = commandTimeOut;
                        // Counts distinct host and VM type pairs per type, so a host listed many
                        // times counts once per type; for example, host A with two Hyper-V rows
                        // and host B with one give cnt 2 for that type.
                        command.CommandText = string.Format(@"select count(*) cnt, vmtype from
                                            (
                                                SELECT distinct a.phost, vmtype FROM asvmtopology a
                                                inner join (SELECT distinct phost FROM asvmtopology group by phost) b on a.phost = b.phost
                                                {0}
                                                {1}
                                            ) vm
                                            
                                            group by vmtype", leftJoinSql, phostWhereSql);
                        if (!string.IsNullOrEmpty(leftJoinSql))
                        {
                            // In this query the join placeholders are the only ones when the join
                            // is present.
                            AddNodeFilterParameters(command, nodeFilter);
                        }

                        if (!string.IsNullOrEmpty(phostWhereSql))
                        {
                            // Without the join, the name pattern is the single placeholder in the
                            // query.
                            command.Parameters.Add(new OdbcParameter("@phostname", GetNodesPattern(nodeFilter.NamePattern)));
                        }

                        // Opened once; the same open connection also runs the second command
                        // below.
                        dbConnection.Open();
                        TraceOdbcCommand(command);
                        // Each row is one VM type with its distinct host count. Any type other
                        // than Hyper-V is stored as the EvteTo count.
                        OdbcDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            // If several non-Hyper-V types come back, each overwrites
                            // EvteToInstallCount, so the last row read wins.
                            VMType vmType = (VMType)GetInt32(reader, "vmtype");
                            int cnt = GetInt32(reader, "cnt");
                            if (vmType == VMType.HyperV)
                            {
                                data.HyperVInstallCount = cnt;
                                // The agent count is set equal to the install count for Hyper-V.
                                data.HyperVAgentCount = cnt;
                            }
                            else
                            {
                                data.EvteToInstallCount = cnt;
                            }
                        }
                        // The reader is closed before the same connection runs the next command.
                        reader.Close();

                        // Get Hyper-V stats, node protected, node with agent, node not backed up
                        phostWhereSql = string.Empty;
                        if (string.IsNullOrEmpty(leftJoinSql))
                        {
                            // This time the condition starts with "and" because it is appended
                            // inside the on clause after the backup-window placeholders, not as a
                            // where clause.
                            phostWhereSql = string.Format(" and a.phost like ? {0}", GetNodesPatternEscape());
                        }

                        command = new OdbcCommand();
                        command.Connection = dbConnection;
                        command.CommandTimeout = commandTimeOut;
                        // Counts vmtype 1 hosts that have a session meeting the job-type and
                        // status lists, on an ashost row whose networktype has bit 0x400 set, with
                        // its latest end time per session type inside the window. Grouping by host
                        // and type counts each host once even when several session types qualify.
                        // The path table name depends on the database type.
                        command.CommandText = string.Format(@"select count(*) cnt from
                                            (
                                                SELECT distinct a.phost, vmtype, MAX(n.exectime) AS lastsuccbktime FROM asvmtopology a
                                                inner join (SELECT distinct phost FROM asvmtopology group by phost) b on a.phost = b.phost

                                                {1}

                                                inner join 
                                                ( 
                                                    select h.rhostname nodename, s.type, max(s.endtime) exectime 
                                                    from astpses s
                                                    inner join {0} p on s.srchostid = p.id 
                                                    inner join ashost h on h.rhostname = dbo.GetNodeName(p.path) and ((h.networktype & 0x400) = 0x400)
                                                    inner join asjob j on s.jobid = j.id and j.type in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) and s.status in (1, 4)   
                                                    group by h.rhostname, s.type
                                                ) n
                                                on n.nodename = a.phost and n.exectime >= ? and n.exectime < ? {2}
                                                GROUP BY a.phost, a.vmtype
                                            ) bk
                                            where bk.vmtype = 1 ", dbType == DatabaseType.SQLSERVER ? "aspathname" : "aspath.dbo.aspathname", leftJoinSql, phostWhereSql);

                        if (!string.IsNullOrEmpty(leftJoinSql))
                        {
                            AddNodeFilterParameters(command, nodeFilter);
                        }

                        // Placeholders appear in the text as join filter, then from and to, then
                        // the name pattern, which is the order the parameters are added here.
                        command.Parameters.Add(new OdbcParameter("@from", from));
                        command.Parameters.Add(new OdbcParameter("@to", to));
                        if (!string.IsNullOrEmpty(phostWhereSql))
                        {
                            command.Parameters.Add(new OdbcParameter("@phostname", GetNodesPattern(nodeFilter.NamePattern)));
                        }
                        TraceOdbcCommand(command);
                        reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            int cnt = GetInt32(reader, "cnt");
                            // count(*) without a group by yields a single row, so this loop
                            // assigns once.
                            data.HyperVProtectCount = cnt;
                        }
                        reader.Close();
                        data.HyperVNoAgentCount = 0;
                        // Hyper-V hosts with no qualifying backup in the window: 10 installed with
                        // 7 protected gives 3. HyperVNoAgentCount is fixed at 0 just before.
                        data.HyperVNotBackupCount = data.HyperVInstallCount - data.HyperVProtectCount;
                    }
                }   //using (Impersonate()) 
            }
            finally {
                // Runs on every exit, including when a query throws; the exception still
                // propagates to the caller.
                ASTrace.Trace(ASEvents.V000005, new object[] { MethodBase.GetCurrentMethod() });
            }
        }

        /// <summary>
        /// Returns one NodeAppInfo per host, VM type and major version in the VM topology. Each one
        /// carries its software data from the host's latest tbl_wcf_swInfo snapshot of category 900
        /// and an InstallHistory of distinct service packs. Hosts without such software still
        /// produce rows because the software side is a left join.
        /// </summary>
        private List<NodeAppInfo> GetAllEvteToApplications(int notBackupDays, NodeFilter nodeFilter)
        {
            List<NodeAppInfo> apps = new List<NodeAppInfo>();

            string leftJoinSql = string.Empty;
            // Same group and tier filter as in GetVMInstallationStatistics, matched here on
            // atp.phost.
            if (!string.IsNullOrEmpty(nodeFilter.Group) || nodeFilter.Tier >= 0)
            {
                leftJoinSql = string.Format(@"inner join 
                                (select rhostname, ostype,
                                    {1} tier
                                from ashost
                                {2} 
                                group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h 
                                    on h.ostype not in (71,542, 720) and atp.phost = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(nodeFilter.Group));
                if (nodeFilter.Tier >= 0)
                {
                    leftJoinSql = string.Format("{0} and h.tier = ? ", leftJoinSql);
                }
            }

            try {
                DateTime from = GetStartDate(notBackupDays);
                DateTime to = DateTime.Now;

                // The agent list uses the default filter rather than nodeFilter and is read before
                // impersonation. Each row later looks up its host's VMInstant agent in this list.
                AgentInformationInternal[] linuxAgents = GetAgentInformationInternal(NodeFilter.DefaultValue);
                using (Impersonate())
                {
                    using (OdbcConnection dbConnection = new OdbcConnection(connectionString))
                    {
                        string phostWhereSql = string.Empty;
                        if (string.IsNullOrEmpty(leftJoinSql))
                        {
                            phostWhereSql = string.Format(" where atp.phost like ? {0}", GetNodesPatternEscape());
                        }

                        OdbcCommand command = new OdbcCommand();
                        command.Connection = dbConnection;
                        command.CommandTimeout = commandTimeOut;
                        // Each topology row is left-joined to the host's software from its most
                        // recent updateTime snapshot, to that software's patch rows, and to its
                        // latest qualifying backup per session type in the window. As a result,
                        // one host can produce several rows, one per patch and session type.
                        command.CommandText = string.Format(@"
                                SELECT distinct atp.phost rhostname, atp.vmtype vmtype, sws.wid wid, sws.categoryID categoryID, sws.displayName displayname, sws.majorVersion majorVersion,
                                    sws.minorVersion minorVersion, sws.wversion wversion, sws.edition edition, sws.winstalldate winstalldate, sws.splevel splevel,
                                    sws.pid pid, sws.pname pname, sws.pversion pversion, sws.pinstalldate pinstalldate, sws.lastsuccbk lastsuccbk, sws.type type

                                    from asvmtopology atp 

                                    {0}

                                    left join 
                                    (
                                        select distinct w1.id wid, w1.rhostname rhostname, w1.categoryID categoryID, w1.displayName displayname, w1.majorVersion majorVersion,
                                            w1.minorVersion minorVersion, w1.Version wversion, w1.edition edition, w1.installdate winstalldate, w1.spLvl splevel,
                                            p.id pid, p.name pname, p.version pversion, p.installdate pinstalldate, n.exectime lastsuccbk, n.type type
                                        from tbl_wcf_swInfo w1 
                                        inner join
                                            (select rhostname, max(updateTime) ut from tbl_wcf_swInfo group by rhostname) utw on utw.ut = w1.updatetime and w1.rhostname = utw.rhostname

                                        inner join asvmtopology atp on atp.phost = w1.rhostname

                                        left join tbl_wcf_swpatchInfo p on p.id = w1.id

                                        left join 
                                            (select ah.rhostname nodename, s.type type, max(s.endtime) exectime 
                                            from astpses s
                                            inner join {1} p on s.srchostid = p.id 
                                            inner join ashost ah on ah.rhostname = dbo.GetNodeName(p.path) and ((ah.networktype&0x400) = 0x400)

                                            inner join asjob j on s.jobid = j.id and j.type in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) and s.status in (1, 4) 
                                            group by ah.rhostname, s.type) n

                                            on n.nodename = w1.rhostname and n.exectime >= ? and n.exectime < ?

                                        where w1.categoryID = 900

                                    ) sws on sws.rhostname = atp.phost

                                    {2}
                                ", leftJoinSql, dbType == DatabaseType.SQLSERVER ? "aspathname" : "aspath.dbo.aspathname", phostWhereSql);

                        if (!string.IsNullOrEmpty(leftJoinSql))
                        {
                            AddNodeFilterParameters(command, nodeFilter);
                        }

                        // Placeholder order is join filter, then from and to inside the software
                        // subquery, then the name pattern, matching the order the parameters are
                        // added.
                        command.Parameters.Add(new OdbcParameter("@from", from));
                        command.Parameters.Add(new OdbcParameter("@to", to));
                        if (!string.IsNullOrEmpty(phostWhereSql))
                        {
                            command.Parameters.Add(new OdbcParameter("@phostname", GetNodesPattern(nodeFilter.NamePattern)));
                        }
                        TraceOdbcCommand(command);
                        dbConnection.Open();

                        // Maps each application to the patches collected for it; the lists become
                        // InstallHistory once all rows are read.
                        Dictionary<NodeAppInfo, List<NodeAppInfo>> patchDics = new Dictionary<NodeAppInfo, List<NodeAppInfo>>();
                        OdbcDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            NodeAppInfo nodeApp = null;                                                    

                            int vmType = GetInt32(reader, "vmtype");
                            string nodeName = GetString(reader, "rhostname");
                            int majorVersion = GetInt32(reader, "majorVersion");
                            int minorVersion = GetInt32(reader, "minorVersion");
                            DateTime lastsuccbk = GetDateTime(reader, "lastsuccbk");
                            int superPackLvl = GetInt32(reader, "splevel");

                            // Rows for the same host, VM type and major version merge into the
                            // first application created for them.
                            nodeApp = FindVMNodeAppInfo(apps, nodeName, (VMType)vmType, majorVersion, minorVersion);
                            // Can return null. In that case the application and its patches carry
                            // no agent, and LastSuccessfulBackup is never raised.
                            AgentInformation linuxAgent = FindRelevantAgent(linuxAgents, nodeName, AgentType.VMInstant);

                            if (nodeApp == null)
                            {
                                // Initialize the node app from SWInfo table
                                nodeApp = new NodeAppInfo();
                                nodeApp.NodeName = nodeName;
                                nodeApp.SoftwareID = GetInt32(reader, "wid");
                                nodeApp.MajorVersion = majorVersion;
                                nodeApp.MinorVersion = minorVersion;
                                nodeApp.ApplicationName = GetString(reader, "displayname");
                                nodeApp.Edition = GetString(reader, "edition");
                                nodeApp.Version = GetString(reader, "wversion");
                                nodeApp.InstallTime = GetDateTime(reader, "winstallDate");
                                nodeApp.Agent = linuxAgent;
                                nodeApp.SPLevel = superPackLvl;
                                // ServicePack is taken from pname of the row that creates the
                                // application; later rows for it leave this value unchanged.
                                if (string.IsNullOrEmpty(nodeApp.ServicePack))
                                {
                                    nodeApp.ServicePack = GetString(reader, "pname");
                                }
                                nodeApp.EvteToType = (VMType)vmType;

                                apps.Add(nodeApp);

                                patchDics[nodeApp] = new List<NodeAppInfo>();
                            }

                            // The latest backup time across the application's rows is kept, and
                            // only when a matching VMInstant agent exists. Without one it stays
                            // DateTime.MinValue even if a backup row was joined.
                            if (linuxAgent != null && lastsuccbk > nodeApp.LastSuccessfulBackup)
                            {
                                nodeApp.LastSuccessfulBackup = lastsuccbk;
                            }

                            bool bInvalid = false;
                            string pversion = string.Empty;
                            // If reading pversion throws, the row is marked invalid and adds no
                            // patch. A null or empty pversion falls back to the application's
                            // version.
                            try
                            {
                                if (reader["pversion"] is DBNull || string.IsNullOrEmpty(reader["pversion"].ToString()))
                                {
                                    pversion = nodeApp.Version;
                                }
                                else
                                {
                                    pversion = GetString(reader, "pversion");
                                }
                            }
                            catch
                            {
                                bInvalid = true;
                            }

                            // Stays DateTime.Now if reading pinstallDate throws; a null value
                            // takes the application's install time instead.
                            DateTime pinstalltime = DateTime.Now;
                            if (!bInvalid)
                            {
                                try
                                {
                                    if (reader["pinstallDate"] is DBNull)
                                    {
                                        pinstalltime = nodeApp.InstallTime;
                                    }
                                    else
                                    {
                                        pinstalltime = GetDateTime(reader, "pinstallDate");
                                    }
                                }
                                catch { }
                            }

                            string superpackLvl = string.Empty;
                            try
                            {
                                // pname names the patch; when it is empty, the patch takes the
                                // application name instead.
                                superpackLvl = GetString(reader, "pname");
                            }
                            catch { }

                            if (!bInvalid)
                            {
                                NodeAppInfo patch = new NodeAppInfo();
                                patch.NodeName = nodeName;
                                patch.SoftwareID = nodeApp.SoftwareID;
                                patch.AppType = nodeApp.AppType;
                                patch.ApplicationName = string.IsNullOrEmpty(superpackLvl) ? nodeApp.ApplicationName : superpackLvl;
                                patch.ServicePack = superpackLvl;
                                patch.Edition = nodeApp.Edition;
                                patch.MajorVersion = nodeApp.MajorVersion;
                                patch.MinorVersion = nodeApp.MinorVersion;
                                patch.Version = pversion;
                                patch.InstallTime = pinstalltime;
                                patch.Agent = linuxAgent;
                                // DateTime is a value type, so the patch keeps the backup time
                                // known when this row was read; later rows that raise the
                                // application's value do not change it.
                                patch.LastSuccessfulBackup = nodeApp.LastSuccessfulBackup;
                                patch.SPLevel = nodeApp.SPLevel;
                                patch.EvteToType = nodeApp.EvteToType;

                                if (!patchDics.ContainsKey(nodeApp))
                                {
                                    patchDics[nodeApp] = new List<NodeAppInfo>();
                                }

                                // Only the first patch per service-pack name is kept, so later
                                // rows with the same name but another version or install date are
                                // dropped.
                                if (!FindVMPatch(patchDics[nodeApp], patch))
                                {
                                    patchDics[nodeApp].Add(patch);
                                }
                            }
                        }
                        reader.Close();

                        foreach (NodeAppInfo app in apps)
                        {
                            // InstallHistory keeps the order in which patches were first read; the
                            // query has no ORDER BY, so that order is whatever the database
                            // returns.
                            app.InstallHistory = patchDics[app].ToArray();
                        }
                    }   // using connection
                }   // using impersonate()
            }
            finally {
                ASTrace.Trace(ASEvents.V000005, new object[] { MethodBase.GetCurrentMethod() });
            }
            return apps;
        }

        /// <summary>
        /// Matches node names ignoring case, plus exact VM type and major version, and returns the
        /// first match or null. minorVersion is passed in but not compared, so rows that differ
        /// only in minor version share one application.
        /// </summary>
        private NodeAppInfo FindVMNodeAppInfo(IList<NodeAppInfo> apps, string nodeName, VMType vmType, int majorVersion, int minorVersion)
        {
            foreach (NodeAppInfo app in apps)
            {
                if (string.Compare(app.NodeName, nodeName, true) == 0)
                {
                    if (app.EvteToType == vmType && app.MajorVersion == majorVersion)
                    {
                        return app;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true when an entry with the same node name ignoring case, the same VM type and
        /// an identical ServicePack string is already present. An empty list returns false at once.
        /// </summary>
        private bool FindVMPatch(IList<NodeAppInfo> patches, NodeAppInfo patch)
        {
            if (patches.Count == 0)
            {
                return false;
            }
            foreach (NodeAppInfo info in patches)
            {
                if (string.Compare(info.NodeName, patch.NodeName, true) == 0)
                {
                    if (info.EvteToType == patch.EvteToType && info.ServicePack == patch.ServicePack)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}

/*
 * Lists virtualization-related nodes and per-VM backup status from the backup database over ODBC.
 * Each public method follows the same path: enter the disposable scope returned by Impersonate,
 * open an OdbcConnection built from the shared connectionString, and assemble SQL text with
 * string.Format from fixed fragments and helper output. It then binds values to positional ?
 * markers in the order the markers appear, reads the rows, and traces V000005 in a finally block.
 * The three node-list methods build NodeInfo lists and convert them with ToBranchNodes, while
 * QueryVirtualMachineStatus maps each row to a VMR_VirtualMachineStatus. They share the instance
 * fields commandTimeOut, dbType, tierStr, versionStr and isAgentFilterEnabled, which shape the SQL
 * text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data.Odbc;
using System.Security.Principal;
using System.ServiceModel;

using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Trace;


namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        #region GetAllSoftwareNodes
        /// <summary>
        /// Returns the distinct host names found in tbl_wcf_swInfo that also join to a grouped
        /// ashost row matching the node filter. Each name becomes a NodeInfo with only Name set. No
        /// catch is present, so any ODBC exception reaches the caller after the exit trace.
        /// </summary>
        public BranchNodeInfo[] GetAllSoftwareNodes(NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            #region variables
            List<NodeInfo> nodeInfos = new List<NodeInfo>();
            // A null or empty pattern becomes "*" and is written back into the caller's
            // NodeFilter, so AddNodeFilterParameters and the caller both see "*" afterwards. For
            // example, a NamePattern of "" becomes "*".
            string patternFilter = string.IsNullOrEmpty(nodeFilter.NamePattern) ? "*" : nodeFilter.NamePattern;
            nodeFilter.NamePattern = patternFilter;
            #endregion

            try
            {
                // Opening the connection, running the query and reading every row all happen
                // inside the scope returned by Impersonate. That scope is disposed on exit,
                // including when an exception is thrown.
                using (Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        #region sql
                        string sql;
                        // Derived table h groups non-zero-topology ashost rows by rhostname and
                        // ostype and keeps a group only when at least one row has IsVisible 1 or
                        // 3. Slot {0} puts the GetNodesPatternEscape text right after the like
                        // marker, {1} takes the tier expression from tierStr, and {2} inserts the
                        // GroupFilterString output between "from ashost" and "where". The listed
                        // ostype codes are excluded in the join condition.
                        if (!isAgentFilterEnabled)
                        {
                            sql = string.Format(@"inner join 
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
                            // When isAgentFilterEnabled is set, this second form of h adds a
                            // version column built from versionStr. The join then also requires
                            // h.version to be at least the fixed threshold, so lower-version hosts
                            // drop out of the result even if they match the name and group.
                            sql = string.Format(@"inner join
                                    (select rhostname, ostype,
                                        {1} tier,
                                        {2} version 
                                    from ashost 
                                    {3}
                                    where ashost.topologyid <> 0
                                    group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.ostype not in (71,542, 720) and ww.rhostname = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(nodeFilter.Group));
                        }

                        // A negative Tier means no tier filter. A non-negative Tier appends a
                        // second marker after the like marker, so the bound values must come in
                        // the order pattern, then tier.
                        if (nodeFilter.Tier >= 0)
                        {
                            sql = string.Format("{0} and h.tier = ? ", sql);
                        }

                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        // Subquery st yields the latest updatetime per rhostname, and ww rows are
                        // kept when their updateTime equals one of those values. Fragment h then
                        // restricts hosts by name, group, tier and visibility, the categoryID
                        // condition excludes three categories, and distinct collapses the output
                        // to one row per host name.
                        cmd.CommandText = string.Format(@"SELECT distinct ww.rhostname rhostname from tbl_wcf_swInfo ww 
                                            inner join 
                                            (select rhostname, MAX(updatetime) lastupdatetime from tbl_wcf_swInfo group by rhostname) st on ww.updateTime = st.lastupdatetime
                                            {0}
                                            where ww.categoryID not in (900, 1000, 1100)", sql);
                        #endregion

                        #region Set Parameters
                        // ODBC binds ? markers by position and ignores parameter names. This call
                        // therefore has to supply values in the order the markers occur in
                        // CommandText: the name pattern, then the tier when Tier is non-negative.
                        AddNodeFilterParameters(cmd, nodeFilter);
                        #endregion

                        #region Get Result
                        // The command is traced before Open, so it is logged even when the
                        // connection cannot be opened.
                        TraceOdbcCommand(cmd);
                        conn.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();

                        while (reader.Read())
                        {
                            NodeInfo nodeInfo = new NodeInfo();
                            nodeInfo.Name = GetString(reader, "rhostname");

                            nodeInfos.Add(nodeInfo);
                        }
                        reader.Close();
                        #endregion
                    }
                }
            }
            finally
            {
                // The finally block traces the exit event whether the query succeeded or threw.
                // Because there is no catch, the exception still propagates after this trace.
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }

            // When no rows match, an empty list is passed to ToBranchNodes.
            return ToBranchNodes(nodeInfos);
        }

        #endregion

        /// <summary>
        /// Lists Hyper-V hosts from asvmtopology and splits them by whether a qualifying backup
        /// session ended inside the window from GetStartDate(notBackupDays) up to now. When backup
        /// is true, only hosts with a session in that window are returned; when it is false, only
        /// hosts without one are returned.
        /// </summary>
        public BranchNodeInfo[] GetHyperVNodes(bool backup, int notBackupDays, NodeFilter filter, BranchParameter[] parameters)
        {
            #region variables
            List<NodeInfo> nodeInfos = new List<NodeInfo>();
            // fillterSql stays empty when no group is given and Tier is negative. That emptiness
            // later decides two things: whether the simpler name-only condition filterSql2 is
            // used, and which parameters are bound.
            string fillterSql = string.Empty;

            // A group or a tier filter builds the join, with the group's filter when a group is
            // set. The tier clause is appended whenever Tier is non-negative, adding a tier marker
            // after the name pattern.
            if (!string.IsNullOrEmpty(filter.Group) || filter.Tier >= 0)
            {
                // This fragment mirrors the one in GetAllSoftwareNodes, but it joins on a.phost
                // instead of ww.rhostname and has no topologyid condition.
                fillterSql = string.Format(@"inner join 
                                (select rhostname, ostype,
                                    {1} tier
                                from ashost
                                {2} 
                                group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h 
                                    on h.ostype not in (71,542, 720) and a.phost = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
                if (filter.Tier >= 0)
                {
                    fillterSql = string.Format("{0} and h.tier = ? ", fillterSql);
                }
            }
            #endregion

            try
            {
                #region DateTime
                // The window is half-open, matching the query's exectime >= from and exectime <
                // to. For example, if GetStartDate(7) yields the start of seven days ago, a
                // session that ended yesterday falls inside the window.
                DateTime from = GetStartDate(notBackupDays);
                DateTime to = DateTime.Now;
                #endregion

                using (Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        string filterSql2 = string.Empty;
                        // Without a join fragment, the name pattern is applied directly to
                        // a.phost. Exactly one of fillterSql and filterSql2 carries the like
                        // marker, so the pattern is bound exactly once.
                        if (string.IsNullOrEmpty(fillterSql))
                        {
                            filterSql2 = string.Format("and a.phost like ? {0}", GetNodesPatternEscape());
                        }
                        
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        // Subquery n takes, per node name and session type, the latest end time of
                        // sessions with status 1 or 4 and the listed job types, limited to hosts
                        // whose networktype has bit 0x400 set. The time window sits in the left
                        // join's ON clause, so a host whose only sessions fall outside it stays in
                        // the result with a null lastsuccbktime. Slot {0} picks the path table
                        // name by dbType, {2} is the numeric HyperV value, and grouping by phost
                        // and vmtype gives one row per host.
                        cmd.CommandText = string.Format(@"SELECT distinct a.phost hostname, MAX(n.exectime) AS lastsuccbktime FROM asvmtopology a
                                            inner join (SELECT distinct phost FROM asvmtopology group by phost) b on a.phost = b.phost

                                            {1}

                                            left join 
                                            ( 
                                                select h.rhostname nodename, s.type, max(s.endtime) exectime 
                                                from astpses s
                                                inner join {0} p on s.srchostid = p.id 
                                                inner join ashost h on h.rhostname = dbo.GetNodeName(p.path) and ((h.networktype & 0x400) = 0x400)
                                                inner join asjob j on s.jobid = j.id and j.type in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) and s.status in (1, 4)   
                                                group by h.rhostname, s.type
                                            ) n
                                            on n.nodename = a.phost and n.exectime >= ? and n.exectime < ? 
                                            
                                            where a.vmtype = {2} {3}  GROUP BY a.phost, a.vmtype",
                                                                  dbType == PInvoke.ASDB.DatabaseType.MicrosoftSql ? "aspathname" : "aspath.dbo.aspathname",
                                                                  fillterSql, TransferObject.VMType.HyperV.GetHashCode(), filterSql2);
                        // Parameters are added in the order their markers occur in the text. First
                        // come the fragment's pattern and optional tier, then @from and @to, then
                        // the trailing filterSql2 pattern. For example, with no group and Tier -1,
                        // only from, to and the phost pattern are bound.
                        if (!string.IsNullOrEmpty(fillterSql))
                        {
                            AddNodeFilterParameters(cmd, filter);
                        }
                        cmd.Parameters.Add(new OdbcParameter("@from", from));
                        cmd.Parameters.Add(new OdbcParameter("@to", to));

                        if (!string.IsNullOrEmpty(filterSql2))
                        {
                            // Unlike GetAllSoftwareNodes, this method does not default NamePattern
                            // to "*" beforehand. GetNodesPattern receives the caller's value as it
                            // is.
                            cmd.Parameters.Add(new OdbcParameter("@phostname", GetNodesPattern(filter.NamePattern)));
                        }

                        conn.Open();
                        TraceOdbcCommand(cmd);

                        // A default DateTime (DateTime.MinValue) serves as the "no backup time"
                        // marker that each row's value is compared against. Which rows equal it
                        // depends on how GetDateTime returns a null lastsuccbktime.
                        DateTime lastSuccBkTime = new DateTime();
                        OdbcDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            string phost = GetString(reader, "hostname");
                            DateTime lastBackupTime = GetDateTime(reader, "lastsuccbktime");

                            // When backup is true, hosts whose time differs from the marker are
                            // kept, meaning hosts with a session inside the window. When backup is
                            // false, hosts whose time equals the marker are kept instead.
                            if (backup)
                            {
                                if (lastBackupTime != lastSuccBkTime)
                                {
                                    nodeInfos.Add(new NodeInfo { Name = phost});
                                }
                            }
                            else
                            {
                                if (lastBackupTime == lastSuccBkTime)
                                {
                                    nodeInfos.Add(new NodeInfo { Name = phost });
                                }
                            }
                            
                        }
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }

            return ToBranchNodes(nodeInfos);
        }

        #region GetESXServerNodes

        /// <summary>
        /// Lists ESX hosts from asvmtopology that match the name, group and tier filter. No backup
        /// window or session data is involved.
        /// </summary>
        public BranchNodeInfo[] GetESXServerNodes(NodeFilter filter, BranchParameter[] parameters)
        {
            #region variables
            List<NodeInfo> nodeInfos = new List<NodeInfo>();
            string fillterSql = string.Empty;

            // The filter join for ESX hosts is built the same way as for Hyper-V: a group or a
            // tier filter builds it, and the tier clause is added whenever Tier is non-negative.
            if (!string.IsNullOrEmpty(filter.Group) || filter.Tier >= 0)
            {
                fillterSql = string.Format(@"inner join 
                                (select rhostname, ostype,
                                    {1} tier
                                from ashost
                                {2} 
                                group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h 
                                    on h.ostype not in (71,542, 720) and a.phost = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
                if (filter.Tier >= 0)
                {
                    fillterSql = string.Format("{0} and h.tier = ? ", fillterSql);
                }
            }
            #endregion

            try
            {
                using (Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        string filterSql2 = string.Empty;
                        // As in GetHyperVNodes, the direct a.phost name condition is used only
                        // when no join fragment was built, so the pattern marker appears exactly
                        // once.
                        if (string.IsNullOrEmpty(fillterSql))
                        {
                            filterSql2 = string.Format("and a.phost like ? {0}", GetNodesPatternEscape());
                        }
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        // Slot {1} receives the numeric ESX value of VMType, and the optional
                        // filterSql2 condition is appended after the vmtype test. Distinct yields
                        // one row per host name.
                        cmd.CommandText = string.Format(@"SELECT distinct a.phost hostname FROM asvmtopology a
                                            inner join (SELECT distinct phost FROM asvmtopology group by phost) b on a.phost = b.phost
                                            {0}
                                            where a.vmtype = {1} {2}", fillterSql, VMType.ESX.GetHashCode(), filterSql2);

                        // The binding order follows the marker order in the text: the fragment's
                        // pattern and optional tier first, or else only the trailing a.phost
                        // pattern.
                        if (!string.IsNullOrEmpty(fillterSql))
                        {
                            AddNodeFilterParameters(cmd, filter);
                        }
                        if (!string.IsNullOrEmpty(filterSql2))
                        {
                            cmd.Parameters.Add(new OdbcParameter("@phostname", GetNodesPattern(filter.NamePattern)));
                        }

                        
                        conn.Open();
                        TraceOdbcCommand(cmd);

                        OdbcDataReader reader = cmd.ExecuteReader();
                        // Each returned row becomes a NodeInfo carrying only the host name.
                        while (reader.Read())
                        {
                            string phost = GetString(reader, "hostname");
                            nodeInfos.Add(new NodeInfo { Name = phost });
                        }
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }

            return ToBranchNodes(nodeInfos);
        }

        #endregion

        #region QueryVirtualMachineStatus

        /// <summary>
        /// Returns one status row per VM whose topology phost equals vmHostingServer. The row
        /// carries host, virtual center, proxy, type, OS, last backup time and status, most recent
        /// recovery type, and recovery point count and latest time. The inner join on inr means
        /// only VMs with backup history in the node tables are returned.
        /// </summary>
        public VMR_VirtualMachineStatus[] QueryVirtualMachineStatus(Int64 branchId, string vmHostingServer)
        {
            // The entry event V000004 is traced before the try block and pairs with the exit event
            // V000005 in the finally block.
            ASTrace.Trace(ASEvents.V000004, System.Reflection.MethodBase.GetCurrentMethod());
            try
            {
                using (Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;

                        // The two command texts are identical except for how the path table is
                        // qualified, which is chosen by dbType. In both, slot {0} is filled with
                        // an empty string.
                        if (dbType == PInvoke.ASDB.DatabaseType.MicrosoftSql)
                        {
                            cmd.CommandText = string.Format(@"select distinct dbo.GetNodeName(v.vmname) vmname, vt.phost, vt.VirtualCenterName, v.vcbproxyserver,
                                                                v.vmtype, v.ostype, inr.lastBackupTime, inr.mostRecentStatus, inr.sessType, inr.appType,
                                                                asnode4rp.rpnumber, asnode4rp.mst_rpt 
                                                            from asvmware v
                                                            --to get most recent recovery type / last backup time / most recent status
                                                            --if the vm has never backuped, we filter it out.
                                                            inner join
                                                                --get the most recent masterjobid & commonjobid & last backup time & most recent status
                                                                (select last.nodename, last.lastBackupTime, last.mostRecentStatus, r2.type sessType, r2.appType 
                                                                from
                                                                    (select distinct dbo.GetNodeName(node4last.nodename) nodename, node4last.exectime lastBackupTime, 
                                                                        node4last.status mostRecentStatus 
                                                                    from asnode node4last
                                                                    inner join
                                                                        (select dbo.GetNodeName(nodename) nodename, max(exectime) lbt 
			                                                            from asnode 
			                                                            inner join asjob on asjob.id = asnode.masterjobid and asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
			                                                            inner join asjobmap on asjobmap.masterslaveflag = asnode.masterjobid
			                                                            inner join aspathname on dbo.GetNodeName(aspathname.path) = dbo.GetNodeName(asnode.nodename)
			                                                            inner join astpses on astpses.srchostid = aspathname.id and asjobmap.jobid = astpses.jobid and astpses.type in (108, 111, 110)
			                                                            group by dbo.GetNodeName(nodename)) r1
                                                                        on dbo.GetNodeName(node4last.nodename) = r1.nodename and r1.lbt = node4last.exectime
                                                                    ) last--most recent status

                                                                left join
                                                                    (select nr.nodename, n.exectime, n.masterjobid, n.commonjobid 
                                                                    from asnode n
                                                                    inner join
                                                                    (select dbo.GetNodeName(nodename) nodename, max(exectime) exectime 
                                                                        from asnode 
                                                                        inner join asjob on asjob.id = asnode.masterjobid
                                                                        inner join asjobmap on asjobmap.masterslaveflag = asnode.masterjobid
                                                                        inner join aspathname on dbo.GetNodeName(aspathname.path) = dbo.GetNodeName(asnode.nodename)
                                                                        inner join astpses on astpses.srchostid = aspathname.id and asjobmap.jobid = astpses.jobid and astpses.type in (108, 111, 110) 
                                                                    where asnode.status in (1, 4) and asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) 
                                                                    group by dbo.GetNodeName(nodename))nr
                                                                        on nr.nodename = dbo.GetNodeName(n.nodename) and nr.exectime = n.exectime
                                                                    )rplast on rplast.nodename = last.nodename

                                                                --get most recent recovery type
                                                                --we use left join due to failed backup job may not create session data
                                                                left join 
                                                                    (select distinct dbo.GetNodeName(v1.vmname) vmname, g.appType, jm.masterslaveflag, jm.commonjobid, s.type
                                                                    from asvmware v1
                                                                    inner join aspathname path on dbo.GetNodeName(v1.vmname) = dbo.GetNodeName(path.Path)
                                                                    inner join astpses s on s.srchostid = path.Id and s.type in (108, 111, 110)
                                                                    inner join assguid g on g.sessid = s.id
                                                                    inner join asjobmap jm on jm.jobid = s.jobid
                                                                    ) r2
                                                                    on r2.vmname = rplast.nodename and r2.masterslaveflag = rplast.masterjobid and r2.commonjobid = rplast.commonjobid
                                                                ) inr
                                                                on inr.nodename = dbo.GetNodeName(v.vmname)

                                                            left join asvmtopology vt on dbo.GetNodeName(v.vmname) = dbo.GetNodeName(vt.vmname)

                                                            --to get recovery point num / most recent recovery point
                                                            --due to one vm may have not recovery point, so we use left join.
                                                            left join
                                                                (select dbo.GetNodeName(nodename) nodename, count(distinct exectime) rpnumber, max(exectime) mst_rpt
                                                                    from asnode 
                                                                    inner join asjob on asjob.id = asnode.masterjobid 
                                                                    inner join asjobmap on asjobmap.masterslaveflag = asnode.masterjobid
                                                                    inner join aspathname on dbo.GetNodeName(aspathname.path) = dbo.GetNodeName(asnode.nodename)
                                                                    inner join astpses on astpses.srchostid = aspathname.id and asjobmap.jobid = astpses.jobid and astpses.type in (108, 111, 110) 
                                                                where asnode.status in (1, 4) and asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
                                                                group by dbo.GetNodeName(nodename)) asnode4rp on dbo.GetNodeName(v.vmname) = asnode4rp.nodename
                                                            {0}
                                                            where vt.phost = ?
                                                            order by vmname", "");
                        }
                        else
                        {
                            cmd.CommandText = string.Format(@"select distinct dbo.GetNodeName(v.vmname) vmname, vt.phost, vt.VirtualCenterName, v.vcbproxyserver,
                                                                v.vmtype, v.ostype, inr.lastBackupTime, inr.mostRecentStatus, inr.sessType, inr.appType,
                                                                asnode4rp.rpnumber, asnode4rp.mst_rpt 
                                                            from asvmware v
                                                            --to get most recent recovery type / last backup time / most recent status
                                                            --if the vm has never backuped, we filter it out.
                                                            inner join
                                                                --get the most recent masterjobid & commonjobid & last backup time & most recent status
                                                                (select last.nodename, last.lastBackupTime, last.mostRecentStatus, r2.type sessType, r2.appType 
                                                                from
                                                                    (select distinct dbo.GetNodeName(node4last.nodename) nodename, node4last.exectime lastBackupTime, 
                                                                        node4last.status mostRecentStatus 
                                                                    from asnode node4last
                                                                    inner join
                                                                        (select dbo.GetNodeName(nodename) nodename, max(exectime) lbt 
			                                                            from asnode 
			                                                            inner join asjob on asjob.id = asnode.masterjobid and asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
			                                                            inner join asjobmap on asjobmap.masterslaveflag = asnode.masterjobid
			                                                            inner join aspath.dbo.aspathname on dbo.GetNodeName(aspath.dbo.aspathname.path) = dbo.GetNodeName(asnode.nodename)
			                                                            inner join astpses on astpses.srchostid = aspath.dbo.aspathname.id and asjobmap.jobid = astpses.jobid and astpses.type in (108, 111, 110)
			                                                            group by dbo.GetNodeName(nodename)) r1
                                                                        on dbo.GetNodeName(node4last.nodename) = r1.nodename and r1.lbt = node4last.exectime
                                                                    ) last--most recent status

                                                                left join
                                                                    (select nr.nodename, n.exectime, n.masterjobid, n.commonjobid 
                                                                    from asnode n
                                                                    inner join
                                                                    (select dbo.GetNodeName(nodename) nodename, max(exectime) exectime 
                                                                        from asnode 
                                                                        inner join asjob on asjob.id = asnode.masterjobid
                                                                        inner join asjobmap on asjobmap.masterslaveflag = asnode.masterjobid
                                                                        inner join aspath.dbo.aspathname on dbo.GetNodeName(aspath.dbo.aspathname.path) = dbo.GetNodeName(asnode.nodename)
                                                                        inner join astpses on astpses.srchostid = aspath.dbo.aspathname.id and asjobmap.jobid = astpses.jobid and astpses.type in (108, 111, 110) 
                                                                    where asnode.status in (1, 4) and asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) 
                                                                    group by dbo.GetNodeName(nodename))nr
                                                                        on nr.nodename = dbo.GetNodeName(n.nodename) and nr.exectime = n.exectime
                                                                    )rplast on rplast.nodename = last.nodename

                                                                --get most recent recovery type
                                                                --we use left join due to failed backup job may not create session data
                                                                left join 
                                                                    (select distinct dbo.GetNodeName(v1.vmname) vmname, g.appType, jm.masterslaveflag, jm.commonjobid, s.type
                                                                    from asvmware v1
                                                                    inner join aspath.dbo.aspathname path on dbo.GetNodeName(v1.vmname) = dbo.GetNodeName(path.Path)
                                                                    inner join astpses s on s.srchostid = path.Id and s.type in (108, 111, 110)
                                                                    inner join assguid g on g.sessid = s.id
                                                                    inner join asjobmap jm on jm.jobid = s.jobid
                                                                    ) r2
                                                                    on r2.vmname = rplast.nodename and r2.masterslaveflag = rplast.masterjobid and r2.commonjobid = rplast.commonjobid
                                                                ) inr
                                                                on inr.nodename = dbo.GetNodeName(v.vmname)

                                                            left join asvmtopology vt on dbo.GetNodeName(v.vmname) = dbo.GetNodeName(vt.vmname)

                                                            --to get recovery point num / most recent recovery point
                                                            --due to one vm may have not recovery point, so we use left join.
                                                            left join
                                                                (select dbo.GetNodeName(nodename) nodename, count(distinct exectime) rpnumber, max(exectime) mst_rpt
                                                                    from asnode 
                                                                    inner join asjob on asjob.id = asnode.masterjobid 
                                                                    inner join asjobmap on asjobmap.masterslaveflag = asnode.masterjobid
                                                                    inner join aspath.dbo.aspathname on dbo.GetNodeName(aspath.dbo.aspathname.path) = dbo.GetNodeName(asnode.nodename)
                                                                    inner join astpses on astpses.srchostid = aspath.dbo.aspathname.id and asjobmap.jobid = astpses.jobid and astpses.type in (108, 111, 110) 
                                                                where asnode.status in (1, 4) and asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
                                                                group by dbo.GetNodeName(nodename)) asnode4rp on dbo.GetNodeName(v.vmname) = asnode4rp.nodename
                                                            {0}
                                                            where vt.phost = ?
                                                            order by vmname", "");
                        }
                        // The query's only marker is vt.phost = ?. A null host name is sent as
                        // DBNull.Value rather than as a CLR null.
                        cmd.Parameters.Add(new OdbcParameter("@phost", (object)vmHostingServer ?? DBNull.Value));

                        // As in GetAllSoftwareNodes, the command is traced before the connection
                        // is opened.
                        TraceOdbcCommand(cmd);
                        conn.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();
                        List<VMR_VirtualMachineStatus> returnValue = new List<VMR_VirtualMachineStatus>();
                        while (reader.Read())
                        {
                            VMR_VirtualMachineStatus aRow = new VMR_VirtualMachineStatus();
                            aRow.NodeName = GetString(reader, "vmname");
                            aRow.PhysicalMachine = GetString(reader, "phost");
                            aRow.VirtualCenter = GetString(reader, "VirtualCenterName");
                            // Only a vmtype of 0 maps to ESX; every other value, including any
                            // unexpected one, is treated as HyperV.
                            aRow.Type = GetInt16(reader, "vmtype") == 0 ? VMType.ESX : VMType.HyperV;
                            // Hyper-V rows always get an empty Proxy. ESX rows take vcbproxyserver
                            // from the VM row.
                            if (aRow.Type == VMType.HyperV)
                            {
                                aRow.Proxy = string.Empty;
                            }
                            else
                            {
                                aRow.Proxy = GetString(reader, "vcbproxyserver");
                            }

                            aRow.OSType = GetInt16(reader, "ostype");
                            // appType comes through the r2 left join. It is null when no session
                            // and guid row matched the VM's most recent master and common job, and
                            // IsBackupDataValid records whether a value was found.
                            if (reader["appType"] is DBNull || reader["appType"] == null)
                            {
                                aRow.IsBackupDataValid = false;
                            }
                            else
                            {
                                aRow.IsBackupDataValid = true;
                            }
                            short appType = GetInt16(reader, "appType");
                            GetInt16(reader, "sessType");
                            // The appType mapping is: 1 or 3 gives Ridr, 2 gives InstantVM, and
                            // any other value gives FileLevel. For example, appType 3 yields Ridr.
                            // A null appType lands in FileLevel only if GetInt16 returns a value
                            // outside 1 to 3 for null.
                            if (appType == 1 || appType == 3)
                            {
                                aRow.MostRecentRecoveryType = VMRecoveryType.Ridr;
                            }
                            else if (appType == 2)
                            {
                                aRow.MostRecentRecoveryType = VMRecoveryType.InstantVM;
                            }
                            else
                            {
                                aRow.MostRecentRecoveryType = VMRecoveryType.FileLevel;
                            }
                           
                            // rpnumber and mst_rpt come from the asnode4rp left join and are null
                            // for a VM with no recovery points. The values set here then depend on
                            // how GetInt32 and GetDateTime handle null.
                            aRow.RecoveryPointNum = GetInt32(reader, "rpnumber");
                            aRow.LastBackupTime = GetDateTime(reader, "lastBackupTime");
                            aRow.MostRecentRecoveryPoint = GetDateTime(reader, "mst_rpt");
                            
                            // The integer status is cast to JSStatusExtention without a range
                            // check, so a value outside the enum's defined members passes through
                            // unchanged.
                            aRow.MostRecentStatus = (JSStatusExtention)GetInt32(reader, "mostRecentStatus");
                            returnValue.Add(aRow);
                        }
                        reader.Close();
                        // The array is returned from inside both using blocks. The connection and
                        // impersonation scope are disposed first, and the finally trace runs after
                        // that.
                        return returnValue.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        #endregion

    }
}

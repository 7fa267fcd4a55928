/*
 * Provides part of the database service. It decodes a packed file-duration value, builds and runs
 * an ODBC query that reports per-virtual-machine backup status, reads and writes the SRM probe
 * schedule under the local-machine registry, starts and polls an external prober through named
 * events, and lists catalog-merge exclusion rows. Database and registry work runs inside the
 * Impersonate() scope. The schedule reader and writer take the same named mutex, so a read and a
 * write of the schedule don't interleave. Most entry points trace V000004 on entry and V000005 in
 * a finally on exit, and they report backend failures through ReportError with BackendCannotSyn.
 */
namespace ObmeLix.CommunicationFoundation.Impl
{
    using ObmeLix.CommunicationFoundation.Contract;
    using ObmeLix.CommunicationFoundation.PInvoke;
    using ObmeLix.CommunicationFoundation.PInvoke.cstool;
    using ObmeLix.CommunicationFoundation.TransferObject;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Data.Odbc;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;
    using Trace = ObmeLix.CommunicationFoundation.Trace.ASTrace;
    using Events = ObmeLix.CommunicationFoundation.Trace.ASEvents;
    using ItemType = ObmeLix.CommunicationFoundation.TransferObject.VMType;

    public partial class DBServicePInvokeImpl
    {
        #region SRM
        /// <summary>
        /// Unpacks one int into three fields: bits 24-31 give the year, bits 16-23 the month, and
        /// the low 16 bits the day. For example, 0x01020005 yields year 1, month 2 and day 5.
        /// </summary>
        private void ParseFileDuration(int duration, ref int year, ref int month, ref int day)
        {
            // A zero duration clears all three outputs and returns early. The shifts below would
            // also produce zeros for this input.
            if (duration == 0)
            {
                year = 0;
                month = 0;
                day = 0;
                return;
            }
            // The shift is arithmetic, but the 0xff mask keeps year and month in 0..255 even when
            // the input is negative.
            year = (duration >> 24) & 0x000000ff;
            month = (duration >> 16) & 0x000000ff;
            // The day keeps all 16 low bits, so it can range up to 65535 rather than being limited
            // to a calendar day.
            day = duration & 0x0000ffff;
        }

        /// <summary>
        /// Fills year, month and day from GetUnchangeFilesTimeCfg and wraps them in a one-element
        /// array tagged with LocalBranchName. The parameters argument is not read here, so the
        /// result always describes the local branch only.
        /// </summary>
        public UnchangedFileDuration[] GetUnchangedFileDuration(BranchParameter[] parameters)
        {
            long secondsCount = 0;
            int year = 0, month = 0, day = 0;
            // Only year, month and day from this call reach the result; secondsCount is not part
            // of the returned object.
            GetUnchangeFilesTimeCfg(ref secondsCount, ref year, ref month, ref day);
            return new UnchangedFileDuration[] { new UnchangedFileDuration { BranchName = LocalBranchName, Year = year, Month = month, Day = day } };
        }
        #endregion

        #region VMRestore

        /// <summary>
        /// Returns one status row per virtual machine or config file that had a backup run inside
        /// the window from GetStartDate(days) up to now. The filter restricts node names, group and
        /// tier, and type selects which kinds of item are returned.
        /// </summary>
        public VMR_VirtualMachineStatus[] VMR_QueryVirtualMachineStatus(NodeFilter filter, int days, ItemType type, BranchParameter[] parameters)
        {
            DateTime from;
            DateTime to;
            string additionalClause;

            Trace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());
            // The window is half-open: the SQL compares exectime >= from and < to, and all three
            // date pairs below use these same two values.
            from = GetStartDate(days);
            to = DateTime.Now;
            // Both variants join the visible hosts (IsVisible 1 or 3 on at least one ashost row
            // per rhostname) and match the node name with a LIKE placeholder. The agent-filter
            // variant also exposes the version column so it can be tested.
            if (!isAgentFilterEnabled)
            {
                // {0} receives GetNodesPatternEscape() after the LIKE ?, {1} the tier expression,
                // and {2} the group filter. Because this clause is placed at the end of the main
                // query, its placeholders come after the six date placeholders.
                additionalClause = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost {2} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(v.vmname) = h.rhostname and h.rhostname like ? {0}",
                                    GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                // Same join as the branch above, plus a version column. Hosts whose version is
                // below 12.00005 are excluded. The format indexes shift by one here, so {3} is the
                // group filter.
                additionalClause = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost {3} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(v.vmname) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005",
                                    GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            // The tier placeholder is appended after the LIKE placeholder, so any bound tier value
            // must follow the node-name pattern in the parameter list. Tier values below zero add
            // no clause.
            if (filter.Tier >= 0)
            {
                additionalClause = string.Format("{0} and h.tier = ? ", additionalClause);
            }

            try
            {
                // The impersonation scope covers opening the connection and reading every row, so
                // all database access runs under that identity.
                using (Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {                            
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        // The two query texts differ only in how aspathname is referenced: plain
                        // in the MSSQL branch and as aspath.dbo.aspathname otherwise. Any change
                        // to one query must be made to both.
                        if (dbType == ObmeLix.CommunicationFoundation.PInvoke.ASDB.DatabaseType.MSSQL)
                        {
                            #region sql statement for MSSQL
                            // In this query, "last" finds each node's newest run of the listed job
                            // types across all time, then keeps it only if that run falls inside
                            // the window. A VM whose newest run predates the window therefore gets
                            // no row at all. "rplast" picks the newest status 1 or 4 run, again
                            // window-checked, and "r2" attaches its session type and appType
                            // through a left join. "asnode4rp" counts distinct in-window run times
                            // for rpnumber and takes their maximum for mst_rpt.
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
                                                                        on dbo.GetNodeName(node4last.nodename) = r1.nodename and r1.lbt = node4last.exectime and node4last.exectime >= ? and node4last.exectime < ?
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
                                                                        on nr.nodename = dbo.GetNodeName(n.nodename) and nr.exectime = n.exectime and n.exectime >= ? and n.exectime < ?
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
                                                                where asnode.status in (1, 4) and asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) and asnode.exectime >= ? and asnode.exectime < ?
                                                                group by dbo.GetNodeName(nodename)) asnode4rp on dbo.GetNodeName(v.vmname) = asnode4rp.nodename
                                                            {0}
                                                            order by vmname", additionalClause);
                            #endregion
                        }
                        else
                        {
                            // This is the non-MSSQL counterpart of the query above. Its structure
                            // and placeholder order must stay identical to that query, because the
                            // same parameters are bound to both.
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
                                                                        on dbo.GetNodeName(node4last.nodename) = r1.nodename and r1.lbt = node4last.exectime and node4last.exectime >= ? and node4last.exectime < ?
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
                                                                        on nr.nodename = dbo.GetNodeName(n.nodename) and nr.exectime = n.exectime and n.exectime >= ? and n.exectime < ?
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
                                                                where asnode.status in (1, 4) and asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) and asnode.exectime >= ? and asnode.exectime < ?
                                                                group by dbo.GetNodeName(nodename)) asnode4rp on dbo.GetNodeName(v.vmname) = asnode4rp.nodename
                                                            {0}
                                                            order by vmname", additionalClause);
                        }

                        // The command text is logged before any parameters are added, so the trace
                        // shows the SQL with its ? markers and no bound values.
                        TraceOdbcCommand(cmd);

                        conn.Open();

                        // ODBC binds parameters by position, not by name, so the @f/@t names here
                        // carry no meaning. The pairs must be added in query order: the "last"
                        // window, then "rplast", then "asnode4rp".
                        cmd.Parameters.Add(new OdbcParameter("@f1", from));
                        cmd.Parameters.Add(new OdbcParameter("@t1", to));
                        cmd.Parameters.Add(new OdbcParameter("@f2", from));
                        cmd.Parameters.Add(new OdbcParameter("@t2", to));
                        cmd.Parameters.Add(new OdbcParameter("@f3", from));
                        cmd.Parameters.Add(new OdbcParameter("@t3", to));
                        // This call appends the parameters for additionalClause after the six
                        // dates. Whatever it adds must follow the order of the ? markers there:
                        // the LIKE pattern first, then the tier when Tier >= 0.
                        AddNodeFilterParameters(cmd, filter);

                        OdbcDataReader reader = cmd.ExecuteReader();
                        List<VMR_VirtualMachineStatus> l = new List<VMR_VirtualMachineStatus>();

                        while (reader.Read())
                        {
                            VMR_VirtualMachineStatus item = new VMR_VirtualMachineStatus();
                            item.NodeName = GetString(reader, "vmname");
                            item.PhysicalMachine = GetString(reader, "phost");
                            item.VirtualCenter = GetString(reader, "VirtualCenterName");
                            // A vmtype of 0 maps to VirtualMachine, and any other value maps to
                            // ConfigFile. Only these two types are ever assigned to an item.
                            item.Type = GetInt16(reader, "vmtype") == 0 ? ItemType.VirtualMachine : ItemType.ConfigFile;
                            if (item.Type == ItemType.ConfigFile)
                            {
                                // force proxy to be empty string when the type is Config File
                                item.Proxy = string.Empty;
                            }
                            else
                            {
                                item.Proxy = GetString(reader, "vcbproxyserver");
                            }

                            item.OSType = GetInt16(reader, "ostype");

                            // appType comes from the left-joined r2. It is empty when rplast found
                            // no in-window status 1 or 4 run, or when that run has no session
                            // rows. For example, a VM with an in-window run but no matching
                            // session gets IsBackupDataValid false.
                            if (reader["appType"] == null
                                || reader["appType"] is DBNull)
                            {
                                item.IsBackupDataValid = false;
                            }
                            else
                            {
                                item.IsBackupDataValid = true;
                            }

                            const short ctFull = 1;
                            const short ctIncrem = 2;
                            const short ctDiff = 3;

                            short appType = GetInt16(reader, "appType");
                            short sessType = GetInt16(reader, "sessType");

                            // appType 1 (full) and 3 (differential) both map to Full, 2 maps to
                            // Incremental, and any other code maps to Others.
                            if (appType == ctFull || appType == ctDiff)
                            {
                                item.MostRecentRecoveryType = VMRecoveryType.Full;
                            }
                            else if (appType == ctIncrem)
                            {
                                item.MostRecentRecoveryType = VMRecoveryType.Incremental;
                            }
                            else
                            {
                                item.MostRecentRecoveryType = VMRecoveryType.Others;
                            }

                            // This override runs after the mapping above, so an item without valid
                            // backup data always ends up NotAvailable, whatever GetInt16 returned
                            // for the empty appType.
                            if (!item.IsBackupDataValid)
                            {
                                item.MostRecentRecoveryType = VMRecoveryType.NotAvailable;
                            }

                            // rpnumber and mst_rpt come from a left join, so a VM with no status 1
                            // or 4 run in the window has no value in these columns. This applies
                            // even though it still appears through its last run.
                            item.RecoveryPointNum = GetInt32(reader, "rpnumber");
                            item.LastBackupTime = GetDateTime(reader, "lastBackupTime");
                            item.MostRecentRecoveryPoint = GetDateTime(reader, "mst_rpt");

                            // The raw status integer is cast directly to JSStatusExtention with no
                            // range check, so any code the database holds passes through
                            // unchanged.
                            item.MostRecentStatus = (JSStatusExtention)GetInt32(reader, "mostRecentStatus");

                            l.Add(item);
                        }

                        // The reader is closed before either return. The connection itself is
                        // disposed by the enclosing using block.
                        reader.Close();

                        // directly returning
                        if (type == ItemType.VirtualMachineAndConfigFile)
                        {
                            return l.ToArray();
                        }

                        // Items are filtered by exact type match. Since items are only ever
                        // VirtualMachine or ConfigFile, any other requested type returns an empty
                        // array.
                        return l.Where(item => item.Type == type).ToArray();

                    }
                }
            }
            finally
            {
                // The exit trace runs on every path, including when the query throws.
                Trace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        #endregion

        #region Setting

        /// <summary>
        /// Reads the probe start time and interval from the registry while holding the shared SRM
        /// mutex. A missing key or value, a wrong value kind, or an invalid date is reported as
        /// BackendCannotSyn. If the mutex wait times out, the method skips the read and returns
        /// null without reporting an error.
        /// </summary>
        SRMConfiguration IDBService.GetSRMConfiguration()
        {
            Trace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());

            try
            {
                using (Impersonate())
                {
                    Mutex srmMutex = null;
                    bool srmMutexOwned = false;
                    try
                    {
                        // The mutex is named, so other processes that open srmSettingMutexName
                        // share it. Passing false means it is created without being owned, and
                        // ownership comes only from the wait below.
                        srmMutex = new Mutex(false, srmSettingMutexName);
                        // The wait is bounded by srmWaitTimeout. A false result leaves
                        // srmMutexOwned false, so the finally does not release a mutex this thread
                        // never acquired.
                        srmMutexOwned = srmMutex.WaitOne(srmWaitTimeout, false);
                        if (srmMutexOwned)
                        {
                            string binaryPath = cstool.CstGetRegBaseString();
                            string configPathName = binaryPath + srmConfigRegPath;
                            // OpenSubKey opens the key read-only and returns null when the path
                            // does not exist. That null case is turned into an exception so it
                            // reaches the shared catch.
                            RegistryKey srmConfigRegistry = Registry.LocalMachine.OpenSubKey(configPathName);
                            if (srmConfigRegistry == null)
                            {
                                // Each bare exception here exists only to route a missing key or
                                // value into the catch, which reports BackendCannotSyn.
                                throw new Exception();
                            }

                            object value;
                            value = srmConfigRegistry.GetValue("Year");
                            if (value == null)
                            {
                                throw new Exception();
                            }
                            // The unboxing cast works only for a DWORD value. A value of any other
                            // kind throws InvalidCastException, which also ends in
                            // BackendCannotSyn.
                            int year = (Int32)value;

                            value = srmConfigRegistry.GetValue("Month");
                            if (value == null)
                            {
                                throw new Exception();
                            }
                            int month = (Int32)value;

                            value = srmConfigRegistry.GetValue("Day");
                            if (value == null)
                            {
                                throw new Exception();
                            }
                            int day = (Int32)value;

                            value = srmConfigRegistry.GetValue("Hour");
                            if (value == null)
                            {
                                throw new Exception();
                            }
                            int hour = (Int32)value;

                            value = srmConfigRegistry.GetValue("Minute");
                            if (value == null)
                            {
                                throw new Exception();
                            }
                            int minute = (Int32)value;

                            SRMConfiguration config = new SRMConfiguration();
                            // Seconds are fixed at 0. An out-of-range combination read from the
                            // registry, such as month 13, throws inside the DateTime constructor
                            // and is reported like a missing value.
                            config.ProbeStartTime = new DateTime(year, month, day, hour, minute, 0);

                            value = srmConfigRegistry.GetValue("Interval");
                            if (value == null)
                            {
                                throw new Exception();
                            }
                            config.ProbeInterval = (Int32)value;

                            return config;
                        }
                    }
                    catch
                    {
                        // the value is not correct or registry cannot be opened normally, we need to report cannot sync
                        ReportError(ErrorCode.BackendCannotSyn);
                    }
                    finally
                    {
                        // The mutex is released only when the wait above succeeded.
                        if (srmMutex != null && srmMutexOwned)
                        {
                            srmMutex.ReleaseMutex();
                        }
                    }
                }
            }
            finally
            {
                Trace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }

            // This point is reached when the mutex wait timed out, or when ReportError in the
            // catch returns instead of throwing.
            return null;
        }

        /// <summary>
        /// Writes the probe start time and interval as DWORD values under the same registry key and
        /// mutex that GetSRMConfiguration reads. If the mutex wait times out, nothing is written
        /// and no error is reported.
        /// </summary>
        void IDBService.SetSRMConfiguration(SRMConfiguration config)
        {
            Trace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());

            // Execution continues after this report. Any exception that follows inside the try,
            // including one caused by a null config, lands in the catch and becomes
            // BackendCannotSyn.
            if (config == null)
            {
                ReportError(ErrorCode.GeneralNullArgument);
            }

            try
            {
                using (Impersonate())
                {
                    Mutex srmMutex = null;
                    bool srmMutexOwned = false;
                    try
                    {
                        srmMutex = new Mutex(false, srmSettingMutexName);
                        srmMutexOwned = srmMutex.WaitOne(srmWaitTimeout, false);
                        if (srmMutexOwned)
                        {
                            string binaryPath = cstool.CstGetRegBaseString();
                            string configPathName = binaryPath + srmConfigRegPath;
                            // CreateSubKey opens the key for writing, creating any missing part of
                            // the path. This lets the first save succeed on a machine where the
                            // key doesn't exist yet.
                            RegistryKey srmConfigRegistry = Registry.LocalMachine.CreateSubKey(configPathName);
                            // Only year, month, day, hour and minute are stored. A start time of
                            // 10:45:30 is saved as Hour 10 and Minute 45, and reads back as
                            // 10:45:00.
                            srmConfigRegistry.SetValue("Year", config.ProbeStartTime.Year, RegistryValueKind.DWord);
                            srmConfigRegistry.SetValue("Month", config.ProbeStartTime.Month, RegistryValueKind.DWord);
                            srmConfigRegistry.SetValue("Day", config.ProbeStartTime.Day, RegistryValueKind.DWord);
                            srmConfigRegistry.SetValue("Hour", config.ProbeStartTime.Hour, RegistryValueKind.DWord);
                            srmConfigRegistry.SetValue("Minute", config.ProbeStartTime.Minute, RegistryValueKind.DWord);
                            srmConfigRegistry.SetValue("Interval", config.ProbeInterval, RegistryValueKind.DWord);
                        }
                    }
                    catch
                    {
                        // the registry cannot be opened normally, we need to report cannot sync
                        ReportError(ErrorCode.BackendCannotSyn);
                    }
                    finally
                    {
                        // The mutex is released only when the wait succeeded. Releasing a mutex
                        // the thread does not own would throw.
                        if (srmMutex != null && srmMutexOwned)
                        {
                            srmMutex.ReleaseMutex();
                        }
                    }
                }
            }
            finally
            {
                Trace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Signals the external prober to start by setting its named start event. The request is
        /// refused with DataProbingRunning when the status event shows a run in progress.
        /// </summary>
        void IDBService.StartSRMProbing()
        {
            Trace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());

            try
            {
                // The status check reuses GetSRMProberStatus, so any error that method reports,
                // such as DataProbingNeverRun, passes through the catch below.
                SRMProberStatus status = ((IDBService)this).GetSRMProberStatus();
                if (status == SRMProberStatus.Running)
                {
                    ReportError(ErrorCode.DataProbingRunning);
                }

                // OpenExisting throws when no process has created the start event. That case falls
                // into the catch and becomes BackendCannotSyn. Setting the event does not wait for
                // the prober to react.
                EventWaitHandle newStartEvent = EventWaitHandle.OpenExisting(srmProberStartEventName);
                newStartEvent.Set();
            }
            catch (Exception ex)
            {
                // A FaultException raised in the try is rethrown unchanged, so an error already
                // reported there is not replaced. Any other exception becomes BackendCannotSyn.
                if (ex is FaultException)
                {
                    throw;
                }

                ReportError(ErrorCode.BackendCannotSyn);
            }
            finally
            {
                Trace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Derives the prober state from a named event: signalled means Completed, and unsignalled
        /// means Running. A missing event is reported as DataProbingNeverRun, and any other failure
        /// as BackendCannotSyn.
        /// </summary>
        SRMProberStatus IDBService.GetSRMProberStatus()
        {
            Trace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());

            try
            {
                try
                {
                    EventWaitHandle restartEvent = EventWaitHandle.OpenExisting(srmProberStatusEventName);

                    // A timeout of 0 polls the current state without blocking.
                    if (restartEvent.WaitOne(0, false))
                    {
                        return SRMProberStatus.Completed;
                    }
                    else
                    {
                        return SRMProberStatus.Running;
                    }
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                    // This exception means the status event does not exist. Its catch must stay
                    // before the general catch, which would otherwise take it.
                    ReportError(ErrorCode.DataProbingNeverRun);
                }
                // the event cannot update, may be hang or other error happened
                catch
                {
                    ReportError(ErrorCode.BackendCannotSyn);
                }
            }
            finally
            {
                Trace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }

            // This fallback is reached only when ReportError in one of the catches returns instead
            // of throwing.
            return SRMProberStatus.Completed;
        }

        #endregion

        #region Catalog Merge Filter
        /// <summary>
        /// Reads every row of tbl_wcf_unchgfile_policy whose hostname matches the literal in the
        /// query, and maps id, hostname and excludedpath into ExcludePattern objects. The
        /// parameters argument is not read. The trace call in the finally runs whether or not the
        /// query fails.
        /// </summary>
        public ExcludePattern[] GetMergeCatExclusions(BranchParameter[] parameters)
        {
            List<ExcludePattern> excludePatternList = new List<ExcludePattern>();

            try
            {
                using (Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        // string.Format is given no arguments and the text has no format items, so
                        // the SQL is used exactly as written.
                        cmd.CommandText = string.Format(@"select * from tbl_wcf_unchgfile_policy where hostname=''");
                        TraceOdbcCommand(cmd);
                        conn.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            ExcludePattern excludePattern = new ExcludePattern();
                            excludePattern.ID = GetInt32(reader, "id");
                            excludePattern.NodeName = GetString(reader, "hostname");
                            excludePattern.ExcludePatternItem = GetString(reader, "excludedpath");
                            excludePatternList.Add(excludePattern);
                        }
                    }
                }
            }
            finally
            {
                Trace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }

            return excludePatternList.ToArray();
        }


        /// <summary>
        /// Maps a duration mode to a WHERE fragment on filedurationmonth or filedurationyear. Each
        /// range includes its lower bound and excludes its upper bound, and the fragment carries a
        /// leading and a trailing space so it can be appended to a query directly.
        /// </summary>
        private string GetDurationFilterStr(DurationFilterMode durationFilter)
        {
            string durationString = string.Empty;

            switch (durationFilter)
            {
                case DurationFilterMode.DurationMonth1to3:
                    // A value of 3 months falls into DurationMonth3to6, not DurationMonth1to3. The
                    // upper bounds are exclusive, so neighbouring ranges never overlap.
                    durationString = " where filedurationmonth >= 1 and filedurationmonth < 3 ";
                    break;
                case DurationFilterMode.DurationMonth3to6:
                    durationString = " where filedurationmonth >= 3 and filedurationmonth < 6 ";
                    break;
                case DurationFilterMode.DurationMonth6to12:
                    durationString = " where filedurationmonth >= 6 and filedurationmonth < 12 ";
                    break;
                case DurationFilterMode.DurationYear1to3:
                    durationString = " where filedurationyear >= 1 and filedurationyear < 3 ";
                    break;
                case DurationFilterMode.DurationGreaterThan3Years:
                    durationString = " where filedurationyear >= 3 ";
                    break;
            }

            // Any mode without a case leaves the empty string, which adds no filter when appended.
            return durationString;
        }
        #endregion
    }
}

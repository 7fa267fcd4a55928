/*
 * Returns recovery-point rows per backup node for a time window, optionally narrowed by backup
 * host, backup method, media type, node name pattern, group and tier. The method first computes
 * the window. It then assembles SQL fragments for the method codes, the backup host and a join on
 * visible hosts built from tierStr and versionStr, and picks one of twelve query texts by media
 * type and database type. Parameters are bound in the order their ? markers appear, and rows are
 * classified by method code. Each row gets the count of distinct backup times of its node before a
 * final in-memory time filter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data.Odbc;
using System.Reflection;
using ObmeLix.CommunicationFoundation.Contract;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Security.Principal;
using ObmeLix.CommunicationFoundation.PInvoke.ASDB;
using ObmeLix.CommunicationFoundation.Trace;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl
    {
        /// <summary>
        /// days sets how far back the window starts, and a dayIndex of 0 or more selects a single
        /// day instead. backupHostName "%" means every backup host. filter supplies the node
        /// pattern, group and tier used by the visible-hosts join.
        /// </summary>
        public RPONodeDetail[] QueryRPONodesDetail(string backupHostName, int days, MediaType mType, BackupMethod backupMethod, int dayIndex, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            // Default window runs from GetStartDate(days) up to the moment of the call.
            DateTime startDate = GetStartDate(days);
            DateTime endDate = DateTime.Now;

            // With days 7 and dayIndex 2, the start becomes GetStartDate(5) and the end becomes
            // start + 1 day - 1 ms, so one day is covered.
            if (dayIndex >= 0)
            {
                startDate = GetStartDate(days - dayIndex);
                endDate = startDate.AddDays(1).AddMilliseconds(-1);
            }
            // Method codes read back from ss.method are classified with these two lists. The lists
            // must match the codes in the FullBackup and IncrementalOrDifferentialBackup
            // conditions below, and a code in neither list is reported as a raw volume backup.
            short[] fullMethods = new short[] { 1, 5, 6, 10, 11, 21, 28, 31, 32, 33, 34, 35, 36, 40, 39, 43, 44, 46, 47, 48, 49, 58, 61, 62, 63, 64, 68, 70, 71 };
            short[] incrMethods = new short[] { 2, 3, 13, 22, 23, 38, 42, 45, 60, 69, 72 };

            string backupMethodStr;
            // The method condition is plain SQL text with no ? marker, so it never adds a
            // parameter. All leaves it empty, and any other enum value throws before impersonation
            // or a connection starts.
            switch (backupMethod)
            {
                case BackupMethod.FullBackup:
                    backupMethodStr = "and ss.method in (1,5,6,10,11,21,28,31,32,33,34,35,36, 40,39,43,44,46,47,48,49,58,61,62,63,64,68,70,71)";
                    break;
                case BackupMethod.RawVolumeBackup:
                    // None of these codes is in fullMethods or incrMethods, so rows read back with
                    // them classify as RawVolumeBackup.
                    backupMethodStr = "and ss.method in (4,7,12,24,29,37,41,50,51,52,53,54,55,56,57,59)";
                    break;
                case BackupMethod.IncrementalOrDifferentialBackup:
                    backupMethodStr = "and ss.method in (2,3,13,22,23,38,42,45,60,69,72)";
                    break;
                case BackupMethod.All:
                    backupMethodStr = string.Empty;
                    break;
                default:
                    throw new NotSupportedException();
            }

            // A null backupHostName is not "%", so it still gets this condition and is bound as an
            // empty string at the end. The same "%" test decides there whether the marker gets a
            // value, keeping markers and parameters equal in number.
            string hostFilter = backupHostName == "%" ? string.Empty : " and ss.hostname = ?";
            string visibleHostsFilter;
            // The derived table h keeps each rhostname that has at least one ashost row with
            // IsVisible 1 or 3. It matches h to the node through dbo.GetNodeName and carries a
            // like ? marker for the node pattern. When isAgentFilterEnabled is set, h also
            // computes versionStr and drops hosts below 12.00005, which is Major 12 with Minor 5.
            // The GroupFilterString text goes right after from ashost, before the grouping.
            if (!isAgentFilterEnabled)
                visibleHostsFilter = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(nn.nodename) = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            else
                visibleHostsFilter = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost
                                        {3} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(nn.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));

            // A negative Tier adds no tier condition. Otherwise a second marker is appended inside
            // the join's on clause, after the pattern marker, and h.tier is the value tierStr
            // produced.
            if (filter.Tier >= 0)
                visibleHostsFilter = string.Format("{0} and h.tier = ? ", visibleHostsFilter);

            // The connection is opened and the query run under the identity Impersonate returns.
            // The context is disposed after the connection, at the end of this block.
            using (WindowsImpersonationContext impersonationContext = Impersonate())
            {
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    connection.Open();

                    OdbcCommand command = connection.CreateCommand();
                    command.CommandTimeout = commandTimeOut;

                    // Media type changes only the where clause. Each of the twelve texts has the
                    // same {0}, {1}, {2} slots and the same marker order, so parameter binding
                    // below is shared.
                    if (mType == MediaType.LocalDisk)
                    {
                        // The MSSQL and other variants differ only in how aspathname is
                        // referenced: unqualified here, and as aspath.dbo.aspathname in the else
                        // branch.
                        if (dbType == DatabaseType.MSSQL)
                        {
                            // All texts keep nodes and sessions with status 1 or 4 and drop
                            // astpses rows of type 110. Local disk additionally requires mediacode
                            // in (-9, 247, -14, 242) and tapeflag_ext other than 4 or null, which
                            // keeps out the rows the VirtualDisk branch selects.
                            command.CommandText = string.Format(@"select distinct dbo.GetNodeName(nn.nodename) nodename, nn.exectime, nn.isFullySelected, nn.DRBackup, pp.path, ss.method 
                                            from asnode nn
                                            {2}
                                            inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspathname p on s.srchostid = p.id) ppp on dbo.GetNodeName(ppp.path) = dbo.GetNodeName(nn.nodename)
                                            inner join asjobmap mm on mm.commonjobid = nn.commonjobid and mm.masterslaveflag = nn.masterjobid
                                            inner join astpses ss on ss.jobid = mm.jobid and ss.type <> 110 and ss.status in (1, 4) and ppp.id = ss.srchostid 
                                            inner join aspathnameview_u pp on pp.id = ss.srcpathid
                                            inner join astape tt on ss.tapeid = tt.id
                                            where (tt.tapeflag_ext <> 4 or tt.tapeflag_ext IS NULL) and nn.status in (1, 4) and nn.exectime >= ? and nn.exectime < ? and tt.mediacode in (-9, 247, -14, 242) {0} {1}
                                            order by nodename", backupMethodStr, hostFilter, visibleHostsFilter);
                        }
                        else
                        {
                            // Same text as the MSSQL branch except that aspathname is read through
                            // the aspath database name.
                            command.CommandText = string.Format(@"select distinct dbo.GetNodeName(nn.nodename) nodename, nn.exectime, nn.isFullySelected, nn.DRBackup, pp.path, ss.method 
                                            from asnode nn
                                            {2}
                                            inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspath.dbo.aspathname p on s.srchostid = p.id) ppp on dbo.GetNodeName(ppp.path) = dbo.GetNodeName(nn.nodename)
                                            inner join asjobmap mm on mm.commonjobid = nn.commonjobid and mm.masterslaveflag = nn.masterjobid
                                            inner join astpses ss on ss.jobid = mm.jobid and ss.type <> 110 and ss.status in (1, 4) and ppp.id = ss.srchostid 
                                            inner join aspathnameview_u pp on pp.id = ss.srcpathid
                                            inner join astape tt on ss.tapeid = tt.id
                                            where (tt.tapeflag_ext <> 4 or tt.tapeflag_ext IS NULL) and nn.status in (1, 4) and nn.exectime >= ? and nn.exectime < ? and tt.mediacode in (-9, 247, -14, 242) {0} {1}
                                            order by nodename", backupMethodStr, hostFilter, visibleHostsFilter);
                        }
                    }
                    else if (mType == MediaType.Other)
                    {
                        if (dbType == DatabaseType.MSSQL)
                        {
                            // Other keeps only session rows with ss.type 102, with no mediacode or
                            // location condition.
                            command.CommandText = string.Format(@"select distinct dbo.GetNodeName(nn.nodename) nodename, nn.exectime, nn.isFullySelected, nn.DRBackup, pp.path, ss.method 
                                            from asnode nn
                                            {2}
                                            inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspathname p on s.srchostid = p.id) ppp on dbo.GetNodeName(ppp.path) = dbo.GetNodeName(nn.nodename)
                                            inner join asjobmap mm on mm.commonjobid = nn.commonjobid and mm.masterslaveflag = nn.masterjobid
                                            inner join astpses ss on ss.jobid = mm.jobid and ss.type <> 110 and ss.status in (1, 4) and ppp.id = ss.srchostid 
                                            inner join aspathnameview_u pp on pp.id = ss.srcpathid
                                            inner join astape tt on ss.tapeid = tt.id
                                            where nn.status in (1, 4) and nn.exectime >= ? and nn.exectime < ? and ss.type = 102 {0} {1}
                                            order by nodename", backupMethodStr, hostFilter, visibleHostsFilter);
                        }
                        else
                        {
                            command.CommandText = string.Format(@"select distinct dbo.GetNodeName(nn.nodename) nodename, nn.exectime, nn.isFullySelected, nn.DRBackup, pp.path, ss.method 
                                            from asnode nn
                                            {2}
                                            inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspath.dbo.aspathname p on s.srchostid = p.id) ppp on dbo.GetNodeName(ppp.path) = dbo.GetNodeName(nn.nodename)
                                            inner join asjobmap mm on mm.commonjobid = nn.commonjobid and mm.masterslaveflag = nn.masterjobid
                                            inner join astpses ss on ss.jobid = mm.jobid and ss.type <> 110 and ss.status in (1, 4) and ppp.id = ss.srchostid 
                                            inner join aspathnameview_u pp on pp.id = ss.srcpathid
                                            inner join astape tt on ss.tapeid = tt.id
                                            where nn.status in (1, 4) and nn.exectime >= ? and nn.exectime < ? and ss.type = 102 {0} {1}
                                            order by nodename", backupMethodStr, hostFilter, visibleHostsFilter);
                        }
                    }
                    else if (mType == MediaType.ExVault)
                    {
                        if (dbType == DatabaseType.MSSQL)
                        {
                            // ExVault keeps tapes outside the local-disk mediacode list whose
                            // locatstatus is 2.
                            command.CommandText = string.Format(@"select distinct dbo.GetNodeName(nn.nodename) nodename, nn.exectime, nn.isFullySelected, nn.DRBackup, pp.path, ss.method 
                                            from asnode nn
                                            {2}
                                            inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspathname p on s.srchostid = p.id) ppp on dbo.GetNodeName(ppp.path) = dbo.GetNodeName(nn.nodename)
                                            inner join asjobmap mm on mm.commonjobid = nn.commonjobid and mm.masterslaveflag = nn.masterjobid
                                            inner join astpses ss on ss.jobid = mm.jobid and ss.type <> 110 and ss.status in (1, 4) and ppp.id = ss.srchostid 
                                            inner join aspathnameview_u pp on pp.id = ss.srcpathid
                                            inner join astape tt on ss.tapeid = tt.id   
                                            where nn.status in (1, 4) and nn.exectime >= ? and nn.exectime < ? and tt.mediacode not in (-9, 247, -14, 242) and tt.locatstatus = 2 {0} {1}
                                            order by nodename", backupMethodStr, hostFilter, visibleHostsFilter);
                        }
                        else
                        {
                            command.CommandText = string.Format(@"select distinct dbo.GetNodeName(nn.nodename) nodename, nn.exectime, nn.isFullySelected, nn.DRBackup, pp.path, ss.method 
                                            from asnode nn
                                            {2}
                                            inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspath.dbo.aspathname p on s.srchostid = p.id) ppp on dbo.GetNodeName(ppp.path) = dbo.GetNodeName(nn.nodename)
                                            inner join asjobmap mm on mm.commonjobid = nn.commonjobid and mm.masterslaveflag = nn.masterjobid
                                            inner join astpses ss on ss.jobid = mm.jobid and ss.type <> 110 and ss.status in (1, 4) and ppp.id = ss.srchostid 
                                            inner join aspathnameview_u pp on pp.id = ss.srcpathid
                                            inner join astape tt on ss.tapeid = tt.id
                                            where nn.status in (1, 4) and nn.exectime >= ? and nn.exectime < ? and tt.mediacode not in (-9, 247, -14, 242) and tt.locatstatus = 2 {0} {1}
                                            order by nodename", backupMethodStr, hostFilter, visibleHostsFilter);
                        }
                    }
                    else if (mType == MediaType.InVault)
                    {
                        if (dbType == DatabaseType.MSSQL)
                        {
                            // InVault uses the same mediacode exclusion as ExVault but keeps
                            // locatstatus 0 or 1.
                            command.CommandText = string.Format(@"select distinct dbo.GetNodeName(nn.nodename) nodename, nn.exectime, nn.isFullySelected, nn.DRBackup, pp.path, ss.method 
                                            from asnode nn
                                            {2}
                                            inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspathname p on s.srchostid = p.id) ppp on dbo.GetNodeName(ppp.path) = dbo.GetNodeName(nn.nodename)
                                            inner join asjobmap mm on mm.commonjobid = nn.commonjobid and mm.masterslaveflag = nn.masterjobid
                                            inner join astpses ss on ss.jobid = mm.jobid and ss.type <> 110 and ss.status in (1, 4) and ppp.id = ss.srchostid 
                                            inner join aspathnameview_u pp on pp.id = ss.srcpathid
                                            inner join astape tt on ss.tapeid = tt.id
                                            where nn.status in (1, 4) and nn.exectime >= ? and nn.exectime < ? and tt.mediacode not in (-9, 247, -14, 242) and tt.locatstatus in (0, 1) {0} {1}
                                            order by nodename", backupMethodStr, hostFilter, visibleHostsFilter);
                        }
                        else
                        {
                            command.CommandText = string.Format(@"select distinct dbo.GetNodeName(nn.nodename) nodename, nn.exectime, nn.isFullySelected, nn.DRBackup, pp.path, ss.method 
                                            from asnode nn
                                            {2}
                                            inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspath.dbo.aspathname p on s.srchostid = p.id) ppp on dbo.GetNodeName(ppp.path) = dbo.GetNodeName(nn.nodename)
                                            inner join asjobmap mm on mm.commonjobid = nn.commonjobid and mm.masterslaveflag = nn.masterjobid
                                            inner join astpses ss on ss.jobid = mm.jobid and ss.type <> 110 and ss.status in (1, 4) and ppp.id = ss.srchostid 
                                            inner join aspathnameview_u pp on pp.id = ss.srcpathid
                                            inner join astape tt on ss.tapeid = tt.id
                                            where nn.status in (1, 4) and nn.exectime >= ? and nn.exectime < ? and tt.mediacode not in (-9, 247, -14, 242) and tt.locatstatus in (0, 1) {0} {1}
                                            order by nodename", backupMethodStr, hostFilter, visibleHostsFilter);
                        }
                    }
                    else if (mType == MediaType.VirtualDisk)
                    {
                        // Only this media type adds a table hint forcing the PK__astpses index on
                        // astpses.
                        if (dbType == DatabaseType.MSSQL)
                        {
                            // It seems both the (ss.type = 110) and (tapeflag_ext = 4) filters can help query Disk RPs
                            // However it's better we filter on the tapeflag_ext for performance reason and the existing index
                            command.CommandText = string.Format(@"select distinct dbo.GetNodeName(nn.nodename) nodename, nn.exectime, nn.isFullySelected, nn.DRBackup, pp.path, ss.method 
                                            from asnode nn
                                            {2}
                                            inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspathname p on s.srchostid = p.id) ppp on dbo.GetNodeName(ppp.path) = dbo.GetNodeName(nn.nodename)
                                            inner join asjobmap mm on mm.commonjobid = nn.commonjobid and mm.masterslaveflag = nn.masterjobid
                                            inner join astpses ss with(index(PK__astpses)) on ss.jobid = mm.jobid and ss.type <> 110 and ss.status in (1, 4) and ppp.id = ss.srchostid     
                                            inner join aspathnameview_u pp on pp.id = ss.srcpathid
                                            inner join astape tt on ss.tapeid = tt.id 
                                            where tt.tapeflag_ext = 4 and nn.status in (1, 4) and nn.exectime >= ? and nn.exectime < ?  {0} {1}
                                            order by nodename", backupMethodStr, hostFilter, visibleHostsFilter);
                        }
                        else
                        {
                            // It seems both the (ss.type = 110) and (tapeflag_ext = 4) filters can help query Disk RPs
                            // however it's better we filter on the tapeflag_ext for performance reason and the existing index                            
                            command.CommandText = string.Format(@"select distinct dbo.GetNodeName(nn.nodename) nodename, nn.exectime, nn.isFullySelected, nn.DRBackup, pp.path, ss.method 
                                            from asnode nn
                                            {2}
                                            inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspath.dbo.aspathname p on s.srchostid = p.id) ppp on dbo.GetNodeName(ppp.path) = dbo.GetNodeName(nn.nodename)
                                            inner join asjobmap mm on mm.commonjobid = nn.commonjobid and mm.masterslaveflag = nn.masterjobid
                                            inner join astpses ss with(index(PK__astpses)) on ss.jobid = mm.jobid and ss.type <> 110 and ss.status in (1, 4) and ppp.id = ss.srchostid     
                                            inner join aspathnameview_u pp on pp.id = ss.srcpathid
                                            inner join astape tt on ss.tapeid = tt.id
                                            where tt.tapeflag_ext = 4 and nn.status in (1, 4) and nn.exectime >= ? and nn.exectime < ? {0} {1}
                                            order by nodename", backupMethodStr, hostFilter, visibleHostsFilter);
                        }
                    }
                    else
                    {
                        // Any other media type, including values not listed above, runs without a
                        // media condition.
                        if (dbType == DatabaseType.MSSQL)
                        {
                            command.CommandText = string.Format(@"select distinct dbo.GetNodeName(nn.nodename) nodename, nn.exectime, nn.isFullySelected, nn.DRBackup, pp.path, ss.method 
                                            from asnode nn
                                            {2}
                                            inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspathname p on s.srchostid = p.id) ppp on dbo.GetNodeName(ppp.path) = dbo.GetNodeName(nn.nodename)
                                            inner join asjobmap mm on mm.commonjobid = nn.commonjobid and mm.masterslaveflag = nn.masterjobid
                                            inner join astpses ss on ss.jobid = mm.jobid and ss.type <> 110 and ss.status in (1, 4) and ppp.id = ss.srchostid 
                                            inner join aspathnameview_u pp on pp.id = ss.srcpathid
                                            inner join astape tt on ss.tapeid = tt.id 
                                            where nn.status in (1, 4) and nn.exectime >= ? and nn.exectime < ?  {0} {1}
                                            order by nodename", backupMethodStr, hostFilter, visibleHostsFilter);
                        }
                        else
                        {
                            command.CommandText = string.Format(@"select distinct dbo.GetNodeName(nn.nodename) nodename, nn.exectime, nn.isFullySelected, nn.DRBackup, pp.path, ss.method 
                                            from asnode nn
                                            {2}
                                            inner merge join (select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspath.dbo.aspathname p on s.srchostid = p.id) ppp on dbo.GetNodeName(ppp.path) = dbo.GetNodeName(nn.nodename)
                                            inner join asjobmap mm on mm.commonjobid = nn.commonjobid and mm.masterslaveflag = nn.masterjobid
                                            inner join astpses ss on ss.jobid = mm.jobid and ss.type <> 110 and ss.status in (1, 4) and ppp.id = ss.srchostid 
                                            inner join aspathnameview_u pp on pp.id = ss.srcpathid
                                            inner join astape tt on ss.tapeid = tt.id
                                            where nn.status in (1, 4) and nn.exectime >= ? and nn.exectime < ? {0} {1}
                                            order by nodename", backupMethodStr, hostFilter, visibleHostsFilter);
                        }
                    }

                    // ODBC binds ? markers by position and ignores the names given here. The
                    // join's markers come first in the text, so AddNodeFilterParameters runs
                    // before the two times. The host marker sits last in the where clause, so its
                    // value is added last.
                    AddNodeFilterParameters(command, filter);
                    // startDate and endDate bind to exectime >= ? and exectime < ?, so endDate
                    // itself is excluded. With dayIndex set, that also drops the day's final
                    // millisecond.
                    command.Parameters.Add(new OdbcParameter("@f", startDate));
                    command.Parameters.Add(new OdbcParameter("@t", endDate));
                    if (backupHostName != "%")
                        command.Parameters.Add(new OdbcParameter("@h", backupHostName ?? string.Empty));

                    TraceOdbcCommand(command);

                    OdbcDataReader reader = command.ExecuteReader();
                    List<RPONodeDetail> nodes = new List<RPONodeDetail>();

                    // The following block counts distinct backup times per node. Rows arrive
                    // ordered by nodename only. A node's rows are therefore contiguous, and its count
                    // is the number of distinct exectimes in seenDates.
                    string backupNodeName = null;
                    // Holds the distinct exectimes of the node whose rows are being read. select
                    // distinct can return several rows with one exectime that differ in path or
                    // method, so rows are not counted directly.
                    HashSet<DateTime> seenDates = new HashSet<DateTime>();
                    while (reader.Read())
                    {
                        RPONodeDetail backupDetail = new RPONodeDetail();
                        // IsFullySelected 1 gives Integral and any other value NonIntegral.
                        // DRBackup 3 or 4 marks disaster recovery as available.
                        backupDetail.RecoveryPointIntegrality = (GetInt16(reader, "IsFullySelected") == 1) ? RecoveryPointIntegrality.Integral : RecoveryPointIntegrality.NonIntegral;
                        short drBackup = GetInt16(reader, "DRBackup");
                        backupDetail.DRAvailable = (drBackup == 3 || drBackup == 4);
                        backupDetail.BkpDate = GetDateTime(reader, "exectime");
                        // The name is upper-cased before the counting below compares it, so names
                        // that differ only in case and arrive next to each other count as one
                        // node.
                        backupDetail.NodeName = GetString(reader, "nodename").ToUpper();
                        backupDetail.RecoveryEntityName = GetString(reader, "path");
                        short method = GetInt16(reader, "method");
                        // Array.Find returns the matching element or 0, so comparing its result
                        // with method tests membership. Method 22 is in incrMethods and gives
                        // IncrementalOrDifferentialBackup, while method 4 is in neither list and
                        // gives RawVolumeBackup.
                        if (Array.Find(incrMethods, a => { return a == method; }) == method)
                            backupDetail.BkpMethod = BackupMethod.IncrementalOrDifferentialBackup;
                        else if (Array.Find(fullMethods, a => { return a == method; }) == method)
                            backupDetail.BkpMethod = BackupMethod.FullBackup;
                        else
                            backupDetail.BkpMethod = BackupMethod.RawVolumeBackup;
                        // The row is stored before the node-change check, so the new node's row
                        // already sits at index Count - 1 and the backfill below starts at Count -
                        // 2.
                        nodes.Add(backupDetail);

                        // A change of node fills the previous node's rows with its count; the
                        // first row starts the first node.
                        if (backupNodeName != null && backupNodeName != backupDetail.NodeName)
                        {
                            // Example: rows A@t1, A@t1, A@t2, then B@t3. When B arrives, seenDates
                            // holds t1 and t2, so the three A rows get RecoveryPointNum 2, and the
                            // set is cleared before t3 is added.
                            for (int i = nodes.Count - 2; i >= 0; i--)
                            {
                                if (nodes[i].NodeName != backupNodeName)
                                    break;
                                nodes[i].RecoveryPointNum = seenDates.Count;
                            }
                            seenDates.Clear();
                        }
                        backupNodeName = backupDetail.NodeName;
                        seenDates.Add(backupDetail.BkpDate);
                    }
                    // The last node has no following row to trigger its backfill, so it is filled
                    // here starting from the last index. With no rows at all, backupNodeName stays
                    // null and an empty array is returned.
                    if (backupNodeName != null)
                    {
                        for (int i = nodes.Count - 1; i >= 0; i--)
                        {
                            if (nodes[i].NodeName != backupNodeName)
                                break;
                            nodes[i].RecoveryPointNum = seenDates.Count;
                        }
                    }

                    RPONodeDetail[] rt = nodes.ToArray();
                    // SQL already applied the same window with the same bounds. RecoveryPointNum
                    // was set before this filter, so any row dropped here would still have counted
                    // toward its node's number.
                    Predicate<RPONodeDetail> timeFilter = (item) => { return item.BkpDate >= startDate && item.BkpDate < endDate; };
                    return Array.FindAll(rt, timeFilter);
                }
            }
        }
    }
}

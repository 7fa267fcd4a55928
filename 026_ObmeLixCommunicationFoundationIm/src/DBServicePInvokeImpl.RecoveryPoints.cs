/*
 * Reads backup recovery-point data over ODBC while impersonating the caller, and returns it as
 * transfer objects for the service contract. It has three levels of detail. QueryRecoveryPoints
 * gives a per-node summary. QueryRecoveryPointDetails lists the recovery points of one node.
 * QueryRecoveryPointPathDetails lists the sessions and tapes behind one recovery point, using the
 * job ids that the previous query returns. ENCR_GetTapesByEncryptionStatus counts tapes by
 * encryption state. Each method emits a V000004 trace on entry and a V000005 trace in a finally
 * block, so the exit trace is written even when a query throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.ServiceModel;
using System.Data.Odbc;
using System.Text.RegularExpressions;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Contract;
using System.Security.Principal;
using System.Reflection;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.PInvoke;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Returns one summary per node for the time window that starts at GetStartDate(days) and
        /// ends now. Each summary holds the node's count of recovery points, its newest time, and
        /// the completeness and disaster-recovery flags of that newest point. Only nodes whose
        /// count compares to recPointsNum by the operator chosen from order are returned.
        /// </summary>
        public RecoveryPointNode[] QueryRecoveryPoints(int recPointsNum, int days, Relation order, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            DateTime from = GetStartDate(days);
            DateTime to = DateTime.Now;

            // The join restricts nodes to host names that have at least one ashost row with
            // IsVisible 1 or 3 and that match the LIKE pattern of the filter. When the agent
            // filter is enabled, hosts must also report a version of at least 12.00005.
            string tierClause;
            if (!isAgentFilterEnabled)
            {
                tierClause = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier 
                                        from ashost 
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0} ",
                                                GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                tierClause = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(n.nodename) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            // A negative Tier turns off tier filtering. Otherwise a tier placeholder is appended,
            // and it must get a bound value after the LIKE pattern.
            if (filter.Tier >= 0)
            {
                tierClause = string.Format("{0} and h.tier = ? ", tierClause);
            }

            // The impersonation context is disposed only after the finally trace, so the whole
            // query runs under the caller's identity.
            using (WindowsImpersonationContext impersonation = Impersonate())
            {
                try
                {
                    using (OdbcConnection connection = new OdbcConnection(this.connectionString))
                    {
                        connection.Open();

                        OdbcCommand command = connection.CreateCommand();
                        // The agg subquery groups qualifying asnode rows by normalized node name.
                        // It takes the newest exectime and the row count, keeping only rows with
                        // status 1 or 4, listed job types, a time in [from, to), and at least one
                        // non-110 session on a path of the same node. The las subquery is then
                        // joined on name and that newest time to fetch IsFullySelected and
                        // DRBackup of the latest row. The :RecoveryPointCount token is left for a
                        // later text replacement.
                        command.CommandText = string.Format(
                                        @"SELECT agg.nodename AS NodeName, las.isFullySelected AS IsFullySelected, las.DRBackup AS DRBackup, agg.MostRecentRecoveryPointTime AS MostRecentRecoveryPointTime, agg.RecoveryPointNumber AS RecoveryPointNumber
                                            FROM
	                                            (SELECT dbo.GetNodeName(n.nodename) AS nodename, max(n.exectime) AS MostRecentRecoveryPointTime, count(*) AS RecoveryPointNumber
	                                            FROM asnode n 
                                                {0}
	                                            WHERE n.status IN (1, 4)
	                                            AND n.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51)
                                                AND n.exectime >= ?
                                                AND n.exectime < ?
                                                AND EXISTS (SELECT * FROM asjobmap,asjob,astpses, {1} AS p 
                                                            WHERE astpses.type <> 110 
                                                                AND asjobmap.masterslaveflag = n.masterjobid 
                                                                AND asjobmap.jobid = asjob.id
                                                                AND asjob.id = astpses.jobid
                                                                AND astpses.srchostid = p.id 
                                                                AND dbo.GetNodeName(n.nodename) = dbo.GetNodeName(p.path))
                                                GROUP BY dbo.GetNodeName(n.nodename)
                                                :RecoveryPointCount) as agg
                                            INNER JOIN
	                                            (SELECT dbo.GetNodeName(nodename) nodename, isFullySelected, DRBackup, exectime
	                                            FROM asnode
	                                            WHERE asnode.status in (1, 4)
	                                            AND asnode.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51)
                                                AND asnode.exectime >= ?
                                                AND asnode.exectime < ?
	                                            ) AS las
                                            ON agg.nodename = las.nodename AND agg.MostRecentRecoveryPointTime = las.exectime", tierClause,  GetPathnameTableEx());

                        // Any Relation value not matched below keeps the default "<".
                        string opStr = "<";
                        switch (order)
                        {
                            case Relation.Equal:
                                opStr = "=";
                                break;
                            case Relation.Greater:
                                opStr = ">";
                                break;
                            case Relation.GreaterEqual:
                                opStr = ">=";
                                break;
                            case Relation.Less:
                                opStr = "<";
                                break;
                            case Relation.LessEqual:
                                opStr = "<=";
                                break;
                        }

                        // For example, order GreaterEqual with recPointsNum 3 gives "HAVING
                        // COUNT(*) >= ?", which keeps only nodes with at least three recovery
                        // points in the window.
                        command.CommandText = command.CommandText.Replace(":RecoveryPointCount", string.Format("HAVING COUNT(*) {0} ?", opStr));
                        command.CommandTimeout = commandTimeOut;
                        // ODBC binds "?" placeholders by position, not by name. The node-filter
                        // placeholders come first because tierClause sits inside the agg subquery.
                        // Next come from and to for agg, then the HAVING count, then from and to
                        // again for las. The repeated "@from" and "@to" names are therefore
                        // harmless, but reordering these calls would shift every value.
                        AddNodeFilterParameters(command, filter);
                        command.Parameters.Add(new OdbcParameter("@from", from));
                        command.Parameters.Add(new OdbcParameter("@to", to));
                        command.Parameters.Add(new OdbcParameter("@count", recPointsNum));
                        command.Parameters.Add(new OdbcParameter("@from", from));
                        command.Parameters.Add(new OdbcParameter("@to", to));
                        TraceOdbcCommand(command);
                        using (OdbcDataReader reader = command.ExecuteReader())
                        {
                            List<RecoveryPointNode> nodes = new List<RecoveryPointNode>();

                            while (reader.Read())
                            {
                                RecoveryPointNode aRecoveryPointNode = new RecoveryPointNode();

                                aRecoveryPointNode.NodeName = GetString(reader, "NodeName");
                                aRecoveryPointNode.RecoveryPointNumber = GetInt32(reader, "RecoveryPointNumber");
                                aRecoveryPointNode.MostRecentRecoveryPointTime = GetDateTime(reader, "MostRecentRecoveryPointTime");
                                // Only the value 1 counts as complete. Any other value, including
                                // 0, marks the newest point as incomplete.
                                aRecoveryPointNode.MostRecentRecoveryPointIntegrality = GetInt16(reader, "IsFullySelected") == 1 ? RecoveryPointIntegrality.BackupComplete : RecoveryPointIntegrality.BackupIncomplete;

                                short drStatus = GetInt16(reader, "DRBackup");
                                // Disaster recovery counts as available only for the Duplicated or
                                // Single statuses. Every other DRBackup value gives false.
                                aRecoveryPointNode.MostRecentRecoveryPointDRAvailable = (drStatus == (short)DisasterRecoveryBackupStatus.Duplicated || drStatus == (short)DisasterRecoveryBackupStatus.Single);

                                // Skip duplicate node names
                                bool existed = false;
                                // Several asnode rows of one node can share the newest exectime,
                                // and the las join then repeats the node. This case-insensitive
                                // linear scan keeps only the first row seen for each name, at the
                                // cost of O(n²) for many nodes.
                                foreach (RecoveryPointNode rpNode in nodes)
                                {
                                    if (string.Compare(rpNode.NodeName, aRecoveryPointNode.NodeName, true) == 0)
                                    {
                                        existed = true;
                                        break;
                                    }
                                }

                                if (!existed)
                                {
                                    nodes.Add(aRecoveryPointNode);
                                }
                            }
                            reader.Close();

                            // If no node qualifies, an empty array is returned rather than null.
                            return nodes.ToArray();
                        }
                    }
                }
                finally
                {
                    ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Lists the recovery points of one node within the days window, newest first. Each point
        /// carries its job number and the master and common job ids that
        /// QueryRecoveryPointPathDetails takes as input.
        /// </summary>
        public RecoveryPointDetail[] QueryRecoveryPointDetails(string nodeName, int days, long branchId)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            DateTime from = GetStartDate(days);
            DateTime to = DateTime.Now;

            using (WindowsImpersonationContext impersonation = Impersonate())
            {
                try
                {
                    using (OdbcConnection con = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = con.CreateCommand();
                        // The row filters are the same as those of the agg subquery in
                        // QueryRecoveryPoints: status, job types, time window and a matching
                        // non-110 session. The counts that the summary reports therefore agree
                        // with the rows listed here. The node name is compared after normalization
                        // by dbo.GetNodeName.
                        command.CommandText = string.Format(
                                            @"SELECT exectime, jobno, commonjobid, masterjobid FROM asnode
                                            WHERE exectime >= ? 
                                            AND status in (1, 4)
                                            AND exectime < ? 
                                            AND jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40, 51)
                                            AND EXISTS (SELECT * FROM asjobmap,asjob,astpses, {0} AS p 
                                                            WHERE astpses.type <> 110 
                                                                AND asjobmap.masterslaveflag = asnode.masterjobid 
                                                                AND asjobmap.jobid = asjob.id
                                                                AND asjob.id = astpses.jobid
                                                                AND astpses.srchostid = p.id 
                                                                AND dbo.GetNodeName(asnode.nodename) = dbo.GetNodeName(p.path))
                                            AND dbo.GetNodeName(nodename) = ? ORDER BY exectime desc", GetPathnameTableEx());
                        // Positional binding: from and to fill the exectime placeholders and
                        // nodeName fills the final comparison, matching their order in the text.
                        command.Parameters.Add(new OdbcParameter("@from", from));
                        command.Parameters.Add(new OdbcParameter("@to", to));
                        command.Parameters.Add(new OdbcParameter("@nodename", nodeName));
                        TraceOdbcCommand(command);

                        // The connection is opened only after the command and its parameters are
                        // set. The command takes its connection from CreateCommand.
                        con.Open();
                        OdbcDataReader reader = command.ExecuteReader();

                        List<RecoveryPointDetail> recoveryPoints = new List<RecoveryPointDetail>();
                        while (reader.Read())
                        {
                            RecoveryPointDetail adetail = new RecoveryPointDetail();
                            adetail.RecoveryPoint = GetDateTime(reader, "exectime");
                            adetail.JobNo = GetInt32(reader, "jobno");
                            adetail.MasterJobId = GetInt32(reader, "masterjobid");
                            adetail.CommonJobId = GetInt32(reader, "commonjobid");
                            recoveryPoints.Add(adetail);
                        }
                        reader.Close();

                        return recoveryPoints.ToArray();
                    }
                }
                finally
                {
                    ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Returns the sessions of one recovery point, found through the job map by commonJobId and
        /// masterJobId and limited to paths of nodeName. Each row carries the session's root path,
        /// status, size, and tape location.
        /// </summary>
        public RecoveryPointPathDetail[] QueryRecoveryPointPathDetails(string nodeName, int masterJobId, int commonJobId, long branchId)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            using (WindowsImpersonationContext impersonation = Impersonate())
            {
                try
                {
                    using (OdbcConnection con = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = con.CreateCommand();

                        // Both size columns are masked with 0xffffffff as bigint, so a value
                        // stored as a negative 32-bit number reads as its unsigned value. For
                        // example, -1 becomes 4294967295. The second astape join yields one row
                        // per tape with the same name and random id. It runs from the session's
                        // starting sequence up to reserved, or covers all later sequences when
                        // reserved is 0, so one session can produce several rows.
                        command.CommandText = string.Format(
                                            @"select aspathnameview_u.path, r.status, r.starttime, r.totalkb, r.hightotalkb,
                                            r.num, r.tapename, r.randomid, r.seqnum, r.serialnum, r.locatstatus 
                                            from 
                                                (select astpses.srcpathid, astpses.status, astpses.starttime, 
                                                (convert(bigint, 0xffffffff) & totalkb) totalkb,
                                                (convert(bigint, 0xffffffff) & hightotalkb) hightotalkb,
                                                astpses.num, ts.tapename, ts.randomid, ts.seqnum, 
                                                ts.serialnum, ts.locatstatus
                                                from astpses
                                                inner join asjobmap on astpses.jobid = asjobmap.jobid
                                                inner join {0} pathname on astpses.srchostid = pathname.id
                                                inner join astape on astpses.tapeid = astape.id
                                                inner join astape ts
                                                    on astape.tapename = ts.tapename and astape.randomid = ts.randomid and astape.seqnum <= ts.seqnum and (astpses.reserved = 0 or astpses.reserved >= ts.seqnum)
                                                where asjobmap.commonjobid = ? and asjobmap.masterslaveflag = ? 
                                                and dbo.GetNodeName(pathname.path)=? and astpses.type <> 110) r
                                            inner join aspathnameview_u on r.srcpathid = aspathnameview_u.id", GetPathnameTable());
                        // Bound in placeholder order: commonjobid, masterslaveflag, then the node
                        // name.
                        command.Parameters.Add(new OdbcParameter("@c", commonJobId));
                        command.Parameters.Add(new OdbcParameter("@m", masterJobId));
                        command.Parameters.Add(new OdbcParameter("@nodename", nodeName));
                        TraceOdbcCommand(command);

                        con.Open();
                        OdbcDataReader reader = command.ExecuteReader();
                        List<RecoveryPointPathDetail> pathDetails = new List<RecoveryPointPathDetail>();
                        while (reader.Read())
                        {
                            RecoveryPointPathDetail adetail = new RecoveryPointPathDetail();
                            // The two masked halves are combined by GetInt64, with the high part
                            // passed first, into the 64-bit DataSize.
                            long lowSize = GetLong(reader, "totalkb");
                            long highSize = GetLong(reader, "hightotalkb");
                            adetail.DataSize = GetInt64(highSize, lowSize);
                            adetail.ExecuteTime = GetDateTime(reader, "starttime");
                            adetail.RootPath = GetString(reader, "path");
                            adetail.Status = (SessionStatus)GetInt16(reader, "status");
                            adetail.TapeName = GetString(reader, "tapename");
                            // The 16-bit value is reinterpreted as unsigned, so a stored -1
                            // becomes 65535.
                            adetail.RandomID = (ushort)GetInt16(reader, "randomid");
                            adetail.SequenceNumber = GetInt32(reader, "seqnum");
                            adetail.SerialNumber = GetString(reader, "serialnum");
                            // Location 2 marks the tape offsite, and 0 or 1 marks it onsite. Any
                            // other value leaves both flags false.
                            short location = GetInt16(reader, "locatstatus");
                            adetail.IsOffsite = location == 2;
                            adetail.IsOnsite = (location == 0 || location == 1);
                            adetail.SessionNumber = GetInt32(reader, "num");
                            pathDetails.Add(adetail);
                        }
                        reader.Close();

                        return pathDetails.ToArray();
                    }
                }
                finally
                {
                    ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Counts the tapes that hold sessions started in the days window for nodes that pass the
        /// filter. It returns exactly two entries: index 0 for Encrypted and index 1 for
        /// NonEncrypted.
        /// </summary>
        public ENCR_TapeEncryptionStatus[] ENCR_GetTapesByEncryptionStatus(int days, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            DateTime startDate = GetStartDate(days);
            DateTime endDate = DateTime.Now;

            // This join is built like the one in QueryRecoveryPoints, but it matches host names
            // against the session's source path instead of asnode.
            string tierClause;
            if (!isAgentFilterEnabled)
            {
                tierClause = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier
                                        from ashost {2} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(pa.path) = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                tierClause = string.Format(@"inner join
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost {3} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(pa.path) = h.rhostname and h.version >= 12.00005 and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }

            if (filter.Tier >= 0)
            {
                tierClause = string.Format("{0} and h.tier = ? ", tierClause);
            }

            // Unlike the other methods, impersonation starts inside the try. The exit trace
            // therefore also runs when Impersonate itself throws.
            try
            {
                using (WindowsImpersonationContext impersonation = Impersonate())
                {
                    using (OdbcConnection con = new OdbcConnection(connectionString))
                    {
                        // The fixed order of the two entries is what the increments below rely on.
                        // When no rows are returned, both counts stay 0.
                        var result = new ENCR_TapeEncryptionStatus[]{
                            new ENCR_TapeEncryptionStatus{EncryptionStatus=ENCR_EncyptionStatus.Encrypted,Count=0},
                            new ENCR_TapeEncryptionStatus{EncryptionStatus=ENCR_EncyptionStatus.NonEncrypted,Count=0}};

                        OdbcCommand command = new OdbcCommand();
                        command.Connection = con;
                        command.CommandTimeout = commandTimeOut;

                        // The two texts differ only in how the path table is named. For Access it
                        // is unqualified, and for other database types it is qualified as
                        // aspath.dbo.aspathname.
                        if (dbType == PInvoke.ASDB.DatabaseType.Access)
                        {
                            // The query groups by the tape id after the sequence join, so each row
                            // is one tape. Its sums count that tape's sessions by encr_loc: 0 is
                            // Unknown, 1 to 3 are Encrypted and 4 is NonEncrypted.
                            command.CommandText = string.Format(
                                            @"select ts.id, sum(case p.encr_loc when 0 then 1 else 0 end) Unknown,
	                                            sum(case p.encr_loc when 1 then 1 when 2 then 1 when 3 then 1 else 0 end) Encrypted,
	                                            sum(case p.encr_loc when 4 then 1 else 0 end) NonEncrypted
                                            from astpses p 
	                                            inner join astape t
		                                            on p.tapeid = t.id and t.mediacode not in (-9, 247, -14, 242)
                                                inner join astape ts
                                                    on t.randomid = ts.randomid and t.seqnum <= ts.seqnum and (p.reserved = 0 or p.reserved >= ts.seqnum)
                                                inner join aspathname pa on pa.id = p.srchostid
                                                {0}
                                            where p.starttime >= ? and p.starttime < ? and p.type <> 110
                                            group by ts.id", tierClause);
                        }
                        else
                        {
                            command.CommandText = string.Format(
                                            @"select ts.id, sum(case p.encr_loc when 0 then 1 else 0 end) Unknown,
	                                            sum(case p.encr_loc when 1 then 1 when 2 then 1 when 3 then 1 else 0 end) Encrypted,
	                                            sum(case p.encr_loc when 4 then 1 else 0 end) NonEncrypted
                                            from astpses p 
	                                            inner join astape t
		                                            on p.tapeid = t.id and t.mediacode not in (-9, 247, -14, 242)
                                                inner join astape ts
                                                    on t.randomid = ts.randomid and t.seqnum <= ts.seqnum and (p.reserved = 0 or p.reserved >= ts.seqnum)
                                                inner join aspath.dbo.aspathname pa on pa.id = p.srchostid
                                                {0}
                                            where p.starttime >= ? and p.starttime < ? and p.type <> 110
                                            group by ts.id", tierClause);
                        }

                        con.Open();
                        // The node-filter placeholders sit in the joins before the WHERE clause,
                        // so they are bound before the start and end times.
                        AddNodeFilterParameters(command, filter);
                        command.Parameters.Add(new OdbcParameter("@start", startDate));
                        command.Parameters.Add(new OdbcParameter("@end", endDate));
                        TraceOdbcCommand(command);

                        OdbcDataReader reader = command.ExecuteReader();
                        int unknown, encrypted, nonEncrypted;

                        while (reader.Read())
                        {
                            unknown = GetInt32(reader, "Unknown");
                            encrypted = GetInt32(reader, "Encrypted");
                            nonEncrypted = GetInt32(reader, "NonEncrypted");
                            // The decision uses only the Encrypted sum. For example, a tape with
                            // Unknown=2, Encrypted=0 and NonEncrypted=0 is counted as
                            // NonEncrypted, while any tape with at least one encrypted session
                            // counts as Encrypted.
                            if (encrypted > 0)
                                result[0].Count++;
                            else
                                result[1].Count++;
                        }
                        return result;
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

/*
 * Reads backup-catalog data over ODBC for a service contract: virtual-machine recovery points and
 * the volumes in each, distinct media density codes, an average weekly retention, last week's
 * backup size, and media counts per retention. Every method follows the same sequence: trace
 * entry, call Impersonate(), open a fresh OdbcConnection from the shared connectionString, build a
 * command with the shared commandTimeOut, execute it, map rows through reader helpers such as
 * GetInt32 and GetDateTime, and trace exit in a finally block. Results are copied into arrays or
 * scalars before the reader and connection close, so callers never hold live database objects. The
 * two VM queries choose their SQL text by dbType, and the two texts differ only in where the
 * aspathname table is read from.
 */
using System;
using System.Data.Odbc;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Net.Sockets;
using System.ServiceModel;
using System.Reflection;
using System.ServiceProcess;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.PInvoke;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Trace;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Lists the distinct recovery points of one VM within a window of days ending now. Each
        /// row carries the exectime, commonjobid, masterjobid and jobno of an asnode run that joins
        /// to astpses session rows of types 108, 110 or 111. An empty array is returned when
        /// nothing matches.
        /// </summary>
        public VMR_VirtualMachineRecoveryPoint[] VMR_QueryVirtualMachineReoveryPoints(string vmNodeName, int days, long branchId)
        {
            // The matching exit trace sits in the finally block, so it is written even when
            // impersonation, the connection or the query throws.
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());

            // The window is half-open: a row needs exectime >= startDate and < stopDate, so a run
            // stamped at exactly the moment of the call is excluded.
            DateTime startDate = GetStartDate(days);
            DateTime stopDate = DateTime.Now;
            try
            {
                // Disposing the impersonation context reverts the thread identity. The connection
                // is nested inside it, so the connection is closed and disposed while the
                // impersonated identity is still in effect.
                using (WindowsImpersonationContext im = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        // The command gets its connection and the shared timeout before any text
                        // or parameters are set, which is the same setup every method here uses.
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = conn;
                        command.CommandTimeout = commandTimeOut;
                        // Both branches produce the same columns and placeholders. The only
                        // difference is whether aspathname is read from the current database or
                        // from the aspath database.
                        if (dbType == PInvoke.ASDB.DatabaseType.AurolaDb)
                        {
                            // distinct collapses duplicate rows that the joins produce, since one
                            // asnode run can match several asjobmap, aspathname and astpses rows.
                            // VM and node names are compared only after both sides pass through
                            // dbo.GetNodeName.
                            command.CommandText = @"select distinct asnode.exectime, asnode.commonjobid, asnode.masterjobid, asnode.jobno
                                            from asvmware 
                                            inner join asnode
	                                            on dbo.GetNodeName(asnode.nodename) = dbo.GetNodeName(asvmware.vmname)
                                            inner join asjob
	                                            on asjob.id = asnode.masterjobid
                                            inner join asjobmap
                                                on asjobmap.masterslaveflag = asnode.masterjobid
                                            inner join aspathname 
                                                on dbo.GetNodeName(aspathname.path) = dbo.GetNodeName(asnode.nodename)
                                            inner join astpses
                                                on astpses.jobid = asjobmap.jobid and astpses.srchostid = aspathname.id and astpses.type in (108, 111, 110)
                                            where asnode.status in (1, 4) 
                                                and asnode.exectime >= ? and asnode.exectime < ?
	                                            and asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
	                                            and dbo.GetNodeName(asvmware.vmname) = ?";
                        }
                        else
                        {
                            command.CommandText = @"select distinct asnode.exectime, asnode.commonjobid, asnode.masterjobid, asnode.jobno
                                            from asvmware 
                                            inner join asnode
	                                            on dbo.GetNodeName(asnode.nodename) = dbo.GetNodeName(asvmware.vmname)
                                            inner join asjob
	                                            on asjob.id = asnode.masterjobid
                                            inner join asjobmap
                                                on asjobmap.masterslaveflag = asnode.masterjobid
                                            inner join aspath.dbo.aspathname 
                                                on dbo.GetNodeName(aspath.dbo.aspathname.path) = dbo.GetNodeName(asnode.nodename)
                                            inner join astpses
                                                on astpses.jobid = asjobmap.jobid and astpses.srchostid = aspath.dbo.aspathname.id and astpses.type in (108, 111, 110)
                                            where asnode.status in (1, 4) 
                                                and asnode.exectime >= ? and asnode.exectime < ?
	                                            and asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
	                                            and dbo.GetNodeName(asvmware.vmname) = ?";
                        }

                        // OdbcCommand binds ? placeholders by position, not by name. These three
                        // adds must therefore stay in the order from, to, node name to match the
                        // query text.
                        command.Parameters.Add(new OdbcParameter("@from", startDate));
                        command.Parameters.Add(new OdbcParameter("@to", stopDate));
                        command.Parameters.Add(new OdbcParameter("@nn", vmNodeName));
                        TraceOdbcCommand(command);

                        // The connection is opened only after the command is fully built. Opening
                        // inside the using block ensures it is closed when the block exits.
                        conn.Open();
                        OdbcDataReader reader = command.ExecuteReader();

                        // The list grows one entry per row read, and stays empty if the reader
                        // returns no rows.
                        List<VMR_VirtualMachineRecoveryPoint> list = new List<VMR_VirtualMachineRecoveryPoint>();

                        while (reader.Read())
                        {
                            VMR_VirtualMachineRecoveryPoint point = new VMR_VirtualMachineRecoveryPoint();
                            // The helpers read columns by the names in the select list, so
                            // renaming a selected column requires renaming it here as well.
                            point.CommonJobId = GetInt32(reader, "commonjobid");
                            point.JobNo = GetInt32(reader, "jobno");
                            point.MasterJobId = GetInt32(reader, "masterjobid");
                            point.RecoveryPoint = GetDateTime(reader, "exectime");

                            list.Add(point);
                        }
                        reader.Close();

                        // ToArray copies the collected points, so the caller holds a plain array
                        // after the connection is disposed.
                        return list.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Lists the volumes backed up in one VM run, identified by master job id, common job id
        /// and node name, with each volume's path, start time and data size. The derived table r1
        /// finds the matching astpses ids, and the outer query joins those ids to aspathnameview_u
        /// to get the path.
        /// </summary>
        public VMR_VMRecoveryPointVolume[] VMR_QueryVirtualMachineRecoveryPointVolumes(string vmNodeName, int masterJobId, int commonJobId, long branchId)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());

            try
            {
                using (WindowsImpersonationContext im = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = conn;
                        command.CommandTimeout = commandTimeOut;
                        if (dbType == PInvoke.ASDB.DatabaseType.AurolaDb)
                        {
                            // Converting to bigint and masking with 0xffffffff keeps only the low
                            // 32 bits as a non-negative number. For example, a stored value of -1
                            // comes back as 4294967295 rather than a negative size.
                            command.CommandText = "select (convert(bigint, 0xffffffff) & s.totalkb) as totalkb, (convert(bigint, 0xffffffff) & s.hightotalkb) as hightotalkb, s.starttime, p.path from astpses s " +
                                            "inner join aspathnameview_u p on s.srcpathid = p.id " +
                                            "inner join " +
                                            "(select distinct s1.id " +
                                                "from asvmware v1 " +
                                                "inner join aspathname p1 on dbo.GetNodeName(v1.vmname) = dbo.GetNodeName(p1.path)  " +
                                                "inner join astpses s1 on p1.id = s1.srchostid and s1.type in (108, 111, 110) " +
                                                "inner join asjobmap on s1.jobid = asjobmap.jobid " +
                                                "inner join asjob on s1.jobid = asjob.id " +
                                                "inner join asnode n on dbo.GetNodeName(v1.vmname) = dbo.GetNodeName(n.nodename) and n.masterjobid = asjobmap.masterslaveflag " +
                                                "where s1.status in (1, 4) and n.status in (1, 4) and n.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) " +
		                                            "and n.masterjobid = ? and n.commonjobid = ? and dbo.GetNodeName(n.nodename) = ?) r1 " +
	                                            "on r1.id = s.id";
                        }
                        else
                        {
                            command.CommandText = "select (convert(bigint, 0xffffffff) & s.totalkb) as totalkb, (convert(bigint, 0xffffffff) & s.hightotalkb) as hightotalkb, s.starttime, p.path from astpses s " +
                                            "inner join aspathnameview_u p on s.srcpathid = p.id " +
                                            "inner join " +
                                            "(select distinct s1.id " +
                                                "from asvmware v1 " +
                                                "inner join aspath.dbo.aspathname p1 on dbo.GetNodeName(v1.vmname) = dbo.GetNodeName(p1.path)  " +
                                                "inner join astpses s1 on p1.id = s1.srchostid and s1.type in (108, 111, 110) " +
                                                "inner join asjobmap on s1.jobid = asjobmap.jobid " +
                                                "inner join asjob on s1.jobid = asjob.id " +
                                                "inner join asnode n on dbo.GetNodeName(v1.vmname) = dbo.GetNodeName(n.nodename) and n.masterjobid = asjobmap.masterslaveflag " +
                                                "where s1.status in (1, 4) and n.status in (1, 4) and n.jobtype IN (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40) " +
		                                            "and n.masterjobid = ? and n.commonjobid = ? and dbo.GetNodeName(n.nodename) = ?) r1 " +
	                                            "on r1.id = s.id";
                            }

                            // The values are bound by position, so this order must match the
                            // query: masterjobid, then commonjobid, then node name.
                            command.Parameters.Add(new OdbcParameter("@m", masterJobId));
                            command.Parameters.Add(new OdbcParameter("@c", commonJobId));
                            command.Parameters.Add(new OdbcParameter("@v", vmNodeName));
                            TraceOdbcCommand(command);

                        conn.Open();
                        OdbcDataReader reader = command.ExecuteReader();
                        // The reading loop follows the same pattern as the recovery-point query:
                        // one object per row, collected and then copied to an array.
                        List<VMR_VMRecoveryPointVolume> list = new List<VMR_VMRecoveryPointVolume>();
                        while (reader.Read())
                        {
                            String vol = GetString(reader, "path");
                            VMR_VMRecoveryPointVolume v = new VMR_VMRecoveryPointVolume();
                            // The size arrives as two 32-bit halves. GetInt64 receives the high
                            // half first and the low half second to build DataSize.
                            var totalInLowSide = GetLong(reader, "totalkb");
                            var totalInHiSide = GetLong(reader, "hightotalkb");
                            v.DataSize = GetInt64(totalInHiSide, totalInLowSide);
                            v.ExecutionTime = GetDateTime(reader, "starttime");
                            v.Volume = vol;
                            list.Add(v);
                        }
                        reader.Close();

                        return list.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns the distinct low bytes of every densitycode in astape. Masking happens before
        /// distinct, so codes 0x0105 and 0x0205 both reduce to 5 and yield a single entry. An empty
        /// tape table gives an empty array.
        /// </summary>
        public ushort[] GetAllMediaDesityCodes()
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());
            try
            {
                using (WindowsImpersonationContext im = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = conn;
                        command.CommandTimeout = commandTimeOut;
                        command.CommandText = "select distinct densitycode & 0xFF dcode from astape";
                        TraceOdbcCommand(command);

                        conn.Open();
                        OdbcDataReader reader = command.ExecuteReader();
                        // code is overwritten on each row, so its initial 0 never reaches the
                        // list.
                        ushort code = 0;
                        List<ushort> list = new List<ushort>();

                        while (reader.Read())
                        {
                            // dcode is the alias of the masked expression. Its values fall within
                            // 0 to 255, which fits a ushort.
                            code = GetUInt16(reader, "dcode");
                            list.Add(code);
                        }
                        reader.Close();

                        return list.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }




        /// <summary>
        /// Returns the average retention of pools whose names end in WLY. When that average is null
        /// or zero, it falls back to the average over all pools.
        /// </summary>
        public int GetWeeklyRetentionDays()
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());
            try
            {
                using (WindowsImpersonationContext im = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = conn;
                        command.CommandTimeout = commandTimeOut;
                        // ta and tb are single-row aggregates, so joining them yields exactly one
                        // row. In LIKE, _ matches any one character, so '%_WLY' needs at least one
                        // character before WLY. For example, WLY pools with retentions 7 and 21
                        // give avgRt 14, which is returned. With no WLY pools, avgRt is null, so
                        // isnull makes it 0 and avgRtNoWLYPool is used instead.
                        command.CommandText = "select case when isnull(avgRt,0)>0 then avgRt else avgRtNoWLYPool end avgRTDays from\n" +
                                            "(select avg(retention) avgRt from aspool where pool like '%_WLY')as ta,\n" +
                                            "(select avg(retention) avgRtNoWLYPool from aspool)as tb";

                        TraceOdbcCommand(command);

                        conn.Open();
                        OdbcDataReader reader = command.ExecuteReader();
                        // This stays 0 if the reader returns no row.
                        int RetentionDays = 0;
                        while (reader.Read())
                        {
                            // The cast truncates toward zero, so an average of 13.9 becomes 13.
                            RetentionDays = (int)GetDouble(reader, "avgRTDays");
                        }
                        reader.Close();

                        return RetentionDays;
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns, in GB, the sum across qualifying nodes of the size of each node's latest backup
        /// in the last seven days. A node qualifies only if at least one of its ashost rows has
        /// IsVisible 1 or 3 and its version expression is at least 12.00005.
        /// </summary>
        public double GetBackupSizeInGBLastWeek(BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());
            DateTime now = DateTime.Now;
            // The window covers the seven days up to the call and is half-open at now, the same as
            // in the recovery-point query.
            DateTime dowm = now.AddDays(-7);
            try
            {
                using (WindowsImpersonationContext im = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = conn;
                        command.CommandTimeout = commandTimeOut;
                        // string.Format fills {0} with the table from GetPathnameTableEx and {1}
                        // with versionStr; the SQL contains no other braces. The innermost query
                        // sums masked totalkb per node and exectime, skipping session type 110.
                        // The next level concatenates the 8-byte exectime and the 8-byte totalkb
                        // into one binary value. Because the exectime bytes come first, they
                        // decide max, so each node keeps the total paired with its highest-sorting
                        // exectime. substring(bin, 9, 8) then recovers that total as bigint before
                        // the outer sum adds the nodes together.
                        command.CommandText = string.Format(@"select sum(cast(substring(bin, 9, 8) as bigint)) TotalbkpsizeInKB from (
                                                            select max(cast(r.exectime as binary(8)) + cast(r.totalkb as binary(8))) bin, r.NodeName from
                                                            (SELECT asnode.exectime, dbo.GetNodeName(asnode.nodename) AS NodeName, SUM(CONVERT(bigint,0xFFFFFFFF)&astpses.totalkb) totalkb
                                                            FROM asnode
                                                                inner join 
                                                                    (select rhostname, {1} version from ashost 
                                                                        group by rhostname 
                                                                        having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                                                    on dbo.GetNodeName(asnode.nodename) = h.rhostname and h.version >= 12.00005
                                                                INNER merge JOIN {0} AS p ON dbo.GetNodeName(asnode.nodename) = dbo.GetNodeName(p.path)
	                                                            INNER JOIN asjobmap ON asjobmap.masterslaveflag = asnode.masterjobid
                                                                inner join astpses on astpses.srchostid = p.id and astpses.jobid = asjobmap.jobid
                                                            WHERE asnode.bkmethod IN(1,5,6,10,11,21,28,31,32,33,34,35,36, 40,39,43,44,46,47,48,49,58,61,62,63,64,68,70,71)
                                                                AND asnode.jobtype IN(0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)
                                                                AND asnode.status IN(1,4) 
                                                                AND asnode.exectime >=? AND asnode.exectime<? 
                                                                AND astpses.type <> 110 
                                                            GROUP BY dbo.GetNodeName(asnode.nodename), asnode.exectime)r
                                                            group by r.NodeName)rr", GetPathnameTableEx(), versionStr);

                        TraceOdbcCommand(command);

                        conn.Open();
                        // The parameters are attached after Open but before ExecuteReader, which
                        // is all that binding requires. Their order matches the two ?
                        // placeholders: from, then to.
                        command.Parameters.Add(new OdbcParameter("@from", dowm));
                        command.Parameters.Add(new OdbcParameter("@to", now));
                        OdbcDataReader reader = command.ExecuteReader();
                        // This stays 0 when no row is read.
                        double TotalbkpsizeInGB = 0;
                        while (reader.Read())
                        {
                            // Kilobytes are converted to gigabytes by dividing by 1024 twice; for
                            // example, 5,242,880 KB gives 5.0 GB. The outer sum returns a single
                            // row.
                            TotalbkpsizeInGB = GetDouble(reader, "TotalbkpsizeInKB") / 1024.0 / 1024.0;
                        }
                        reader.Close();

                        return TotalbkpsizeInGB;
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Groups pools by retention and reports, for each retention value, the sum of minsaveset +
        /// 1 as MediaCount, in ascending retention order. The table is addressed as
        /// asdb.dbo.aspool, so the query does not depend on the connection's default database.
        /// </summary>
        public DedupePromotionNode[] GetMediaInfo()
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());
            try
            {
                using (WindowsImpersonationContext im = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = conn;
                        command.CommandTimeout = commandTimeOut;
                        // For example, two pools with retention 30 and minsaveset values 2 and 4
                        // give one row with retention 30 and MediaCount 8.
                        command.CommandText = @"SELECT sum(minsaveset+1) AS MediaCount, retention 
                                            FROM asdb.dbo.aspool 
                                            GROUP BY retention
                                            ORDER BY retention";

                        TraceOdbcCommand(command);

                        conn.Open();
                        OdbcDataReader reader = command.ExecuteReader();
                        List<DedupePromotionNode> list = new List<DedupePromotionNode>();

                        while (reader.Read())
                        {
                            DedupePromotionNode node = new DedupePromotionNode();
                            // MediaCount and retention are read back by the aliases and column
                            // names used in the select list.
                            node.MediaCount = GetInt32(reader, "MediaCount");
                            node.Retention = GetInt32(reader, "retention");
                            list.Add(node);
                        }
                        reader.Close();

                        return list.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }
    }
}

/*
 * Reads reporting data over ODBC from tables of backup sessions, tapes and jobs: NIC usage trends,
 * how many nodes have sessions on deduplication media, per-job dedupe details for one host, how
 * backed-up data splits across dedupe, file system, cloud and tape media, and the time span of
 * application trend data. The NIC methods pass table and column names to shared trend helpers. The
 * other methods follow one pattern: compute a start date and a node filter fragment, impersonate,
 * open a connection, splice the fragments into SQL with string.Format, bind values to '?' markers
 * in text order, then read the rows. Sizes are masked to 32 bits before summing, and any
 * compressed size above the raw size is capped at the raw size.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Data.Odbc;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Reflection;
using System.Data.Common;
using ObmeLix.CommunicationFoundation.Trace;
using System.Linq;
using System.Diagnostics;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        #region Nic Data
        public TrendLineData GetNicTrendData(NodeFilter filter, BranchParameter[] parameters, DateType type)
        {
            // Delegates to the shared hardware trend reader, naming the NIC trend table and its
            // usage column as the value to chart.
            return this.GetHWTrendData(filter, type, "tbl_wcf_nicTrending", "usage", false);
        }

        public NicTrendDetail[] GetNicTrendDetails(NodeFilter filter, BranchParameter[] parameters, DateTime time, DateType type)
        {
            // Asks the shared detail reader for the usage, link speed and MAC address columns at
            // the given time; the indexing below expects the node name at position 0 and these
            // three columns after it, in the order requested.
            List<object[]> datas = GetHWTrendDetails(filter, time, type, "tbl_wcf_nicTrending", false, new string[]{"usage", "linkspeed", "macAddr"});

            var result = from data in datas
                         select new NicTrendDetail()
                         {
                             // Trim removes padding around the stored text. Usage arrives boxed as
                             // a short, so it is unboxed as short and then widened; unboxing it
                             // straight to int would throw InvalidCastException. Link speed must
                             // likewise arrive boxed as a long.
                             NodeName = ((string)data[0]).Trim(),
                             Usage = (int)(short)data[1],
                             LinkSpeed = (long)data[2],
                             MacAddress = ((string)data[3]).Trim()
                         };
            // The query is deferred, so any cast failure in the select surfaces here when ToArray
            // runs it.
            return result.ToArray();
        }

        public TrendLineData GetNodeNicTrendData(NicTrendDetail detail, DateType type, DateTime from, DateTime to)
        {
            Dictionary<string, object> keys = GetCommonKeys(detail.NodeName);
            // Adding the MAC address to the node's common keys narrows the trend to one adapter of
            // that node; Dictionary.Add throws ArgumentException if the common keys already hold
            // macAddr.
            keys.Add("macAddr", detail.MacAddress);
            
            // The keys, including the MAC address, select the rows that the shared node reader
            // charts between from and to.
            return this.GetNodeHWTrendData(keys, type, from, to, "tbl_wcf_nicTrending", "usage");
        }
        #endregion

        #region Dedupe

        DedupeStatus[] IDBService.Dedupe_QueryDedupeStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            // The V000004 trace marks entry and the V000005 trace in finally marks exit, so the
            // exit trace is written whether the body returns or throws inside the try.
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            // GetStartDate turns days into the start of the window and the end is the current
            // local time. Both are computed before the try block, so an exception there skips the
            // exit trace.
            DateTime startDate = GetStartDate(days);
            DateTime endDate = DateTime.Now;
            String nodeFilterCondition = GetNodeNameTierFilter(nodeFilter);

            try
            {
                // The connection is created and opened while the context returned by Impersonate
                // is active, and it is disposed before that context, so the database work happens
                // inside the impersonation.
                using (WindowsImpersonationContext context = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = connection.CreateCommand();
                        command.CommandTimeout = commandTimeOut;
                        // The inner query groups sessions by node name and sets Dedupe to 1 when
                        // any of the node's sessions sits on a tape with bit 1 of tapeflag_ext
                        // set, counting a NULL flag as 0. The outer query then counts nodes per
                        // Dedupe value. Example: a node with three sessions on tapes flagged 0, 1
                        // and NULL gives SUM 1, so Dedupe 1, and is counted once in that group.
                        command.CommandText = string.Format(@"SELECT r.Dedupe, COUNT(r.NodeName) NodeCount FROM(
                                                                SELECT (CASE WHEN SUM(ISNULL(astape.tapeflag_ext&1, 0)) = 0 THEN 0 ELSE 1 END) AS Dedupe, dbo.GetNodeName(p.path) AS NodeName
                                                                FROM astpses INNER JOIN astape ON astpses.tapeid=astape.id
                                                                INNER JOIN {0} p ON p.id=astpses.srchostid
                                                                {1}
                                                                INNER JOIN asjob ON asjob.id=astpses.jobid
                                                                WHERE {2}
                                                                GROUP BY dbo.GetNodeName(p.path)) r
                                                           GROUP BY r.dedupe", GetPathnameTable(), nodeFilterCondition, jobTypeAndTimeAndNoInterSessionStr);
                        connection.Open();
                        // ODBC binds '?' markers by position and ignores parameter names, so
                        // values must be added in the order their markers appear in the final
                        // text: node filter values for the fragment at {1} first, then start and
                        // end. Reordering these calls shifts every binding.
                        AddNodeFilterParameters(command, nodeFilter);
                        command.Parameters.Add(new OdbcParameter("@start", startDate));
                        command.Parameters.Add(new OdbcParameter("@end", endDate));
                        TraceOdbcCommand(command);
                        // The reader is closed explicitly after the loop, while disposing the
                        // connection's using block closes the connection.
                        OdbcDataReader reader = command.ExecuteReader();
                        List<DedupeStatus> statuses = new List<DedupeStatus>();
                        // Both groups are returned every time, dedupe first and non-dedupe second.
                        // A group that gets no row keeps whatever NodeCount its constructor
                        // leaves.
                        DedupeStatus isDedupeStatus = new DedupeStatus();
                        isDedupeStatus.IsBenefitFromDedupe = true;
                        statuses.Add(isDedupeStatus);
                        DedupeStatus notDedupeStatus = new DedupeStatus();
                        notDedupeStatus.IsBenefitFromDedupe = false;
                        statuses.Add(notDedupeStatus);

                        while (reader.Read())
                        {
                            // The CASE yields only 0 or 1, so any value other than 1 lands in the
                            // non-dedupe group. Each value appears at most once because the outer
                            // query groups by it.
                            bool isDedupe = GetInt32(reader, "Dedupe") == 1;
                            int nodeCount = GetInt32(reader, "NodeCount");
                            if (isDedupe)
                            {
                                isDedupeStatus.NodeCount = nodeCount;
                            }
                            else
                            {
                                notDedupeStatus.NodeCount = nodeCount;
                            }
                        }
                        reader.Close();

                        return statuses.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }


        DedupeStatusNode[] IDBService.QueryNodeNamesForDedupeStatus(int days, bool isBenefitFromDedupe, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            DateTime startDate = GetStartDate(days);
            DateTime endDate = DateTime.Now;
            String nodeFilterCondition = GetNodeNameTierFilter(nodeFilter);

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = connection.CreateCommand();
                        command.CommandTimeout = commandTimeOut;
                        // Groups matching sessions by h.rhostname. The literal text never
                        // introduces the alias h, so it has to come from the fragment placed at
                        // {1}. HAVING keeps a host only when its dedupe flag, computed as in the
                        // status query, equals the trailing '?' marker. Example: with
                        // isBenefitFromDedupe false the marker gets 0, so only hosts with no
                        // session on a tape with bit 1 set are returned.
                        command.CommandText = string.Format(@"SELECT h.rhostname AS NodeName 
                                                            FROM astpses INNER JOIN astape ON astpses.tapeid = astape.id
                                                            INNER JOIN {0} p ON p.id = astpses.srchostid
                                                            {1}
                                                            INNER JOIN asjob ON asjob.id=astpses.jobid
                                                            WHERE {2}
                                                            GROUP BY h.rhostname
                                                            HAVING (CASE WHEN SUM(ISNULL(astape.tapeflag_ext,0) & 1) = 0 THEN 0 ELSE 1 END) = ?", GetPathnameTable(), nodeFilterCondition, jobTypeAndTimeAndNoInterSessionStr);
               
                        connection.Open();
                        AddNodeFilterParameters(command, nodeFilter);
                        command.Parameters.Add(new OdbcParameter("@start", startDate));
                        command.Parameters.Add(new OdbcParameter("@end", endDate));
                        // This value binds to the HAVING marker, the last '?' in the text, so it
                        // must be added after start and end. True maps to 1 and false to 0,
                        // matching the CASE output.
                        command.Parameters.Add(new OdbcParameter("@isDedupeBenefited", isBenefitFromDedupe ? 1 : 0));
                        TraceOdbcCommand(command);
                        OdbcDataReader reader = command.ExecuteReader();

                        List<String> nodeNames = new List<String>();
                        while (reader.Read())
                        {
                            String nodeName = GetString(reader, "NodeName");
                            nodeNames.Add(nodeName);
                        }
                        reader.Close();

                        // Each name is paired with the local branch name, so every entry from this
                        // method reports the same branch.
                        return nodeNames.Select(n => new DedupeStatusNode { NodeName = n, BranchName = LocalBranchName }).ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        DedupeNodeDetail[] IDBService.QueryNodeDetailForDedupeStatus(string agentNodeName, int days, NodeFilter nodeFilter, Int64 branchId)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            DateTime startDate = GetStartDate(days);
            DateTime endDate = DateTime.Now;
            String nodeFilterCondition = GetNodeNameTierFilter(nodeFilter);

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = connection.CreateCommand();
                        command.CommandTimeout = commandTimeOut;
                        // Returns one row per job that has sessions from the named host in the
                        // period, with that job's summed sizes and a dedupe flag that is 1 when
                        // any of those sessions is on a tape with bit 1 set. Each size is ANDed
                        // with 0xffffffff as bigint, which keeps its low 32 bits as a non-negative
                        // number before summing; a size stored as the signed int -1 counts as
                        // 4294967295. The h.rhostname marker comes last in the text.
                        command.CommandText = string.Format(@"SELECT asjob.starttime AS ExecuteTime,asjob.comment AS JobName,asjob.id AS JobId,asjob.no AS JobNo,
	                                                            SUM(CONVERT(bigint, 0xffffffff) & astpses.sizeOnTapeKB) AS RawBackupSizeInKB, 
	                                                            SUM(CONVERT(bigint, 0xffffffff) & astpses.compressedSizeKB) AS CompressedBackupSizeInKB,
                                                                CASE WHEN SUM(ISNULL(astape.tapeflag_ext&1, 0)) = 0 THEN 0 ELSE 1 END AS IsDedupe
                                                           FROM astpses INNER JOIN asjob ON asjob.id = astpses.jobid 
                                                           INNER JOIN astape ON astpses.tapeid = astape.id
                                                           INNER JOIN {0} p ON p.id = astpses.srchostid
                                                           {1}                                                         
                                                           WHERE {2}                                                              
                                                                 AND h.rhostname=?
                                                           GROUP BY asjob.starttime,asjob.comment,asjob.id,asjob.no", GetPathnameTable(), nodeFilterCondition, jobTypeAndTimeAndNoInterSessionStr);
                        connection.Open();
                        AddNodeFilterParameters(command, nodeFilter);
                        command.Parameters.Add(new OdbcParameter("@start", startDate));
                        command.Parameters.Add(new OdbcParameter("@end", endDate));
                        // A null or empty agent name is bound as an empty string, so a null never
                        // reaches the parameter. The comparison then matches only hosts whose
                        // rhostname is empty.
                        command.Parameters.Add(new OdbcParameter("@agentNodeName", String.IsNullOrEmpty(agentNodeName) ? "" :agentNodeName));
                        TraceOdbcCommand(command);
                        OdbcDataReader reader = command.ExecuteReader();
                        List<DedupeNodeDetail> details = new List<DedupeNodeDetail>();

                        while (reader.Read())
                        {
                            DedupeNodeDetail detail = new DedupeNodeDetail();
                            detail.CompressedBackupSizeInKB = GetLong(reader, "CompressedBackupSizeInKB");
                            detail.ExecutionTime = GetDateTime(reader, "ExecuteTime");
                            detail.IsDedupe = (GetInt32(reader, "IsDedupe") == 1);
                            detail.JobId = GetInt32(reader, "JobId");
                            detail.JobName = GetString(reader, "JobName");
                            detail.JobNo = GetInt32(reader, "JobNo");
                            detail.RawBackupSizeInKB = GetLong(reader, "RawBackupSizeInKB");
                            // The compressed size is capped at the raw size. A row reading 1200
                            // compressed and 1000 raw reports 1000 for both, so callers never see
                            // a compressed-to-raw ratio above 1.
                            if (detail.CompressedBackupSizeInKB > detail.RawBackupSizeInKB)
                            {
                                detail.CompressedBackupSizeInKB = detail.RawBackupSizeInKB;
                            }
                            details.Add(detail);
                        }

                        reader.Close();
                        // An empty array is returned when the host has no matching sessions in the
                        // period.
                        return details.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }
     #endregion

        #region Data Disribution

        public DataDistributionOnMedia[] DataDistribution_QueryDataDistributionOnMediaStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            DateTime startDate = GetStartDate(days);
            DateTime endDate = DateTime.Now;
            String nodeFilterCondition = GetNodeNameTierFilter(nodeFilter);

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        // The inner query labels each tape with one type code through the CASE and
                        // sums sizes per type and node. The outer query adds those node sums per
                        // type, giving one row for each type present. The CASE tests run in order:
                        // bit 1 wins over bit 4, and a tape counts as file system only with one of
                        // the four listed media codes and neither bit. Example: flags 5 give 0,
                        // flags 4 on a listed code give 2, and NULL flags on a listed code give 1.
                        // A session with no compressed size counts its raw size as compressed.
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = connection;
                        command.CommandTimeout = commandTimeOut;
                        //tp means tape type, 0 dedupe, 1 fsd, 2 cloud, -1 tape
                        command.CommandText = string.Format(@"SELECT SUM(rawkb) AS RawSizeInKB, 
                                                                   SUM(compressedkb) AS CompressedSizeInKB, tp AS TapeType
                                                            FROM( 
                                                                SELECT SUM(CONVERT(bigint, 0xffffffff) & ISNULL(astpses.sizeOnTapeKB, 0)) AS rawkb, 
	                                                                   SUM(CONVERT(bigint, 0xffffffff) & 
		                                                                (CASE WHEN ISNULL(astpses.compressedSizeKB, 0)=0 
		                                                                 THEN ISNULL(astpses.sizeOnTapeKB, 0)
		                                                                 ELSE astpses.compressedSizeKB END)) AS compressedkb, 
	                                                                  rtape.tp, dbo.GetNodeName(p.path) AS NodeName
                                                                FROM (SELECT id, 
		                                                                ((CASE WHEN (tapeflag_ext & 1) = 1 THEN 0 --dedupe
		                                                                  WHEN (tapeflag_ext & 4) = 4 THEN 2 --cloud
		                                                                  WHEN mediacode in (-9, 247, -14, 242) AND ISNULL(tapeflag_ext, 0)&5=0 THEN 1 --fsd
		                                                                  ELSE -1 END) -- tape
		                                                                ) AS tp FROM astape) AS rtape
	                                                                INNER JOIN astpses ON astpses.tapeid = rtape.id
	                                                                INNER JOIN {0} p ON astpses.srchostid = p.id
	                                                                {1}                                                                
                                                                    INNER JOIN asjob ON asjob.id = astpses.jobid
                                                                    WHERE {2}
                                                                    GROUP BY rtape.tp, dbo.GetNodeName(p.path)
                                                            ) AS r GROUP BY r.tp", GetPathnameTable(), nodeFilterCondition, jobTypeAndTimeAndNoInterSessionStr);

                        connection.Open();
                        // The literal SQL here has no '?' of its own, so every bound value belongs
                        // to the fragments spliced in at {1} and {2}, node filter first.
                        AddNodeFilterParameters(command, nodeFilter);
                        command.Parameters.Add(new OdbcParameter("@start", startDate));
                        command.Parameters.Add(new OdbcParameter("@end", endDate));
                        TraceOdbcCommand(command);
                        OdbcDataReader reader = command.ExecuteReader();
                        List<DataDistributionOnMedia> distributionsOnMedia = new List<DataDistributionOnMedia>();
                        while (reader.Read())
                        {
                            DataDistributionOnMedia dataDistributionOnMedia = new DataDistributionOnMedia();
                            dataDistributionOnMedia.RawInKB = GetLong(reader, "RawSizeInKB");
                            dataDistributionOnMedia.CompressedInKB = GetLong(reader, "CompressedSizeInKB");
                            // The cap applies to each type's totals, after summing, so a type
                            // whose compressed sum exceeds its raw sum reports both as the raw
                            // sum.
                            if (dataDistributionOnMedia.CompressedInKB > dataDistributionOnMedia.RawInKB)
                            {
                                dataDistributionOnMedia.CompressedInKB = dataDistributionOnMedia.RawInKB;
                            }

                            // The CASE yields only 0, 1, 2 or -1, so the final else branch
                            // receives exactly the -1 rows and labels them Tape.
                            int tapeType = GetInt32(reader, "TapeType");
                            if (tapeType == 0)
                            {
                                dataDistributionOnMedia.DeviceType = DeviceTypeOnMedia.Dedupe;
                            }
                            else if (tapeType == 1)
                            {
                                dataDistributionOnMedia.DeviceType = DeviceTypeOnMedia.FSD;
                            }
                            else if (tapeType == 2)
                            {
                                dataDistributionOnMedia.DeviceType = DeviceTypeOnMedia.Cloud;
                            }
                            else 
                            {
                                dataDistributionOnMedia.DeviceType = DeviceTypeOnMedia.Tape;
                            }
                                                    
                            distributionsOnMedia.Add(dataDistributionOnMedia);
                        }
                        reader.Close();

                        return distributionsOnMedia.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        public DedupeStatusNode[] DataDistribution_GetServerListOnDevice(int days, DeviceTypeOnMedia deviceType, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            DateTime startDate = GetStartDate(days);
            DateTime endDate = DateTime.Now;
            // GetDeviceTypeFilter runs before the try block, so an unsupported device type throws
            // NotSupportedException without the exit trace being written.
            String deviceTypeFilter = GetDeviceTypeFilter(deviceType);
            String nodeFilterCondition = GetNodeNameTierFilter(nodeFilter);

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = connection;
                        command.CommandTimeout = commandTimeOut;
                        // Lists each distinct session host name in the period whose sessions sit
                        // on media of the chosen type, sorted by name. The device clause begins
                        // with AND and is appended directly after the shared WHERE fragment.
                        command.CommandText = string.Format(@"SELECT DISTINCT astpses.hostname AS ServerNodeName
                                            FROM astape
                                            INNER JOIN astpses ON astape.id = astpses.tapeid
                                            INNER JOIN {0} p on p.id = astpses.srchostid
                                            {1}
                                            INNER JOIN asjob ON asjob.id = astpses.jobid
                                            WHERE {2} {3}
                                            ORDER BY ServerNodeName", GetPathnameTable(), nodeFilterCondition, jobTypeAndTimeAndNoInterSessionStr, deviceTypeFilter);
                        connection.Open();
                        AddNodeFilterParameters(command, nodeFilter);
                        command.Parameters.Add(new OdbcParameter("@start", startDate));
                        command.Parameters.Add(new OdbcParameter("@end", endDate));
                        TraceOdbcCommand(command);
                        OdbcDataReader reader = command.ExecuteReader();
                        List<String> serverNames = new List<String>();
                        while (reader.Read())
                        {
                            string serverName = GetString(reader, "ServerNodeName");
                            // Null or empty host names are dropped, so the result can be shorter
                            // than the row count.
                            if (!string.IsNullOrEmpty(serverName))
                            {
                                serverNames.Add(serverName);
                            }
                        }
                        reader.Close();

                        // As with the dedupe node list, every entry carries the local branch name.
                        return serverNames.Select(n => new DedupeStatusNode { NodeName = n, BranchName = LocalBranchName }).ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        public DataDistributionOnDevice[] DataDistribution_QueryDataDistributionOnDeviceStatus(int days, DeviceTypeOnMedia deviceType, long branchId, NodeFilter nodeFilter, String serverName)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            DateTime startDate = GetStartDate(days);
            DateTime endDate = DateTime.Now;
            String deviceTypeFilter = GetDeviceTypeFilter(deviceType);
            String nodeFilterCondition = GetNodeNameTierFilter(nodeFilter);

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = connection;
                        command.CommandTimeout = commandTimeOut;
                        // Sums sizes per tape for sessions from one server host, which is bound to
                        // the '?' marker in the JOIN. The random id is masked to its low 16 bits,
                        // and the grouping uses the same masked value, so two tapes with one name
                        // merge whenever their low 16 bits agree; randomids 0x00010005 and
                        // 0x00020005 both mask to 5. The format indices are listed out of text
                        // order so that the node filter at {3} still lands before the WHERE
                        // fragment at {1}.
                        command.CommandText = string.Format(@"SELECT SUM(CONVERT(bigint, 0xffffffff) & ISNULL(astpses.sizeOnTapeKB,0)) RawSizeInKB,
                                            SUM(CONVERT(bigint, 0xffffffff) & (CASE WHEN ISNULL(astpses.compressedSizeKB,0)=0 THEN ISNULL(astpses.sizeOnTapeKB,0) ELSE astpses.compressedSizeKB END)) CompressedSizeInKB,
                                            astape.tapename,
                                            convert(int, 0x0000ffff) & astape.randomid as randomid
                                            FROM astape
                                            INNER JOIN astpses ON astape.id = astpses.tapeid and astpses.hostname = ?
                                            INNER JOIN {0} p on p.id = astpses.srchostid
                                            {3}
                                            INNER JOIN asjob ON asjob.id = astpses.jobid
                                            WHERE {1} {2}
                                            GROUP BY astape.tapename, convert(int, 0x0000ffff) & astape.randomid", GetPathnameTable(), jobTypeAndTimeAndNoInterSessionStr, deviceTypeFilter, nodeFilterCondition);

                        connection.Open();
                        // The server marker sits in the JOIN, ahead of the node filter fragment
                        // and the WHERE fragment, so it is bound first. Moving this call after the
                        // others would shift every value by one position.
                        command.Parameters.Add(new OdbcParameter("@server", serverName));
                        AddNodeFilterParameters(command, nodeFilter);
                        command.Parameters.Add(new OdbcParameter("@start", startDate));
                        command.Parameters.Add(new OdbcParameter("@end", endDate));
                        TraceOdbcCommand(command);
                        OdbcDataReader reader = command.ExecuteReader();
                        List<DataDistributionOnDevice> distributionsOnDevice = new List<DataDistributionOnDevice>();

                        while (reader.Read())
                        {
                            DataDistributionOnDevice item = new DataDistributionOnDevice();
                            item.RawInKB = GetLong(reader, "RawSizeInKB");
                            item.CompressedInKB = GetLong(reader, "CompressedSizeInKB");
                            item.DeviceName = GetString(reader, "tapename");
                            // The SQL mask keeps a non-NULL randomid between 0 and 65535, the
                            // UInt16 range.
                            item.RandomID = GetUInt16(reader, "randomid");
                            
                            // As in the other size queries, the compressed total is capped at the
                            // raw total for each tape.
                            if (item.CompressedInKB > item.RawInKB)
                            {
                                item.CompressedInKB = item.RawInKB;
                            }
                            distributionsOnDevice.Add(item);
                        }
                        reader.Close();

                        return distributionsOnDevice.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Maps a device type to an AND clause that is appended after the shared WHERE fragment. It
        /// reuses the flag and media code tests of the distribution CASE but not its order, so a
        /// tape with flags 5 matches both the dedupe clause and the cloud clause while the CASE
        /// counts it only as dedupe. The dedupe and cloud clauses apply &amp; to tapeflag_ext
        /// directly, so a NULL flag matches neither of them. The file system and tape clauses wrap
        /// it in ISNULL and treat NULL as 0.
        /// </summary>
        private string GetDeviceTypeFilter(DeviceTypeOnMedia deviceType)
        {
            switch (deviceType)
            {
                case DeviceTypeOnMedia.FSD:
                    //for FSD, dedupeDevice flag must be 0 and backupToDisk flag must be 0,4.
                    return " AND astape.mediacode IN (-9, 247, -14, 242) AND ISNULL(astape.tapeflag_ext, 0) & 5 = 0 ";
                case DeviceTypeOnMedia.Dedupe:
                    //for Dedupe, dedupeDevice flag must be 1 and backupToDisk flag omited.
                    return " AND astape.tapeflag_ext & 1 = 1 ";
                // This test checks the mediacode and the &5 flags, so dedupe and cloud tapes are
                // left out, as in the distribution CASE.
                case DeviceTypeOnMedia.Tape:
                    //for Tape, no dedupeDevice flag and no backupToDisk.
                    return " AND astape.mediacode NOT IN (-9, 247, -14, 242) AND ISNULL(astape.tapeflag_ext, 0) & 5 = 0 ";
                case DeviceTypeOnMedia.Cloud:
                    //for cloud, cloudDevice flag must be 4
                    return " AND astape.tapeflag_ext & 4 = 4";
                // Any other value, including a number cast to the enum that it does not define, is
                // rejected here instead of producing a query with no device clause.
                default:
                    throw new NotSupportedException(String.Format("deviceType = {0} is not supported.", deviceType));
            }
        }
        #endregion

        #region Application Data
        public ApplicationDataEntry GetApplicationDataTrendEntry(NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            String filteredNodes = GetFilteredNodes(filter);

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = connection;
                        command.CommandTimeout = commandTimeOut;
                        // Opening the connection before the command text is set has no effect on
                        // the query, since the command runs only at ExecuteReader.
                        connection.Open();
                        // Gets the earliest and latest update time of each application category in
                        // the trend table. The node fragment from GetFilteredNodes follows the
                        // table alias t, and the node filter values are bound for it next.
                        command.CommandText = string.Format(@"select min(t.updatetime) as startTime, max(t.updatetime) as endTime, t.categoryID
                                            from tbl_wcf_appTrending t
                                            {0}
                                            group by t.categoryID", filteredNodes);


                        AddNodeFilterParameters(command, filter);
                        TraceOdbcCommand(command);
                        OdbcDataReader reader = command.ExecuteReader();
                        List<ApplicationType> types = new List<ApplicationType>();
                        List<DateTime> startTimes = new List<DateTime>();
                        List<DateTime> endTimes = new List<DateTime>();

                        while (reader.Read())
                        {
                            // categoryID is cast to ApplicationType without a range check, so a
                            // number the enum does not define passes through as is.
                            types.Add((ApplicationType)GetInt32(reader, "categoryID"));
                            startTimes.Add(GetDateTime(reader, "startTime"));
                            endTimes.Add(GetDateTime(reader, "endTime"));
                        }

                        reader.Close();
                        ApplicationDataEntry entry = null;
                        // The three lists grow together, one entry per row, so this test is true
                        // exactly when the query returned a row; with no rows the method returns
                        // null. Example: categories spanning 10 to 30 and 20 to 50 give StartTime
                        // 10, EndTime 50 and both types.
                        if (types.Count != 0 && startTimes.Count != 0 && endTimes.Count !=0 )
                        {
                            entry = new ApplicationDataEntry()
                            {
                                StartTime = startTimes.Min(),
                                EndTime = endTimes.Max(),
                                AllTypes = types.ToArray()
                            };
                        }
                        return entry;
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }
        #endregion
    }
}

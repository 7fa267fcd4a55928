/*
 * Runs reporting queries over ODBC against the backup catalog and maps the rows into transfer
 * objects. Two reports cover tapes: one counts encrypted and unencrypted sessions per tape, the
 * other lists tapes whose sessions in the window had no encryption. Two more report on nodes: host
 * counts per tier, and per-node details with merged agent flags. Each method follows the same
 * pattern: trace on entry, impersonate, open a connection, bind the `?` parameters in the order
 * their markers appear in the SQL, read every row, and trace on exit in a `finally` block. All
 * four methods share several fields: the agent-filter switch, the SQL column expression strings,
 * the connection string and the command timeout.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Reflection;
using System.Security.Principal;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.PInvoke.ASDB;
using ObmeLix.CommunicationFoundation.TransferObject;
using Common.Utilities;


namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        #region Public  Methods
        /// <summary>
        /// Returns one entry per tape (name, random id, sequence number) that received at least one
        /// encrypted session in the last `days`, restricted to nodes matching `filter`. Each entry
        /// carries counts of sessions split by encryption location and type. A session is counted
        /// against its own tape and against later tapes that share its random id, as long as its
        /// `reserved` value is 0 or reaches that later sequence number.
        /// </summary>
        public ENCR_TapeWithEncryptedSessionsStatus[] ENCR_GetTapeStatusWithEncryptedSessions(int days, NodeFilter filter, BranchParameter[] parameters)
        {
            // This V000004 entry trace is paired with the V000005 exit trace written in the
            // `finally` block, so the exit is logged even when the query throws.
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            // Sessions are selected with `starttime >= dStart and starttime < dEnd`, so the window
            // is half-open and ends at the moment of the call.
            DateTime dStart = GetStartDate(days);
            DateTime dEnd = DateTime.Now;

            // Builds a join to a per-hostname summary of `ashost`. A host is kept only if at least
            // one of its rows has IsVisible 1 or 3. The join matches the node part of each
            // session's source path and filters host names with a LIKE marker.
            string nodeQryStr;
            // With the agent filter on, the summary also computes a version column, and hosts
            // below the fixed version threshold are dropped.
            if (isAgentFilterEnabled)
                nodeQryStr = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost {3} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(pa.path) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005",
                GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            else
                nodeQryStr = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost {2} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(pa.path) = h.rhostname and h.rhostname like ? {0}",
                GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));

            // Appends a tier marker only for a non-negative tier, so a negative `filter.Tier`
            // means every tier is included.
            if (filter.Tier >= 0)
                nodeQryStr = string.Format(@"{0} and h.tier = ? ", nodeQryStr);


            try
            {

                // Disposing the impersonation context ends the impersonation, and the connection
                // is opened inside this scope. As a result, the database work runs under the
                // impersonated identity.
                using (WindowsImpersonationContext context = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = connection;
                        command.CommandTimeout = commandTimeOut;

                        // The two query texts match except for the path-name table: PostgreSQL
                        // uses `aspathname` unqualified, while other databases name it through the
                        // `aspath.dbo` prefix.
                        if (dbType == DatabaseType.PostgreSQL)
                        {
                            // Each sum counts sessions by encr_loc/encr_type code. Encrypted
                            // counts locations 1 to 3 and NonEncrypted counts location 4, so a
                            // session with any other location falls into neither. For example,
                            // sessions with locations 1, 2 and 4 give Encrypted 2, NonEncrypted 1,
                            // EncrAtAgent 1 and EncrAtServer 1. H and S count only server-side
                            // locations (2 or 3) with type 2 or 3 respectively.
                            command.CommandText = string.Format(@"select ts.tapename, ts.randomid, ts.seqnum, ts.serialnum, ts.locatstatus,
	                                            sum(case p.encr_loc when 1 then 1 when 2 then 1 when 3 then 1 else 0 end) Encrypted,
	                                            sum(case p.encr_loc when 4 then 1 else 0 end) NonEncrypted,
	                                            sum(case p.encr_type when 1 then 1 else 0 end) Pwd,
	                                            sum(case when p.encr_loc in (2, 3) and p.encr_type = 2 then 1 else 0 end) H,
	                                            sum(case when p.encr_loc in (2, 3) and p.encr_type = 3 then 1 else 0 end) S,
											sum(case p.encr_loc when 1 then 1 else 0 end) EncrAtAgent,
											sum(case p.encr_loc when 2 then 1 when 3 then 1 else 0 end) EncrAtServer
                                            from astpses p 
	                                            inner join astape t
		                                            on p.tapeid = t.id and t.mediacode not in (-9, 247, -14, 242)
                                                inner join astape ts
                                                    on t.randomid = ts.randomid and t.seqnum <= ts.seqnum and (p.reserved = 0 or p.reserved >= ts.seqnum)
                                                inner join aspathname pa on p.srchostid = pa.id
                                                {0}
                                            where p.starttime >= ? and p.starttime < ? and p.type <> 110
                                            group by ts.tapename, ts.randomid, ts.seqnum, ts.serialnum, ts.locatstatus 
                                            having sum(case p.encr_loc when 1 then 1 when 2 then 1 when 3 then 1 else 0 end) > 0", nodeQryStr);
                        }
                        else
                        {
                            command.CommandText = string.Format(@"select ts.tapename, ts.randomid, ts.seqnum, ts.serialnum, ts.locatstatus, 
	                                            sum(case p.encr_loc when 1 then 1 when 2 then 1 when 3 then 1 else 0 end) Encrypted,
	                                            sum(case p.encr_loc when 4 then 1 else 0 end) NonEncrypted,
	                                            sum(case p.encr_type when 1 then 1 else 0 end) Pwd,
	                                            sum(case when p.encr_loc in (2, 3) and p.encr_type = 2 then 1 else 0 end) H,
	                                            sum(case when p.encr_loc in (2, 3) and p.encr_type = 3 then 1 else 0 end) S,
											sum(case p.encr_loc when 1 then 1 else 0 end) EncrAtAgent,
											sum(case p.encr_loc when 2 then 1 when 3 then 1 else 0 end) EncrAtServer
                                            from astpses p 
	                                            inner join astape t
		                                            on p.tapeid = t.id and t.mediacode not in (-9, 247, -14, 242)
                                                inner join astape ts
                                                    on t.randomid = ts.randomid and t.seqnum <= ts.seqnum and (p.reserved = 0 or p.reserved >= ts.seqnum)
                                                inner join aspath.dbo.aspathname pa on p.srchostid = pa.id
                                                {0}
                                            where p.starttime >= ? and p.starttime < ? and p.type <> 110
                                            group by ts.tapename, ts.randomid, ts.seqnum, ts.serialnum, ts.locatstatus
                                            having sum(case p.encr_loc when 1 then 1 when 2 then 1 when 3 then 1 else 0 end) > 0", nodeQryStr);
                        }


                        // ODBC binds `?` markers by position. The node-filter markers sit in the
                        // join text ahead of the WHERE clause, so their parameters must be added
                        // before the two date parameters, whatever names those parameters carry.
                        connection.Open();
                        AddNodeFilterParameters(command, filter);
                        command.Parameters.Add(new OdbcParameter("@start", dStart));
                        command.Parameters.Add(new OdbcParameter("@end", dEnd));

                        // Logs the final command text and parameters before execution.
                        TraceOdbcCommand(command);
                        OdbcDataReader reader = command.ExecuteReader();
                        List<ENCR_TapeWithEncryptedSessionsStatus> list = new List<ENCR_TapeWithEncryptedSessionsStatus>();
                        while (reader.Read())
                        {
                            ENCR_TapeWithEncryptedSessionsStatus status = new ENCR_TapeWithEncryptedSessionsStatus();
                            status.TapeName = GetString(reader, "tapename");
                            // The Int16 is reinterpreted as unsigned, so a stored negative value
                            // maps into the upper range: -1 becomes 65535.
                            status.RandomID = (UInt16)GetInt16(reader, "randomid");
                            status.SequenceNumber = GetInt32(reader, "seqnum");
                            status.SerialNumber = GetString(reader, "serialnum");
                            // `locatstatus` 2 marks the tape as offsite and 0 or 1 as onsite. Any
                            // other value leaves both flags false.
                            status.IsOffsite = (GetInt16(reader, "locatstatus") == 2);
                            Int16 onsite = GetInt16(reader, "locatstatus");
                            status.IsOnsite = (onsite == 0 || onsite == 1);
                            status.EncryptedSessionCount = GetInt32(reader, "Encrypted");
                            status.NonEncryptedSessionCount = GetInt32(reader, "NonEncrypted");
                            status.ProtectedBySessionPasswordSessionCount = GetInt32(reader, "Pwd");
                            status.HardwareEncryptedSessionCount = GetInt32(reader, "H");
                            status.SoftwareEncryptedSessionCount = GetInt32(reader, "S");
                            status.EncryptedAtAgentSideSessionCount = GetInt32(reader, "EncrAtAgent");
                            status.EncryptedAtServerSideSessionCount = GetInt32(reader, "EncrAtServer");
                            list.Add(status);
                        }
                        // If no tape matches, the result is an empty array, never null.
                        return list.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns tapes that had at least one session in the window from matching nodes, but none
        /// of those sessions with encr_loc 1, 2 or 3. Tape and session selection, the node join and
        /// the parameter order are the same as in the encrypted-session report.
        /// </summary>
        public ENCR_TapeWithoutEncryptedSessionsStatus[] ENCR_GetTapeStatusWithoutEncryptedSessions(int days, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            DateTime dStart = GetStartDate(days);
            DateTime dEnd = DateTime.Now;

            // This node join is built exactly as in the encrypted-session report, including the
            // optional version threshold and tier marker.
            string nodeQryStr;
            if (isAgentFilterEnabled)
                nodeQryStr = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost {3} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(pa.path) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005",
                GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            else
                nodeQryStr = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier
                                        from ashost {2} group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h  on dbo.GetNodeName(pa.path) = h.rhostname and h.rhostname like ? {0}",
                GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));

            if (filter.Tier >= 0)
                nodeQryStr = string.Format(@"{0} and h.tier = ? ", nodeQryStr);

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = connection;
                        command.CommandTimeout = commandTimeOut;

                        // The inner query collects the ids of qualifying tapes whose
                        // encrypted-session sum is zero. The outer join back to `astape` then
                        // fetches those tapes' columns. `GetPathnameTable()` supplies the
                        // path-name table name instead of a branch on the database type.
                        command.CommandText = string.Format(@"
                            select t.tapename, t.randomid, t.seqnum, t.serialnum, t.locatstatus
                            from astape t
                            inner join
                                (select ts.id
                                from astpses p
                                inner join astape t on p.tapeid = t.id
                                    and t.mediacode not in (-9, 247, -14, 242)
                                inner join astape ts on t.randomid = ts.randomid
                                    and t.seqnum <= ts.seqnum and (p.reserved = 0 or p.reserved >= ts.seqnum)
                                inner join {1} pa on pa.id = p.srchostid
                                {0}
                                where p.starttime >= ? and p.starttime < ? and p.type <> 110
                                group by ts.id
                                having sum(case p.encr_loc when 1 then 1 when 2 then 1 when 3 then 1 else 0 end) = 0) tids
                            on t.id = tids.id",
                        nodeQryStr, GetPathnameTable());

                        // Same positional binding as the other tape report: node markers first,
                        // then the start and end of the window.
                        connection.Open();
                        AddNodeFilterParameters(command, filter);
                        command.Parameters.Add(new OdbcParameter("@start", dStart));
                        command.Parameters.Add(new OdbcParameter("@end", dEnd));

                        TraceOdbcCommand(command);
                        OdbcDataReader reader = command.ExecuteReader();
                        List<ENCR_TapeWithoutEncryptedSessionsStatus> list = new List<ENCR_TapeWithoutEncryptedSessionsStatus>();
                        while (reader.Read())
                        {
                            ENCR_TapeWithoutEncryptedSessionsStatus status = new ENCR_TapeWithoutEncryptedSessionsStatus();
                            status.TapeName = GetString(reader, "tapename");
                            status.RandomID = (UInt16)GetInt16(reader, "randomid");
                            status.SequenceNumber = GetInt32(reader, "seqnum");
                            status.SerialNumber = GetString(reader, "serialnum");
                            // Same location mapping as the other report: 2 means offsite, 0 or 1
                            // means onsite.
                            status.IsOffsite = (GetInt16(reader, "locatstatus") == 2);
                            Int16 onsite = GetInt16(reader, "locatstatus");
                            status.IsOnsite = (onsite == 0 || onsite == 1);
                            list.Add(status);
                        }
                        return list.ToArray();
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Counts distinct visible host names per tier for nodes matching the group and name
        /// filters. It returns the counts as a tier-to-count dictionary. Hosts whose ostype appears
        /// in `invalidNodeOsType` are excluded. `filter.Tier` plays no part here.
        /// </summary>
        public TierNode GetTierNodes(NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = connection;
                        command.CommandTimeout = commandTimeOut;

                        // The agent-filter branch adds the version column and threshold, as the
                        // tape reports do.
                        if (isAgentFilterEnabled)
                        {
                            command.CommandText = string.Format(@"select count(distinct h.rhostname) counts, h.tier 
                                                        from 
                                                            (select rhostname,
	                                                            {1} tier,
	                                                            {2} version 
                                                            from ashost {3} where ostype not in ({4}) group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h 
                                                        where h.rhostname like ? {0} and h.version >= 12.00005
                                                        group by h.tier",
                            GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group), invalidNodeOsType);
                        }
                        else
                        {
                            command.CommandText = string.Format(@"select count(distinct h.rhostname) counts, h.tier 
                                                    from 
                                                    (select rhostname,
	                                                    {1} tier
                                                    from ashost {2} where ostype not in ({3}) group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h 
                                                    where h.rhostname like ? {0}
                                                    group by h.tier",
                            GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group), invalidNodeOsType);
                        }

                        connection.Open();
                        // Only the group and name parameters are bound, because this query has no
                        // tier or date markers. The group is added first, matching the order in
                        // which the group filter text and the LIKE marker appear in the SQL.
                        AddNodeFilterGroupParameter(command, filter.Group);
                        AddNodeFilterNameParameter(command, filter.NamePattern);

                        TraceOdbcCommand(command);
                        OdbcDataReader reader = command.ExecuteReader();
                        // The query groups by tier, so each tier arrives once and `Dictionary.Add`
                        // does not meet a duplicate key. A tier with no matching hosts simply has
                        // no entry.
                        Dictionary<int, int> dic = new Dictionary<int, int>();
                        
                        while (reader.Read())
                        {
                            dic.Add(GetInt32(reader, "tier"), GetInt32(reader, "counts"));
                        }

                        // The reader is closed before the result is built. The connection itself
                        // is closed when its `using` block ends.
                        reader.Close();

                        TierNode tier = new TierNode();
                        tier.Values = dic;
                        return tier;
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }

        }

        /// <summary>
        /// Lists the nodes in one tier, with each node's OS category and a string list of its agent
        /// types. Rows for the same node are merged into one entry under the category rule in the
        /// loop. The query always contains a tier marker, so `AddNodeFilterParameters` is expected
        /// to bind a tier value here.
        /// </summary>
        public TierNodesDetail[] GetTierNodesDetail(NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod()); //Match with the V000005 in the end of this function
            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                {
                    using (OdbcConnection connection = new OdbcConnection(connectionString))
                    {
                        OdbcCommand command = new OdbcCommand();
                        command.Connection = connection;
                        command.CommandTimeout = commandTimeOut;

                        if (isAgentFilterEnabled)
                        {
                            // The subquery groups by host name and ostype. Within a group every
                            // row has the same ostype, so the max picks the ×100000 form when any
                            // row has IsVisible 1, and the outer case divides it back. For ostype
                            // 7 that gives 700000, then 7. The join to `ashost` brings in
                            // `networktype`, and `distinct` drops repeated rows.
                            command.CommandText = string.Format(@"select distinct hh.rhostname, ash.networktype, hh.tier, hh.version, hh.rhostid, hh.ostype from                                            
                                                        (select rhostname,  
                                                        {1} rhostid,
                                                        {2} tier,
                                                        {3} version, 
                                                        (case when max(case ashost.IsVisible when 1 then ostype * 100000 else ostype end) > 100000
	                                                        then max(case ashost.IsVisible when 1 then ostype * 100000 else ostype end) / 100000
	                                                        else max(case ashost.IsVisible when 1 then ostype * 100000 else ostype end)
                                                        end) ostype
                                                        from ashost {4} where ostype not in ({5}) group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) hh 
                                                        inner join ashost ash on ash.rhostname = hh.rhostname and ash.ostype = hh.ostype and ash.ostype not in ({5})
                                                        where hh.rhostname like ? {0} and hh.tier = ? and hh.version >= 12.00005
                                                        order by hh.rhostname, hh.ostype",
                            GetNodesPatternEscape(), rhostidStr, tierStr, versionStr, GroupFilterString(filter.Group), invalidNodeOsType);
                        }
                        else
                        {
                            // The same query without the version column and threshold, used when
                            // the agent filter is off.
                            command.CommandText = string.Format(@"select distinct hh.rhostname, ash.networktype, hh.tier, hh.version, hh.rhostid, hh.ostype from                                            
                                                        (select rhostname,  
                                                        {1} rhostid,
                                                        {2} tier,
                                                        (case when max(case ashost.IsVisible when 1 then ostype * 100000 else ostype end) > 100000
	                                                        then max(case ashost.IsVisible when 1 then ostype * 100000 else ostype end) / 100000
	                                                        else max(case ashost.IsVisible when 1 then ostype * 100000 else ostype end)
                                                        end) ostype
                                                        from ashost {3} where ostype not in ({4}) group by rhostname, ostype having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) hh 
                                                        inner join ashost ash on ash.rhostname = hh.rhostname and ash.ostype = hh.ostype and ash.ostype not in ({4})
                                                        where hh.rhostname like ? {0} and hh.tier = ?
                                                        order by hh.rhostname, hh.ostype",
                            GetNodesPatternEscape(), rhostidStr, tierStr, GroupFilterString(filter.Group), invalidNodeOsType);
                        }


                        connection.Open();
                        // Binds the node-filter parameters to their markers in order: the group
                        // text, then the name LIKE, then the tier.
                        AddNodeFilterParameters(command, filter);

                        TraceOdbcCommand(command);
                        OdbcDataReader reader = command.ExecuteReader();
                        var list = new List<TierNodesDetail>();
                        // `agents` accumulates the flags for `prevNode`, the entry currently being
                        // built. Each entry's flags are converted to strings only when the next
                        // node starts or the loop ends.
                        AgentType agents = AgentType.Unknown;
                        TierNodesDetail prevNode = null;
                        while (reader.Read())
                        {
                            // Rows are ordered by host name and then ostype, so all rows for one
                            // host arrive together. That ordering is what lets the loop merge
                            // consecutive rows.
                            if (prevNode == null) //Get the first entry
                            {
                                prevNode = new TierNodesDetail();
                                prevNode.NodeName = GetString(reader, "rhostname").Trim();
                                prevNode.OSCategory = GetOsTypeCategoryFromOsType(GetInt32(reader, "ostype"));
                                list.Add(prevNode);

                                // For the EvteTo category the `networktype` column is ignored and
                                // the flags start as EvteTo alone.
                                if (prevNode.OSCategory == OsTypeCategory.EvteTo)
                                    agents = AgentType.EvteTo;
                                else
                                    agents = (AgentType)GetInt32(reader, "networktype");
                                // `(agents & X) == X` holds only when every bit of X is set. A
                                // full DashBoardApplication set clears the AgentForUnix bits and
                                // adds DashboardAgent. Failing that, a full Application set clears
                                // the Agent bits and adds ApplicationAgent. The same normalisation
                                // is applied after every change to `agents`.
                                if ((agents & AgentType.DashBoardApplication) == AgentType.DashBoardApplication)
                                {
                                    agents &= ~AgentType.AgentForUnix;
                                    agents |= AgentType.DashboardAgent;
                                }
                                else if ((agents & AgentType.Application) == AgentType.Application)
                                {
                                    agents &= ~AgentType.Agent;
                                    agents |= AgentType.ApplicationAgent;
                                }
                            }
                            else
                            {
                                // Names are trimmed before comparison, so trailing padding in the
                                // column does not split one host into separate entries.
                                string nodeName = GetString(reader, "rhostname").Trim(); //next Item
                                OsTypeCategory current = GetOsTypeCategoryFromOsType(GetInt32(reader, "ostype"));


                                // A row is merged into the current entry only when the host name
                                // matches and neither row's category is Unknown, Windows or
                                // NonWindows. Any of those three categories always starts a new
                                // entry, even for the same host. A merged entry keeps the category
                                // of its first row.
                                if (nodeName == prevNode.NodeName && current != OsTypeCategory.Unknown && current != OsTypeCategory.Windows && current != OsTypeCategory.NonWindows && 
                                    prevNode.OSCategory != OsTypeCategory.Unknown && prevNode.OSCategory != OsTypeCategory.Windows && prevNode.OSCategory != OsTypeCategory.NonWindows)
                                {                                    
                                    // For EvteTo the networktype column is ignored and only the
                                    // EvteTo flag is added.
                                    if (prevNode.OSCategory == OsTypeCategory.EvteTo)
                                        agents |= AgentType.EvteTo;
                                    else
                                        agents |= (AgentType)GetInt32(reader, "networktype");

                                    if ((agents & AgentType.DashBoardApplication) == AgentType.DashBoardApplication)
                                    {
                                        agents &= ~AgentType.AgentForUnix;
                                        agents |= AgentType.DashboardAgent;
                                    }
                                    else if ((agents & AgentType.Application) == AgentType.Application)
                                    {
                                        agents &= ~AgentType.Agent;
                                        agents |= AgentType.ApplicationAgent;
                                    }
                                }
                                else  
                                {
                                    // Closes out the previous entry by converting its accumulated
                                    // flags to strings before the flags are reset for the new
                                    // node.
                                    prevNode.Agents = AgentDistributionUtil.AgentTypesToStrings(agents);
                                    prevNode = new TierNodesDetail();
                                    prevNode.NodeName = nodeName;
                                    prevNode.OSCategory = GetOsTypeCategoryFromOsType(GetInt32(reader, "ostype"));

                                    if (prevNode.OSCategory == OsTypeCategory.EvteTo)
                                        agents = AgentType.EvteTo;
                                    else
                                        agents = (AgentType)GetInt32(reader, "networktype");
                                    if ((agents & AgentType.DashBoardApplication) == AgentType.DashBoardApplication)
                                    {
                                        agents &= ~AgentType.AgentForUnix;
                                        agents |= AgentType.DashboardAgent;
                                    }
                                    else if ((agents & AgentType.Application) == AgentType.Application)
                                    {
                                        agents &= ~AgentType.Agent;
                                        agents |= AgentType.ApplicationAgent;
                                    }

                                    // The new entry goes into the list now, but its `Agents` is
                                    // filled in only when it is closed out.
                                    list.Add(prevNode);
                                }

                            }
                        }

                        // After the last row, the final entry is still open, so its flags are
                        // converted here. With no rows, `prevNode` stays null and an empty array
                        // is returned.
                        reader.Close();
                        if (prevNode != null)
                            prevNode.Agents = AgentDistributionUtil.AgentTypesToStrings(agents);
                        return list.ToArray();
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

/*
 * Counts protected nodes and agent versions from the backup catalog over ODBC, running each query
 * under the Windows identity that Impersonate returns, and turns the results into transfer
 * objects. Each method follows the same pattern: trace entry, build SQL text from fixed fragments
 * plus shared helpers (the group filter clause, the version and tier expressions, the node-name
 * escape clause), bind values to positional ? markers, read the rows and trace exit.
 * GetRTORPONodes runs five counting queries in turn on one connection and one command object.
 * Those queries differ only in the media predicate and the result column they fill.
 * GetCurrentDomainServers puts "%" at the head of its list, and GetRTORPONodes treats that same
 * value as a LIKE wildcard. The two agent queries share one visibility rule for hosts grouped by
 * rhostname, and they add group, tier and name parameters in the order their markers appear in the
 * SQL.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Reflection;
using System.Security.Principal;

using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Trace;
using Common.Utilities;

using DatabaseType = ObmeLix.CommunicationFoundation.PInvoke.ASDB.DatabaseType;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    { 
        /// <summary>
        /// Fills one RTORPONodeStatistics by running five COUNT(DISTINCT T2.path) queries over
        /// astpses sessions that started in the window [from, now). All five share the method
        /// predicate, the host-name match and the node join, so each count covers the same set of
        /// sessions and differs only in its media or location test.
        /// </summary>
        public RTORPONodeStatistics GetRTORPONodes(string backupHostName, BackupMethod backupMethod, int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            // Entry trace; the matching exit trace is written just before the return, so a query
            // that throws leaves no exit record.
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            // The lower bound comes from GetStartDate(days) and the upper bound is the current
            // time. The queries use >= from and < to, so a session starting exactly at "to" is
            // excluded.
            DateTime from = GetStartDate(days);
            DateTime to = DateTime.Now;

            RTORPONodeStatistics rtorpoStats = new RTORPONodeStatistics();

            // All database work runs inside this impersonation scope, so the connection is opened
            // under the identity that Impersonate returns.
            using (WindowsImpersonationContext impersonationContext = Impersonate())
            {
                using (OdbcConnection sqlConnection = new OdbcConnection(this.connectionString))
                {
                    sqlConnection.Open();
                    // One command object serves all five queries; before each ExecuteReader only
                    // its CommandText and parameters are reset.
                    OdbcCommand cmd = sqlConnection.CreateCommand();
                    cmd.CommandTimeout = DBServicePInvokeImpl.commandTimeOut;
                    
                    string methods;
                    // Each backup kind maps to a fixed list of astpses.method codes, which becomes
                    // an IN list. All leaves the list empty so that no method predicate is added.
                    // Any other enum value throws NotSupportedException before any query runs,
                    // although the connection is already open by then.
                    switch (backupMethod)
                    {
                        case BackupMethod.Full:
                            methods = "1,5,6,10,11,21,28,31,32,33,34,35,36, 40,39,43,44,46,47,48,49,58,61,62,63,64,68,70,71";  // full
                            break;
                        case BackupMethod.Incremental:
                            methods = "4,7,12,24,29,37,41,50,51,52,53,54,55,56,57,59"; // incr
                            break;
                        case BackupMethod.Differential:
                            methods = "2,3,13,22,23,38,42,45,60,69,72"; // differential
                            break;
                        case BackupMethod.All:
                            methods = string.Empty;
                            break;
                        default:
                            throw new NotSupportedException();
                    }

                    // The list is wrapped in its own AND clause only when there is one. With All,
                    // methods stays empty and the {1} slot of each query expands to nothing.
                    if (backupMethod != BackupMethod.All)
                    {
                        methods = string.Format(" AND (astpses.method IN ({0})) ", methods);
                    }

                    // The inner join limits the counted paths to nodes that have at least one
                    // visible ashost row. It matches dbo.GetNodeName(T2.path) to rhostname and
                    // applies the caller's name pattern through a ? marker followed by the escape
                    // clause.
                    string inner_join;
                    if (!isAgentFilterEnabled)
                    {   //only filter IsVisible = 1 and IsVisible = 3
                        // The HAVING sum counts rows per rhostname whose IsVisible is 1 or 3. For
                        // example, a host with rows IsVisible 2 and 3 gets sum 1 and is kept,
                        // while a host whose only rows have IsVisible 2 gets sum 0 and is dropped.
                        inner_join = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier 
                                        from ashost
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(T2.path) = h.rhostname and h.rhostname like ? {0}", GetNodesPatternEscape(), tierStr, this.GroupFilterString(nodeFilter.Group));
                    }
                    else
                    {
                        // With the agent filter on, the derived table also exposes the version
                        // expression and keeps only hosts whose version is at least 12.00005.
                        // GetAgentDistribution splits such a value into major 12 and minor 5.
                        inner_join = string.Format(@"inner join 
                                        (select rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h on dbo.GetNodeName(T2.path) = h.rhostname and h.rhostname like ? {0} and h.version >= 12.00005", GetNodesPatternEscape(), tierStr, versionStr, this.GroupFilterString(nodeFilter.Group));
                    }

                    // A negative Tier means "any tier", so the tier marker is appended only for
                    // Tier >= 0. The parameter helpers must add a tier value under the same
                    // condition, or the marker count and the parameter count will differ.
                    if (nodeFilter.Tier >= 0)
                    {
                        inner_join = string.Format("{0} and h.tier = ? ", inner_join);
                    }

                       
                    // The two database branches differ only in the aspathname table: SQL Anywhere
                    // names it through aspath.dbo. Every other clause, and the order of the ?
                    // markers, is identical.
                    switch (this.dbType)
                    {
                        case DatabaseType.MicrosoftSQLServer:
                            // Replica count: sessions of type 102, with no media condition. When
                            // backupHostName is exactly "%", the host test uses LIKE so that the
                            // value matches every host; any other value is compared with =, so a
                            // name that contains % is taken literally.
                            cmd.CommandText = string.Format(@"SELECT COUNT(DISTINCT T2.path) AS Replica
                                        FROM astpses INNER JOIN
                                        aspathname  AS T2 ON astpses.srchostid = T2.id INNER JOIN
                                        astape ON astpses.tapeid = astape.id
                                        {2}
                                        WHERE astpses.starttime >= ? 
                                        AND astpses.starttime < ? 
                                        AND (RTRIM(astpses.hostname) {0} ?) {1}
                                        AND astpses.type = 102", backupHostName == "%" ? "LIKE" : "=", methods, inner_join);
                            break;
                        case DatabaseType.SybaseSQLAnywhere:
                            cmd.CommandText = string.Format(@"SELECT COUNT(DISTINCT T2.path) AS Replica
                                        FROM astpses INNER JOIN
                                        aspath.dbo.aspathname  AS T2 ON astpses.srchostid = T2.id INNER JOIN
                                        astape ON astpses.tapeid = astape.id
                                        {2}
                                        WHERE astpses.starttime >= ? 
                                        AND astpses.starttime < ? 
                                        AND (RTRIM(astpses.hostname) {0} ?) {1}
                                        AND astpses.type = 102", backupHostName == "%" ? "LIKE" : "=", methods, inner_join);
                            break;
                    }
                    // Odbc binds ? markers by position and ignores the names. The inner join's
                    // markers come before the WHERE markers in the text, so the node filter
                    // parameters must be added before @from, @to and @like.
                    this.AddNodeFilterParameters(cmd, nodeFilter);
                    cmd.Parameters.Add(new OdbcParameter("@from", from));
                    cmd.Parameters.Add(new OdbcParameter("@to", to));
                    // The value is trimmed here, and the column side applies RTRIM, so trailing
                    // blanks on either side do not stop an equality match.
                    cmd.Parameters.Add(new OdbcParameter("@like", backupHostName.Trim())); //Backup host name may contain traliing space to match every machine name.
                    TraceOdbcCommand(cmd);
                    // COUNT with no GROUP BY returns exactly one row. The loop therefore assigns
                    // the property once, and it would leave the default value only if no row came
                    // back.
                    using (OdbcDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            rtorpoStats.Replication = GetInt32(reader, "Replica");
                        }
                        reader.Close();
                    }

                    switch (this.dbType)
                    {
                        case DatabaseType.MicrosoftSQLServer:
                            // Disk count: excludes session type 110 and keeps tapes whose
                            // tapeflag_ext has bit 4 clear and whose mediacode is in the listed
                            // set. ISNULL turns a missing flag into 0, so untagged tapes count as
                            // flag-clear.
                            cmd.CommandText = string.Format(@"SELECT COUNT(DISTINCT T2.path) AS RAMDisk
                                        FROM astpses
                                        INNER JOIN
                                        aspathname AS T2 ON astpses.srchostid = T2.id INNER JOIN
                                        astape ON astpses.tapeid = astape.id 
                                        {2}
                                        WHERE astpses.starttime >= ? 
                                        AND astpses.starttime < ? 
                                        AND astpses.type <> 110
                                        AND (RTRIM(astpses.hostname) {0} ?) {1}
                                        AND ISNULL(astape.tapeflag_ext, 0) & 4 = 0
                                        AND astape.mediacode in (-9, 247, 242, -14)", backupHostName == "%" ? "LIKE" : "=", methods, inner_join);
                            break;
                        case DatabaseType.SybaseSQLAnywhere:
                            cmd.CommandText = string.Format(@"SELECT COUNT(DISTINCT T2.path) AS RAMDisk
                                        FROM astpses
                                        INNER JOIN
                                        aspath.dbo.aspathname AS T2 ON astpses.srchostid = T2.id INNER JOIN
                                        astape ON astpses.tapeid = astape.id 
                                        {2}
                                        WHERE astpses.starttime >= ? 
                                        AND astpses.starttime < ? 
                                        AND astpses.type <> 110
                                        AND (RTRIM(astpses.hostname) {0} ?) {1}
                                        AND ISNULL(astape.tapeflag_ext, 0) & 4 = 0
                                        AND astape.mediacode in (-9, 247, 242, -14)", backupHostName == "%" ? "LIKE" : "=", methods, inner_join);
                            break;
                    }

                    // Parameters are added again in the same order as for the first query, because
                    // the marker sequence in this text is the same.
                    this.AddNodeFilterParameters(cmd, nodeFilter);
                    cmd.Parameters.Add(new OdbcParameter("@from", from));
                    cmd.Parameters.Add(new OdbcParameter("@to", to));
                    cmd.Parameters.Add(new OdbcParameter("@like", backupHostName.Trim())); //Backup host name may contain traliing space to match every machine name.
                    TraceOdbcCommand(cmd);
                    using (OdbcDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            rtorpoStats.Disk = GetInt32(reader, "RAMDisk");
                        }
                        reader.Close();
                    }

                    switch (this.dbType)
                    {
                        case DatabaseType.MicrosoftSQLServer:
                            // Cloud count: same session filter as the disk count, but tapeflag_ext
                            // must equal exactly 4 after ISNULL. A tape with 4 plus any other flag
                            // bit is therefore excluded here, and it is also excluded from the
                            // disk count because its bit 4 is set.
                            cmd.CommandText = string.Format(@"SELECT COUNT(DISTINCT T2.path) AS Cloud
                                        FROM astpses
                                        INNER JOIN
                                        aspathname AS T2 ON astpses.srchostid = T2.id INNER JOIN
                                        astape ON astpses.tapeid = astape.id 
                                        {2}
                                        WHERE astpses.starttime >= ? 
                                        AND astpses.starttime < ? 
                                        AND astpses.type <> 110
                                        AND (RTRIM(astpses.hostname) {0} ?) {1}
                                        AND ISNULL(astape.tapeflag_ext, 0) = 4", backupHostName == "%" ? "LIKE" : "=", methods, inner_join);
                            break;
                        case DatabaseType.SybaseSQLAnywhere:
                            cmd.CommandText = string.Format(@"SELECT COUNT(DISTINCT T2.path) AS Cloud
                                        FROM astpses
                                        INNER JOIN
                                        aspath.dbo.aspathname AS T2 ON astpses.srchostid = T2.id INNER JOIN
                                        astape ON astpses.tapeid = astape.id 
                                        {2}
                                        WHERE astpses.starttime >= ? 
                                        AND astpses.starttime < ? 
                                        AND astpses.type <> 110
                                        AND (RTRIM(astpses.hostname) {0} ?) {1}
                                        AND ISNULL(astape.tapeflag_ext, 0) = 4", backupHostName == "%" ? "LIKE" : "=", methods, inner_join);
                            break;
                    }
                               
                    this.AddNodeFilterParameters(cmd, nodeFilter);
                    cmd.Parameters.Add(new OdbcParameter("@from", from));
                    cmd.Parameters.Add(new OdbcParameter("@to", to));
                    cmd.Parameters.Add(new OdbcParameter("@like", backupHostName.Trim())); //Backup host name may contain traliing space to match every machine name.
                    TraceOdbcCommand(cmd);
                    using (OdbcDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            rtorpoStats.Cloud = GetInt32(reader, "Cloud");
                        }
                        reader.Close();
                    } 

                    switch (this.dbType)
                    {
                        // Onsite tape count: mediacode outside the set used by the disk query and
                        // locatstatus 0 or 1. Together with the offsite query, this splits tapes
                        // outside that set by location status.
                        case DatabaseType.MicrosoftSQLServer:
                            // tap onsite
                            cmd.CommandText = string.Format(@"SELECT COUNT(DISTINCT T2.path) AS TapeOnSite
                                        FROM astpses
                                        INNER JOIN
                                        aspathname AS T2 ON astpses.srchostid = T2.id INNER JOIN
                                        astape ON astpses.tapeid = astape.id  
                                        {2}
                                        WHERE astpses.starttime >= ? 
                                        AND astpses.starttime < ? 
                                        AND astpses.type <> 110
                                        AND (RTRIM(astpses.hostname) {0} ?) {1}
                                        AND astape.mediacode not in (-9, 247, 242, -14)
                                        AND astape.locatstatus in (0, 1)", backupHostName == "%" ? "LIKE" : "=", methods, inner_join);
                            break;
                        case DatabaseType.SybaseSQLAnywhere:
                            cmd.CommandText = string.Format(@"SELECT COUNT(DISTINCT T2.path) AS TapeOnSite
                                        FROM astpses
                                        INNER JOIN
                                        aspath.dbo.aspathname AS T2 ON astpses.srchostid = T2.id INNER JOIN
                                        astape ON astpses.tapeid = astape.id 
                                        {2}
                                        WHERE astpses.starttime >= ? 
                                        AND astpses.starttime < ? 
                                        AND astpses.type <> 110
                                        AND (RTRIM(astpses.hostname) {0} ?) {1}
                                        AND astape.mediacode not in (-9, 247, 242, -14)
                                        AND astape.locatstatus in (0, 1)", backupHostName == "%" ? "LIKE" : "=", methods, inner_join);
                            break;
                    }
                    
                    this.AddNodeFilterParameters(cmd, nodeFilter);
                    cmd.Parameters.Add(new OdbcParameter("@from", from));
                    cmd.Parameters.Add(new OdbcParameter("@to", to));
                    cmd.Parameters.Add(new OdbcParameter("@like", backupHostName.Trim())); //Backup host name may contain traliing space to match every machine name.
                     TraceOdbcCommand(cmd);
                    using (OdbcDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            rtorpoStats.TapeOnsite = GetInt32(reader, "TapeOnSite");
                            
                        }
                        reader.Close();
                    }
                    
                    switch (dbType)
                    {
                        // Offsite tape count: the same media test as the onsite query but with
                        // locatstatus 2. A session whose tape has any other locatstatus appears in
                        // neither tape count.
                        case DatabaseType.MicrosoftSQLServer:
                            // tape off site
                            cmd.CommandText = string.Format(@"SELECT COUNT(DISTINCT T2.path) AS TapeOffSite
                                        FROM astpses 
                                        INNER JOIN
                                        aspathname AS T2 ON astpses.srchostid = T2.id INNER JOIN
                                        astape ON astpses.tapeid = astape.id 
                                        {2}
                                        WHERE astpses.starttime >= ? 
                                        AND astpses.starttime < ? 
                                        AND astpses.type <> 110
                                        AND (RTRIM(astpses.hostname) {0} ?) {1}
                                        AND astape.mediacode not in (-9, 247, 242, -14)
                                        AND astape.locatstatus = 2", backupHostName == "%" ? "LIKE" : "=", methods, inner_join);
                            break;
                        case DatabaseType.SybaseSQLAnywhere:
                            cmd.CommandText = string.Format(@"SELECT COUNT(DISTINCT T2.path) AS TapeOffSite
                                        FROM astpses INNER JOIN
                                        aspath.dbo.aspathname AS T2 ON astpses.srchostid = T2.id INNER JOIN
                                        astape ON astpses.tapeid = astape.id 
                                        {2}
                                        WHERE astpses.starttime >= ? 
                                        AND astpses.starttime < ? 
                                        AND astpses.type <> 110
                                        AND (RTRIM(astpses.hostname) {0} ?) {1}
                                        AND astape.mediacode not in (-9, 247, 242, -14)
                                        AND astape.locatstatus = 2", backupHostName == "%" ? "LIKE" : "=", methods, inner_join);
                            break;
                    }

                    this.AddNodeFilterParameters(cmd, nodeFilter);
                    cmd.Parameters.Add(new OdbcParameter("@from", from));
                    cmd.Parameters.Add(new OdbcParameter("@to", to));
                    cmd.Parameters.Add(new OdbcParameter("@like", backupHostName.Trim())); //Backup host name may contain traliing space to match every machine name.
                    TraceOdbcCommand(cmd);

                    using (OdbcDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            rtorpoStats.TapeOffsite = GetInt32(reader, "TapeOffSite");
                        }
                        reader.Close();
                    }
                }

                // Undo reverts the impersonation before the exit trace and the return. The null
                // check covers the case where Impersonate produced no context; the using block
                // still disposes whatever it was given.
                if (impersonationContext != null)
                {
                    impersonationContext.Undo();
                }
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
                return rtorpoStats;
            }
        }

        /// <summary>
        /// Returns the server names that astopology lists under this machine, sorted by name, with
        /// "%" always placed first as the all-servers entry.
        /// </summary>
        public String[] GetCurrentDomainServers(String domainName, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            // The incoming domainName is overwritten with Environment.MachineName, so the lookup
            // depends only on the local machine name and never on the caller's argument.
            domainName = Environment.MachineName;

            using (WindowsImpersonationContext impersonationContext = Impersonate())
            {
                using (OdbcConnection connection = new OdbcConnection(this.connectionString))
                {
                    OdbcCommand cmd = new OdbcCommand();
                    cmd.Connection = connection;
                    cmd.CommandTimeout = DBServicePInvokeImpl.commandTimeOut;
                    // A single ? marker, bound from @domainName, filters astopology.primaryname;
                    // ORDER BY makes the list after "%" alphabetical.
                    cmd.CommandText = "SELECT servername FROM astopology WHERE primaryname = ? ORDER BY servername";
                    cmd.Parameters.Add(new OdbcParameter("@domainName", domainName));
                    TraceOdbcCommand(cmd);
                    connection.Open();
                    OdbcDataReader reader = cmd.ExecuteReader();
                    List<String> servers = new List<string>();
                    // "%" is inserted before any database row, so even with no matching rows the
                    // result holds one entry. GetRTORPONodes turns this value into a LIKE match on
                    // all hosts.
                    servers.Add("%"); // for all servers
                    while (reader.Read())
                    {
                        servers.Add(GetString(reader, "servername"));
                    }

                    reader.Close();
                    connection.Close();

                    if (impersonationContext != null)
                    {
                        impersonationContext.Undo();
                    }
                    ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
                    return servers.ToArray();
                }
            }
        }

        /// <summary>
        /// Returns the union of agent-type flags found on visible, filtered nodes. A client can use
        /// it to learn which agent categories have at least one node. Returns AgentType.None when
        /// no rows match.
        /// </summary>
        public AgentType GetAgentNameList(NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            // The derived table keeps an rhostname when any of its rows has IsVisible = 1, or has
            // networktype bit 0x00001000 with IsVisible other than 2. The host must also have a
            // version expression greater than 0. {1} injects the group filter, whose marker comes
            // first in the text.
            string queryString = string.Format(@"select networktype, ostype from ashost
                            inner join 
                                (
                                select rhostname from ashost
                                {1}
                                group by rhostname
                                --only show IsVisible = 1 and version is not null or 0
                                having sum(case when ashost.IsVisible = 1 or ((networktype & 0x00001000 = 0x00001000) and IsVisible <> 2) then 1 else 0 end) > 0 
                                   and {0} > 0", versionStr, this.GroupFilterString(filter.Group));

            // Same tier rule as GetRTORPONodes: the tier marker is added to the HAVING clause only
            // when Tier >= 0.
            if (filter.Tier >= 0)
            {
                queryString = string.Format("{0} and {1} = ? ", queryString, DBServicePInvokeImpl.tierStr);
            }

            // The outer join brings back every ashost row of a kept host whose ostype is outside
            // invalidNodeOsType and whose IsVisible is not 2. The name-pattern marker is the last
            // ? in the text.
            queryString = string.Format(@"{0})r
                                on ashost.ostype not in ({2}) and ashost.IsVisible <> 2 and ashost.rhostname = r.rhostname and r.rhostname like ? {1} ", queryString, GetNodesPatternEscape(), DBServicePInvokeImpl.invalidNodeOsType);

            // try/finally guarantees the exit trace even when opening the connection or reading
            // rows throws.
            try
            {
                using (WindowsImpersonationContext impersonationContext = Impersonate())
                {
                    using (OdbcConnection cn = new OdbcConnection(this.connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = cn;
                        cmd.CommandTimeout = DBServicePInvokeImpl.commandTimeOut;
                        cmd.CommandText = queryString;

                        // These calls follow the marker order in the text: group (inside the
                        // subquery), then tier (in HAVING), then name pattern (in the join
                        // condition).
                        this.AddNodeFilterGroupParameter(cmd, filter.Group);
                        this.AddNodeFilterTierParameter(cmd, filter.Tier);
                        this.AddNodeFilterNameParameter(cmd, filter.NamePattern);

                        TraceOdbcCommand(cmd);
                        cn.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();

                        // Starts as None and only gains bits through OR, so rows can add flags but
                        // never remove them.
                        ObmeLix.CommunicationFoundation.TransferObject.AgentType realAgentType = ObmeLix.CommunicationFoundation.TransferObject.AgentType.None;
                        while (reader.Read())
                        {
                            // Each row's networktype is read as AgentType flags. A full Replica
                            // bit set is rewritten into both scenario flags, while ReplicaNDMP
                            // alone maps to only the NDMP scenario. The result is then masked with
                            // ~(~AllAgents & agentType) & agentType, which equals agentType &
                            // AllAgents: if a row has bits A inside AllAgents and B outside it,
                            // only A is OR-ed into the result.
                            ObmeLix.CommunicationFoundation.TransferObject.AgentType agentType = (ObmeLix.CommunicationFoundation.TransferObject.AgentType)GetInt32(reader, "networktype");
                            //RPS replica agent
                            if ((agentType & ObmeLix.CommunicationFoundation.TransferObject.AgentType.Replica) == ObmeLix.CommunicationFoundation.TransferObject.AgentType.Replica)
                            {
                                // Clears the Replica bits except those it shares with
                                // ClientAgent4J, so a ClientAgent4J flag that overlaps Replica
                                // survives the rewrite.
                                agentType &= ~(ObmeLix.CommunicationFoundation.TransferObject.AgentType.Replica & ~ObmeLix.CommunicationFoundation.TransferObject.AgentType.ClientAgent4J);
                                agentType |= ObmeLix.CommunicationFoundation.TransferObject.AgentType.ReplicaScenario | ObmeLix.CommunicationFoundation.TransferObject.AgentType.ReplicaNDMPScenario;
                            }
                            //NDMP RPS agent
                            else if ((agentType & ObmeLix.CommunicationFoundation.TransferObject.AgentType.ReplicaNDMP) == ObmeLix.CommunicationFoundation.TransferObject.AgentType.ReplicaNDMP)
                            {
                                // This branch is reached only when the Replica bits are not all
                                // set. It clears the ReplicaNDMP bits except the shared
                                // ClientAgent4J ones and adds only ReplicaNDMPScenario.
                                agentType &= ~(ObmeLix.CommunicationFoundation.TransferObject.AgentType.ReplicaNDMP & ~ObmeLix.CommunicationFoundation.TransferObject.AgentType.ClientAgent4J);
                                agentType |= ObmeLix.CommunicationFoundation.TransferObject.AgentType.ReplicaNDMPScenario;
                            }

                            // Keep only the agent bits covered by all agents
                            realAgentType |= (ObmeLix.CommunicationFoundation.TransferObject.AgentType)~((~(int)AgentDistributionUtil.AllAgents) & (int)agentType) & agentType;
                            //PreVersion for computer platform Linux or mac.
                            if ((int)(realAgentType & ObmeLix.CommunicationFoundation.TransferObject.AgentType.PreVersion) != (int)ObmeLix.CommunicationFoundation.TransferObject.AgentType.PreVersion
                                && GetOsTypeCategoryFromOsType(GetInt32(reader, "ostype")) == OsTypeCategory.LinuxMac)
                            {
                                // PreVersion is added once any row's ostype falls in the LinuxMac
                                // category. After that, the check on realAgentType skips the
                                // ostype lookup for later rows.
                                realAgentType |= ObmeLix.CommunicationFoundation.TransferObject.AgentType.PreVersion;
                            }
                        }
                        reader.Close();
                        // The reader and connection close before the return, and the finally block
                        // still writes the exit trace.
                        return realAgentType;
                    }
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Counts visible, filtered nodes per agent version for one agent type, returning one
        /// AgentDistribution per major/minor pair. All 12.x versions below minor 5 are folded into
        /// a single 12.0 row.
        /// </summary>
        public AgentDistribution[] GetAgentDistribution(AgentType agentType, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            string firstParameter;
            // The prefix is spliced in front of "ostype not in", so every non-empty value must end
            // with "and ". AllAgents adds no condition, PreVersion selects ostype 101, and every
            // other type excludes ostype 101.
            if (agentType == AgentDistributionUtil.AllAgents)
            {
                firstParameter = string.Empty;
            }
            else if (agentType == AgentType.PreVersion)
            {
                firstParameter = " ostype = 101 and ";
            }
            else if (agentType == AgentType.ReplicaNDMPScenario)
            {
                // "(networktype & v = v)" requires every bit of v to be set, not just one of them.
                // ReplicaNDMPScenario and ReplicaScenario test the raw ReplicaNDMP and Replica
                // bits, the reverse of the mapping in GetAgentNameList.
                firstParameter = string.Format(" (networktype & {0} = {0}) and ostype <> 101 and ",(int)AgentType.ReplicaNDMP);
            }
            else if (agentType == AgentType.ReplicaScenario)
            {
                firstParameter = string.Format(" (networktype & {0} = {0}) and ostype <> 101 and ", (int)AgentType.Replica);
            }
            else if (agentType == AgentType.FileSystem || agentType == AgentType.ClientAgent)
            {
                // FileSystem and ClientAgent also require that no ClientAgent4J bit is set, so
                // nodes flagged with ClientAgent4J are not counted under these two types.
                firstParameter = string.Format(" (networktype & {0} = {0}) and (networktype & {1} = 0) and ostype <> 101 and ",
                                                 (int)agentType, (int)AgentType.ClientAgent4J);
            }
            else
            {
                firstParameter = string.Format(" (networktype & {0} = {0}) and ostype <> 101 and ", (int)agentType);
            }

            // The inner query groups ashost rows per rhostname with the same visibility HAVING
            // rule as GetAgentNameList and yields one version value per host. The outer query then
            // counts hosts per version.
            string queryString = string.Format(@"select r.version, count(*) c from 
                                (select rhostname, {1} version from ashost
                                {2}
                                where {0} ostype not in ({3}) and ashost.IsVisible <> 2
                                group by rhostname
                                having sum(case when ashost.IsVisible = 1 or ((networktype & 0x00001000 = 0x00001000) and ashost.IsVisible <> 2) then 1 else 0 end) > 0 
                                ", firstParameter, versionStr, GroupFilterString(filter.Group), invalidNodeOsType);
            // The tier marker sits after the HAVING clause and before the closing parenthesis, so
            // its position among the markers is: group, tier, name.
            if (filter.Tier >= 0)
            {
                queryString = string.Format("{0} and {1} = ? ", queryString, DBServicePInvokeImpl.tierStr);
            }
            // The name-pattern LIKE and the escape clause apply to the derived table's rhostname,
            // after visibility and tier filtering.
            queryString = string.Format(@"{0})r where r.rhostname like ? {1} group by r.version", queryString, GetNodesPatternEscape());

            try
            {
                using (WindowsImpersonationContext impersonationContext = Impersonate())
                {
                    using (OdbcConnection cn = new OdbcConnection(this.connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = cn;
                        cmd.CommandTimeout = DBServicePInvokeImpl.commandTimeOut;
                        cmd.CommandText = queryString;

                        // The order matches the marker order built above: group, then tier, then
                        // name.
                        this.AddNodeFilterGroupParameter(cmd, filter.Group);
                        this.AddNodeFilterTierParameter(cmd, filter.Tier);
                        this.AddNodeFilterNameParameter(cmd, filter.NamePattern);

                        TraceOdbcCommand(cmd);
                        cn.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();
                        List<AgentDistribution> distributions = new List<AgentDistribution>();
                        // Holds the merged 12.0 row. It is added to the list on first sight, so it
                        // keeps the position where the first 12.0-class version appeared.
                        AgentDistribution version12Row = null;
                        while (reader.Read())
                        {
                            AgentDistribution distributionRow = new AgentDistribution();
                            // The version is split into a whole part and five decimal digits. For
                            // 12.00005, MajorVersion = 12 and MinorVersion = round(1200005 -
                            // 1200000) = 5. Math.Round absorbs floating-point error such as
                            // 1200004.9999 that a plain cast would truncate to 4.
                            double version = GetDouble(reader, "version");
                            distributionRow.MajorVersion = (int)version;
                            distributionRow.MinorVersion = (int)Math.Round(version * 100000 - distributionRow.MajorVersion * 100000);
                            // Any 12.x with a minor below 5 is normalized to 12.0; for example
                            // 12.00003 gives minor 3 and becomes 0. Minors of 5 and above keep
                            // their own row.
                            if (distributionRow.MajorVersion == 12 && distributionRow.MinorVersion < 5)
                            {
                                distributionRow.MinorVersion = 0;
                            }

                            if (distributionRow.MajorVersion == 12 && distributionRow.MinorVersion == 0)
                            // add r16 and earlier into version12Row
                            {
                                // The first 12.0 row becomes the accumulator and later 12.0 groups
                                // add their counts to it. For example, SQL groups 12.0 (count 4)
                                // and 12.00002 (count 3) produce one row with count 7.
                                if (version12Row == null)
                                {
                                    version12Row = distributionRow;
                                    version12Row.Count = GetInt32(reader, "c");
                                    distributions.Add(version12Row);
                                }
                                else
                                {
                                    version12Row.Count += GetInt32(reader, "c");
                                }
                            }
                            else
                            {
                                distributionRow.Count = GetInt32(reader, "c");
                                distributions.Add(distributionRow);
                            }
                        }
                        reader.Close();
                        // Other versions appear once each, in the order the reader returned them,
                        // since the query has no ORDER BY. An empty result gives an empty array.
                        return distributions.ToArray();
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

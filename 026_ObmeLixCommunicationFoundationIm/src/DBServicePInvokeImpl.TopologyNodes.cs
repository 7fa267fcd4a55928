/*
 * Reads topology data (user names, domain names, backup servers and node details) from an ODBC
 * database, with each query run inside the context returned by Impersonate(). Every public method
 * follows the same sequence: trace entry, open an OdbcConnection on connectionString, build a
 * positional-parameter command using commandTimeout, log it with TraceOdbcCommand, then map rows
 * through the GetString/GetInt32/GetDouble/GetDateTime helpers. A finally block traces the leave
 * event on both success and failure. GetAllNodesInfo splices GetSQLForGettingHostInfo,
 * GetNodesPatternEscape and an optional tier clause into one query, then merges rows for the same
 * node and rewrites agent-type bits through AdjustAgentTypes.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Reflection;
using System.Resources;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.ServiceModel.Description;
using System.Net;
using System.Security.Principal;
using System.Data.Common;
using System.Data.Odbc;
using System.Collections.Generic;
using Microsoft.Win32;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Get user name by user id
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetUserNameByUserId(int userId)
        {
            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Enter", MethodBase.GetCurrentMethod());
            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: User ID: {1}", MethodBase.GetCurrentMethod(), userId);
            // Only returned after a row has been read, because the no-row case throws, so callers
            // never receive this empty initial value.
            var getUserName = "";

            try
            {
                // The connection is created and disposed inside the impersonation scope, and the
                // nesting releases the connection before the context ends.
                using (var impersonationContext = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        try
                        {
                            conn.Open();

                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Connect database OK.", MethodBase.GetCurrentMethod());

                            // ODBC binds "?" placeholders by position, not by name, so the
                            // "@UserID" name on the parameter below plays no part in matching.
                            string sqlGetUserName = "SELECT username FROM asauthuser WHERE id = ?";
                            var odbcCommand = conn.CreateCommand();
                            odbcCommand.CommandText = sqlGetUserName;
                            odbcCommand.CommandTimeout = commandTimeOut;
                            odbcCommand.Parameters.Add(new OdbcParameter("@UserID", Convert.ToInt32(userId)));
                            TraceOdbcCommand(odbcCommand);
                            var dr = odbcCommand.ExecuteReader();
                            // An unknown id raises ApplicationException, which the catch below
                            // logs and rethrows. Only the first matching row is used.
                            if (!dr.Read())
                            {
                                throw new ApplicationException("User not found.");
                            }
                            getUserName = GetString(dr, "username");

                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Username got: {1} (User ID: {2})", MethodBase.GetCurrentMethod(), getUserName, userId);
                        }
                        catch (Exception ex)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error getting username from user ID. User ID: {1}", MethodBase.GetCurrentMethod(), userId);
                            // A bare throw rethrows the original exception with its stack trace,
                            // after the user id has been logged.
                            throw;
                        }
                        finally
                        {
                            // Any error from Close is swallowed so it cannot replace an exception
                            // already propagating from the try block.
                            try
                            {
                                conn.Close();
                            }
                            catch
                            {
                            }
                        }
                    }
                }

            }
            finally
            {
                ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Leave", MethodBase.GetCurrentMethod());
            }

            return getUserName;
        }

        /// <summary>
        /// Maps a BackupType to a comma-separated list of job-type codes in a form suited to a SQL
        /// IN list. For example, BackupOnly gives "50", PassiveScan gives "51", and any value not
        /// listed gives the full backup list followed by ", 51".
        /// </summary>
        private string GetJobTypesAccordingToBackupType(BackupType backupType)
        {
            const string backupJobTypes = "0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40";
            const string archiveType = "50";
            const string scanJobType = "51";

            string jobTypes = "";
            switch (backupType)
            {
                case BackupType.BackupAll:
                    jobTypes = backupJobTypes;
                    break;
                case BackupType.BackupOnly:
                    jobTypes = archiveType;
                    break;
                case BackupType.PassiveScan:
                    jobTypes = scanJobType;
                    break;
                default:
                    // The separator keeps the combined string a valid list, ending in "..., 38,
                    // 40, 51".
                    jobTypes = backupJobTypes + ", " + scanJobType;                    
                    break;
            }

            return jobTypes;
        }

        /// <summary>
        /// Get the domain name for the specified primary
        /// </summary>
        /// <param name="primaryServer"></param>
        /// <returns></returns>
        public string GetDomainName(string primaryServer, BranchParameter[] branchParameter)
        {
            // Entry event; the matching V000005 event is raised in the finally block even when the
            // query fails.
            Trace.ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: primaryServer: '{1}'", MethodBase.GetCurrentMethod(), primaryServer);

            try
            {
                using (var impersonationContext = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        // Stays empty when no topology row matches, so, unlike
                        // GetUserNameByUserId, an unknown server returns "" instead of throwing.
                        string strResult = "";

                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        cmd.CommandText =
@"SELECT domainname FROM astopology WHERE servername = ?";

                        // The only parameter, and it binds to the single "?" in the command text.
                        cmd.Parameters.Add(new OdbcParameter("@PrimaryServer", primaryServer));

                        conn.Open();
                        TraceOdbcCommand(cmd);

                        //Read database
                        var reader = cmd.ExecuteReader();

                        // Only the first row is read, so if several rows share the server name,
                        // the later ones are ignored.
                        if (reader.Read())
                        {
                            strResult = GetString(reader, "domainname");
                        }

                        reader.Close();

                        ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: returns '{1}'.", MethodBase.GetCurrentMethod(), strResult);
                        return strResult;
                    }
                }
            }
            finally
            {
                Trace.ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }

        }

        /// <summary>
        /// Get all backup servers in the same group that have registered on the specified primary server
        /// </summary>
        /// <param name="primaryServer"></param>
        /// <returns></returns>
        public Topo_BackupServer[] GetBackupServers(string primaryServer, BranchParameter[] branchParameter)
        {
            Trace.ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            try
            {
                using (var impersonationContext = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand cmd = conn.CreateCommand();
                        cmd.CommandTimeout = commandTimeOut;
                        // Returns every topology row whose primaryname equals the argument, sorted
                        // by server name, which includes the primary's own row when that row names
                        // itself as primary.
                        cmd.CommandText =
@"
							select servername, primaryname, ostype
							from astopology
							where primaryname = ?
							order by servername";

                        cmd.Parameters.Add(new OdbcParameter("@PrimaryServer", primaryServer));

                        conn.Open();
                        TraceOdbcCommand(cmd);

                        //Read database
                        var reader = cmd.ExecuteReader();
                        var items = new List<Topo_BackupServer>();
                        Topo_BackupServer item = null;

                        while (reader.Read())
                        {
                            int ostype = GetInt32(reader, "ostype");
                            item = new Topo_BackupServer();
                            item.ServerName = GetString(reader, "servername");
                            item.PrimaryServer = GetString(reader, "primaryname");
                            // Uses an ordinal, case-sensitive string comparison, so "SRV1" and
                            // "srv1" would not mark the row as the primary.
                            item.IsPrimaryServer = item.ServerName == item.PrimaryServer;
                            // Any ostype value other than 2 leaves IsLinuxMediaServer false.
                            item.IsLinuxMediaServer = ostype == 2;

                            items.Add(item);
                        }

                        reader.Close();

                        ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: returns {1} items.", MethodBase.GetCurrentMethod(), items.Count);

                        // If no rows match, an empty array is returned, not null.
                        return items.ToArray();
                    }
                }
            }
            finally
            {
                Trace.ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Get node information with sql
        /// </summary>
        private string GetSQLForGettingHostInfo()
        {
            //Full mode
            return
				@"
				select rhostid, ashost.rhostname, networktype, ostype,
					lasthostrecords.tier, MajorVersion, MinorVersion,
					isnull( MajorVersion, 0 ) + isnull( MinorVersion, 0 ) / 100000.0 as Version,
					ashost.IsVisible, ashost.lastupdated
				from ashost
				inner join (
						select 
							topologyid,
							rhostname,
							IsVisible,
							max( lastupdated ) lastupdated,
							min( case tier when 0 then 3 else tier end ) tier
						from ashost
						where topologyid = (
								select topologyid 
								from astopology 
								where primaryname = ? and servername = ?)
							and IsVisible != 2
						group by topologyid, rhostname, IsVisible
					) lasthostrecords
					on ashost.rhostname = lasthostrecords.rhostname
						and ashost.topologyid = lasthostrecords.topologyid
						and ashost.lastupdated = lasthostrecords.lastupdated
						and ashost.IsVisible = lasthostrecords.IsVisible
				";
        }

        /// <summary>
        /// Get node information
        /// </summary>
        /// <param name="primaryServer"></param>
        /// <param name="tier"></param>
        /// <returns></returns>
        public Topo_NodeInfo[] GetAllNodesInfo(
            string primaryServer,
            NodeFilter nodeFilter,
            BranchParameter[] branchParameter)
        {
            // nodeFilter is dereferenced before any tracing, so a null filter fails before the
            // entry event is written.
            int tier = nodeFilter.Tier;
            string nodePattern = nodeFilter.NamePattern;
            Trace.ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: primaryServer: '{1}', tier: {2}, nodePattern: '{3}'",
                MethodBase.GetCurrentMethod(),
                primaryServer,
                tier,
                nodePattern);

            try
            {
                using (var impersonationContext = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        string strTier = "";
                        // A negative tier means no tier filter. For tier 1, " and hostinfo.tier =
                        // 1 " is placed into the join condition at {2}. The host subquery has
                        // already reported a stored tier of 0 as 3 by the time this filter
                        // applies.
                        if (tier >= 0)
                        {
                            strTier = string.Format(" and hostinfo.tier = {0} ", tier);
                        }

                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        // Keeps, for each node name, only the latest non-running backup job
                        // (status <> 0, listed backup job types) whose master job id still appears
                        // in asjobmap. It joins host details from GetSQLForGettingHostInfo at {0}
                        // and applies the name pattern with the escape text at {1}. Version is
                        // major plus minor/100000, so 12.00005 requires at least major 12, minor
                        // 5. The left join keeps nodes without IP data but yields one row per IP
                        // for nodes that have several.
                        cmd.CommandText =
string.Format(
@"
							select 
								node_with_maxtime.nodename			as NodeName,
								asjob.jhostname						as BackupServer,
								asnode.exectime						as LastBackupTime,
								asnode.status						as LastBackupStatus,
								srminfo.Subnet						as Subnet,
								srminfo.IP							as IPAddress,
								hostinfo.networktype				as AgentTypeFlags,
								hostinfo.ostype						as OSType,
								hostinfo.tier						as Tier,
								hostinfo.version					as Version
							from asnode
							inner join (
									select dbo.GetNodeName( nodename ) nodename, MAX( exectime ) exectime
									from asnode
									inner join (
											-- prune db will purge asjob and asjobmap, but will not purge asnode, so filter asnode by masterjobid
											select distinct masterslaveflag as jobid 
											from asjobmap
										) masterjobids
										on asnode.masterjobid = masterjobids.jobid
									where status <> 0   -- ignore running nodes
										and jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)   -- backup jobs only
									group by dbo.GetNodeName( nodename )
								) node_with_maxtime
								on dbo.GetNodeName( asnode.nodename ) = node_with_maxtime.nodename
									and asnode.exectime = node_with_maxtime.exectime
							inner join asjob
								on asjob.id = asnode.masterjobid
							inner join (
									{0}
								) hostinfo
								on hostinfo.rhostname = node_with_maxtime.nodename
									and hostinfo.rhostname like ? {1} {2}
									and hostinfo.Version >= 12.00005
							left join (
									select tbl_wcf_node2host.RhostID, tbl_wcf_ipInfo.Subnet, tbl_wcf_ipInfo.IP
									from tbl_wcf_node2host
									inner join tbl_wcf_nicInfo
										on tbl_wcf_nicInfo.NodeID = tbl_wcf_node2host.NodeID
									inner join tbl_wcf_ipInfo
										on tbl_wcf_ipInfo.nicID = tbl_wcf_nicInfo.ID
								) srminfo
								on srminfo.RhostID = hostinfo.rhostid
							order by asjob.jhostname, node_with_maxtime.nodename",
GetSQLForGettingHostInfo(),							   
GetNodesPatternEscape(),
strTier); 

                        // Parameters must be added in the order the "?" marks appear in the final
                        // text: the two inside the host subquery come first, then the LIKE. Both
                        // get primaryServer, so only the topology row where the server is its own
                        // primary is used.
                        cmd.Parameters.Add(new OdbcParameter("@PrimaryServer", primaryServer));
                        cmd.Parameters.Add(new OdbcParameter("@ServerName", primaryServer));

                        // The pattern converted by GetNodesPattern is bound to the LIKE
                        // placeholder and works together with the escape text inserted at {1}.
                        cmd.Parameters.Add(new OdbcParameter("@NodeNamePattern", GetNodesPattern(nodePattern)));

                        conn.Open();
                        TraceOdbcCommand(cmd);

                        List<Topo_NodeInfo> result = new List<Topo_NodeInfo>();
                        var reader = cmd.ExecuteReader();

                        while (reader.Read())
                        {
                            Topo_NodeInfo item = new Topo_NodeInfo();
                            // Decodes the packed Version. For example, 16.00005 gives major 16,
                            // and (0.00005 * 100000) rounds to minor 5. Convert.ToInt32 rounds to
                            // nearest, which absorbs floating-point error such as 4.99999.
                            double agentVersion = GetDouble(reader, "Version");
                            int majorVersion = (int)agentVersion;
                            int minorVersion = System.Convert.ToInt32((agentVersion - majorVersion) * 100000);

                            item.NodeName = GetString(reader, "NodeName");
                            item.BackupServer = GetString(reader, "BackupServer");
                            item.LastBackupTime = GetDateTime(reader, "LastBackupTime");
                            item.LastBackupStatus = GetInt32(reader, "LastBackupStatus");
                            item.Subnet = GetString(reader, "Subnet");
                            item.IPAddress = GetString(reader, "IPAddress");
                            item.NodeTier = GetInt32(reader, "Tier");
                            // 8191 keeps only the low 13 bits of networktype, discarding any
                            // higher bits before the enum cast.
                            item.AgentTypeFlags = (AgentType)(GetInt32(reader, "AgentTypeFlags") & 8191);
                            item.MajorVersion = majorVersion;
                            item.MinorVersion = minorVersion;
                            int osType = GetInt32(reader, "OSType");

                            // WindowsOS is added on top of the stored flags for any OS type whose
                            // category is Windows, so it is never read from the database column.
                            if (GetOsTypeCategoryFromOsType(osType) == OsTypeCategory.Windows)
                            {
                                item.AgentTypeFlags = item.AgentTypeFlags | AgentType.WindowsOS;
                            }

                            result.Add(item);
                        }
                        reader.Close();

                        // combine the nodes who have the same node name and IP address but different version(e.g. version 16 and version 16.5)
                        var dic = new Dictionary<string, Topo_NodeInfo>();
                       foreach (Topo_NodeInfo node in result)
                        {
                            // The key is the node name plus IP. The first row seen for a key is
                            // kept whole, and later rows only OR their agent flags into it, so
                            // their backup time, server and version are dropped. For example, two
                            // rows for node A with the same IP and flags X and Y become one entry
                            // with X|Y.
                            string key = node.NodeName + "|" + node.IPAddress;
                            if (!dic.Keys.Contains(key))
                            {
                                dic[key] = node;
                            }
                            else
                            {
                                dic[key].AgentTypeFlags |= node.AgentTypeFlags;
                            }
                        }

                        //adapt new OA node agent type
                        foreach(Topo_NodeInfo node in dic.Values)
                        {
                            // Runs after merging, so the Dummy test and remapping see the bits
                            // combined from every version of the node.
                            node.AgentTypeFlags = AdjustAgentTypes(node.AgentTypeFlags);    
                        }

                        ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: returns {1} items.", MethodBase.GetCurrentMethod(), dic.Values.Count);

                        // Only the merged entries are returned, so the count traced above can be
                        // smaller than the number of rows read.
                        return dic.Values.ToArray();
                    }
                }
            }
            finally
            {
                Trace.ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }
        }

        // we need to adapt the agent type bits of new OA node
        private AgentType AdjustAgentTypes(AgentType agentType)
        {
            // All tests read the original agentType while changes go to this copy, so clearing one
            // bit cannot affect the checks that follow.
            AgentType agentT = agentType;
            
            // Without the Dummy bit the flags are returned unchanged. With it, EvteToVCB becomes
            // EvteToOADummy and HyperVVSS becomes HyperVOADummy, and the two checks are
            // independent, so both can apply.
            if(((int)agentType & (int)AgentType.Dummy) == (int)AgentType.Dummy)
            {
                // The test compares against the full mask, so for a multi-bit value every one of
                // its bits must be set before it is replaced.
                if(((int)agentType & (int)AgentType.EvteToVCB) == (int)AgentType.EvteToVCB)
                {
                    agentT &=~AgentType.EvteToVCB;
                    agentT |= AgentType.EvteToOADummy;
                }

                if(((int)agentType & (int)AgentType.HyperVVSS) == (int)AgentType.HyperVVSS)
                {
                    agentT &=~AgentType.HyperVVSS;
                    agentT |=AgentType.HyperVOADummy;
                }
            }

            return agentT;
        }    
    }
}

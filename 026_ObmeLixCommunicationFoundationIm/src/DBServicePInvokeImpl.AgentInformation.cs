/*
 * Finds hosts in the ashost table that have agents of a requested kind and version, and returns
 * them as AgentInformation records. GetAgentInformation builds one SQL statement from the agent
 * type, the version, the node filter and several class members. It runs that statement over ODBC
 * inside an impersonation scope and reads the rows sorted by host name. For a single agent type it
 * emits one record per host. For the all-agents value it ORs together the flags of every row of a
 * host, and when the host changes it passes the merged flags to AppendAgentInfoInstance, which
 * splits them into one record per role.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Principal;
using System.Globalization;
using System.Data.Odbc;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Trace;
using Common.Utilities;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Returns an empty array when no host matches. The class members versionStr, tierStr,
        /// invalidNodeOsType, connectionString and commandTimeOut are put into the SQL text or
        /// command as they stand. filter must not be null, because its Group and Tier are read
        /// while the statement is built.
        /// </summary>
        public AgentInformation[] GetAgentInformation(int minorVersion, int majorVersion, AgentType agentType, NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.TracingDBServiceMethodEnter, MethodInfo.GetCurrentMethod());
            string agentCondition;
            // Each branch yields a WHERE fragment that ends in "and ", because it is spliced
            // directly before "rhostname like ?" in the subquery. AllAgents adds no restriction.
            // The bit tests take the form (networktype & mask = mask), so every bit of the mask
            // must be set.
            if (agentType == AgentDistributionUtil.AllAgents)
            {
                agentCondition = string.Empty;
            }
            else if (agentType == AgentType.VSphere)
            {
                // VSphere hosts are chosen by ostype alone, with no networktype test. Every other
                // branch excludes ostype 101.
                agentCondition = " ostype = 101 and ";
            }
            else if (agentType == AgentType.ExchangeServer)
            {
                // ExchangeServer matches rows that have both the ExchangeMailBoxAgent and
                // AvailableOfflineSite bits. ExchangeMailBoxServer, the next branch, also needs
                // the ExchangeAgent bit. These combinations match the records
                // AppendAgentInfoInstance builds from the same bits.
                agentCondition = string.Format(" (networktype & {0} = {0}) and ostype <> 101 and ",
                        (int)AgentType.ExchangeMailBoxAgent | (int)AgentType.AvailableOfflineSite);
            }
            else if (agentType == AgentType.ExchangeMailBoxServer)
            {
                agentCondition = string.Format(" (networktype & {0} = {0}) and ostype <> 101 and ",
                        (int)AgentType.ExchangeAgent | (int)AgentType.ExchangeMailBoxAgent | (int)AgentType.AvailableOfflineSite);
            }
            else if ((agentType == AgentType.ExchangeAgent) ||
                (agentType == AgentType.ExchangeMailBoxAgent))
            {
                // The two plain Exchange agent types also require the AvailableOfflineSite bit to
                // be clear, so rows that fall under the offline-site server types above are not
                // returned here.
                agentCondition = string.Format(" (networktype & {0} = {0}) and (networktype & {1} = 0) and ostype <> 101 and ",
                        (int)agentType, (int)AgentType.AvailableOfflineSite);
            }
            else
            {
                // Any other type, including a value that combines several flags, requires all of
                // its bits to be set.
                agentCondition = string.Format(" (networktype & {0} = {0}) and ostype <> 101 and ",
                        (int)agentType);
            }

            string versionNum = versionStr;
            // The requested version is encoded as major + minor / 100000; for example, major 12
            // and minor 7 give 12.00007. The en-US culture keeps the decimal separator a dot
            // whatever the thread culture is, so the SQL literal is well formed.
            string versionCompareStr = string.Format("{0} = {1}", versionNum, (majorVersion + minorVersion / 100000.0).ToString(new CultureInfo("en-US")));
            // Major 12 with a minor below 5 widens the test to a range: any stored value from 12
            // up to but not including 12.00005 matches, which covers minors 0 to 4.
            if (majorVersion == 12 && minorVersion < 5)
            {
                versionCompareStr = string.Format("{0} >= 12 AND {0} < 12.00005", versionStr);
            }
            // The inner query groups rows per host, taking the highest lastupdated, build number
            // and service pack. It keeps a host only if the version test holds and at least one
            // row has IsVisible = 1, or has bit 0x00001000 of networktype set with IsVisible not
            // equal to 2. The outer join then returns every qualifying ashost row of each kept
            // host, so a host can appear several times with different networktype and ostype
            // values but identical r.* columns.
            string sql = string.Format("select r.rhostname, r.versionnum," +
                "ashost.networktype, ashost.ostype, " +
                "r.lastupdated, r.buildnumber, r.ServicePack from ashost inner join " +
                            @"(select rhostname,{3} versionnum, max(lastupdated) lastupdated, max(BuildNumber) buildnumber, max(ServicePack) ServicePack from ashost
                                {4}
                                where {0} rhostname like ? {1} and ostype not in ({5})
                                group by rhostname
                                having sum(case when ashost.IsVisible = 1 or ((networktype & 0x00001000 = 0x00001000) and ashost.IsVisible <> 2) then 1 else 0 end) > 0
                                   and {2}", agentCondition, GetNodesPatternEscape(), versionCompareStr, versionStr, GroupFilterString(filter.Group), invalidNodeOsType);
            // The tier test is added only for a non-negative tier and puts a second ? after the
            // host-name pattern. OdbcCommand binds ? markers by position, so the parameters have
            // to be added with the pattern first and the tier second, and the tier only in this
            // case.
            if (filter.Tier >= 0)
            {
                sql = string.Format("{0} and {1} = ? ", sql, tierStr);
            }
            // This line closes the derived table. The ORDER BY on rhostname is required: the
            // reading loop finds host boundaries by comparing each row's name with the one before
            // it, so unsorted rows would split a host into several records.
            sql += string.Format(") r on r.rhostname = ashost.rhostname and ashost.ostype not in ({0}) and ashost.IsVisible <> 2 order by r.rhostname", invalidNodeOsType);

            // The finally block makes sure the exit trace is written whether the query succeeds or
            // throws.
            try
            {
                // The connection is opened and the query is run while impersonation is active. The
                // nested using blocks dispose the connection first and then the impersonation
                // context, which reverts the impersonation.
                using (WindowsImpersonationContext wic = Impersonate())
                using (OdbcConnection conn = new OdbcConnection(connectionString))
                {
                    OdbcCommand cmd = new OdbcCommand();
                    cmd.Connection = conn;
                    cmd.CommandTimeout = commandTimeOut;
                    cmd.CommandText = sql;
                    AddNodeFilterParameters(cmd, filter);
                    TraceOdbcCommand(cmd);

                    conn.Open();
                    OdbcDataReader reader = cmd.ExecuteReader();
                    List<AgentInformation> list = new List<AgentInformation>();
                    AgentType all = AgentDistributionUtil.AllAgents;
                    // enumAll selects the merging path. Otherwise each host is reported under the
                    // requested agentType.
                    bool enumAll = agentType == all;

                    // These variables hold the host currently being assembled. A null previousName
                    // means no row has been read yet.
                    string previousName = null;
                    AgentType previousAt = 0;
                    DateTime previousLastUpdated = DateTime.MinValue;
                    int previousBuildNumber = 0;
                    int previousServicePack = 0; //initial value

                    while (reader.Read())
                    {
                        // Single-type path: only the first row of each host creates a record.
                        // Later rows of the same host differ only in networktype and ostype, and
                        // this path ignores both, because Agents is always set to the requested
                        // agentType.
                        if (!enumAll)
                        {
                            string hostName = GetString(reader, "rhostname");
                            if (hostName != previousName)
                            {
                                previousName = hostName;

                                AgentInformation rhost = new AgentInformation();
                                rhost.Agents = agentType;
                                rhost.NodeName = hostName;
                                rhost.LastUpdatedTime = GetDateTime(reader, "lastupdated");
                                rhost.BuildVersion = GetInt32(reader, "buildnumber");
                                rhost.ServicePack = GetInt32(reader, "ServicePack"); //set value from db

                                double versioNumber = GetDouble(reader, "versionnum");
                                int majorVersionNumber = (int)versioNumber;
                                // Recovers the minor part from the stored double, e.g. 12.00003
                                // gives 3. The difference is rounded, since floating-point error
                                // can leave it just under an integer.
                                int minorVersionNumber = (int)Math.Round((versioNumber * 100000) - (majorVersionNumber * 100000));
                                // Major 12 with a minor from 1 to 4 overrides the service-pack
                                // column; for example, a stored 12.00003 sets ServicePack to 3. A
                                // minor of 0, or of 5 and above, keeps the column value.
                                if (majorVersionNumber == 12 && minorVersionNumber < 5 && minorVersionNumber > 0)
                                {
                                    rhost.ServicePack = minorVersionNumber;
                                }

                                previousAt = rhost.Agents;
                                previousLastUpdated = rhost.LastUpdatedTime;
                                previousBuildNumber = rhost.BuildVersion;
                                previousServicePack = rhost.ServicePack;

                                list.Add(rhost);
                            }
                            continue;
                        }

                        // Merging path: the rows of one host arrive one after another, and their
                        // flags are ORed together into previousAt.
                        string name = GetString(reader, "rhostname");
                        if (name == previousName)
                        {
                            // A row whose ostype maps to the VSphereServer category adds the
                            // VSphere flag instead of its networktype. Only the flags are merged
                            // for repeated rows; the date, build and service pack stay those read
                            // from the host's first row.
                            if (GetOsTypeCategoryFromOsType(GetInt32(reader, "ostype")) == OsTypeCategory.VSphereServer)
                            {
                                previousAt |= AgentType.VSphere;
                            }
                            else
                            {
                                previousAt |= (AgentType)GetInt32(reader, "networktype");
                            }
                        }
                        else if (previousName == null)
                        {
                            // This is the first row of the whole result. The accumulator starts
                            // here and nothing is appended, since there is no earlier host to
                            // flush.
                            if (GetOsTypeCategoryFromOsType(GetInt32(reader, "ostype")) == OsTypeCategory.VSphereServer)
                            {
                                previousAt = AgentType.VSphere;
                            }
                            else
                            {
                                previousAt = (AgentType)GetInt32(reader, "networktype");
                            }
                            previousLastUpdated = GetDateTime(reader, "lastupdated");
                            previousBuildNumber = GetInt32(reader, "buildnumber");
                            previousServicePack = GetInt32(reader, "ServicePack"); //set value from db

                            // The same rule that turns the version into a service pack applies
                            // here as on the single-type path.
                            double versioNumber = GetDouble(reader, "versionnum");
                            int majorVersionNumber = (int)versioNumber;
                            int minorVersionNumber = (int)Math.Round((versioNumber * 100000) - (majorVersionNumber * 100000));
                            if (majorVersionNumber == 12 && minorVersionNumber < 5 && minorVersionNumber > 0)
                            {
                                previousServicePack = minorVersionNumber;
                            }
                            previousName = name;
                        }
                        else
                        {
                            // new host name
                            AppendAgentInfoInstance(previousAt, previousName, previousLastUpdated, previousBuildNumber, previousServicePack, list);

                            // The previous host was appended just above, so its state is now
                            // replaced with this row's values, in the same way as the first-row
                            // branch.
                            previousName = name;
                            if (GetOsTypeCategoryFromOsType(GetInt32(reader, "ostype")) == OsTypeCategory.VSphereServer)
                            {
                                previousAt = AgentType.VSphere;
                            }
                            else
                            {
                                previousAt = (AgentType)GetInt32(reader, "networktype");
                            }
                            previousLastUpdated = GetDateTime(reader, "lastupdated");
                            previousBuildNumber = GetInt32(reader, "buildnumber");
                            previousServicePack = GetInt32(reader, "ServicePack"); //set value from db

                            double versioNumber = GetDouble(reader, "versionnum");
                            int majorVersionNumber = (int)versioNumber;
                            int minorVersionNumber = (int)Math.Round((versioNumber * 100000) - (majorVersionNumber * 100000));
                            if (majorVersionNumber == 12 && minorVersionNumber < 5 && minorVersionNumber > 0)
                            {
                                previousServicePack = minorVersionNumber;
                            }
                        }
                    }

                    reader.Close();
                    // The last host has no following row to trigger its append, so it is flushed
                    // here. previousName is still null when no rows came back, which leaves the
                    // list empty. The single-type path has already added every host inside the
                    // loop.
                    if (previousName != null)
                    {
                        if (enumAll)
                        {
                            AppendAgentInfoInstance(previousAt, previousName, previousLastUpdated, previousBuildNumber, previousServicePack, list);

                        }
                    }
                    // Records come out in host-name order, following the ORDER BY. Within a merged
                    // host they follow AppendAgentInfoInstance's fixed order.
                    return list.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.TracingDBServiceMethodExit, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Expands a merged flag set into separate records, one for each recognised role. Each
        /// record carries the same name, time, build and service pack, and they are appended to
        /// result in a fixed order. For example, at = ExchangeAgent | ExchangeMailBoxAgent |
        /// AvailableOfflineSite | WindowsLocalAgent yields AvailableOfflineSite, then
        /// ExchangeMailBoxServer, then ExchangeServer, then WindowsLocalAgent.
        /// </summary>
        private static void AppendAgentInfoInstance(AgentType at, string name, DateTime lastUpdated, int buildVersion, int servicepack, List<AgentInformation> result)
        {
            // The VSphere flag takes precedence over all others. A single VSphere record is added
            // and the method returns, so no other role of that host is reported.
            if ((at & AgentType.VSphere) == AgentType.VSphere)
            {
                AgentInformation vsphere = new AgentInformation();
                vsphere.NodeName = name;
                vsphere.LastUpdatedTime = lastUpdated;
                vsphere.BuildVersion = buildVersion;
                vsphere.ServicePack = servicepack;

                result.Add(vsphere);
                vsphere.Agents = AgentType.VSphere;
                return;
            }
            else if ((at & AgentType.AvailableOfflineSite) == AgentType.AvailableOfflineSite)
            {
                // When the offline-site bit is set, the Exchange bits are reported as the server
                // roles rather than as individual agents. This matches the SQL conditions used for
                // ExchangeServer and ExchangeMailBoxServer.
                AgentInformation agent = new AgentInformation();
                agent.NodeName = name;
                agent.LastUpdatedTime = lastUpdated;
                agent.BuildVersion = buildVersion;
                agent.ServicePack = servicepack;

                result.Add(agent);
                agent.Agents = AgentType.AvailableOfflineSite;

                // Both Exchange bits together produce an ExchangeMailBoxServer record. The check
                // that follows is independent, so such a host also gets an ExchangeServer record.
                if ((at & (AgentType.ExchangeAgent | AgentType.ExchangeMailBoxAgent)) == (AgentType.ExchangeAgent | AgentType.ExchangeMailBoxAgent))
                {
                    agent = new AgentInformation();
                    agent.NodeName = name;
                    agent.LastUpdatedTime = lastUpdated;
                    agent.BuildVersion = buildVersion;
                    agent.ServicePack = servicepack;

                    result.Add(agent);
                    agent.Agents = AgentType.ExchangeMailBoxServer;
                }

                if ((at & AgentType.ExchangeMailBoxAgent) == AgentType.ExchangeMailBoxAgent)
                {
                    agent = new AgentInformation();
                    agent.NodeName = name;
                    agent.LastUpdatedTime = lastUpdated;
                    agent.BuildVersion = buildVersion;
                    agent.ServicePack = servicepack;

                    result.Add(agent);
                    agent.Agents = AgentType.ExchangeServer;
                }
            }
            else
            {
                // Without the offline-site bit, each Exchange bit yields its own agent record,
                // with the mailbox agent first.
                if ((at & AgentType.ExchangeMailBoxAgent) == AgentType.ExchangeMailBoxAgent)
                {
                    AgentInformation mail = new AgentInformation();
                    mail.NodeName = name;
                    mail.LastUpdatedTime = lastUpdated;
                    mail.BuildVersion = buildVersion;
                    mail.ServicePack = servicepack;

                    result.Add(mail);
                    mail.Agents = AgentType.ExchangeMailBoxAgent;
                }

                if ((at & AgentType.ExchangeAgent) == AgentType.ExchangeAgent)
                {
                    AgentInformation exchange = new AgentInformation();
                    exchange.NodeName = name;
                    exchange.LastUpdatedTime = lastUpdated;
                    exchange.BuildVersion = buildVersion;
                    exchange.ServicePack = servicepack;


                    result.Add(exchange);
                    exchange.Agents = AgentType.ExchangeAgent;
                }
            }

            // The remaining flags are tested independently of the Exchange branches, and each set
            // flag adds one record.
            if ((at & AgentType.WindowsLocalAgent) == AgentType.WindowsLocalAgent)
            {
                AgentInformation windowslocal = new AgentInformation();
                windowslocal.NodeName = name;
                windowslocal.LastUpdatedTime = lastUpdated;
                windowslocal.BuildVersion = buildVersion;
                windowslocal.ServicePack = servicepack;

                result.Add(windowslocal);
                windowslocal.Agents = AgentType.WindowsLocalAgent;
            }

            if ((at & AgentType.LinuxAgent) == AgentType.LinuxAgent)
            {
                AgentInformation linux = new AgentInformation();
                linux.NodeName = name;
                linux.LastUpdatedTime = lastUpdated;
                linux.BuildVersion = buildVersion;
                linux.ServicePack = servicepack;

                result.Add(linux);
                linux.Agents = AgentType.LinuxAgent;
            }

            if ((at & AgentType.UDPMessageAgent) == AgentType.UDPMessageAgent)
            {
                AgentInformation udpMessage = new AgentInformation();
                udpMessage.NodeName = name;
                udpMessage.LastUpdatedTime = lastUpdated;
                udpMessage.BuildVersion = buildVersion;
                udpMessage.ServicePack = servicepack;

                result.Add(udpMessage);
                udpMessage.Agents = AgentType.UDPMessageAgent;
            }

            if ((at & AgentType.LinuxLocalAgent) == AgentType.LinuxLocalAgent)
            {
                AgentInformation linux = new AgentInformation();
                linux.NodeName = name;
                linux.LastUpdatedTime = lastUpdated;
                linux.BuildVersion = buildVersion;
                linux.ServicePack = servicepack;

                result.Add(linux);
                linux.Agents = AgentType.LinuxLocalAgent;
            }

            if ((at & AgentType.SQLAgent) == AgentType.SQLAgent)
            {
                AgentInformation sql = new AgentInformation();
                sql.NodeName = name;
                sql.LastUpdatedTime = lastUpdated;
                sql.BuildVersion = buildVersion;
                sql.ServicePack = servicepack;

                result.Add(sql);
                sql.Agents = AgentType.SQLAgent;
            }

            if ((at & AgentType.DBAgent) == AgentType.DBAgent)
            {
                AgentInformation db = new AgentInformation();
                db.NodeName = name;
                db.LastUpdatedTime = lastUpdated;
                db.BuildVersion = buildVersion;
                db.ServicePack = servicepack;

                result.Add(db);
                db.Agents = AgentType.DBAgent;
            }

            if ((at & AgentType.RHA) == AgentType.RHA)
            {
                AgentInformation rha = new AgentInformation();
                rha.NodeName = name;
                rha.LastUpdatedTime = lastUpdated;
                rha.BuildVersion = buildVersion;
                rha.ServicePack = servicepack;

                result.Add(rha);
                rha.Agents = AgentType.RHA;
            }

            if ((at & AgentType.MAS) == AgentType.MAS)
            {
                AgentInformation mas = new AgentInformation();
                mas.NodeName = name;
                mas.LastUpdatedTime = lastUpdated;
                mas.BuildVersion = buildVersion;
                mas.ServicePack = servicepack;

                result.Add(mas);
                mas.Agents = AgentType.MAS;
            }

            if ((at & AgentType.Edge) == AgentType.Edge)
            {
                AgentInformation edge = new AgentInformation();
                edge.NodeName = name;
                edge.LastUpdatedTime = lastUpdated;
                edge.BuildVersion = buildVersion;
                edge.ServicePack = servicepack;

                result.Add(edge);
                edge.Agents = AgentType.Edge;
            }

            if ((at & AgentType.OracleAgent) == AgentType.OracleAgent)
            {
                AgentInformation rha = new AgentInformation();
                rha.NodeName = name;
                rha.LastUpdatedTime = lastUpdated;
                rha.BuildVersion = buildVersion;
                rha.ServicePack = servicepack;

                result.Add(rha);
                rha.Agents = AgentType.OracleAgent;
            }

            // A value of zero, for instance from a host whose rows all had networktype 0 and a
            // non-vSphere ostype, yields a single None record. A nonzero value whose bits match
            // none of the tests above adds nothing.
            if (at == 0)
            {
                AgentInformation none = new AgentInformation();
                none.NodeName = name;
                none.LastUpdatedTime = lastUpdated;
                none.BuildVersion = buildVersion;
                none.ServicePack = servicepack;

                result.Add(none);
                none.Agents = AgentType.None;
            }
        }
    }
}

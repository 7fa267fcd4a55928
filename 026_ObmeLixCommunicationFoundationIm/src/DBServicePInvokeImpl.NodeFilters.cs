/*
 * Implements part of a database-backed service over ODBC: it queries and updates host rows from
 * the ashost and astopology tables, counts agents by version and build, and reads and writes
 * per-user preference files. Each database method follows the same pattern: it logs entry,
 * impersonates, opens a connection, binds positional parameters, logs the command, reads rows into
 * transfer objects and logs exit in a finally block. Node filtering comes in two halves: string
 * builders return SQL fragments with ? placeholders, and the AddNodeFilter* helpers add parameters
 * in the same group, name, tier order. The placeholder count and order must therefore stay in step
 * between both halves. Other helpers detect the dashboard mode from installed Windows services,
 * estimate months since install from the registry, and remove or rename duplicate node entries
 * whose names carry a backslash suffix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using Common.Utilities;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Returns one row per distinct agent version and build, each with the number of hosts at
        /// that version and build. The inner query keeps only hosts under the named primary server
        /// that are visible and are not themselves servers of that primary. It collapses each host
        /// to a single row, so the outer count(*) counts hosts rather than ashost rows.
        /// </summary>
        public AgentDistributionWithBuildNum[] GetAllAgentDistribution(AgentType agentType, NodeFilter filter, string primaryServerName)
        {
            // Entry trace; the matching exit trace in the finally block runs whether the method
            // returns or throws.
            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());

            // The two ? placeholders in this subquery are both bound to primaryServerName, in this
            // order. The visibility CASE keeps a host when IsVisible is 1, or when bit 0x1000 of
            // networktype is set and IsVisible is not 2.
            string sqlString = String.Format(@"select r.version, r.buildno, count(*) c from 
                                (select rhostname, {0} version, {1} buildno, {2} tier 
                                from ashost, astopology 
                                where ashost.ostype = 86 
                                and ashost.rhostname not in (select servername from astopology where primaryname = ?) 
                                and ashost.topologyid = astopology.topologyid and astopology.servername = ? 
                                and astopology.primaryname = astopology.servername
                                and (case when ashost.IsVisible = 1 or ((ashost.networktype & 0x00001000 = 0x00001000) and ashost.IsVisible <> 2) then 1 else 0 end) = 1
                                group by rhostname)r
                                ",
                    versionStr, buildNoStr, tierStr);

            // The name pattern placeholder follows the subquery's two placeholders, which is why
            // the name parameter is added third. Hosts with names longer than 15 characters or
            // with a build number of 0 or less are dropped.
            sqlString = String.Format(@"{0} where r.rhostname like ? {1} and len(rhostname) <= 15 and r.buildno > 0", sqlString, GetNodesPatternEscape());

            // A negative tier means no tier filter, so no placeholder is added;
            // AddNodeFilterTierParameter applies the same test and adds no parameter either.
            if (filter.Tier >= 0)
            {
                sqlString = String.Format("{0} and r.tier = ? ", sqlString);
            }

            sqlString = String.Format("{0} group by r.version, r.buildno", sqlString);

            try
            {
                using (WindowsImpersonationContext imp = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        cmd.CommandText = sqlString;

                        // ODBC binds parameters by position, not by name, so the repeated name has
                        // no effect; the order of these Add calls is what matters.
                        cmd.Parameters.Add(new OdbcParameter("prisvr", primaryServerName));
                        cmd.Parameters.Add(new OdbcParameter("prisvr", primaryServerName));
                        AddNodeFilterNameParameter(cmd, filter.NamePattern);
                        AddNodeFilterTierParameter(cmd, filter.Tier);
                        TraceOdbcCommand(cmd);

                        conn.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();
                        List<AgentDistributionWithBuildNum> distributionList = new List<AgentDistributionWithBuildNum>();
                        while (reader.Read())
                        {
                            AgentDistributionWithBuildNum dis = new AgentDistributionWithBuildNum();
                            double version = 0;
                            version = GetDouble(reader, "version");
                            // The cast truncates toward zero, so 12.00005 gives a major version of
                            // 12.
                            dis.MajorVersion = (int)version;
                            // The version column packs the minor version into the fractional
                            // digits. For 12.00005, major is 12 and minor is 1200005 - 1200000 =
                            // 5. The difference is rounded before the cast, since floating-point
                            // error can leave it just under an integer.
                            dis.MinorVersion = (int)Math.Round((version * 100000) - dis.MajorVersion * 100000);
                            dis.BuildNum = GetInt32(reader, "buildno");
                            dis.Count = GetInt32(reader, "c");
                            distributionList.Add(dis);
                        }
                        reader.Close();
                        return distributionList.ToArray();
                    }
                }
            }
            finally
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        int IDBService.GetCountOfNodesNeedUpgrated(string primaryServerName)
        {
            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());
            try
            {
                VersionInfo localInfo = this.GetServerVersion();
                AgentDistributionWithBuildNum[] dist = GetAllAgentDistribution(AgentDistributionUtil.AllAgents, NodeFilter.DefaultValue, primaryServerName);
                // Counts hosts whose (major, minor, build) tuple is strictly lower than the local
                // server's, compared in that order. For example, with a local version of 12.5
                // build 100, rows 12.5 build 90 (count 3) and 11.9 build 500 (count 2) add 5 to
                // the sum, while 12.6 build 1 and 12.5 build 100 add nothing.
                int sum = dist.Where(
                    item =>
                    {
                        if (item.MajorVersion > localInfo.MajorVersion) // for all agent, if version already later than the local server, no need to deploy again
                        {
                            return false;
                        }
                        else if (item.MajorVersion == localInfo.MajorVersion && item.MinorVersion > localInfo.MinorVersion)
                        {
                            return false;
                        }
                        else if (item.MajorVersion == localInfo.MajorVersion && item.MinorVersion == localInfo.MinorVersion && item.BuildNum >= localInfo.BuildNumber)
                        {
                            return false;   // for all agent, if the build no is not lower than the local server, no need to deploy again
                        }

                        return true;        // only when all the info is failed to match in the above checking, then we can say it's qualifed for showing 'alert' icon 
                    }
                    ).Select(item => item.Count).Sum();

                return sum;
            }
            finally
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns the whole number of 30-day periods since the product install date read from the
        /// registry. When no date can be found, the result is 0. It returns -1 early for one
        /// specific UI language.
        /// </summary>
        int IDBService.MonthsPassedSinceInstall()
        {
            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());
            DateTime installDate = DateTime.Now;
            try
            {
                using (WindowsImpersonationContext imp = Impersonate())
                {
                    try
                    {
                        uint UILang = GetSystemDefaultUILanguage();
                        // Keeps only the low 16 bits of the system default UI language before the
                        // comparison.
                        uint PrimaryLanguage = UILang & 0xffff;

                        if (0x0411 == PrimaryLanguage)
                        {
                            // Returns before any registry access; the finally block still writes
                            // the exit trace.
                            return -1;
                        }

                        //read install date
                        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(PellaRaInstallProductCodex86RegKey);
                        string productCode = null;
                        if (key != null)
                        {
                            productCode = (string)key.GetValue("ProductCode");
                        }
                        else
                        {
                            // These throws are caught by the inner catch below, so a missing
                            // product code yields today's date and a result of 0.
                            throw new Exception("not found ProductCode key in registry");
                        }
                        if (productCode != null)
                        {
                            // The install date key is the base path with the product code
                            // appended; the Wow6432 path is tried only when the first key does not
                            // exist.
                            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(PellaRarInstallDateRegKey + productCode);

                            if (key == null)
                            {
                                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(PellaRaInstallDateWow6432RegKey + productCode);
                            }
                        }
                        else
                        {
                            throw new Exception("not found ProductCode key in registry");
                        }

                        if (key != null)
                        {
                            string installDateString = (string)key.GetValue(PellaRaInstallDateRegValue);

                            if (installDateString != null)
                            {
                                // The value must be exactly eight digits in yyyyMMdd form. Any
                                // other text throws inside ParseExact, and the catch turns that
                                // into today's date.
                                installDate = DateTime.ParseExact(installDateString, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    catch
                    {
                        /* if no install date information found in registry, return ou today's date instead. Then the install date will be always 'today'*/
                        installDate = DateTime.Now;
                    }
                }

                // TimeSpan.Days is whole days, and the division is integer division. For example,
                // 95 days gives 3 and 29 days gives 0.
                int monthPassed = (int)(DateTime.Now - installDate).Days / 30;
                return monthPassed;
            }
            finally
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns the login user id that the native auth call gives for primaryServer, run under
        /// impersonation and cast to int.
        /// </summary>
        public int GetUserId(string primaryServer, string userName)
        {
            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());
            try
            {
                using (WindowsImpersonationContext imp = Impersonate())
                {
                    return (int)AuthGetLoginUserIDByServerW(primaryServer);
                }
            }
            finally
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Lists every visible node under the topology whose primary server is this machine, with
        /// its tier and host id. A node counts as visible when at least one of its ashost rows has
        /// IsVisible 1 or 3.
        /// </summary>
        NodeTierInfo[] IDBService.GetNodeTierInfo()
        {
            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());
            /*
             * group by ashost.rhostname
             * in case server had both agent and D2D installed, the selected server should be visible
             */

            try
            {
                using (WindowsImpersonationContext imp = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        // With the agent filter on, the query also selects version and keeps only
                        // nodes with a version of at least 12.00005, that is major 12 minor 5
                        // under the packing described above. Both query forms contain a single
                        // placeholder.
                        if (!isAgentFilterEnabled)
                        {
                            cmd.CommandText = String.Format(@"select rhostname,  
	                                            {0} rhostid,
	                                            {1} tier 
                                                from ashost inner join astopology t on ashost.topologyid = t.topologyid 
                                                where ashost.ostype not in ({2}) and t.primaryname = t.servername and t.primaryname = ?
                                                group by ashost.rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0",
                                                rhostidStr, tierStr, invalidNodeOsType);
                        }
                        else
                        {
                            cmd.CommandText = String.Format(@"select rhostname,  
	                                                            {0} rhostid,
	                                                            {1} tier,
	                                                            {2} version 
                                                from ashost inner join astopology t on ashost.topologyid = t.topologyid
                                                where ashost.ostype not in ({4}) and t.primaryname = t.servername and t.primaryname = ? group by ashost.rhostname
                                                having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0 and {3} >= 12.00005",
                                                rhostidStr, tierStr, versionStr, versionStr, invalidNodeOsType);
                        }
                        // Binds the local machine name to t.primaryname, so only nodes managed by
                        // this machine as primary are returned.
                        cmd.Parameters.Add(new OdbcParameter("@p", System.Environment.MachineName));
                        TraceOdbcCommand(cmd);

                        conn.Open();
                        OdbcDataReader reader = cmd.ExecuteReader();
                        List<NodeTierInfo> tierList = new List<NodeTierInfo>();
                        while (reader.Read())
                        {
                            NodeTierInfo info = new NodeTierInfo();
                            info.NodeName = GetString(reader, "rhostname");
                            info.Tier = GetInt32(reader, "tier");
                            info.RHostID = GetInt32(reader, "rhostid");
                            tierList.Add(info);
                        }
                        reader.Close();
                        return tierList.ToArray();
                    }
                }
            }
            finally
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Sets the tier on every ashost row with the given host name. A host can have several
        /// rows, as the group-by queries elsewhere in this class show.
        /// </summary>
        public void SetNodeTierInfo(NodeTierInfo info)
        {
            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());
            try
            {
                using (WindowsImpersonationContext imp = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;
                        cmd.CommandText = @"update ashost set tier = ? where rhostname = ?";
                        conn.Open();
                        // Tier is added before the name to match the order of the two ?
                        // placeholders in the update text.
                        cmd.Parameters.Add(new OdbcParameter("@t", info.Tier));
                        cmd.Parameters.Add(new OdbcParameter("@r", info.NodeName));
                        TraceOdbcCommand(cmd);
                        cmd.ExecuteNonQuery();
                    }

                }
            }
            finally
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Writes the command text, then one trace entry per parameter with its name and bound
        /// value.
        /// </summary>
        private void TraceOdbcCommand(OdbcCommand cmd)
        {

            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000009, cmd.CommandText);
            foreach (OdbcParameter param in cmd.Parameters)
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000010, param.ParameterName, param.Value);
            }
        }

        /// <summary>
        /// Preferences are stored in Dashboard\References beside the entry assembly's location.
        /// </summary>
        string GetPreferenceFolderPath()
        {
            string entryAssemblyPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            return System.IO.Path.Combine(entryAssemblyPath, @"Dashboard\References");
        }

        string GetPreferenceFilename(int userId)
        {
            // For example, user 42 maps to User_42.xml.
            return string.Format("User_{0}.xml", userId);
        }

        /// <summary>
        /// Writes the preference text as the whole content of the user's file, creating the folder
        /// if needed. Any exception during the write is reported as OtherExceptions.
        /// </summary>
        void IDBService.SavePreferece(int userId, string preferenceInfo)
        {
            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());
            if (userId < 0)
                ReportError(ErrorCode.UnknownUserId);

            if (preferenceInfo == null)
                ReportError(ErrorCode.UnknownUserId);

            try
            {
                string preferencePath = GetPreferenceFolderPath();
                if (!Directory.Exists(preferencePath))
                {
                    Directory.CreateDirectory(preferencePath);
                }

                string prePath = Path.Combine(preferencePath, GetPreferenceFilename(userId));

                // Holding the same lock object as GetPreference stops a read in this process from
                // seeing a half-written file.
                lock (preferenceLockObject)
                {
                    StreamWriter streamWriter = null;
                    try
                    {
                        // The false argument truncates an existing file rather than appending to
                        // it.
                        streamWriter = new StreamWriter(prePath, false, System.Text.Encoding.UTF8);
                        streamWriter.Write(preferenceInfo);
                    }
                    finally
                    {
                        if (streamWriter != null)
                        {
                            streamWriter.Close();
                            streamWriter = null;
                        }
                    }
                }
            }
            catch
            {
                ReportError(ErrorCode.OtherExceptions);
            }
            finally
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns the full UTF-8 content of the user's preference file. A missing or unreadable
        /// file is reported as OtherExceptions.
        /// </summary>
        string IDBService.GetPreference(int userId)
        {
            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());
            if (userId < 0)
                ReportError(ErrorCode.UnknownUserId);

            try
            {
                string prePath = Path.Combine(GetPreferenceFolderPath(), GetPreferenceFilename(userId));
                lock (preferenceLockObject)
                {
                    StreamReader streamReader = null;
                    try
                    {
                        streamReader = new StreamReader(prePath, System.Text.Encoding.UTF8);
                        return streamReader.ReadToEnd();
                    }
                    finally
                    {
                        if (streamReader != null)
                        {
                            streamReader.Close();
                            streamReader = null;
                        }
                    }
                }
            }
            catch
            {
                ReportError(ErrorCode.OtherExceptions);
            }
            finally
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
            // Reached only when the catch block runs and ReportError returns to the caller.
            return "";
        }

        /// <summary>
        /// Builds an INNER JOIN fragment that limits rows to visible hosts matching the name
        /// pattern, and optionally the tier and agent version. The caller's query must have an
        /// alias p with a path column, since hosts are matched through dbo.GetNodeName(p.path).
        /// Placeholders appear in the order group (inside the subquery), then name, then tier,
        /// which matches AddNodeFilterParameters.
        /// </summary>
        private string GetNodeNameTierFilter(NodeFilter filter)
        {
            string filterString = GroupFilterString(filter.Group);
            string sqlString;
            if (!isAgentFilterEnabled)
            {
                sqlString = String.Format(@"INNER JOIN 
                                        (SELECT rhostname,
	                                        {1} tier
                                        from ashost
                                        {2} 
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h ON dbo.GetNodeName(p.path) = h.rhostname AND h.rhostname LIKE ? {0}",
                                        GetNodesPatternEscape(), tierStr, filterString);
            }
            else
            {
                sqlString = String.Format(@"INNER JOIN 
                                        (SELECT rhostname,
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h ON dbo.GetNodeName(p.path) = h.rhostname AND h.rhostname LIKE ? {0} AND h.version >= 12.00005",
                                        GetNodesPatternEscape(), tierStr, versionStr, filterString);
            }
            // Uses the same tier >= 0 test as AddNodeFilterTierParameter, so the placeholder and
            // its parameter are added together.
            if (filter.Tier >= 0)
            {
                sqlString = String.Format("{0} AND h.tier = ? ", sqlString);
            }
            return sqlString;
        }

        /// <summary>
        /// Delegates to VersionUtil; GetCountOfNodesNeedUpgrated compares agent versions against
        /// this result.
        /// </summary>
        public VersionInfo GetServerVersion()
        {
            return VersionUtil.GetServerVersion();
        }

        /// <summary>
        /// Finds the dashboard mode from the installed Windows services. If the global service is
        /// running, the mode is Central and the service is flagged as running. If that service is
        /// installed and CanStop is true, the mode is Central without the flag. If the sync service
        /// has CanStop set, the mode is RemoteNode. Otherwise, or on any exception, a default
        /// DashboardVersion is returned.
        /// </summary>
        public DashboardVersion GetDashboardVersion()
        {
            try
            {
                string globalCACFService = "ALROREN PellaRa Communication Foundation (Global)";
                string dbSyncService = "CADashboardSync";
                // A single snapshot of installed services is used for both lookups.
                var serviceList = System.ServiceProcess.ServiceController.GetServices();
                var cacfService = serviceList.FirstOrDefault(item => item.ServiceName == globalCACFService);
                if (cacfService != null)
                {
                    if (cacfService.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        return new DashboardVersion() { Mode = DashboardMode.Central, IsCentralServiceRunning = true };
                    }
                    else if (cacfService.CanStop)
                    {
                        return new DashboardVersion() { Mode = DashboardMode.Central };
                    }
                }

                var dbSyncSerivce = serviceList.FirstOrDefault(item => item.ServiceName == dbSyncService);
                if (dbSyncSerivce != null && dbSyncSerivce.CanStop)
                {
                    return new DashboardVersion() { Mode = DashboardMode.RemoteNode };
                }
                return new DashboardVersion();
            }
            catch (Exception)
            {
                return new DashboardVersion();
            }
        }

        /// <summary>
        /// Same filter as GetNodeNameTierFilter, but joined on t.rhostname and ending in a WHERE
        /// clause, so the caller's query needs alias t and must not add its own WHERE after this
        /// fragment. The tier condition is unqualified, so the column name must not be ambiguous in
        /// the caller's query.
        /// </summary>
        private string GetFilteredNodes(NodeFilter filter)
        {
            string filterString = GroupFilterString(filter.Group);
            string sqlString;
            if (!isAgentFilterEnabled)
            {
                sqlString = String.Format(
                            @"inner join 
                                    (select rhostname, {1} tier
                                    from ashost
                                    {2}
                                    group by rhostname
                                    having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                    on h.rhostname = t.rhostname
                                    where h.rhostname like ? {0}",
                        GetNodesPatternEscape(), tierStr, filterString);
            }
            else
            {
                sqlString = String.Format(
                            @"inner join 
                                    (select rhostname, {1} tier, {2} version
                                    from ashost
                                    {3}
                                    group by rhostname
                                    having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                    on h.rhostname = t.rhostname
                                    where h.rhostname like ? {0}
                                    and h.version >= 12.00005",
                        GetNodesPatternEscape(), tierStr, versionStr, filterString);
            }
            if (filter.Tier >= 0)
            {
                sqlString = String.Format("{0} and tier = ?", sqlString);
            }
            return sqlString;
        }

        /// <summary>
        /// Adds the parameters for the placeholders that GroupFilterString emits for the same
        /// group. A built-in group adds two, because its join tests networktype &amp; ? = ?; the
        /// other-applications group and a custom group add one each. A null or empty group adds
        /// none.
        /// </summary>
        private void AddNodeFilterGroupParameter(OdbcCommand cmd, string group)
        {
            if (group == null)
            {
                return;
            }
            else if (group == OtherApplicationsName)
            {
                cmd.Parameters.Add(new OdbcParameter("@otherAppGroupType", (int)OtherApplicationType));
            }
            else if (DefaultNodeGroupNameMaps.ContainsKey(group))
            {
                // Both placeholders get the same type value, so a host matches only when every bit
                // of that group's type is set in its networktype.
                cmd.Parameters.Add(new OdbcParameter("@defaultGroupType1", (int)DefaultNodeGroupNameMaps[group]));
                cmd.Parameters.Add(new OdbcParameter("@defaultGroupType2", (int)DefaultNodeGroupNameMaps[group]));
            }
            else if (group.Length > 0)
            {
                cmd.Parameters.Add(new OdbcParameter("@customGroupName", group));
            }
        }

        private void AddNodeFilterNameParameter(OdbcCommand cmd, string nodeName)
        {
            cmd.Parameters.Add(new OdbcParameter("@nodeNamePattern", GetNodesPattern(nodeName)));
        }

        private void AddNodeFilterTierParameter(OdbcCommand cmd, int tier)
        {
            if (tier >= 0)
            {
                cmd.Parameters.Add(new OdbcParameter("@tier", tier));
            }
        }

        /// <summary>
        /// Parameters are added as group, name, tier, which matches the order of placeholders in
        /// the fragments built by GetNodeNameTierFilter and GetFilteredNodes. Nothing is added when
        /// either argument is null.
        /// </summary>
        private void AddNodeFilterParameters(OdbcCommand cmd, NodeFilter filter)
        {
            if (cmd != null && filter != null)
            {
                AddNodeFilterGroupParameter(cmd, filter.Group);
                AddNodeFilterNameParameter(cmd, filter.NamePattern);
                AddNodeFilterTierParameter(cmd, filter.Tier);
            }
        }

        /// <summary>
        /// Returns an extra join that limits ashost rows to one node group. A null or empty group
        /// gives an empty string.
        /// </summary>
        private string GroupFilterString(string group)
        {
            if (string.IsNullOrEmpty(group))
            {
                return string.Empty;
            }

            if (DefaultNodeGroupNameMaps.ContainsKey(group))
            {
                return @"inner join (select rhostid from ashost where networktype & ? = ?) default_group on ashost.rhostid = default_group.rhostid";
            }
            else if (group == OtherApplicationsName)
            {
                // Matches hosts whose networktype shares at least one bit with the single bound
                // mask.
                return @"inner join (select rhostid from ashost where networktype & ? <> 0) default_group on ashost.rhostid = default_group.rhostid";
            }
            else
            {
                return @"inner join as_custom_group_map gm on ashost.rhostid = gm.rhostid
                    inner join as_custom_group g on g.guid = gm.groupguid
                    and g.name = ?
                    and g.isvisible = 1";
            }
        }

        /// <summary>
        /// Every AgentType bit except the three named program groups and _Rhost. With the
        /// other-applications join, it selects hosts that carry any flag outside those four.
        /// </summary>
        public static AgentType OtherApplicationType
        {
            get
            {
                return ~(AgentType.All_Pgm_Windows | AgentType.All_Pgm_Unix | AgentType.CastAgent | AgentType._Rhost);
            }
        }

        /// <summary>
        /// return node groups in following 2 types.
        /// 1. build-in group, which is taken from the default node group map, plus the other applications group.
        /// 2. user defined group, which is read from pellara database group table.
        /// </summary>
        /// <returns>a list of strings</returns>
        public string[] GetNodeGroups(BranchParameter[] parameters)
        {
            ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());

            try
            {
                using (WindowsImpersonationContext imp = Impersonate())
                {
                    using (OdbcConnection conn = new OdbcConnection(connectionString))
                    {
                        OdbcCommand cmd = new OdbcCommand();
                        cmd.Connection = conn;
                        cmd.CommandTimeout = commandTimeOut;

                        conn.Open();
                        cmd.CommandText = @"select distinct name from as_custom_group where isvisible > 0";
                        TraceOdbcCommand(cmd);
                        OdbcDataReader reader = cmd.ExecuteReader();
                        List<string> groupList = new List<string>();
                        groupList.AddRange(DefaultNodeGroupNameMaps.Keys);
                        groupList.Add(OtherApplicationsName);
                        while (reader.Read())
                        {
                            string groupName = GetString(reader, "name");
                            if (!String.IsNullOrEmpty(groupName) && !groupList.Contains(groupName))
                            {
                                groupList.Add(groupName);
                            }
                        }
                        reader.Close();
                        return groupList.ToArray();
                    }
                }
            }
            finally
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.Trace(ObmeLix.CommunicationFoundation.Trace.ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }
        #region private methods
        /// <summary>
        /// Trims leading and trailing backslashes, then cuts at the first remaining one. For
        /// example, \HOST\INST\ becomes HOST\INST and then HOST. Null or empty input is returned
        /// unchanged.
        /// </summary>
        private static string RemoveBackslash(string nodeName)
        {
            if (String.IsNullOrEmpty(nodeName))
            {
                return nodeName;
            }
            string result = nodeName.Trim(new char[] { '\\' });
            int indexOfBackSlash = result.IndexOf("\\");
            if (indexOfBackSlash != -1)
            {
                result = result.Substring(0, indexOfBackSlash);
            }
            return result;
        }


        /// <summary>
        /// Uses the NodeName property as the key.
        /// </summary>
        private void RemoveDuplicateNodes(IList objectList)
        {
            RemoveDuplicateNodes(objectList, "NodeName");
        }

        /// <summary>
        /// Works on any list whose items have a string property with the given name, read and set
        /// through reflection. Items without the property, or whose value is not a string, are left
        /// alone.
        /// </summary>
        private void RemoveDuplicateNodes(IList objectList, string key)
        {
            if (objectList == null || objectList.Count == 0 || String.IsNullOrEmpty(key))
            {
                return;
            }

            // First pass: records every non-empty name exactly as it stands, before any stripping.
            HashSet<string> nodeSet = new HashSet<string>();
            for (int i = 0; i < objectList.Count; i++)
            {
                if (objectList[i] != null)
                {
                    var prop = objectList[i].GetType().GetProperty(key);
                    if (prop != null)
                    {
                        string name = prop.GetValue(objectList[i], null) as string;
                        if (!String.IsNullOrEmpty(name) && !nodeSet.Contains(name))
                        {
                            nodeSet.Add(name);
                        }
                    }
                }
            }

            // Second pass: each name that contains a backslash is either removed or renamed to its
            // stripped form. It is removed when the stripped name is empty or already present as a
            // plain name, so HOST\INST is dropped when HOST exists. Otherwise the item is renamed
            // in place.
            List<object> toRemove = new List<object>();
            for (int i = 0; i < objectList.Count; i++)
            {

                if (objectList[i] != null)
                {
                    var prop = objectList[i].GetType().GetProperty(key);
                    if (prop != null)
                    {
                        string name = prop.GetValue(objectList[i], null) as string;
                        string removeBackslashName = RemoveBackslash(name);
                        if (name != removeBackslashName)
                        {
                            if (nodeSet.Contains(removeBackslashName) || String.IsNullOrEmpty(removeBackslashName)) //has no name
                            {
                                toRemove.Add(objectList[i]);
                            }
                            else
                            {
                                prop.SetValue(objectList[i], removeBackslashName, null);
                            }
                        }
                    }
                }
            }
            // Removal is deferred to this loop so that the index-based loops above do not skip
            // items while the list shrinks. IList.Remove drops the first item that is equal to the
            // one found.
            foreach (var item in toRemove)
            {
                objectList.Remove(item);
            }

        }
        #endregion
    }
}

/*
 * Implements the branch-aware, licence and central-management operations of IDBService on the
 * partial DBServicePInvokeImpl. The report operations call other members of the class and reshape
 * their results, giving every branch name the local machine name. The central operations run SQL
 * against asdb_central through Central, which opens one impersonated connection per call and
 * passes its SqlExceptions to ReportError. Execute, Scalar and Query build each command from flat
 * name/value pairs through Command. Central settings live in a registry key under the cstool base
 * path, and the central Windows service is started and stopped through ServiceController.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceProcess;
using Common.Utilities;
using Microsoft.Win32;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple;
using ObmeLix.CommunicationFoundation.PInvoke.cstool;
using ObmeLix.CommunicationFoundation.TransferObject;
using RemotingLicense = ObmeLix.CentralDashboard.RemotingService.DashboardLicenseManager;
using RemotingLicenseUtility = ObmeLix.CentralDashboard.RemotingService.LicenseUtility;

namespace ObmeLix.CommunicationFoundation.Impl
{
    /// <summary>
    /// The branch-aware operations of the contract. This service reads the one database of the
    /// server it runs on: branch selections (BranchParameter[], branchId) narrow nothing, and the
    /// nodes it lists belong to branch 0, named after the server. The central management
    /// operations read the branch sites, groups, settings and logs the central remoting service
    /// keeps in asdb_central (dash_branchsite, dash_group, dash_groupmap, dash_branchconfig,
    /// dash_logs); the licence operations read the licence through ASCORE.
    /// </summary>
    public partial class DBServicePInvokeImpl
    {
        /// <summary>
        /// Read once per process. Every BranchNodeInfo and DiskTrendDetail built here carries it as
        /// its branch name.
        /// </summary>
        private static readonly string LocalBranchName = Environment.MachineName;
        /// <summary>
        /// The Windows service name that the status, start and stop operations look up through
        /// ServiceController.
        /// </summary>
        private const string GlobalServiceName = "ALROREN PellaRa Communication Foundation (Global)";
        /// <summary>
        /// Appended to the cstool registry base path under HKLM to read and write the central
        /// configuration.
        /// </summary>
        private const string CentralConfigRegPath = "\\CentralDashboard";
        /// <summary>
        /// The SQL Server error number for a transaction chosen as deadlock victim. Central maps it
        /// to its own error code.
        /// </summary>
        private const int SqlDeadlock = 1205;

        /// <summary>
        /// Keeps each node's name and pairs it with the local branch name, in input order.
        /// </summary>
        private static BranchNodeInfo[] ToBranchNodes(IEnumerable<NodeInfo> nodes)
        {
            return nodes.Select(n => new BranchNodeInfo { NodeName = n.Name, BranchName = LocalBranchName }).ToArray();
        }

        /// <summary>
        /// The page Pagination asks for, sorted by the property SortName names (every item without
        /// a Pagination); page -1 or a page past the end is the last page.
        /// </summary>
        private static T[] GetPage<T>(List<T> items, Pagination pagination)
        {
            // With no pagination, or a page size of zero or less, every item is returned unsorted
            // in list order.
            if (pagination == null || pagination.CountPage <= 0)
            {
                return items.ToArray();
            }
            // A SortName that matches no public property of T leaves the items in list order
            // instead of failing.
            PropertyInfo sortBy = string.IsNullOrEmpty(pagination.SortName) ? null : typeof(T).GetProperty(pagination.SortName);
            // Values are compared as objects through the default comparer, so the property's type
            // must be comparable.
            IEnumerable<T> sorted = sortBy == null ? items
                : pagination.IsASC ? items.OrderBy(i => sortBy.GetValue(i, null)) : items.OrderByDescending(i => sortBy.GetValue(i, null));
            // Example: 25 items with CountPage 10 give lastPage (24 / 10) = 2, the zero-based
            // index of the third page. An empty list gives Max(0, -1 / 10) = 0, because integer
            // division truncates.
            int lastPage = Math.Max(0, (items.Count - 1) / pagination.CountPage);
            // Page is 1-based, so Page 1 becomes index 0. With lastPage 2, Page 5 becomes 2. Page
            // 0 or a negative page other than -1 clamps to 0.
            int page = (pagination.Page == -1 || pagination.Page - 1 > lastPage) ? lastPage : Math.Max(0, pagination.Page - 1);
            // Example: index 2 with CountPage 10 skips 20 items and takes the remaining 5 of 25.
            return sorted.Skip(page * pagination.CountPage).Take(pagination.CountPage).ToArray();
        }

        #region Reports read from the neighbouring queries

        /// <summary>
        /// Filters the full detail list in memory. OS name and service pack must both match by
        /// ordinal string equality, so a null servicePack matches only details whose ServicePack is
        /// null.
        /// </summary>
        CPUReport_Details[] IDBService.CPUReport_GetDetailsByOS(string osName, string servicePack, NodeFilter nodeFilter)
        {
            return CPUReport_GetDetails(nodeFilter, null).Where(d => d.OSName == osName && d.ServicePack == servicePack).ToArray();
        }

        /// <summary>
        /// Each distinct pair of OS name and service pack yields one summary, in order of first
        /// appearance. Its Count is the number of details in that pair.
        /// </summary>
        CPUReport_SummaryByOS[] IDBService.CPUReport_GetSummaryByOS(NodeFilter nodeFilter)
        {
            return CPUReport_GetDetails(nodeFilter, null).GroupBy(d => new { d.OSName, d.ServicePack })
                .Select(g => new CPUReport_SummaryByOS { OSName = g.Key.OSName, ServicePack = g.Key.ServicePack, Count = g.Count() }).ToArray();
        }

        /// <summary>
        /// Maps the tuple fields from DedupeNodeSizes in order: node name, raw KB, stored KB, ratio
        /// and saving fraction.
        /// </summary>
        NodeWithDedupeStatus[] IDBService.Dedupe_QueryNodesWithDedupeStatus(int days, NodeFilter nodeFilter)
        {
            return DedupeNodeSizes(days, true, nodeFilter).Select(s => new NodeWithDedupeStatus
            {
                NodeName = s.Item1, RawBackupSizeInKB = s.Item2, CompressedBackupSizeInKB = s.Item3, CompressRatio = s.Item4, CompressPercentage = s.Item5
            }).ToArray();
        }

        /// <summary>
        /// Uses the same mapping as the with-dedupe query, but over the node list the dedupe query
        /// returns for the false flag.
        /// </summary>
        NodeWithoutDedupeStatus[] IDBService.Dedupe_QueryNodesWithoutDedupeStatus(int days, NodeFilter nodeFilter)
        {
            return DedupeNodeSizes(days, false, nodeFilter).Select(s => new NodeWithoutDedupeStatus
            {
                NodeName = s.Item1, RawBackupSizeInKB = s.Item2, CompressedBackupSizeInKB = s.Item3, CompressRatio = s.Item4, CompressPercentage = s.Item5
            }).ToArray();
        }

        /// <summary>
        /// Per node: raw and stored size of its backups in the window, the ratio raw / stored and
        /// the saving (raw - stored) / raw, zero sizes counted as 1 KB and stored capped at raw.
        /// </summary>
        private IEnumerable<Tuple<string, long, long, float, float>> DedupeNodeSizes(int days, bool isBenefitFromDedupe, NodeFilter nodeFilter)
        {
            IDBService service = this;
            // The method is an iterator, so a node's details are queried only when the caller's
            // Select reaches that node. Both callers materialise the whole sequence with ToArray.
            foreach (DedupeStatusNode node in service.QueryNodeNamesForDedupeStatus(days, isBenefitFromDedupe, nodeFilter, null))
            {
                DedupeNodeDetail[] details = service.QueryNodeDetailForDedupeStatus(node.NodeName, days, nodeFilter, 0);
                long raw = details.Sum(d => d.RawBackupSizeInKB);
                long stored = details.Sum(d => d.CompressedBackupSizeInKB);
                // Example: raw 1000 and stored 250 give ratio 4 and saving 0.75. Raw 0 and stored
                // 0 both become 1, giving ratio 1 and saving 0 with no division by zero.
                long rawForRatio = Math.Max(raw, 1);
                // Capping stored at raw keeps the ratio at 1 or more and the saving at 0 or more.
                // Raw 100 with stored 150 reports ratio 1 and saving 0, while the returned stored
                // size stays 150.
                long storedForRatio = Math.Min(Math.Max(stored, 1), rawForRatio);
                yield return Tuple.Create(node.NodeName, raw, stored, (float)rawForRatio / storedForRatio, (float)(rawForRatio - storedForRatio) / rawForRatio);
            }
        }

        /// <summary>
        /// The branch parameters are not used. The local disk utilisation trend is returned
        /// unchanged.
        /// </summary>
        TrendLineData IDBService.GetDiskTrendData(NodeFilter nodeFilter, BranchParameter[] parameters, DateType type)
        {
            return GetDiskUtilizationData(nodeFilter, type);
        }

        DiskTrendDetail[] IDBService.GetDiskTrendDetails(NodeFilter nodeFilter, BranchParameter[] parameters, DateTime time, DateType type)
        {
            // Each detail gets the local machine name as its branch name, and the throughput field
            // carries the utilisation byte count unchanged.
            return GetDiskUtilizationDetail(nodeFilter, time, type).Select(d => new DiskTrendDetail
            {
                BranchName = LocalBranchName, NodeName = d.NodeName, ThroughputInByte = d.DiskUtilizationInByte, Index = d.Index, VolumeNames = d.VolumeNames
            }).ToArray();
        }

        MediaAssuranceStatusItem[] IDBService.GetMediaAssuranceStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters)
        {
            // Runs one full node-list query per status type, two in all, and keeps only the length
            // of each list.
            return new[] { MediaAssuranceStatusType.NodesWithAssuredBackup, MediaAssuranceStatusType.NodesWithoutAssuredBackup }
                .Select(t => new MediaAssuranceStatusItem { StatusType = t, Count = GetMediaAssuranceNodeList(t, days, nodeFilter, parameters).Length }).ToArray();
        }

        /// <summary>
        /// Backups of the last week by outcome.
        /// </summary>
        LastFullBackupReport IDBService.QueryLastFullBackupReport(NodeFilter nodeFilter)
        {
            // Finished maps to the successful count. The incomplete and failed counts carry across
            // unchanged.
            BackupStatusReport week = QueryBackupStatusReport(7, BackupType.All, nodeFilter, null);
            return new LastFullBackupReport { Successful = week.Finished, Incomlete = week.Incomplete, Failed = week.Failed };
        }

        /// <summary>
        /// Due one month before a year's maintenance ends: 11 months after installation (never
        /// where MonthsPassedSinceInstall answers -1).
        /// </summary>
        bool IDBService.IsMaintenanceTimeDue()
        {
            // A result of -1 is below 11 and so answers false. The threshold is inclusive, so
            // exactly 11 months counts as due.
            return ((IDBService)this).MonthsPassedSinceInstall() >= 11;
        }

        #endregion

        #region Licence

        /// <summary>
        /// LicenseUtil.LicenseResult of the dashboard's licence on the primary server (0 = licensed).
        /// </summary>
        int IDBService.CheckLicense(string primaryServer)
        {
            // Casts the licence result enum to its integer value for the contract. primaryServer
            // is passed through unchanged.
            return (int)LicenseUtil.Check(LicenseUtil.ProductType.EnterpriseOption, primaryServer);
        }

        LicenseInformation IDBService.GetLicenseInformation()
        {
            // Every value comes from the static licence manager of the central remoting service.
            // LicensedBranches is copied into a new array.
            return new LicenseInformation
            {
                TotalCount = RemotingLicense.TotalCount,
                UsedCount = RemotingLicense.UsedCount,
                IsExpired = RemotingLicense.IsLicenseExpired,
                ExpireTime = RemotingLicense.ExpireDate,
                LicensedBranches = RemotingLicense.LicensedBranches.ToArray(),
            };
        }

        /// <summary>
        /// Frees the seats of the branches; a branch that holds none is left as it is.
        /// </summary>
        void IDBService.RemoveLicense(string[] branchNames)
        {
            try
            {
                // A null list counts as empty. Branches are removed one at a time against this
                // machine, so an exception stops the loop and leaves the earlier branches already
                // removed.
                foreach (string name in branchNames ?? new string[0])
                {
                    RemotingLicenseUtility.RemoveBranch(Environment.MachineName, name);
                }
            }
            catch (Exception e)
            {
                // Any failure is traced with its exception and reported as FailedToRemoveLicense.
                Trace.ASTrace.TraceError(COMPONENT_NAME, e, "RemoveLicense failed.");
                ReportError(ErrorCode.FailedToRemoveLicense);
            }
        }

        #endregion

        #region Central service

        CentralConfiguration IDBService.GetCentralConfiguration()
        {
            // Impersonate is disposed after the key, so the registry access runs under the
            // impersonated identity. CreateSubKey opens the key, or creates it empty, in which
            // case every value below takes its default.
            using (Impersonate())
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(cstool.CstGetRegBaseString() + CentralConfigRegPath))
            {
                // Missing values default to empty strings and zeros. Numbers go through
                // Convert.ToInt32, so a numeric string also reads, and IsKeepFullSyncFile is true
                // for any nonzero value.
                return new CentralConfiguration
                {
                    SqlBCPFilePath = (string)key.GetValue("SqlBCPFilePath", ""),
                    DomainName = (string)key.GetValue("DomainName", ""),
                    UserName = (string)key.GetValue("UserName", ""),
                    Port = Convert.ToInt32(key.GetValue("Port", 0)),
                    Protocol = (string)key.GetValue("Protocol", ""),
                    DBFilePath = (string)key.GetValue("DBFilePath", ""),
                    DBAuthType = (AuthenticationType)Convert.ToInt32(key.GetValue("DBAuthType", 0)),
                    DBTimeOut = Convert.ToInt32(key.GetValue("DBTimeOut", 0)),
                    MaxConcurrentCount = Convert.ToInt32(key.GetValue("MaxConcurrentCount", 0)),
                    IsKeepFullSyncFile = Convert.ToInt32(key.GetValue("IsKeepFullSyncFile", 0)) != 0,
                };
            }
        }

        void IDBService.SaveCentralConfiguration(CentralConfiguration config)
        {
            // A null configuration is reported as GeneralNullArgument before any registry access.
            if (config == null)
            {
                ReportError(ErrorCode.GeneralNullArgument);
            }
            try
            {
                using (Impersonate())
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(cstool.CstGetRegBaseString() + CentralConfigRegPath))
                {
                    // Null strings are stored as empty strings, so the reader's string casts get
                    // strings back. Numbers and the flag are written as DWORDs (the flag as 1 or
                    // 0) to match the Convert.ToInt32 reads.
                    key.SetValue("SqlBCPFilePath", config.SqlBCPFilePath ?? "");
                    key.SetValue("DomainName", config.DomainName ?? "");
                    key.SetValue("UserName", config.UserName ?? "");
                    key.SetValue("Port", config.Port, RegistryValueKind.DWord);
                    key.SetValue("Protocol", config.Protocol ?? "");
                    key.SetValue("DBFilePath", config.DBFilePath ?? "");
                    key.SetValue("DBAuthType", (int)config.DBAuthType, RegistryValueKind.DWord);
                    key.SetValue("DBTimeOut", config.DBTimeOut, RegistryValueKind.DWord);
                    key.SetValue("MaxConcurrentCount", config.MaxConcurrentCount, RegistryValueKind.DWord);
                    key.SetValue("IsKeepFullSyncFile", config.IsKeepFullSyncFile ? 1 : 0, RegistryValueKind.DWord);
                }
            }
            catch (Exception e)
            {
                // Any registry or impersonation failure is traced and reported as
                // FailedToSaveConfiguration.
                Trace.ASTrace.TraceError(COMPONENT_NAME, e, "SaveCentralConfiguration failed.");
                ReportError(ErrorCode.FailedToSaveConfiguration);
            }
        }

        ServiceStatus IDBService.GetCentralServiceStatus()
        {
            try
            {
                // Only Running counts as running. Paused, pending and stopped states, and any
                // failure to reach the service, all report Stopped.
                using (ServiceController service = new ServiceController(GlobalServiceName))
                {
                    return service.Status == ServiceControllerStatus.Running ? ServiceStatus.Running : ServiceStatus.Stopped;
                }
            }
            catch (Exception e)
            {
                Trace.ASTrace.TraceError(COMPONENT_NAME, e, "GetCentralServiceStatus failed.");
                return ServiceStatus.Stopped;
            }
        }

        void IDBService.StartCentralService()
        {
            ControlCentralService(ServiceControllerStatus.Running);
        }

        void IDBService.StopCentralService()
        {
            ControlCentralService(ServiceControllerStatus.Stopped);
        }

        private void ControlCentralService(ServiceControllerStatus target)
        {
            try
            {
                using (ServiceController service = new ServiceController(GlobalServiceName))
                {
                    // When the service is already in the target state, nothing happens, so
                    // starting a running service or stopping a stopped one does nothing.
                    if (service.Status != target)
                    {
                        if (target == ServiceControllerStatus.Running)
                        {
                            service.Start();
                        }
                        else
                        {
                            service.Stop();
                        }
                        // Blocks for up to two minutes. WaitForStatus throws a timeout exception
                        // when the state is not reached, and the catch below handles it.
                        service.WaitForStatus(target, TimeSpan.FromMinutes(2));
                    }
                }
            }
            catch (Exception e)
            {
                Trace.ASTrace.TraceError(COMPONENT_NAME, e, "Failed to bring the central service to {0}.", target);
                // Both start and stop failures report FailedToRestartService.
                ReportError(ErrorCode.FailedToRestartService);
            }
        }

        /// <summary>
        /// A branchID below 0 logs for the central server itself (no branch).
        /// </summary>
        void IDBService.AddEventLogIntoDB(long branchID, LogSeverity severity, string message)
        {
            // A negative ID is stored as NULL, which GetCentralServiceLogs reads back as -1 with
            // an empty branch name. The timestamp is this server's local time, and a null message
            // is stored as an empty string.
            Central(c => Execute(c, "insert into dash_logs(BranchID, Severity, Message, DateTime) values(@BranchID, @Severity, @Message, @DateTime)",
                "@BranchID", branchID < 0 ? (object)DBNull.Value : branchID, "@Severity", (int)severity, "@Message", message ?? "", "@DateTime", DateTime.Now));
        }

        void IDBService.ClearCentralServiceLogs()
        {
            // Removes every log row; there is no filter.
            Central(c => Execute(c, "delete from dash_logs"));
        }

        /// <summary>
        /// The logs of one severity (none: all) and one branch selection, newest first unless the
        /// sort says otherwise, paged from Paging.StartNumber (0-based).
        /// </summary>
        LogSearchResult IDBService.GetCentralServiceLogs(LogFilter filter)
        {
            return Central(c =>
            {
                // Every log row is loaded, then filtered, sorted and paged in memory. The left
                // join keeps logs that have no matching site row, leaving their branch name empty.
                List<MessageLog> logs = Query(c, "select l.ID, l.BranchID, s.BranchName, l.Severity, l.Message, l.DateTime from dash_logs l left join dash_branchsite s on s.ID = l.BranchID",
                    r => new MessageLog
                    {
                        ID = r.GetInt64(0), BranchID = r.IsDBNull(1) ? -1 : r.GetInt64(1), BranchName = r.IsDBNull(2) ? "" : r.GetString(2),
                        Severity = (LogSeverity)r.GetInt32(3), Message = r.GetString(4), DateTime = r.GetDateTime(5)
                    });
                // Severity is a bit mask: 0 passes every log, and any other value passes a log
                // that shares at least one bit with it. A null branch set passes every branch.
                LogFilterItem item = filter == null ? null : filter.Filter;
                if (item != null)
                {
                    HashSet<long> branches = SelectedBranches(c, item.SelectionType, item.BranchSelectionID);
                    logs = logs.Where(l => (item.Severity == 0 || (l.Severity & item.Severity) != 0) && (branches == null || branches.Contains(l.BranchID))).ToList();
                }
                LogSortInfo sort = filter == null ? null : filter.SortInfo;
                // The key is DateTime when there is no sort or the Time column is chosen,
                // BranchName for that column, and Severity otherwise.
                Func<MessageLog, object> key = sort == null || sort.SortColumn == LogSortColumn.Time ? (Func<MessageLog, object>)(l => l.DateTime)
                    : sort.SortColumn == LogSortColumn.BranchName ? (l => l.BranchName) : (Func<MessageLog, object>)(l => l.Severity);
                // Sorts descending unless a sort exists with IsASC set, so a missing sort lists
                // the newest logs first.
                IEnumerable<MessageLog> sorted = sort != null && sort.IsASC ? logs.OrderBy(key) : logs.OrderByDescending(key);
                PagingInfo paging = filter == null ? null : filter.Paging;
                // A Count of zero or less turns paging off. Example: StartNumber 20 and Count 10
                // return the 21st to 30th sorted logs.
                if (paging != null && paging.Count > 0)
                {
                    sorted = sorted.Skip((int)paging.StartNumber).Take((int)paging.Count);
                }
                // TotalCount is the filtered count before paging, so callers can work out the
                // number of pages.
                return new LogSearchResult { Logs = sorted.ToArray(), TotalCount = logs.Count };
            });
        }

        /// <summary>
        /// The branch IDs a selection names: one site, or the sites of one group (-1: every site,
        /// -2: the ungrouped ones); null for no selection.
        /// </summary>
        private static HashSet<long> SelectedBranches(SqlConnection c, BranchParameterType type, string selectionId)
        {
            long id;
            // An ID that does not parse as a long means no selection, and the caller then passes
            // every branch.
            if (!long.TryParse(selectionId, out id))
            {
                return null;
            }
            if (type == BranchParameterType.Branch)
            {
                // A branch selection yields that ID even when no such site exists.
                return new HashSet<long> { id };
            }
            // Group -1 selects every site. It is returned as null so that nothing is filtered,
            // which also passes the central server's own logs stored with -1.
            if (id == -1)
            {
                return null;
            }
            // Group -2 selects sites with no group mapping, with no check on their status. Any
            // other ID selects that group's members. A log stored with -1 matches neither set.
            string sql = id == -2 ? "select ID from dash_branchsite where ID not in (select BranchID from dash_groupmap)"
                : "select BranchID from dash_groupmap where GroupID = @GroupID";
            return new HashSet<long>(Query(c, sql, r => r.GetInt64(0), "@GroupID", id));
        }

        #endregion

        #region Branch sites, groups and settings

        BranchSite[] IDBService.GetBranchSites()
        {
            // Delegates with the sites' group IDs left unset.
            return ((IDBService)this).GetBranchSitesEx(false);
        }

        BranchSite[] IDBService.GetBranchSitesEx(bool isNeedGroupInfo)
        {
            // An empty condition returns every site not marked Deleted.
            return Central(c => ReadSites(c, "", isNeedGroupInfo).ToArray());
        }

        BranchSite IDBService.GetBranchSiteInfo(long branchId, bool isNeedGroupInfo)
        {
            // A missing or Deleted site is reported as BranchIDNotFound.
            BranchSite site = Central(c => ReadSites(c, "and ID = @ID", isNeedGroupInfo, "@ID", branchId).FirstOrDefault());
            if (site == null)
            {
                ReportError(ErrorCode.BranchIDNotFound);
            }
            return site;
        }

        BranchSite[] IDBService.GetUngroupedBranchSites()
        {
            // Ungrouped means the site has no dash_groupmap row at all.
            return Central(c => ReadSites(c, "and ID not in (select BranchID from dash_groupmap)", false).ToArray());
        }

        private static List<BranchSite> ReadSites(SqlConnection c, string condition, bool isNeedGroupInfo, params object[] parameters)
        {
            // The condition is appended after the Deleted filter, so it must start with "and", and
            // its parameters follow @Deleted in the name/value list. Nullable text becomes empty
            // through Convert.ToString, nullable numbers become 0 through ToInt, and a NULL
            // LastConnection becomes DateTime.MinValue.
            List<BranchSite> sites = Query(c, "select ID, UUID, BranchName, ServerName, IP, Location, Contact, Description, Status, LastConnection, Comments, MajorVersion, MinorVersion, ServicePack, BuildNumber, Email, UTCOffset from dash_branchsite where Status <> @Deleted " + condition,
                r => new BranchSite
                {
                    ID = r.GetInt64(0), UUID = Convert.ToString(r[1]), Name = Convert.ToString(r[2]), ServerName = Convert.ToString(r[3]), IP = Convert.ToString(r[4]),
                    Location = Convert.ToString(r[5]), Contact = Convert.ToString(r[6]), Description = Convert.ToString(r[7]), Status = (BranchSiteStatus)Convert.ToInt32(r[8]),
                    LastConnection = r.IsDBNull(9) ? DateTime.MinValue : r.GetDateTime(9), Comments = Convert.ToString(r[10]),
                    MajorVersion = ToInt(r[11]), MinorVersion = ToInt(r[12]), ServicePack = ToInt(r[13]), BuildNumber = ToInt(r[14]), Email = Convert.ToString(r[15]), UTCOffset = ToInt(r[16]),
                }, new object[] { "@Deleted", (int)BranchSiteStatus.Deleted }.Concat(parameters).ToArray());
            if (isNeedGroupInfo)
            {
                // All map rows are read once and matched to each site in memory. A site in no
                // group gets an empty array.
                List<long[]> maps = Query(c, "select BranchID, GroupID from dash_groupmap", r => new[] { r.GetInt64(0), r.GetInt64(1) });
                sites.ForEach(s => s.GroupIDs = maps.Where(m => m[0] == s.ID).Select(m => m[1]).ToArray());
            }
            return sites;
        }

        BranchGroup[] IDBService.GetBranchGroups()
        {
            // The default returns groups only, without branch IDs or site objects.
            return ((IDBService)this).GetBranchGroupsEx(GetBranchFlag.NoBranchInfo);
        }

        BranchGroup[] IDBService.GetBranchGroupsEx(GetBranchFlag flag)
        {
            // An empty condition returns every group.
            return Central(c => ReadGroups(c, "", flag).ToArray());
        }

        BranchGroup IDBService.GetBranchGroupInfo(long branchGroupId, GetBranchFlag flag)
        {
            // The condition here starts with "where", because the group query has no base filter.
            BranchGroup group = Central(c => ReadGroups(c, "where ID = @ID", flag, "@ID", branchGroupId).FirstOrDefault());
            if (group == null)
            {
                ReportError(ErrorCode.BranchGroupIDNotFound);
            }
            return group;
        }

        private static List<BranchGroup> ReadGroups(SqlConnection c, string condition, GetBranchFlag flag, params object[] parameters)
        {
            // A NULL description becomes an empty string through Convert.ToString.
            List<BranchGroup> groups = Query(c, "select ID, GroupName, Description from dash_group " + condition,
                r => new BranchGroup { ID = r.GetInt64(0), Name = r.GetString(1), Description = Convert.ToString(r[2]) }, parameters);
            if (flag != GetBranchFlag.NoBranchInfo)
            {
                // Memberships of Deleted sites are left out, so a group's branch IDs and sites
                // never include them.
                List<long[]> maps = Query(c, "select m.BranchID, m.GroupID from dash_groupmap m inner join dash_branchsite s on s.ID = m.BranchID where s.Status <> @Deleted",
                    r => new[] { r.GetInt64(0), r.GetInt64(1) }, "@Deleted", (int)BranchSiteStatus.Deleted);
                // Site objects are loaded only for the BranchObjects bit. BranchIDs and
                // BranchSites are set independently from their flag bits, and each is null when
                // its bit is clear.
                List<BranchSite> sites = (flag & GetBranchFlag.BranchObjects) != 0 ? ReadSites(c, "", false) : null;
                foreach (BranchGroup g in groups)
                {
                    // Example: map rows (branch 5, group 1), (7, 1) and (5, 2) give group 1 the
                    // branch IDs 5 and 7.
                    long[] ids = maps.Where(m => m[1] == g.ID).Select(m => m[0]).ToArray();
                    g.BranchIDs = (flag & GetBranchFlag.BranchIDs) != 0 ? ids : null;
                    g.BranchSites = sites == null ? null : sites.Where(s => ids.Contains(s.ID)).ToArray();
                }
            }
            return groups;
        }

        long IDBService.AddBranchGroup(BranchGroup newGroup)
        {
            return Central(c =>
            {
                // Passing -1 as the excluded ID checks the name against every group. An empty name
                // is reported as GeneralNullArgument.
                CheckGroupName(c, newGroup.Name, -1);
                // scope_identity returns the new identity as a numeric value, hence
                // Convert.ToInt64.
                return Convert.ToInt64(Scalar(c, "insert into dash_group(GroupName, Description) values(@Name, @Description); select scope_identity()",
                    "@Name", newGroup.Name, "@Description", newGroup.Description ?? ""));
            });
        }

        void IDBService.UpdateBranchGroup(long groupID, BranchGroup group)
        {
            Central(c =>
            {
                // Excludes the group itself, so keeping its own name is not a clash.
                CheckGroupName(c, group.Name, groupID);
                // Zero affected rows means there is no group with this ID.
                if (Execute(c, "update dash_group set GroupName = @Name, Description = @Description where ID = @ID",
                    "@Name", group.Name, "@Description", group.Description ?? "", "@ID", groupID) == 0)
                {
                    ReportError(ErrorCode.BranchGroupIDNotFound);
                }
                return 0;
            });
        }

        private void CheckGroupName(SqlConnection c, string name, long exceptID)
        {
            if (string.IsNullOrEmpty(name))
            {
                ReportError(ErrorCode.GeneralNullArgument);
            }
            // The name check and the later write are separate statements on the same connection,
            // with no transaction around them.
            if (Convert.ToInt32(Scalar(c, "select count(*) from dash_group where GroupName = @Name and ID <> @ID", "@Name", name, "@ID", exceptID)) > 0)
            {
                ReportError(ErrorCode.NameHasBeenUsed);
            }
        }

        /// <summary>
        /// Like every operation on a list of IDs here, answers the IDs it could not handle.
        /// </summary>
        long[] IDBService.DeleteBranchGroups(long[] groupIDs)
        {
            // Memberships are removed first, so no map row points at a deleted group. An ID is
            // returned as unhandled only when no group row was deleted.
            return ForEachID(groupIDs, (c, id) =>
            {
                Execute(c, "delete from dash_groupmap where GroupID = @ID", "@ID", id);
                return Execute(c, "delete from dash_group where ID = @ID", "@ID", id) > 0;
            });
        }

        long[] IDBService.AddBranchsIntoGroup(long[] branchIDs, long groupID)
        {
            // Inserts only when both the group and the site row exist and the pair is not mapped
            // yet, so an existing membership is also returned as unhandled. The site check does
            // not look at status, so a Deleted site passes it.
            return ForEachID(branchIDs, (c, id) => Execute(c, @"insert into dash_groupmap(GroupID, BranchID) select @GroupID, @ID
                where exists (select * from dash_group where ID = @GroupID) and exists (select * from dash_branchsite where ID = @ID)
                and not exists (select * from dash_groupmap where GroupID = @GroupID and BranchID = @ID)", "@GroupID", groupID, "@ID", id) > 0);
        }

        long[] IDBService.RemoveBranchsFromGroup(long[] branchIDs, long groupID)
        {
            // A branch that is not in the group changes no row and is returned as unhandled.
            return ForEachID(branchIDs, (c, id) => Execute(c, "delete from dash_groupmap where GroupID = @GroupID and BranchID = @ID", "@GroupID", groupID, "@ID", id) > 0);
        }

        long[] IDBService.MoveBranchsToNewGroup(long[] branchIDs, long oldGroupID, long newGroupID)
        {
            // Moves only an existing membership in the old group, and only into a group that
            // exists. Nothing checks whether the branch is already in the new group.
            return ForEachID(branchIDs, (c, id) => Execute(c, @"update dash_groupmap set GroupID = @NewID where GroupID = @OldID and BranchID = @ID
                and exists (select * from dash_group where ID = @NewID)", "@NewID", newGroupID, "@OldID", oldGroupID, "@ID", id) > 0);
        }

        /// <summary>
        /// A deleted branch keeps its row with the Deleted status and leaves its groups.
        /// </summary>
        long[] IDBService.DeleteBranchs(long[] branchIDs)
        {
            return ForEachID(branchIDs, (c, id) =>
            {
                // Memberships are removed first. The ID counts as handled when the status update
                // hits a row, including a site that was already Deleted.
                Execute(c, "delete from dash_groupmap where BranchID = @ID", "@ID", id);
                return Execute(c, "update dash_branchsite set Status = @Deleted where ID = @ID", "@Deleted", (int)BranchSiteStatus.Deleted, "@ID", id) > 0;
            });
        }

        /// <summary>
        /// Created, transferring and normal branches become their suspended states (status + 3).
        /// </summary>
        long[] IDBService.SuspendBranchs(long[] branchIDs)
        {
            // Example: status 1 becomes 4. A branch already suspended, or in any other state,
            // changes no row and is returned as unhandled.
            return ForEachID(branchIDs, (c, id) => Execute(c, "update dash_branchsite set Status = Status + 3 where ID = @ID and Status in (0, 1, 2)", "@ID", id) > 0);
        }

        long[] IDBService.ResumeBranchs(long[] branchIDs)
        {
            // The inverse: statuses 3, 4 and 5 go back to 0, 1 and 2, and any other state is
            // returned as unhandled.
            return ForEachID(branchIDs, (c, id) => Execute(c, "update dash_branchsite set Status = Status - 3 where ID = @ID and Status in (3, 4, 5)", "@ID", id) > 0);
        }

        private long[] ForEachID(long[] ids, Func<SqlConnection, long, bool> handle)
        {
            // All IDs share one connection. Each ID whose handler returns false goes into the
            // result in input order, and a null list yields an empty result. An exception from a
            // handler stops the rest and leaves the earlier changes in place.
            return Central(c => (ids ?? new long[0]).Where(id => !handle(c, id)).ToArray());
        }

        BranchSettingEntry[] IDBService.GetAllBranchSetting()
        {
            // -1 fills the @ID parameter, which the empty condition never uses.
            return Central(c => ReadSettings(c, "", -1).ToArray());
        }

        BranchSetting IDBService.GetBranchSetting(long branchID)
        {
            // Only settings rows are read, so a site without a dash_branchconfig row is reported
            // as BranchIDNotFound even when the site exists.
            BranchSettingEntry entry = Central(c => ReadSettings(c, "where BranchID = @ID", branchID).FirstOrDefault());
            if (entry == null)
            {
                ReportError(ErrorCode.BranchIDNotFound);
            }
            return entry.Setting;
        }

        private static List<BranchSettingEntry> ReadSettings(SqlConnection c, string condition, long branchID)
        {
            // A NULL MaxRetryCount or RetryInterval becomes 0; SyncTime is read directly as a
            // DateTime.
            return Query(c, "select BranchID, SyncTime, MaxRetryCount, RetryInterval from dash_branchconfig " + condition,
                r => new BranchSettingEntry
                {
                    BranchID = r.GetInt64(0),
                    Setting = new BranchSetting { SyncTime = r.GetDateTime(1), MaxRetryCount = ToInt(r[2]), RetryInterval = ToInt(r[3]) }
                }, "@ID", branchID);
        }

        void IDBService.SaveBranchSetting(long branchID, BranchSetting setting)
        {
            Central(c =>
            {
                // Only updates: a branch without a settings row is reported as BranchIDNotFound
                // and does not get a row.
                if (Execute(c, "update dash_branchconfig set SyncTime = @SyncTime, MaxRetryCount = @MaxRetryCount, RetryInterval = @RetryInterval where BranchID = @ID",
                    "@SyncTime", setting.SyncTime, "@MaxRetryCount", setting.MaxRetryCount, "@RetryInterval", setting.RetryInterval, "@ID", branchID) == 0)
                {
                    ReportError(ErrorCode.BranchIDNotFound);
                }
                return 0;
            });
        }

        /// <summary>
        /// Takes in the sites, groups and settings another central server exported. A site named
        /// like an existing one updates it when isOverwrite is set and is skipped otherwise; the
        /// exporting server's own branch (localBranchID) is not taken. A group named like an
        /// existing one is that group. Group memberships follow the sites taken.
        /// </summary>
        void IDBService.ImportGDBInfo(GDBInfo gDBInfo)
        {
            Central(c =>
            {
                // Maps the exporting server's site IDs to IDs in this database. Only inserted or
                // overwritten sites are added, and this limits the group memberships restored
                // below.
                Dictionary<long, long> siteIds = new Dictionary<long, long>();
                foreach (BranchSite site in (gDBInfo.sites ?? new BranchSite[0]).Where(s => s.ID != gDBInfo.localBranchID))
                {
                    // Matches by name among sites not marked Deleted. Scalar answers null when
                    // there is none, or the first matching ID.
                    object existing = Scalar(c, "select ID from dash_branchsite where BranchName = @Name and Status <> @Deleted", "@Name", site.Name, "@Deleted", (int)BranchSiteStatus.Deleted);
                    // Name/value pairs shared by the update and the insert; each statement appends
                    // its own extra pairs with Concat.
                    object[] values = { "@Name", site.Name, "@ServerName", site.ServerName ?? "", "@Location", site.Location ?? "", "@Contact", site.Contact ?? "",
                        "@Description", site.Description ?? "", "@Comments", site.Comments ?? "", "@Email", site.Email ?? "" };
                    if (existing != null)
                    {
                        if (gDBInfo.isOverwrite)
                        {
                            Execute(c, @"update dash_branchsite set ServerName = @ServerName, Location = @Location, Contact = @Contact, Description = @Description,
                                Comments = @Comments, Email = @Email where ID = @ID", values.Concat(new object[] { "@ID", existing }).ToArray());
                            siteIds[site.ID] = Convert.ToInt64(existing);
                        }
                        // Without overwrite, the existing site is left untouched and unmapped, so
                        // its imported memberships are dropped.
                        continue;
                    }
                    // New sites start with DB_Created status and LastSyncID 0. A missing UUID gets
                    // a fresh GUID, and a LastConnection earlier than SQL Server's datetime type
                    // accepts is replaced with the current time.
                    long newId = Convert.ToInt64(Scalar(c, @"insert into dash_branchsite(UUID, BranchName, Status, ServerName, Location, Contact, Description, Comments, LastConnection, LastSyncID, Email, IP, UTCOffset, MajorVersion, MinorVersion, ServicePack, BuildNumber)
                        values(@UUID, @Name, @Status, @ServerName, @Location, @Contact, @Description, @Comments, @LastConnection, 0, @Email, @IP, @UTCOffset, @MajorVersion, @MinorVersion, @ServicePack, @BuildNumber); select scope_identity()",
                        values.Concat(new object[] { "@UUID", string.IsNullOrEmpty(site.UUID) ? Guid.NewGuid() : new Guid(site.UUID), "@Status", (int)BranchSiteStatus.DB_Created,
                            "@LastConnection", site.LastConnection < new DateTime(1753, 1, 1) ? DateTime.Now : site.LastConnection, "@IP", site.IP ?? "", "@UTCOffset", site.UTCOffset,
                            "@MajorVersion", site.MajorVersion, "@MinorVersion", site.MinorVersion, "@ServicePack", site.ServicePack, "@BuildNumber", site.BuildNumber }).ToArray()));
                    siteIds[site.ID] = newId;
                    // Settings are copied only for newly inserted sites, and only when the export
                    // holds a non-null setting for the same source ID. Overwritten sites keep
                    // their current settings.
                    BranchSettingEntry entry = (gDBInfo.settings ?? new BranchSettingEntry[0]).FirstOrDefault(e => e.BranchID == site.ID);
                    if (entry != null && entry.Setting != null)
                    {
                        Execute(c, "insert into dash_branchconfig(BranchID, SyncTime, MaxRetryCount, RetryInterval, State) values(@ID, @SyncTime, @MaxRetryCount, @RetryInterval, 0)",
                            "@ID", newId, "@SyncTime", entry.Setting.SyncTime, "@MaxRetryCount", entry.Setting.MaxRetryCount, "@RetryInterval", entry.Setting.RetryInterval);
                    }
                }
                foreach (BranchGroup group in gDBInfo.groups ?? new BranchGroup[0])
                {
                    // An existing group with the same name is reused and its description is left
                    // unchanged. Otherwise a new group is inserted and its identity is read back.
                    long groupId = Convert.ToInt64(Scalar(c, "select ID from dash_group where GroupName = @Name", "@Name", group.Name)
                        ?? Scalar(c, "insert into dash_group(GroupName, Description) values(@Name, @Description); select scope_identity()", "@Name", group.Name, "@Description", group.Description ?? ""));
                    // Members are translated through siteIds, and members whose site was not taken
                    // are skipped. The not-exists guard keeps a repeated import from duplicating
                    // map rows.
                    foreach (long branchId in (group.BranchIDs ?? new long[0]).Where(siteIds.ContainsKey))
                    {
                        Execute(c, @"insert into dash_groupmap(GroupID, BranchID) select @GroupID, @ID
                            where not exists (select * from dash_groupmap where GroupID = @GroupID and BranchID = @ID)", "@GroupID", groupId, "@ID", siteIds[branchId]);
                    }
                }
                // A placeholder result, since Central needs a return value.
                return 0;
            });
        }

        #endregion

        #region asdb_central access

        /// <summary>
        /// Runs work on a connection to asdb_central; SQL errors become the service's faults.
        /// </summary>
        private T Central<T>(Func<SqlConnection, T> work)
        {
            // Only SqlException is translated here; every other exception passes through
            // unchanged.
            try
            {
                // The connection opens under the impersonated identity, and impersonation ends
                // only after the connection is disposed.
                using (Impersonate())
                using (SqlConnection connection = new SqlConnection(new SyncConfiguration { DataBaseName = "asdb_central" }.ConnectioinString))
                {
                    connection.Open();
                    return work(connection);
                }
            }
            catch (SqlException e)
            {
                Trace.ASTrace.TraceError(COMPONENT_NAME, e, "asdb_central failed.");
                // If ReportError returns, the original SqlException is rethrown.
                ReportError(e.Number == SqlDeadlock ? ErrorCode.CentralManagement_SqlServerDeadlock : ErrorCode.DBError);
                throw;
            }
        }

        private static SqlCommand Command(SqlConnection c, string sql, object[] parameters)
        {
            SqlCommand command = new SqlCommand(sql, c) { CommandTimeout = commandTimeOut };
            // Parameters come as flat pairs, name at even index and value at odd index. A trailing
            // unpaired name is ignored. Example: ("@ID", 5, "@Name", null) adds @ID = 5 and @Name
            // = NULL.
            for (int i = 0; i + 1 < parameters.Length; i += 2)
            {
                // AddWithValue infers the SQL type from the runtime type of the value, and a null
                // value is sent as DBNull.
                command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
            }
            return command;
        }

        private static int Execute(SqlConnection c, string sql, params object[] parameters)
        {
            // Returns the number of affected rows, which callers use to tell a found row from a
            // missing one.
            return Command(c, sql, parameters).ExecuteNonQuery();
        }

        private static object Scalar(SqlConnection c, string sql, params object[] parameters)
        {
            object value = Command(c, sql, parameters).ExecuteScalar();
            // No row (null) and a NULL column both come back as null, so callers can use ?? for
            // either case.
            return value == DBNull.Value ? null : value;
        }

        private static List<T> Query<T>(SqlConnection c, string sql, Func<SqlDataReader, T> read, params object[] parameters)
        {
            List<T> rows = new List<T>();
            // All rows are read and the reader is closed before returning, so the next command can
            // run on the same connection.
            using (SqlDataReader reader = Command(c, sql, parameters).ExecuteReader())
            {
                while (reader.Read())
                {
                    rows.Add(read(reader));
                }
            }
            return rows;
        }

        private static int ToInt(object value)
        {
            // NULL maps to 0. Any other value goes through Convert.ToInt32, so smallint and bigint
            // columns also read, within the int range.
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        #endregion
    }
}

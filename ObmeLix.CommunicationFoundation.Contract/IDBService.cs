/*
 * Declares the dashboard data service as one WCF request-reply contract: report queries, branch
 * and group management, schedules, user preferences and logs, licensing, central-service and SRM
 * control, and topology. Most report queries pick nodes with a NodeFilter and branches with a
 * BranchParameter array. Their drill-down calls take either an item from the summary's result or a
 * single Int64 branchId with the node or job to look at. No operation sets IsOneWay, so even void
 * ones keep the caller waiting until the service answers.
 */
using System;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Contract
{
    /// <summary>
    /// The dashboard's data service: the reports, settings, schedules and central-management
    /// operations. The shape is the client's (046), branch-aware; the operations after it are the
    /// ones only the service (026) has and that its own code or the UI calls.
    /// </summary>
    [ServiceContract]
    public interface IDBService
    {
        /// <summary>
        /// Branch and group ids are Int64 throughout this contract, while user and schedule ids are
        /// int.
        /// </summary>
        [OperationContract]
        Int64 AddBranchGroup(BranchGroup newGroup);

        /// <summary>
        /// Like DeleteBranchs, SuspendBranchs, ResumeBranchs, RemoveBranchsFromGroup and
        /// MoveBranchsToNewGroup, this takes a batch of Int64 branch ids and answers with an Int64
        /// array rather than nothing.
        /// </summary>
        [OperationContract]
        Int64[] AddBranchsIntoGroup(Int64[] branchIDs, Int64 groupID);

        /// <summary>
        /// Files a message under one Int64 branch id with a LogSeverity.
        /// </summary>
        [OperationContract]
        void AddEventLogIntoDB(Int64 branchID, LogSeverity severity, string message);

        /// <summary>
        /// Returns an int. GetSchedule, DeleteSchedules and SetScheduleActionHistory name schedules
        /// by int id, but UpdateSchedule takes only the Schedule, so whatever names the schedule to
        /// change has to travel inside that object.
        /// </summary>
        [OperationContract]
        int AddNewSchedule(int userId, Schedule schedule);

        /// <summary>
        /// The CPU report comes as four summaries, each with a details call keyed by one summary
        /// value: dataWidth for architecture, the manufacturer string, numberOfCPUs, and osName
        /// with servicePack for the OS.
        /// </summary>
        [OperationContract]
        CPUReport_Details[] CPUReport_GetDetails(NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        CPUReport_Details[] CPUReport_GetDetailsByArchitecture(int dataWidth, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        CPUReport_Details[] CPUReport_GetDetailsByManufacturer(string manufacturer, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        CPUReport_Details[] CPUReport_GetDetailsByNumOfCPUs(int numberOfCPUs, NodeFilter nodeFilter, BranchParameter[] parameters);

        /// <summary>
        /// The OS details call and the OS summary take only a NodeFilter and no BranchParameter
        /// array, unlike the other CPU report calls.
        /// </summary>
        [OperationContract]
        CPUReport_Details[] CPUReport_GetDetailsByOS(string osName, string servicePack, NodeFilter nodeFilter);

        [OperationContract]
        CPUReport_SummaryByArchitecture[] CPUReport_GetSummaryByArchitecture(NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        CPUReport_SummaryByManufacturer[] CPUReport_GetSummaryByManufacturer(NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        CPUReport_SummaryByNumOfCPUs[] CPUReport_GetSummaryByNumOfCPUs(NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        CPUReport_SummaryByOS[] CPUReport_GetSummaryByOS(NodeFilter nodeFilter);

        /// <summary>
        /// Takes the primary server name and answers with an Int32. GetLicenseInformation returns
        /// the full LicenseInformation, and RemoveLicense takes branch names rather than branch
        /// ids.
        /// </summary>
        [OperationContract]
        Int32 CheckLicense(String primaryServer);

        [OperationContract]
        void ClearCentralServiceLogs();

        [OperationContract]
        void ClearLogMessages(int userId);

        /// <summary>
        /// The DR, ENCR and NER groups each come as three calls over the same days window and
        /// filters: an overall status, the items with that status and the items without it.
        /// </summary>
        [OperationContract]
        DR_NodeDRStatus[] DR_GetNodeStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        DR_NodesWithDRStatus[] DR_GetNodesWithDRStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        DR_NodesWithoutDRStatus[] DR_GetNodesWithoutDRStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        bool DR_IsDROptionInstalled();

        /// <summary>
        /// Returns DedupeStatusNode items, the same type as QueryNodeNamesForDedupeStatus. The
        /// on-device status call that follows swaps the BranchParameter array for one Int64
        /// branchId and a serverName.
        /// </summary>
        [OperationContract]
        DedupeStatusNode[] DataDistribution_GetServerListOnDevice(int days, DeviceTypeOnMedia deviceType, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        DataDistributionOnDevice[] DataDistribution_QueryDataDistributionOnDeviceStatus(int days, DeviceTypeOnMedia deviceType, long branchId, NodeFilter nodeFilter, string serverName);

        [OperationContract]
        DataDistributionOnMedia[] DataDistribution_QueryDataDistributionOnMediaStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        DedupeStatus[] Dedupe_QueryDedupeStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        /// <summary>
        /// The two node lists take only days and a NodeFilter. QueryNodeDetailForDedupeStatus then
        /// takes one agent node name with a single branchId.
        /// </summary>
        [OperationContract]
        NodeWithDedupeStatus[] Dedupe_QueryNodesWithDedupeStatus(int days, NodeFilter nodeFilter);

        [OperationContract]
        NodeWithoutDedupeStatus[] Dedupe_QueryNodesWithoutDedupeStatus(int days, NodeFilter nodeFilter);

        [OperationContract]
        Int64[] DeleteBranchGroups(Int64[] groupIDs);

        [OperationContract]
        Int64[] DeleteBranchs(Int64[] branchIDs);

        [OperationContract]
        void DeleteSchedules(int[] scheduleIds);

        /// <summary>
        /// Pairs with EnableAgentFilter and IsAgentFilterEnabled. The switch takes no arguments, so
        /// it names no user, branch or query.
        /// </summary>
        [OperationContract]
        void DisableAgentFilter();

        [OperationContract]
        DiskR_DiskReportData[] DiskR_QueryDisks(NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        ENCR_TapeWithEncryptedSessionsStatus[] ENCR_GetTapeStatusWithEncryptedSessions(int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        ENCR_TapeWithoutEncryptedSessionsStatus[] ENCR_GetTapeStatusWithoutEncryptedSessions(int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        ENCR_TapeEncryptionStatus[] ENCR_GetTapesByEncryptionStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        void EnableAgentFilter();

        [OperationContract]
        FCR_FiberCardInfo[] FCR_GetFiberCardInfo(NodeFilter nodeFilter, BranchParameter[] parameters);

        /// <summary>
        /// GetAgentNameList returns a single AgentType, the type these agent calls take.
        /// GetAgentInformation takes minorVersion before majorVersion, so positional callers must
        /// keep that order.
        /// </summary>
        [OperationContract]
        AgentDistribution[] GetAgentDistribution(AgentType agentType, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        AgentInformation[] GetAgentInformation(int minorVersion, int majorVersion, AgentType agentType, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        AgentLicensingData[] GetAgentLicesingData(BranchParameter[] parameters);

        [OperationContract]
        AgentType GetAgentNameList(NodeFilter nodeFilter, BranchParameter[] parameters);

        /// <summary>
        /// Takes a primary server name instead of a BranchParameter array, and returns
        /// AgentDistributionWithBuildNum items rather than the AgentDistribution of
        /// GetAgentDistribution.
        /// </summary>
        [OperationContract]
        AgentDistributionWithBuildNum[] GetAllAgentDistribution(AgentType agentType, NodeFilter nodeFilter, string primaryServerName);

        [OperationContract]
        NodeAppInfo[] GetAllApplications(Int32 notBackupDays, NodeFilter nodeFilter, BranchParameter[] parameters);

        /// <summary>
        /// GetBranchSetting and SaveBranchSetting read and write the setting of one branch by Int64
        /// id, while this call returns BranchSettingEntry items with no argument.
        /// </summary>
        [OperationContract]
        BranchSettingEntry[] GetAllBranchSetting();

        /// <summary>
        /// The topology calls take their branches in a parameter named branchParameter. Several
        /// also take the primary server's name, and GetChildDevices starts from a device serial
        /// number.
        /// </summary>
        [OperationContract]
        Topo_DeviceConnectionInfo[] GetAllDeviceConnectionInfo(String primaryServer, BranchParameter[] branchParameter);

        [OperationContract]
        Topo_DeviceInfo[] GetAllDeviceInfo(String primaryServer, BranchParameter[] branchParameter);

        [OperationContract]
        UInt16[] GetAllMediaDesityCodes();

        [OperationContract]
        NodeInfo[] GetAllNodes(NodeFilter nodeFilter);

        [OperationContract]
        Topo_NodeInfo[] GetAllNodesInfo(String primaryServer, NodeFilter nodeFilter, BranchParameter[] branchParameter);

        [OperationContract]
        BranchNodeInfo[] GetAllSoftwareNodes(NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        Topo_VMInfo[] GetAllVMInfo(String primaryServer, NodeFilter nodeFilter, BranchParameter[] branchParameter);

        /// <summary>
        /// Application drill-down: GetApplicationDetails picks applications at one time and of the
        /// given ApplicationType values. GetNodeApplicationData then takes one ApplicationDetails
        /// item with its own from/to range.
        /// </summary>
        [OperationContract]
        ApplicationData[] GetApplicationData(NodeFilter nodeFilter, BranchParameter[] parameters, DateTime from, DateTime to);

        [OperationContract]
        ApplicationDataEntry GetApplicationDataTrendEntry(NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        ApplicationDetails[] GetApplicationDetails(NodeFilter nodeFilter, BranchParameter[] parameters, DateTime time, ApplicationType[] appTypes);

        [OperationContract]
        BackupCapacityInfo[] GetBackupCapacityInfo(int lastDays, BackupType backupType, NodeFilter nodeFilter, BranchParameter[] branchParameter);

        /// <summary>
        /// The job status report narrows in steps that share days, serverName, backupType and
        /// jobNamePattern. It goes to per-day rows, then job info for one JSStatus and dayIndex,
        /// then paged log records for one commonJobId and dayIndex in one branchId.
        /// </summary>
        [OperationContract]
        BackupJobStatusReport[] GetBackupJobStatusReport(int days, string serverName, BackupType backupType, string jobNamePattern, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        BackupJobStatusReportDayByDay[] GetBackupJobStatusReportDayByDay(int days, string serverName, BackupType backupType, string jobNamePattern, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        BackupJobStatusJobInfo[] GetBackupJobStatusReportJobInfoList(int days, string serverName, BackupType backupType, JSStatus status, int dayIndex, string jobNamePattern, NodeFilter nodeFilter, BranchParameter[] parameters);

        /// <summary>
        /// Pagination selects the page. WCF sends the out total back in the same reply as the
        /// records, so a caller gets both from one call.
        /// </summary>
        [OperationContract]
        BackupJobStatusLogRecord[] GetBackupJobStatusReportLogRecord(int days, int commonJobId, int dayIndex, LogType types, Pagination pagination, out int total, long branchId);

        [OperationContract]
        Topo_BackupServer[] GetBackupServers(String primaryServer, BranchParameter[] branchParameter);

        [OperationContract]
        Double GetBackupSizeInGBLastWeek(BranchParameter[] parameters);

        /// <summary>
        /// The Info and Ex variants add a GetBranchFlag for groups, or a Boolean isNeedGroupInfo
        /// for sites, to the plain GetBranchGroups and GetBranchSites.
        /// </summary>
        [OperationContract]
        BranchGroup GetBranchGroupInfo(Int64 branchGroupId, GetBranchFlag flag);

        [OperationContract]
        BranchGroup[] GetBranchGroups();

        [OperationContract]
        BranchGroup[] GetBranchGroupsEx(GetBranchFlag flag);

        [OperationContract]
        BranchSetting GetBranchSetting(Int64 branchID);

        [OperationContract]
        BranchSite GetBranchSiteInfo(Int64 branchId, Boolean isNeedGroupInfo);

        [OperationContract]
        BranchSite[] GetBranchSites();

        [OperationContract]
        BranchSite[] GetBranchSitesEx(Boolean isNeedGroupInfo);

        /// <summary>
        /// Trend drill-down, repeated for CPU, disk, memory and NIC: a TrendLineData for a
        /// DateType, then the details at one time, then one details item passed to the matching
        /// GetNode…TrendData call with a from/to range.
        /// </summary>
        [OperationContract]
        TrendLineData GetCPUUtilizationData(NodeFilter nodeFilter, BranchParameter[] parameters, DateType type);

        [OperationContract]
        CPUUtilization_Details[] GetCPUUtilizationDetail(NodeFilter nodeFilter, BranchParameter[] parameters, DateTime time, DateType type);

        [OperationContract]
        CentralConfiguration GetCentralConfiguration();

        [OperationContract]
        LogSearchResult GetCentralServiceLogs(LogFilter filter);

        [OperationContract]
        ServiceStatus GetCentralServiceStatus();

        [OperationContract]
        Topo_Device[] GetChildDevices(String serialno, BranchParameter[] branchParameter);

        /// <summary>
        /// An operation's name forms its default action on the wire, so this name and others such
        /// as SavePreferece and GetAgentLicesingData must stay as written to keep matching existing
        /// clients.
        /// </summary>
        [OperationContract]
        Int32 GetCountOfNodesNeedUpgrated(String primaryServerName);

        [OperationContract]
        string[] GetCurrentDomainServers(string domainName, BranchParameter[] parameters);

        [OperationContract]
        Topo_Device[] GetDevices(String serverName, bool includeSharedDevices, BranchParameter[] branchParameter);

        [OperationContract]
        Topo_Device[] GetDevicesByID(String deviceID, BranchParameter[] branchParameter);

        [OperationContract]
        TrendLineData GetDiskTrendData(NodeFilter nodeFilter, BranchParameter[] parameters, DateType type);

        [OperationContract]
        DiskTrendDetail[] GetDiskTrendDetails(NodeFilter nodeFilter, BranchParameter[] parameters, DateTime time, DateType type);

        [OperationContract]
        string GetDomainName(String primaryServer, BranchParameter[] branchParameter);

        [OperationContract]
        BranchNodeInfo[] GetESXServerNodes(NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        BranchNodeInfo[] GetHyperVNodes(Boolean backup, Int32 notBackupDays, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        LicenseInformation GetLicenseInformation();

        /// <summary>
        /// Pages by startIndex and count, unlike the calls that take a Pagination object.
        /// </summary>
        [OperationContract]
        LogMessage[] GetLogMessageList(LogMessageFilter filter, int startIndex, int count);

        /// <summary>
        /// GetMediaAssuranceStatus gives items per status, and this call takes one
        /// MediaAssuranceStatusType. The session calls then take either one node name with a
        /// branchId, or a filter with Pagination and the total in out result.
        /// </summary>
        [OperationContract]
        MediaAssuranceNode[] GetMediaAssuranceNodeList(MediaAssuranceStatusType statusType, Int32 days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        MediaAssuranceReportSession[] GetMediaAssuranceSessions(MediaAssuranceStatusType statusType, String nodeName, Int32 days, Int64 branchId);

        [OperationContract]
        MediaAssuranceReportSession[] GetMediaAssuranceSessionsForNodes(Int32 days, NodeFilter nodeFilter, BranchParameter[] parameters, Pagination pagination, out Int32 result);

        [OperationContract]
        MediaAssuranceStatusItem[] GetMediaAssuranceStatus(Int32 days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        DedupePromotionNode[] GetMediaInfo();

        [OperationContract]
        TrendLineData GetMemoryTrendData(NodeFilter nodeFilter, BranchParameter[] parameters, DateType type);

        [OperationContract]
        MemoryTrendDetail[] GetMemoryTrendDetails(NodeFilter nodeFilter, BranchParameter[] parameters, DateTime time, DateType type);

        [OperationContract]
        ExcludePattern[] GetMergeCatExclusions(BranchParameter[] parameters);

        [OperationContract]
        TrendLineData GetNicTrendData(NodeFilter nodeFilter, BranchParameter[] parameters, DateType type);

        [OperationContract]
        NicTrendDetail[] GetNicTrendDetails(NodeFilter nodeFilter, BranchParameter[] parameters, DateTime time, DateType type);

        [OperationContract]
        ApplicationData[] GetNodeApplicationData(ApplicationDetails detail, DateTime from, DateTime to);

        /// <summary>
        /// Takes one BranchNodeInfo, the item type that GetAllSoftwareNodes, GetESXServerNodes,
        /// GetHyperVNodes and GetSoftwareInstallationNodes return. Here appType is a plain Int32,
        /// while GetSoftwareInstallationNodes takes a SoftwareCategory.
        /// </summary>
        [OperationContract]
        NodeAppInfo[] GetNodeApplications(BranchNodeInfo branchNode, Int32 appType, Boolean getHistory, SoftwareStatisticType appStatus, Int32 notBacukupDays, BranchParameter[] parameters);

        [OperationContract]
        TrendLineData GetNodeCPUTrendData(CPUUtilization_Details detail, DateType type, DateTime from, DateTime to);

        [OperationContract]
        TrendLineData GetNodeDiskTrendData(DiskTrendDetail detail, DateType type, DateTime from, DateTime to);

        [OperationContract]
        string[] GetNodeGroups(BranchParameter[] parameters);

        [OperationContract]
        TrendLineData GetNodeMemoryTrendData(MemoryTrendDetail detail, DateType type, DateTime from, DateTime to);

        [OperationContract]
        TrendLineData GetNodeNicTrendData(NicTrendDetail detail, DateType type, DateTime from, DateTime to);

        /// <summary>
        /// Reads tier entries as an array, while SetNodeTierInfo writes one NodeTierInfo per call.
        /// </summary>
        [OperationContract]
        NodeTierInfo[] GetNodeTierInfo();

        /// <summary>
        /// The top-N calls size their result by topNodes here, by top in QueryTopBackupFailedNodes
        /// and QueryTopPerformanceNodes, and by recPointsNum with a Relation order in
        /// QueryRecoveryPoints.
        /// </summary>
        [OperationContract]
        NodeUnchangedFileStatisticData[] GetNodesLargestUnchangedFileStatistics(Int32 topNodes, NodeUnchangedFileTopFilter topFilter, DurationFilterMode durationFilter, NodeFilter nodeFilter, BranchParameter[] parameters);

        /// <summary>
        /// A user's preferences are one string per int user id, read here and written by
        /// SavePreferece. GetUserId turns a primary server and user name into that id.
        /// </summary>
        [OperationContract]
        string GetPreference(int userId);

        /// <summary>
        /// Returns one statistics object, and GetRTORPONodesDetail adds a MediaType and returns an
        /// array of per-node details.
        /// </summary>
        [OperationContract]
        RTORPONodeStatistics GetRTORPONodes(string backupHostName, BackupMethod backupMethod, int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        RTORPONodeDetail[] GetRTORPONodesDetail(string backupHostName, BackupMethod backupMethod, int days, MediaType mtype, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        Topo_SAN[] GetSANs(BranchParameter[] branchParameter);

        /// <summary>
        /// GetSRMConfiguration and SetSRMConfiguration exchange a whole SRMConfiguration.
        /// StartSRMProbing takes no arguments, and GetSRMProberStatus returns an SRMProberStatus.
        /// </summary>
        [OperationContract]
        SRMConfiguration GetSRMConfiguration();

        [OperationContract]
        SRMProberStatus GetSRMProberStatus();

        [OperationContract]
        Schedule GetSchedule(int scheduleId);

        [OperationContract]
        Schedule[] GetScheduleList(int userId);

        [OperationContract]
        VersionInfo GetServerVersion();

        [OperationContract]
        SmtpCfg GetSmtpCfg();

        [OperationContract]
        BranchNodeInfo[] GetSoftwareInstallationNodes(SoftwareCategory appType, SoftwareStatisticType getType, Int32 notBacukupDays, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        SoftwareReportStatistics GetSoftwareInstallationStatistics(NodeFilter nodeFilter, Int32 notBacukupDays, BranchParameter[] parameters);

        [OperationContract]
        TierNode GetTierNodes(NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        TierNodesDetail[] GetTierNodesDetail(NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        UnchangedFileDuration[] GetUnchangedFileDuration(BranchParameter[] parameters);

        [OperationContract]
        BranchSite[] GetUngroupedBranchSites();

        [OperationContract]
        int GetUserId(string primaryServer, string userName);

        /// <summary>
        /// Takes an explicit from/to range and the VolumeDataKey values to leave out.
        /// GetVolumeTrendDetails then looks at one node of one branch at one time.
        /// </summary>
        [OperationContract]
        VolumeTrendData[] GetVolumeTrendData(NodeFilter nodeFilter, BranchParameter[] parameters, DateTime from, DateTime to, VolumeDataKey[] excluded);

        [OperationContract]
        VolumeTrendDetails[] GetVolumeTrendDetails(Int64 branchId, String nodeName, DateTime time);

        [OperationContract]
        VolumeTrendEntry GetVolumeTrendEntry(NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        Int32 GetWeeklyRetentionDays();

        [OperationContract]
        void ImportGDBInfo(GDBInfo gDBInfo);

        [OperationContract]
        bool IsAgentFilterEnabled();

        [OperationContract]
        Boolean IsMaintenanceTimeDue();

        [OperationContract]
        MemR_MemoryReportData[] MemR_QueryMemory(int memSize, NodeFilter nodeFilter, BranchParameter[] parameters);

        /// <summary>
        /// Takes both the old and the new group id, so the caller names the group the branches
        /// leave as well as the one they join.
        /// </summary>
        [OperationContract]
        Int64[] MoveBranchsToNewGroup(Int64[] branchIDs, Int64 oldGroupID, Int64 newGroupID);

        [OperationContract]
        NER_NodeEncryptionStatus[] NER_GetNodeEncryptionStatus(int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        NER_NodeWithEncryptedSessionsStatus[] NER_GetNodeStatusWithEncryptedSessions(int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        NER_NodeWithoutEncryptedSessionsStatus[] NER_GetNodeStatusWithoutEncryptedSessions(int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        NicR_NicReportData[] NicR_QueryNics(NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        OSR_NodeOSInfo[] OSR_QueryNodeOSInfo(string osName, string servicePackVersion, NodeFilter nodeFilter, BranchParameter[] parameters);

        /// <summary>
        /// Returns the details and, as out nodes, the per-node backup state in the same reply. The
        /// out parameter sits third, before the filters, so positional callers must keep that
        /// place.
        /// </summary>
        [OperationContract]
        BackupStatusDetail[] QueryBackupStatusDetail(int days, BackupType backupType, out NodeBackedupStatus[] nodes, NodeFilter nodeFilter, BranchParameter[] parameters);

        /// <summary>
        /// Paged like GetBackupJobStatusReportLogRecord, but keyed by agentHost instead of
        /// commonJobId, and it adds an isForLastJobOnly flag.
        /// </summary>
        [OperationContract]
        BackupStatusOfNodesLogRecord[] QueryBackupStatusOfNodesLogRecord(int days, BackupType backupType, string agentHost, int dayIndex, LogType types, Pagination pagination, out int total, bool isForLastJobOnly, long branchId);

        [OperationContract]
        BackupStatusReport QueryBackupStatusReport(int days, BackupType backupType, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        LastFullBackupReport QueryLastFullBackupReport(NodeFilter nodeFilter);

        [OperationContract]
        DedupeNodeDetail[] QueryNodeDetailForDedupeStatus(String agentNodeName, Int32 days, NodeFilter nodeFilter, Int64 branchId);

        /// <summary>
        /// Takes a JSStatusExtention for its status, not the JSStatus used by
        /// GetBackupJobStatusReportJobInfoList.
        /// </summary>
        [OperationContract]
        BackupStatusNodeInfo[] QueryNodeListForBackupStatusOfNodesDetail(int days, BackupType backupType, JSStatusExtention status, int dayIndex, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        DedupeStatusNode[] QueryNodeNamesForDedupeStatus(Int32 days, Boolean isBenefitFromDedupe, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        NodeWhoseLastBackupFailed[] QueryNodesWhoseLastBackupFailed(int dayCount, NodeFilter nodeFilter, BranchParameter[] parameters);

        /// <summary>
        /// Shares bkpServerName, days and the filters with QueryRPONodesDetail, which adds a
        /// MediaType, a BackupMethod and a dayIndex.
        /// </summary>
        [OperationContract]
        RPONode[] QueryRPONodesDaily(string bkpServerName, int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        RPONodeDetail[] QueryRPONodesDetail(string bkpServerName, int days, MediaType mType, BackupMethod bkpMethod, int dayIndex, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        RecoveryPointDetail[] QueryRecoveryPointDetails(string nodeName, int days, long branchId);

        /// <summary>
        /// A recovery point is named by node, masterJobId and commonJobId within one branch, the
        /// same triple VMR_QueryVirtualMachineRecoveryPointVolumes takes for a virtual machine.
        /// </summary>
        [OperationContract]
        RecoveryPointPathDetail[] QueryRecoveryPointPathDetails(string nodeName, int masterJobId, int commonJobId, long branchId);

        [OperationContract]
        RecoveryPointNode[] QueryRecoveryPoints(int recPointsNum, int days, Relation order, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        NodeFailsReport[] QueryTopBackupFailedNodes(int top, int days, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        NodePerformanceReport[] QueryTopPerformanceNodes(int top, int days, bool isFastest, NodeFilter nodeFilter, BranchParameter[] parameters);

        /// <summary>
        /// Returns the same VMR_VirtualMachineStatus items as VMR_QueryVirtualMachineStatus, but
        /// for one branch and hosting server instead of a filter, days window and VMType.
        /// </summary>
        [OperationContract]
        VMR_VirtualMachineStatus[] QueryVirtualMachineStatus(Int64 branchId, String vmHostingServer);

        [OperationContract]
        WorkloadDetailReport[] QueryWorkloadDetailReport(int days, BackupMethod method, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        WorkloadReport[] QueryWorkloadReport(int days, BackupMethod method, NodeFilter nodeFilter, BranchParameter[] parameters);

        [OperationContract]
        Int64[] RemoveBranchsFromGroup(Int64[] branchIDs, Int64 groupID);

        [OperationContract]
        void RemoveLicense(String[] branchNames);

        [OperationContract]
        Int64[] ResumeBranchs(Int64[] branchIDs);

        [OperationContract]
        void SaveBranchSetting(Int64 branchID, BranchSetting setting);

        [OperationContract]
        void SaveCentralConfiguration(CentralConfiguration config);

        [OperationContract]
        void SavePreferece(int userId, string preferenceInfo);

        [OperationContract]
        void SetNodeTierInfo(NodeTierInfo info);

        [OperationContract]
        void SetSRMConfiguration(SRMConfiguration config);

        [OperationContract]
        SnapShortR_SnapShortData[] SnapShortR_QuerySnapShortData(NodeFilter nodeFilter, BranchParameter[] parameters);

        /// <summary>
        /// Void but request-reply, so the caller waits until the service finishes the call, and an
        /// exception comes back as an error reply; StopCentralService behaves the same.
        /// </summary>
        [OperationContract]
        void StartCentralService();

        [OperationContract]
        void StartSRMProbing();

        [OperationContract]
        void StopCentralService();

        [OperationContract]
        Int64[] SuspendBranchs(Int64[] branchIDs);

        [OperationContract]
        void UpdateBranchGroup(Int64 groupID, BranchGroup group);

        [OperationContract]
        void UpdateSchedule(Schedule schedule);

        [OperationContract]
        VMR_VMRecoveryPointVolume[] VMR_QueryVirtualMachineRecoveryPointVolumes(string vmNodeName, int masterJobId, int commonJobId, long branchId);

        [OperationContract]
        VMR_VirtualMachineRecoveryPoint[] VMR_QueryVirtualMachineReoveryPoints(string vmNodeName, int days, long branchId);

        [OperationContract]
        VMR_VirtualMachineStatus[] VMR_QueryVirtualMachineStatus(NodeFilter nodeFilter, int days, VMType type, BranchParameter[] parameters);

        /// <summary>
        /// Free space is given as an int percent range from freeSpacePercentFrom to
        /// freeSpacePercentTo.
        /// </summary>
        [OperationContract]
        VolumeR_VolumeReportData[] VolumeR_QueryVolumes(int freeSpacePercentFrom, int freeSpacePercentTo, NodeFilter nodeFilter, BranchParameter[] parameters);

        // Operations only the service has, called by its own code or by the UI.

        [OperationContract]
        DashboardVersion GetDashboardVersion();

        /// <summary>
        /// Takes only a NodeFilter and a DateType, with no BranchParameter array.
        /// GetDiskUtilizationDetail adds a time to look at.
        /// </summary>
        [OperationContract]
        TrendLineData GetDiskUtilizationData(NodeFilter filter, DateType type);

        [OperationContract]
        DiskUtilization_Details[] GetDiskUtilizationDetail(NodeFilter filter, DateTime time, DateType type);

        /// <summary>
        /// Takes the int user id that GetUserId returns and that the per-user calls use.
        /// </summary>
        [OperationContract]
        string GetUserNameByUserId(int userId);

        [OperationContract]
        int MonthsPassedSinceInstall();

        [OperationContract]
        void SetScheduleActionHistory(int scheduleId, ScheduleActionHistory actionHistory);

        /// <summary>
        /// Files a message under a user id, a MessageLevel and a source, while AddEventLogIntoDB
        /// files one under a branch id and a LogSeverity.
        /// </summary>
        [OperationContract]
        void WriteLogMessage(int userId, MessageLevel level, string source, string message);
    }
}

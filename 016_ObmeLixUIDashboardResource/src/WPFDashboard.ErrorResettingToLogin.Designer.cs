namespace ObmeLix.UI.Dashboard.Resource {
    public partial class WPFDashboard {
        
        public static string ErrorMessageTitle_ErrorResettingAll {
            get {
                return ResourceManager.GetString("ErrorMessageTitle_ErrorResettingAll", resourceCulture);
            }
        }
        
        public static string ErrorMessageTitle_ErrorSettingToDefaultLayout {
            get {
                return ResourceManager.GetString("ErrorMessageTitle_ErrorSettingToDefaultLayout", resourceCulture);
            }
        }
        
        public static string ErrorMessageTitle_ErrorSwitchingToServer {
            get {
                return ResourceManager.GetString("ErrorMessageTitle_ErrorSwitchingToServer", resourceCulture);
            }
        }
        
        public static string ErrorMessageTitle_FailedToOpenDashboard {
            get {
                return ResourceManager.GetString("ErrorMessageTitle_FailedToOpenDashboard", resourceCulture);
            }
        }
        
        public static string ErrorMessageTitle_FailedToOpenVisualization {
            get {
                return ResourceManager.GetString("ErrorMessageTitle_FailedToOpenVisualization", resourceCulture);
            }
        }
        
        public static string ErrorMessageTitle_UnableToConnectToDB {
            get {
                return ResourceManager.GetString("ErrorMessageTitle_UnableToConnectToDB", resourceCulture);
            }
        }
        
        public static string ExecutionTime {
            get {
                return ResourceManager.GetString("ExecutionTime", resourceCulture);
            }
        }
        
        public static string Expander_Name {
            get {
                return ResourceManager.GetString("Expander_Name", resourceCulture);
            }
        }
        
        public static string Failed {
            get {
                return ResourceManager.GetString("Failed", resourceCulture);
            }
        }
        
        public static string FailedConnToServer {
            get {
                return ResourceManager.GetString("FailedConnToServer", resourceCulture);
            }
        }
        
        public static string FailedConnToServerTitle {
            get {
                return ResourceManager.GetString("FailedConnToServerTitle", resourceCulture);
            }
        }
        
        public static string FailedCount {
            get {
                return ResourceManager.GetString("FailedCount", resourceCulture);
            }
        }
        
        public static string FailureTime {
            get {
                return ResourceManager.GetString("FailureTime", resourceCulture);
            }
        }
        
        public static string Fastest {
            get {
                return ResourceManager.GetString("Fastest", resourceCulture);
            }
        }
        
        public static string FCR_ChartType {
            get {
                return ResourceManager.GetString("FCR_ChartType", resourceCulture);
            }
        }
        
        public static string FCR_Count {
            get {
                return ResourceManager.GetString("FCR_Count", resourceCulture);
            }
        }
        
        public static string FCR_Manufacturer {
            get {
                return ResourceManager.GetString("FCR_Manufacturer", resourceCulture);
            }
        }
        
        public static string FCR_Speed {
            get {
                return ResourceManager.GetString("FCR_Speed", resourceCulture);
            }
        }
        
        public static string FCR_Unknown {
            get {
                return ResourceManager.GetString("FCR_Unknown", resourceCulture);
            }
        }
        
        public static string FiberCard_DrillinTitle {
            get {
                return ResourceManager.GetString("FiberCard_DrillinTitle", resourceCulture);
            }
        }
        
        public static string Filter_FilesCount {
            get {
                return ResourceManager.GetString("Filter_FilesCount", resourceCulture);
            }
        }
        
        public static string Filter_FilesSize {
            get {
                return ResourceManager.GetString("Filter_FilesSize", resourceCulture);
            }
        }
        
        public static string FilterSummaryText_F {
            get {
                return ResourceManager.GetString("FilterSummaryText_F", resourceCulture);
            }
        }
        
        public static string FirstPage {
            get {
                return ResourceManager.GetString("FirstPage", resourceCulture);
            }
        }
        
        public static string Forecast {
            get {
                return ResourceManager.GetString("Forecast", resourceCulture);
            }
        }
        
        public static string FreeSpacePercentLessThan {
            get {
                return ResourceManager.GetString("FreeSpacePercentLessThan", resourceCulture);
            }
        }
        
        public static string GlobalDateRange {
            get {
                return ResourceManager.GetString("GlobalDateRange", resourceCulture);
            }
        }
        
        public static string GlobalDefaultLayout {
            get {
                return ResourceManager.GetString("GlobalDefaultLayout", resourceCulture);
            }
        }

        public static string GlobalDefaultLayoutToolTip {
            get {
                return ResourceManager.GetString("GlobalDefaultLayoutToolTip", resourceCulture);
            }
        }
        
        public static string GlobalRefresh {
            get {
                return ResourceManager.GetString("GlobalRefresh", resourceCulture);
            }
        }
        
        public static string GlobalRefreshToolTip {
            get {
                return ResourceManager.GetString("GlobalRefreshToolTip", resourceCulture);
            }
        }
        
        public static string GlobalReset {
            get {
                return ResourceManager.GetString("GlobalReset", resourceCulture);
            }
        }
        
        public static string GlobalResetToolTip {
            get {
                return ResourceManager.GetString("GlobalResetToolTip", resourceCulture);
            }
        }
        
        public static string Go {
            get {
                return ResourceManager.GetString("Go", resourceCulture);
            }
        }
        
        public static string Grouping_AddGroupButton {
            get {
                return ResourceManager.GetString("Grouping_AddGroupButton", resourceCulture);
            }
        }
        
        public static string Grouping_AllReports {
            get {
                return ResourceManager.GetString("Grouping_AllReports", resourceCulture);
            }
        }
        
        public static string Grouping_ConfirmDelete {
            get {
                return ResourceManager.GetString("Grouping_ConfirmDelete", resourceCulture);
            }
        }
        
        public static string Grouping_Default_Archive {
            get {
                return ResourceManager.GetString("Grouping_Default_Archive", resourceCulture);
            }
        }
        
        public static string Grouping_Default_DataTrend {
            get {
                return ResourceManager.GetString("Grouping_Default_DataTrend", resourceCulture);
            }
        }
        
        public static string Grouping_Default_Deduplication {
            get {
                return ResourceManager.GetString("Grouping_Default_Deduplication", resourceCulture);
            }
        }
        
        public static string Grouping_Default_Encryption {
            get {
                return ResourceManager.GetString("Grouping_Default_Encryption", resourceCulture);
            }
        }
        
        public static string Grouping_Default_HDInfo {
            get {
                return ResourceManager.GetString("Grouping_Default_HDInfo", resourceCulture);
            }
        }
        
        public static string Grouping_Default_NodeInfo {
            get {
                return ResourceManager.GetString("Grouping_Default_NodeInfo", resourceCulture);
            }
        }
        
        public static string Grouping_Default_Recoverypoint {
            get {
                return ResourceManager.GetString("Grouping_Default_Recoverypoint", resourceCulture);
            }
        }
        
        public static string Grouping_Default_StorageInfo {
            get {
                return ResourceManager.GetString("Grouping_Default_StorageInfo", resourceCulture);
            }
        }
        
        public static string Grouping_Default_Utilization {
            get {
                return ResourceManager.GetString("Grouping_Default_Utilization", resourceCulture);
            }
        }
        
        public static string Grouping_Default_Virtualization {
            get {
                return ResourceManager.GetString("Grouping_Default_Virtualization", resourceCulture);
            }
        }
        
        public static string Grouping_DefaultGroupName {
            get {
                return ResourceManager.GetString("Grouping_DefaultGroupName", resourceCulture);
            }
        }
        
        public static string Grouping_DefaultGroupTextFormat {
            get {
                return ResourceManager.GetString("Grouping_DefaultGroupTextFormat", resourceCulture);
            }
        }
        
        public static string Grouping_DeleteGroup {
            get {
                return ResourceManager.GetString("Grouping_DeleteGroup", resourceCulture);
            }
        }
        
        public static string Grouping_DeleteGroupButton {
            get {
                return ResourceManager.GetString("Grouping_DeleteGroupButton", resourceCulture);
            }
        }
        
        public static string Grouping_FailedToCreateDuplicateName {
            get {
                return ResourceManager.GetString("Grouping_FailedToCreateDuplicateName", resourceCulture);
            }
        }
        
        public static string Grouping_FailedToCreateGroup4IsMaxSelected {
            get {
                return ResourceManager.GetString("Grouping_FailedToCreateGroup4IsMaxSelected", resourceCulture);
            }
        }
        
        public static string Grouping_FailedToCreateGroupNoReports {
            get {
                return ResourceManager.GetString("Grouping_FailedToCreateGroupNoReports", resourceCulture);
            }
        }
        
        public static string Grouping_FailedToModifyDuplicateName {
            get {
                return ResourceManager.GetString("Grouping_FailedToModifyDuplicateName", resourceCulture);
            }
        }
        
        public static string Grouping_GroupName {
            get {
                return ResourceManager.GetString("Grouping_GroupName", resourceCulture);
            }
        }
        
        public static string Grouping_GroupsDescription {
            get {
                return ResourceManager.GetString("Grouping_GroupsDescription", resourceCulture);
            }
        }
        
        public static string Grouping_GroupsTitle {
            get {
                return ResourceManager.GetString("Grouping_GroupsTitle", resourceCulture);
            }
        }
        
        public static string Grouping_InvalidGroupName {
            get {
                return ResourceManager.GetString("Grouping_InvalidGroupName", resourceCulture);
            }
        }
        
        public static string Grouping_ModifyGroupButton {
            get {
                return ResourceManager.GetString("Grouping_ModifyGroupButton", resourceCulture);
            }
        }
        
        public static string Grouping_MoveDown {
            get {
                return ResourceManager.GetString("Grouping_MoveDown", resourceCulture);
            }
        }
        
        public static string Grouping_MoveUp {
            get {
                return ResourceManager.GetString("Grouping_MoveUp", resourceCulture);
            }
        }
        
        public static string Grouping_ReportDescription {
            get {
                return ResourceManager.GetString("Grouping_ReportDescription", resourceCulture);
            }
        }
        
        public static string Grouping_ReportsTitle {
            get {
                return ResourceManager.GetString("Grouping_ReportsTitle", resourceCulture);
            }
        }
        
        public static string Grouping_SelectReports {
            get {
                return ResourceManager.GetString("Grouping_SelectReports", resourceCulture);
            }
        }
        
        public static string Grouping_SetAsDefaultGroup {
            get {
                return ResourceManager.GetString("Grouping_SetAsDefaultGroup", resourceCulture);
            }
        }
        
        public static string Grouping_Tooltip_Archive {
            get {
                return ResourceManager.GetString("Grouping_Tooltip_Archive", resourceCulture);
            }
        }
        
        public static string Grouping_Tooltip_BackupStatus {
            get {
                return ResourceManager.GetString("Grouping_Tooltip_BackupStatus", resourceCulture);
            }
        }
        
        public static string Grouping_Tooltip_DataTrend {
            get {
                return ResourceManager.GetString("Grouping_Tooltip_DataTrend", resourceCulture);
            }
        }
        
        public static string Grouping_Tooltip_Deduplication {
            get {
                return ResourceManager.GetString("Grouping_Tooltip_Deduplication", resourceCulture);
            }
        }
        
        public static string Grouping_Tooltip_Encryption {
            get {
                return ResourceManager.GetString("Grouping_Tooltip_Encryption", resourceCulture);
            }
        }
        
        public static string Grouping_Tooltip_HDInfo {
            get {
                return ResourceManager.GetString("Grouping_Tooltip_HDInfo", resourceCulture);
            }
        }
        
        public static string Grouping_Tooltip_NodeInfo {
            get {
                return ResourceManager.GetString("Grouping_Tooltip_NodeInfo", resourceCulture);
            }
        }
        
        public static string Grouping_Tooltip_RecoveryPoint {
            get {
                return ResourceManager.GetString("Grouping_Tooltip_RecoveryPoint", resourceCulture);
            }
        }
        
        public static string Grouping_Tooltip_StorageInfo {
            get {
                return ResourceManager.GetString("Grouping_Tooltip_StorageInfo", resourceCulture);
            }
        }
        
        public static string Grouping_Tooltip_UserDefined {
            get {
                return ResourceManager.GetString("Grouping_Tooltip_UserDefined", resourceCulture);
            }
        }
        
        public static string Grouping_Tooltip_Utilization {
            get {
                return ResourceManager.GetString("Grouping_Tooltip_Utilization", resourceCulture);
            }
        }
        
        public static string Grouping_Tooltip_Virtualization {
            get {
                return ResourceManager.GetString("Grouping_Tooltip_Virtualization", resourceCulture);
            }
        }
        
        public static string Grouping_WindowDescription {
            get {
                return ResourceManager.GetString("Grouping_WindowDescription", resourceCulture);
            }
        }
        
        public static string Grouping_WindowTitle {
            get {
                return ResourceManager.GetString("Grouping_WindowTitle", resourceCulture);
            }
        }
        
        public static string Grouping_WindowTitleModify {
            get {
                return ResourceManager.GetString("Grouping_WindowTitleModify", resourceCulture);
            }
        }
        
        public static string Header_ApplicationName {
            get {
                return ResourceManager.GetString("Header_ApplicationName", resourceCulture);
            }
        }
        
        public static string Header_Apply {
            get {
                return ResourceManager.GetString("Header_Apply", resourceCulture);
            }
        }
        
        public static string Header_AppName {
            get {
                return ResourceManager.GetString("Header_AppName", resourceCulture);
            }
        }
        
        public static string Header_AppStatus {
            get {
                return ResourceManager.GetString("Header_AppStatus", resourceCulture);
            }
        }
        
        public static string Header_Application {
            get {
                return ResourceManager.GetString("Header_Application", resourceCulture);
            }
        }
        
        public static string Header_CPUUtilizationInPercent {
            get {
                return ResourceManager.GetString("Header_CPUUtilizationInPercent", resourceCulture);
            }
        }
        
        public static string Header_DataSizeInGb {
            get {
                return ResourceManager.GetString("Header_DataSizeInGb", resourceCulture);
            }
        }
        
        public static string Header_DaysSinceLastProtected {
            get {
                return ResourceManager.GetString("Header_DaysSinceLastProtected", resourceCulture);
            }
        }
        
        public static string Header_DiskThroughput {
            get {
                return ResourceManager.GetString("Header_DiskThroughput", resourceCulture);
            }
        }
        
        public static string Header_Edition {
            get {
                return ResourceManager.GetString("Header_Edition", resourceCulture);
            }
        }
        
        public static string Header_ESXServer {
            get {
                return ResourceManager.GetString("Header_ESXServer", resourceCulture);
            }
        }
        
        public static string Header_ExcludePattern {
            get {
                return ResourceManager.GetString("Header_ExcludePattern", resourceCulture);
            }
        }
        
        public static string Header_FreeSpace {
            get {
                return ResourceManager.GetString("Header_FreeSpace", resourceCulture);
            }
        }
        
        public static string Header_InstallCount {
            get {
                return ResourceManager.GetString("Header_InstallCount", resourceCulture);
            }
        }
        
        public static string Header_Installed {
            get {
                return ResourceManager.GetString("Header_Installed", resourceCulture);
            }
        }
        
        public static string Header_InstallTime {
            get {
                return ResourceManager.GetString("Header_InstallTime", resourceCulture);
            }
        }
        
        public static string Header_IsInstalled {
            get {
                return ResourceManager.GetString("Header_IsInstalled", resourceCulture);
            }
        }
        
        public static string Header_IsSelected {
            get {
                return ResourceManager.GetString("Header_IsSelected", resourceCulture);
            }
        }
        
        public static string Header_LastSuccessfulBackup {
            get {
                return ResourceManager.GetString("Header_LastSuccessfulBackup", resourceCulture);
            }
        }
        
        public static string Header_MemoryCapacity {
            get {
                return ResourceManager.GetString("Header_MemoryCapacity", resourceCulture);
            }
        }
        
        public static string Header_MemoryUtilization {
            get {
                return ResourceManager.GetString("Header_MemoryUtilization", resourceCulture);
            }
        }
        
        public static string Header_NicUtilization {
            get {
                return ResourceManager.GetString("Header_NicUtilization", resourceCulture);
            }
        }
        
        public static string Header_NoAgent {
            get {
                return ResourceManager.GetString("Header_NoAgent", resourceCulture);
            }
        }
        
        public static string Header_NoAgentCount {
            get {
                return ResourceManager.GetString("Header_NoAgentCount", resourceCulture);
            }
        }
        
        public static string Header_NotBackup {
            get {
                return ResourceManager.GetString("Header_NotBackup", resourceCulture);
            }
        }
        
        public static string Header_NotBackupCount {
            get {
                return ResourceManager.GetString("Header_NotBackupCount", resourceCulture);
            }
        }
        
        public static string Header_PFCapacity {
            get {
                return ResourceManager.GetString("Header_PFCapacity", resourceCulture);
            }
        }
        
        public static string Header_PFUtilization {
            get {
                return ResourceManager.GetString("Header_PFUtilization", resourceCulture);
            }
        }
        
        public static string Header_Protected {
            get {
                return ResourceManager.GetString("Header_Protected", resourceCulture);
            }
        }
        
        public static string Header_ProtectedPellaRa {
            get {
                return ResourceManager.GetString("Header_ProtectedPellaRa", resourceCulture);
            }
        }
        
        public static string Header_ProtectedCount {
            get {
                return ResourceManager.GetString("Header_ProtectedCount", resourceCulture);
            }
        }
        
        public static string Header_SelectAll {
            get {
                return ResourceManager.GetString("Header_SelectAll", resourceCulture);
            }
        }
        
        public static string Header_SelectedNode {
            get {
                return ResourceManager.GetString("Header_SelectedNode", resourceCulture);
            }
        }
        
        public static string Header_ServicePack {
            get {
                return ResourceManager.GetString("Header_ServicePack", resourceCulture);
            }
        }
        
        public static string Header_UnselectAll {
            get {
                return ResourceManager.GetString("Header_UnselectAll", resourceCulture);
            }
        }
        
        public static string Header_UsedSpace {
            get {
                return ResourceManager.GetString("Header_UsedSpace", resourceCulture);
            }
        }
        
        public static string Header_Version {
            get {
                return ResourceManager.GetString("Header_Version", resourceCulture);
            }
        }
        
        public static string Header_VolumeFreeSpace {
            get {
                return ResourceManager.GetString("Header_VolumeFreeSpace", resourceCulture);
            }
        }
        
        public static string Header_VolumeSize {
            get {
                return ResourceManager.GetString("Header_VolumeSize", resourceCulture);
            }
        }
        
        public static string Header_VolumeUsedSpace {
            get {
                return ResourceManager.GetString("Header_VolumeUsedSpace", resourceCulture);
            }
        }
        
        public static string HtmlReportCopyright {
            get {
                return ResourceManager.GetString("HtmlReportCopyright", resourceCulture);
            }
        }
        
        public static string HtmlReportTemplate {
            get {
                return ResourceManager.GetString("HtmlReportTemplate", resourceCulture);
            }
        }
        
        public static string Incomplete {
            get {
                return ResourceManager.GetString("Incomplete", resourceCulture);
            }
        }
        
        public static string Infinity {
            get {
                return ResourceManager.GetString("Infinity", resourceCulture);
            }
        }
        
        public static string InstalledSoftwareReport_CSV {
            get {
                return ResourceManager.GetString("InstalledSoftwareReport_CSV", resourceCulture);
            }
        }
        
        public static string InstalledSoftwareReport_Desc {
            get {
                return ResourceManager.GetString("InstalledSoftwareReport_Desc", resourceCulture);
            }
        }
        
        public static string InstalledSoftwareReport_Title {
            get {
                return ResourceManager.GetString("InstalledSoftwareReport_Title", resourceCulture);
            }
        }
        
        public static string InvalidCommunicationState {
            get {
                return ResourceManager.GetString("InvalidCommunicationState", resourceCulture);
            }
        }
        
        public static string InvalidPageTip {
            get {
                return ResourceManager.GetString("InvalidPageTip", resourceCulture);
            }
        }
        
        public static string Job_EndTime {
            get {
                return ResourceManager.GetString("Job_EndTime", resourceCulture);
            }
        }
        
        public static string Job_NumberOfFiles {
            get {
                return ResourceManager.GetString("Job_NumberOfFiles", resourceCulture);
            }
        }
        
        public static string Job_StartTime {
            get {
                return ResourceManager.GetString("Job_StartTime", resourceCulture);
            }
        }
        
        public static string Job_TotalSize {
            get {
                return ResourceManager.GetString("Job_TotalSize", resourceCulture);
            }
        }
        
        public static string JobArchiveStatusReport_CSVTitle_Aggregate {
            get {
                return ResourceManager.GetString("JobArchiveStatusReport_CSVTitle_Aggregate", resourceCulture);
            }
        }
        
        public static string JobArchiveStatusReport_CSVTitle_Daily {
            get {
                return ResourceManager.GetString("JobArchiveStatusReport_CSVTitle_Daily", resourceCulture);
            }
        }
        
        public static string JobArchiveStatusReport_Desc {
            get {
                return ResourceManager.GetString("JobArchiveStatusReport_Desc", resourceCulture);
            }
        }
        
        public static string JobArchiveStatusReport_Title {
            get {
                return ResourceManager.GetString("JobArchiveStatusReport_Title", resourceCulture);
            }
        }
        
        public static string JobDescription {
            get {
                return ResourceManager.GetString("JobDescription", resourceCulture);
            }
        }
        
        public static string JobList {
            get {
                return ResourceManager.GetString("JobList", resourceCulture);
            }
        }
        
        public static string JobLog_Column_Agent {
            get {
                return ResourceManager.GetString("JobLog_Column_Agent", resourceCulture);
            }
        }
        
        public static string JobLog_Column_ID {
            get {
                return ResourceManager.GetString("JobLog_Column_ID", resourceCulture);
            }
        }
        
        public static string JobLog_Column_Message {
            get {
                return ResourceManager.GetString("JobLog_Column_Message", resourceCulture);
            }
        }
        
        public static string JobLog_Column_Number {
            get {
                return ResourceManager.GetString("JobLog_Column_Number", resourceCulture);
            }
        }
        
        public static string JobLog_Column_Server {
            get {
                return ResourceManager.GetString("JobLog_Column_Server", resourceCulture);
            }
        }
        
        public static string JobLog_Column_Severity {
            get {
                return ResourceManager.GetString("JobLog_Column_Severity", resourceCulture);
            }
        }
        
        public static string JobLog_Column_Time {
            get {
                return ResourceManager.GetString("JobLog_Column_Time", resourceCulture);
            }
        }
        
        public static string JobLog_Filter_All {
            get {
                return ResourceManager.GetString("JobLog_Filter_All", resourceCulture);
            }
        }
        
        public static string JobLog_Filter_Error {
            get {
                return ResourceManager.GetString("JobLog_Filter_Error", resourceCulture);
            }
        }
        
        public static string JobLog_Filter_Information {
            get {
                return ResourceManager.GetString("JobLog_Filter_Information", resourceCulture);
            }
        }
        
        public static string JobLog_Filter_Warning {
            get {
                return ResourceManager.GetString("JobLog_Filter_Warning", resourceCulture);
            }
        }
        
        public static string JobLog_Filter_WarningError {
            get {
                return ResourceManager.GetString("JobLog_Filter_WarningError", resourceCulture);
            }
        }
        
        public static string JobName {
            get {
                return ResourceManager.GetString("JobName", resourceCulture);
            }
        }
        
        public static string JobNameContains {
            get {
                return ResourceManager.GetString("JobNameContains", resourceCulture);
            }
        }
        
        public static string JobNo {
            get {
                return ResourceManager.GetString("JobNo", resourceCulture);
            }
        }
        
        public static string JobStatus_Column_Description {
            get {
                return ResourceManager.GetString("JobStatus_Column_Description", resourceCulture);
            }
        }
        
        public static string JobStatus_Column_ID {
            get {
                return ResourceManager.GetString("JobStatus_Column_ID", resourceCulture);
            }
        }
        
        public static string JobStatus_Column_StartTime {
            get {
                return ResourceManager.GetString("JobStatus_Column_StartTime", resourceCulture);
            }
        }
        
        public static string JobStatus_Column_Status {
            get {
                return ResourceManager.GetString("JobStatus_Column_Status", resourceCulture);
            }
        }
        
        public static string JobStatus_Total {
            get {
                return ResourceManager.GetString("JobStatus_Total", resourceCulture);
            }
        }
        
        public static string JSStatus_ACTIVE {
            get {
                return ResourceManager.GetString("JSStatus_ACTIVE", resourceCulture);
            }
        }
        
        public static string JSStatus_Cancelled {
            get {
                return ResourceManager.GetString("JSStatus_Cancelled", resourceCulture);
            }
        }
        
        public static string JSStatus_Failed {
            get {
                return ResourceManager.GetString("JSStatus_Failed", resourceCulture);
            }
        }
        
        public static string JSStatus_Finished {
            get {
                return ResourceManager.GetString("JSStatus_Finished", resourceCulture);
            }
        }
        
        public static string JSStatus_Idle {
            get {
                return ResourceManager.GetString("JSStatus_Idle", resourceCulture);
            }
        }
        
        public static string JSStatus_Incomplete {
            get {
                return ResourceManager.GetString("JSStatus_Incomplete", resourceCulture);
            }
        }
        
        public static string JSStatus_NA {
            get {
                return ResourceManager.GetString("JSStatus_NA", resourceCulture);
            }
        }
        
        public static string JSStatus_NotAttempt {
            get {
                return ResourceManager.GetString("JSStatus_NotAttempt", resourceCulture);
            }
        }
        
        public static string JSStatus_NotAttemptFail {
            get {
                return ResourceManager.GetString("JSStatus_NotAttemptFail", resourceCulture);
            }
        }
        
        public static string JSStatus_Waiting {
            get {
                return ResourceManager.GetString("JSStatus_Waiting", resourceCulture);
            }
        }
        
        public static string Label_BackupType {
            get {
                return ResourceManager.GetString("Label_BackupType", resourceCulture);
            }
        }
        
        public static string Label_DateMode {
            get {
                return ResourceManager.GetString("Label_DateMode", resourceCulture);
            }
        }
        
        public static string Label_ExcludePattern {
            get {
                return ResourceManager.GetString("Label_ExcludePattern", resourceCulture);
            }
        }
        
        public static string Label_MacAddress {
            get {
                return ResourceManager.GetString("Label_MacAddress", resourceCulture);
            }
        }
        
        public static string Label_NodeGroup {
            get {
                return ResourceManager.GetString("Label_NodeGroup", resourceCulture);
            }
        }
        
        public static string Label_NodeName {
            get {
                return ResourceManager.GetString("Label_NodeName", resourceCulture);
            }
        }
        
        public static string Label_NodeNameList {
            get {
                return ResourceManager.GetString("Label_NodeNameList", resourceCulture);
            }
        }
        
        public static string Label_NodeNamePattern {
            get {
                return ResourceManager.GetString("Label_NodeNamePattern", resourceCulture);
            }
        }
        
        public static string Label_NodeTier {
            get {
                return ResourceManager.GetString("Label_NodeTier", resourceCulture);
            }
        }
        
        public static string Label_OrderBy {
            get {
                return ResourceManager.GetString("Label_OrderBy", resourceCulture);
            }
        }
        
        public static string Label_OSName {
            get {
                return ResourceManager.GetString("Label_OSName", resourceCulture);
            }
        }
        
        public static string Label_ReportFilter {
            get {
                return ResourceManager.GetString("Label_ReportFilter", resourceCulture);
            }
        }
        
        public static string Label_ServerName {
            get {
                return ResourceManager.GetString("Label_ServerName", resourceCulture);
            }
        }
        
        public static string Label_ShowInstallHistory {
            get {
                return ResourceManager.GetString("Label_ShowInstallHistory", resourceCulture);
            }
        }
        
        public static string Label_ShowProtectedPellaRa {
            get {
                return ResourceManager.GetString("Label_ShowProtectedPellaRa", resourceCulture);
            }
        }
        
        public static string Label_SPVersion {
            get {
                return ResourceManager.GetString("Label_SPVersion", resourceCulture);
            }
        }
        
        public static string Label_TimeAdjust {
            get {
                return ResourceManager.GetString("Label_TimeAdjust", resourceCulture);
            }
        }
        
        public static string Label_UnchangedDuration {
            get {
                return ResourceManager.GetString("Label_UnchangedDuration", resourceCulture);
            }
        }
        
        public static string Label_UnchangedFileDuration {
            get {
                return ResourceManager.GetString("Label_UnchangedFileDuration", resourceCulture);
            }
        }
        
        public static string Language_DE {
            get {
                return ResourceManager.GetString("Language_DE", resourceCulture);
            }
        }
        
        public static string Language_EN {
            get {
                return ResourceManager.GetString("Language_EN", resourceCulture);
            }
        }
        
        public static string Language_ES {
            get {
                return ResourceManager.GetString("Language_ES", resourceCulture);
            }
        }
        
        public static string Language_FR {
            get {
                return ResourceManager.GetString("Language_FR", resourceCulture);
            }
        }
        
        public static string Language_IT {
            get {
                return ResourceManager.GetString("Language_IT", resourceCulture);
            }
        }
        
        public static string Language_JA {
            get {
                return ResourceManager.GetString("Language_JA", resourceCulture);
            }
        }
        
        public static string Language_PT {
            get {
                return ResourceManager.GetString("Language_PT", resourceCulture);
            }
        }
        
        public static string Language_ZH_CHS {
            get {
                return ResourceManager.GetString("Language_ZH_CHS", resourceCulture);
            }
        }
        
        public static string Language_ZH_CHT {
            get {
                return ResourceManager.GetString("Language_ZH_CHT", resourceCulture);
            }
        }
        
        public static string Last {
            get {
                return ResourceManager.GetString("Last", resourceCulture);
            }
        }
        
        public static string Last30Days {
            get {
                return ResourceManager.GetString("Last30Days", resourceCulture);
            }
        }
        
        public static string Last3Days {
            get {
                return ResourceManager.GetString("Last3Days", resourceCulture);
            }
        }
        
        public static string Last7Days {
            get {
                return ResourceManager.GetString("Last7Days", resourceCulture);
            }
        }
        
        public static string LastDay {
            get {
                return ResourceManager.GetString("LastDay", resourceCulture);
            }
        }
        
        public static string LastPage {
            get {
                return ResourceManager.GetString("LastPage", resourceCulture);
            }
        }
        
        public static string LicenseReport_Total {
            get {
                return ResourceManager.GetString("LicenseReport_Total", resourceCulture);
            }
        }
        
        public static string LicenseReport_Version {
            get {
                return ResourceManager.GetString("LicenseReport_Version", resourceCulture);
            }
        }
        
        public static string ListView_GroupTextFormat {
            get {
                return ResourceManager.GetString("ListView_GroupTextFormat", resourceCulture);
            }
        }
        
        public static string ListViewColumnHeader_BuildNumber {
            get {
                return ResourceManager.GetString("ListViewColumnHeader_BuildNumber", resourceCulture);
            }
        }
        
        public static string ListViewColumnHeader_ServerName {
            get {
                return ResourceManager.GetString("ListViewColumnHeader_ServerName", resourceCulture);
            }
        }
        
        public static string Location_Disk {
            get {
                return ResourceManager.GetString("Location_Disk", resourceCulture);
            }
        }
        
        public static string Location_Replicated {
            get {
                return ResourceManager.GetString("Location_Replicated", resourceCulture);
            }
        }
        
        public static string Location_TapeOffSite {
            get {
                return ResourceManager.GetString("Location_TapeOffSite", resourceCulture);
            }
        }
        
        public static string Location_TapeOnSite {
            get {
                return ResourceManager.GetString("Location_TapeOnSite", resourceCulture);
            }
        }
        
        public static string Login_Exit {
            get {
                return ResourceManager.GetString("Login_Exit", resourceCulture);
            }
        }
        
        public static string Login_Login {
            get {
                return ResourceManager.GetString("Login_Login", resourceCulture);
            }
        }
        
        public static string Login_Password {
            get {
                return ResourceManager.GetString("Login_Password", resourceCulture);
            }
        }
        
        public static string login_ProductName_P1 {
            get {
                return ResourceManager.GetString("login_ProductName_P1", resourceCulture);
            }
        }
        
        public static string login_ProductName_P2 {
            get {
                return ResourceManager.GetString("login_ProductName_P2", resourceCulture);
            }
        }
        
        public static string login_ProductName_P3 {
            get {
                return ResourceManager.GetString("login_ProductName_P3", resourceCulture);
            }
        }
        
        public static string login_ProductName_P4 {
            get {
                return ResourceManager.GetString("login_ProductName_P4", resourceCulture);
            }
        }
        
        public static string Login_ServerName {
            get {
                return ResourceManager.GetString("Login_ServerName", resourceCulture);
            }
        }
        
        public static string login_servername_suffix {
            get {
                return ResourceManager.GetString("login_servername_suffix", resourceCulture);
            }
        }
        
        public static string Login_UserName {
            get {
                return ResourceManager.GetString("Login_UserName", resourceCulture);
            }
        }
    }
}

namespace ObmeLix.UI.Dashboard.Resource {
    
    
    public partial class WPFDashboard {
        
        public static string SendEmail_ShouldHaveFromAddress {
            get {
                return ResourceManager.GetString("SendEmail_ShouldHaveFromAddress", resourceCulture);
            }
        }
        
        public static string SendEmail_ShouldHaveOnlyOneFromAddress {
            get {
                return ResourceManager.GetString("SendEmail_ShouldHaveOnlyOneFromAddress", resourceCulture);
            }
        }
        
        public static string SendEmailDialogBox_GroupName_MailContent {
            get {
                return ResourceManager.GetString("SendEmailDialogBox_GroupName_MailContent", resourceCulture);
            }
        }
        
        public static string SendEmailDialogBox_GroupName_MailSettings {
            get {
                return ResourceManager.GetString("SendEmailDialogBox_GroupName_MailSettings", resourceCulture);
            }
        }
        
        public static string SendEmailDialogBox_Label_CC {
            get {
                return ResourceManager.GetString("SendEmailDialogBox_Label_CC", resourceCulture);
            }
        }
        
        public static string SendEmailDialogBox_Label_MailComment {
            get {
                return ResourceManager.GetString("SendEmailDialogBox_Label_MailComment", resourceCulture);
            }
        }
        
        public static string SendEmailDialogBox_Label_MailSubject {
            get {
                return ResourceManager.GetString("SendEmailDialogBox_Label_MailSubject", resourceCulture);
            }
        }
        
        public static string SendEmailDialogBox_Label_Priority {
            get {
                return ResourceManager.GetString("SendEmailDialogBox_Label_Priority", resourceCulture);
            }
        }
        
        public static string SendEmailDialogBox_Label_To {
            get {
                return ResourceManager.GetString("SendEmailDialogBox_Label_To", resourceCulture);
            }
        }
        
        public static string SendEmailDialogBox_RadioButton_PriorityHigh {
            get {
                return ResourceManager.GetString("SendEmailDialogBox_RadioButton_PriorityHigh", resourceCulture);
            }
        }
        
        public static string SendEmailDialogBox_RadioButton_PriorityLow {
            get {
                return ResourceManager.GetString("SendEmailDialogBox_RadioButton_PriorityLow", resourceCulture);
            }
        }
        
        public static string SendEmailDialogBox_RadioButton_PriorityNormal {
            get {
                return ResourceManager.GetString("SendEmailDialogBox_RadioButton_PriorityNormal", resourceCulture);
            }
        }
        
        public static string SendEmailDialogBox_Text_MailCommentDesc {
            get {
                return ResourceManager.GetString("SendEmailDialogBox_Text_MailCommentDesc", resourceCulture);
            }
        }
        
        public static string SendEmailDialogBox_WindowDescription {
            get {
                return ResourceManager.GetString("SendEmailDialogBox_WindowDescription", resourceCulture);
            }
        }
        
        public static string SendEmailDiaogBox_WindowTitle {
            get {
                return ResourceManager.GetString("SendEmailDiaogBox_WindowTitle", resourceCulture);
            }
        }
        
        public static string SendMail_FailedToGetSmtpSettings {
            get {
                return ResourceManager.GetString("SendMail_FailedToGetSmtpSettings", resourceCulture);
            }
        }
        
        public static string SendMail_FailedToParseAddressList {
            get {
                return ResourceManager.GetString("SendMail_FailedToParseAddressList", resourceCulture);
            }
        }
        
        public static string SendMail_InvalidSMTPSettings {
            get {
                return ResourceManager.GetString("SendMail_InvalidSMTPSettings", resourceCulture);
            }
        }
        
        public static string SendMail_MessageBoxTitle {
            get {
                return ResourceManager.GetString("SendMail_MessageBoxTitle", resourceCulture);
            }
        }
        
        public static string ServerName {
            get {
                return ResourceManager.GetString("ServerName", resourceCulture);
            }
        }
        
        public static string ServerNameInvalid {
            get {
                return ResourceManager.GetString("ServerNameInvalid", resourceCulture);
            }
        }
        
        public static string ServerNodes {
            get {
                return ResourceManager.GetString("ServerNodes", resourceCulture);
            }
        }
        
        public static string SessionScanMethod_HeaderAndData {
            get {
                return ResourceManager.GetString("SessionScanMethod_HeaderAndData", resourceCulture);
            }
        }
        
        public static string SessionScanMethod_HeaderOnly {
            get {
                return ResourceManager.GetString("SessionScanMethod_HeaderOnly", resourceCulture);
            }
        }
        
        public static string SessionScanMethod_NotAttempted {
            get {
                return ResourceManager.GetString("SessionScanMethod_NotAttempted", resourceCulture);
            }
        }
        
        public static string SessionScanStatus_NotAttempted {
            get {
                return ResourceManager.GetString("SessionScanStatus_NotAttempted", resourceCulture);
            }
        }
        
        public static string SessionScanStatus_ScanCancelled {
            get {
                return ResourceManager.GetString("SessionScanStatus_ScanCancelled", resourceCulture);
            }
        }
        
        public static string SessionScanStatus_ScanFailed {
            get {
                return ResourceManager.GetString("SessionScanStatus_ScanFailed", resourceCulture);
            }
        }
        
        public static string SessionScanStatus_ScanIncomplete {
            get {
                return ResourceManager.GetString("SessionScanStatus_ScanIncomplete", resourceCulture);
            }
        }
        
        public static string SessionScanStatus_ScannedAndDataIsGood {
            get {
                return ResourceManager.GetString("SessionScanStatus_ScannedAndDataIsGood", resourceCulture);
            }
        }
        
        public static string SessionScanStatus_ScannedButDataIsNotGood {
            get {
                return ResourceManager.GetString("SessionScanStatus_ScannedButDataIsNotGood", resourceCulture);
            }
        }
        
        public static string Severity_Error {
            get {
                return ResourceManager.GetString("Severity_Error", resourceCulture);
            }
        }
        
        public static string Severity_Filter {
            get {
                return ResourceManager.GetString("Severity_Filter", resourceCulture);
            }
        }
        
        public static string Severity_Information {
            get {
                return ResourceManager.GetString("Severity_Information", resourceCulture);
            }
        }
        
        public static string Severity_Warning {
            get {
                return ResourceManager.GetString("Severity_Warning", resourceCulture);
            }
        }
        
        public static string Slowest {
            get {
                return ResourceManager.GetString("Slowest", resourceCulture);
            }
        }
        
        public static string Snapshot_AllNodes {
            get {
                return ResourceManager.GetString("Snapshot_AllNodes", resourceCulture);
            }
        }
        
        public static string Snapshot_GroupBy {
            get {
                return ResourceManager.GetString("Snapshot_GroupBy", resourceCulture);
            }
        }
        
        public static string Snapshot_NoGrouping {
            get {
                return ResourceManager.GetString("Snapshot_NoGrouping", resourceCulture);
            }
        }
        
        public static string SRMProbingDialogBox_Button_Configure {
            get {
                return ResourceManager.GetString("SRMProbingDialogBox_Button_Configure", resourceCulture);
            }
        }
        
        public static string SRMProbingDialogBox_Button_ProbeNow {
            get {
                return ResourceManager.GetString("SRMProbingDialogBox_Button_ProbeNow", resourceCulture);
            }
        }
        
        public static string SRMProbingDialogBox_Interval_Unknown {
            get {
                return ResourceManager.GetString("SRMProbingDialogBox_Interval_Unknown", resourceCulture);
            }
        }
        
        public static string SRMProbingDialogBox_Intervals {
            get {
                return ResourceManager.GetString("SRMProbingDialogBox_Intervals", resourceCulture);
            }
        }
        
        public static string SRMProbingDialogBox_Label_Hours {
            get {
                return ResourceManager.GetString("SRMProbingDialogBox_Label_Hours", resourceCulture);
            }
        }
        
        public static string SRMProbingDialogBox_Label_Interval {
            get {
                return ResourceManager.GetString("SRMProbingDialogBox_Label_Interval", resourceCulture);
            }
        }
        
        public static string SRMProbingDialogBox_Label_NextExecTime {
            get {
                return ResourceManager.GetString("SRMProbingDialogBox_Label_NextExecTime", resourceCulture);
            }
        }
        
        public static string SRMProbingDialogBox_Label_ProbingStatus {
            get {
                return ResourceManager.GetString("SRMProbingDialogBox_Label_ProbingStatus", resourceCulture);
            }
        }
        
        public static string SRMProbingDialogBox_Label_StartFrom {
            get {
                return ResourceManager.GetString("SRMProbingDialogBox_Label_StartFrom", resourceCulture);
            }
        }
        
        public static string SRMProbingDialogBox_StartTime_Unknown {
            get {
                return ResourceManager.GetString("SRMProbingDialogBox_StartTime_Unknown", resourceCulture);
            }
        }
        
        public static string SRMProbingDialogBox_WindowDescription {
            get {
                return ResourceManager.GetString("SRMProbingDialogBox_WindowDescription", resourceCulture);
            }
        }
        
        public static string SRMProbingDialogBox_WindowTitle {
            get {
                return ResourceManager.GetString("SRMProbingDialogBox_WindowTitle", resourceCulture);
            }
        }
        
        public static string SRMProbingStatus_Complete {
            get {
                return ResourceManager.GetString("SRMProbingStatus_Complete", resourceCulture);
            }
        }
        
        public static string SRMProbingStatus_Ready {
            get {
                return ResourceManager.GetString("SRMProbingStatus_Ready", resourceCulture);
            }
        }
        
        public static string SRMProbingStatus_Running {
            get {
                return ResourceManager.GetString("SRMProbingStatus_Running", resourceCulture);
            }
        }
        
        public static string SRMProbingStatus_ServiceNotReady {
            get {
                return ResourceManager.GetString("SRMProbingStatus_ServiceNotReady", resourceCulture);
            }
        }
        
        public static string SRMProbingStatus_Unknown {
            get {
                return ResourceManager.GetString("SRMProbingStatus_Unknown", resourceCulture);
            }
        }
        
        public static string StackedColumn {
            get {
                return ResourceManager.GetString("StackedColumn", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string String {
            get {
                return ResourceManager.GetString("String", resourceCulture);
            }
        }
        
        public static string String_AboutToolTip {
            get {
                return ResourceManager.GetString("String_AboutToolTip", resourceCulture);
            }
        }
        
        public static string String_AllNodes {
            get {
                return ResourceManager.GetString("String_AllNodes", resourceCulture);
            }
        }
        
        public static string String_PellaRa {
            get {
                return ResourceManager.GetString("String_PellaRa", resourceCulture);
            }
        }
        
        public static string String_By {
            get {
                return ResourceManager.GetString("String_By", resourceCulture);
            }
        }
        
        public static string String_NoData {
            get {
                return ResourceManager.GetString("String_NoData", resourceCulture);
            }
        }
        
        public static string String_ProductName {
            get {
                return ResourceManager.GetString("String_ProductName", resourceCulture);
            }
        }
        
        public static string String_RefreshToolTip {
            get {
                return ResourceManager.GetString("String_RefreshToolTip", resourceCulture);
            }
        }
        
        public static string String_ServicePack {
            get {
                return ResourceManager.GetString("String_ServicePack", resourceCulture);
            }
        }
        
        public static string SuccessCounts {
            get {
                return ResourceManager.GetString("SuccessCounts", resourceCulture);
            }
        }
        
        public static string Successful {
            get {
                return ResourceManager.GetString("Successful", resourceCulture);
            }
        }
        
        public static string Table_ShowAll {
            get {
                return ResourceManager.GetString("Table_ShowAll", resourceCulture);
            }
        }
        
        public static string TableColumn_AllBackupSessionsEncrypted {
            get {
                return ResourceManager.GetString("TableColumn_AllBackupSessionsEncrypted", resourceCulture);
            }
        }
        
        public static string TableColumn_Category {
            get {
                return ResourceManager.GetString("TableColumn_Category", resourceCulture);
            }
        }
        
        public static string TableColumn_Count {
            get {
                return ResourceManager.GetString("TableColumn_Count", resourceCulture);
            }
        }
        
        public static string TableColumn_CPUSpeed {
            get {
                return ResourceManager.GetString("TableColumn_CPUSpeed", resourceCulture);
            }
        }
        
        public static string TableColumn_Details {
            get {
                return ResourceManager.GetString("TableColumn_Details", resourceCulture);
            }
        }
        
        public static string TableColumn_DiskManufacturer {
            get {
                return ResourceManager.GetString("TableColumn_DiskManufacturer", resourceCulture);
            }
        }
        
        public static string TableColumn_DiskName {
            get {
                return ResourceManager.GetString("TableColumn_DiskName", resourceCulture);
            }
        }
        
        public static string TableColumn_Disks {
            get {
                return ResourceManager.GetString("TableColumn_Disks", resourceCulture);
            }
        }
        
        public static string TableColumn_DiskSize {
            get {
                return ResourceManager.GetString("TableColumn_DiskSize", resourceCulture);
            }
        }
        
        public static string TableColumn_DiskThroughput {
            get {
                return ResourceManager.GetString("TableColumn_DiskThroughput", resourceCulture);
            }
        }
        
        public static string TableColumn_DiskType {
            get {
                return ResourceManager.GetString("TableColumn_DiskType", resourceCulture);
            }
        }
        
        public static string TableColumn_DriverVersion {
            get {
                return ResourceManager.GetString("TableColumn_DriverVersion", resourceCulture);
            }
        }
        
        public static string TableColumn_EncrAtAgent {
            get {
                return ResourceManager.GetString("TableColumn_EncrAtAgent", resourceCulture);
            }
        }
        
        public static string TableColumn_EncrAtServerDuringBackup {
            get {
                return ResourceManager.GetString("TableColumn_EncrAtServerDuringBackup", resourceCulture);
            }
        }
        
        public static string TableColumn_EncrAtServerDuringMigration {
            get {
                return ResourceManager.GetString("TableColumn_EncrAtServerDuringMigration", resourceCulture);
            }
        }
        
        public static string TableColumn_ExcludePattern {
            get {
                return ResourceManager.GetString("TableColumn_ExcludePattern", resourceCulture);
            }
        }
        
        public static string TableColumn_L2Cache {
            get {
                return ResourceManager.GetString("TableColumn_L2Cache", resourceCulture);
            }
        }
        
        public static string TableColumn_MACAddress {
            get {
                return ResourceManager.GetString("TableColumn_MACAddress", resourceCulture);
            }
        }
        
        public static string TableColumn_Manufacturer {
            get {
                return ResourceManager.GetString("TableColumn_Manufacturer", resourceCulture);
            }
        }
        
        public static string TableColumn_MemoryManufacturer {
            get {
                return ResourceManager.GetString("TableColumn_MemoryManufacturer", resourceCulture);
            }
        }
        
        public static string TableColumn_MemorySize {
            get {
                return ResourceManager.GetString("TableColumn_MemorySize", resourceCulture);
            }
        }
        
        public static string TableColumn_NIC {
            get {
                return ResourceManager.GetString("TableColumn_NIC", resourceCulture);
            }
        }
        
        public static string TableColumn_NICSpeed {
            get {
                return ResourceManager.GetString("TableColumn_NICSpeed", resourceCulture);
            }
        }
        
        public static string TableColumn_NodeName {
            get {
                return ResourceManager.GetString("TableColumn_NodeName", resourceCulture);
            }
        }
        
        public static string TableColumn_NumberOfVolumes {
            get {
                return ResourceManager.GetString("TableColumn_NumberOfVolumes", resourceCulture);
            }
        }
        
        public static string TableColumn_OffSite {
            get {
                return ResourceManager.GetString("TableColumn_OffSite", resourceCulture);
            }
        }
        
        public static string TableColumn_OnSite {
            get {
                return ResourceManager.GetString("TableColumn_OnSite", resourceCulture);
            }
        }
        
        public static string TableColumn_OS {
            get {
                return ResourceManager.GetString("TableColumn_OS", resourceCulture);
            }
        }
        
        public static string TableColumn_OSLanguage {
            get {
                return ResourceManager.GetString("TableColumn_OSLanguage", resourceCulture);
            }
        }
        
        public static string TableColumn_OSManufacture {
            get {
                return ResourceManager.GetString("TableColumn_OSManufacture", resourceCulture);
            }
        }
        
        public static string TableColumn_OSName {
            get {
                return ResourceManager.GetString("TableColumn_OSName", resourceCulture);
            }
        }
        
        public static string TableColumn_OSVersion {
            get {
                return ResourceManager.GetString("TableColumn_OSVersion", resourceCulture);
            }
        }
        
        public static string TableColumn_PhysicalMachine {
            get {
                return ResourceManager.GetString("TableColumn_PhysicalMachine", resourceCulture);
            }
        }
        
        public static string TableColumn_PollTime {
            get {
                return ResourceManager.GetString("TableColumn_PollTime", resourceCulture);
            }
        }
        
        public static string TableColumn_Proxy {
            get {
                return ResourceManager.GetString("TableColumn_Proxy", resourceCulture);
            }
        }
        
        public static string TableColumn_RememberPasswordInDB {
            get {
                return ResourceManager.GetString("TableColumn_RememberPasswordInDB", resourceCulture);
            }
        }
        
        public static string TableColumn_ServicePackVersion {
            get {
                return ResourceManager.GetString("TableColumn_ServicePackVersion", resourceCulture);
            }
        }
        
        public static string TableColumn_SessionPasswordProtected {
            get {
                return ResourceManager.GetString("TableColumn_SessionPasswordProtected", resourceCulture);
            }
        }
        
        public static string TableColumn_Slots {
            get {
                return ResourceManager.GetString("TableColumn_Slots", resourceCulture);
            }
        }
        
        public static string TableColumn_Speed {
            get {
                return ResourceManager.GetString("TableColumn_Speed", resourceCulture);
            }
        }
        
        public static string TableColumn_Status {
            get {
                return ResourceManager.GetString("TableColumn_Status", resourceCulture);
            }
        }
        
        public static string TableColumn_SystemDevice {
            get {
                return ResourceManager.GetString("TableColumn_SystemDevice", resourceCulture);
            }
        }
        
        public static string TableColumn_SystemDirectory {
            get {
                return ResourceManager.GetString("TableColumn_SystemDirectory", resourceCulture);
            }
        }
        
        public static string TableColumn_TapeName {
            get {
                return ResourceManager.GetString("TableColumn_TapeName", resourceCulture);
            }
        }
        
        public static string TableColumn_TapeRandomID {
            get {
                return ResourceManager.GetString("TableColumn_TapeRandomID", resourceCulture);
            }
        }
        
        public static string TableColumn_UnusedSpace {
            get {
                return ResourceManager.GetString("TableColumn_UnusedSpace", resourceCulture);
            }
        }
        
        public static string TableColumn_UsedSpace {
            get {
                return ResourceManager.GetString("TableColumn_UsedSpace", resourceCulture);
            }
        }
        
        public static string TableColumn_VirtualCenter {
            get {
                return ResourceManager.GetString("TableColumn_VirtualCenter", resourceCulture);
            }
        }
        
        public static string TableColumn_VMBackupType {
            get {
                return ResourceManager.GetString("TableColumn_VMBackupType", resourceCulture);
            }
        }
        
        public static string TableColumn_VMLastBackupStatus {
            get {
                return ResourceManager.GetString("TableColumn_VMLastBackupStatus", resourceCulture);
            }
        }
        
        public static string TableColumn_VMName {
            get {
                return ResourceManager.GetString("TableColumn_VMName", resourceCulture);
            }
        }
        
        public static string TableColumn_VMRecoveryType {
            get {
                return ResourceManager.GetString("TableColumn_VMRecoveryType", resourceCulture);
            }
        }
        
        public static string TableColumn_VMType {
            get {
                return ResourceManager.GetString("TableColumn_VMType", resourceCulture);
            }
        }
        
        public static string TableColumn_VolumeNames {
            get {
                return ResourceManager.GetString("TableColumn_VolumeNames", resourceCulture);
            }
        }
        
        public static string TableColumn_Volumes {
            get {
                return ResourceManager.GetString("TableColumn_Volumes", resourceCulture);
            }
        }
        
        public static string TableStatus_NoData {
            get {
                return ResourceManager.GetString("TableStatus_NoData", resourceCulture);
            }
        }
        
        public static string TableStatus_NoData_Job {
            get {
                return ResourceManager.GetString("TableStatus_NoData_Job", resourceCulture);
            }
        }
        
        public static string TableStatus_NoData_Node {
            get {
                return ResourceManager.GetString("TableStatus_NoData_Node", resourceCulture);
            }
        }
        
        public static string TableStatus_RetrievingData {
            get {
                return ResourceManager.GetString("TableStatus_RetrievingData", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_Description {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_Description", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_IsOnsite {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_IsOnsite", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_Legend_ToolTip_Unknown {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_Legend_ToolTip_Unknown", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_Legend_ToolTip_WithEncryptedSessions {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_Legend_ToolTip_WithEncryptedSessions", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_Legend_ToolTip_WithoutEncryptedSessions {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_Legend_ToolTip_WithoutEncryptedSessions", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_Legend_Unknown {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_Legend_Unknown", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_Legend_WithEncryptedSessions {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_Legend_WithEncryptedSessions", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_Legend_WithoutEncryptedSessions {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_Legend_WithoutEncryptedSessions", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_PasswordOnlySessions {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_PasswordOnlySessions", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_RandomID {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_RandomID", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_SequenceNumber {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_SequenceNumber", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_SerialNumber {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_SerialNumber", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_SessionCount {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_SessionCount", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_SessionsEncryptedAtAgent {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_SessionsEncryptedAtAgent", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_SessionsEncryptedByAtServer {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_SessionsEncryptedByAtServer", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_TapeName {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_TapeName", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_TapesWithEncryptedSessions {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_TapesWithEncryptedSessions", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_TapesWithoutEncryptedSessions {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_TapesWithoutEncryptedSessions", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_Title {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_Title", resourceCulture);
            }
        }
        
        public static string TapesEncryptionStatusReport_TotalSessions {
            get {
                return ResourceManager.GetString("TapesEncryptionStatusReport_TotalSessions", resourceCulture);
            }
        }
        
        public static string Throughput {
            get {
                return ResourceManager.GetString("Throughput", resourceCulture);
            }
        }
        
        public static string TierName_AllTiers {
            get {
                return ResourceManager.GetString("TierName_AllTiers", resourceCulture);
            }
        }
        
        public static string TierName_Tier0 {
            get {
                return ResourceManager.GetString("TierName_Tier0", resourceCulture);
            }
        }
        
        public static string TierName_Tier1 {
            get {
                return ResourceManager.GetString("TierName_Tier1", resourceCulture);
            }
        }
        
        public static string TierName_Tier2 {
            get {
                return ResourceManager.GetString("TierName_Tier2", resourceCulture);
            }
        }
        
        public static string TierName_Tier3 {
            get {
                return ResourceManager.GetString("TierName_Tier3", resourceCulture);
            }
        }
        
        public static string ToolbarButton_ConfigureSRM {
            get {
                return ResourceManager.GetString("ToolbarButton_ConfigureSRM", resourceCulture);
            }
        }
        
        public static string ToolbarButton_ScheduleEmails {
            get {
                return ResourceManager.GetString("ToolbarButton_ScheduleEmails", resourceCulture);
            }
        }
        
        public static string ToolTip_Cancelled {
            get {
                return ResourceManager.GetString("ToolTip_Cancelled", resourceCulture);
            }
        }
        
        public static string Tooltip_CollapseFooter {
            get {
                return ResourceManager.GetString("Tooltip_CollapseFooter", resourceCulture);
            }
        }
        
        public static string ToolTip_ConfigureSRM {
            get {
                return ResourceManager.GetString("ToolTip_ConfigureSRM", resourceCulture);
            }
        }
        
        public static string Tooltip_ExpandFooter {
            get {
                return ResourceManager.GetString("Tooltip_ExpandFooter", resourceCulture);
            }
        }
        
        public static string ToolTip_Failed {
            get {
                return ResourceManager.GetString("ToolTip_Failed", resourceCulture);
            }
        }
        
        public static string ToolTip_Format_IntegerRange {
            get {
                return ResourceManager.GetString("ToolTip_Format_IntegerRange", resourceCulture);
            }
        }
        
        public static string ToolTip_Incompleted {
            get {
                return ResourceManager.GetString("ToolTip_Incompleted", resourceCulture);
            }
        }
        
        public static string ToolTip_NodeStatus_Cancelled {
            get {
                return ResourceManager.GetString("ToolTip_NodeStatus_Cancelled", resourceCulture);
            }
        }
        
        public static string ToolTip_NodeStatus_Failed {
            get {
                return ResourceManager.GetString("ToolTip_NodeStatus_Failed", resourceCulture);
            }
        }
        
        public static string ToolTip_NodeStatus_Incompleted {
            get {
                return ResourceManager.GetString("ToolTip_NodeStatus_Incompleted", resourceCulture);
            }
        }
        
        public static string ToolTip_NodeStatus_NotAttempted {
            get {
                return ResourceManager.GetString("ToolTip_NodeStatus_NotAttempted", resourceCulture);
            }
        }
        
        public static string ToolTip_NodeStatus_Successful {
            get {
                return ResourceManager.GetString("ToolTip_NodeStatus_Successful", resourceCulture);
            }
        }
        
        public static string ToolTip_NodeTierBox {
            get {
                return ResourceManager.GetString("ToolTip_NodeTierBox", resourceCulture);
            }
        }
        
        public static string ToolTip_NotAttempted {
            get {
                return ResourceManager.GetString("ToolTip_NotAttempted", resourceCulture);
            }
        }
        
        public static string ToolTip_NoteNamePatternBox {
            get {
                return ResourceManager.GetString("ToolTip_NoteNamePatternBox", resourceCulture);
            }
        }
        
        public static string ToolTip_ScheduleEmails {
            get {
                return ResourceManager.GetString("ToolTip_ScheduleEmails", resourceCulture);
            }
        }
        
        public static string ToolTip_Successful {
            get {
                return ResourceManager.GetString("ToolTip_Successful", resourceCulture);
            }
        }
        
        public static string Tooltips_AppFilter {
            get {
                return ResourceManager.GetString("Tooltips_AppFilter", resourceCulture);
            }
        }
        
        public static string Tooltips_AppStatusFilter {
            get {
                return ResourceManager.GetString("Tooltips_AppStatusFilter", resourceCulture);
            }
        }
        
        public static string Tooltips_Apptrend_Application {
            get {
                return ResourceManager.GetString("Tooltips_Apptrend_Application", resourceCulture);
            }
        }
        
        public static string Tooltips_Apptrend_Forecast {
            get {
                return ResourceManager.GetString("Tooltips_Apptrend_Forecast", resourceCulture);
            }
        }
        
        public static string Tooltips_Duration_1month {
            get {
                return ResourceManager.GetString("Tooltips_Duration_1month", resourceCulture);
            }
        }
        
        public static string Tooltips_Duration_1year {
            get {
                return ResourceManager.GetString("Tooltips_Duration_1year", resourceCulture);
            }
        }
        
        public static string Tooltips_Duration_3months {
            get {
                return ResourceManager.GetString("Tooltips_Duration_3months", resourceCulture);
            }
        }
        
        public static string Tooltips_Duration_3years {
            get {
                return ResourceManager.GetString("Tooltips_Duration_3years", resourceCulture);
            }
        }
        
        public static string Tooltips_Duration_6months {
            get {
                return ResourceManager.GetString("Tooltips_Duration_6months", resourceCulture);
            }
        }
        
        public static string Tooltips_NodeLargest_By {
            get {
                return ResourceManager.GetString("Tooltips_NodeLargest_By", resourceCulture);
            }
        }
        
        public static string Tooltips_NodeLargest_Top {
            get {
                return ResourceManager.GetString("Tooltips_NodeLargest_Top", resourceCulture);
            }
        }
        
        public static string Tooltips_ShowHistory {
            get {
                return ResourceManager.GetString("Tooltips_ShowHistory", resourceCulture);
            }
        }
        
        public static string Tooltips_ShowProtectedApp {
            get {
                return ResourceManager.GetString("Tooltips_ShowProtectedApp", resourceCulture);
            }
        }
        
        public static string Tooltips_Viewmode_All {
            get {
                return ResourceManager.GetString("Tooltips_Viewmode_All", resourceCulture);
            }
        }
        
        public static string Tooltips_Viewmode_Custom {
            get {
                return ResourceManager.GetString("Tooltips_Viewmode_Custom", resourceCulture);
            }
        }
        
        public static string Tooltips_Viewmode_Day {
            get {
                return ResourceManager.GetString("Tooltips_Viewmode_Day", resourceCulture);
            }
        }
        
        public static string Tooltips_Viewmode_Month {
            get {
                return ResourceManager.GetString("Tooltips_Viewmode_Month", resourceCulture);
            }
        }
        
        public static string Tooltips_Viewmode_Week {
            get {
                return ResourceManager.GetString("Tooltips_Viewmode_Week", resourceCulture);
            }
        }
        
        public static string Tooltips_Viewmode_Year {
            get {
                return ResourceManager.GetString("Tooltips_Viewmode_Year", resourceCulture);
            }
        }
        
        public static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }
        
        public static string TopBackupFailedNdPrint_NodeName {
            get {
                return ResourceManager.GetString("TopBackupFailedNdPrint_NodeName", resourceCulture);
            }
        }
        
        public static string TopBackupFailedNdRepDesc {
            get {
                return ResourceManager.GetString("TopBackupFailedNdRepDesc", resourceCulture);
            }
        }
        
        public static string TopBackupFailedNdRepTitle {
            get {
                return ResourceManager.GetString("TopBackupFailedNdRepTitle", resourceCulture);
            }
        }
        
        public static string TopFastestNdRepDesc {
            get {
                return ResourceManager.GetString("TopFastestNdRepDesc", resourceCulture);
            }
        }
    }
}

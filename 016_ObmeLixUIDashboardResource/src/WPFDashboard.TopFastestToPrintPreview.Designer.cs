namespace ObmeLix.UI.Dashboard.Resource
{
    using System;
    
    
    public partial class WPFDashboard {
        
        public static string TopFastestNdRepTitle {
            get {
                return ResourceManager.GetString("TopFastestNdRepTitle", resourceCulture);
            }
        }
        
        public static string TopFastestOrSlowestNdRepDesc {
            get {
                return ResourceManager.GetString("TopFastestOrSlowestNdRepDesc", resourceCulture);
            }
        }
        
        public static string TopFastestOrSlowestNdRepTitle {
            get {
                return ResourceManager.GetString("TopFastestOrSlowestNdRepTitle", resourceCulture);
            }
        }
        
        public static string TopNodesWithLargestUnchangedFile_CSV {
            get {
                return ResourceManager.GetString("TopNodesWithLargestUnchangedFile_CSV", resourceCulture);
            }
        }
        
        public static string TopNodesWithLargestUnchangedFile_Desc {
            get {
                return ResourceManager.GetString("TopNodesWithLargestUnchangedFile_Desc", resourceCulture);
            }
        }
        
        public static string TopNodesWithLargestUnchangedFile_Title {
            get {
                return ResourceManager.GetString("TopNodesWithLargestUnchangedFile_Title", resourceCulture);
            }
        }
        
        public static string TopNodesWithLargestUnchangedFileReport_Name {
            get {
                return ResourceManager.GetString("TopNodesWithLargestUnchangedFileReport_Name", resourceCulture);
            }
        }
        
        public static string TopSlowestNdRepDesc {
            get {
                return ResourceManager.GetString("TopSlowestNdRepDesc", resourceCulture);
            }
        }
        
        public static string TopSlowestNdRepTitle {
            get {
                return ResourceManager.GetString("TopSlowestNdRepTitle", resourceCulture);
            }
        }
        
        public static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        public static string TotalArchiveSizeReport_Desc {
            get {
                return ResourceManager.GetString("TotalArchiveSizeReport_Desc", resourceCulture);
            }
        }
        
        public static string TotalArchiveSizeReport_Title {
            get {
                return ResourceManager.GetString("TotalArchiveSizeReport_Title", resourceCulture);
            }
        }
        
        public static string TotalTimeInMin {
            get {
                return ResourceManager.GetString("TotalTimeInMin", resourceCulture);
            }
        }
        
        public static string UnchangedFile_DurationOfUnchangedFile {
            get {
                return ResourceManager.GetString("UnchangedFile_DurationOfUnchangedFile", resourceCulture);
            }
        }
        
        public static string UnchangedFile_LastFullBackupTime {
            get {
                return ResourceManager.GetString("UnchangedFile_LastFullBackupTime", resourceCulture);
            }
        }
        
        public static string UnchangedFile_UnchangedFilesCount {
            get {
                return ResourceManager.GetString("UnchangedFile_UnchangedFilesCount", resourceCulture);
            }
        }
        
        public static string UnchangedFile_UnchangedFilesTotalSize {
            get {
                return ResourceManager.GetString("UnchangedFile_UnchangedFilesTotalSize", resourceCulture);
            }
        }
        
        public static string UnchangedFile_Volume {
            get {
                return ResourceManager.GetString("UnchangedFile_Volume", resourceCulture);
            }
        }
        
        public static string UnhandledExceptionBox_Continue {
            get {
                return ResourceManager.GetString("UnhandledExceptionBox_Continue", resourceCulture);
            }
        }
        
        public static string UnhandledExceptionBox_Description {
            get {
                return ResourceManager.GetString("UnhandledExceptionBox_Description", resourceCulture);
            }
        }
        
        public static string UnhandledExceptionBox_Quit {
            get {
                return ResourceManager.GetString("UnhandledExceptionBox_Quit", resourceCulture);
            }
        }
        
        public static string UnhandledExceptionBox_Title {
            get {
                return ResourceManager.GetString("UnhandledExceptionBox_Title", resourceCulture);
            }
        }
        
        public static string Unlimited {
            get {
                return ResourceManager.GetString("Unlimited", resourceCulture);
            }
        }
        
        public static string Utilization_DayMode {
            get {
                return ResourceManager.GetString("Utilization_DayMode", resourceCulture);
            }
        }
        
        public static string Utilization_DayMode_Tooltip {
            get {
                return ResourceManager.GetString("Utilization_DayMode_Tooltip", resourceCulture);
            }
        }
        
        public static string Utilization_WeekMode {
            get {
                return ResourceManager.GetString("Utilization_WeekMode", resourceCulture);
            }
        }
        
        public static string Utilization_WeekMode_Tooltip {
            get {
                return ResourceManager.GetString("Utilization_WeekMode_Tooltip", resourceCulture);
            }
        }
        
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        public static string Visualization_AgentGroup_GroupTitleFormat {
            get {
                return ResourceManager.GetString("Visualization_AgentGroup_GroupTitleFormat", resourceCulture);
            }
        }
        
        public static string Visualization_AgentGroup_Label_BackupServer {
            get {
                return ResourceManager.GetString("Visualization_AgentGroup_Label_BackupServer", resourceCulture);
            }
        }
        
        public static string Visualization_AgentGroup_Label_IP {
            get {
                return ResourceManager.GetString("Visualization_AgentGroup_Label_IP", resourceCulture);
            }
        }
        
        public static string Visualization_AgentGroup_Label_LastBackupServer {
            get {
                return ResourceManager.GetString("Visualization_AgentGroup_Label_LastBackupServer", resourceCulture);
            }
        }
        
        public static string Visualization_AgentGroup_Label_LastBackupStatus {
            get {
                return ResourceManager.GetString("Visualization_AgentGroup_Label_LastBackupStatus", resourceCulture);
            }
        }
        
        public static string Visualization_AgentGroup_Label_Name {
            get {
                return ResourceManager.GetString("Visualization_AgentGroup_Label_Name", resourceCulture);
            }
        }
        
        public static string Visualization_AgentGroup_Label_Status {
            get {
                return ResourceManager.GetString("Visualization_AgentGroup_Label_Status", resourceCulture);
            }
        }
        
        public static string Visualization_BackupInfo_NotBackedUp {
            get {
                return ResourceManager.GetString("Visualization_BackupInfo_NotBackedUp", resourceCulture);
            }
        }
        
        public static string Visualization_Common_NotAvailable {
            get {
                return ResourceManager.GetString("Visualization_Common_NotAvailable", resourceCulture);
            }
        }
        
        public static string Visualization_DetailsWindow_BackupInformation {
            get {
                return ResourceManager.GetString("Visualization_DetailsWindow_BackupInformation", resourceCulture);
            }
        }
        
        public static string Visualization_DetailsWindow_Button_Close {
            get {
                return ResourceManager.GetString("Visualization_DetailsWindow_Button_Close", resourceCulture);
            }
        }
        
        public static string Visualization_DetailsWindow_DeviceInformation {
            get {
                return ResourceManager.GetString("Visualization_DetailsWindow_DeviceInformation", resourceCulture);
            }
        }
        
        public static string Visualization_DetailsWindow_NodeInformation {
            get {
                return ResourceManager.GetString("Visualization_DetailsWindow_NodeInformation", resourceCulture);
            }
        }
        
        public static string Visualization_DetailsWindow_RelatedReports {
            get {
                return ResourceManager.GetString("Visualization_DetailsWindow_RelatedReports", resourceCulture);
            }
        }
        
        public static string Visualization_DetailsWindow_ServerInformation {
            get {
                return ResourceManager.GetString("Visualization_DetailsWindow_ServerInformation", resourceCulture);
            }
        }
        
        public static string Visualization_DetailsWindow_VMInformation {
            get {
                return ResourceManager.GetString("Visualization_DetailsWindow_VMInformation", resourceCulture);
            }
        }
        
        public static string Visualization_DetailsWindow_WindowTitle {
            get {
                return ResourceManager.GetString("Visualization_DetailsWindow_WindowTitle", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_ItemSeparator {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_ItemSeparator", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_Label_ConnectedServers {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_Label_ConnectedServers", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_Label_DeviceInformation {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_Label_DeviceInformation", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_Label_FirmwareVersion {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_Label_FirmwareVersion", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_Label_GroupName {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_Label_GroupName", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_Label_NumberOfDrives {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_Label_NumberOfDrives", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_Label_NumberOfSlots {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_Label_NumberOfSlots", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_Label_ProductName {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_Label_ProductName", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_Label_SCSICompliance {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_Label_SCSICompliance", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_Label_SerialNo {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_Label_SerialNo", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_Label_Vendor {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_Label_Vendor", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_SCSICompliance_NA {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_SCSICompliance_NA", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_SCSICompliance_SCSI_I {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_SCSICompliance_SCSI_I", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_SCSICompliance_SCSI_II {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_SCSICompliance_SCSI_II", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceDetails_SCSICompliance_SCSI_III {
            get {
                return ResourceManager.GetString("Visualization_DeviceDetails_SCSICompliance_SCSI_III", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceGroupControl_Group {
            get {
                return ResourceManager.GetString("Visualization_DeviceGroupControl_Group", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceGroupControl_Label_NASDevices {
            get {
                return ResourceManager.GetString("Visualization_DeviceGroupControl_Label_NASDevices", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceGroupControl_Label_SANDevices {
            get {
                return ResourceManager.GetString("Visualization_DeviceGroupControl_Label_SANDevices", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceGroupControl_Label_TotalDevices {
            get {
                return ResourceManager.GetString("Visualization_DeviceGroupControl_Label_TotalDevices", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_CloudDevice {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_CloudDevice", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_CloudDevice_Plural {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_CloudDevice_Plural", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_DeduplicationDevice {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_DeduplicationDevice", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_DeduplicationDevice_Plural {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_DeduplicationDevice_Plural", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_FileSystemDevice {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_FileSystemDevice", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_FileSystemDevice_Plural {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_FileSystemDevice_Plural", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_OpticalDrive {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_OpticalDrive", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_OpticalDrive_Plural {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_OpticalDrive_Plural", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_OpticalLibrary {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_OpticalLibrary", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_OpticalLibrary_Plural {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_OpticalLibrary_Plural", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_RAID {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_RAID", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_RAID_Plural {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_RAID_Plural", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_Removable {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_Removable", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_Removable_Plural {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_Removable_Plural", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_Stacker {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_Stacker", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_Stacker_Plural {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_Stacker_Plural", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_TapeDevice {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_TapeDevice", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_TapeDevice_Plural {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_TapeDevice_Plural", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_TapeLibrary {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_TapeLibrary", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_TapeLibrary_Plural {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_TapeLibrary_Plural", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_UnknownDevice {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_UnknownDevice", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceType_UnknownDevice_Plural {
            get {
                return ResourceManager.GetString("Visualization_DeviceType_UnknownDevice_Plural", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceView_FilterLabel_DeviceCategory {
            get {
                return ResourceManager.GetString("Visualization_DeviceView_FilterLabel_DeviceCategory", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceView_FilterValue_DeviceCategory_LANDevices {
            get {
                return ResourceManager.GetString("Visualization_DeviceView_FilterValue_DeviceCategory_LANDevices", resourceCulture);
            }
        }
        
        public static string Visualization_DeviceView_FilterValue_DeviceCategory_SANDevices {
            get {
                return ResourceManager.GetString("Visualization_DeviceView_FilterValue_DeviceCategory_SANDevices", resourceCulture);
            }
        }
        
        public static string Visualization_DomainControl_Domain {
            get {
                return ResourceManager.GetString("Visualization_DomainControl_Domain", resourceCulture);
            }
        }
        
        public static string Visualization_ErrorMessageTitle {
            get {
                return ResourceManager.GetString("Visualization_ErrorMessageTitle", resourceCulture);
            }
        }
        
        public static string Visualization_ESXGroupControl_ESXServer {
            get {
                return ResourceManager.GetString("Visualization_ESXGroupControl_ESXServer", resourceCulture);
            }
        }
        
        public static string Visualization_ESXGroupControl_GroupTitleFormat {
            get {
                return ResourceManager.GetString("Visualization_ESXGroupControl_GroupTitleFormat", resourceCulture);
            }
        }
        
        public static string Visualization_ESXGroupControl_Label_BackupServer {
            get {
                return ResourceManager.GetString("Visualization_ESXGroupControl_Label_BackupServer", resourceCulture);
            }
        }
        
        public static string Visualization_ESXGroupControl_Label_LastBackupServer {
            get {
                return ResourceManager.GetString("Visualization_ESXGroupControl_Label_LastBackupServer", resourceCulture);
            }
        }
        
        public static string Visualization_ESXGroupControl_Label_LastBackupStatus {
            get {
                return ResourceManager.GetString("Visualization_ESXGroupControl_Label_LastBackupStatus", resourceCulture);
            }
        }
        
        public static string Visualization_ESXGroupControl_Label_Name {
            get {
                return ResourceManager.GetString("Visualization_ESXGroupControl_Label_Name", resourceCulture);
            }
        }
        
        public static string Visualization_ESXGroupControl_Label_Status {
            get {
                return ResourceManager.GetString("Visualization_ESXGroupControl_Label_Status", resourceCulture);
            }
        }
        
        public static string Visualization_ESXServerControl_ESX {
            get {
                return ResourceManager.GetString("Visualization_ESXServerControl_ESX", resourceCulture);
            }
        }
        
        public static string Visualization_HyperVGroupControl_GroupTitleFormat {
            get {
                return ResourceManager.GetString("Visualization_HyperVGroupControl_GroupTitleFormat", resourceCulture);
            }
        }
        
        public static string Visualization_HyperVGroupControl_HyperVServer {
            get {
                return ResourceManager.GetString("Visualization_HyperVGroupControl_HyperVServer", resourceCulture);
            }
        }
        
        public static string Visualization_HyperVGroupControl_Label_BackupServer {
            get {
                return ResourceManager.GetString("Visualization_HyperVGroupControl_Label_BackupServer", resourceCulture);
            }
        }
        
        public static string Visualization_HyperVGroupControl_Label_LastBackupServer {
            get {
                return ResourceManager.GetString("Visualization_HyperVGroupControl_Label_LastBackupServer", resourceCulture);
            }
        }
        
        public static string Visualization_HyperVGroupControl_Label_LastBackupStatus {
            get {
                return ResourceManager.GetString("Visualization_HyperVGroupControl_Label_LastBackupStatus", resourceCulture);
            }
        }
        
        public static string Visualization_HyperVGroupControl_Label_Name {
            get {
                return ResourceManager.GetString("Visualization_HyperVGroupControl_Label_Name", resourceCulture);
            }
        }
        
        public static string Visualization_HyperVGroupControl_Label_Status {
            get {
                return ResourceManager.GetString("Visualization_HyperVGroupControl_Label_Status", resourceCulture);
            }
        }
        
        public static string Visualization_HyperVServerControl_HyperVServer {
            get {
                return ResourceManager.GetString("Visualization_HyperVServerControl_HyperVServer", resourceCulture);
            }
        }
        
        public static string Visualization_ItemType_Node {
            get {
                return ResourceManager.GetString("Visualization_ItemType_Node", resourceCulture);
            }
        }
        
        public static string Visualization_ItemType_VMNode {
            get {
                return ResourceManager.GetString("Visualization_ItemType_VMNode", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_Banner_GlobalMode {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_Banner_GlobalMode", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_Banner_LocalMode {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_Banner_LocalMode", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_Button_Print {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_Button_Print", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_Button_Refresh {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_Button_Refresh", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_Domain {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_Domain", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_ErrMsg_FailedToGetBranchInfo {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_ErrMsg_FailedToGetBranchInfo", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_ErrMsg_FailedToSwitchDashboardAgent {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_ErrMsg_FailedToSwitchDashboardAgent", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_Label_Branch {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_Label_Branch", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_Label_GroupNodesBy {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_Label_GroupNodesBy", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_MenuItem_GlobalMode {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_MenuItem_GlobalMode", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_MenuItem_LocalMode {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_MenuItem_LocalMode", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_RadioButtonl_GroupNodesByAgent {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_RadioButtonl_GroupNodesByAgent", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_RadioButtonl_GroupNodesBySubnet {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_RadioButtonl_GroupNodesBySubnet", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_Tooltip_GroupNodesByAgent {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_Tooltip_GroupNodesByAgent", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_Tooltip_GroupNodesBySubnet {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_Tooltip_GroupNodesBySubnet", resourceCulture);
            }
        }
        
        public static string Visualization_MainTopologyControl_Tooltip_ModeSwitcher {
            get {
                return ResourceManager.GetString("Visualization_MainTopologyControl_Tooltip_ModeSwitcher", resourceCulture);
            }
        }
        
        public static string Visualization_NICDetails_ColHeader_IPAddress {
            get {
                return ResourceManager.GetString("Visualization_NICDetails_ColHeader_IPAddress", resourceCulture);
            }
        }
        
        public static string Visualization_NICDetails_ColHeader_Subnet {
            get {
                return ResourceManager.GetString("Visualization_NICDetails_ColHeader_Subnet", resourceCulture);
            }
        }
        
        public static string Visualization_NICDetails_ColHeader_SubnetMask {
            get {
                return ResourceManager.GetString("Visualization_NICDetails_ColHeader_SubnetMask", resourceCulture);
            }
        }
        
        public static string Visualization_NICDetails_Expander_NICDetails {
            get {
                return ResourceManager.GetString("Visualization_NICDetails_Expander_NICDetails", resourceCulture);
            }
        }
        
        public static string Visualization_NICDetails_Label_MACAddress {
            get {
                return ResourceManager.GetString("Visualization_NICDetails_Label_MACAddress", resourceCulture);
            }
        }
        
        public static string Visualization_NICDetails_Label_Speed {
            get {
                return ResourceManager.GetString("Visualization_NICDetails_Label_Speed", resourceCulture);
            }
        }
        
        public static string Visualization_NodeControl_Node {
            get {
                return ResourceManager.GetString("Visualization_NodeControl_Node", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_FailedToGetSRMInfo {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_FailedToGetSRMInfo", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Label_Agents {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Label_Agents", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Label_AgentVersion {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Label_AgentVersion", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Label_BackupInformation {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Label_BackupInformation", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Label_CPUSpeed {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Label_CPUSpeed", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Label_LastBackupServer {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Label_LastBackupServer", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Label_LastBackupStatus {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Label_LastBackupStatus", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Label_NodeInformation {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Label_NodeInformation", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Label_NumOfNICs {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Label_NumOfNICs", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Label_NumOfVolumns {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Label_NumOfVolumns", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Label_OperatingSystem {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Label_OperatingSystem", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Label_Tier {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Label_Tier", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Label_TotalMemory {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Label_TotalMemory", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Loading {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Loading", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_MessageForNodesWithoutSRMInfo {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_MessageForNodesWithoutSRMInfo", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_SRMInfoNotCollected {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_SRMInfoNotCollected", resourceCulture);
            }
        }
        
        public static string Visualization_NodeDetails_Tier {
            get {
                return ResourceManager.GetString("Visualization_NodeDetails_Tier", resourceCulture);
            }
        }
        
        public static string Visualization_NodeSummaryControl_Label_CancelledNodes {
            get {
                return ResourceManager.GetString("Visualization_NodeSummaryControl_Label_CancelledNodes", resourceCulture);
            }
        }
        
        public static string Visualization_NodeSummaryControl_Label_FailedNodes {
            get {
                return ResourceManager.GetString("Visualization_NodeSummaryControl_Label_FailedNodes", resourceCulture);
            }
        }
        
        public static string Visualization_NodeSummaryControl_Label_GrayNodes {
            get {
                return ResourceManager.GetString("Visualization_NodeSummaryControl_Label_GrayNodes", resourceCulture);
            }
        }
        
        public static string Visualization_NodeSummaryControl_Label_GreenNodes {
            get {
                return ResourceManager.GetString("Visualization_NodeSummaryControl_Label_GreenNodes", resourceCulture);
            }
        }
        
        public static string Visualization_NodeSummaryControl_Label_IncompleteNodes {
            get {
                return ResourceManager.GetString("Visualization_NodeSummaryControl_Label_IncompleteNodes", resourceCulture);
            }
        }
        
        public static string Visualization_NodeSummaryControl_Label_NotAttemptedNodes {
            get {
                return ResourceManager.GetString("Visualization_NodeSummaryControl_Label_NotAttemptedNodes", resourceCulture);
            }
        }
        
        public static string Visualization_NodeSummaryControl_Label_NotBackedUpNodes {
            get {
                return ResourceManager.GetString("Visualization_NodeSummaryControl_Label_NotBackedUpNodes", resourceCulture);
            }
        }
        
        public static string Visualization_NodeSummaryControl_Label_RedNodes {
            get {
                return ResourceManager.GetString("Visualization_NodeSummaryControl_Label_RedNodes", resourceCulture);
            }
        }
        
        public static string Visualization_NodeSummaryControl_Label_SubnetGroups {
            get {
                return ResourceManager.GetString("Visualization_NodeSummaryControl_Label_SubnetGroups", resourceCulture);
            }
        }
        
        public static string Visualization_NodeSummaryControl_Label_SuccessfulNodes {
            get {
                return ResourceManager.GetString("Visualization_NodeSummaryControl_Label_SuccessfulNodes", resourceCulture);
            }
        }
        
        public static string Visualization_NodeSummaryControl_Label_TotalNodes {
            get {
                return ResourceManager.GetString("Visualization_NodeSummaryControl_Label_TotalNodes", resourceCulture);
            }
        }
        
        public static string Visualization_NodeSummaryControl_Label_YellowNodes {
            get {
                return ResourceManager.GetString("Visualization_NodeSummaryControl_Label_YellowNodes", resourceCulture);
            }
        }
        
        public static string Visualization_NodeSummaryControl_Title_Subnet {
            get {
                return ResourceManager.GetString("Visualization_NodeSummaryControl_Title_Subnet", resourceCulture);
            }
        }
        
        public static string Visualization_NodesView_FilterLabel_GroupNodesBy {
            get {
                return ResourceManager.GetString("Visualization_NodesView_FilterLabel_GroupNodesBy", resourceCulture);
            }
        }
        
        public static string Visualization_Print_ErrMsg_NoPrinterInstalled {
            get {
                return ResourceManager.GetString("Visualization_Print_ErrMsg_NoPrinterInstalled", resourceCulture);
            }
        }
        
        public static string Visualization_Print_MsgBoxTitle {
            get {
                return ResourceManager.GetString("Visualization_Print_MsgBoxTitle", resourceCulture);
            }
        }
        
        public static string Visualization_PrintPreviewWindow_Button_Cancel {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_Button_Cancel", resourceCulture);
            }
        }
    }
}

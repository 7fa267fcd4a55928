namespace ObmeLix.UI.Dashboard.Resource {
    public partial class WPFDashboard {
        
        public static string Visualization_PrintPreviewWindow_Button_PageSetup {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_Button_PageSetup", resourceCulture);
            }
        }
        
        public static string Visualization_PrintPreviewWindow_Button_Print {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_Button_Print", resourceCulture);
            }
        }
        
        public static string Visualization_PrintPreviewWindow_Label_Orientation {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_Label_Orientation", resourceCulture);
            }
        }
        
        public static string Visualization_PrintPreviewWindow_Label_PaperSize {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_Label_PaperSize", resourceCulture);
            }
        }
        
        public static string Visualization_PrintPreviewWindow_Label_PrintContent {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_Label_PrintContent", resourceCulture);
            }
        }
        
        public static string Visualization_PrintPreviewWindow_Orientation_Landscape {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_Orientation_Landscape", resourceCulture);
            }
        }
        
        public static string Visualization_PrintPreviewWindow_Orientation_Portrait {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_Orientation_Portrait", resourceCulture);
            }
        }
        
        public static string Visualization_PrintPreviewWindow_PrintTaskDescription {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_PrintTaskDescription", resourceCulture);
            }
        }
        
        public static string Visualization_PrintPreviewWindow_RadioButton_CurrentlyViewing {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_RadioButton_CurrentlyViewing", resourceCulture);
            }
        }
        
        public static string Visualization_PrintPreviewWindow_RadioButton_TheWholeGraph {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_RadioButton_TheWholeGraph", resourceCulture);
            }
        }
        
        public static string Visualization_PrintPreviewWindow_Unit_CM {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_Unit_CM", resourceCulture);
            }
        }
        
        public static string Visualization_PrintPreviewWindow_Unit_IN {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_Unit_IN", resourceCulture);
            }
        }
        
        public static string Visualization_PrintPreviewWindow_WindowTitle {
            get {
                return ResourceManager.GetString("Visualization_PrintPreviewWindow_WindowTitle", resourceCulture);
            }
        }
        
        public static string Visualization_ReportsWindow_Button_Close {
            get {
                return ResourceManager.GetString("Visualization_ReportsWindow_Button_Close", resourceCulture);
            }
        }
        
        public static string Visualization_ReportsWindow_ItemName {
            get {
                return ResourceManager.GetString("Visualization_ReportsWindow_ItemName", resourceCulture);
            }
        }
        
        public static string Visualization_ReportsWindow_Reports {
            get {
                return ResourceManager.GetString("Visualization_ReportsWindow_Reports", resourceCulture);
            }
        }
        
        public static string Visualization_SANControl_SAN {
            get {
                return ResourceManager.GetString("Visualization_SANControl_SAN", resourceCulture);
            }
        }
        
        public static string Visualization_ServerControl_ServerType_LinuxMediaServer {
            get {
                return ResourceManager.GetString("Visualization_ServerControl_ServerType_LinuxMediaServer", resourceCulture);
            }
        }
        
        public static string Visualization_ServerControl_ServerType_MemberServer {
            get {
                return ResourceManager.GetString("Visualization_ServerControl_ServerType_MemberServer", resourceCulture);
            }
        }
        
        public static string Visualization_ServerControl_ServerType_PrimaryServer {
            get {
                return ResourceManager.GetString("Visualization_ServerControl_ServerType_PrimaryServer", resourceCulture);
            }
        }
        
        public static string Visualization_ServerControl_Tooltip_Name {
            get {
                return ResourceManager.GetString("Visualization_ServerControl_Tooltip_Name", resourceCulture);
            }
        }
        
        public static string Visualization_ServerControl_Tooltip_PrimaryServer {
            get {
                return ResourceManager.GetString("Visualization_ServerControl_Tooltip_PrimaryServer", resourceCulture);
            }
        }
        
        public static string Visualization_ServerControl_Tooltip_ServerType {
            get {
                return ResourceManager.GetString("Visualization_ServerControl_Tooltip_ServerType", resourceCulture);
            }
        }
        
        public static string Visualization_ServerDetails_Label_ServerInformation {
            get {
                return ResourceManager.GetString("Visualization_ServerDetails_Label_ServerInformation", resourceCulture);
            }
        }
        
        public static string Visualization_ServerExpandingControl_Tooptip_Collapse {
            get {
                return ResourceManager.GetString("Visualization_ServerExpandingControl_Tooptip_Collapse", resourceCulture);
            }
        }
        
        public static string Visualization_ServerExpandingControl_Tooptip_Expand {
            get {
                return ResourceManager.GetString("Visualization_ServerExpandingControl_Tooptip_Expand", resourceCulture);
            }
        }
        
        public static string Visualization_SingleReportWindow_Button_Close {
            get {
                return ResourceManager.GetString("Visualization_SingleReportWindow_Button_Close", resourceCulture);
            }
        }
        
        public static string Visualization_SingleReportWindow_ErrMsg_FailedToLaunchReport {
            get {
                return ResourceManager.GetString("Visualization_SingleReportWindow_ErrMsg_FailedToLaunchReport", resourceCulture);
            }
        }
        
        public static string Visualization_SingleReportWindow_Title {
            get {
                return ResourceManager.GetString("Visualization_SingleReportWindow_Title", resourceCulture);
            }
        }
        
        public static string Visualization_SubnetGroup_GroupTitleFormat {
            get {
                return ResourceManager.GetString("Visualization_SubnetGroup_GroupTitleFormat", resourceCulture);
            }
        }
        
        public static string Visualization_SubnetGroup_GroupTitleFormat_NodesWithoutIPInformation {
            get {
                return ResourceManager.GetString("Visualization_SubnetGroup_GroupTitleFormat_NodesWithoutIPInformation", resourceCulture);
            }
        }
        
        public static string Visualization_SubnetGroup_GroupTitleFormat_UnclassifiedNodes {
            get {
                return ResourceManager.GetString("Visualization_SubnetGroup_GroupTitleFormat_UnclassifiedNodes", resourceCulture);
            }
        }
        
        public static string Visualization_SubnetGroup_Label_Agents {
            get {
                return ResourceManager.GetString("Visualization_SubnetGroup_Label_Agents", resourceCulture);
            }
        }
        
        public static string Visualization_SubnetGroup_Label_BackupServer {
            get {
                return ResourceManager.GetString("Visualization_SubnetGroup_Label_BackupServer", resourceCulture);
            }
        }
        
        public static string Visualization_SubnetGroup_Label_IP {
            get {
                return ResourceManager.GetString("Visualization_SubnetGroup_Label_IP", resourceCulture);
            }
        }
        
        public static string Visualization_SubnetGroup_Label_LastBackupServer {
            get {
                return ResourceManager.GetString("Visualization_SubnetGroup_Label_LastBackupServer", resourceCulture);
            }
        }
        
        public static string Visualization_SubnetGroup_Label_LastBackupStatus {
            get {
                return ResourceManager.GetString("Visualization_SubnetGroup_Label_LastBackupStatus", resourceCulture);
            }
        }
        
        public static string Visualization_SubnetGroup_Label_Name {
            get {
                return ResourceManager.GetString("Visualization_SubnetGroup_Label_Name", resourceCulture);
            }
        }
        
        public static string Visualization_SubnetGroup_Label_Status {
            get {
                return ResourceManager.GetString("Visualization_SubnetGroup_Label_Status", resourceCulture);
            }
        }
        
        public static string Visualization_VCBProxyControl_VCBProxyServer {
            get {
                return ResourceManager.GetString("Visualization_VCBProxyControl_VCBProxyServer", resourceCulture);
            }
        }
        
        public static string Visualization_ViewSwitcher_AgentView {
            get {
                return ResourceManager.GetString("Visualization_ViewSwitcher_AgentView", resourceCulture);
            }
        }
        
        public static string Visualization_ViewSwitcher_BackupView {
            get {
                return ResourceManager.GetString("Visualization_ViewSwitcher_BackupView", resourceCulture);
            }
        }
        
        public static string Visualization_ViewSwitcher_DeviceView {
            get {
                return ResourceManager.GetString("Visualization_ViewSwitcher_DeviceView", resourceCulture);
            }
        }
        
        public static string Visualization_ViewSwitcher_SubnetView {
            get {
                return ResourceManager.GetString("Visualization_ViewSwitcher_SubnetView", resourceCulture);
            }
        }
        
        public static string Visualization_ViewSwitcher_VMView {
            get {
                return ResourceManager.GetString("Visualization_ViewSwitcher_VMView", resourceCulture);
            }
        }
        
        public static string Visualization_VirtualCenterControl_VirtualCenter {
            get {
                return ResourceManager.GetString("Visualization_VirtualCenterControl_VirtualCenter", resourceCulture);
            }
        }
        
        public static string Visualization_VMControl_VM {
            get {
                return ResourceManager.GetString("Visualization_VMControl_VM", resourceCulture);
            }
        }
        
        public static string Visualization_VMNodeDetails_Label_HostingMachine {
            get {
                return ResourceManager.GetString("Visualization_VMNodeDetails_Label_HostingMachine", resourceCulture);
            }
        }
        
        public static string Visualization_VMNodeDetails_Label_Type {
            get {
                return ResourceManager.GetString("Visualization_VMNodeDetails_Label_Type", resourceCulture);
            }
        }
        
        public static string Visualization_VMNodeDetails_Label_VCBProxy {
            get {
                return ResourceManager.GetString("Visualization_VMNodeDetails_Label_VCBProxy", resourceCulture);
            }
        }
        
        public static string Visualization_VMNodeDetails_Label_VirtualCenter {
            get {
                return ResourceManager.GetString("Visualization_VMNodeDetails_Label_VirtualCenter", resourceCulture);
            }
        }
        
        public static string Visualization_VMNodeDetails_Label_VMInformation {
            get {
                return ResourceManager.GetString("Visualization_VMNodeDetails_Label_VMInformation", resourceCulture);
            }
        }
        
        public static string Visualization_VMView_FilterLabel_VMType {
            get {
                return ResourceManager.GetString("Visualization_VMView_FilterLabel_VMType", resourceCulture);
            }
        }
        
        public static string Visualization_VMView_FilterValue_VMType_HyperV {
            get {
                return ResourceManager.GetString("Visualization_VMView_FilterValue_VMType_HyperV", resourceCulture);
            }
        }
        
        public static string Visualization_VMView_FilterValue_VMType_EvteTo {
            get {
                return ResourceManager.GetString("Visualization_VMView_FilterValue_VMType_EvteTo", resourceCulture);
            }
        }
        
        public static string Visualization_WaitingScreen_DefaultWaitingText {
            get {
                return ResourceManager.GetString("Visualization_WaitingScreen_DefaultWaitingText", resourceCulture);
            }
        }
        
        public static string Visualization_ZoomButton_ActualSize {
            get {
                return ResourceManager.GetString("Visualization_ZoomButton_ActualSize", resourceCulture);
            }
        }
        
        public static string Visualization_ZoomButton_FitAll {
            get {
                return ResourceManager.GetString("Visualization_ZoomButton_FitAll", resourceCulture);
            }
        }
        
        public static string VMR_LastBackupTime {
            get {
                return ResourceManager.GetString("VMR_LastBackupTime", resourceCulture);
            }
        }
        
        public static string VMR_VMType {
            get {
                return ResourceManager.GetString("VMR_VMType", resourceCulture);
            }
        }
        
        public static string VMR_VMType_All {
            get {
                return ResourceManager.GetString("VMR_VMType_All", resourceCulture);
            }
        }
        
        public static string VMR_VMType_HyperV {
            get {
                return ResourceManager.GetString("VMR_VMType_HyperV", resourceCulture);
            }
        }
        
        public static string VMR_VMType_ToolTip {
            get {
                return ResourceManager.GetString("VMR_VMType_ToolTip", resourceCulture);
            }
        }
        
        public static string VMR_VMType_EvteTo {
            get {
                return ResourceManager.GetString("VMR_VMType_EvteTo", resourceCulture);
            }
        }
        
        public static string VMRP_DataSize {
            get {
                return ResourceManager.GetString("VMRP_DataSize", resourceCulture);
            }
        }
        
        public static string VMRP_ExecutionTime {
            get {
                return ResourceManager.GetString("VMRP_ExecutionTime", resourceCulture);
            }
        }
        
        public static string VMRP_FileLevel {
            get {
                return ResourceManager.GetString("VMRP_FileLevel", resourceCulture);
            }
        }
        
        public static string VMRP_NA {
            get {
                return ResourceManager.GetString("VMRP_NA", resourceCulture);
            }
        }
        
        public static string VMRP_Netware {
            get {
                return ResourceManager.GetString("VMRP_Netware", resourceCulture);
            }
        }
        
        public static string VMRP_PointsForVMLabel {
            get {
                return ResourceManager.GetString("VMRP_PointsForVMLabel", resourceCulture);
            }
        }
        
        public static string VMRP_RAWorFileLevel {
            get {
                return ResourceManager.GetString("VMRP_RAWorFileLevel", resourceCulture);
            }
        }
        
        public static string VMRP_RecoveryPoint {
            get {
                return ResourceManager.GetString("VMRP_RecoveryPoint", resourceCulture);
            }
        }
        
        public static string VMRP_SelectedRecoveryPointLabel {
            get {
                return ResourceManager.GetString("VMRP_SelectedRecoveryPointLabel", resourceCulture);
            }
        }
        
        public static string VMRP_UnixLinux {
            get {
                return ResourceManager.GetString("VMRP_UnixLinux", resourceCulture);
            }
        }
        
        public static string VMRP_Unknown {
            get {
                return ResourceManager.GetString("VMRP_Unknown", resourceCulture);
            }
        }
        
        public static string VMRP_Volume {
            get {
                return ResourceManager.GetString("VMRP_Volume", resourceCulture);
            }
        }
        
        public static string VMRP_Windows {
            get {
                return ResourceManager.GetString("VMRP_Windows", resourceCulture);
            }
        }
        
        public static string VolumeTrend_Description {
            get {
                return ResourceManager.GetString("VolumeTrend_Description", resourceCulture);
            }
        }
        
        public static string VolumeTrend_DrillinTitleFormat {
            get {
                return ResourceManager.GetString("VolumeTrend_DrillinTitleFormat", resourceCulture);
            }
        }
        
        public static string VolumeTrend_Title {
            get {
                return ResourceManager.GetString("VolumeTrend_Title", resourceCulture);
            }
        }
        
        public static string VR_029Usedspace {
            get {
                return ResourceManager.GetString("VR_029Usedspace", resourceCulture);
            }
        }
        
        public static string VR_3059Usedspace {
            get {
                return ResourceManager.GetString("VR_3059Usedspace", resourceCulture);
            }
        }
        
        public static string VR_6079Usedspace {
            get {
                return ResourceManager.GetString("VR_6079Usedspace", resourceCulture);
            }
        }
        
        public static string VR_8089Usedspace {
            get {
                return ResourceManager.GetString("VR_8089Usedspace", resourceCulture);
            }
        }
        
        public static string VR_9094Usedspace {
            get {
                return ResourceManager.GetString("VR_9094Usedspace", resourceCulture);
            }
        }
        
        public static string VR_95100Usedspace {
            get {
                return ResourceManager.GetString("VR_95100Usedspace", resourceCulture);
            }
        }
        
        public static string VR_ClusterSize {
            get {
                return ResourceManager.GetString("VR_ClusterSize", resourceCulture);
            }
        }
        
        public static string VR_Compressed {
            get {
                return ResourceManager.GetString("VR_Compressed", resourceCulture);
            }
        }
        
        public static string VR_DiskName {
            get {
                return ResourceManager.GetString("VR_DiskName", resourceCulture);
            }
        }
        
        public static string VR_FileSystem {
            get {
                return ResourceManager.GetString("VR_FileSystem", resourceCulture);
            }
        }
        
        public static string VR_MountPoint {
            get {
                return ResourceManager.GetString("VR_MountPoint", resourceCulture);
            }
        }
        
        public static string VR_NodeName {
            get {
                return ResourceManager.GetString("VR_NodeName", resourceCulture);
            }
        }
        
        public static string VR_OS {
            get {
                return ResourceManager.GetString("VR_OS", resourceCulture);
            }
        }
        
        public static string VR_PollTime {
            get {
                return ResourceManager.GetString("VR_PollTime", resourceCulture);
            }
        }
        
        public static string VR_TotalFragmentation {
            get {
                return ResourceManager.GetString("VR_TotalFragmentation", resourceCulture);
            }
        }
        
        public static string VR_VolumeSize {
            get {
                return ResourceManager.GetString("VR_VolumeSize", resourceCulture);
            }
        }
        
        public static string VR_VolumeType {
            get {
                return ResourceManager.GetString("VR_VolumeType", resourceCulture);
            }
        }
        
        public static string VR_VolumeUnusedSpace {
            get {
                return ResourceManager.GetString("VR_VolumeUnusedSpace", resourceCulture);
            }
        }
        
        public static string VR_VolumeUnusedSpacePercent {
            get {
                return ResourceManager.GetString("VR_VolumeUnusedSpacePercent", resourceCulture);
            }
        }
        
        public static string VR_VolumeUsedSpace {
            get {
                return ResourceManager.GetString("VR_VolumeUsedSpace", resourceCulture);
            }
        }
        
        public static string VR_VolumeUsedSpacePercent {
            get {
                return ResourceManager.GetString("VR_VolumeUsedSpacePercent", resourceCulture);
            }
        }
        
        public static string VT_0 {
            get {
                return ResourceManager.GetString("VT_0", resourceCulture);
            }
        }
        
        public static string VT_1 {
            get {
                return ResourceManager.GetString("VT_1", resourceCulture);
            }
        }
        
        public static string VT_2 {
            get {
                return ResourceManager.GetString("VT_2", resourceCulture);
            }
        }
        
        public static string VT_3 {
            get {
                return ResourceManager.GetString("VT_3", resourceCulture);
            }
        }
        
        public static string VT_4 {
            get {
                return ResourceManager.GetString("VT_4", resourceCulture);
            }
        }
        
        public static string VT_5 {
            get {
                return ResourceManager.GetString("VT_5", resourceCulture);
            }
        }
        
        public static string VT_6 {
            get {
                return ResourceManager.GetString("VT_6", resourceCulture);
            }
        }
        
        public static string Wildcard {
            get {
                return ResourceManager.GetString("Wildcard", resourceCulture);
            }
        }
        
        public static string WorkLoad_BackupServer_CSV {
            get {
                return ResourceManager.GetString("WorkLoad_BackupServer_CSV", resourceCulture);
            }
        }
        
        public static string WorkLoad_Date_CSV {
            get {
                return ResourceManager.GetString("WorkLoad_Date_CSV", resourceCulture);
            }
        }
        
        public static string WorkLoad_ElapsedMinute_CSV {
            get {
                return ResourceManager.GetString("WorkLoad_ElapsedMinute_CSV", resourceCulture);
            }
        }
        
        public static string WorkLoad_Throughput_CSV {
            get {
                return ResourceManager.GetString("WorkLoad_Throughput_CSV", resourceCulture);
            }
        }
        
        public static string WorkLoad_TotalGB_CSV {
            get {
                return ResourceManager.GetString("WorkLoad_TotalGB_CSV", resourceCulture);
            }
        }
        
        public static string WorkLoadDescription {
            get {
                return ResourceManager.GetString("WorkLoadDescription", resourceCulture);
            }
        }
        
        public static string WorkLoadReport_Total {
            get {
                return ResourceManager.GetString("WorkLoadReport_Total", resourceCulture);
            }
        }
        
        public static string WorkLoadTitle {
            get {
                return ResourceManager.GetString("WorkLoadTitle", resourceCulture);
            }
        }
        
        public static string WorkLoadTitleAggregate_CSV {
            get {
                return ResourceManager.GetString("WorkLoadTitleAggregate_CSV", resourceCulture);
            }
        }
        
        public static string WorkLoadTitleDaily_CSV {
            get {
                return ResourceManager.GetString("WorkLoadTitleDaily_CSV", resourceCulture);
            }
        }
        
        public static string Y_DataBackedUp {
            get {
                return ResourceManager.GetString("Y_DataBackedUp", resourceCulture);
            }
        }
        
        public static string Y_JobCount {
            get {
                return ResourceManager.GetString("Y_JobCount", resourceCulture);
            }
        }
        
        public static string Y_NodeCount {
            get {
                return ResourceManager.GetString("Y_NodeCount", resourceCulture);
            }
        }
        
        public static string Years {
            get {
                return ResourceManager.GetString("Years", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string Branch {
            get {
                return ResourceManager.GetString("Branch", resourceCulture);
            }
        }
        
        public static string BranchAll {
            get {
                return ResourceManager.GetString("BranchAll", resourceCulture);
            }
        }
        
        public static string BranchColumnName {
            get {
                return ResourceManager.GetString("BranchColumnName", resourceCulture);
            }
        }
        
        public static string BranchGroup_All {
            get {
                return ResourceManager.GetString("BranchGroup_All", resourceCulture);
            }
        }
        
        public static string BranchGroup_All_Description {
            get {
                return ResourceManager.GetString("BranchGroup_All_Description", resourceCulture);
            }
        }
        
        public static string BranchGroup_Ungrouped {
            get {
                return ResourceManager.GetString("BranchGroup_Ungrouped", resourceCulture);
            }
        }
        
        public static string BranchGroup_Ungrouped_Description {
            get {
                return ResourceManager.GetString("BranchGroup_Ungrouped_Description", resourceCulture);
            }
        }
        
        public static string BranchSelectSingle {
            get {
                return ResourceManager.GetString("BranchSelectSingle", resourceCulture);
            }
        }
        
        public static string BtnReport_FiberCardHardwareHealthStatus {
            get {
                return ResourceManager.GetString("BtnReport_FiberCardHardwareHealthStatus", resourceCulture);
            }
        }
        
        public static string BtnReport_NICUtilization {
            get {
                return ResourceManager.GetString("BtnReport_NICUtilization", resourceCulture);
            }
        }
        
        public static string EmailScheduling_FailedToGetBranchInfo {
            get {
                return ResourceManager.GetString("EmailScheduling_FailedToGetBranchInfo", resourceCulture);
            }
        }
        
        public static string EmailScheduling_NoSelectedReports {
            get {
                return ResourceManager.GetString("EmailScheduling_NoSelectedReports", resourceCulture);
            }
        }
        
        public static string Main25Description {
            get {
                return ResourceManager.GetString("Main25Description", resourceCulture);
            }
        }
        
        public static string Main25Title {
            get {
                return ResourceManager.GetString("Main25Title", resourceCulture);
            }
        }
        
        public static string NodeDataProtectedDescription {
            get {
                return ResourceManager.GetString("NodeDataProtectedDescription", resourceCulture);
            }
        }
        
        public static string NodeDataProtectedTitle {
            get {
                return ResourceManager.GetString("NodeDataProtectedTitle", resourceCulture);
            }
        }
        
        public static string SelectBranchDialogBox_WindowTitle {
            get {
                return ResourceManager.GetString("SelectBranchDialogBox_WindowTitle", resourceCulture);
            }
        }
        
        public static string SelectBranch_SelectedBranchNotFound {
            get {
                return ResourceManager.GetString("SelectBranch_SelectedBranchNotFound", resourceCulture);
            }
        }
        
        public static string UnknownBranchGroup {
            get {
                return ResourceManager.GetString("UnknownBranchGroup", resourceCulture);
            }
        }
        
        public static string UnknownBranchSite {
            get {
                return ResourceManager.GetString("UnknownBranchSite", resourceCulture);
            }
        }
        
        public static string Virtualization_Virtual_Machine_Backup_Status {
            get {
                return ResourceManager.GetString("Virtualization_Virtual_Machine_Backup_Status", resourceCulture);
            }
        }
        
        public static string Virtualization_Virtual_Machine_Recovery_Points {
            get {
                return ResourceManager.GetString("Virtualization_Virtual_Machine_Recovery_Points", resourceCulture);
            }
        }
    }
}

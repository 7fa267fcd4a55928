namespace ObmeLix.UI.Dashboard.Resource {
    public partial class WPFDashboard {
        
        public static string DedupePromotion_DAT72 {
            get {
                return ResourceManager.GetString("DedupePromotion_DAT72", resourceCulture);
            }
        }
        
        public static string DedupePromotion_Day {
            get {
                return ResourceManager.GetString("DedupePromotion_Day", resourceCulture);
            }
        }
        
        public static string DedupePromotion_Days {
            get {
                return ResourceManager.GetString("DedupePromotion_Days", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DDS1 {
            get {
                return ResourceManager.GetString("DedupePromotion_DDS1", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DDS2 {
            get {
                return ResourceManager.GetString("DedupePromotion_DDS2", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DDS3 {
            get {
                return ResourceManager.GetString("DedupePromotion_DDS3", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DDS4 {
            get {
                return ResourceManager.GetString("DedupePromotion_DDS4", resourceCulture);
            }
        }
        
        public static string DedupePromotion_Deduped {
            get {
                return ResourceManager.GetString("DedupePromotion_Deduped", resourceCulture);
            }
        }
        
        public static string DedupePromotion_Deduped_tp {
            get {
                return ResourceManager.GetString("DedupePromotion_Deduped_tp", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DedupeSaving {
            get {
                return ResourceManager.GetString("DedupePromotion_DedupeSaving", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DedupeSavingPercentage {
            get {
                return ResourceManager.GetString("DedupePromotion_DedupeSavingPercentage", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DescWithDedupeEnabled {
            get {
                return ResourceManager.GetString("DedupePromotion_DescWithDedupeEnabled", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DescWithHWCompress {
            get {
                return ResourceManager.GetString("DedupePromotion_DescWithHWCompress", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DesRenPeriod {
            get {
                return ResourceManager.GetString("DedupePromotion_DesRenPeriod", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DLT2000 {
            get {
                return ResourceManager.GetString("DedupePromotion_DLT2000", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DLT4000 {
            get {
                return ResourceManager.GetString("DedupePromotion_DLT4000", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DLT7000 {
            get {
                return ResourceManager.GetString("DedupePromotion_DLT7000", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DLT8000 {
            get {
                return ResourceManager.GetString("DedupePromotion_DLT8000", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DLTS4 {
            get {
                return ResourceManager.GetString("DedupePromotion_DLTS4", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DLTV4 {
            get {
                return ResourceManager.GetString("DedupePromotion_DLTV4", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DLTVS160 {
            get {
                return ResourceManager.GetString("DedupePromotion_DLTVS160", resourceCulture);
            }
        }
        
        public static string DedupePromotion_DLTVS80 {
            get {
                return ResourceManager.GetString("DedupePromotion_DLTVS80", resourceCulture);
            }
        }
        
        public static string DedupePromotion_FixedCost {
            get {
                return ResourceManager.GetString("DedupePromotion_FixedCost", resourceCulture);
            }
        }
        
        public static string DedupePromotion_GB {
            get {
                return ResourceManager.GetString("DedupePromotion_GB", resourceCulture);
            }
        }
        
        public static string DedupePromotion_LTO1 {
            get {
                return ResourceManager.GetString("DedupePromotion_LTO1", resourceCulture);
            }
        }
        
        public static string DedupePromotion_LTO2 {
            get {
                return ResourceManager.GetString("DedupePromotion_LTO2", resourceCulture);
            }
        }
        
        public static string DedupePromotion_LTO3 {
            get {
                return ResourceManager.GetString("DedupePromotion_LTO3", resourceCulture);
            }
        }
        
        public static string DedupePromotion_LTO4 {
            get {
                return ResourceManager.GetString("DedupePromotion_LTO4", resourceCulture);
            }
        }
        
        public static string DedupePromotion_LTO5 {
            get {
                return ResourceManager.GetString("DedupePromotion_LTO5", resourceCulture);
            }
        }
        
        public static string DedupePromotion_MaxCapacity {
            get {
                return ResourceManager.GetString("DedupePromotion_MaxCapacity", resourceCulture);
            }
        }
        
        public static string DedupePromotion_NoDedupe {
            get {
                return ResourceManager.GetString("DedupePromotion_NoDedupe", resourceCulture);
            }
        }
        
        public static string DedupePromotion_NoDedupe_tp {
            get {
                return ResourceManager.GetString("DedupePromotion_NoDedupe_tp", resourceCulture);
            }
        }
        
        public static string DedupePromotion_NoOfTapes {
            get {
                return ResourceManager.GetString("DedupePromotion_NoOfTapes", resourceCulture);
            }
        }
        
        public static string DedupePromotion_Original {
            get {
                return ResourceManager.GetString("DedupePromotion_Original", resourceCulture);
            }
        }
        
        public static string DedupePromotion_Retention {
            get {
                return ResourceManager.GetString("DedupePromotion_Retention", resourceCulture);
            }
        }
        
        public static string DedupePromotion_RetentionDays {
            get {
                return ResourceManager.GetString("DedupePromotion_RetentionDays", resourceCulture);
            }
        }
        
        public static string DedupePromotion_RetentionPeriod {
            get {
                return ResourceManager.GetString("DedupePromotion_RetentionPeriod", resourceCulture);
            }
        }
        
        public static string DedupePromotion_RetentionPeriodWeeks {
            get {
                return ResourceManager.GetString("DedupePromotion_RetentionPeriodWeeks", resourceCulture);
            }
        }
        
        public static string DedupePromotion_SAIT1 {
            get {
                return ResourceManager.GetString("DedupePromotion_SAIT1", resourceCulture);
            }
        }
        
        public static string DedupePromotion_SAIT2 {
            get {
                return ResourceManager.GetString("DedupePromotion_SAIT2", resourceCulture);
            }
        }
        
        public static string DedupePromotion_SDLT220 {
            get {
                return ResourceManager.GetString("DedupePromotion_SDLT220", resourceCulture);
            }
        }
        
        public static string DedupePromotion_SDLT320 {
            get {
                return ResourceManager.GetString("DedupePromotion_SDLT320", resourceCulture);
            }
        }
        
        public static string DedupePromotion_SDLT600 {
            get {
                return ResourceManager.GetString("DedupePromotion_SDLT600", resourceCulture);
            }
        }
        
        public static string DedupePromotion_TapeCapacity {
            get {
                return ResourceManager.GetString("DedupePromotion_TapeCapacity", resourceCulture);
            }
        }
        
        public static string DedupePromotion_TapeCost {
            get {
                return ResourceManager.GetString("DedupePromotion_TapeCost", resourceCulture);
            }
        }
        
        public static string DedupePromotion_TapeType {
            get {
                return ResourceManager.GetString("DedupePromotion_TapeType", resourceCulture);
            }
        }
        
        public static string DedupePromotion_TotalCost {
            get {
                return ResourceManager.GetString("DedupePromotion_TotalCost", resourceCulture);
            }
        }
        
        public static string DedupePromotion_TotalDataSizeTB {
            get {
                return ResourceManager.GetString("DedupePromotion_TotalDataSizeTB", resourceCulture);
            }
        }
        
        public static string DedupePromotion_TotalDiskSpaceRequired {
            get {
                return ResourceManager.GetString("DedupePromotion_TotalDiskSpaceRequired", resourceCulture);
            }
        }
        
        public static string DedupePromotion_TotalMedia {
            get {
                return ResourceManager.GetString("DedupePromotion_TotalMedia", resourceCulture);
            }
        }
        
        public static string DedupePromotion_TotalTapesDeduped {
            get {
                return ResourceManager.GetString("DedupePromotion_TotalTapesDeduped", resourceCulture);
            }
        }
        
        public static string DedupePromotion_TotalTapesNodedupe {
            get {
                return ResourceManager.GetString("DedupePromotion_TotalTapesNodedupe", resourceCulture);
            }
        }
        
        public static string DedupePromotion_Weekly {
            get {
                return ResourceManager.GetString("DedupePromotion_Weekly", resourceCulture);
            }
        }
        
        public static string DedupePromotion_Weeks {
            get {
                return ResourceManager.GetString("DedupePromotion_Weeks", resourceCulture);
            }
        }
        
        public static string DedupePromotionReport_Desc {
            get {
                return ResourceManager.GetString("DedupePromotionReport_Desc", resourceCulture);
            }
        }
        
        public static string DedupePromotionReport_Title {
            get {
                return ResourceManager.GetString("DedupePromotionReport_Title", resourceCulture);
            }
        }
        
        public static string dedupePromotionRpt_TotalDatasizeInTB {
            get {
                return ResourceManager.GetString("dedupePromotionRpt_TotalDatasizeInTB", resourceCulture);
            }
        }
        
        public static string DedupeStaging_AllDataSizeLegend {
            get {
                return ResourceManager.GetString("DedupeStaging_AllDataSizeLegend", resourceCulture);
            }
        }
        
        public static string DedupeStaging_Cloud {
            get {
                return ResourceManager.GetString("DedupeStaging_Cloud", resourceCulture);
            }
        }
        
        public static string DedupeStaging_Compressed {
            get {
                return ResourceManager.GetString("DedupeStaging_Compressed", resourceCulture);
            }
        }
        
        public static string DedupeStaging_CompressedGB {
            get {
                return ResourceManager.GetString("DedupeStaging_CompressedGB", resourceCulture);
            }
        }
        
        public static string DedupeStaging_Dedupe {
            get {
                return ResourceManager.GetString("DedupeStaging_Dedupe", resourceCulture);
            }
        }
        
        public static string DedupeStaging_DedupeDataSizeLegend {
            get {
                return ResourceManager.GetString("DedupeStaging_DedupeDataSizeLegend", resourceCulture);
            }
        }
        
        public static string DedupeStaging_DeviceName {
            get {
                return ResourceManager.GetString("DedupeStaging_DeviceName", resourceCulture);
            }
        }
        
        public static string DedupeStaging_DeviceType {
            get {
                return ResourceManager.GetString("DedupeStaging_DeviceType", resourceCulture);
            }
        }
        
        public static string DedupeStaging_DrillinDeviceType {
            get {
                return ResourceManager.GetString("DedupeStaging_DrillinDeviceType", resourceCulture);
            }
        }
        
        public static string DedupeStaging_FSD {
            get {
                return ResourceManager.GetString("DedupeStaging_FSD", resourceCulture);
            }
        }
        
        public static string DedupeStaging_FSDDataSizeLegend {
            get {
                return ResourceManager.GetString("DedupeStaging_FSDDataSizeLegend", resourceCulture);
            }
        }
        
        public static string DedupeStaging_Legend_Compressed {
            get {
                return ResourceManager.GetString("DedupeStaging_Legend_Compressed", resourceCulture);
            }
        }
        
        public static string DedupeStaging_Legend_Raw {
            get {
                return ResourceManager.GetString("DedupeStaging_Legend_Raw", resourceCulture);
            }
        }
        
        public static string DedupeStaging_Raw {
            get {
                return ResourceManager.GetString("DedupeStaging_Raw", resourceCulture);
            }
        }
        
        public static string DedupeStaging_RawGB {
            get {
                return ResourceManager.GetString("DedupeStaging_RawGB", resourceCulture);
            }
        }
        
        public static string DedupeStaging_Tape {
            get {
                return ResourceManager.GetString("DedupeStaging_Tape", resourceCulture);
            }
        }
        
        public static string DedupeStagingReport_Description {
            get {
                return ResourceManager.GetString("DedupeStagingReport_Description", resourceCulture);
            }
        }
        
        public static string DedupeStagingReport_Title {
            get {
                return ResourceManager.GetString("DedupeStagingReport_Title", resourceCulture);
            }
        }
        
        public static string DedupeStagingReport_ToolTip_DateSize {
            get {
                return ResourceManager.GetString("DedupeStagingReport_ToolTip_DateSize", resourceCulture);
            }
        }
        
        public static string DedupeStagingReport_ToolTip_Summary {
            get {
                return ResourceManager.GetString("DedupeStagingReport_ToolTip_Summary", resourceCulture);
            }
        }
        
        public static string DedupeStatus_BkpOnDedupeDevice {
            get {
                return ResourceManager.GetString("DedupeStatus_BkpOnDedupeDevice", resourceCulture);
            }
        }
        
        public static string DedupeStatusReport_CompressedBackupSize {
            get {
                return ResourceManager.GetString("DedupeStatusReport_CompressedBackupSize", resourceCulture);
            }
        }
        
        public static string DedupeStatusReport_CompressPercentage {
            get {
                return ResourceManager.GetString("DedupeStatusReport_CompressPercentage", resourceCulture);
            }
        }
        
        public static string DedupeStatusReport_CompressRatio {
            get {
                return ResourceManager.GetString("DedupeStatusReport_CompressRatio", resourceCulture);
            }
        }
        
        public static string DedupeStatusReport_Description {
            get {
                return ResourceManager.GetString("DedupeStatusReport_Description", resourceCulture);
            }
        }
        
        public static string DedupeStatusReport_Legend_ToolTip_WithDedupe {
            get {
                return ResourceManager.GetString("DedupeStatusReport_Legend_ToolTip_WithDedupe", resourceCulture);
            }
        }
        
        public static string DedupeStatusReport_Legend_ToolTip_WithoutDedupe {
            get {
                return ResourceManager.GetString("DedupeStatusReport_Legend_ToolTip_WithoutDedupe", resourceCulture);
            }
        }
        
        public static string DedupeStatusReport_Legend_WithDedupe {
            get {
                return ResourceManager.GetString("DedupeStatusReport_Legend_WithDedupe", resourceCulture);
            }
        }
        
        public static string DedupeStatusReport_Legend_WithoutDedupe {
            get {
                return ResourceManager.GetString("DedupeStatusReport_Legend_WithoutDedupe", resourceCulture);
            }
        }
        
        public static string DedupeStatusReport_NodeName {
            get {
                return ResourceManager.GetString("DedupeStatusReport_NodeName", resourceCulture);
            }
        }
        
        public static string DedupeStatusReport_NodeWithDedupe {
            get {
                return ResourceManager.GetString("DedupeStatusReport_NodeWithDedupe", resourceCulture);
            }
        }
        
        public static string DedupeStatusReport_NodeWithoutDedupe {
            get {
                return ResourceManager.GetString("DedupeStatusReport_NodeWithoutDedupe", resourceCulture);
            }
        }
        
        public static string DedupeStatusReport_RawBackupSize {
            get {
                return ResourceManager.GetString("DedupeStatusReport_RawBackupSize", resourceCulture);
            }
        }
        
        public static string DedupeStatusReport_Title {
            get {
                return ResourceManager.GetString("DedupeStatusReport_Title", resourceCulture);
            }
        }
        
        public static string DefaultGroup_ClientAgent {
            get {
                return ResourceManager.GetString("DefaultGroup_ClientAgent", resourceCulture);
            }
        }
        
        public static string DefaultGroup_Exchange {
            get {
                return ResourceManager.GetString("DefaultGroup_Exchange", resourceCulture);
            }
        }
        
        public static string DefaultGroup_Informix {
            get {
                return ResourceManager.GetString("DefaultGroup_Informix", resourceCulture);
            }
        }
        
        public static string DefaultGroup_LotusDomino {
            get {
                return ResourceManager.GetString("DefaultGroup_LotusDomino", resourceCulture);
            }
        }
        
        public static string DefaultGroup_NAS {
            get {
                return ResourceManager.GetString("DefaultGroup_NAS", resourceCulture);
            }
        }
        
        public static string DefaultGroup_Oracle {
            get {
                return ResourceManager.GetString("DefaultGroup_Oracle", resourceCulture);
            }
        }
        
        public static string DefaultGroup_OtherApp {
            get {
                return ResourceManager.GetString("DefaultGroup_OtherApp", resourceCulture);
            }
        }
        
        public static string DefaultGroup_SharePoint {
            get {
                return ResourceManager.GetString("DefaultGroup_SharePoint", resourceCulture);
            }
        }
        
        public static string DefaultGroup_SqlServer {
            get {
                return ResourceManager.GetString("DefaultGroup_SqlServer", resourceCulture);
            }
        }
        
        public static string DefaultGroup_Sybase {
            get {
                return ResourceManager.GetString("DefaultGroup_Sybase", resourceCulture);
            }
        }
        
        public static string Device_Offline {
            get {
                return ResourceManager.GetString("Device_Offline", resourceCulture);
            }
        }
        
        public static string Disk {
            get {
                return ResourceManager.GetString("Disk", resourceCulture);
            }
        }
        
        public static string DiskR_029Usedspace {
            get {
                return ResourceManager.GetString("DiskR_029Usedspace", resourceCulture);
            }
        }
        
        public static string DiskR_3059Usedspace {
            get {
                return ResourceManager.GetString("DiskR_3059Usedspace", resourceCulture);
            }
        }
        
        public static string DiskR_6079Usedspace {
            get {
                return ResourceManager.GetString("DiskR_6079Usedspace", resourceCulture);
            }
        }
        
        public static string DiskR_8089Usedspace {
            get {
                return ResourceManager.GetString("DiskR_8089Usedspace", resourceCulture);
            }
        }
        
        public static string DiskR_9094Usedspace {
            get {
                return ResourceManager.GetString("DiskR_9094Usedspace", resourceCulture);
            }
        }
        
        public static string DiskR_95100Usedspace {
            get {
                return ResourceManager.GetString("DiskR_95100Usedspace", resourceCulture);
            }
        }
        
        public static string DiskUtil_DiskUtilization {
            get {
                return ResourceManager.GetString("DiskUtil_DiskUtilization", resourceCulture);
            }
        }
        
        public static string DiskUtiliReport_Description {
            get {
                return ResourceManager.GetString("DiskUtiliReport_Description", resourceCulture);
            }
        }
        
        public static string DiskUtiliReport_Title {
            get {
                return ResourceManager.GetString("DiskUtiliReport_Title", resourceCulture);
            }
        }
        
        public static string DiskUtilization_DrillinTitleFormat {
            get {
                return ResourceManager.GetString("DiskUtilization_DrillinTitleFormat", resourceCulture);
            }
        }
        
        public static string DiskUtilization_TooltipFormat_LineChart {
            get {
                return ResourceManager.GetString("DiskUtilization_TooltipFormat_LineChart", resourceCulture);
            }
        }
        
        public static string DR_AllNodes {
            get {
                return ResourceManager.GetString("DR_AllNodes", resourceCulture);
            }
        }
        
        public static string DR_Backup {
            get {
                return ResourceManager.GetString("DR_Backup", resourceCulture);
            }
        }
        
        public static string DR_JobName {
            get {
                return ResourceManager.GetString("DR_JobName", resourceCulture);
            }
        }
        
        public static string DR_JobNumber {
            get {
                return ResourceManager.GetString("DR_JobNumber", resourceCulture);
            }
        }
        
        public static string DR_Location {
            get {
                return ResourceManager.GetString("DR_Location", resourceCulture);
            }
        }
        
        public static string DR_Method {
            get {
                return ResourceManager.GetString("DR_Method", resourceCulture);
            }
        }
        
        public static string DR_MostRecentSuccDRBk {
            get {
                return ResourceManager.GetString("DR_MostRecentSuccDRBk", resourceCulture);
            }
        }
        
        public static string DR_NodeFilter {
            get {
                return ResourceManager.GetString("DR_NodeFilter", resourceCulture);
            }
        }
        
        public static string DR_NodeName {
            get {
                return ResourceManager.GetString("DR_NodeName", resourceCulture);
            }
        }
        
        public static string DR_NodesWithDR {
            get {
                return ResourceManager.GetString("DR_NodesWithDR", resourceCulture);
            }
        }
        
        public static string DR_NodesWithoutDR {
            get {
                return ResourceManager.GetString("DR_NodesWithoutDR", resourceCulture);
            }
        }
        
        public static string DR_Replication {
            get {
                return ResourceManager.GetString("DR_Replication", resourceCulture);
            }
        }
        
        public static string DR_TapeBarCode {
            get {
                return ResourceManager.GetString("DR_TapeBarCode", resourceCulture);
            }
        }
        
        public static string DR_TapeInfo {
            get {
                return ResourceManager.GetString("DR_TapeInfo", resourceCulture);
            }
        }
        
        public static string DR_TapeName {
            get {
                return ResourceManager.GetString("DR_TapeName", resourceCulture);
            }
        }
        
        public static string DR_TapeRandomId {
            get {
                return ResourceManager.GetString("DR_TapeRandomId", resourceCulture);
            }
        }
        
        public static string DR_TapeSequence {
            get {
                return ResourceManager.GetString("DR_TapeSequence", resourceCulture);
            }
        }
        
        public static string DR_Unknown {
            get {
                return ResourceManager.GetString("DR_Unknown", resourceCulture);
            }
        }
        
        public static string DROptionWarningMessage {
            get {
                return ResourceManager.GetString("DROptionWarningMessage", resourceCulture);
            }
        }
        
        public static string Duration_Day {
            get {
                return ResourceManager.GetString("Duration_Day", resourceCulture);
            }
        }
        
        public static string Duration_Month {
            get {
                return ResourceManager.GetString("Duration_Month", resourceCulture);
            }
        }
        
        public static string Duration_Year {
            get {
                return ResourceManager.GetString("Duration_Year", resourceCulture);
            }
        }
        
        public static string DurationFilter_OneMonth {
            get {
                return ResourceManager.GetString("DurationFilter_OneMonth", resourceCulture);
            }
        }
        
        public static string DurationFilter_OneYear {
            get {
                return ResourceManager.GetString("DurationFilter_OneYear", resourceCulture);
            }
        }
        
        public static string DurationFilter_SixMonths {
            get {
                return ResourceManager.GetString("DurationFilter_SixMonths", resourceCulture);
            }
        }
        
        public static string DurationFilter_ThreeMonths {
            get {
                return ResourceManager.GetString("DurationFilter_ThreeMonths", resourceCulture);
            }
        }
        
        public static string DurationFilter_ThreeYears {
            get {
                return ResourceManager.GetString("DurationFilter_ThreeYears", resourceCulture);
            }
        }
        
        public static string EmailScheduling_BigDayNumberConfirm {
            get {
                return ResourceManager.GetString("EmailScheduling_BigDayNumberConfirm", resourceCulture);
            }
        }
        
        public static string EmailScheduling_ClearLogMessagesConfirm {
            get {
                return ResourceManager.GetString("EmailScheduling_ClearLogMessagesConfirm", resourceCulture);
            }
        }
        
        public static string EmailScheduling_DatabaseError {
            get {
                return ResourceManager.GetString("EmailScheduling_DatabaseError", resourceCulture);
            }
        }
        
        public static string EmailScheduling_DayIntervalOutOfRange {
            get {
                return ResourceManager.GetString("EmailScheduling_DayIntervalOutOfRange", resourceCulture);
            }
        }
        
        public static string EmailScheduling_DayNumberOutOfRange {
            get {
                return ResourceManager.GetString("EmailScheduling_DayNumberOutOfRange", resourceCulture);
            }
        }
        
        public static string EmailScheduling_DedupeSavingRateOutOfRange {
            get {
                return ResourceManager.GetString("EmailScheduling_DedupeSavingRateOutOfRange", resourceCulture);
            }
        }
        
        public static string EmailScheduling_DefaultMailSubject {
            get {
                return ResourceManager.GetString("EmailScheduling_DefaultMailSubject", resourceCulture);
            }
        }
        
        public static string EmailScheduling_DefaultScheduleName {
            get {
                return ResourceManager.GetString("EmailScheduling_DefaultScheduleName", resourceCulture);
            }
        }
        
        public static string EmailScheduling_DeleteScheduleConfirm {
            get {
                return ResourceManager.GetString("EmailScheduling_DeleteScheduleConfirm", resourceCulture);
            }
        }
        
        public static string EmailScheduling_DialogBoxTitle_EditSchedule {
            get {
                return ResourceManager.GetString("EmailScheduling_DialogBoxTitle_EditSchedule", resourceCulture);
            }
        }
        
        public static string EmailScheduling_DialogBoxTitle_NewSchedule {
            get {
                return ResourceManager.GetString("EmailScheduling_DialogBoxTitle_NewSchedule", resourceCulture);
            }
        }
        
        public static string EmailScheduling_EmailTemplate_FailedReportListTitle {
            get {
                return ResourceManager.GetString("EmailScheduling_EmailTemplate_FailedReportListTitle", resourceCulture);
            }
        }
        
        public static string EmailScheduling_EmailTemplate_FailedToGetTheUsername {
            get {
                return ResourceManager.GetString("EmailScheduling_EmailTemplate_FailedToGetTheUsername", resourceCulture);
            }
        }
        
        public static string EmailScheduling_EmailTemplate_Footer {
            get {
                return ResourceManager.GetString("EmailScheduling_EmailTemplate_Footer", resourceCulture);
            }
        }
        
        public static string EmailScheduling_EmailTemplate_Label_GeneratedTime {
            get {
                return ResourceManager.GetString("EmailScheduling_EmailTemplate_Label_GeneratedTime", resourceCulture);
            }
        }
        
        public static string EmailScheduling_EmailTemplate_Label_PrimaryServer {
            get {
                return ResourceManager.GetString("EmailScheduling_EmailTemplate_Label_PrimaryServer", resourceCulture);
            }
        }
        
        public static string EmailScheduling_EmailTemplate_Label_ScheduledBy {
            get {
                return ResourceManager.GetString("EmailScheduling_EmailTemplate_Label_ScheduledBy", resourceCulture);
            }
        }
        
        public static string EmailScheduling_EmailTemplate_NoComments {
            get {
                return ResourceManager.GetString("EmailScheduling_EmailTemplate_NoComments", resourceCulture);
            }
        }
        
        public static string EmailScheduling_EmailTemplate_ReportListTitle {
            get {
                return ResourceManager.GetString("EmailScheduling_EmailTemplate_ReportListTitle", resourceCulture);
            }
        }
        
        public static string EmailScheduling_EmailTemplate_TopTitle {
            get {
                return ResourceManager.GetString("EmailScheduling_EmailTemplate_TopTitle", resourceCulture);
            }
        }
        
        public static string EmailScheduling_EmptyScheduleName {
            get {
                return ResourceManager.GetString("EmailScheduling_EmptyScheduleName", resourceCulture);
            }
        }
        
        public static string EmailScheduling_FailedToClearLogMessages {
            get {
                return ResourceManager.GetString("EmailScheduling_FailedToClearLogMessages", resourceCulture);
            }
        }
        
        public static string EmailScheduling_FailedToGetLogMessages {
            get {
                return ResourceManager.GetString("EmailScheduling_FailedToGetLogMessages", resourceCulture);
            }
        }
        
        public static string EmailScheduling_FailedToGetSchedule {
            get {
                return ResourceManager.GetString("EmailScheduling_FailedToGetSchedule", resourceCulture);
            }
        }
        
        public static string EmailScheduling_FailedToGetScheduleList {
            get {
                return ResourceManager.GetString("EmailScheduling_FailedToGetScheduleList", resourceCulture);
            }
        }
        
        public static string EmailScheduling_ForecastOutOfRange {
            get {
                return ResourceManager.GetString("EmailScheduling_ForecastOutOfRange", resourceCulture);
            }
        }
        
        public static string EmailScheduling_InvalidNodeNamePattern {
            get {
                return ResourceManager.GetString("EmailScheduling_InvalidNodeNamePattern", resourceCulture);
            }
        }
        
        public static string EmailScheduling_LastDaysOutOfRange {
            get {
                return ResourceManager.GetString("EmailScheduling_LastDaysOutOfRange", resourceCulture);
            }
        }
        
        public static string EmailScheduling_RecoveryPointNumberOutOfRange {
            get {
                return ResourceManager.GetString("EmailScheduling_RecoveryPointNumberOutOfRange", resourceCulture);
            }
        }
        
        public static string EmailScheduling_RepeatTimesOutOfRange {
            get {
                return ResourceManager.GetString("EmailScheduling_RepeatTimesOutOfRange", resourceCulture);
            }
        }
        
        public static string EmailScheduling_ScheduleNameAlreadyExisted {
            get {
                return ResourceManager.GetString("EmailScheduling_ScheduleNameAlreadyExisted", resourceCulture);
            }
        }
        
        public static string EmailScheduling_ScheduleNotFound {
            get {
                return ResourceManager.GetString("EmailScheduling_ScheduleNotFound", resourceCulture);
            }
        }
        
        public static string EmailScheduling_TapCapacityOutOfRange {
            get {
                return ResourceManager.GetString("EmailScheduling_TapCapacityOutOfRange", resourceCulture);
            }
        }
        
        public static string EmailScheduling_TapCostOutOfRange {
            get {
                return ResourceManager.GetString("EmailScheduling_TapCostOutOfRange", resourceCulture);
            }
        }
        
        public static string EmailScheduling_TopCountOutOfRange {
            get {
                return ResourceManager.GetString("EmailScheduling_TopCountOutOfRange", resourceCulture);
            }
        }
        
        public static string EmailScheduling_UnknownError {
            get {
                return ResourceManager.GetString("EmailScheduling_UnknownError", resourceCulture);
            }
        }
        
        public static string EmailToolTip {
            get {
                return ResourceManager.GetString("EmailToolTip", resourceCulture);
            }
        }
        
        public static string ErrMsg_DatabaseError {
            get {
                return ResourceManager.GetString("ErrMsg_DatabaseError", resourceCulture);
            }
        }
        
        public static string ErrorMessage_ErrorOpenningEmailScheduleDialog {
            get {
                return ResourceManager.GetString("ErrorMessage_ErrorOpenningEmailScheduleDialog", resourceCulture);
            }
        }
        
        public static string ErrorMessage_ErrorOpenningNodeTierConfigDialog {
            get {
                return ResourceManager.GetString("ErrorMessage_ErrorOpenningNodeTierConfigDialog", resourceCulture);
            }
        }
        
        public static string ErrorMessage_ErrorRefreshingAll {
            get {
                return ResourceManager.GetString("ErrorMessage_ErrorRefreshingAll", resourceCulture);
            }
        }
        
        public static string ErrorMessage_ErrorResettingAll {
            get {
                return ResourceManager.GetString("ErrorMessage_ErrorResettingAll", resourceCulture);
            }
        }
        
        public static string ErrorMessage_ErrorSettingToDefaultLayout {
            get {
                return ResourceManager.GetString("ErrorMessage_ErrorSettingToDefaultLayout", resourceCulture);
            }
        }
        
        public static string ErrorMessage_ErrorSwitchingToServer {
            get {
                return ResourceManager.GetString("ErrorMessage_ErrorSwitchingToServer", resourceCulture);
            }
        }
        
        public static string ErrorMessage_FailedToOpenDashboard {
            get {
                return ResourceManager.GetString("ErrorMessage_FailedToOpenDashboard", resourceCulture);
            }
        }
        
        public static string ErrorMessage_FailedToOpenVisualization {
            get {
                return ResourceManager.GetString("ErrorMessage_FailedToOpenVisualization", resourceCulture);
            }
        }
        
        public static string ErrorMessage_UnableToConnectToCentralDB {
            get {
                return ResourceManager.GetString("ErrorMessage_UnableToConnectToCentralDB", resourceCulture);
            }
        }
        
        public static string ErrorMessage_UnableToConnectToDB {
            get {
                return ResourceManager.GetString("ErrorMessage_UnableToConnectToDB", resourceCulture);
            }
        }
        
        public static string ErrorMessageTitle_ErrorOpenningEmailScheduleDialog {
            get {
                return ResourceManager.GetString("ErrorMessageTitle_ErrorOpenningEmailScheduleDialog", resourceCulture);
            }
        }
        
        public static string ErrorMessageTitle_ErrorOpenningNodeTierConfigDialog {
            get {
                return ResourceManager.GetString("ErrorMessageTitle_ErrorOpenningNodeTierConfigDialog", resourceCulture);
            }
        }
        
        public static string ErrorMessageTitle_ErrorRefreshingAll {
            get {
                return ResourceManager.GetString("ErrorMessageTitle_ErrorRefreshingAll", resourceCulture);
            }
        }
    }
}

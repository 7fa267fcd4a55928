namespace Alvovio.GIR.UIControl.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Alvovio.GIR.UIControl.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AllItems {
            get { return ResourceManager.GetString("AllItems", resourceCulture); }
        }

        internal static string Attachment {
            get { return ResourceManager.GetString("Attachment", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Attachment_8x11 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Attachment_8x11", resourceCulture); }
        }

        internal static global::System.Drawing.Icon Bad {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Bad", resourceCulture); }
        }

        internal static string BadMessageStore {
            get { return ResourceManager.GetString("BadMessageStore", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Busy16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Busy16", resourceCulture); }
        }

        internal static string CancelText {
            get { return ResourceManager.GetString("CancelText", resourceCulture); }
        }

        internal static string Cancelling {
            get { return ResourceManager.GetString("Cancelling", resourceCulture); }
        }

        internal static global::System.Drawing.Icon Checked {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Checked", resourceCulture); }
        }

        internal static string CloseButton {
            get { return ResourceManager.GetString("CloseButton", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Copy_Package_v2 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Copy_Package_v2", resourceCulture); }
        }

        internal static string CorruptImageAction1 {
            get { return ResourceManager.GetString("CorruptImageAction1", resourceCulture); }
        }

        internal static string CorruptImageAction2 {
            get { return ResourceManager.GetString("CorruptImageAction2", resourceCulture); }
        }

        internal static string CorruptImageAction3 {
            get { return ResourceManager.GetString("CorruptImageAction3", resourceCulture); }
        }

        internal static string CorruptImageFound {
            get { return ResourceManager.GetString("CorruptImageFound", resourceCulture); }
        }

        internal static string DateTimeFormat {
            get { return ResourceManager.GetString("DateTimeFormat", resourceCulture); }
        }

        internal static string DateTimeFormatNoDay {
            get { return ResourceManager.GetString("DateTimeFormatNoDay", resourceCulture); }
        }

        internal static string DateTimeNotAvailable {
            get { return ResourceManager.GetString("DateTimeNotAvailable", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap DefaultOrangeButtonFill {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DefaultOrangeButtonFill", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap DefaultOrangeButtonLeft {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DefaultOrangeButtonLeft", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap DefaultOrangeComboButtonRight {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DefaultOrangeComboButtonRight", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap DefaultPressedOrangeComboButtonRight {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DefaultPressedOrangeComboButtonRight", resourceCulture); }
        }

        internal static string EifAction1 {
            get { return ResourceManager.GetString("EifAction1", resourceCulture); }
        }

        internal static string EifAction2 {
            get { return ResourceManager.GetString("EifAction2", resourceCulture); }
        }

        internal static string ElapsedTime {
            get { return ResourceManager.GetString("ElapsedTime", resourceCulture); }
        }

        internal static string EmailRestoreRequest {
            get { return ResourceManager.GetString("EmailRestoreRequest", resourceCulture); }
        }

        internal static global::System.Drawing.Icon Empty {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Empty", resourceCulture); }
        }

        internal static string ErrEifNotFound {
            get { return ResourceManager.GetString("ErrEifNotFound", resourceCulture); }
        }

        internal static string ErrSpsInfoNotFound {
            get { return ResourceManager.GetString("ErrSpsInfoNotFound", resourceCulture); }
        }

        internal static string Error {
            get { return ResourceManager.GetString("Error", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Error48 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Error48", resourceCulture); }
        }

        internal static string ErrorCode {
            get { return ResourceManager.GetString("ErrorCode", resourceCulture); }
        }

        internal static string ErrorsAndWarnings {
            get { return ResourceManager.GetString("ErrorsAndWarnings", resourceCulture); }
        }

        internal static string ErrorsOnly {
            get { return ResourceManager.GetString("ErrorsOnly", resourceCulture); }
        }

        internal static string Ex2010IncorrectOS {
            get { return ResourceManager.GetString("Ex2010IncorrectOS", resourceCulture); }
        }

        internal static string Ex2010IncorrectOSAction {
            get { return ResourceManager.GetString("Ex2010IncorrectOSAction", resourceCulture); }
        }

        internal static string FailedStartAction1 {
            get { return ResourceManager.GetString("FailedStartAction1", resourceCulture); }
        }

        internal static string FailedStartMsg {
            get { return ResourceManager.GetString("FailedStartMsg", resourceCulture); }
        }

        internal static string FailedToMapPathAction1 {
            get { return ResourceManager.GetString("FailedToMapPathAction1", resourceCulture); }
        }

        internal static string FailedToMapPathAction2 {
            get { return ResourceManager.GetString("FailedToMapPathAction2", resourceCulture); }
        }

        internal static string FailedToMapPathMsg {
            get { return ResourceManager.GetString("FailedToMapPathMsg", resourceCulture); }
        }

        internal static string FailedToOpen {
            get { return ResourceManager.GetString("FailedToOpen", resourceCulture); }
        }

        internal static string FileCount {
            get { return ResourceManager.GetString("FileCount", resourceCulture); }
        }

        internal static string FileProperties {
            get { return ResourceManager.GetString("FileProperties", resourceCulture); }
        }

        internal static string FileSearch {
            get { return ResourceManager.GetString("FileSearch", resourceCulture); }
        }

        internal static string FilesOpeningWarning {
            get { return ResourceManager.GetString("FilesOpeningWarning", resourceCulture); }
        }

        internal static global::System.Drawing.Icon Good {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Good", resourceCulture); }
        }

        internal static global::System.Drawing.Icon GrayRadioSelected {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("GrayRadioSelected", resourceCulture); }
        }

        internal static global::System.Drawing.Icon GrayRadioUnselected {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("GrayRadioUnselected", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap GreenCheck16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("GreenCheck16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap High_Importance_Black_8x11 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("High_Importance_Black_8x11", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap HighlanderHeaderTile {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("HighlanderHeaderTile", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap HighlanderNavigationBar {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("HighlanderNavigationBar", resourceCulture); }
        }

        internal static string InvalidDrive {
            get { return ResourceManager.GetString("InvalidDrive", resourceCulture); }
        }

        internal static string InvalidUNCLocation {
            get { return ResourceManager.GetString("InvalidUNCLocation", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Mailbox16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Mailbox16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Message16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Message16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap MessageDeleted16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MessageDeleted16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap MessageHeader9 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MessageHeader9", resourceCulture); }
        }

        internal static string MessageListTitle {
            get { return ResourceManager.GetString("MessageListTitle", resourceCulture); }
        }

        internal static string MissingVCSP1x64 {
            get { return ResourceManager.GetString("MissingVCSP1x64", resourceCulture); }
        }

        internal static string MissingVCSP1x64Action1 {
            get { return ResourceManager.GetString("MissingVCSP1x64Action1", resourceCulture); }
        }

        internal static string MissingVCSP1x64InstallFailure {
            get { return ResourceManager.GetString("MissingVCSP1x64InstallFailure", resourceCulture); }
        }

        internal static string MountFailedAction1 {
            get { return ResourceManager.GetString("MountFailedAction1", resourceCulture); }
        }

        internal static string MountFailedAction2 {
            get { return ResourceManager.GetString("MountFailedAction2", resourceCulture); }
        }

        internal static string MountFailedAction3 {
            get { return ResourceManager.GetString("MountFailedAction3", resourceCulture); }
        }

        internal static string MountFailedMsg {
            get { return ResourceManager.GetString("MountFailedMsg", resourceCulture); }
        }

        internal static string MountWarning {
            get { return ResourceManager.GetString("MountWarning", resourceCulture); }
        }

        internal static string MountWarningMsg {
            get { return ResourceManager.GetString("MountWarningMsg", resourceCulture); }
        }

        internal static string MultipleFileTypes {
            get { return ResourceManager.GetString("MultipleFileTypes", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap MultipleTypes {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MultipleTypes", resourceCulture); }
        }

        internal static string NetworkError {
            get { return ResourceManager.GetString("NetworkError", resourceCulture); }
        }

        internal static string NetworkWarning {
            get { return ResourceManager.GetString("NetworkWarning", resourceCulture); }
        }

        internal static string NoDriverAction1 {
            get { return ResourceManager.GetString("NoDriverAction1", resourceCulture); }
        }

        internal static string NoDriverAction2 {
            get { return ResourceManager.GetString("NoDriverAction2", resourceCulture); }
        }

        internal static string NoDriverMsg {
            get { return ResourceManager.GetString("NoDriverMsg", resourceCulture); }
        }

        internal static string NoEngineAction1 {
            get { return ResourceManager.GetString("NoEngineAction1", resourceCulture); }
        }

        internal static string NoEngineAction2 {
            get { return ResourceManager.GetString("NoEngineAction2", resourceCulture); }
        }

        internal static string NoEngineMsg {
            get { return ResourceManager.GetString("NoEngineMsg", resourceCulture); }
        }

        internal static string NoErrorMessage {
            get { return ResourceManager.GetString("NoErrorMessage", resourceCulture); }
        }

        internal static string NoLicense {
            get { return ResourceManager.GetString("NoLicense", resourceCulture); }
        }

        internal static string NoLicenseAction1 {
            get { return ResourceManager.GetString("NoLicenseAction1", resourceCulture); }
        }

        internal static string NoLicenseAction2 {
            get { return ResourceManager.GetString("NoLicenseAction2", resourceCulture); }
        }

        internal static string NoLicenseMsg {
            get { return ResourceManager.GetString("NoLicenseMsg", resourceCulture); }
        }

        internal static string NoNetworkAction1 {
            get { return ResourceManager.GetString("NoNetworkAction1", resourceCulture); }
        }

        internal static string NoNetworkAction2 {
            get { return ResourceManager.GetString("NoNetworkAction2", resourceCulture); }
        }

        internal static string NoNetworkMsg {
            get { return ResourceManager.GetString("NoNetworkMsg", resourceCulture); }
        }

        internal static string NoSubject {
            get { return ResourceManager.GetString("NoSubject", resourceCulture); }
        }

        internal static string NoValidSharePointData {
            get { return ResourceManager.GetString("NoValidSharePointData", resourceCulture); }
        }

        internal static string NoWriteAccess {
            get { return ResourceManager.GetString("NoWriteAccess", resourceCulture); }
        }

        internal static string NotAvailable {
            get { return ResourceManager.GetString("NotAvailable", resourceCulture); }
        }

        internal static string NumFilesRestored {
            get { return ResourceManager.GetString("NumFilesRestored", resourceCulture); }
        }

        internal static string NumMessagesRestored {
            get { return ResourceManager.GetString("NumMessagesRestored", resourceCulture); }
        }

        internal static string OKText {
            get { return ResourceManager.GetString("OKText", resourceCulture); }
        }

        internal static string On32BitAction1 {
            get { return ResourceManager.GetString("On32BitAction1", resourceCulture); }
        }

        internal static string On32BitMsg {
            get { return ResourceManager.GetString("On32BitMsg", resourceCulture); }
        }

        internal static string OpenFilesCaption {
            get { return ResourceManager.GetString("OpenFilesCaption", resourceCulture); }
        }

        internal static string OpenFilesWarning {
            get { return ResourceManager.GetString("OpenFilesWarning", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap OrangeButtonFill {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("OrangeButtonFill", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap OrangeButtonLeft {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("OrangeButtonLeft", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap OrangeComboButtonRight {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("OrangeComboButtonRight", resourceCulture); }
        }

        internal static string OutOfDrivesAction1 {
            get { return ResourceManager.GetString("OutOfDrivesAction1", resourceCulture); }
        }

        internal static string OutOfDrivesAction2 {
            get { return ResourceManager.GetString("OutOfDrivesAction2", resourceCulture); }
        }

        internal static string OutOfDrivesAction3 {
            get { return ResourceManager.GetString("OutOfDrivesAction3", resourceCulture); }
        }

        internal static string OutOfDrivesMsg {
            get { return ResourceManager.GetString("OutOfDrivesMsg", resourceCulture); }
        }

        internal static string OutlookError {
            get { return ResourceManager.GetString("OutlookError", resourceCulture); }
        }

        internal static string OutlookForwardWarning {
            get { return ResourceManager.GetString("OutlookForwardWarning", resourceCulture); }
        }

        internal static string OutlookMissingAction1 {
            get { return ResourceManager.GetString("OutlookMissingAction1", resourceCulture); }
        }

        internal static string OutlookMissingMsg {
            get { return ResourceManager.GetString("OutlookMissingMsg", resourceCulture); }
        }

        internal static string OutlookOpenWarning {
            get { return ResourceManager.GetString("OutlookOpenWarning", resourceCulture); }
        }

        internal static string OverwriteError {
            get { return ResourceManager.GetString("OverwriteError", resourceCulture); }
        }

        internal static string OverwriteFolderQuery {
            get { return ResourceManager.GetString("OverwriteFolderQuery", resourceCulture); }
        }

        internal static string OverwriteMessage {
            get { return ResourceManager.GetString("OverwriteMessage", resourceCulture); }
        }

        internal static string OverwriteQuery {
            get { return ResourceManager.GetString("OverwriteQuery", resourceCulture); }
        }

        internal static string OverwriteWarning {
            get { return ResourceManager.GetString("OverwriteWarning", resourceCulture); }
        }

        internal static global::System.Drawing.Icon PartialCheck {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("PartialCheck", resourceCulture); }
        }

        internal static string Paused {
            get { return ResourceManager.GetString("Paused", resourceCulture); }
        }

        internal static string PersonalFolders {
            get { return ResourceManager.GetString("PersonalFolders", resourceCulture); }
        }

        internal static string PrepareFailed {
            get { return ResourceManager.GetString("PrepareFailed", resourceCulture); }
        }

        internal static string PrepareFailedAction1 {
            get { return ResourceManager.GetString("PrepareFailedAction1", resourceCulture); }
        }

        internal static string PrepareFailedAction2 {
            get { return ResourceManager.GetString("PrepareFailedAction2", resourceCulture); }
        }

        internal static global::System.Drawing.Icon Problem {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Problem", resourceCulture); }
        }

        internal static string ProductName {
            get { return ResourceManager.GetString("ProductName", resourceCulture); }
        }

        internal static string ProductNameError {
            get { return ResourceManager.GetString("ProductNameError", resourceCulture); }
        }

        internal static global::System.Drawing.Icon RadioSelected {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("RadioSelected", resourceCulture); }
        }

        internal static global::System.Drawing.Icon RadioUnselected {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("RadioUnselected", resourceCulture); }
        }

        internal static string RecoveringMail {
            get { return ResourceManager.GetString("RecoveringMail", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RecoveryAnim {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RecoveryAnim", resourceCulture); }
        }

        internal static string RecoveryFolder {
            get { return ResourceManager.GetString("RecoveryFolder", resourceCulture); }
        }

        internal static string RecoveryMailbox {
            get { return ResourceManager.GetString("RecoveryMailbox", resourceCulture); }
        }

        internal static string RecoveryMessage {
            get { return ResourceManager.GetString("RecoveryMessage", resourceCulture); }
        }

        internal static string ReplaceFile {
            get { return ResourceManager.GetString("ReplaceFile", resourceCulture); }
        }

        internal static string RequestedEmail {
            get { return ResourceManager.GetString("RequestedEmail", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Restore16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Restore16", resourceCulture); }
        }

        internal static string RestoreComplete {
            get { return ResourceManager.GetString("RestoreComplete", resourceCulture); }
        }

        internal static string RestoreFailed {
            get { return ResourceManager.GetString("RestoreFailed", resourceCulture); }
        }

        internal static string RestoreFile {
            get { return ResourceManager.GetString("RestoreFile", resourceCulture); }
        }

        internal static string RestoreFolderName {
            get { return ResourceManager.GetString("RestoreFolderName", resourceCulture); }
        }

        internal static string RestoreLog {
            get { return ResourceManager.GetString("RestoreLog", resourceCulture); }
        }

        internal static string RestoreMailboxName {
            get { return ResourceManager.GetString("RestoreMailboxName", resourceCulture); }
        }

        internal static string RestoreStats {
            get { return ResourceManager.GetString("RestoreStats", resourceCulture); }
        }

        internal static string RestoreSuccess {
            get { return ResourceManager.GetString("RestoreSuccess", resourceCulture); }
        }

        internal static string Restoring {
            get { return ResourceManager.GetString("Restoring", resourceCulture); }
        }

        internal static string SBSLicenseFullImage {
            get { return ResourceManager.GetString("SBSLicenseFullImage", resourceCulture); }
        }

        internal static string SaveAttachmentError {
            get { return ResourceManager.GetString("SaveAttachmentError", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Search {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Search", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap SearchOverlay {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SearchOverlay", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap SeperatorBar {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SeperatorBar", resourceCulture); }
        }

        internal static string SizeBytes {
            get { return ResourceManager.GetString("SizeBytes", resourceCulture); }
        }

        internal static string SizeFormatted {
            get { return ResourceManager.GetString("SizeFormatted", resourceCulture); }
        }

        internal static string SizeGB {
            get { return ResourceManager.GetString("SizeGB", resourceCulture); }
        }

        internal static string SizeKB {
            get { return ResourceManager.GetString("SizeKB", resourceCulture); }
        }

        internal static string SizeMB {
            get { return ResourceManager.GetString("SizeMB", resourceCulture); }
        }

        internal static string SomeInvalidDrive {
            get { return ResourceManager.GetString("SomeInvalidDrive", resourceCulture); }
        }

        internal static string SpsInfoAction1 {
            get { return ResourceManager.GetString("SpsInfoAction1", resourceCulture); }
        }

        internal static string SpsInfoAction2 {
            get { return ResourceManager.GetString("SpsInfoAction2", resourceCulture); }
        }

        internal static string StmError {
            get { return ResourceManager.GetString("StmError", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap StopSearch {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("StopSearch", resourceCulture); }
        }

        internal static string SubjectSearch {
            get { return ResourceManager.GetString("SubjectSearch", resourceCulture); }
        }

        internal static string Success {
            get { return ResourceManager.GetString("Success", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TreeContract {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TreeContract", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TreeExpand {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TreeExpand", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TreeView_Checkboxes {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TreeView_Checkboxes", resourceCulture); }
        }

        internal static string UnableToConnectAction1 {
            get { return ResourceManager.GetString("UnableToConnectAction1", resourceCulture); }
        }

        internal static string UnableToConnectAction2 {
            get { return ResourceManager.GetString("UnableToConnectAction2", resourceCulture); }
        }

        internal static string UnableToConnectMsg {
            get { return ResourceManager.GetString("UnableToConnectMsg", resourceCulture); }
        }

        internal static string UnableToOpenAttachment {
            get { return ResourceManager.GetString("UnableToOpenAttachment", resourceCulture); }
        }

        internal static global::System.Drawing.Icon Unchecked {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Unchecked", resourceCulture); }
        }

        internal static string UnknownAttachment {
            get { return ResourceManager.GetString("UnknownAttachment", resourceCulture); }
        }

        internal static string UnknownError {
            get { return ResourceManager.GetString("UnknownError", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Version {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Version", resourceCulture); }
        }

        internal static string VersionMountAction1 {
            get { return ResourceManager.GetString("VersionMountAction1", resourceCulture); }
        }

        internal static string VersionMountAction2 {
            get { return ResourceManager.GetString("VersionMountAction2", resourceCulture); }
        }

        internal static string VersionMountAction3 {
            get { return ResourceManager.GetString("VersionMountAction3", resourceCulture); }
        }

        internal static string VersionMountMsg {
            get { return ResourceManager.GetString("VersionMountMsg", resourceCulture); }
        }

        internal static string Warning {
            get { return ResourceManager.GetString("Warning", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap toolbar_pattern {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("toolbar_pattern", resourceCulture); }
        }
    }
}

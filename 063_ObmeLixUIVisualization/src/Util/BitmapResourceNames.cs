/*
 * String constants, one per bitmap, that callers pass as image keys so each name is spelled in one
 * place; per the class comment, each resolves to Images/<name>.png. The constants fall into three
 * groups: plain node kinds, backup server roles prefixed BackupServer_, and storage devices
 * prefixed Device_.
 */
namespace ObmeLix.UI.Visualization.Util
{
    /// <summary>
    /// Names of the bitmaps in this assembly's Images folder (Images/&lt;name&gt;.png), turned into
    /// images by BitmapResourceNameToBitmapSourceConverter.
    /// </summary>
    public static class BitmapResourceNames
    {
        public const string Domain = "Domain";
        public const string Node = "Node";
        public const string VirtualMachine = "VirtualMachine";
        public const string VCBProxyServer = "VCBProxyServer";
        public const string VirtualCenter = "VirtualCenter";

        /// <summary>
        /// The prefix before the underscore groups the role, but the whole string, underscore
        /// included, is the image's file name, so changing a value means renaming the image as
        /// well.
        /// </summary>
        public const string BackupServer_PrimaryServer = "BackupServer_PrimaryServer";
        public const string BackupServer_MemberServer = "BackupServer_MemberServer";
        public const string BackupServer_LinuxMediaServer = "BackupServer_LinuxMediaServer";

        public const string Device_TapeDevice = "Device_TapeDevice";
        public const string Device_Stacker = "Device_Stacker";
        public const string Device_TapeLibrary = "Device_TapeLibrary";
        public const string Device_VirtualTapeLibrary = "Device_VirtualTapeLibrary";
        public const string Device_OpticalLibrary = "Device_OpticalLibrary";
        public const string Device_OpticalDrive = "Device_OpticalDrive";
        public const string Device_FileSystemDevice = "Device_FileSystemDevice";
        public const string Device_Removable = "Device_Removable";
        public const string Device_DeduplicationDevice = "Device_DeduplicationDevice";
        public const string Device_RAID = "Device_RAID";
        public const string Device_CloudDevice = "Device_CloudDevice";
        public const string Device_UnknownDevice = "Device_UnknownDevice";
    }
}

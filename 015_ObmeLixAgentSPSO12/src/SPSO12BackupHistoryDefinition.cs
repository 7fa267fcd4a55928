/*
 * Names of the elements and attributes in the backup history file, used by BackupHistoryXml for
 * both writing and reading. Changing a value changes the file layout. Files written earlier would
 * then load that attribute as null or fail to load on that element, since loading looks up the
 * same names.
 */
namespace ObmeLix.Agent.SPSO12
{
    internal static class SPSO12BackupHistoryDefinition
    {
        #region def of xml file storing backup history
        internal static readonly string BackupHistory = @"BackupHistory";
        internal static readonly string Backup = @"Backup";
        internal static readonly string BackupMothed = @"BackupMothed";
        internal static readonly string BackupID = @"BackupId";
        internal static readonly string BackupParentID = @"BackupParentId";
        internal static readonly string BackupTime = @"BackupTime";
        internal static readonly string SessionRoot = @"SessionRoot";
        internal static readonly string DumpOption = @"DumpOption";
        internal static readonly string PellaRar = @"PellaRar";
        internal static readonly string OtherServerName = @"OtherServerName";
        internal static readonly string ShareName = @"ShareName";
        internal static readonly string PhysicalPath = @"PhysicalPath";
        internal static readonly string BackupFolderName = @"BackupFolderName";
        #endregion
    }
}

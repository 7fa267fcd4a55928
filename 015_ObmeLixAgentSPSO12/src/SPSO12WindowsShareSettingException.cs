/*
 * Builds an SPSO12Exception from a fixed message id and localized text, with the server name,
 * folder path, share name and numeric return code. SPSO12SharedFolderUtil raises it with an empty
 * path when deleting a share fails.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12WindowsShareSettingException : SPSO12Exception
    {
        internal SPSO12WindowsShareSettingException(string serverName, string folderPath, string folderSharedName, uint errorCode)
            : base(SPSO12MessageId.CommonSPSDocBackupException_CommonSPSDocWindowsShareException12, 
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackupException_CommonSPSDocWindowsShareException12,
            serverName, folderPath, folderSharedName, errorCode)
        {
            SPSO12Log.Verbose("New WindowsShareSettingException Object");
        }
    }
}

/*
 * Builds an SPSO12Exception from a fixed message id and localized text, with the server name,
 * folder path and numeric error code as format arguments. Each creation is logged at verbose
 * level.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12WindowsPermissionSettingException : SPSO12Exception
    {
        internal SPSO12WindowsPermissionSettingException(string serverName, string folderPath, uint errorCode)
            : base(SPSO12MessageId.CommonSPSDocBackupException_CommonSPSDocWindowsPermissionException11, 
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackupException_CommonSPSDocWindowsPermissionException11,
            serverName, folderPath, errorCode)
        {
            SPSO12Log.Verbose("New WindowsPermissionSettingException Object");
        }
    }
}

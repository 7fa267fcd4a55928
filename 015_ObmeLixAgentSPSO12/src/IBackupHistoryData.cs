/*
 * Describes one backup history record: the backup method, its ID and parent ID, time and session
 * root, and the dump location settings. Every property is read-only, and the three setter methods
 * are the only writes the interface declares: setBackupParam for identity and time,
 * setDumpLocationParam for the dump target, and setBackupMethod for the method.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("A3D91DAA-626D-4d23-AD19-37C9137F7BD5")]
    public interface IBackupHistoryData
    {
        string BackupMethod
        {
            get;
        }

        string BackupID
        {
            get;
        }

        string BackupParentID
        {
            get;
        }

        string BackupTime
        {
            get;
        }

        string SessionRoot
        {
            get;
        }


        int DumpOption
        {
            get;
        }

        string PellaRarServer
        {
            get;
        }

        string OtherServerName
        {
            get;
        }

        string ShareName
        {
            get;
        }

        string PhysicalPath
        {
            get;
        }

        string BackupFolderName
        {
            get;
        }

        /// <summary>
        /// Arguments map in order to BackupID, BackupParentID, BackupTime and SessionRoot.
        /// </summary>
        void setBackupParam(string strBackupID, string strBackupParentID, string strBackupTime, string strSessionRoot);
        /// <summary>
        /// nDumpOption is an int, matching DumpOption, while IBackupDumpInfo keeps its Options as
        /// uint.
        /// </summary>
        void setDumpLocationParam(int nDumpOption, string strPellaRar, string strOtherServerName, string strShareName, string strPhysicalPath, string strFolderName);
        void setBackupMethod(string strBackupMethod);
    }
}

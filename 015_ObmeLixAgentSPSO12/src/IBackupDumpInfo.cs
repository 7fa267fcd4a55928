/*
 * Exposes, under a fixed interface Guid, read-only details of where one backup's dump goes: its
 * backup ID, a uint options value, and server, location, share and dump server names.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("74C08447-CAB7-41ed-974C-94CC5EF11478")]
    public interface IBackupDumpInfo
    {
        string BackupID
        {
            get;
        }
       uint Options
        {
            get;
        }

        string PellaRaServer
        {
            get;
        }

        string DumpLocation
        {
            get;
        }

        string ShareName
        {
            get;
        }

        string DumpServerName
        {
            get;
        }
    }
}

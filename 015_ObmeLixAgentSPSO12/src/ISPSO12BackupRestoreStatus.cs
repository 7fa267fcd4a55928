/*
 * Progress snapshot used by backup and restore status calls: a completion percentage and messages.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("1369F4A4-8F2A-439e-BD89-B615D68049F0")]
    public interface ISPSO12BackupRestoreStatus
    {
        Int32 CompletedPercentage { get; }
        ISPSO12MessageList StatusUpdatedMessageList { get; }
    }
}

/*
 * Read-only list of backup history records, with Count and an Int32 indexer.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("C997C468-526F-4bca-99D8-111CCC340DC3")]
    public interface IBackupHistoryDataList
    {
        int Count
        {
            get;
        }

        IBackupHistoryData this[Int32 idx]
        {
            get;
        }
    }
}

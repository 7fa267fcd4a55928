/*
 * Factory for the backup history types: each method hands its object back through a ref parameter,
 * and CreateBackupDumpInfo builds its object from an XML segment string.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("055BF906-4507-4a6c-920F-368D0692EA16")]
    public interface IBackupHistoryXmlToolsMgr
    {
        ISPSO12CallResultInformation CreateBackupHistoryData(ref IBackupHistoryData backupHistoryData);
        ISPSO12CallResultInformation CreateBackupDumpInfo(String xmlSegment, ref IBackupDumpInfo backupDumpInfo);
        ISPSO12CallResultInformation CreateBackupHistoryXml(ref IBackupHistoryXml backupHistoryXml);
    }
}

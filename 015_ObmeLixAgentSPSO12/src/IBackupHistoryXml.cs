/*
 * Declares operations on a set of backup history records held as XML. Records are added one at a
 * time, serialized or deserialized, queried or removed by backup method or backup ID, counted, and
 * the history file checked or deleted.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("1D406724-E46A-415b-9A2A-C7C4C71C77E7")]
    public interface IBackupHistoryXml
    {
        void AddBackupHistoryData(IBackupHistoryData historydata);
        ISPSO12CallResultInformation DeserializeXML();
        ISPSO12CallResultInformation SerializeXML();

        /// <summary>
        /// Matches come back through the ref dataList, apart from the returned call result.
        /// </summary>
        ISPSO12CallResultInformation QueryByBackupMethod(String backupMethod, ref IBackupHistoryDataList dataList);
        ISPSO12CallResultInformation RemoveItemByBackupMethod(String backupMethod);

        ISPSO12CallResultInformation QueryByBackupId(String backupId, ref IBackupHistoryDataList dataList);
        ISPSO12CallResultInformation RemoveItemByBackupId(String backupId);
        ISPSO12CallResultInformation DeleteHistoryFile();
        /// <summary>
        /// Existence comes back through the ref flag, not through a call result.
        /// </summary>
        void IsHistoryFileExist(ref bool bExistFile);
        int GetItemCount();
    }
}

/*
 * Read-only view over the history records returned by the query methods. Only code in this
 * assembly can add to it, and the indexer returns null instead of throwing when the index is out
 * of range.
 */
using System;
using System.Collections.Generic;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class BackupHistoryDataList : IBackupHistoryDataList
    {
        #region private fields
        private List<IBackupHistoryData> m_dataList = new List<IBackupHistoryData>();
        #endregion

        internal void Add(IBackupHistoryData data)
        {
            m_dataList.Add(data);
        }
        #region D360R5FP2
        public int Count
        {
            get 
            {
                return m_dataList.Count;
            }
        }

        public IBackupHistoryData this[int idx]
        {
            get
            {
                // With two items, index 2 or -1 is logged and yields null, so callers must check
                // the result.
                if (idx < 0 || idx >= m_dataList.Count)
                {
                    SPSO12Log.Debug("BackupHistoryDataList.get_this[] index exceed count. index: {0} count: {1}", idx, m_dataList.Count);
                    return null;
                }
                return m_dataList[idx];
            }
        }
        #endregion D360R5FP2
    }
}

/*
 * Serializable record of one changed table row: its ID, table name, change action and content
 * text.
 */
using System;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    [Serializable]
    public class ChangedRecord
    {
        public long ID { get; set; }
        public string TableName { get; set; }
        public ChangeActionType Type { get; set; }
        public string Contents { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl
{
    /// <summary>
    /// A full dump of one database into files the central server fetches.
    /// </summary>
    public interface ISyncDatabase
    {
        bool Sync();

        /// <summary>The dumped files in transfer order, or null while the dump is unfinished.</summary>
        LinkedList<string> GetSyncFileList();
    }
}

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    /// <summary>
    /// The journal of changes since the last transfer.
    /// </summary>
    public interface ISyncInc
    {
        byte[] SyncTransaction(ref SyncTranInfo syncInfo, int serverTimeOffset);

        int DeleteEventLogByTransactionID(long lastID);
    }

    public interface ISyncDataSerializer
    {
        byte[] SerializeToStream(object[] data);

        byte GetTypeDefine(Type dataType);
    }

    /// <summary>
    /// The column layout of a database's user tables.
    /// </summary>
    public interface IDBSchema
    {
        Dictionary<string, TableSchema> LoadDBSchema(string databaseName);

        Dictionary<string, TableSchema> LoadDBSchema(string databaseName, string prefixTableName);

        TableSchema GetTableSchema(string tableName);
    }

    /// <summary>
    /// The Operation a journal trigger writes.
    /// </summary>
    public enum ChangeActionType
    {
        Insert,
        Update,
        Delete,
    }

    /// <summary>
    /// One host field of a bcp format file.
    /// </summary>
    public class ColInfo
    {
        public string colType;
        public int colPrefix;
        public int colMaxDataLength;
        public string colServerName;
    }

    public class FormatInfo
    {
        public int colCount;
        public List<ColInfo> colList = new List<ColInfo>();
    }

    /// <summary>
    /// A non-XML bcp format file: the version line, the field count line, then one line per field:
    /// order, host type, prefix length, data length, terminator, server column order, server column
    /// name and collation.
    /// </summary>
    public class FormatFileInfo
    {
        public FormatInfo m_formatInfo = new FormatInfo();

        public FormatFileInfo(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                reader.ReadLine();
                m_formatInfo.colCount = int.Parse(reader.ReadLine().Trim());
                string line;
                while ((line = reader.ReadLine()) != null && m_formatInfo.colList.Count < m_formatInfo.colCount)
                {
                    MatchCollection fields = Regex.Matches(line, "\"[^\"]*\"|\\S+");
                    if (fields.Count < 7)
                    {
                        continue;
                    }
                    m_formatInfo.colList.Add(new ColInfo
                    {
                        colType = fields[1].Value,
                        colPrefix = int.Parse(fields[2].Value),
                        colMaxDataLength = int.Parse(fields[3].Value),
                        colServerName = fields[6].Value,
                    });
                }
            }
        }
    }
}

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple.GDBSync
{
    /// <summary>
    /// Keeps the journal triggers, the journal table and the branch log table of a database.
    /// Branch 0 is the server's own database; any other branch uses its branch_NNN_ tables.
    /// </summary>
    public interface ISyncTriggerMgr
    {
        bool CreateSyncTrigger(int branchid);

        bool DeleteSyncTrigger(int branchid);

        bool AlreadyCreated(int branchid);

        bool CreateJournalTable(int branchid);

        bool DropJournalTable(int branchid);

        bool CreateCDBLogTable(int branchid);

        bool IsDBBroken(int branchid);
    }

    /// <summary>
    /// Creates and drops the journal triggers of single tables.
    /// </summary>
    interface TriggerWrapper : IDisposable
    {
        int GetTablesByBranch(int branchid, List<string> tblList);

        bool AlreadyCreated(string table);

        bool Create(string table);

        bool Delete(string table);
    }

    /// <summary>
    /// A database connection that runs statements inside one optional transaction.
    /// </summary>
    interface DatabaseConnectionWrapper
    {
        void beginTrans();

        void commitTrans();

        void rollbackTrans();

        SqlDataReader GetReader(string sqlCmd);

        int ExecuteNoQuery(string query);

        void Release();
    }
}

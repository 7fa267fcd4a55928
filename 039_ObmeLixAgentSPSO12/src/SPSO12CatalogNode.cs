/*
 * Holds one catalog entry: name, path, its own id and its parent's id, type details, restore flags
 * and attached catalog data. Every field is readonly and set once by the constructor, so a node
 * does not change after creation. The properties only read the fields back through
 * ISPSO12CatalogNode.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    class SPSO12CatalogNode : ISPSO12CatalogNode
    {
        // For Common Use
        private readonly string m_Name;
        private readonly string m_FullPath;
        /// <summary>
        /// ParentId and SelfId link nodes into a tree by id. This class does not check that either
        /// id matches another node.
        /// </summary>
        private readonly Int32 m_ParentId;
        private readonly Int32 m_SelfId;
        private readonly Guid m_ObjectId;
        private readonly SPSO12SPBackupRestoreObjectDetailType m_ObjectDetailType;
        private readonly SPSO12ObjectDirectoryOrFileType m_ObjectDirectoryOrFileType;
        private readonly bool m_CanRestore;
        private readonly bool m_CanSelectForRestore;
        // For Common Use

        // For Site/Web/List FirstLevel/List SecondLevel Node Based
        private readonly bool m_IsBackupTopNode;
        private readonly bool m_IfChildNodeBackup;
        /// <summary>
        /// Stored as the concrete type but returned through the CatalogData property as
        /// ISPSO12CatalogData.
        /// </summary>
        private readonly SPSO12CatalogData m_CatalogData;
        // For Site/Web/List FirstLevel/List SecondLevel Node Based

        internal SPSO12CatalogNode(
            string name,
            string fullPath,
            Int32 parentId,
            Int32 selfId,
            Guid objectId,
            SPSO12SPBackupRestoreObjectDetailType objectDetailType,
            SPSO12ObjectDirectoryOrFileType objectDirectoryOrFileType,
            bool canRestore,
            bool canSelectForRestore,
            bool isBackupTopNode,
            bool ifChildNodeBackup,
            SPSO12CatalogData catalogData
            )
        {
            SPSO12Log.Verbose("SPSO12CatalogNode.SPSO12CatalogNode() Entered");

            m_Name = name;
            m_FullPath = fullPath;
            m_ParentId = parentId;
            m_SelfId = selfId;
            m_ObjectId = objectId;
            m_ObjectDetailType = objectDetailType;
            m_ObjectDirectoryOrFileType = objectDirectoryOrFileType;
            m_CanRestore = canRestore;
            m_CanSelectForRestore = canSelectForRestore;
            m_IsBackupTopNode = isBackupTopNode;
            m_IfChildNodeBackup = ifChildNodeBackup;
            m_CatalogData = catalogData;

            SPSO12Log.Verbose("SPSO12CatalogNode.SPSO12CatalogNode() Exited");
        }

        public string Name
        {
            get { return m_Name; }
        }

        public string FullPath
        {
            get { return m_FullPath; }
        }

        public Int32 ParentId
        {
            get { return m_ParentId; }
        }

        public Int32 SelfId
        {
            get { return m_SelfId; }
        }

        /// <summary>
        /// Exposes the Guid as text through Guid.ToString(), which gives 32 hex digits in
        /// hyphenated groups. This matches the string type that the interface declares for
        /// ObjectId.
        /// </summary>
        public string ObjectId
        {
            get { return m_ObjectId.ToString(); }
        }

        public SPSO12SPBackupRestoreObjectDetailType ObjectDetailType
        {
            get { return m_ObjectDetailType; }
        }

        public SPSO12ObjectDirectoryOrFileType ObjectDirectoryOrFileType
        {
            get { return m_ObjectDirectoryOrFileType; }
        }

        public bool CanRestore
        {
            get { return m_CanRestore; }
        }

        public bool CanSelectForRestore
        {
            get { return m_CanSelectForRestore; }
        }

        public ISPSO12CatalogData CatalogData
        {
            get { return m_CatalogData; }
        }

        public bool IsBackupTopNode
        {
            get { return m_IsBackupTopNode; }
        }

        public bool IfChildNodeBackup
        {
            get { return m_IfChildNodeBackup; }
        }

        /// <summary>
        /// This node kind carries no size. Any read throws NotSupportedException, so code that
        /// handles ISPSO12CatalogNode generically must not read Size on these nodes.
        /// </summary>
        public UInt64 Size
        {
            get { throw new System.NotSupportedException(); }
        }
    }
}

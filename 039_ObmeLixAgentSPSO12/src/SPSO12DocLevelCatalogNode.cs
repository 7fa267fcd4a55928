/*
 * Builds a catalog node from one entry read out of XML through ICatalogInfoFromXml. The
 * constructor copies the name (cut to 128 characters), id, size and the entry's XML content, and
 * maps the entry's type onto the catalog detail type. It fixes the remaining flags: every node is
 * a File, restorable, selectable, not a top node, and has child backup set to true. Unlike
 * SPSO12CatalogNode, this node has a size but no full path.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    class SPSO12DocLevelCatalogNode : ISPSO12CatalogNode
    {
        /// <summary>
        /// Longest name kept. Longer names are cut to this length.
        /// </summary>
        private const int CatalogObjectNameMaxCharCount = 128;

        // For Common Use
        private readonly string m_Name;
        /// <summary>
        /// Parent and self ids come from the caller, so their uniqueness and the parent linkage are
        /// up to the caller.
        /// </summary>
        private readonly Int32 m_ParentId;
        private readonly Int32 m_SelfId;
        /// <summary>
        /// The object id is kept as the string read from XML and is not parsed as a Guid.
        /// </summary>
        private readonly string m_ObjectId;
        private readonly SPSO12SPBackupRestoreObjectDetailType m_ObjectDetailType;
        private readonly SPSO12ObjectDirectoryOrFileType m_ObjectDirectoryOrFileType;
        private readonly bool m_CanRestore;
        private readonly bool m_CanSelectForRestore;
        // For Common Use

        // For Site/Web/List FirstLevel/List SecondLevel Node Based
        private readonly bool m_IsBackupTopNode;
        private readonly bool m_IfChildNodeBackup;
        private readonly UInt64 m_size;
        private readonly SPSO12DocLevelCatalogData m_CatalogData;
        // For Site/Web/List FirstLevel/List SecondLevel Node Based

        public SPSO12DocLevelCatalogNode(
            ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog.ICatalogInfoFromXml catalogfromxml,
            Int32 ParentId,
            Int32 SelfId,
            bool isTopNode
            )
        {
            // set the Node name 
            if (catalogfromxml.ObjName.Length <= CatalogObjectNameMaxCharCount)
            {
                m_Name = catalogfromxml.ObjName;
            }
            else
            {
                // Longer names keep only their first 128 characters: a 200-character name becomes
                // its first 128, while a name of exactly 128 is kept whole.
                m_Name = catalogfromxml.ObjName.Substring(0, CatalogObjectNameMaxCharCount);
            }

            // object id 
            m_ObjectId = catalogfromxml.ObjId;

            // set the parentId
            m_ParentId = ParentId;

            // set the Node ID
            m_SelfId = SelfId;

            // object type 
            m_ObjectDetailType = transferType(catalogfromxml.Type);

            // set the m_ObjectDirectoryOrFileType 
            m_ObjectDirectoryOrFileType = SPSO12ObjectDirectoryOrFileType.File;

            // SPSODoclevel restore can support everything 
            m_CanRestore = true;
            m_CanSelectForRestore = true;

            // we don't any node be set as the root node 
            m_IsBackupTopNode = false;

            //  I seteverything be true 
            m_IfChildNodeBackup = true;

            // get the size 
            m_size = catalogfromxml.Size;

            // set the nodeData 
            m_CatalogData = new SPSO12DocLevelCatalogData(catalogfromxml.xmlContent);
        }

        public string Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// Reading FullPath always throws System.Exception, so code that handles ISPSO12CatalogNode
        /// generically must not read it on these nodes.
        /// </summary>
        public string FullPath
        {
            // we don't support  fullpath in DOC level Catalog. and there will be nobody call this. 
            get { throw new System.Exception(); }
        }

        public Int32 ParentId
        {
            get { return m_ParentId; }
        }

        public Int32 SelfId
        {
            get { return m_SelfId; }
        }

        public string ObjectId
        {
            get { return m_ObjectId; }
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

        public bool IsBackupTopNode
        {
            get { return m_IsBackupTopNode; }
        }

        public bool IfChildNodeBackup
        {
            get { return m_IfChildNodeBackup; }
        }

        /// <summary>
        /// Taken from the XML entry's Size at construction.
        /// </summary>
        public UInt64 Size
        {
            get { return m_size; }
        }

        public ISPSO12CatalogData CatalogData
        {
            // Wraps the entry's raw XML content and is built once, in the constructor.
            get { return m_CatalogData; }
        }

        /// <summary>
        /// Maps six item types one to one, except that ListItemVersion becomes Version. Any other
        /// value throws System.Exception, so an entry of another type makes the constructor fail
        /// and no node is built.
        /// </summary>
        private SPSO12SPBackupRestoreObjectDetailType transferType(CatalogItemType type)
        {
            SPSO12SPBackupRestoreObjectDetailType typetransfer = SPSO12SPBackupRestoreObjectDetailType.Unknown;
            switch (type)
            {
                case CatalogItemType.Site:
                    typetransfer = SPSO12SPBackupRestoreObjectDetailType.Site;
                    break;

                case CatalogItemType.Web:
                    typetransfer = SPSO12SPBackupRestoreObjectDetailType.Web;
                    break;

                case CatalogItemType.GeneralList:
                    typetransfer = SPSO12SPBackupRestoreObjectDetailType.GeneralList;
                    break;

                case CatalogItemType.File:
                    typetransfer = SPSO12SPBackupRestoreObjectDetailType.File;
                    break;

                case CatalogItemType.Folder:
                    typetransfer = SPSO12SPBackupRestoreObjectDetailType.Folder;
                    break;

                case CatalogItemType.ListItemVersion:
                    typetransfer = SPSO12SPBackupRestoreObjectDetailType.Version;
                    break;

                default:
                    throw new System.Exception();
            }
            return typetransfer;
        }
    }
}

/*
 * Provides two read-only catalog node types behind ISPSO12CatalogNode. SPSO12CatalogNode stores
 * every value handed to its constructor and returns them unchanged, except that ObjectId is turned
 * into a string and Size throws. SPSO12DocLevelCatalogNode is built from one ICatalogInfoFromXml
 * record. It truncates the name, maps the item type, fixes all restore flags to constants and
 * wraps the record's XML content as catalog data; its FullPath throws. Callers therefore need to
 * know which node type they hold before reading FullPath or Size.
 */
using System;
using System.Security.Cryptography;
using ObmeLix.Agent.SPSO12;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Every field is readonly and set only in the constructor, so a node cannot change after it is
    /// built.
    /// </summary>
    [Serializable]
    internal class SPSO12CatalogNode : ISPSO12CatalogNode
    {
        readonly String m_Name;
        readonly String m_FullPath;
        /// <summary>
        /// ParentId and SelfId are whatever the caller passes; no check links them to other nodes.
        /// </summary>
        readonly Int32 m_ParentId;
        readonly Int32 m_SelfId;
        readonly Guid m_ObjectId;
        readonly SPSO12SPBackupRestoreObjectDetailType m_ObjectDetailType;
        readonly SPSO12ObjectDirectoryOrFileType m_ObjectDirectoryOrFileType;
        readonly Boolean m_CanRestore;
        readonly Boolean m_CanSelectForRestore;
        readonly Boolean m_IsBackupTopNode;
        readonly Boolean m_IfChildNodeBackup;
        readonly SPSO12CatalogData m_CatalogData;
        readonly Boolean m_CanRestoreAsConfiguration;
        readonly Boolean m_IfShowBackGroup;


        internal SPSO12CatalogNode(String name, String fullPath, Int32 parentId, Int32 selfId, Guid objectId,
            SPSO12SPBackupRestoreObjectDetailType objectDetailType, SPSO12ObjectDirectoryOrFileType objectDirectoryOrFileType,
            Boolean canRestore, Boolean canSelectForRestore, Boolean isBackupTopNode, Boolean ifChildNodeBackup,
            SPSO12CatalogData catalogData, Boolean canRestoreAsConfiguration, Boolean ifShowBackGroup)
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
             m_CanRestoreAsConfiguration = canRestoreAsConfiguration;
             m_IfShowBackGroup = ifShowBackGroup;
             
             SPSO12Log.Verbose("SPSO12CatalogNode.SPSO12CatalogNode() Exited");
        }

        public String Name
        {
            get
            {
                return m_Name;
            }
        }

        public String FullPath
        {
            get
            {
                return m_FullPath;
            }
        }

        public Int32 ParentId
        {
            get
            {
                return m_ParentId;
            }
        }

        public Int32 SelfId
        {
            get
            {
                return m_SelfId;
            }
        }
        
        public String ObjectId
        {
            get
            {
                // Guid.ToString() with no format gives the 32 hex digits in hyphenated groups,
                // which is the string callers see as the object id.
                return m_ObjectId.ToString();
            }
        }


        public SPSO12SPBackupRestoreObjectDetailType ObjectDetailType
        {
            get
            {
                return m_ObjectDetailType;
            }
        }

        public SPSO12ObjectDirectoryOrFileType ObjectDirectoryOrFileType
        {
            get
            {
                return m_ObjectDirectoryOrFileType;
            }
        }
        
        public Boolean CanRestore
        {
            get
            {
                return m_CanRestore;
            }
        }
        
        public Boolean CanSelectForRestore
        {
            get
            {
                return m_CanSelectForRestore;
            }
        }

        public ISPSO12CatalogData CatalogData
        {
            get
            {
                return m_CatalogData;
            }
        }
        
        public Boolean IsBackupTopNode
        {
            get
            {
                return m_IsBackupTopNode;
            }
        }
        
        public Boolean IfChildNodeBackup
        {
            get
            {
                return m_IfChildNodeBackup;
            }
        }

        public UInt64 Size
        {
            get
            {
                // This node type carries no size, so reading Size always throws
                // NotSupportedException.
                throw new NotSupportedException();
            }
        }

        public Boolean CanRestoreAsConfiguration
        {
            get
            {
                return m_CanRestoreAsConfiguration;
            }
        }

        public Boolean IfShowBackGroup
        {
            get
            {
                return m_IfShowBackGroup;
            }
        }
    }
    
    /// <summary>
    /// Unlike SPSO12CatalogNode, this type has no [Serializable] attribute, and its ObjectId is
    /// kept as the string taken from the XML record rather than a Guid.
    /// </summary>
    internal class SPSO12DocLevelCatalogNode : ISPSO12CatalogNode
    {
        readonly String m_Name;
        readonly Int32 m_ParentId;
        readonly Int32 m_SelfId;
        readonly String m_ObjectId;
        readonly SPSO12SPBackupRestoreObjectDetailType m_ObjectDetailType;
        readonly SPSO12ObjectDirectoryOrFileType m_ObjectDirectoryOrFileType;
        readonly Boolean m_CanRestore;
        readonly Boolean m_CanSelectForRestore;
        readonly Boolean m_IsBackupTopNode;
        readonly Boolean m_IfChildNodeBackup;
        readonly UInt64 m_size;
        readonly Boolean m_CanRestoreAsConfiguration;
        readonly Boolean m_IfShowBackGroup;

        readonly SPSO12DocLevelCatalogData m_CatalogData;

        /// <summary>
        /// Upper limit on the stored name length, counted in chars.
        /// </summary>
        const int CatalogObjectNameMaxCharCount = 128;

        public SPSO12DocLevelCatalogNode(global::ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog.ICatalogInfoFromXml catalogfromxml,
            Int32 ParentId, Int32 SelfId, Boolean isTopNode)
        {
            // A name of 128 chars or fewer is kept as is. A 200-char name keeps only its first 128
            // chars, so two long names that differ only after that point end up with the same
            // Name.
            if (catalogfromxml.ObjName.Length <= CatalogObjectNameMaxCharCount)
            {
                m_Name = catalogfromxml.ObjName;
            }
            else
            {
                m_Name = catalogfromxml.ObjName.Substring(0, CatalogObjectNameMaxCharCount);
            }

            m_ObjectId = catalogfromxml.ObjId;

            m_ParentId = ParentId;
            m_SelfId = SelfId;
            // transferType throws for any item type it does not map, so construction fails for
            // such records.
            m_ObjectDetailType = transferType(catalogfromxml.Type);
            // Each node of this type reports itself as a selectable, restorable file that is not a
            // backup top node, cannot be restored as configuration and has IfShowBackGroup false.
            m_ObjectDirectoryOrFileType = SPSO12ObjectDirectoryOrFileType.File;
            m_CanRestore = true;
            m_CanSelectForRestore = true;
            m_IsBackupTopNode = false;
            m_IfChildNodeBackup = true;
            m_size = catalogfromxml.Size;
            m_CanRestoreAsConfiguration = false;
            m_IfShowBackGroup = false;

            // The record's XML content is handed to the catalog data wrapper, which is what
            // CatalogData returns.
            m_CatalogData = new SPSO12DocLevelCatalogData(catalogfromxml.xmlContent);
        }

        
        public String Name
        {
            get
            {
                return m_Name;
            }
        }

        public String FullPath
        {
            get
            {
                // This node type has no full path, and reading FullPath always throws.
                throw new Exception();
            }
        }

        public Int32 ParentId
        {
            get
            {
                return m_ParentId;
            }
        }

        public Int32 SelfId
        {
            get
            {
                return m_SelfId;
            }
        }
        
        public String ObjectId
        {
            get
            {
                return m_ObjectId;
            }
        }


        public SPSO12SPBackupRestoreObjectDetailType ObjectDetailType
        {
            get
            {
                return m_ObjectDetailType;
            }
        }

        public SPSO12ObjectDirectoryOrFileType ObjectDirectoryOrFileType
        {
            get
            {
                return m_ObjectDirectoryOrFileType;
            }
        }
        
        public Boolean CanRestore
        {
            get
            {
                return m_CanRestore;
            }
        }
        
        public Boolean CanSelectForRestore
        {
            get
            {
                return m_CanSelectForRestore;
            }
        }
        
        public Boolean IsBackupTopNode
        {
            get
            {
                return m_IsBackupTopNode;
            }
        }
        
        public Boolean IfChildNodeBackup
        {
            get
            {
                return m_IfChildNodeBackup;
            }
        }

        public UInt64 Size
        {
            get
            {
                return m_size;
            }
        }

        public Boolean CanRestoreAsConfiguration
        {
            get
            {
                return m_CanRestoreAsConfiguration;
            }
        }

        public Boolean IfShowBackGroup
        {
            get
            {
                return m_IfShowBackGroup;
            }
        }


        public ISPSO12CatalogData CatalogData
        {
            get
            {
                return m_CatalogData;
            }
        }


        /// <summary>
        /// Maps the XML catalog item type onto the detail type; a list item becomes File and a list
        /// folder becomes Folder. Any value without a case throws a plain Exception, so the initial
        /// Unknown value is never returned.
        /// </summary>
        private SPSO12SPBackupRestoreObjectDetailType transferType(CatalogItemType type)
        {
            SPSO12SPBackupRestoreObjectDetailType rettype = SPSO12SPBackupRestoreObjectDetailType.Unknown;

            switch (type)
            {
                case CatalogItemType.Site:
                    {
                        rettype = SPSO12SPBackupRestoreObjectDetailType.Site;
                        break;
                    }

                case CatalogItemType.Web:
                    {
                        rettype = SPSO12SPBackupRestoreObjectDetailType.Web;
                        break;
                    }

                case CatalogItemType.GeneralList:
                    {
                        rettype = SPSO12SPBackupRestoreObjectDetailType.GeneralList;
                        break;
                    }

                case CatalogItemType.ListItem:
                    {
                        rettype = SPSO12SPBackupRestoreObjectDetailType.File;
                        break;
                    }

                case CatalogItemType.ListFolder:
                    {
                        rettype = SPSO12SPBackupRestoreObjectDetailType.Folder;
                        break;
                    }

                case CatalogItemType.Version:
                    {
                        rettype = SPSO12SPBackupRestoreObjectDetailType.Version;
                        break;
                    }

                default:
                    {
                        throw new Exception();
                    }
            }

            return rettype;
        }

    }
}

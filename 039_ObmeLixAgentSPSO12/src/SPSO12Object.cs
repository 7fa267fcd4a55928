/*
 * Defines the records that a SharePoint backup agent keeps about backed-up objects, along with the
 * options for a backup. SPSO12CatalogData holds one object's identity, its farm-level backup ids,
 * its alternative-location restore settings, optional credentials and its related files. It turns
 * these into a single-line XML catalog string and, at restore time, copies the new server,
 * location, name and credentials onto a SharePoint SPBackupRestoreObject.
 * SPSO12DocLevelCatalogData hands back XML text it was given, unchanged. SPSO12BrowseNodeList is a
 * synchronized list of browse nodes that is created when the first node is added.
 * SPSO12BackupOption checks its inputs and normalizes or clamps them when it is constructed.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;
using Microsoft.SharePoint.Administration.Backup;
using ObmeLix.Agent.SPSO12.DocLevel.Export;
using ObmeLix.Agent.SPSO12.DocLevel.Catalog;
using ObmeLix.Agent.SPSO12.DocLevel.DBDumpRestore;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Read-only catalog record for one backed-up object: every field is set once in the
    /// constructor, and both the XML serializer and the restore filler read the same values.
    /// </summary>
    [Serializable]
    internal class SPSO12CatalogData : ISPSO12CatalogData
    {
        /// <summary>
        /// Name-based and id-based paths of the object, written unchanged as the first two XML
        /// elements.
        /// </summary>
        private readonly string m_FullNamePath;
        private readonly string m_FullIdPath;

        private readonly Guid m_ObjectId;
        private readonly CatalogDataObjectType m_CatalogDataObjectType;

        /// <summary>
        /// Backup ids are written only for Farm objects; a parent id of Guid.Empty means no
        /// BackupParentId element is written.
        /// </summary>
        private readonly Guid m_BackupId;
        private readonly Guid m_BackupParentId;

        private readonly string m_DisplayName;

        /// <summary>
        /// Alternative-location flag: when false, the server, location and name are neither
        /// serialized nor applied at restore.
        /// </summary>
        private readonly bool m_AlternativeLocationRestoreAllowed;
        /// <summary>
        /// When true, the new server, location and name are applied at restore only if the restore
        /// option asks for an entire farm restore.
        /// </summary>
        private readonly bool m_RequireEntireFarmRestore;
        private readonly bool m_IsHide;
        /// <summary>
        /// New server, location and name for an alternative-location restore; each may be null or
        /// empty and is then left out.
        /// </summary>
        private readonly string m_Server;
        private readonly string m_Location;
        private readonly string m_Name;

        /// <summary>
        /// When true, the user name and password go into the XML and onto the restore object as
        /// credentials.
        /// </summary>
        private readonly bool m_CredentialNeeded;
        private readonly string m_UserName;
        private readonly string m_Password;

        /// <summary>
        /// Supplies the directory name for Farm objects and the related files. SerializeXmlToString
        /// reads its Count for every object type.
        /// </summary>
        private readonly SPSO12CatalogRelatedFileList m_CatalogRelatedFileList = null;

        #region constructors
        /// <summary>
        /// Stores every argument as given, without validation, so nulls and empty values only show
        /// up later when the record is serialized or applied.
        /// </summary>
        internal SPSO12CatalogData( string fullNamePath, 
			string fullIdPath, Guid objectId, 
			CatalogDataObjectType catalogDataObjectType, 
			Guid backupId, Guid backupParentId, 
			string displayName, 
			bool alternativeLocationRestoreAllowed, 
			bool requireEntireFarmRestore, bool isHide, 
			string server, string location, string name, 
			bool credentialNeeded, string userName, string password, 
			SPSO12CatalogRelatedFileList catalogRelatedFileList)
        {
            SPSO12Log.Verbose( "SPSO12CatalogData.SPSO12CatalogData() Entered" );

            m_FullNamePath = fullNamePath;
            m_FullIdPath = fullIdPath;
            m_ObjectId = objectId;
            m_CatalogDataObjectType = catalogDataObjectType;
            m_BackupId = backupId;
            m_BackupParentId = backupParentId;
            m_DisplayName = displayName;
            m_AlternativeLocationRestoreAllowed = alternativeLocationRestoreAllowed;
            m_RequireEntireFarmRestore = requireEntireFarmRestore;
            m_IsHide = isHide;
            m_Server = server;
            m_Location = location;
            m_Name = name;
            m_CredentialNeeded = credentialNeeded;
            m_UserName = userName;
            m_Password = password;
            m_CatalogRelatedFileList = catalogRelatedFileList;

            SPSO12Log.Verbose( "SPSO12CatalogData.SPSO12CatalogData() Exited" );
        }
        #endregion constructors

        #region public methods
        /// <summary>
        /// Builds the catalog XML in memory and returns it through serializedXml. Failures do not
        /// propagate: any exception is logged and added to the returned result, and serializedXml
        /// then keeps whatever value the caller passed in.
        /// </summary>
        public ISPSO12CallResultInformation SerializeXmlToString( ref string serializedXml )
        {
            SPSO12Log.Verbose( "SPSO12CatalogData.SerializeXmlToString() Entered" );

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();
            try
            {
                // With indenting off, the whole record comes out as one line of XML.
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Indent = false;

                StringBuilder xml = new StringBuilder();

                using( XmlWriter xmlWriter = XmlWriter.Create( xml, xmlWriterSettings ) )
                {
                    // The record is wrapped as a one-item list: a CatalogDataList element holding
                    // a single CatalogData element, both closed at the end.
                    xmlWriter.WriteStartElement( SPSO12CatalogDataXmlDefinition.CatalogDataList );
                    xmlWriter.WriteStartElement( SPSO12CatalogDataXmlDefinition.CatalogData );

                    xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.FullNamePath, m_FullNamePath );
                    xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.FullIdPath, m_FullIdPath );

                    xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.ObjectId, m_ObjectId.ToString() );

                    // Only Farm records carry the directory name, backup ids and display name. For
                    // other object types these fields are left out even if they are set.
                    if( m_CatalogDataObjectType == CatalogDataObjectType.Farm )
                    {
                        // Reads the directory name from the related-file list, so a Farm record
                        // needs that list to be non-null.
                        xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.DirectoryName, m_CatalogRelatedFileList.DirectoryName );

                        xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.BackupId, m_BackupId.ToString() );
                        if( !m_BackupParentId.Equals( Guid.Empty ) )
                        {
                            xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.BackupParentId, m_BackupParentId.ToString() );
                        }

                        xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.DisplayName, m_DisplayName );

                    }

                    // The AlternativeLocationRestore element is written whenever the flag is set,
                    // even if all of its children are left out. It then comes out empty.
                    if( m_AlternativeLocationRestoreAllowed )
                    {
                        xmlWriter.WriteStartElement( SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore );

                        // Boolean flags are written only when true, as the text "True" from
                        // bool.ToString, so the mere presence of the element carries the meaning.
                        if( m_RequireEntireFarmRestore )
                        {
                            xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.RequireEntireFarmRestore, m_RequireEntireFarmRestore.ToString() );
                        }

                        if( m_IsHide )
                        {
                            xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.IsHide, m_IsHide.ToString() );
                        }

                        // Each prompt field is a wrapper element with a PromptTitle child and a
                        // Data child. Null and empty strings are both skipped here, whereas the
                        // restore filler only skips null.
                        if( !String.IsNullOrEmpty( m_Server ) )
                        {
                            xmlWriter.WriteStartElement( SPSO12CatalogDataXmlDefinition.Server );
                            // The prompt title depends on the object type: Database and
                            // WebApplication get their own server titles, and every other type
                            // shares one title. For example, a Database record with server "SQL01"
                            // gets the database-server title and Data "SQL01".
                            if( m_CatalogDataObjectType == CatalogDataObjectType.Database )
                            {
                                xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.CatalogDataPromptField_DatabaseServer.ToString() );
                            }
                            else if( m_CatalogDataObjectType == CatalogDataObjectType.WebApplication )
                            {
                                xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.CatalogDataPromptField_WebApplicationServer.ToString() );
                            }
                            else
                            {
                                xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.CatalogDataPromptField_OthersServer.ToString() );
                            }
                            xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.Data, m_Server );
                            xmlWriter.WriteEndElement();
                        }

                        // Location has a single prompt title whatever the object type.
                        if( !String.IsNullOrEmpty( m_Location ) )
                        {
                            xmlWriter.WriteStartElement( SPSO12CatalogDataXmlDefinition.Location );
                            xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.CatalogDataPromptField_Location.ToString() );
                            xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.Data, m_Location );
                            xmlWriter.WriteEndElement();
                        }

                        // The name prompt title is chosen by object type in the same three-way way
                        // as the server title above.
                        if( !String.IsNullOrEmpty( m_Name ) )
                        {
                            xmlWriter.WriteStartElement( SPSO12CatalogDataXmlDefinition.Name );
                            if( m_CatalogDataObjectType == CatalogDataObjectType.Database )
                            {
                                xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.CatalogDataPromptField_DatabaseName.ToString() );
                            }
                            else if( m_CatalogDataObjectType == CatalogDataObjectType.WebApplication )
                            {
                                xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.CatalogDataPromptField_WebApplicationName.ToString() );
                            }
                            else
                            {
                                xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.CatalogDataPromptField_OthersName.ToString() );
                            }
                            xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.Data, m_Name );
                            xmlWriter.WriteEndElement();
                        }

                        xmlWriter.WriteEndElement();
                    }

                    // The user name and password are written in the clear as Data elements
                    // whenever credentials are needed, including when they are null.
                    if( m_CredentialNeeded )
                    {
                        xmlWriter.WriteStartElement( SPSO12CatalogDataXmlDefinition.Credential );
                        xmlWriter.WriteStartElement( SPSO12CatalogDataXmlDefinition.UserName );
                        xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.CatalogDataPromptField_UserName.ToString() );
                        xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.Data, m_UserName );
                        xmlWriter.WriteEndElement();
                        
                        xmlWriter.WriteStartElement( SPSO12CatalogDataXmlDefinition.Password );
                        xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.CatalogDataPromptField_Password.ToString() );
                        xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.Data, m_Password );
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteEndElement();
                    }

                    // The RelatedFileList element is written only if there is at least one file.
                    // If the list is null, the resulting exception is caught below and reported in
                    // the result rather than thrown.
                    if( m_CatalogRelatedFileList.Count != 0 )
                    {
                        xmlWriter.WriteStartElement( SPSO12CatalogDataXmlDefinition.RelatedFileList );

                        for( int i = 0; i < m_CatalogRelatedFileList.Count; ++i )
                        {
                            ISPSO12CatalogRelatedFile catalogRelatedFile = m_CatalogRelatedFileList[i];

                            xmlWriter.WriteStartElement( SPSO12CatalogDataXmlDefinition.RelatedFile );
                            // Like the record-level flags, IsCommonFile and IsDirectory appear
                            // only when true. The file name, size, chunk number and chunk offset
                            // are always written.
                            if( catalogRelatedFile.IsCommonFile )
                            {
                                xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.IsCommonFile, catalogRelatedFile.IsCommonFile.ToString() );
                            }
                            if( catalogRelatedFile.IsDirectory )
                            {
                                xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.IsDirectory, catalogRelatedFile.IsDirectory.ToString() );
                            }
                            xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.FileName, catalogRelatedFile.FileName );
                            xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.FileSize, catalogRelatedFile.FileSize.ToString() );
                            xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.ChunkNumber, catalogRelatedFile.ChunkNumber.ToString() );
                            xmlWriter.WriteElementString( SPSO12CatalogDataXmlDefinition.ChunkOffset, catalogRelatedFile.ChunkOffset.ToString() );
                            xmlWriter.WriteEndElement();
                        }
                        xmlWriter.WriteEndElement();
                    }
                    // These two end elements close CatalogData and then CatalogDataList. Every
                    // optional block above closes its own elements, so nesting stays balanced
                    // whichever branches run.
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                    // Flushes the writer so the StringBuilder holds all the text before it is read
                    // below, after the writer is disposed.
                    xmlWriter.Flush();
                }

                serializedXml = xml.ToString();

                // When credentials are present the debug log leaves out the serialized text,
                // because the text then contains the user name and password.
                SPSO12Log.Debug( "SPSO12CatalogData.SerializeToXml() SerializeXmlToString = {0}", m_CredentialNeeded ? "(record with credential, content not logged)" : serializedXml );
            }
            catch( SPSO12Exception ex )
            {
                // Errors of the agent's own exception type are wrapped with their existing
                // severity. The general catch below marks any other exception as Error.
                SPSO12Message message = new SPSO12Message( ex );
                SPSO12Log.Error( message, "SPSO12BackupManager.SerializeXmlToString() SPSO12Exception" );
                SPSO12Log.Log( message );
                callResultInformation.AddMessage( message );
            }
            catch( Exception ex )
            {
                SPSO12Message message = new SPSO12Message( ex, SPSO12MessageSeverity.Error );
                SPSO12Log.Error( message, "SPSO12BackupManager.SerializeXmlToString() Exception" );
                SPSO12Log.Log( message );
                callResultInformation.AddMessage( message );
            }

            SPSO12Log.Verbose( "SPSO12CatalogData.SerializeXmlToString() Exited" );

            // The result holds no messages on success, so callers check it rather than relying on
            // an exception.
            return callResultInformation;
        }

        /// <summary>
        /// Applies this record's restore choices to one SharePoint backup/restore object by setting
        /// named parameters and credentials on its Information. It has no effect when neither
        /// alternative-location restore nor credentials apply.
        /// </summary>
        internal void FillInRestoreParameterIntoOneObject( SPBackupRestoreObject spBRObject, ISPSO12RestoreOption restoreOption )
        {
            SPSO12Log.Verbose( "SPSO12CatalogData.FillInRestoreParameterIntoOneObject() Entered" );

            SPSO12Log.Debug( "SPSO12CatalogData.FillInRestoreParameterIntoOneObject() spBRObject.Id = {0}, spBRObject.FullPath = {1}", spBRObject.Id, spBRObject.FullPath );

            SPSO12Log.Debug("SPSO12CatalogData.FillInRestoreParameterIntoOneObject() m_AlternativeLocationRestoreAllowed = {0}", m_AlternativeLocationRestoreAllowed);
            // The inner condition comes down to "entire farm not required, or the option asks for
            // an entire farm restore". For example, if RequireEntireFarmRestore is true and
            // restoreOption.EntireFarmRestore is false, no new server, location or name is set.
            if (m_AlternativeLocationRestoreAllowed)
            {
                //Fill FullResSPNew Parameters to SPBackupRestoreObject start
                if (!m_RequireEntireFarmRestore || (m_RequireEntireFarmRestore && restoreOption.EntireFarmRestore))
                {
                    // Only null is skipped here, so an empty string is still passed to
                    // SetParameter, unlike in serialization, which drops empty values.
                    if (m_Server != null)
                    {
                        SPSO12Log.Debug("SPSO12CatalogData.FillInRestoreParameterIntoOneObject() Fill In Object {0} New Server = {1}", spBRObject.FullPath, m_Server);
                        spBRObject.Information.SetParameter("SPNewServer", m_Server);
                    }

                    if (m_Location != null)
                    {
                        SPSO12Log.Debug("SPSO12CatalogData.FillInRestoreParameterIntoOneObject() Fill In Object {0} New Location = {1}", spBRObject.FullPath, m_Location);
                        spBRObject.Information.SetParameter("SPNewLocation", m_Location);
                    }

                    if (m_Name != null)
                    {
                        SPSO12Log.Debug("SPSO12CatalogData.FillInRestoreParameterIntoOneObject() Fill In Object {0} New Name = {1}", spBRObject.FullPath, m_Name);
                        spBRObject.Information.SetParameter("SPNewName", m_Name);
                    }
                }
                //Fill FullResSPNew Parameters to SPBackupRestoreObject end
            }

            SPSO12Log.Debug( "SPSO12CatalogData.FillInRestoreParameterIntoOneObject() m_CredentialNeeded = {0}", m_CredentialNeeded );
            // Credentials are applied whether or not alternative-location restore is allowed. The
            // debug log records the user name but not the password.
            if( m_CredentialNeeded )
            {
                //Fill Username Password Parameters to SPBackupRestoreObject start

                SPSO12Log.Debug( "SPSO12CatalogData.FillInRestoreParameterIntoOneObject() Fill In Object {0} New UserName = {1}", spBRObject.FullPath, m_UserName );
                spBRObject.Information.SetUserNamePassword( m_UserName, m_Password );
                //Fill Username Password Parameters to SPBackupRestoreObject end
            }

            SPSO12Log.Verbose( "SPSO12CatalogData.FillInRestoreParameterIntoOneObject() Exited" );
        }
        #endregion public methods

        #region public properties
        /// <summary>
        /// Exposes the related-file list through its interface. The same instance is returned, not
        /// a copy.
        /// </summary>
        public ISPSO12CatalogRelatedFileList CatalogRelatedFileList
        {
            get
            {
                return m_CatalogRelatedFileList;
            }
        }
        #endregion public properties

        #region internal properties
        internal string FullNamePath
        {
            get
            {
                return m_FullNamePath;
            }
        }

        internal string FullIdPath
        {
            get
            {
                return m_FullIdPath;
            }
        }

        internal Guid ObjectId
        {
            get
            {
                return m_ObjectId;
            }
        }

        internal CatalogDataObjectType CatalogDataObjectType
        {
            get
            {
                return m_CatalogDataObjectType;
            }
        }

        internal Guid BackupId
        {
            get
            {
                return m_BackupId;
            }
        }

        internal Guid BackupParentId
        {
            get
            {
                return m_BackupParentId;
            }
        }

        internal string DisplayName
        {
            get
            {
                return m_DisplayName;
            }
        }

        internal bool AlternativeLocationRestoreAllowed
        {
            get
            {
                return m_AlternativeLocationRestoreAllowed;
            }
        }

        internal bool RequireEntireFarmRestore
        {
            get
            {
                return m_RequireEntireFarmRestore;
            }
        }

        internal bool IsHide
        {
            get
            {
                return m_IsHide;
            }
        }

        internal string Server
        {
            get
            {
                return m_Server;
            }
        }

        internal string Location
        {
            get
            {
                return m_Location;
            }
        }

        internal string Name
        {
            get
            {
                return m_Name;
            }
        }

        internal bool CredentialNeeded
        {
            get
            {
                return m_CredentialNeeded;
            }
        }

        internal string UserName
        {
            get
            {
                return m_UserName;
            }
        }

        internal string Password
        {
            get
            {
                return m_Password;
            }
        }
        #endregion internal properties
    }

    /// <summary>
    /// Catalog record whose XML already exists as text: it stores that text and returns it
    /// unchanged, with no file list.
    /// </summary>
    internal class SPSO12DocLevelCatalogData : ISPSO12CatalogData
    {
        /// <summary>
        /// Pre-built catalog XML passed into the constructor and returned as is by
        /// SerializeXmlToString.
        /// </summary>
        private string m_strXmldata = null;
        private SPSO12CatalogRelatedFileList m_filelist;

        /// <summary>
        /// Keeps the given string without checking it; the file list is always null for this type.
        /// </summary>
        public SPSO12DocLevelCatalogData( string strData )
        {
             m_strXmldata = strData;
             m_filelist = null;
         }

        /// <summary>
        /// Unlike SPSO12CatalogData, this method throws instead of reporting through the result: an
        /// empty string raises a plain Exception. Otherwise it returns an empty result.
        /// </summary>
        public ISPSO12CallResultInformation SerializeXmlToString( ref string serializedXml )
        {
            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();
            if( m_strXmldata.Equals( String.Empty ) )
            {
                throw new Exception();
            }
            // Returns the stored text without parsing it, so its contents are whatever the caller
            // supplied.
            serializedXml = m_strXmldata;
            return callResultInformation;
        }

        /// <summary>
        /// Always null for this type, so callers have to check before using the list.
        /// </summary>
        public ISPSO12CatalogRelatedFileList CatalogRelatedFileList
        {
            get
            {
                return m_filelist;
            }
        }
    }

    /// <summary>
    /// List of browse nodes whose inner list is created only on the first add. Until then, the
    /// count is zero and every index returns null.
    /// </summary>
    [Serializable]
    internal class SPSO12BrowseNodeList : ISPSO12BrowseNodeList
    {
        /// <summary>
        /// Null until AddBrowseNode runs; once created, it is wrapped by ArrayList.Synchronized.
        /// </summary>
        private ArrayList m_BrowseNodeList = null;

        #region constructors
        public SPSO12BrowseNodeList()
        {
            SPSO12Log.Verbose( "SPSO12BrowseNodeList.SPSO12BrowseNodeList() Entered" );

            m_BrowseNodeList = null;

            SPSO12Log.Verbose( "SPSO12BrowseNodeList.SPSO12BrowseNodeList() Exited" );
        }
        #endregion constructors

        #region public properties
        /// <summary>
        /// Returns 0 while no node has been added, so callers can loop on Count without checking
        /// for null.
        /// </summary>
        public int Count
        {
            get
            {
                if( m_BrowseNodeList == null )
                {
                    return 0;
                }
                else
                {
                    return m_BrowseNodeList.Count;
                }
            }
        }

        /// <summary>
        /// Returns null instead of throwing when there is no list or the index is out of range. For
        /// example, index 3 on a two-item list logs a debug message and returns null.
        /// </summary>
        public ISPSO12BrowseNode this[int index]
        {
            get
            {
                if( m_BrowseNodeList == null || index < 0 || index >= m_BrowseNodeList.Count )
                {
                    SPSO12Log.Debug( "SPSO12BrowseNodeList.get_this[] m_BrowseNodeList == null or parameter index Out of Range" );

                    return null;
                }
                else
                {
                    return (ISPSO12BrowseNode)m_BrowseNodeList[index];
                }
            }
        }
        #endregion public properties

        #region internal methods
        /// <summary>
        /// Appends the node as given, without checking for null or duplicates, and creates the list
        /// the first time it is called.
        /// </summary>
        internal void AddBrowseNode( ISPSO12BrowseNode browseNode )
        {
            SPSO12Log.Verbose( "SPSO12BrowseNodeList.AddBrowseNode() Entered" );

            if( m_BrowseNodeList == null )
            {
                SPSO12Log.Verbose( "SPSO12BrowseNodeList.AddBrowseNode() New ArrayList Object" );
                // The Synchronized wrapper makes each individual Add or indexer call on the list
                // thread-safe. The null check and creation just above it are not locked.
                m_BrowseNodeList = ArrayList.Synchronized( new ArrayList() );
            }
            m_BrowseNodeList.Add( browseNode );

            SPSO12Log.Verbose( "SPSO12BrowseNodeList.AddBrowseNode() Exited" );
        }
        #endregion internal methods
    }

    /// <summary>
    /// Backup settings that are checked and normalized once, at construction. Only BackupMethod and
    /// PurgeDataAfterBackup can be changed afterwards.
    /// </summary>
    [Serializable]
    internal class SPSO12BackupOption : ISPSO12BackupOption
    {
        private readonly ISPSO12FarmObjectIdentifier m_FarmObjectIdentifier;
        private readonly string m_SharedFolderPath;
        private SPSO12BackupMethod m_BackupMethod;
        private readonly int m_BackupThreads;
        private readonly bool m_IsVerbose;
        private readonly int m_UpdateProgress;
        private bool m_PurgeDataAfterBackup;

        /// <summary>
        /// Throws SPSO12InvalidParameterException for a missing or non-GUID farm object identifier,
        /// an empty shared folder path or an unsupported backup method. Out-of-range thread and
        /// progress values are clamped rather than rejected.
        /// </summary>
        internal SPSO12BackupOption( ISPSO12FarmObjectIdentifier 
				farmObjectIdentifier, string sharedFolderPath, 
				SPSO12BackupMethod backupMethod, int backupThreads, 
				bool isVerbose, int updateProgress, 
				bool purgeDataAfterBackup )
        {
            SPSO12Log.Verbose( "SPSO12BackupOption.SPSO12BackupOption() Entered" );

            if( farmObjectIdentifier == null )
            {
                SPSO12Log.Debug( "SPSO12BackupOption.SPSO12BackupOption() input parameter \"farmObjectIdentifier\" Is null" );
                throw new SPSO12InvalidParameterException( "SPSO12BackupOption.SPSO12BackupOption", "farmObjectIdentifier" );
            }

            // The identifier must be in GUID form, not a path, or construction fails.
            if( !farmObjectIdentifier.IsGUID )
            {
                SPSO12Log.Debug( "SPSO12BackupOption.SPSO12BackupOption() input parameter \"farmObjectIdentifier\" farmObjectIdentifier.IsGUID = {0}", farmObjectIdentifier.IsGUID );
                throw new SPSO12InvalidParameterException( "SPSO12BackupOption.SPSO12BackupOption", "farmObjectIdentifier.IsGUID" );
            }
            m_FarmObjectIdentifier = farmObjectIdentifier;
            SPSO12Log.Debug( "SPSO12BackupOption.SPSO12BackupOption() m_FarmObjectIdentifier.Path = {0}, m_FarmObjectIdentifier.IsGUID = {1}", m_FarmObjectIdentifier.Path, m_FarmObjectIdentifier.IsGUID );

            if( String.IsNullOrEmpty( sharedFolderPath ) )
            {
                SPSO12Log.Debug( "SPSO12BackupOption.SPSO12BackupOption() input parameter \"sharedFolderPath\" Is null or Empty" );
                throw new SPSO12InvalidParameterException( "SPSO12BackupOption.SPSO12BackupOption", "sharedFolderPath" );
            }
            m_SharedFolderPath = sharedFolderPath;
            // Only one trailing backslash is removed. For example, @"C:\Share\\" becomes
            // @"C:\Share\" before uppercasing.
            if( m_SharedFolderPath.EndsWith( @"\" ) )
            {
                m_SharedFolderPath = m_SharedFolderPath.Substring( 0, m_SharedFolderPath.Length - 1 );
            }
            // The path is stored in uppercase. For example, @"\\host\share\" ends up as
            // @"\\HOST\SHARE".
            m_SharedFolderPath = m_SharedFolderPath.ToUpper();
            SPSO12Log.Debug( "SPSO12BackupOption.SPSO12BackupOption() m_SharedFolderPath = {0}", m_SharedFolderPath );

            // Only full and differential backups are accepted here; the BackupMethod setter
            // assigns its value without this check.
            if( backupMethod != SPSO12BackupMethod.FullBackup && backupMethod != SPSO12BackupMethod.DifferentialBackup )
            {
                SPSO12Log.Debug( "SPSO12BackupOption.SPSO12BackupOption() invalid input parameter backupMethod: {0}", backupMethod );
                throw new SPSO12InvalidParameterException( "SPSO12BackupOption.SPSO12BackupOption", "backupMethod" );
            }
            m_BackupMethod = backupMethod;
            SPSO12Log.Debug( "SPSO12BackupOption.SPSO12BackupOption() m_BackupMethod = {0}", m_BackupMethod );

            // The thread count is clamped to 1 through 10. For example, 0 becomes 1 and 25 becomes
            // 10, and in both cases the original value is logged.
            if( backupThreads <= 0 || backupThreads > 10 )
            {
                SPSO12Log.Debug( "SPSO12BackupOption.SPSO12BackupOption() invalid input parameter backupThreads: {0}", backupThreads );
                if ( backupThreads <= 0 )
                {
                    backupThreads = 1;

                } else if ( backupThreads > 10 )
                {
                    backupThreads = 10;

                }
            }
            m_BackupThreads = backupThreads;
            SPSO12Log.Debug( "SPSO12BackupOption.SPSO12BackupOption() m_BackupThreads = {0}", m_BackupThreads );

            m_IsVerbose = isVerbose;
            SPSO12Log.Debug( "SPSO12BackupOption.SPSO12BackupOption() m_IsVerbose = {0}", m_IsVerbose );

            // The progress update value is clamped to 1 through 100 in the same way. For example,
            // -5 becomes 1 and 150 becomes 100.
            if( updateProgress <= 0 || updateProgress > 100 )
            {
                SPSO12Log.Debug( "SPSO12BackupOption.SPSO12BackupOption() invalid input parameter updateProgress: {0}", updateProgress );
                if( updateProgress <= 0 )
                {
                    updateProgress = 1;

                } else if( updateProgress > 100 )
                {
                    updateProgress = 100;
                }
            }
            m_UpdateProgress = updateProgress;
            SPSO12Log.Debug( "SPSO12BackupOption.SPSO12BackupOption() m_UpdateProgress = {0}", m_UpdateProgress );

            m_PurgeDataAfterBackup = purgeDataAfterBackup;
            SPSO12Log.Debug( "SPSO12BackupOption.SPSO12BackupOption() m_PurgeDataAfterBackup = {0}", m_PurgeDataAfterBackup );

            SPSO12Log.Verbose( "SPSO12BackupOption.SPSO12BackupOption() Exited" );
        }

        #region public properties
        public ISPSO12FarmObjectIdentifier FarmObjectIdentifier
        {
            get 
            {
                return m_FarmObjectIdentifier;
            }
        }

        public string SharedFolderPath
        {
            get
            {
                return m_SharedFolderPath;
            }
        }

        /// <summary>
        /// The setter bypasses the constructor's check, so any SPSO12BackupMethod value can be
        /// stored after construction.
        /// </summary>
        public SPSO12BackupMethod BackupMethod
        {
            get
            {
                return m_BackupMethod;
            }
            set
            {
                m_BackupMethod = value;
            }
        }

        public int BackupThreads
        {
            get
            {
                return m_BackupThreads;
            }
        }

        public bool IsVerbose
        {
            get
            {
                return m_IsVerbose;
            }
        }

        public int UpdateProgress
        {
            get
            {
                return m_UpdateProgress;
            }
        }

        /// <summary>
        /// Unlike most options, this can be changed after construction through the setter.
        /// </summary>
        public bool PurgeDataAfterBackup
        {
            get
            {
                return m_PurgeDataAfterBackup;
            }

            set
            {
                this.m_PurgeDataAfterBackup = value;
            }
        }
        #endregion public properties
    }
} // namespace ObmeLix.Agent.SPSO12

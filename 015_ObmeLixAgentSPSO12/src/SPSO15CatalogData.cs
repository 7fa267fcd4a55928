/*
 * Holds one backup-and-restore catalog entry and moves it two ways: into catalog XML, and back
 * onto a SharePoint SPBackupRestoreObject at restore time. SPSO12CatalogData takes every value
 * once through its constructor into readonly fields. SerializeXmlToString writes them as one
 * CatalogData element inside a CatalogDataList, adding only the sections that the entry's object
 * type and flags call for. FillInO14RestoreParameterIntoOneObject applies the same stored values
 * to the live object through Rename and then sets credentials, but it picks its database and web
 * application branches by inspecting that object rather than the stored type.
 * SPSO12DocLevelCatalogData meets the same interface by handing back XML it was given whole.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Each Catalog Node
    /// </summary>
    [Serializable]
    class SPSO12CatalogData : ISPSO12CatalogData
    {
        #region Members

        /// <summary>
        /// Full Name Path
        /// Example: Farm\Web Application\Web Application Name\
        /// </summary>
        private readonly string m_FullNamePath;

        /// <summary>
        /// Full Id Path
        /// Example: b6df758b-55e8-4e2f-ae34-7b1e5dff15b4\130193cf-5b84-41fe-bffa-9c97fa5a4e50\1a1e30a1-a104-4a3f-8dd4-1185b3a47b7c\
        /// </summary>
        private readonly string m_FullIdPath;

        /// <summary>
        /// Object ID
        /// Different from Backup Id
        /// </summary>
        private readonly Guid m_ObjectId;

        /// <summary>
        /// CatalogData Object Type
        /// </summary>
        private readonly CatalogDataObjectType m_CatalogDataObjectType;

        /// <summary>
        /// Backup ID, Only Valid for Farm Type
        /// </summary>
        private readonly Guid m_BackupId;

        /// <summary>
        /// Backup Parent ID, Only Valid for Farm Type
        /// </summary>
        private readonly Guid m_BackupParentId;

        /// <summary>
        /// Private Display Node, Only Valid for Farm Type
        /// </summary>
        private readonly string m_DisplayName;

        /// <summary>
        /// Flag Alternative Location Restore Allowed
        /// </summary>
        private readonly bool m_AlternativeLocationRestoreAllowed;

        /// <summary>
        /// Flag Require Entire Farm Restore
        /// </summary>
        private readonly bool m_RequireEntireFarmRestore;

        /// <summary>
        /// Flag Hide
        /// </summary>
        private readonly bool m_IsHide;

        #region Backup Parameter

        /// <summary>
        /// O14 Backup Paramater
        /// </summary>
        private readonly string m_Server;

        /// <summary>
        /// O14 Backup Paramater
        /// </summary>
        private readonly string m_Location;

        /// <summary>
        /// O14 Backup Paramater
        /// </summary>
        private readonly string m_Name;

        #endregion

        #region Backup Credential

        /// <summary>
        /// Flag Credential Needed
        /// </summary>
        private readonly bool m_CredentialNeeded;

        /// <summary>
        /// User Name
        /// </summary>
        private readonly string m_UserName;

        /// <summary>
        /// Password
        /// </summary>
        private readonly string m_Password;

        #endregion

        /// <summary>
        /// List of CatalogRelatedFile
        /// </summary>
        private readonly SPSO12CatalogRelatedFileList m_CatalogRelatedFileList;

        /// <summary>
        /// O15 Information for Restore Logical
        /// Flag whether the catalog data is the configuration database
        /// Due to CommonCatalog Logic is not smart enough to find configuration database
        /// </summary>
        private readonly bool m_IsConfigurationNode;

        #region Restore Parameter

        /// <summary>
        /// O14 Restore Paramater
        /// </summary>
        private readonly string m_InternalLogLocation;

        /// <summary>
        /// O14 Restore Paramater
        /// </summary>
        private readonly Dictionary<string, string> m_SqlPhysicalFileDict;

        /// <summary>
        /// O14 Restore Paramater
        /// </summary>
        private readonly Dictionary<string, string> m_WHostHeaderZoneDict;

        /// <summary>
        /// O14 Restore Paramater
        /// </summary>
        private readonly Dictionary<string, string> m_WHostHeaderZonePortDict;

        /// <summary>
        /// O14 Restore Paramater
        /// </summary>
        private readonly string m_SearchServiceApplicationName;

        /// <summary>
        /// ApplicationPoolId
        /// </summary>
        private readonly string m_ApplicationPoolId;

        /// <summary>
        /// O14 Restore Paramater
        /// </summary>
        private readonly Dictionary<string, string> m_SqlFileStreamPhysicalFileDict;

        #endregion

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fullNamePath">FullNamePath</param>
        /// <param name="fullIdPath">FullIdPath</param>
        /// <param name="objectId">ObjectId</param>
        /// <param name="catalogDataObjectType">CatalogDataObjectType</param>
        /// <param name="backupId">BackupId</param>
        /// <param name="backupParentId">BackupParentId</param>
        /// <param name="displayName">DisplayName</param>
        /// <param name="alternativeLocationRestoreAllowed">AlternativeLocationRestoreAllowed</param>
        /// <param name="requireEntireFarmRestore">RequireEntireFarmRestore</param>
        /// <param name="isHide">IsHide</param>
        /// <param name="server">O14Backup Server</param>
        /// <param name="location">O14Backup Location</param>
        /// <param name="name">O14Backup Name</param>
        /// <param name="credentialNeeded">CredentialNeeded</param>
        /// <param name="userName">UserName</param>
        /// <param name="password">Password</param>
        /// <param name="catalogRelatedFileList">CatalogRelatedFileList</param>
        /// <param name="isConfigurationNode">IsConfigurationNode</param>
        /// <param name="internalLogLocation">O14Restore InternalLogLocation</param>
        /// <param name="sqlPhysicalFileDict">O14Restore SqlPhysicalFileDict</param>
        /// <param name="wHostHeaderZoneDict">O14Restore WHostHeaderZoneDict</param>
        /// <param name="wHostHeaderZonePortDict">O14Restore WHostHeaderZonePortDict</param>
        /// <param name="SearchServiceApplicationName">O14Restore SearchServiceApplicationName</param>
        /// <param name="sqlFileStreamPhysicalFileDict">O14Restore SqlFileStreamPhysicalFileDict</param>
        /// <param name="ApplicationPoolId">ApplicationPoolId</param>
        internal SPSO12CatalogData(string fullNamePath, string fullIdPath, Guid objectId, 
            CatalogDataObjectType catalogDataObjectType, Guid backupId, Guid backupParentId, 
            string displayName, bool alternativeLocationRestoreAllowed, bool requireEntireFarmRestore, 
            bool isHide, string server, string location, string name, bool credentialNeeded, string userName, 
            string password, SPSO12CatalogRelatedFileList catalogRelatedFileList, bool isConfigurationNode, 
            string internalLogLocation, Dictionary<string, string> sqlPhysicalFileDict, Dictionary<string, string> wHostHeaderZoneDict, 
            Dictionary<string, string> wHostHeaderZonePortDict, string SearchServiceApplicationName, Dictionary<string, string> sqlFileStreamPhysicalFileDict, string ApplicationPoolId)
        {
            // Stores each argument unchanged, with no validation or defaults, so null strings,
            // null dictionaries or a null file list arrive as given; the serializer and restore
            // methods decide later which of them to skip.
            SPSO12Log.Verbose("SPSO12CatalogData.SPSO12CatalogData() Entered");

            this.m_FullNamePath = fullNamePath;
            this.m_FullIdPath = fullIdPath;
            this.m_ObjectId = objectId;
            this.m_CatalogDataObjectType = catalogDataObjectType;
            this.m_BackupId = backupId;
            this.m_BackupParentId = backupParentId;
            this.m_DisplayName = displayName;
            this.m_AlternativeLocationRestoreAllowed = alternativeLocationRestoreAllowed;
            this.m_RequireEntireFarmRestore = requireEntireFarmRestore;
            this.m_IsHide = isHide;
            this.m_Server = server;
            this.m_Location = location;
            this.m_Name = name;
            this.m_CredentialNeeded = credentialNeeded;
            this.m_UserName = userName;
            this.m_Password = password;
            this.m_CatalogRelatedFileList = catalogRelatedFileList;
            this.m_IsConfigurationNode = isConfigurationNode;
            this.m_InternalLogLocation = internalLogLocation;
            // The dictionaries and the file list are kept by reference, not copied, so any changes
            // the caller makes to them afterwards show up in later serialization and restore
            // calls.
            this.m_SqlPhysicalFileDict = sqlPhysicalFileDict;
            this.m_WHostHeaderZoneDict = wHostHeaderZoneDict;
            this.m_WHostHeaderZonePortDict = wHostHeaderZonePortDict;
            this.m_SearchServiceApplicationName = SearchServiceApplicationName;
            this.m_ApplicationPoolId = ApplicationPoolId;
            this.m_SqlFileStreamPhysicalFileDict = sqlFileStreamPhysicalFileDict;

            SPSO12Log.Verbose("SPSO12CatalogData.SPSO12CatalogData() Exited");
        }

        /// <summary>
        /// Serialize Xml To String
        /// </summary>
        /// <param name="serializedXml">Xml String</param>
        /// <returns>Result Information</returns>
        public ISPSO12CallResultInformation SerializeXmlToString(ref string serializedXml)
        {
            SPSO12Log.Verbose("SPSO12CatalogData.SerializeXmlToString() Entered");

            // Created before the try so that it is returned in every case; failures are reported
            // as messages added to it rather than as thrown exceptions.
            SPSO12CallResultInformation resultInformation = new SPSO12CallResultInformation();

            try
            {
                // With indentation off, the whole entry is written as a single line of XML with no
                // whitespace added between elements.
                XmlWriterSettings setting = new XmlWriterSettings();
                setting.Indent = false;

                StringBuilder stringBuilder = new StringBuilder();
                // The writer targets the StringBuilder, and its text is read only after the using
                // block ends and the writer is disposed.
                using (XmlWriter writer = XmlWriter.Create(stringBuilder, setting))
                {
                    // The output is a CatalogDataList root around exactly one CatalogData. That
                    // element always starts with FullNamePath, FullIdPath and ObjectId, then adds
                    // optional sections in a fixed order: farm fields, AlternativeLocationRestore,
                    // Credential, RelatedFileList and IsConfigurationNode.
                    writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.CatalogDataList);

                    writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.CatalogData);
                    writer.WriteElementString(SPSO12CatalogDataXmlDefinition.FullNamePath, m_FullNamePath);
                    writer.WriteElementString(SPSO12CatalogDataXmlDefinition.FullIdPath, m_FullIdPath);
                    // Guid.ToString() with no format gives the hyphenated 36-character form, the
                    // same form used in the id path example on the field.
                    writer.WriteElementString(SPSO12CatalogDataXmlDefinition.ObjectId, m_ObjectId.ToString());

                    // Only Farm entries carry DirectoryName, BackupId, BackupParentId and
                    // DisplayName; for every other type these fields are stored but never written.
                    if (m_CatalogDataObjectType == CatalogDataObjectType.Farm)
                    {
                        // For Farm Only
                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.DirectoryName, m_CatalogRelatedFileList.DirectoryName);

                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.BackupId, m_BackupId.ToString());
                        // BackupParentId is left out when it equals Guid.Empty, so a reader must
                        // treat a missing element as Guid.Empty.
                        if (!m_BackupParentId.Equals(Guid.Empty))
                        {
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.BackupParentId, m_BackupParentId.ToString());
                        }
                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.DisplayName, m_DisplayName);
                    }

                    // The whole AlternativeLocationRestore section depends on this one flag. When
                    // it is false, the server, location, name, database file, host header and
                    // search values are never written, even if they are set.
                    if (m_AlternativeLocationRestoreAllowed)
                    {
                        writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore);

                        // Boolean flags in this section are written only when true, as the text
                        // "True" from bool.ToString(); a false flag shows up as an absent element,
                        // never as "False".
                        if (m_RequireEntireFarmRestore)
                        {
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.RequireEntireFarmRestore, m_RequireEntireFarmRestore.ToString());
                        }
                        if (m_IsHide)
                        {
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.IsHide, m_IsHide.ToString());
                        }

                        // Each parameter inside ParameterCollection has the same shape: an element
                        // named for the parameter, holding a PromptTitle taken from a resource id
                        // and a Data with the stored value. Parameters that are null or empty are
                        // left out entirely.
                        writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.ParameterCollection);
                        if (!String.IsNullOrEmpty(m_Server))
                        {
                            writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.Server);
                            // The prompt title depends on the stored type. Database and
                            // WebApplication get their own server titles, and every other type
                            // falls to the Others title; for example, a SearchAdminDatabase entry
                            // with a server set is written with
                            // O14CatalogDataPromptField_OthersServerName.
                            if (m_CatalogDataObjectType == CatalogDataObjectType.Database)
                            {
                                writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.O14CatalogDataPromptField_DatabaseServerName.ToString());
                            }
                            else if (m_CatalogDataObjectType == CatalogDataObjectType.WebApplication)
                            {
                                writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.O14CatalogDataPromptField_WebApplicationServerName.ToString());                                
                            }
                            else
                            {
                                writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.O14CatalogDataPromptField_OthersServerName.ToString());
                            }
                            // Data holds the value stored at construction; the restore method
                            // later applies the same value to the SPServer parameter.
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Data, m_Server);
                            writer.WriteEndElement();
                        }
                        if (!String.IsNullOrEmpty(m_Location))
                        {
                            // Location uses one prompt title for all types, unlike Server and
                            // Name.
                            writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.Location);
                            // For Search Component, it is Database Location
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.O14CatalogDataPromptField_Location.ToString());
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Data, m_Location);
                            writer.WriteEndElement();
                        }
                        if (!String.IsNullOrEmpty(m_Name))
                        {
                            writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.Name);
                            // The same three-way choice as for Server, here between the database,
                            // web application and others name titles.
                            if (m_CatalogDataObjectType == CatalogDataObjectType.Database)
                            {
                                writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.O14CatalogDataPromptField_DatabaseName.ToString());
                            }
                            else if (m_CatalogDataObjectType == CatalogDataObjectType.WebApplication)
                            {
                                writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.O14CatalogDataPromptField_WebApplicationName.ToString());
                            }
                            else
                            {
                                writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.O14CatalogDataPromptField_OthersName.ToString());
                            }                                
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Data, m_Name);
                            writer.WriteEndElement();
                        }

                        // Database and SearchAdminDatabase both take the database file parameters:
                        // the internal log location, plus one element per SQL data file and one
                        // per FILESTREAM file.
                        if (m_CatalogDataObjectType == CatalogDataObjectType.Database ||
                            m_CatalogDataObjectType == CatalogDataObjectType.SearchAdminDatabase)
                        {
                            if (!String.IsNullOrEmpty(m_InternalLogLocation))
                            {
                                writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.InternalLogLocation);
                                writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.O14CatalogDataPromptField_InternalLogLocation.ToString());
                                writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Data, m_InternalLogLocation);
                                writer.WriteEndElement();
                            }

                            if (m_SqlPhysicalFileDict != null && m_SqlPhysicalFileDict.Count > 0)
                            {
                                // Each dictionary key is written as Number next to its file path,
                                // and the restore method later passes that same key to Rename as
                                // the parameter name. Entries whose file is null or empty are
                                // skipped here but are still renamed at restore.
                                foreach (string number in m_SqlPhysicalFileDict.Keys)
                                {
                                    string file = m_SqlPhysicalFileDict[number];
                                    if (!String.IsNullOrEmpty(file))
                                    {
                                        writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.SqlPhysicalFile);
                                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.O14CatalogDataPromptField_SqlPhysicalFile.ToString());
                                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Data, file);
                                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Number, number);
                                        writer.WriteEndElement();
                                    }
                                }
                            }

                            // Same shape as the SQL data file loop, with its own element name and
                            // prompt title.
                            if (m_SqlFileStreamPhysicalFileDict != null && m_SqlFileStreamPhysicalFileDict.Count > 0)
                            {
                                foreach (string number in m_SqlFileStreamPhysicalFileDict.Keys)
                                {
                                    string file = m_SqlFileStreamPhysicalFileDict[number];
                                    if (!String.IsNullOrEmpty(file))
                                    {
                                        writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.SqlFileStreamPhysicalFile);
                                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.O14CatalogDataPromptField_SqlFileStreamFile.ToString());
                                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Data, file);
                                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Number, number);
                                        writer.WriteEndElement();
                                    }
                                }
                            }
                        }

                        // Only Web Application
                        if (m_CatalogDataObjectType == CatalogDataObjectType.WebApplication)
                        {
                            // Host header entries are written with Zone set to the dictionary key
                            // and Data set to the host; entries with an empty host are skipped.
                            if (m_WHostHeaderZoneDict != null && m_WHostHeaderZoneDict.Count > 0)
                            {
                                // The title table holds only the Default zone's entry, so
                                // dict[zone] below finds a title only when the key equals
                                // SPUrlZone.Default.ToString(), which is "Default". Any other key
                                // throws KeyNotFoundException, which the general catch turns into
                                // an error message on the result.
                                Dictionary<string, string> dict = new Dictionary<string, string>();
                                dict.Add(SPUrlZone.Default.ToString(), SPSO12ResourceID.O14CatalogDataPromptField_WHostHeader.ToString());

                                foreach (string zone in m_WHostHeaderZoneDict.Keys)
                                {
                                    string host = m_WHostHeaderZoneDict[zone];
                                    if (!String.IsNullOrEmpty(host))
                                    {
                                        writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.WHostHeader);
                                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, dict[zone]);
                                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Data, host);
                                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Zone, zone);
                                        writer.WriteEndElement();
                                    }
                                }
                            }

                            // Port entries follow the same pattern and use the same single-entry
                            // title table, this time with the port prompt title.
                            if (m_WHostHeaderZonePortDict != null && m_WHostHeaderZonePortDict.Count > 0)
                            {
                                Dictionary<string, string> dict = new Dictionary<string, string>();
                                dict.Add(SPUrlZone.Default.ToString(), SPSO12ResourceID.O14CatalogDataPromptField_WHostHeaderPort.ToString());

                                foreach (string zone in m_WHostHeaderZonePortDict.Keys)
                                {
                                    string port = m_WHostHeaderZonePortDict[zone];
                                    if (!String.IsNullOrEmpty(port))
                                    {
                                        writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.WHostHeaderPort);
                                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, dict[zone]);
                                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Data, port);
                                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Zone, zone);
                                        writer.WriteEndElement();
                                    }
                                }
                            }
                        }

                        // Only Search Admin Database
                        if (m_CatalogDataObjectType == CatalogDataObjectType.SearchAdminDatabase &&
                            !String.IsNullOrEmpty(m_SearchServiceApplicationName))
                        {
                            // The search service application name is written only for a
                            // SearchAdminDatabase entry whose name is not empty.
                            writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.SearchServiceApplicationName);
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.O14CatalogDataPromptField_SearchServiceApplicationName.ToString());
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Data, m_SearchServiceApplicationName);
                            writer.WriteEndElement();
                        }

                        // These two closing calls must stay paired with the two opening calls of
                        // this section. XmlWriter closes whichever element is innermost, so a
                        // missing or extra WriteEndElement would shift every later element into
                        // the wrong parent.
                        writer.WriteEndElement();           // Parameter Collection

                        writer.WriteEndElement();           // Alternate Location Restore
                    }

                    // Only one level have Credential
                    if (m_CredentialNeeded)
                    {                        
                        // Credential is written only when its flag is set, independent of the
                        // alternative location section. The application pool id is optional, while
                        // the UserName and Password elements are always written inside it, each
                        // with a PromptTitle and a Data.
                        writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.Credential);
                        if (!String.IsNullOrEmpty(m_ApplicationPoolId))
                        {
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.ApplicationPoolId, m_ApplicationPoolId);
                        }                        
                        writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.UserName);
                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.CatalogDataPromptField_UserName.ToString());
                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Data, m_UserName);                        
                        writer.WriteEndElement();
                        writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.Password);
                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.PromptTitle, SPSO12ResourceID.CatalogDataPromptField_Password.ToString());
                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.Data, m_Password);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }

                    // Each related file becomes a RelatedFile element whose four boolean flags
                    // appear only when true, followed by FileName, FileSize, ChunkNumber and
                    // ChunkOffset, which are always written. With no files, the RelatedFileList
                    // element is omitted.
                    if (m_CatalogRelatedFileList.Count != 0)
                    {
                        writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.RelatedFileList);

                        // Files are written in list order, by index.
                        for (int i = 0; i < m_CatalogRelatedFileList.Count; i++)
                        {
                            ISPSO12CatalogRelatedFile catalogRelatedFile = m_CatalogRelatedFileList[i];

                            writer.WriteStartElement(SPSO12CatalogDataXmlDefinition.RelatedFile);
                            if (catalogRelatedFile.IsCommonFile)
                            {
                                writer.WriteElementString(SPSO12CatalogDataXmlDefinition.IsCommonFile, catalogRelatedFile.IsCommonFile.ToString());
                            }
                            if (catalogRelatedFile.IsDirectory)
                            {
                                writer.WriteElementString(SPSO12CatalogDataXmlDefinition.IsDirectory, catalogRelatedFile.IsDirectory.ToString());
                            }                            
                            if (catalogRelatedFile.IsConfigOnlyCommonFile)
                            {
                                writer.WriteElementString(SPSO12CatalogDataXmlDefinition.IsConfigOnlyCommonFile, catalogRelatedFile.IsConfigOnlyCommonFile.ToString());
                            }
                            if (catalogRelatedFile.IsConfigOnlyRestoreChildNeedFile)
                            {
                                writer.WriteElementString(SPSO12CatalogDataXmlDefinition.IsConfigOnlyRestoreChildNeedFile, catalogRelatedFile.IsConfigOnlyRestoreChildNeedFile.ToString());
                            }
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.FileName, catalogRelatedFile.FileName);
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.FileSize, catalogRelatedFile.FileSize.ToString());
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.ChunkNumber, catalogRelatedFile.ChunkNumber.ToString());
                            writer.WriteElementString(SPSO12CatalogDataXmlDefinition.ChunkOffset, catalogRelatedFile.ChunkOffset.ToString());
                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();
                    }

                    // O15 Information for Restore Logical
                    if (m_IsConfigurationNode)
                    {
                        // Written only when true, like the other flags, so a non-configuration
                        // node has no IsConfigurationNode element.
                        writer.WriteElementString(SPSO12CatalogDataXmlDefinition.IsConfigurationNode, m_IsConfigurationNode.ToString());
                    }

                    writer.WriteEndElement();           // CatalogData

                    writer.WriteEndElement();           // CatalogDataList

                    // Flushing pushes any buffered output into the StringBuilder; disposing the
                    // writer at the end of the using block also closes it before the text is read.
                    writer.Flush();
                }

                // serializedXml is assigned only after writing finishes, so on any exception the
                // caller's string keeps the value it came in with.
                serializedXml = stringBuilder.ToString();
                // When the entry holds credentials, the log gets a placeholder instead of the XML,
                // because the XML then contains the password as plain text in the Credential
                // element.
                SPSO12Log.Debug("SPSO12CatalogData.SerializeToXml() SerializeXmlToString = {0}", m_CredentialNeeded ? "(contains credential, not logged)" : serializedXml);
            }
            catch (SPSO12Exception spsoE)
            {                
                // This catch must come before the general one, since C# rejects a catch for a
                // derived exception type placed after a catch for its base. The exception is
                // wrapped without an explicit severity, unlike the general case below.
                SPSO12Message spsoMessage = new SPSO12Message(spsoE);
                SPSO12Log.Error(spsoMessage, "SPSO12BackupManager.SerializeXmlToString() SPSO12Exception");
                SPSO12Log.Log(spsoMessage);

                resultInformation.AddMessage(spsoMessage);
            }
            catch (Exception e)
            {
                // Any other failure, such as an error from the XmlWriter, is wrapped with Error
                // severity, passed to both SPSO12Log.Error and SPSO12Log.Log, and added to the
                // result instead of being rethrown.
                SPSO12Message spsoMessage = new SPSO12Message(e, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(spsoMessage, "SPSO12BackupManager.SerializeXmlToString() Exception");
                SPSO12Log.Log(spsoMessage);

                resultInformation.AddMessage(spsoMessage);
            }

            SPSO12Log.Verbose("SPSO12CatalogData.SerializeXmlToString() Exited");

            // Returned whether or not serialization succeeded; only the messages it holds tell the
            // two apart.
            return resultInformation;
        }

        /// <summary>
        /// Fill In Restore Parameters into One Object
        /// </summary>
        /// <param name="spBRObject">SPBackupRestoreObject</param>
        internal void FillInO14RestoreParameterIntoOneObject(SPBackupRestoreObject spBRObject, ISPSO12RestoreOption restoreOption)
        {
            // Applies the stored restore values to one live backup object. The alternative
            // location values are applied only when allowed and, for entries that require an
            // entire farm restore, only when the restore option asks for one; credentials are
            // applied afterwards whenever they are needed.
            SPSO12Log.Verbose("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() Entered");

            SPSO12Log.Debug("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() spBRObject.Id = {0}, spBRObject.FullPath = {1}", spBRObject.Id, spBRObject.FullPath);
            SPSO12Log.Debug("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() m_AlternativeLocationRestoreAllowed = {0}", m_AlternativeLocationRestoreAllowed);

            if (m_AlternativeLocationRestoreAllowed)
            {
                // The test reduces to !m_RequireEntireFarmRestore ||
                // restoreOption.EntireFarmRestore. For example, an entry with
                // RequireEntireFarmRestore true, restored with EntireFarmRestore false, skips
                // every rename here, while the same entry in an entire farm restore gets all of
                // them.
                if (!m_RequireEntireFarmRestore ||
                    (m_RequireEntireFarmRestore && restoreOption.EntireFarmRestore))
                {
                    // Unlike the serializer, which skips both null and empty strings, these checks
                    // skip only null, so an empty string still reaches Rename.
                    if (m_Server != null)
                    {
                        SPSO12Log.Debug("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() Fill In Object {0} New Server = {1}", spBRObject.FullPath, m_Server);
                        // Rename takes the parameter name and the new value. The three names used
                        // here are literal strings, while the database and search names come from
                        // BackupRestoreObjParamDefinition.
                        spBRObject.Rename("SPServer", m_Server);
                    }
                    if (m_Location != null)
                    {
                        SPSO12Log.Debug("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() Fill In Object {0} New Location = {1}", spBRObject.FullPath, m_Location);
                        spBRObject.Rename("SPLocation", m_Location);
                    }
                    if (m_Name != null)
                    {
                        SPSO12Log.Debug("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() Fill In Object {0} New Name = {1}", spBRObject.FullPath, m_Name);
                        spBRObject.Rename("SPName", m_Name);
                    }

                    // The branches below test the kind of the live object through the parser
                    // utility, not m_CatalogDataObjectType, so which values are applied depends on
                    // the object passed in.
                    if (SPSO12SPBackupRestoreObjectParserUtil.IsSPDatabase(spBRObject))
                    {
                        if (m_InternalLogLocation != null)
                        {
                            SPSO12Log.Debug("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() Fill In Object {0} New InternalLogLocation = {1}", spBRObject.FullPath, m_InternalLogLocation);
                            spBRObject.Rename(BackupRestoreObjParamDefinition.SPInternalLogLocation, m_InternalLogLocation);
                        }
                        if (m_SqlPhysicalFileDict != null && m_SqlPhysicalFileDict.Count > 0)
                        {
                            // Every key is passed to Rename as the parameter name whatever its
                            // value, including entries with an empty file that the serializer left
                            // out.
                            foreach (string number in m_SqlPhysicalFileDict.Keys)
                            {
                                SPSO12Log.Debug("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() Fill In Object {0} New SqlPhysicalFile = {1}", spBRObject.FullPath, m_SqlPhysicalFileDict[number]);
                                spBRObject.Rename(number, m_SqlPhysicalFileDict[number]);
                            }
                        }
                        if (m_SqlFileStreamPhysicalFileDict != null && m_SqlFileStreamPhysicalFileDict.Count > 0)
                        {
                            foreach (string number in m_SqlFileStreamPhysicalFileDict.Keys)
                            {
                                SPSO12Log.Debug("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() Fill In Object {0} New SqlFileStreamPhysicalFile = {1}", spBRObject.FullPath, m_SqlFileStreamPhysicalFileDict[number]);
                                // FILESTREAM entries go through the same Rename call as the data
                                // files, so a key present in both dictionaries is renamed twice,
                                // and the FILESTREAM value is applied last.
                                spBRObject.Rename(number, m_SqlFileStreamPhysicalFileDict[number]);
                            }
                        }
                    }

                    // Hosts are applied before ports, and both loops use the dictionary key
                    // directly as the Rename parameter name.
                    if (SPSO12SPBackupRestoreObjectParserUtil.IsSPWebApplication(spBRObject))
                    {
                        if (m_WHostHeaderZoneDict != null && m_WHostHeaderZoneDict.Count > 0)
                        {
                            foreach (string zone in m_WHostHeaderZoneDict.Keys)
                            {
                                SPSO12Log.Debug("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() Fill In Object {0} New WHostHeaderZone = {1}", spBRObject.FullPath, m_WHostHeaderZoneDict[zone]);
                                // Keyed by the zone's parameter name: WHostHeader[zone] here,
                                // WHostHeader[zone]Port in the port dictionary below.
                                spBRObject.Rename(zone, m_WHostHeaderZoneDict[zone]);
                            }
                        }
                        if (m_WHostHeaderZonePortDict != null && m_WHostHeaderZonePortDict.Count > 0)
                        {
                            foreach (string zone in m_WHostHeaderZonePortDict.Keys)
                            {
                                SPSO12Log.Debug("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() Fill In Object {0} New WHostHeaderZonePort = {1}", spBRObject.FullPath, m_WHostHeaderZonePortDict[zone]);
                                spBRObject.Rename(zone, m_WHostHeaderZonePortDict[zone]);
                            }
                        }
                    }

                    // The search service application name is applied only to a search admin
                    // database object, and only when the name is not null.
                    if (SPSO12SPBackupRestoreObjectParserUtil.IsSearchAdminDatabase(spBRObject) &&
                        m_SearchServiceApplicationName != null)
                    {
                        SPSO12Log.Debug("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() Fill In Object {0} New SearchServiceApplicationName = {1}", spBRObject.FullPath, m_SearchServiceApplicationName);
                        // The parameter name comes from BackupRestoreObjParamDefinition, as it
                        // does for the internal log location.
                        spBRObject.Rename(BackupRestoreObjParamDefinition.SearchServiceApplicationName, m_SearchServiceApplicationName);
                    }
                }
            }

            SPSO12Log.Debug("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() m_CredentialNeeded = {0}", m_CredentialNeeded);

            // Credentials are applied outside the alternative location block, so they are set even
            // when that block is disallowed or skipped for lack of an entire farm restore.
            if (m_CredentialNeeded)
            {
                // Only the user name is logged; the password goes straight to SetUserNamePassword.
                SPSO12Log.Debug("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() Fill In Object {0} New UserName = {1}", spBRObject.FullPath, m_UserName);
                spBRObject.Information.SetUserNamePassword(m_UserName, m_Password);
            }

            SPSO12Log.Verbose("SPSO12CatalogData.FillInO14RestoreParameterIntoOneObject() Exited");
        }

        #region Public Construct Property

        /// <summary>
        /// Catalog Relate File List
        /// </summary>
        public ISPSO12CatalogRelatedFileList CatalogRelatedFileList
        {
            get
            {
                // Returns the concrete list typed as the interface; it is the same instance the
                // constructor received.
                return m_CatalogRelatedFileList;
            }
        }

        #endregion

        #region Internal Construct Property

        /// <summary>
        /// FullNamePath
        /// </summary>
        internal string FullNamePath
        {
            get
            {
                return m_FullNamePath;
            }
        }

        /// <summary>
        /// FullIdPath
        /// </summary>
        internal string FullIdPath
        {
            get
            {
                return m_FullIdPath;
            }
        }

        /// <summary>
        /// ObjectId
        /// </summary>
        internal Guid ObjectId
        {
            get
            {
                return m_ObjectId;
            }
        }

        /// <summary>
        /// CatalogDataObjectType
        /// </summary>
        internal CatalogDataObjectType CatalogDataObjectType
        {
            get
            {
                return m_CatalogDataObjectType;
            }
        }

        /// <summary>
        /// BackupId
        /// </summary>
        internal Guid BackupId
        {
            get
            {
                // Stored for every type, but written to XML only for Farm entries.
                return m_BackupId;
            }
        }

        /// <summary>
        /// BackupParentId
        /// </summary>
        internal Guid BackupParentId
        {
            get
            {
                // When this is Guid.Empty, the serializer omits the BackupParentId element.
                return m_BackupParentId;
            }
        }

        /// <summary>
        /// DisplayName
        /// </summary>
        internal string DisplayName
        {
            get
            {
                return m_DisplayName;
            }
        }

        /// <summary>
        /// AlternativeLocationRestoreAllowed
        /// </summary>
        internal bool AlternativeLocationRestoreAllowed
        {
            get
            {
                return m_AlternativeLocationRestoreAllowed;
            }
        }

        /// <summary>
        /// RequireEntireFarmRestore
        /// </summary>
        internal bool RequireEntireFarmRestore
        {
            get
            {
                return m_RequireEntireFarmRestore;
            }
        }

        /// <summary>
        /// IsHide
        /// </summary>
        internal bool IsHide
        {
            get
            {
                return m_IsHide;
            }
        }

        /// <summary>
        /// O14 Backup Parameter
        /// </summary>
        internal string Server
        {
            get
            {
                // The serializer requires this to be non-empty and the restore method only
                // non-null, so an empty value is left out of the XML but still applied at restore.
                return m_Server;
            }
        }

        /// <summary>
        /// O14 Backup Parameter
        /// </summary>
        internal string Location
        {
            get
            {
                return m_Location;
            }
        }

        /// <summary>
        /// O14 Backup Parameter
        /// </summary>
        internal string Name
        {
            get
            {
                return m_Name;
            }
        }

        /// <summary>
        /// CredentialNeeded
        /// </summary>
        internal bool CredentialNeeded
        {
            get
            {
                // Controls both the Credential section of the XML and whether SetUserNamePassword
                // is called at restore.
                return m_CredentialNeeded;
            }
        }

        /// <summary>
        /// UserName
        /// </summary>
        internal string UserName
        {
            get
            {
                return m_UserName;
            }
        }

        /// <summary>
        /// Password
        /// </summary>
        internal string Password
        {
            get
            {
                // Returned as stored; the serializer writes it into the Credential element and the
                // restore method passes it to SetUserNamePassword.
                return m_Password;
            }
        }

        /// <summary>
        /// O15 Information for Restore Logical
        /// Flag whether the catalog data is the configuration database
        /// Due to CommonCatalog Logic is not smart enough to find configuration database
        /// </summary>
        internal bool IsConfigurationNode
        {
            get
            {
                return m_IsConfigurationNode;
            }
        }

        /// <summary>
        /// O14 Restore Parameter
        /// </summary>
        internal string InternalLogLocation
        {
            get
            {
                return m_InternalLogLocation;
            }
        }

        /// <summary>
        /// O14 Restore Parameter
        /// </summary>
        internal Dictionary<string, string> SqlPhysicalFileDict
        {
            get
            {
                // Returns the stored dictionary itself, so a caller that changes it changes what
                // later serialization and restore use.
                return m_SqlPhysicalFileDict;
            }
        }

        /// <summary>
        /// O14 Restore Parameter
        /// </summary>
        internal Dictionary<string, string> WHostHeaderZoneDict
        {
            get
            {
                // Keys serve as Zone in the XML and as the Rename parameter name at restore.
                return m_WHostHeaderZoneDict;
            }
        }

        /// <summary>
        /// O14 Restore Parameter
        /// </summary>
        internal Dictionary<string, string> WHostHeaderZonePortDict
        {
            get
            {
                return m_WHostHeaderZonePortDict;
            }
        }

        /// <summary>
        /// ApplicationPoolId
        /// </summary>
        internal string ApplicationPoolId
        {
            get
            {
                return m_ApplicationPoolId;
            }
        }

        /// <summary>
        /// Sql FileStream File Name Dictionary
        /// </summary>
        internal Dictionary<string, string> SqlFileStreamPhysicalFileDict
        {
            get
            {
                // Shares its dictionary the same way SqlPhysicalFileDict does: the live dictionary
                // is returned, not a copy.
                return m_SqlFileStreamPhysicalFileDict;
            }
        }

        #endregion
    }

    /// <summary>
    /// A catalog entry that carries ready-made XML; serializing hands back that string untouched
    /// instead of building one from fields.
    /// </summary>
    internal class SPSO12DocLevelCatalogData : ISPSO12CatalogData
    {
        private string m_strXmldata = null;

        private SPSO12CatalogRelatedFileList m_filelist;

        /// <summary>
        /// The string is kept as given and not parsed, so its content is checked only for
        /// emptiness, and only when serialized.
        /// </summary>
        public SPSO12DocLevelCatalogData(string strData)
        {
            m_strXmldata = strData;
            // Nothing else in the class assigns this field, so CatalogRelatedFileList always
            // returns null for this kind of entry.
            m_filelist = null;
        }

        public ISPSO12CallResultInformation SerializeXmlToString(ref string serializedXml)
        {
            // No message is ever added to this result, so a successful call always returns a
            // result with no messages.
            SPSO12CallResultInformation resultInformation = new SPSO12CallResultInformation();

            // An empty string is reported by throwing a plain Exception out of the method, not
            // through the result object as SPSO12CatalogData does.
            if (m_strXmldata.Equals(String.Empty))
            {
                throw new Exception();
            }

            // The stored string is returned as is, with no check that it is well-formed or follows
            // the CatalogDataList shape.
            serializedXml = m_strXmldata;

            return resultInformation;
        }

        /// <summary>
        /// Catalog Relate File List
        /// </summary>
        public ISPSO12CatalogRelatedFileList CatalogRelatedFileList
        {
            get
            {
                // Always null in this class; callers that read related files from a catalog entry
                // need to allow for that.
                return m_filelist;
            }
        }
    }
}

/*
 * Parses a restore catalog XML document and, for each space-separated restore object id, works out
 * which catalog nodes are flagged for alternative-location restore or credentials and which
 * backed-up related files the restore must bring back. The constructor only validates and stores
 * the id string and the XML. GenerateCatalogInformation does all the parsing in one pass: it
 * builds a flat node list and a flat file list from every CatalogData element, then filters them
 * per restore object into dictionaries keyed by id. Inside that pass,
 * RetrieveFullPathNameFromObjectId resolves each id to its name and id paths, and
 * PrintCatalogInformation writes the result to the debug log at the end. The Retrieve methods and
 * the properties read the fields filled by GenerateCatalogInformation, so they only give results
 * after it has run without error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Class <c>SPSO12RestoreCatalogManager</c> cunstains the catalog information needed by restore
    /// </summary>
    [Serializable]
    internal class SPSO12RestoreCatalogManager : ISPSO12RestoreCatalogManager
    {
        /// <summary>
        /// The string delimiter needed by parsing the input restore object id list
        /// </summary>
        private static char RestoreObjectDictionaryStringDelimiter = ' ';

        /// <summary>
        /// Member <c>m_RestoreObjectIdListString</c> cutains the restore object id list string
        /// Each object id is sperated by a space
        /// </summary>
        private string m_RestoreObjectIdListString;

        /// <summary>
        /// Member <c>m_RestoreObjectIdList</c> cutains the restore object id list
        /// </summary>
        private ArrayList m_RestoreObjectIdList;

        /// <summary>
        /// Member <c>m_RestoreFarmObjectIdentifierNameDictionary</c> cutains the Dictionary of
        /// restore object id and the full name path identifier it's corresponding to
        /// </summary>
        private Dictionary<string, SPSO12FarmObjectIdentifier> m_RestoreFarmObjectIdentifierNameDictionary;

        /// <summary>
        /// Member <c>m_RestoreFarmObjectIdentifierIdDictionary</c> cutains the Dictionary of
        /// restore object id and the full id path identifier it's corresponding to
        /// </summary>
        private Dictionary<string, SPSO12FarmObjectIdentifier> m_RestoreFarmObjectIdentifierIdDictionary;

        /// <summary>
        /// Member <c>m_RestoreCatalogNodeListDictionary</c> cutains the Dictionary of
        /// restore object id and the catalog node list it's corresponding to
        /// </summary>
        private Dictionary<string, SPSO12CatalogNodeList> m_RestoreCatalogNodeListDictionary;

        /// <summary>
        /// Member <c>m_RestoreCatalogRelatedFileListDictionary</c> cutains the Dictionary of
        /// restore object id and the catalog relatedfile list it's corresponding to
        /// </summary>
        private Dictionary<string, SPSO12CatalogRelatedFileList> m_RestoreCatalogRelatedFileListDictionary;

        /// <summary>
        /// Member <c>m_SerializedXml</c> contains the restore xml
        /// </summary>
        private readonly string m_SerializedXml;

        /// <summary>
        /// Member <c>m_CatalogNodeListAll</c> contains all catlaog nodes in the xml file
        /// </summary>
        private SPSO12CatalogNodeList m_CatalogNodeListAll;
        
        /// <summary>
        /// Member <c>m_CatalogRelatedFileListAll</c> contains all related files in the xml file
        /// </summary>
        private SPSO12CatalogRelatedFileList m_CatalogRelatedFileListAll;
        
        /// <summary>
        /// Member <c>m_CatalogRelatedFileListNeedAll</c> contains all related files 
        /// that are needed by restore
        /// </summary>
        private SPSO12CatalogRelatedFileList m_CatalogRelatedFileListNeedAll;

        /// <summary>
        /// Member <c>m_DirectoryName</c>
        /// </summary>
        private string m_DirectoryName;

        /// <summary>
        /// Member <c>m_BackupId</c>
        /// </summary>
        private Guid m_BackupId;
        
        /// <summary>
        /// Member <c>m_BackupParentId</c>
        /// </summary>
        private Guid m_BackupParentId;

        /// <summary>
        /// Constructor <c>SPSO12RestoreCatalogManager</c> create the restore catalog manager
        /// </summary>
        /// <param name="restoreObjectIdListString">restore object id list string</param>
        /// <param name="serializedXml">xml file</param>
        internal SPSO12RestoreCatalogManager(string restoreObjectIdListString, string serializedXml)
        {
            // Stores the inputs and creates the empty per-object collections. No XML is parsed
            // here, so a malformed document is only detected later by GenerateCatalogInformation.
            // Each argument is checked for null or empty, and a failure throws
            // SPSO12InvalidParameterException naming the parameter, unlike
            // GenerateCatalogInformation, which reports its failures through a result object.
            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager() Entered");

            // The id string is checked before any field is set. A string made only of spaces
            // passes this check and later splits into empty ids, each of which is looked up like
            // any other id.
            if (String.IsNullOrEmpty(restoreObjectIdListString))
            {
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager() input parameter \"restoreObjectIdListString\" Is null or Empty");
                // Throwing from the constructor means construction either completes or yields no
                // instance at all, so callers never hold a manager with a missing id string.
                throw new SPSO12InvalidParameterException("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager",      "restoreObjectIdListString");
            }

            m_RestoreObjectIdListString = restoreObjectIdListString;
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager() m_RestoreObjectIdListString = {0}", m_RestoreObjectIdListString);

            // The synchronized wrapper makes each single ArrayList call lock on the list's
            // SyncRoot. Enumeration or index loops spanning several calls are not covered by that
            // lock.
            m_RestoreObjectIdList = ArrayList.Synchronized(new ArrayList());
            m_RestoreFarmObjectIdentifierNameDictionary = new Dictionary<string, SPSO12FarmObjectIdentifier>();
            m_RestoreFarmObjectIdentifierIdDictionary = new Dictionary<string, SPSO12FarmObjectIdentifier>();
            m_RestoreCatalogRelatedFileListDictionary = new Dictionary<string, SPSO12CatalogRelatedFileList>();
            m_RestoreCatalogNodeListDictionary = new Dictionary<string, SPSO12CatalogNodeList>();

            // The XML is checked after the collections are created. A failure here still throws
            // from the constructor, so the partly built object is never returned to the caller.
            if (string.IsNullOrEmpty(serializedXml))
            {
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager() parameter serializedXml is NULL or Empty");
                throw new SPSO12InvalidParameterException("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager", "serializedXml");
            }

            // Kept as text and parsed again by each consumer: GenerateCatalogInformation loads it
            // into its own XmlDocument, and the password-masking dump loads a second copy.
            m_SerializedXml = serializedXml;

            // Only the all-nodes list exists from construction. The two all-files lists stay null
            // until GenerateCatalogInformation creates them with the directory name read from the
            // XML, so CatalogRelatedFileListNeedAll returns null before that call. Guid.Empty
            // marks backup ids not yet read, and the parent id keeps it when the XML has no
            // BackupParentId element.
            m_CatalogNodeListAll = new SPSO12CatalogNodeList();
            m_CatalogRelatedFileListAll = null;
            m_CatalogRelatedFileListNeedAll = null;
            m_DirectoryName = null;
            m_BackupId = Guid.Empty;
            m_BackupParentId = Guid.Empty;

            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager() Exited");

            return;
        }

        /// <summary>
        /// Method <c>GenerateCatalogInformation</c> analyzes the restore XML file and creates the catalog information 
        /// needed by restore 
        /// </summary>
        /// <returns>the call result information</returns>
        public ISPSO12CallResultInformation GenerateCatalogInformation()
        {
            // Parses and filters in a fixed order: first the header values (DirectoryName,
            // BackupId, optional BackupParentId), then one catalog node per CatalogData element,
            // then one node list and one file list per restore object id. No exception leaves this
            // method. SPSO12Exception and any other exception become an SPSO12Message in the
            // returned result, so callers must inspect the result, and after a failure the fields
            // and dictionaries may be partly filled. Call it once per instance:
            // m_CatalogNodeListAll is not cleared, and a repeated Dictionary.Add of the same id
            // throws.
            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Entered");

            // The result starts with no messages and only gains one in the catch blocks. An empty
            // result therefore means every step below completed, including the final dump.
            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                // When enabled, the whole restore XML is written to the debug log, with the text of
                // password Data elements masked.
                bool dumpRestoreXML = SPSO12Log.getDumpRestoreXML(); 
                SPSO12Log.Verbose("SPSO12RestoreCatalogManager.GenerateCatalogInformation() dumpRestoreXML = {0}", dumpRestoreXML);
                // MaskRestoreXmlPasswords parses its own copy of the XML. With dumping enabled, a
                // malformed document throws XmlException there, before the LoadXml below; both
                // paths end in the general catch.
                if (dumpRestoreXML)
                {
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() RestoreXML = {0}", MaskRestoreXmlPasswords(m_SerializedXml));
                }

                XmlDocument xmlDocument = new XmlDocument();
                // LoadXml throws XmlException for malformed text, which is reported through the
                // general catch with ARCFlow severity. All XPath strings below are built from
                // SPSO12CatalogDataXmlDefinition names joined by PathDelimiter and are evaluated
                // from the document node, so the root element must be the CatalogDataList element.
                xmlDocument.LoadXml(m_SerializedXml);

               
                string directoryNameLocation = SPSO12CatalogDataXmlDefinition.CatalogDataList + SPSO12CatalogDataXmlDefinition.PathDelimiter 
                                               + SPSO12CatalogDataXmlDefinition.CatalogData + SPSO12CatalogDataXmlDefinition.PathDelimiter 
                                               + SPSO12CatalogDataXmlDefinition.DirectoryName;
                // SelectSingleNode returns the first match in document order. When several
                // CatalogData elements exist, the directory name comes from the first one that has
                // a DirectoryName child, and that name is given to every related-file list created
                // below.
                XmlNode directoryNameNode = xmlDocument.SelectSingleNode(directoryNameLocation);
                if (directoryNameNode == null)
                {
                    // The exception carries the XPath that failed, so the logged message names the
                    // missing element path.
                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(directoryNameLocation);
                }

                m_DirectoryName = directoryNameNode.InnerText;
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Found DirectoryName = {0}",
                                m_DirectoryName);

                // check backup id
                string backupIdNodeLocation = SPSO12CatalogDataXmlDefinition.CatalogDataList + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                              + SPSO12CatalogDataXmlDefinition.CatalogData + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                              + SPSO12CatalogDataXmlDefinition.BackupId;
                // BackupId is required, like DirectoryName, and is also taken from the first
                // CatalogData element that has one.
                XmlNode backupIdNode = xmlDocument.SelectSingleNode(backupIdNodeLocation);
                if (backupIdNode == null)
                {
                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(backupIdNodeLocation);
                }

                string backupId = backupIdNode.InnerText;
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Found BackupId Node, backupId = {0}", backupId);
                try
                {
                    // new Guid(string) throws FormatException for text not in a Guid format, such
                    // as an empty element. The exception is logged, rethrown and then caught by
                    // the general catch, leaving m_BackupId at Guid.Empty.
                    m_BackupId = new Guid(backupId);
                }
                catch (Exception e)
                {
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() backupId is not a Guid");
                    throw e;
                }

                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() BackupId = {0}", m_BackupId);

                // check backup parent id
                string backupParentIdNodeLocation = SPSO12CatalogDataXmlDefinition.CatalogDataList + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                    + SPSO12CatalogDataXmlDefinition.CatalogData + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                    + SPSO12CatalogDataXmlDefinition.BackupParentId;
                // BackupParentId is optional: a missing element is only logged and
                // m_BackupParentId stays Guid.Empty. An element that is present must hold a valid
                // Guid, or the whole method fails.
                XmlNode backupParentIdNode = xmlDocument.SelectSingleNode(backupParentIdNodeLocation);
                if (backupParentIdNode == null)
                {
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Could not Found \"BackupParentId\" Node");
                }
                else
                {
                    string backupParentId = backupParentIdNode.InnerText;
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Found BackupParentId Node, backupParentId = {0}", backupParentId);
                    try
                    {
                        m_BackupParentId = new Guid(backupParentId);
                    }
                    catch (Exception e)
                    {
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() backupParentId is not a Guid");
                        throw e;
                    }

                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() BackupParentId = {0}", m_BackupParentId);
                }

                // Both all-files lists are created only after the directory name is known, since
                // every SPSO12CatalogRelatedFileList here is built with it.
                // m_CatalogRelatedFileListAll is filled during the CatalogData pass, and
                // m_CatalogRelatedFileListNeedAll during the per-restore-object pass.
                m_CatalogRelatedFileListAll = new SPSO12CatalogRelatedFileList(m_DirectoryName);
                m_CatalogRelatedFileListNeedAll = new SPSO12CatalogRelatedFileList(m_DirectoryName);

                string catalogDataLocation = SPSO12CatalogDataXmlDefinition.CatalogDataList + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                           + SPSO12CatalogDataXmlDefinition.CatalogData;
                XmlNodeList catalogDataNodeList = xmlDocument.SelectNodes(catalogDataLocation);
                // An empty match list throws the format exception with the CatalogData path.
                if (0 == catalogDataNodeList.Count)
                {
                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(catalogDataLocation);
                }

                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Found \"CatalogData\"");

                // Each CatalogData element becomes exactly one catalog node, whether or not it
                // needs input or has files; filtering happens later, per restore object. A missing
                // required child throws and ends the loop, leaving the nodes already added in
                // m_CatalogNodeListAll.
                foreach (XmlNode catalogDataNode in catalogDataNodeList)
                {
                    // Defaults used when the optional elements below are absent: flags are false
                    // and strings are null. These values go unchanged into SPSO12CatalogData.
                    string fullPath = null;
                    string fullPathID = null;
                    bool alternativeLocationRestoreAllowed = false;
                    bool requireEntireFarmRestore = false;
                    bool promptServer = false;
                    string server = null;
                    bool promptLocation = false;
                    string location = null;
                    bool promptName = false;
                    string name = null;
                    bool credentialNeeded = false;
                    string userName = null;
                    string password = null;
                    bool relatedFileListNeeded = false;

                    // Holds only this element's related files, so each node's catalog data carries
                    // its own list. The same file objects are also appended to
                    // m_CatalogRelatedFileListAll.
                    SPSO12CatalogRelatedFileList tempCatalogRelatedFileList = new SPSO12CatalogRelatedFileList(m_DirectoryName);

                    string fullNamePathLocation = SPSO12CatalogDataXmlDefinition.FullNamePath;
                    // FullNamePath and FullIdPath are required on every CatalogData element. The
                    // paths used with catalogDataNode are relative to that element, so these must
                    // be its direct children.
                    XmlNode fullNamePathNode = catalogDataNode.SelectSingleNode(fullNamePathLocation);
                    if (null == fullNamePathNode)
                    {
                        throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(fullNamePathLocation);
                    }

                    fullPath = fullNamePathNode.InnerText;
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Find Node Full Name Path = {0}", fullPath);

                    string fullIdPathLocation = SPSO12CatalogDataXmlDefinition.FullIdPath;
                    XmlNode fullIdPathNode = catalogDataNode.SelectSingleNode(fullIdPathLocation);
                    if (null == fullIdPathNode)
                    {
                        throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(fullIdPathLocation);
                    }

                    fullPathID = fullIdPathNode.InnerText;

                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Name Path = {0}, fullIdPath = {1}",
                                    fullPath, fullPathID);

                    string alternativeLocationRestoreLocation = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore;
                    // Only the presence of the AlternativeLocationRestore element sets the flag;
                    // its content is never read.
                    XmlNode alternativeLocationRestoreNode = catalogDataNode.SelectSingleNode(alternativeLocationRestoreLocation);
                    if (alternativeLocationRestoreNode == null)
                    {
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", alternativeLocationRestoreLocation);
                    }
                    else
                    {
                        alternativeLocationRestoreAllowed = true;
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} alternativeLocationRestoreAllowed = {1}",
                                        fullPath, alternativeLocationRestoreAllowed);
                    }

                    // RequireEntireFarmRestore, Server, Location and Name are looked up only
                    // inside AlternativeLocationRestore. Without that element they stay false or
                    // null, even if elements of those names exist elsewhere in the CatalogData
                    // element.
                    if (alternativeLocationRestoreAllowed)
                    {
                        string requireEntireFarmRestoreLocation = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                                  + SPSO12CatalogDataXmlDefinition.RequireEntireFarmRestore;
                        // RequireEntireFarmRestore is presence-only as well: even an empty element
                        // sets the flag to true.
                        XmlNode requireEntireFarmRestoreNode = catalogDataNode.SelectSingleNode(requireEntireFarmRestoreLocation);
                        if (requireEntireFarmRestoreNode == null)
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", requireEntireFarmRestoreLocation);
                        }
                        else
                        {
                            requireEntireFarmRestore = true;
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} requireEntireFarmRestore = {1}",
                                            fullPath, requireEntireFarmRestore);
                        }

                        string promptServerLocation = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                      + SPSO12CatalogDataXmlDefinition.Server;
                        // Server, Location and Name follow the same pattern. The element's
                        // presence sets the prompt flag, and once it is present its Data child
                        // becomes mandatory and supplies the string value.
                        XmlNode promptServerNode = catalogDataNode.SelectSingleNode(promptServerLocation);
                        if (promptServerNode == null)
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", promptServerLocation);
                        }
                        else
                        {
                            promptServer = true;
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} promptServer = {1}",
                                            fullPath, promptServer);
                        }

                        if (promptServer)
                        {
                            string dataLocation = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                  + SPSO12CatalogDataXmlDefinition.Server + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                  + SPSO12CatalogDataXmlDefinition.Data;
                            // For example, a Server element with no Data child throws the format
                            // exception naming the AlternativeLocationRestore, Server and Data
                            // path. That ends the whole method, not just this element.
                            XmlNode dataNode = catalogDataNode.SelectSingleNode(dataLocation);
                            if (dataNode == null)
                            {
                                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(dataLocation);
                            }

                            server = dataNode.InnerText;
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} server = {1}",
                                fullPath, server);
                        }

                        string promptLocationLocation = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                        + SPSO12CatalogDataXmlDefinition.Location;
                        XmlNode promptLocationNode = catalogDataNode.SelectSingleNode(promptLocationLocation);
                        if (promptLocationNode == null)
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", promptLocationLocation);
                        }
                        else
                        {
                            promptLocation = true;
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} promptLocation = {1}",
                                            fullPath, promptLocation);
                        }

                        if (promptLocation)
                        {
                            string dataLocation = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                  + SPSO12CatalogDataXmlDefinition.Location + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                  + SPSO12CatalogDataXmlDefinition.Data;
                            XmlNode dataNode = catalogDataNode.SelectSingleNode(dataLocation);
                            if (dataNode == null)
                            {
                                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(dataLocation);
                            }

                            // An empty Data element gives an empty string here, not null, so a
                            // null location only means the Location element was absent.
                            location = dataNode.InnerText;
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} location = {1}",
                                            fullPath, location);

                        }

                        string promptNameLocation = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                    + SPSO12CatalogDataXmlDefinition.Name;
                        XmlNode promptNameNode = catalogDataNode.SelectSingleNode(promptNameLocation);
                        if (promptNameNode == null)
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", promptNameLocation);
                        }
                        else
                        {
                            promptName = true;
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} promptName = {1}",
                                            fullPath, promptName);
                        }

                        if (promptName)
                        {
                            string dataLocation = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                  + SPSO12CatalogDataXmlDefinition.Name + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                  + SPSO12CatalogDataXmlDefinition.Data;
                            XmlNode dataNode = catalogDataNode.SelectSingleNode(dataLocation);
                            if (dataNode == null)
                            {
                                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(dataLocation);
                            }

                            name = dataNode.InnerText;
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} name = {1}",
                                            fullPath, name);
                        }
                    }

                    string credentialLocation = SPSO12CatalogDataXmlDefinition.Credential;
                    // Credential does not depend on AlternativeLocationRestore. It is checked on
                    // every CatalogData element, and its presence alone sets credentialNeeded.
                    XmlNode credentialNode = catalogDataNode.SelectSingleNode(credentialLocation);
                    if (credentialNode == null)
                    {
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", credentialLocation);
                    }
                    else
                    {
                        credentialNeeded = true;
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} credentialNeeded = {1}",
                                        fullPath, credentialNeeded);
                    }

                    if (credentialNeeded)
                    {
                        // When Credential is present, both the UserName Data and the Password Data
                        // elements are mandatory; a missing one throws even if the other was
                        // found.
                        string userNameLocation = SPSO12CatalogDataXmlDefinition.Credential + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                  + SPSO12CatalogDataXmlDefinition.UserName + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                  + SPSO12CatalogDataXmlDefinition.Data;
                        XmlNode userNameNode = catalogDataNode.SelectSingleNode(userNameLocation);
                        if (userNameNode == null)
                        {
                            throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(userNameLocation);
                        }

                        userName = userNameNode.InnerText;
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} userName = {1}",
                            fullPath, userName);

                        string passwordLocation = SPSO12CatalogDataXmlDefinition.Credential + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                  + SPSO12CatalogDataXmlDefinition.Password + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                  + SPSO12CatalogDataXmlDefinition.Data;
                        XmlNode passwordNode = catalogDataNode.SelectSingleNode(passwordLocation);
                        if (passwordNode == null)
                        {
                            throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(passwordLocation);
                        }

                        // The password text is stored in the catalog data, but only the fact that
                        // it was found goes to the log, whereas the user name above is logged in
                        // full.
                        password = passwordNode.InnerText;
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} Got Password",
                            fullPath);
                    }

                    string relatedFileListLocation = SPSO12CatalogDataXmlDefinition.RelatedFileList;
                    // The presence of RelatedFileList switches on file parsing. Once present, it
                    // must contain at least one RelatedFile child, so an empty RelatedFileList
                    // element fails the whole method.
                    XmlNode relatedFileListNode = catalogDataNode.SelectSingleNode(relatedFileListLocation);
                    if (relatedFileListNode == null)
                    {
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", relatedFileListLocation);
                    }
                    else
                    {
                        relatedFileListNeeded = true;
                    }

                    if (relatedFileListNeeded)
                    {
                        string relatedFileLocation = SPSO12CatalogDataXmlDefinition.RelatedFileList + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                                     + SPSO12CatalogDataXmlDefinition.RelatedFile;
                        XmlNodeList relatedFileNodeList = catalogDataNode.SelectNodes(relatedFileLocation);
                        if (relatedFileNodeList == null || relatedFileNodeList.Count == 0)
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", relatedFileLocation);
                            throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(relatedFileLocation);
                        }

                        // Each RelatedFile needs FileName, FileSize, ChunkNumber and ChunkOffset.
                        // IsCommonFile and IsDirectory are optional and default to false when
                        // their element is missing.
                        foreach (XmlNode relatedFileNode in relatedFileNodeList)
                        {
                            bool isCommonFile = false;
                            bool isDirectory = false;
                            string fileName = null;
                            long fileSize = 0;
                            long chunkNumber = 0;
                            long chunkOffset = 0;

                            string fileNameLocation = SPSO12CatalogDataXmlDefinition.FileName;
                            XmlNode fileNameNode = relatedFileNode.SelectSingleNode(fileNameLocation);
                            if (fileNameNode == null)
                            {
                                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(fileNameLocation);
                            }

                            fileName = fileNameNode.InnerText;
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Find FileName = {0}", fileName);

                            string isCommonFileLocation = SPSO12CatalogDataXmlDefinition.IsCommonFile;
                            XmlNode isCommonFileNode = relatedFileNode.SelectSingleNode(isCommonFileLocation);
                            if (isCommonFileNode == null)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", relatedFileLocation);
                            }
                            else
                            {
                                // Boolean.Parse accepts only the words True and False, in any
                                // letter case. Other text, such as 1 or yes, throws
                                // FormatException, which the general catch reports.
                                isCommonFile = Boolean.Parse(isCommonFileNode.InnerText);
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() File {0}, isCommonFile = {1}", fileName, isCommonFile);
                            }

                            string isDirectoryLocation = SPSO12CatalogDataXmlDefinition.IsDirectory;
                            XmlNode isDirectoryNode = relatedFileNode.SelectSingleNode(isDirectoryLocation);
                            if (isDirectoryNode == null)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", relatedFileLocation);
                            }
                            else
                            {
                                // IsDirectory follows the same parsing rule as IsCommonFile. It is
                                // stored with the file, but the selection logic in this class
                                // never reads it.
                                isDirectory = Boolean.Parse(isDirectoryNode.InnerText);
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() File {0}, isDirectory = {1}", fileName, isDirectory);
                            }

                            string fileSizeLocation = SPSO12CatalogDataXmlDefinition.FileSize;
                            XmlNode fileSizeNode = relatedFileNode.SelectSingleNode(fileSizeLocation);
                            if (fileSizeNode == null)
                            {
                                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(fileSizeLocation);
                            }

                            // long.Parse throws FormatException for non-numeric text and
                            // OverflowException outside the Int64 range. A value that parses,
                            // including a negative one, is stored as given.
                            fileSize = long.Parse(fileSizeNode.InnerText);
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() File {0}, fileSize = {1}", fileName, fileSize);

                            string chunkNumberLocation = SPSO12CatalogDataXmlDefinition.ChunkNumber;
                            XmlNode chunkNumberNode = relatedFileNode.SelectSingleNode(chunkNumberLocation);
                            if (chunkNumberNode == null)
                            {
                                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(chunkNumberLocation);
                            }

                            // ChunkNumber and ChunkOffset are parsed the same way and stored as
                            // given; this class does not check them against FileSize.
                            chunkNumber = long.Parse(chunkNumberNode.InnerText);
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() File {0}, chunkNumber = {1}", fileName, chunkNumber);

                            string chunkOffsetLocation = SPSO12CatalogDataXmlDefinition.ChunkOffset;
                            XmlNode chunkOffsetNode = relatedFileNode.SelectSingleNode(chunkOffsetLocation);
                            if (chunkOffsetNode == null)
                            {
                                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(chunkOffsetLocation);
                            }

                            chunkOffset = long.Parse(chunkOffsetNode.InnerText);
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() File {0}, chunkOffset = {1}", fileName, chunkOffset);

                            // A single instance is shared: the same SPSO12CatalogRelatedFile
                            // object goes into the node's own list and into
                            // m_CatalogRelatedFileListAll, and later possibly into per-object and
                            // needed lists too.
                            SPSO12CatalogRelatedFile cataLogRelatedFile = new SPSO12CatalogRelatedFile(isCommonFile, isDirectory, fileName,
                                fileSize, chunkNumber, chunkOffset);
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add File Name = {0} into catalogRelatedFileList", fileName);
                            tempCatalogRelatedFileList.AddCatalogRelatedFile(cataLogRelatedFile);
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add File Name = {0} into m_CatalogRelatedFileListAll", fileName);
                            m_CatalogRelatedFileListAll.AddCatalogRelatedFile(cataLogRelatedFile);
                        }
                    }

                    // Guid.Empty and CatalogDataObjectType.Others fill the values this XML does
                    // not supply. The related-file list passed in is the per-element list built
                    // above, which is empty when the element had no RelatedFileList.
                    SPSO12CatalogData tempCatalogData = new SPSO12CatalogData(fullPath, fullPathID, Guid.Empty,
                                                                              CatalogDataObjectType.Others, Guid.Empty,Guid.Empty,string.Empty,
                                                                              alternativeLocationRestoreAllowed, requireEntireFarmRestore, false,
                                                                              server, location, name,
                                                                              credentialNeeded, userName, password, tempCatalogRelatedFileList);


                    // The node gets a null name, the full name path as its full path, zero numeric
                    // values, Guid.Empty, the Unknown detail type, the File type and four false
                    // flags. The filter below reads only FullPath and CatalogData back from it.
                    SPSO12CatalogNode tempCatalogNode = new SPSO12CatalogNode(null, fullPath, 0, 0, Guid.Empty, 
                                                                              SPSO12SPBackupRestoreObjectDetailType.Unknown, SPSO12ObjectDirectoryOrFileType.File,
                                                                              false, false, false, false, 
                                                                              tempCatalogData);

                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add Node Full Path = {0} into m_CatalogNodeListAll", fullPath); 
                    // Nodes are appended in document order, which also fixes the order of every
                    // per-object node list built from this list.
                    m_CatalogNodeListAll.AddCatalogNode(tempCatalogNode);
                }

                // Split keeps empty entries. For example, the string a b yields two ids, while a
                // followed by two spaces and b yields three, the middle one empty; every entry is
                // processed.
                string[] restoreObjectIdList = m_RestoreObjectIdListString.Split(new char[] { RestoreObjectDictionaryStringDelimiter });
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() restoreObjectIdList Length = {0}",
                                restoreObjectIdList.Length);

                // For each restore id: resolve it to its paths, register a fresh node list and
                // file list under it, then scan every node in m_CatalogNodeListAll. Ids are
                // processed in input order, and nodes in the order their CatalogData elements
                // appeared.
                for (int count = 0; count < restoreObjectIdList.Length; count ++)
                {
                    string restoreObjectId = restoreObjectIdList[count];
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() m_restoreObjectIdList[{0}] = {1}",
                                    count, restoreObjectId); 

                    // The id is recorded before it is resolved. After a failed lookup,
                    // m_RestoreObjectIdList therefore holds an id that has no dictionary entries.
                    m_RestoreObjectIdList.Add(restoreObjectId);

                    // Both start as null and are assigned by the call below. If that call throws,
                    // the rest of the method is skipped, so neither null value ever reaches a
                    // dictionary.
                    SPSO12FarmObjectIdentifier restoreObjectFullPathName = null;
                    SPSO12FarmObjectIdentifier restoreObjectFullPathId = null;

                    // Throws the format exception when no CatalogData element has a matching
                    // ObjectId. The exception ends the whole method, so later ids in the string
                    // are not processed.
                    RetrieveFullPathNameFromObjectId(xmlDocument, restoreObjectId,
                                                      ref restoreObjectFullPathName,
                                                      ref restoreObjectFullPathId);

                    // Create the catalog node list for restore object     
                    SPSO12CatalogNodeList catalogNodeList = new SPSO12CatalogNodeList();

                    // Create the related file list for restore object                    
                    SPSO12CatalogRelatedFileList catalogRelatedFileList = new SPSO12CatalogRelatedFileList(m_DirectoryName);

                    // update the restore farm object identifier dictionary
                    m_RestoreFarmObjectIdentifierNameDictionary.Add(restoreObjectId, restoreObjectFullPathName);
                    // For a repeated id, such as the second a in a b a, the name dictionary Add
                    // just above throws ArgumentException. No id can therefore map to two entries,
                    // and the error is reported through the general catch.
                    m_RestoreFarmObjectIdentifierIdDictionary.Add(restoreObjectId, restoreObjectFullPathId);

                    // update the catalog node list dictionary
                    m_RestoreCatalogNodeListDictionary.Add(restoreObjectId, catalogNodeList);

                    // update the related file list dictionary
                    m_RestoreCatalogRelatedFileListDictionary.Add(restoreObjectId, catalogRelatedFileList);

                    // The filter runs against every node for every id, so two ids and five nodes
                    // mean ten checks. A node under two selected objects ends up in both of their
                    // node lists.
                    for (int catalogNodeListCount = 0; catalogNodeListCount < m_CatalogNodeListAll.Count; catalogNodeListCount++)
                    {
                        ISPSO12CatalogNode catalogNode = m_CatalogNodeListAll[catalogNodeListCount];

                        // The as cast relies on every node carrying SPSO12CatalogData, which holds
                        // for all nodes built in the loop above.
                        SPSO12CatalogData catalogData = catalogNode.CatalogData as SPSO12CatalogData;
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Process Node Full Path = {0}, alternativeLocationRestoreAllowed = {1}, credentialNeeded = {2}",
                                        catalogNode.FullPath, catalogData.AlternativeLocationRestoreAllowed, catalogData.CredentialNeeded);
                        
                        // if the catalog node is needed by this restore, add it into the catalog node list for this 
                        // restore object
                        // two conditions must be fullfilled
                        // 1. the node lies under the restore object
                        // 2. the node need user input

                        if (SPSO12FarmObjectIdentifier.StartsWith(catalogNode.FullPath, restoreObjectFullPathName.Path)
                            && ((catalogData.AlternativeLocationRestoreAllowed == true) || (catalogData.CredentialNeeded == true)))
                        {
                            // Example: with restore path P, a node under P whose CatalogData has
                            // Credential is added. A node under P with neither Credential nor
                            // AlternativeLocationRestore is dropped from the node list, as is any
                            // node that StartsWith does not match against P, but such nodes may
                            // still contribute files below.
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add Node Full Path = {0} into catalogNodeList",
                                            catalogNode.FullPath);
                            catalogNodeList.AddCatalogNode(catalogNode);
                        }
                        else
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Drop Node Full Path = {0}",
                                                catalogNode.FullPath);
                        }

                        // Collect related files belonging to the restore object
                        ISPSO12CatalogRelatedFileList relatedFileList = catalogData.CatalogRelatedFileList;
                        // A node without files ends its iteration here. The node-list decision
                        // above has already been made, so this continue must stay after it.
                        if (0 == relatedFileList.Count)
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} Does not Contain File", catalogNode.FullPath);
                            continue;
                        }

                        for (int relatedFileListCount = 0; relatedFileListCount < relatedFileList.Count; relatedFileListCount++)
                        {
                            ISPSO12CatalogRelatedFile relatedFile = relatedFileList[relatedFileListCount];

                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Process File Name = {0}, isCommonFile = {1}",
                                           relatedFile.FileName, relatedFile.IsCommonFile);
                            // A file is needed when it is marked common, wherever its node lies,
                            // or when its node lies under the restore object; the user-input flags
                            // play no part here. For example, a common file on a node outside P is
                            // collected, while a non-common file on that node is not.
                            if (relatedFile.IsCommonFile || SPSO12FarmObjectIdentifier.StartsWith(catalogNode.FullPath, restoreObjectFullPathName.Path))
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add File Name = {0} into catalogRelatedFileList",
                                                relatedFile.FileName);
                                catalogRelatedFileList.AddCatalogRelatedFile(relatedFile);
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add File Name = {0} into m_CatalogRelatedFileListNeedAll",
                                                relatedFile.FileName);
                                // m_CatalogRelatedFileListNeedAll is appended once per restore id
                                // for each qualifying file, so a common file is added again for
                                // every id in the string. Whether repeats are merged depends on
                                // AddCatalogRelatedFile.
                                m_CatalogRelatedFileListNeedAll.AddCatalogRelatedFile(relatedFile);
                            }
                        }
                    }
                }

                // The dump runs inside the try, so an exception thrown while logging is reported
                // the same way as a parsing failure.
                PrintCatalogInformation();
            }
            catch (SPSO12Exception e)
            {
                // Product exceptions are wrapped with SPSO12Message(e) alone, keeping their own
                // severity. The message is logged as an error, passed to SPSO12Log.Log, and then
                // added to the result.
                SPSO12Message message = new SPSO12Message(e);

                SPSO12Log.Error(message, "SPSO12RestoreCatalogManager.GenerateCatalogInformation() SPSO12Exception");
                SPSO12Log.Log(message);

                callResultInformation.AddMessage(message);
            }
            catch (System.Exception e)
            {
                // Catches everything else, including XmlException, FormatException,
                // OverflowException and ArgumentException from Dictionary.Add, and wraps it with
                // ARCFlow severity so that none of these reach the caller.
                SPSO12Message message = new SPSO12Message(e, SPSO12MessageSeverity.ARCFlow);

                SPSO12Log.Error(message, "SPSO12RestoreCatalogManager.GenerateCatalogInformation() Exception");
                SPSO12Log.Log(message);

                callResultInformation.AddMessage(message);
            }

            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Exited");

            // The same result object is returned on success and on failure; failure shows only as
            // the messages added in the catch blocks.
            return callResultInformation;
        }

        /// <summary>
        /// Method <c>RetrieveFullPathNameFromObjectId</c> finds the full name path and full id path 
        /// of the catalog data with the given object id
        /// </summary>
        /// <param name="xmlDocument">the xml</param>
        /// <param name="objectId">the restore object id</param>
        /// <param name="restoreObjectFullPathName">the full name path identifier found</param>
        /// <param name="restoreObjectFullPathId">the full id path identifier found</param>
        private void RetrieveFullPathNameFromObjectId(XmlDocument xmlDocument, string objectId, 
                                                      ref SPSO12FarmObjectIdentifier restoreObjectFullPathName,
                                                      ref SPSO12FarmObjectIdentifier restoreObjectFullPathId)
        {
            // Finds the first CatalogData element whose ObjectId child text equals objectId and
            // builds two SPSO12FarmObjectIdentifier values from its FullNamePath and FullIdPath,
            // passing false for the name path and true for the id path. Both ref arguments are
            // assigned only at the end, after every lookup has succeeded. Any missing element
            // throws SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException with the failing
            // XPath and leaves the caller's variables unchanged.
            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.GetFullPathNameFromObjectId() Entered");

            // The id goes between single quotes in an XPath predicate on the CatalogData step, so
            // the match is an exact, case-sensitive string comparison with the ObjectId child
            // text.
            string catalogDataLocation = SPSO12CatalogDataXmlDefinition.CatalogDataList + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                         + SPSO12CatalogDataXmlDefinition.CatalogData + "[" + SPSO12CatalogDataXmlDefinition.ObjectId 
                                         + "='" + objectId + "']";
            // If several CatalogData elements share the same ObjectId, only the first in document
            // order is used.
            XmlNode catalogDataNode = xmlDocument.SelectSingleNode(catalogDataLocation);
            if (catalogDataNode == null)
            {
                // The XPath in this exception includes the requested id, so the log shows which id
                // had no CatalogData element.
                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(catalogDataLocation);
            }

            string selectedObjectFullPathName = null;
            string fullPathNameLocation = SPSO12CatalogDataXmlDefinition.FullNamePath;
            // Lookups are relative to the matched element, so FullNamePath and FullIdPath must be
            // its direct children, as in the main parsing loop.
            XmlNode fullPathNameNode = catalogDataNode.SelectSingleNode(fullPathNameLocation);
            if (null == fullPathNameNode)
            {
                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(fullPathNameLocation);
            }

            selectedObjectFullPathName = fullPathNameNode.InnerText;
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GetFullPathNameFromObjectId() selectedObjectFullPathName = {0}", 
                            selectedObjectFullPathName);

            string selectedObjectFullPathId = null;
            string fullPathIdLocation = SPSO12CatalogDataXmlDefinition.FullIdPath;
            XmlNode fullPathIdNode = catalogDataNode.SelectSingleNode(fullPathIdLocation);
            if (null == fullPathIdNode)
            {
                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(fullPathIdLocation);
            }

            selectedObjectFullPathId = fullPathIdNode.InnerText;
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GetFullPathNameFromObjectId() selectedObjectFullPathId = {0}", 
                            selectedObjectFullPathId);

            restoreObjectFullPathName = new SPSO12FarmObjectIdentifier(selectedObjectFullPathName, false);
            restoreObjectFullPathId = new SPSO12FarmObjectIdentifier(selectedObjectFullPathId, true);

            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.GetFullPathNameFromObjectId() Exited");

            return;
        }

        /// <summary>
        /// Method <c>MaskRestoreXmlPasswords</c> returns the restore xml with password Data text masked
        /// </summary>
        /// <param name="serializedXml">the restore xml</param>
        /// <returns>the masked xml</returns>
        private static string MaskRestoreXmlPasswords(string serializedXml)
        {
            // Builds a separate XmlDocument from the same text, so masking never touches
            // m_SerializedXml. It then overwrites the text of every password Data element under
            // each CatalogData's Credential and returns the re-serialized document. Setting
            // InnerText replaces all child content of the element, and other elements, including
            // user names, are left as they are. OuterXml may differ from the input in whitespace,
            // so the dumped text is not a byte-for-byte copy.
            XmlDocument maskedDocument = new XmlDocument();
            maskedDocument.LoadXml(serializedXml);
            string passwordDataLocation = SPSO12CatalogDataXmlDefinition.CatalogDataList + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                          + SPSO12CatalogDataXmlDefinition.CatalogData + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                          + SPSO12CatalogDataXmlDefinition.Credential + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                          + SPSO12CatalogDataXmlDefinition.Password + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                          + SPSO12CatalogDataXmlDefinition.Data;
            // Every match is masked, not only the first, because SelectNodes returns the password
            // Data nodes of all CatalogData elements. A document without credentials comes back
            // unchanged apart from serialization.
            foreach (XmlNode passwordDataNode in maskedDocument.SelectNodes(passwordDataLocation))
            {
                passwordDataNode.InnerText = "********";
            }

            return maskedDocument.OuterXml;
        }

        /// <summary>
        /// Method <c> PrintCatalogInformation </c> print the catalog information for debug purpose
        /// </summary>
        /// <returns>void</returns>
        private void PrintCatalogInformation()
        {
            // Writes the parsed state to the debug log in four sections: the header values; each
            // node in m_CatalogNodeListAll with its catalog data and files; the two all-files
            // lists; and, for each restore id, its identifiers, filtered nodes and file list. It
            // reads fields that GenerateCatalogInformation has just set, so it must run only after
            // that method's parsing has succeeded: the all-files lists are null before then, and
            // the dictionary lookups need every recorded id to have entries. User names are
            // logged, but passwords are not.
            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.PrintCatalogInformation() Entered");
            
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_DirectoryName = {0}", m_DirectoryName);
            
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_BackupId = {0}", m_BackupId);
            
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_BackupParentId = {0}", m_BackupParentId);
                        
            // Nodes built by GenerateCatalogInformation have a null Name and zero or empty ids, so
            // those entries show the construction defaults rather than XML content.
            for (int count = 0; count < m_CatalogNodeListAll.Count; count++)
            {
                ISPSO12CatalogNode catalogNode = m_CatalogNodeListAll[count];
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, Name = {1}",
                                count, catalogNode.Name);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, FullPath = {1}",
                                count, catalogNode.FullPath);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, ParentId = {1}",
                                count, catalogNode.ParentId);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, SelfId = {1}",
                                count, catalogNode.SelfId);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, ObjectId = {1}",
                                count, catalogNode.ObjectId);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, ObjectDetailType = {1}",
                                count, catalogNode.ObjectDetailType);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, ObjectDirectoryOrFileType = {1}",
                                count, catalogNode.ObjectDirectoryOrFileType);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, CanRestore = {1}",
                                count, catalogNode.CanRestore);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, CanSelectForRestore = {1}",
                                count, catalogNode.CanSelectForRestore);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, IsBackupTopNode = {1}",
                                count, catalogNode.IsBackupTopNode);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, IfChildNodeBackup = {1}",
                                count, catalogNode.IfChildNodeBackup);
                // The cast relies on each node holding SPSO12CatalogData, as every node built in
                // GenerateCatalogInformation does.
                SPSO12CatalogData catalogData = catalogNode.CatalogData as SPSO12CatalogData;
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.FullNamePath = {1}",
                                count, catalogData.FullNamePath);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.FullIdPath = {1}",
                                count, catalogData.FullIdPath);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.ObjectId = {1}",
                                count, catalogData.ObjectId);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogNode.CatalogDataObjectType = {1}",
                                count, catalogData.CatalogDataObjectType);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogNode.BackupId = {1}",
                                count, catalogData.BackupId);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogNode.BackupParentId = {1}",
                                count, catalogData.BackupParentId);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.AlternativeLocationRestoreAllowed = {1}",
                                count, catalogData.AlternativeLocationRestoreAllowed);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogNode.RequireEntireFarmRestore = {1}",
                                count, catalogData.RequireEntireFarmRestore);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogNode.IsHide = {1}",
                                count, catalogData.IsHide);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.Server = {1}",
                                count, catalogData.Server);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.Location = {1}",
                                count, catalogData.Location);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.Name = {1}",
                                count, catalogData.Name);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.CredentialNeeded = {1}",
                                count, catalogData.CredentialNeeded);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.UserName = {1}",
                                count, catalogData.UserName);
                ISPSO12CatalogRelatedFileList relatedFileList = catalogData.CatalogRelatedFileList;
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFileList.DirectoryName = {1}",
                                count, relatedFileList.DirectoryName);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFileList.TotalFileSize = {1}",
                                count, relatedFileList.TotalFileSize);
                for (int count2 = 0; count2 < relatedFileList.Count; count2++)
                {
                    ISPSO12CatalogRelatedFile relatedFile = relatedFileList[count2];
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, IsCommonFile = {2}",
                                    count, count2, relatedFile.IsCommonFile);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, IsDirectory = {2}",
                                    count, count2, relatedFile.IsDirectory);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, FileName = {2}",
                                    count, count2, relatedFile.FileName);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, FileSize = {2}",
                                    count, count2, relatedFile.FileSize);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, ChunkNumber = {2}",
                                    count, count2, relatedFile.ChunkNumber);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, ChunkOffset = {2}",
                                    count, count2, relatedFile.ChunkOffset);
                }
            }

            // m_CatalogRelatedFileListAll holds each parsed file once per RelatedFile element,
            // while the needed list below can hold a file once for each restore id that selected
            // it.
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll.DirectoryName = {0}",
                            m_CatalogRelatedFileListAll.DirectoryName);
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll.TotalFileSize = {0}",
                            m_CatalogRelatedFileListAll.TotalFileSize);
            for (int count1 = 0; count1 < m_CatalogRelatedFileListAll.Count; count1++)
            {
                ISPSO12CatalogRelatedFile relatedFile = m_CatalogRelatedFileListAll[count1];
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, IsCommonFile = {1}",
                                count1, relatedFile.IsCommonFile);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, IsDirectory = {1}",
                                count1, relatedFile.IsDirectory);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, FileName = {1}",
                                count1, relatedFile.FileName);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, FileSize = {1}",
                                count1, relatedFile.FileSize);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, ChunkNumber = {1}",
                                count1, relatedFile.ChunkNumber);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, ChunkOffset = {1}",
                                count1, relatedFile.ChunkOffset);
            }

            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll.DirectoryName = {0}",
                            m_CatalogRelatedFileListNeedAll.DirectoryName);
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll.TotalFileSize = {0}",
                            m_CatalogRelatedFileListNeedAll.TotalFileSize);
            for (int count1 = 0; count1 < m_CatalogRelatedFileListNeedAll.Count; count1++)
            {
                ISPSO12CatalogRelatedFile relatedFile = m_CatalogRelatedFileListNeedAll[count1];
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, IsCommonFile = {1}",
                                count1, relatedFile.IsCommonFile);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, IsDirectory = {1}",
                                count1, relatedFile.IsDirectory);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, FileName = {1}",
                                count1, relatedFile.FileName);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, FileSize = {1}",
                                count1, relatedFile.FileSize);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, ChunkNumber = {1}",
                                count1, relatedFile.ChunkNumber);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, ChunkOffset = {1}",
                                count1, relatedFile.ChunkOffset);
            }

            // Every id in m_RestoreObjectIdList has entries in all four dictionaries here, because
            // an id that failed to resolve ended GenerateCatalogInformation before this method was
            // reached.
            for (int restoreObjectCount = 0; restoreObjectCount < m_RestoreObjectIdList.Count; restoreObjectCount++)
            {
                string restoreObjectId = m_RestoreObjectIdList[restoreObjectCount] as string;
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}] = {1}",
                                restoreObjectCount, restoreObjectId);

                // The indexer throws KeyNotFoundException for a missing key. That cannot happen on
                // this path, and if it did, GenerateCatalogInformation's general catch would
                // report it.
                SPSO12FarmObjectIdentifier restoreObjectFarmObjectIdentifierName = m_RestoreFarmObjectIdentifierNameDictionary[restoreObjectId];
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], restoreObjectFarmObjectIdentifierName.Path = {1}, restoreObjectFarmObjectIdentifierName.IsGUID = {2}",
                                restoreObjectCount, restoreObjectFarmObjectIdentifierName.Path, restoreObjectFarmObjectIdentifierName.IsGUID);

                SPSO12FarmObjectIdentifier restoreObjectFarmObjectIdentifierId = m_RestoreFarmObjectIdentifierIdDictionary[restoreObjectId];
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], restoreObjectFarmObjectIdentifierId.Path = {1}, restoreObjectFarmObjectIdentifierId.IsGUID = {2}",
                                restoreObjectCount, restoreObjectFarmObjectIdentifierId.Path, restoreObjectFarmObjectIdentifierId.IsGUID);

                // This section lists only the nodes that passed the per-object filter. Files of
                // dropped nodes can still appear in the per-object file list that follows.
                SPSO12CatalogNodeList catalogNodeList = m_RestoreCatalogNodeListDictionary[restoreObjectId];
                for (int catalogNodeListCount = 0; catalogNodeListCount < catalogNodeList.Count; catalogNodeListCount++)
                {
                    ISPSO12CatalogNode catalogNode = catalogNodeList[catalogNodeListCount];
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, Name = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogNode.Name);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, FullPath = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogNode.FullPath);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, ParentId = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogNode.ParentId);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, SelfId = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogNode.SelfId);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, ObjectId = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogNode.ObjectId);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, ObjectDetailType = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogNode.ObjectDetailType);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, ObjectDirectoryOrFileType = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogNode.ObjectDirectoryOrFileType);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, CanRestore = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogNode.CanRestore);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, CanSelectForRestore = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogNode.CanSelectForRestore);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, IsBackupTopNode = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogNode.IsBackupTopNode);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, IfChildNodeBackup = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogNode.IfChildNodeBackup);
                    SPSO12CatalogData catalogData = catalogNode.CatalogData as SPSO12CatalogData;
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.FullNamePath = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.FullNamePath);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.FullIdPath = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.FullIdPath);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.OjectId = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.ObjectId);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogNode.CtalogDataObjectType = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.CatalogDataObjectType);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogNode.BckupId = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.BackupId);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogNode.BckupParentId = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.BackupParentId);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.AternativeLocationRestoreAllowed = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.AlternativeLocationRestoreAllowed);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogNode.RquireEntireFarmRestore = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.RequireEntireFarmRestore);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogNode.IsHide = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.IsHide);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.Srver = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.Server);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.Lcation = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.Location);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.Nme = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.Name);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.CedentialNeeded = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.CredentialNeeded);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.UerName = {2}",
                                    restoreObjectCount, catalogNodeListCount, catalogData.UserName);
                    ISPSO12CatalogRelatedFileList relatedFileList = catalogData.CatalogRelatedFileList;
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFileList.DirectoryName = {2}",
                                    restoreObjectCount, catalogNodeListCount, relatedFileList.DirectoryName);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFileList.TotalFileSize = {2}",
                                    restoreObjectCount, catalogNodeListCount, relatedFileList.TotalFileSize);
                    for (int relatedFileListCount = 0; relatedFileListCount < relatedFileList.Count; relatedFileListCount ++)
                    {
                        ISPSO12CatalogRelatedFile relatedFile = relatedFileList[relatedFileListCount];
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, IsCommonFile = {3}",
                                        restoreObjectCount, catalogNodeListCount, relatedFileListCount, relatedFile.IsCommonFile);
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, IsDirectory = {3}",
                                        restoreObjectCount, catalogNodeListCount, relatedFileListCount, relatedFile.IsDirectory);
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, FileName = {3}",
                                        restoreObjectCount, catalogNodeListCount, relatedFileListCount, relatedFile.FileName);
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, FileSize = {3}",
                                        restoreObjectCount, catalogNodeListCount, relatedFileListCount, relatedFile.FileSize);
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, ChunkNumber = {3}",
                                        restoreObjectCount, catalogNodeListCount, relatedFileListCount, relatedFile.ChunkNumber);
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, ChunkOffset = {3}",
                                        restoreObjectCount, catalogNodeListCount, relatedFileListCount, relatedFile.ChunkOffset);
                    }
                }

                // The per-object file list is built independently of the node filter, so it can
                // contain more files than the nodes listed above carry.
                SPSO12CatalogRelatedFileList catalogRelatedFileList = m_RestoreCatalogRelatedFileListDictionary[restoreObjectId];
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFileList.DirectoryName = {1}",
                                restoreObjectCount, catalogRelatedFileList.DirectoryName);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFileList.TotalFileSize = {1}",
                                restoreObjectCount, catalogRelatedFileList.TotalFileSize);
                for (int relatedFileListCount = 0; relatedFileListCount < catalogRelatedFileList.Count; relatedFileListCount ++)
                {
                    ISPSO12CatalogRelatedFile relatedFile = catalogRelatedFileList[relatedFileListCount];
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, IsCommonFile = {2}",
                                    restoreObjectCount, relatedFileListCount, relatedFile.IsCommonFile);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, IsDirectory = {2}",
                                    restoreObjectCount, relatedFileListCount, relatedFile.IsDirectory);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, FileName = {2}",
                                    restoreObjectCount, relatedFileListCount, relatedFile.FileName);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, FileSize = {2}",
                                    restoreObjectCount, relatedFileListCount, relatedFile.FileSize);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, ChunkNumber = {2}",
                                    restoreObjectCount, relatedFileListCount, relatedFile.ChunkNumber);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, ChunkOffset = {2}",
                                    restoreObjectCount, relatedFileListCount, relatedFile.ChunkOffset);
                }
            }

            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.PrintCatalogInformation() Exited");

            return;
        }

        /// <summary>
        /// Method <c> RetrieveRestoreObjectFarmObjectIdentifierFullPathName </c> gives the corresponding farm object identifier
        /// of the full name path by restore object id
        /// </summary>
        /// <returns>the restore object farm object identifier name</returns>
        public ISPSO12FarmObjectIdentifier RetrieveRestoreObjectFarmObjectIdentifierFullPathName(string restoreObjectId)
        {
            // The Dictionary indexer throws KeyNotFoundException for an id that was not in the
            // restore id string, or for any id before GenerateCatalogInformation has run. The
            // identifier returned is the one built from FullNamePath with false.
            return m_RestoreFarmObjectIdentifierNameDictionary[restoreObjectId];
        }

        /// <summary>
        /// Method <c> RetrieveRestoreObjectFarmObjectIdentifierFullPathId </c> gives the corresponding farm object identifier
        /// of the full id path by restore object id
        /// </summary>
        /// <returns>the restore object farm object identifier id</returns>
        public ISPSO12FarmObjectIdentifier RetrieveRestoreObjectFarmObjectIdentifierFullPathId(string restoreObjectId)
        {
            // Same lookup rules as the name variant; this identifier was built from the FullIdPath
            // text with true.
            return m_RestoreFarmObjectIdentifierIdDictionary[restoreObjectId];
        }

        /// <summary>
        /// Method <c> RetrieveRestoreObjectCatalogNodeList </c> gives the corresponding catalog node list 
        /// by restore object id
        /// </summary>
        /// <returns>the restore object catalog node list</returns>
        public ISPSO12CatalogNodeList RetrieveRestoreObjectCatalogNodeList(string restoreObjectId)
        {
            // Returns the list stored for the id, which holds only nodes under the object that are
            // flagged for alternative-location restore or credentials; it may be empty.
            return m_RestoreCatalogNodeListDictionary[restoreObjectId];
        }

        /// <summary>
        /// Method <c> RetrieveRestoreObjectCatalogRelatedFileList </c> gives the corresponding catalog related file list 
        /// by restore object id
        /// </summary>
        /// <returns>the restore object catalog related file list</returns>
        public ISPSO12CatalogRelatedFileList RetrieveRestoreObjectCatalogRelatedFileList(string restoreObjectId)
        {
            // Holds the common files of any node plus every file of nodes under the object. An
            // empty list is returned when none qualify, and an unknown id throws
            // KeyNotFoundException.
            return m_RestoreCatalogRelatedFileListDictionary[restoreObjectId];
        }

        /// <summary>
        /// Property <c>DirectoryName</c> Gets the Directory Name
        /// </summary>
        /// <returns>Directory Name</returns>
        public string DirectoryName
        {
            get
            {
                // Null until GenerateCatalogInformation reads the DirectoryName element; the same
                // value is given to every related-file list the manager creates.
                return m_DirectoryName;
            }
        }

        /// <summary>
        /// Property <c>BackupId</c> Gets the Backup Id
        /// </summary>
        /// <returns>Backup Id</returns>
        public Guid BackupId
        {
            get
            {
                // Guid.Empty until a valid BackupId has been parsed; a failed parse leaves it at
                // Guid.Empty.
                return m_BackupId;
            }
        }

        /// <summary>
        /// Property <c>CatalogRelatedFileListNeedAll</c> Gets all related files 
        /// that are needed by restore
        /// </summary>
        /// <returns>all related files that are needed by restore</returns>
        public ISPSO12CatalogRelatedFileList CatalogRelatedFileListNeedAll
        {
            get
            {
                // Null until GenerateCatalogInformation has read the header values. After a
                // successful run, it holds every file needed by any of the restore ids.
                return m_CatalogRelatedFileListNeedAll;
            }
        } 
    }
}

/*
 * Parses a restore catalog XML and works out, for each object id in a space-separated restore
 * list, which catalog entries and backed-up files a restore of that object needs. The constructor
 * only checks and stores its two strings and a configuration-only flag. GenerateCatalogInformation
 * must run next: it reads the directory name and backup ids, turns every CatalogData element into
 * a flat SPSO12CatalogNode carrying its parameters, credentials and related files, and then
 * filters those nodes and files per restore id into dictionaries keyed by that id. The Retrieve
 * methods and the properties only read what that call produced. Failures inside it come back as
 * messages in the returned call result instead of as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using Microsoft.SharePoint.Administration;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// All state lives in instance fields, and the attribute marks the class for serialization, so
    /// the raw XML string and every list and dictionary built from it belong to a serialized
    /// instance. The XmlDocument is never a field; it exists only as a local inside
    /// GenerateCatalogInformation and is passed to RetrieveFullPathNameFromObjectId.
    /// </summary>
    [Serializable]
    internal class SPSO12RestoreCatalogManager : ISPSO12RestoreCatalogManager
    {
        /// <summary>
        /// Separator for the restore id list. String.Split with a single char keeps empty entries,
        /// so "a1  b2" with two spaces splits into three ids, the middle one empty, and each entry
        /// goes through the object lookup in GenerateCatalogInformation.
        /// </summary>
        private static char RestoreObjectDictionaryStringDelimiter = ' ';

        /// <summary>
        /// Kept exactly as passed in; it is split only inside GenerateCatalogInformation, not in
        /// the constructor.
        /// </summary>
        private string m_RestoreObjectIdListString;
        /// <summary>
        /// The ids in split order, added during generation and walked by PrintCatalogInformation to
        /// index the four dictionaries below. ArrayList.Synchronized returns a wrapper that locks
        /// on the list's SyncRoot for each single call; the entries are strings and are read back
        /// with an as-cast.
        /// </summary>
        private ArrayList m_RestoreObjectIdList;
        /// <summary>
        /// Per restore id, the identifier built from the FullNamePath text of the CatalogData
        /// element whose ObjectId matches. Its Path is the value that both the node filter and the
        /// file filter compare each node's FullPath against.
        /// </summary>
        private Dictionary<string, SPSO12FarmObjectIdentifier> m_RestoreFarmObjectIdentifierNameDictionary;
        /// <summary>
        /// Per restore id, the identifier built from the FullIdPath text of the same element. It is
        /// stored, returned by RetrieveRestoreObjectFarmObjectIdentifierFullPathId and logged, but
        /// the filters in GenerateCatalogInformation do not consult it.
        /// </summary>
        private Dictionary<string, SPSO12FarmObjectIdentifier> m_RestoreFarmObjectIdentifierIdDictionary;
        /// <summary>
        /// Per restore id, the nodes from m_CatalogNodeListAll that pass the node filter for that
        /// id, in document order. The entries are taken from m_CatalogNodeListAll, so one node can
        /// appear under several ids.
        /// </summary>
        private Dictionary<string, SPSO12CatalogNodeList> m_RestoreCatalogNodeListDictionary;
        /// <summary>
        /// Per restore id, the related files the file filter selected for that id. Each list is
        /// constructed with m_DirectoryName, and an id can have files here even when its node list
        /// is empty.
        /// </summary>
        private Dictionary<string, SPSO12CatalogRelatedFileList> m_RestoreCatalogRelatedFileListDictionary;

        /// <summary>
        /// The catalog XML exactly as received. It is parsed anew inside
        /// GenerateCatalogInformation, and parsed one extra time for masking when the restore XML
        /// dump is switched on.
        /// </summary>
        private readonly string m_SerializedXml;
        /// <summary>
        /// Receives one node per CatalogData element, in document order, before any per-id
        /// filtering. It is created in the constructor, so it is never null, even when generation
        /// fails early.
        /// </summary>
        private SPSO12CatalogNodeList m_CatalogNodeListAll;
        /// <summary>
        /// Every related file of every node, unfiltered. Null until GenerateCatalogInformation has
        /// read DirectoryName, because the list is constructed with that name.
        /// </summary>
        private SPSO12CatalogRelatedFileList m_CatalogRelatedFileListAll;
        /// <summary>
        /// The union of the files chosen for all restore ids, exposed through
        /// CatalogRelatedFileListNeedAll. Also null until DirectoryName is read. A file picked by
        /// two ids is passed to AddCatalogRelatedFile once for each of them.
        /// </summary>
        private SPSO12CatalogRelatedFileList m_CatalogRelatedFileListNeedAll;
        /// <summary>
        /// Inner text of the DirectoryName element. Null before GenerateCatalogInformation runs,
        /// and then passed to every related-file list that the class builds.
        /// </summary>
        private string m_DirectoryName;
        /// <summary>
        /// Parsed from the BackupId element and Guid.Empty until then. A missing element, or text
        /// the Guid constructor rejects, stops GenerateCatalogInformation before any node is built.
        /// </summary>
        private System.Guid m_BackupId;
        /// <summary>
        /// Optional. It stays Guid.Empty when the BackupParentId element is absent, but present
        /// text that is not a Guid stops generation. In this class it is only logged; no member
        /// returns it.
        /// </summary>
        private System.Guid m_BackupParentId;

        /// <summary>
        /// When true, the node filter keeps only configuration nodes, and files are chosen by their
        /// config-only flags instead of IsCommonFile. It is fixed at construction and read only by
        /// GenerateCatalogInformation.
        /// </summary>
        private bool m_ConfigurationOnly;
        
        /// <summary>
        /// Checks and stores the inputs without parsing the XML, so a malformed document is
        /// detected only by GenerateCatalogInformation. Unlike that method, the constructor throws
        /// SPSO12InvalidParameterException straight to the caller. The id list is checked first, so
        /// when both strings are empty the exception names restoreObjectIdListString.
        /// </summary>
        internal SPSO12RestoreCatalogManager(string restoreObjectIdListString, string serializedXml, bool configurationOnly)
        {
            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager() Entered");

            // IsNullOrEmpty does not reject whitespace. A string made only of spaces passes here,
            // and the split later turns it into several empty ids, each of which is looked up in
            // the catalog.
            if (string.IsNullOrEmpty(restoreObjectIdListString))
            {
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager() input parameter \"restoreObjectIdListString\" Is null or Empty");
                throw new SPSO12InvalidParameterException("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager", "restoreObjectIdListString");
            }
            m_RestoreObjectIdListString = restoreObjectIdListString;
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager() m_RestoreObjectIdListString = {0}",
                m_RestoreObjectIdListString);
            // Created empty; ids are added one per split entry during generation and never
            // removed.
            m_RestoreObjectIdList = System.Collections.ArrayList.Synchronized(new ArrayList());

            // The four dictionaries share their keys. Each restore id is added to all four in the
            // same loop iteration, so a key that exists in one exists in the others once
            // generation has finished.
            m_RestoreFarmObjectIdentifierNameDictionary = new Dictionary<string, SPSO12FarmObjectIdentifier>();
            m_RestoreFarmObjectIdentifierIdDictionary = new Dictionary<string, SPSO12FarmObjectIdentifier>();
            m_RestoreCatalogRelatedFileListDictionary = new Dictionary<string, SPSO12CatalogRelatedFileList>();
            m_RestoreCatalogNodeListDictionary = new Dictionary<string, SPSO12CatalogNodeList>();  

            // This check comes after the dictionaries are allocated. A throw here still leaves the
            // caller without an instance, so nothing half-built escapes.
            if (string.IsNullOrEmpty(serializedXml))
            {
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager() parameter serializedXml is NULL or Empty");
                throw new SPSO12InvalidParameterException("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager", "serializedXml");
            }
            m_SerializedXml = serializedXml;

            // Only the full node list is created now. The two related-file lists have to wait for
            // the directory name stored in the XML, and both ids start as Guid.Empty so the
            // properties have defined values before generation.
            m_CatalogNodeListAll = new SPSO12CatalogNodeList();
            m_CatalogRelatedFileListAll = null;
            m_CatalogRelatedFileListNeedAll = null;
            m_DirectoryName = null;
            m_BackupId = System.Guid.Empty;
            m_BackupParentId = System.Guid.Empty;

            // Stored without validation. Either value is accepted, and it changes only which nodes
            // and files GenerateCatalogInformation selects.
            m_ConfigurationOnly = configurationOnly;

            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.SPSO12RestoreCatalogManager() Exited");
        }

        /// <summary>
        /// Builds every catalog structure in one pass and reports the outcome through the returned
        /// object instead of by throwing. An SPSO12Exception becomes a message built from that
        /// exception. Any other exception, such as an XML, Guid, Boolean or long parse failure or a
        /// duplicate dictionary key, becomes a FatalError message. After a failure the fields keep
        /// whatever was built before the throw. A second call appends to the same node list and
        /// repeats the same dictionary keys, so Dictionary.Add throws and the call ends in a
        /// FatalError message.
        /// </summary>
        public ISPSO12CallResultInformation GenerateCatalogInformation()
        {
            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Entered");

            // Starts without messages, and messages are added only in the two catch blocks. A
            // result that comes back empty therefore means the whole pass finished, including the
            // logging in PrintCatalogInformation.
            SPSO12CallResultInformation spso12CallResultInformation = new SPSO12CallResultInformation();

            try
            {
                // When this flag is set, the whole catalog XML is written to the debug log, with
                // the text of Credential/Password data masked.
                bool dumpRestoreXML = SPSO12Log.getDumpRestoreXML();
                SPSO12Log.Verbose("SPSO12RestoreCatalogManager.GenerateCatalogInformation() dumpRestoreXML = {0}", dumpRestoreXML);

                if (dumpRestoreXML)
                {
                    // Masking parses the XML a second time. A malformed string therefore fails
                    // here first with an XmlException, which reaches the generic catch just as the
                    // LoadXml failure below would.
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() RestoreXML = {0}", MaskRestoreXmlPasswords(m_SerializedXml));
                }        

                // The whole document is held in memory for the rest of the pass. Every later
                // query, including the per-id object lookup, runs against this one instance.
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(m_SerializedXml);

                //1. Handle the DirectoryName Node
                string directoryNamePath = SPSO12CatalogDataXmlDefinition.CatalogDataList
                    + SPSO12CatalogDataXmlDefinition.PathDelimiter
                    + SPSO12CatalogDataXmlDefinition.CatalogData
                    + SPSO12CatalogDataXmlDefinition.PathDelimiter
                    + SPSO12CatalogDataXmlDefinition.DirectoryName;

                // SelectSingleNode returns only the first match, so a single directory name is
                // read for the whole document and shared by every node and file list, even if
                // several CatalogData elements carry one.
                XmlNode directoryNameNode = xmlDocument.SelectSingleNode(directoryNamePath);
                if (directoryNameNode == null)
                {
                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(directoryNamePath);
                }
                // Stored before any file is read, because the accumulating lists and every
                // per-entry list are constructed with it.
                m_DirectoryName = directoryNameNode.InnerText;
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Found DirectoryName = {0}", m_DirectoryName);

                //2. Handle the BackupId Node
                string backupIdPath = SPSO12CatalogDataXmlDefinition.CatalogDataList
                    + SPSO12CatalogDataXmlDefinition.PathDelimiter
                    + SPSO12CatalogDataXmlDefinition.CatalogData
                    + SPSO12CatalogDataXmlDefinition.PathDelimiter
                    + SPSO12CatalogDataXmlDefinition.BackupId;

                XmlNode backupIdNode = xmlDocument.SelectSingleNode(backupIdPath);
                if (backupIdNode == null)
                {
                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(backupIdPath);
                }
                string backupId = backupIdNode.InnerText;
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Found BackupId Node, backupId = {0}", backupId);

                // The Guid constructor throws FormatException for text in no accepted Guid layout.
                // The exception is logged here and rethrown, so it reaches the generic catch and
                // becomes a FatalError message.
                try
                {
                    m_BackupId = new Guid(backupId);
                }
                catch(Exception e)
                {
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() backupId is not a Guid");
                    throw e;
                }
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() BackupId = {0}", m_BackupId);                

                //3. Handle the BackupParentId Node
                string backupParentIdPath = SPSO12CatalogDataXmlDefinition.CatalogDataList
                    + SPSO12CatalogDataXmlDefinition.PathDelimiter
                    + SPSO12CatalogDataXmlDefinition.CatalogData
                    + SPSO12CatalogDataXmlDefinition.PathDelimiter
                    + SPSO12CatalogDataXmlDefinition.BackupParentId;

                XmlNode backupParentIdNode = xmlDocument.SelectSingleNode(backupParentIdPath);
                // BackupParentId is optional. A missing element only writes a log line and leaves
                // m_BackupParentId at Guid.Empty; only present but unparsable text stops the pass.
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

                //4. Initialize catalogRelatedFileListAll
                m_CatalogRelatedFileListAll = new SPSO12CatalogRelatedFileList(m_DirectoryName);
                // Both accumulating lists are created here, once DirectoryName is known.
                // PrintCatalogInformation reads both without a null check, so it may only run
                // after this point, which the code ensures by calling it at the very end.
                m_CatalogRelatedFileListNeedAll = new SPSO12CatalogRelatedFileList(m_DirectoryName);

                //5, Select all "CatalogData" Node
                string catalogDataPath = SPSO12CatalogDataXmlDefinition.CatalogDataList
                    + SPSO12CatalogDataXmlDefinition.PathDelimiter
                    + SPSO12CatalogDataXmlDefinition.CatalogData;

                // The path starts at the document root. Zero matches is treated as a format error,
                // so a successful run always yields at least one node.
                XmlNodeList catalogDataNodeList = xmlDocument.SelectNodes(catalogDataPath);
                if (catalogDataNodeList.Count == 0)
                {
                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(catalogDataPath);
                }
                // The loop below turns each CatalogData element into one node. Any required
                // element missing from any entry aborts the entire pass, not just that entry.
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Found \"CatalogData\"");

                //5. Process all "CatalogData" Node
                foreach (XmlNode catalogDataNode in catalogDataNodeList)
                {
                    //5.1. Handle the "Full Name Path" Node Within the "CatalogData" Node
                    string fullNamePath = null;
                    // Paths inside the loop are relative to the current CatalogData element, so
                    // each query sees only that element's children and never another entry's
                    // values.
                    string tempPath = SPSO12CatalogDataXmlDefinition.FullNamePath;

                    XmlNode tempNode = catalogDataNode.SelectSingleNode(tempPath);
                    if (tempNode == null)
                    {
                        throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                    }
                    fullNamePath = tempNode.InnerText;
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Find Node Full Name Path = {0}", fullNamePath);

                    string fullIdPath = null;
                    tempPath = SPSO12CatalogDataXmlDefinition.FullIdPath;

                    // FullIdPath is as mandatory as FullNamePath. Both are stored in the node's
                    // data, but only the name path is later compared with the restore object's
                    // path.
                    tempNode = catalogDataNode.SelectSingleNode(tempPath);
                    if (tempNode == null)
                    {
                        throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                    }
                    fullIdPath = tempNode.InnerText;
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Name Path = {0}, fullIdPath = {1}", fullNamePath, fullIdPath);

                    //5.2.Handle the "AlternativeLocationRestore" Node Within the "CatalogData" Node
                    bool alternativeLocationRestoreAllowed = false;
                    // Only the presence of AlternativeLocationRestore matters; its own text is
                    // never read. Every parameter below is looked up beneath it, so an entry
                    // without it keeps null strings and empty dictionaries.
                    tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore;

                    tempNode = catalogDataNode.SelectSingleNode(tempPath);
                    if (tempNode == null)
                    {
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                    }
                    else
                    {
                        alternativeLocationRestoreAllowed = true;
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} alternativeLocationRestoreAllowed = {1}",
                            fullNamePath, alternativeLocationRestoreAllowed);
                    }

                    // Defaults for an entry without alternate-location data. The four dictionaries
                    // are created fresh for each entry and are never null, so SPSO12CatalogData
                    // always receives a collection, possibly empty.
                    bool requireEntireFarmRestore = false;
                    string server = null;
                    string location = null;
                    string name = null;
                    string internalLogLocation = null;
                    string wHostHeader = null;
                    string searchServiceApplicationName = null;
                    Dictionary<string, string> sqlPhysicalFileList = new Dictionary<string, string>();
                    Dictionary<string, string> wHostHeaderZoneList = new Dictionary<string, string>();
                    Dictionary<string, string> wHostHeaderZonePortList = new Dictionary<string, string>();
                    Dictionary<string, string> sqlFileStreamPhysicalFileList = new Dictionary<string, string>();

                    // The nesting follows the XML. RequireEntireFarmRestore and
                    // ParameterCollection are looked up only under AlternativeLocationRestore, and
                    // the individual parameters only under ParameterCollection.
                    if (alternativeLocationRestoreAllowed)
                    {
                        tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore 
                            + SPSO12CatalogDataXmlDefinition.PathDelimiter 
                            + SPSO12CatalogDataXmlDefinition.RequireEntireFarmRestore;

                        // Presence-only again: an empty RequireEntireFarmRestore element still
                        // sets the flag to true.
                        tempNode = catalogDataNode.SelectSingleNode(tempPath);
                        if (tempNode == null)
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                        }
                        else
                        {
                            requireEntireFarmRestore = true;
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} requireEntireFarmRestore = {1}",
                                fullNamePath, requireEntireFarmRestore);
                        }

                        bool promptParameterCollection = false;                        

                        tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                            + SPSO12CatalogDataXmlDefinition.PathDelimiter
                            + SPSO12CatalogDataXmlDefinition.ParameterCollection;

                        // Without ParameterCollection no parameter is read at all. Server,
                        // Location and the others count only when they sit beneath this element.
                        tempNode = catalogDataNode.SelectSingleNode(tempPath);

                        if (tempNode == null)
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                        }
                        else
                        {
                            promptParameterCollection = true;
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} promptParameterCollection = {1}",
                                fullNamePath, promptParameterCollection);
                        }

                        bool promptServer = false;

                        if (promptParameterCollection)
                        {
                            tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.Server;

                            // Each single-valued parameter follows the same two-step rule. The
                            // parameter element itself is optional, but once it is present its
                            // Data child is required, and a missing Data raises the format
                            // exception carrying the full relative path.
                            tempNode = catalogDataNode.SelectSingleNode(tempPath);

                            if (tempNode == null)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            }
                            else
                            {
                                promptServer = true;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} promptServer = {1}",
                                    fullNamePath, promptServer);
                            }

                            if (promptServer)
                            {
                                tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.Server
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.Data;

                                // Example: a Server element with a Data child sets server to that
                                // Data text. A Server element with no Data child stops the whole
                                // pass, while no Server element leaves server null.
                                tempNode = catalogDataNode.SelectSingleNode(tempPath);
                                if (tempNode == null)
                                {
                                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                                }
                                server = tempNode.InnerText;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} server = {1}",
                                    fullNamePath, server);
                            }                            

                            bool promptLocation = false;

                            tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.Location;

                            tempNode = catalogDataNode.SelectSingleNode(tempPath);

                            if (tempNode == null)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            }
                            else
                            {
                                promptLocation = true;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} promptLocation = {1}",
                                    fullNamePath, promptLocation);
                            }


                            if (promptLocation)
                            {
                                tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                    + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                    + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                    + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                    + SPSO12CatalogDataXmlDefinition.Location
                                    + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                    + SPSO12CatalogDataXmlDefinition.Data;

                                // Location uses the same rule: an absent Location leaves location
                                // null, and a Location without Data is a format error.
                                tempNode = catalogDataNode.SelectSingleNode(tempPath);
                                if (tempNode == null)
                                {
                                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                                }
                                location = tempNode.InnerText;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} location = {1}",
                                    fullNamePath, location);
                            }                            

                            bool promptName = false;

                            tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.Name;

                            tempNode = catalogDataNode.SelectSingleNode(tempPath);

                            if (tempNode == null)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            }
                            else
                            {
                                promptName = true;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} promptName = {1}",
                                    fullNamePath, promptName);
                            }

                            if (promptName)
                            {
                                tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                    + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                    + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                    + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                    + SPSO12CatalogDataXmlDefinition.Name
                                    + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                    + SPSO12CatalogDataXmlDefinition.Data;

                                // Name uses the same rule. The value is the InnerText of Data, so
                                // any text in nested child elements would be joined into it.
                                tempNode = catalogDataNode.SelectSingleNode(tempPath);
                                if (tempNode == null)
                                {
                                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                                }
                                name = tempNode.InnerText;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} name = {0}",
                                    fullNamePath, name);
                            }

                            bool promptInternalLogLocation = false;

                            tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.InternalLogLocation;

                            tempNode = catalogDataNode.SelectSingleNode(tempPath);

                            if (tempNode == null)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            }
                            else
                            {
                                promptInternalLogLocation = true;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} promptInternalLogLocation = {1}",
                                    fullNamePath, promptInternalLogLocation);
                            }

                            if (promptInternalLogLocation)
                            {
                                tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                   + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                   + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                   + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                   + SPSO12CatalogDataXmlDefinition.InternalLogLocation
                                   + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                   + SPSO12CatalogDataXmlDefinition.Data;

                                // InternalLogLocation is the last single-valued parameter before
                                // the repeating lists; it follows the same presence-then-Data
                                // rule.
                                tempNode = catalogDataNode.SelectSingleNode(tempPath);
                                if (tempNode == null)
                                {
                                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                                }
                                internalLogLocation = tempNode.InnerText;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} internalLogLocation = {0}",
                                    fullNamePath, internalLogLocation);
                            }

                            // Unlike the single-valued parameters, SqlPhysicalFile may repeat.
                            // SelectNodes collects all matching elements, and the count is only
                            // logged, never checked.
                            int sqlPhysicalFileCnt = 0;
                            tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.SqlPhysicalFile;

                            XmlNodeList sqlPhysicalFileNodeList = catalogDataNode.SelectNodes(tempPath);
                            if(sqlPhysicalFileNodeList == null || sqlPhysicalFileNodeList.Count <= 0)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            }
                            else
                            {
                                sqlPhysicalFileCnt = sqlPhysicalFileNodeList.Count;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} sqlPhysicalFileCnt = {1}",
                                    fullNamePath, sqlPhysicalFileCnt);
                            }

                            // Each SqlPhysicalFile element needs both Data and Number, and either
                            // one missing is a format error. The Data text becomes the dictionary
                            // value, and the Number text decides the key.
                            foreach(XmlNode sqlPhysicalFileNode in sqlPhysicalFileNodeList)
                            {
                                tempPath = SPSO12CatalogDataXmlDefinition.Data;

                                tempNode = sqlPhysicalFileNode.SelectSingleNode(tempPath);
                                if (tempNode == null)
                                {
                                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                                }

                                string sqlPhysicalFile = tempNode.InnerText;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} sqlPhysicalFile = {1}",
                                    fullNamePath, sqlPhysicalFile);

                                tempPath = SPSO12CatalogDataXmlDefinition.Number;

                                tempNode = sqlPhysicalFileNode.SelectSingleNode(tempPath);

                                if (tempNode == null)
                                {
                                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                                }

                                string sqlPhysicalFileNum = tempNode.InnerText;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} sqlPhysicalFileNum = {1}",
                                    fullNamePath, sqlPhysicalFileNum);

                                // The key is BackupRestoreObjParamDefinition.SqlPhysicalFile
                                // formatted with the Number text under the invariant culture, so
                                // the number is the only part that varies between keys. Two
                                // elements with the same Number give the same key, and the Add
                                // below then throws ArgumentException, which ends the pass with a
                                // FatalError message.
                                string backupRestoreObjParamSqlPhysicalFile
                                    = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                    BackupRestoreObjParamDefinition.SqlPhysicalFile, sqlPhysicalFileNum);

                                sqlPhysicalFileList.Add(backupRestoreObjParamSqlPhysicalFile, sqlPhysicalFile);
                            }

                            // FileStream physical files are handled exactly like SqlPhysicalFile,
                            // but with their own key format and their own dictionary, so entries
                            // of the two kinds never meet in one dictionary.
                            int sqlFileStreamPhysicalFileCnt = 0;
                            tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.SqlFileStreamPhysicalFile;

                            XmlNodeList sqlFileStreamPhysicalFileNodeList = catalogDataNode.SelectNodes(tempPath);
                            if (sqlFileStreamPhysicalFileNodeList == null || sqlFileStreamPhysicalFileNodeList.Count <= 0)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            }
                            else
                            {
                                sqlFileStreamPhysicalFileCnt = sqlFileStreamPhysicalFileNodeList.Count;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} sqlFileStreamPhysicalFileCnt = {1}",
                                    fullNamePath, sqlFileStreamPhysicalFileCnt);
                            }

                            foreach (XmlNode sqlFileStreamPhysicalFileNode in sqlFileStreamPhysicalFileNodeList)
                            {
                                tempPath = SPSO12CatalogDataXmlDefinition.Data;

                                tempNode = sqlFileStreamPhysicalFileNode.SelectSingleNode(tempPath);
                                if (tempNode == null)
                                {
                                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                                }

                                string sqlFileStreamPhysicalFile = tempNode.InnerText;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} sqlPhysicalFile = {1}",
                                    fullNamePath, sqlFileStreamPhysicalFile);

                                tempPath = SPSO12CatalogDataXmlDefinition.Number;

                                tempNode = sqlFileStreamPhysicalFileNode.SelectSingleNode(tempPath);

                                if (tempNode == null)
                                {
                                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                                }

                                string sqlFileStreamPhysicalFileNum = tempNode.InnerText;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} sqlPhysicalFileNum = {1}",
                                    fullNamePath, sqlFileStreamPhysicalFileNum);

                                string backupRestoreObjParamSqlFileStreamPhysicalFile
                                    = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                    BackupRestoreObjParamDefinition.SqlFileStreamPhysicalFile, sqlFileStreamPhysicalFileNum);

                                // A repeated Number among FileStream entries throws on this Add,
                                // just as it does for SqlPhysicalFile.
                                sqlFileStreamPhysicalFileList.Add(backupRestoreObjParamSqlFileStreamPhysicalFile, sqlFileStreamPhysicalFile);
                            }


                            // Host headers may also repeat. Each entry pairs a Data value with a
                            // Zone, and the zone decides the parameter key.
                            int wHostHeaderCnt = 0;
                            tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.WHostHeader;

                            XmlNodeList wHostHeaderNodeList = catalogDataNode.SelectNodes(tempPath);

                            if (wHostHeaderNodeList == null || wHostHeaderNodeList.Count <= 0)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            }
                            else
                            {
                                wHostHeaderCnt = wHostHeaderNodeList.Count;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} wHostHeaderCnt = {1}",
                                    fullNamePath, wHostHeaderCnt);
                            }

                            foreach (XmlNode wHostHeaderNode in wHostHeaderNodeList)
                            {
                                tempPath = SPSO12CatalogDataXmlDefinition.Data;

                                tempNode = wHostHeaderNode.SelectSingleNode(tempPath);
                                if (tempNode == null)
                                {
                                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                                }

                                wHostHeader = tempNode.InnerText;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} wHostHeader = {1}",
                                    fullNamePath, wHostHeader);

                                // Zone is mandatory for every host header; without it the key
                                // could not be chosen, and the format exception is thrown.
                                tempPath = SPSO12CatalogDataXmlDefinition.Zone;

                                tempNode = wHostHeaderNode.SelectSingleNode(tempPath);

                                if (tempNode == null)
                                {
                                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                                }

                                string wHostHeaderZone = tempNode.InnerText;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} wHostHeaderZone = {1}",
                                    fullNamePath, wHostHeaderZone);

                                string backupRestoreObjParamWHostHeader = null;
                                // String.Equals here is ordinal and case-sensitive against
                                // SPUrlZone.Default.ToString(), which is "Default". Example: Zone
                                // "Default" gives the plain WHostHeader key, and Zone "Intranet"
                                // gives WHostHeaderZone formatted with "Intranet". A lower-case
                                // "default" counts as a non-default zone and is formatted as well.
                                if (wHostHeaderZone.Equals(SPUrlZone.Default.ToString()))
                                {
                                    backupRestoreObjParamWHostHeader = BackupRestoreObjParamDefinition.WHostHeader;
                                }
                                else
                                {
                                    backupRestoreObjParamWHostHeader
                                        = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                        BackupRestoreObjParamDefinition.WHostHeaderZone, wHostHeaderZone);
                                }                            

                                // Two host headers in the same zone produce the same key, so the
                                // second Add throws and the pass ends with a FatalError message.
                                wHostHeaderZoneList.Add(backupRestoreObjParamWHostHeader, wHostHeader);       
                            }

                            // Ports mirror the host-header handling. Each has Data plus Zone, the
                            // default zone maps to the WHostHeaderPort key, other zones are
                            // formatted into WHostHeaderZonePort, and a repeated zone makes the
                            // Add throw.
                            int wHostHeaderPortCnt = 0;
                            tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.WHostHeaderPort;

                            XmlNodeList wHostHeaderPortNodeList = catalogDataNode.SelectNodes(tempPath);

                            if (wHostHeaderPortNodeList == null || wHostHeaderPortNodeList.Count <= 0)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            }
                            else
                            {
                                wHostHeaderPortCnt = wHostHeaderPortNodeList.Count;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} wHostHeaderPortCnt = {1}",
                                    fullNamePath, wHostHeaderPortCnt);
                            }

                            foreach (XmlNode wHostHeaderPortNode in wHostHeaderPortNodeList)
                            {
                                tempPath = SPSO12CatalogDataXmlDefinition.Data;

                                tempNode = wHostHeaderPortNode.SelectSingleNode(tempPath);
                                if (tempNode == null)
                                {
                                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                                }

                                // The port is kept as text. No number parsing or range check
                                // happens, so any string in Data is accepted.
                                string wHostHeaderPort = tempNode.InnerText;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} wHostHeader = {1}",
                                    fullNamePath, wHostHeader);

                                tempPath = SPSO12CatalogDataXmlDefinition.Zone;

                                tempNode = wHostHeaderPortNode.SelectSingleNode(tempPath);

                                if (tempNode == null)
                                {
                                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                                }

                                string wHostHeaderPortZone = tempNode.InnerText;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} wHostHeaderPortZone = {1}",
                                    fullNamePath, wHostHeaderPortZone);

                                string backupRestoreObjParamWHostHeaderPort = null;
                                if (wHostHeaderPortZone.Equals(SPUrlZone.Default.ToString()))
                                {
                                    backupRestoreObjParamWHostHeaderPort = BackupRestoreObjParamDefinition.WHostHeaderPort;
                                }
                                else
                                {
                                    backupRestoreObjParamWHostHeaderPort
                                        = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                        BackupRestoreObjParamDefinition.WHostHeaderZonePort, wHostHeaderPortZone);
                                }

                                wHostHeaderZonePortList.Add(backupRestoreObjParamWHostHeaderPort, wHostHeaderPort);
                            }

                            // SearchServiceApplicationName is single-valued again and uses the
                            // presence-then-Data rule. It is the last item read under
                            // ParameterCollection.
                            bool promptSearchServiceApplicationName = false;
                            tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.SearchServiceApplicationName;

                            tempNode = catalogDataNode.SelectSingleNode(tempPath);

                            if (tempNode == null)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            }
                            else
                            {
                                promptSearchServiceApplicationName = true;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} promptServer = {1}",
                                    fullNamePath, promptServer);
                            }

                            if (promptSearchServiceApplicationName)
                            {
                                tempPath = SPSO12CatalogDataXmlDefinition.AlternativeLocationRestore
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.ParameterCollection
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.SearchServiceApplicationName
                                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                                + SPSO12CatalogDataXmlDefinition.Data;

                                tempNode = catalogDataNode.SelectSingleNode(tempPath);
                                if (tempNode == null)
                                {
                                    throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                                }
                                searchServiceApplicationName = tempNode.InnerText;
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} searchServiceApplicationName = {0}",
                                    fullNamePath, searchServiceApplicationName);
                            }
                        }
                    }

                    //5.3 Handle the "Credential" Node Within the "CatalogData" Node
                    bool credentialNeeded = false;
                    // Credential is presence-driven like AlternativeLocationRestore but
                    // independent of it. An entry can need credentials without allowing an
                    // alternate location, and either one is enough for the node filter later.
                    tempPath = SPSO12CatalogDataXmlDefinition.Credential;

                    tempNode = catalogDataNode.SelectSingleNode(tempPath);
                    if (tempNode == null)
                    {
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                    }
                    else
                    {
                        credentialNeeded = true;
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} credentialNeeded = {1}",
                            fullNamePath, credentialNeeded);
                    }

                    string userName = null;
                    string password = null;
                    string applicationPoolId = null;

                    if (credentialNeeded)
                    {
                        //5.3.1 Get UserName
                        tempPath = SPSO12CatalogDataXmlDefinition.Credential 
                            + SPSO12CatalogDataXmlDefinition.PathDelimiter 
                            + SPSO12CatalogDataXmlDefinition.UserName
                            + SPSO12CatalogDataXmlDefinition.PathDelimiter
                            + SPSO12CatalogDataXmlDefinition.Data;

                        // Inside Credential, UserName/Data and Password/Data are both mandatory. A
                        // Credential element missing either one aborts the pass.
                        tempNode = catalogDataNode.SelectSingleNode(tempPath);
                        if (tempNode == null)
                        {
                            throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                        }
                        userName = tempNode.InnerText;
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} userName = {1}",
                            fullNamePath, userName);

                        //5.3.2 Get Password
                        tempPath = SPSO12CatalogDataXmlDefinition.Credential 
                            + SPSO12CatalogDataXmlDefinition.PathDelimiter 
                            + SPSO12CatalogDataXmlDefinition.Password
                            + SPSO12CatalogDataXmlDefinition.PathDelimiter
                            + SPSO12CatalogDataXmlDefinition.Data;

                        tempNode = catalogDataNode.SelectSingleNode(tempPath);
                        if (tempNode == null)
                        {
                            throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                        }
                        // The password text is kept in a local and passed into SPSO12CatalogData;
                        // the log line records only that it was found.
                        password = tempNode.InnerText;
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} Got Password", fullNamePath);

                        //5.3.3 Get ApplicationPoolId
                        tempPath = SPSO12CatalogDataXmlDefinition.Credential
                                 + SPSO12CatalogDataXmlDefinition.PathDelimiter 
                                 + SPSO12CatalogDataXmlDefinition.ApplicationPoolId;

                        // ApplicationPoolId is optional and read as the direct text of its
                        // element, without a Data child, unlike the two values above. It stays
                        // null when absent.
                        tempNode = catalogDataNode.SelectSingleNode(tempPath);
                        if (tempNode != null)
                        {
                            applicationPoolId = tempNode.InnerText;
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} ApplicationPoolId = {1}",
                                fullNamePath, applicationPoolId);
                        }
                        else
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} node",
                                tempPath);
                        }
                    }

                    //5.4.Handle the "RelatedFileList" Node Within the "CatalogData" Node
                    bool catalogRelatedFileListExisted = false;
                    // A missing RelatedFileList leaves this entry with an empty file list. A
                    // present one must contain at least one RelatedFile, as the check below
                    // enforces.
                    tempPath = SPSO12CatalogDataXmlDefinition.RelatedFileList;

                    tempNode = catalogDataNode.SelectSingleNode(tempPath);
                    if (tempNode == null)
                    {
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                    }
                    else
                    {
                        catalogRelatedFileListExisted = true;
                    }

                    // A list is created for every entry, even one without files. The filter loop
                    // and PrintCatalogInformation read its Count and DirectoryName without null
                    // checks.
                    SPSO12CatalogRelatedFileList catalogRelatedFileList = new SPSO12CatalogRelatedFileList(m_DirectoryName);

                    if (catalogRelatedFileListExisted)
                    {
                        tempPath = SPSO12CatalogDataXmlDefinition.RelatedFileList
                            + SPSO12CatalogDataXmlDefinition.PathDelimiter
                            + SPSO12CatalogDataXmlDefinition.RelatedFile;

                        XmlNodeList relatedFileNodeList = catalogDataNode.SelectNodes(tempPath);
                        if(null == relatedFileNodeList || relatedFileNodeList.Count == 0)
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
                        }

                        foreach (XmlNode relatedFileNode in relatedFileNodeList)
                        {
                            // Per-file defaults. The four flags are optional and stay false when
                            // their element is absent, while FileName, FileSize, ChunkNumber and
                            // ChunkOffset are mandatory and throw the format exception when
                            // missing.
                            bool isCommonFile = false;
                            bool isDirectory = false;
                            string fileName = null;
                            long fileSize = 0;
                            long chunkNumber = 0;
                            long chunkOffset = 0;
                            bool isConfigOnlyCommonFile = false;
                            bool isConfigOnlyRestoreChildNeedFile = false;

                            //5.4.1 Retrieve File Name
                            string XPath = SPSO12CatalogDataXmlDefinition.FileName;
                            XmlNode fileNameNode = relatedFileNode.SelectSingleNode(XPath);
                            if (fileNameNode == null)
                            {
                                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(XPath);
                            }

                            fileName = fileNameNode.InnerText;
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Find FileName = {0}", fileName);

                            //5.4.2 Retrieve IsCommonFile
                            XPath = SPSO12CatalogDataXmlDefinition.IsCommonFile;
                            XmlNode isCommonFileNode = relatedFileNode.SelectSingleNode(XPath);
                            if (isCommonFileNode == null)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            }
                            else
                            {
                                // Boolean.Parse accepts "True" or "False" in any letter case, with
                                // surrounding whitespace allowed. Text such as "1" or "yes" throws
                                // FormatException, which ends the pass as a FatalError message.
                                isCommonFile = System.Boolean.Parse(isCommonFileNode.InnerText);
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() File {0}, isCommonFile = {1}", fileName, isCommonFile);
                            }

                            //5.4.3 Retrieve IsDirectory
                            XPath = SPSO12CatalogDataXmlDefinition.IsDirectory;
                            XmlNode isDirectoryNode = relatedFileNode.SelectSingleNode(XPath);
                            if (isDirectoryNode == null)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            }
                            else
                            {
                                isDirectory = System.Boolean.Parse(isDirectoryNode.InnerText);
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() File {0}, isDirectory = {1}", fileName, isDirectory);
                            }

                            //5.4.4 Retrieve IsConfigOnlyCommonFile
                            XPath = SPSO12CatalogDataXmlDefinition.IsConfigOnlyCommonFile;
                            XmlNode isConfigOnlyCommonFileNode = relatedFileNode.SelectSingleNode(XPath);
                            if (isConfigOnlyCommonFileNode == null)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            }
                            else
                            {
                                // The two config-only flags matter only when m_ConfigurationOnly
                                // is true. In a full restore the filter looks at IsCommonFile and
                                // the node path instead.
                                isConfigOnlyCommonFile = System.Boolean.Parse(isConfigOnlyCommonFileNode.InnerText);
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() File {0}, isConfigOnlyCommonFile = {1}",
                                    fileName, isConfigOnlyCommonFile);
                            }

                            //5.4.5 Retrieve IsConfigOnlyRestoreChildNeedFile
                            XPath = SPSO12CatalogDataXmlDefinition.IsConfigOnlyRestoreChildNeedFile;
                            XmlNode isConfigOnlyRestoreChildNeedFileNode = relatedFileNode.SelectSingleNode(XPath);
                            if (isConfigOnlyRestoreChildNeedFileNode == null)
                            {
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                            }
                            else
                            {
                                isConfigOnlyRestoreChildNeedFile = System.Boolean.Parse(isConfigOnlyRestoreChildNeedFileNode.InnerText);
                                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() File {0}, isConfigOnlyRestoreChildNeedFile = {1}",
                                    fileName, isConfigOnlyRestoreChildNeedFile);
                            }


                            //5.4.6 Retrieve FileSize
                            XPath = SPSO12CatalogDataXmlDefinition.FileSize;
                            XmlNode fileSizeNode = relatedFileNode.SelectSingleNode(XPath);
                            if (fileSizeNode == null)
                            {
                                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(XPath);
                            }

                            // long.Parse uses the current culture and throws FormatException for
                            // non-numeric text and OverflowException outside the Int64 range. A
                            // negative value is accepted as it is.
                            fileSize = long.Parse(fileSizeNode.InnerText);
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() File {0}, fileSize = {1}", fileName, fileSize);

                            //5.4.7 Retrieve ChunkNumber
                            XPath = SPSO12CatalogDataXmlDefinition.ChunkNumber;
                            XmlNode chunkNumberNode = relatedFileNode.SelectSingleNode(XPath);
                            if (chunkNumberNode == null)
                            {
                                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(XPath);
                            }
                            // ChunkNumber and ChunkOffset are parsed the same way and stored
                            // unchecked. Nothing here relates them to FileSize.
                            chunkNumber = long.Parse(chunkNumberNode.InnerText);
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() File {0}, chunkNumber = {1}", fileName, chunkNumber);

                            //5.4.8 Retrieve ChunkOffset
                            XPath = SPSO12CatalogDataXmlDefinition.ChunkOffset;
                            XmlNode chunkOffsetNode = relatedFileNode.SelectSingleNode(XPath);
                            if (chunkOffsetNode == null)
                            {
                                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(XPath);
                            }
                            chunkOffset = long.Parse(chunkOffsetNode.InnerText);
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() File {0}, chunkOffset = {1}", fileName, chunkOffset);

                            //5.4.9 Generate Related File Class
                            SPSO12CatalogRelatedFile relatedFile = new SPSO12CatalogRelatedFile(isCommonFile, isDirectory, fileName, fileSize, chunkNumber, chunkOffset,
                                isConfigOnlyCommonFile, isConfigOnlyRestoreChildNeedFile);

                            // The same relatedFile is passed to this entry's own list and to
                            // m_CatalogRelatedFileListAll. The full list is therefore every
                            // entry's files concatenated in document order.
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add File Name = {0} into catalogRelatedFileList",
                                fileName);

                            //5.4.10 Add Related File Class into Catalog Related File List
                            catalogRelatedFileList.AddCatalogRelatedFile(relatedFile);

                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add File Name = {0} into m_CatalogRelatedFileListAll",
                                fileName);

                            //5.4.11 Add Related File Class into Catalog Related File List All
                            m_CatalogRelatedFileListAll.AddCatalogRelatedFile(relatedFile);
                        }
                    }

                    //5.5 Handle the "IsConfigurationNode" Node Within the "CatalogData" Node
                    bool isConfigNode = false;
                    // IsConfigurationNode is presence-only, and the flag it sets is consulted by
                    // the node filter only when m_ConfigurationOnly is true.
                    tempPath = SPSO12CatalogDataXmlDefinition.IsConfigurationNode;

                    tempNode = catalogDataNode.SelectSingleNode(tempPath);
                    if (tempNode == null)
                    {
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() No {0} Node", tempPath);
                    }
                    else
                    {
                        isConfigNode = true;
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} isConfigNode = {1}",
                            fullNamePath, isConfigNode);
                    }

                    //6.Aggregate All the Information for the Node
                    SPSO12CatalogData catalogData = new SPSO12CatalogData(fullNamePath, fullIdPath, System.Guid.Empty, CatalogDataObjectType.Others,
                        System.Guid.Empty, System.Guid.Empty, string.Empty, alternativeLocationRestoreAllowed, requireEntireFarmRestore, false,
                        server, location, name, credentialNeeded, userName, password, catalogRelatedFileList, isConfigNode, internalLogLocation,
                        sqlPhysicalFileList, wHostHeaderZoneList, wHostHeaderZonePortList, searchServiceApplicationName, sqlFileStreamPhysicalFileList,
                        applicationPoolId);

                    // Each node is built flat, with a null parent and the full name path, and with
                    // fixed type values: the Unknown detail type, the File kind and all boolean
                    // flags false. The parsed values travel in catalogData, whose other fixed
                    // arguments (Guid.Empty, CatalogDataObjectType.Others, string.Empty) are not
                    // read from the XML. The filter later reads the values back through
                    // CatalogData.
                    SPSO12CatalogNode catalogNode = new SPSO12CatalogNode(null, fullNamePath, 0, 0, System.Guid.Empty, SPSO12SPBackupRestoreObjectDetailType.Unknown,
                        SPSO12ObjectDirectoryOrFileType.File, false, false, false, false, catalogData, false, false);

                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add Node Full Path = {0} into m_CatalogNodeListAll", fullNamePath);
                    // Nodes are appended in document order, and the per-id filter walks this list
                    // in the same order, so every per-id node list keeps document order.
                    m_CatalogNodeListAll.AddCatalogNode(catalogNode);                    
                }

                // The ids are processed only after all nodes exist, because each id's filter scans
                // the complete node list. Example: "a1 b2" splits into two ids, and each is
                // checked against every node.
                string[] restoreObjectIdList = m_RestoreObjectIdListString.Split(RestoreObjectDictionaryStringDelimiter);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() restoreObjectIdList Length = {0}", restoreObjectIdList.Length);

                for (int i = 0; i < restoreObjectIdList.Length; i++)
                {
                    string restoreObjectId = restoreObjectIdList[i];
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() m_restoreObjectIdList[{0}] = {1}", i, restoreObjectId);

                    m_RestoreObjectIdList.Add(restoreObjectId);

                    SPSO12FarmObjectIdentifier restoreObjectFullPathName = null, restoreObjectFullPathId = null;
                    // Resolves the id to its CatalogData element. An id with no matching ObjectId
                    // raises the format exception, so every id in the list must exist in the
                    // catalog for the pass to succeed.
                    RetrieveFullPathNameFromObjectId(xmlDocument, restoreObjectId, ref restoreObjectFullPathName, ref restoreObjectFullPathId);

                    SPSO12CatalogNodeList catalogNodeList = new SPSO12CatalogNodeList();
                    SPSO12CatalogRelatedFileList catalogRelatedFileList = new SPSO12CatalogRelatedFileList(m_DirectoryName);

                    // All four Adds run before any filtering, so an id whose filter keeps nothing
                    // still has entries, empty lists, in every dictionary. An id repeated in the
                    // list makes the first of these Adds throw ArgumentException.
                    m_RestoreFarmObjectIdentifierNameDictionary.Add(restoreObjectId, restoreObjectFullPathName);
                    m_RestoreFarmObjectIdentifierIdDictionary.Add(restoreObjectId, restoreObjectFullPathId);
                    m_RestoreCatalogNodeListDictionary.Add(restoreObjectId, catalogNodeList);
                    m_RestoreCatalogRelatedFileListDictionary.Add(restoreObjectId, catalogRelatedFileList);

                    // Every node is tested against every id, so the work grows with the number of
                    // ids times the number of nodes, plus each node's files.
                    for (int j = 0; j < m_CatalogNodeListAll.Count; j++)
                    {
                        ISPSO12CatalogNode catalogNode = m_CatalogNodeListAll[j];
                        // Every node in this list was built above with an SPSO12CatalogData, so
                        // the as-cast yields a non-null value for each of them.
                        SPSO12CatalogData catlogData = catalogNode.CatalogData as SPSO12CatalogData;

                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Process Node Full Path = {0}, alternativeLocationRestoreAllowed = {1}, credentialNeeded = {2}",
                            catalogNode.FullPath, catlogData.AlternativeLocationRestoreAllowed, catlogData.CredentialNeeded);

                        // Both branches reduce to one rule. The node's FullPath must pass
                        // SPSO12FarmObjectIdentifier.StartsWith against the id's name path, and
                        // the node must allow an alternate location or need credentials.
                        // Configuration-only mode adds the IsConfigurationNode requirement.
                        // Example: with m_ConfigurationOnly true, a node under the path that needs
                        // credentials but lacks IsConfigurationNode is dropped, yet with it false
                        // the same node is kept. A node with neither kind of data is never kept.
                        if ((m_ConfigurationOnly && catlogData.IsConfigurationNode && 
                            SPSO12FarmObjectIdentifier.StartsWith(catalogNode.FullPath, restoreObjectFullPathName.Path) 
                            && (catlogData.AlternativeLocationRestoreAllowed || catlogData.CredentialNeeded)) || 
                            (!m_ConfigurationOnly && SPSO12FarmObjectIdentifier.StartsWith(catalogNode.FullPath, restoreObjectFullPathName.Path) 
                            && (catlogData.AlternativeLocationRestoreAllowed || catlogData.CredentialNeeded)))
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add Node Full Path = {0} into catalogNodeList",
                                catalogNode.FullPath);

                            catalogNodeList.AddCatalogNode(catalogNode);                            
                        }
                        else
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Drop Node Full Path = {0}",
                                catalogNode.FullPath);
                        }

                        // File selection runs for every node, including nodes the node filter
                        // dropped. Files of a node without parameters or credentials can therefore
                        // still be needed for the restore.
                        ISPSO12CatalogRelatedFileList relatedFileList = catlogData.CatalogRelatedFileList;
                        // Nodes without files skip the file loop. The list is never null here,
                        // because one was created for every entry during parsing.
                        if (relatedFileList.Count == 0)
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Node Full Path = {0} Does not Contain File",
                                catalogNode.FullPath);
                            continue;
                        }

                        for (int k = 0; k < relatedFileList.Count; k++)
                        {
                            ISPSO12CatalogRelatedFile relatedFile = relatedFileList[k];
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Process File Name = {0}, isCommonFile = {1}",
                                relatedFile.FileName, relatedFile.IsCommonFile);
                            // Configuration-only mode takes a file when IsConfigOnlyCommonFile is
                            // set, whatever the node. It also takes a file when its node passes
                            // the path check and IsConfigOnlyRestoreChildNeedFile is set.
                            // IsCommonFile is ignored in this mode.
                            if(m_ConfigurationOnly)
                            {
                                if (relatedFile.IsConfigOnlyCommonFile || (SPSO12FarmObjectIdentifier.StartsWith(catalogNode.FullPath, restoreObjectFullPathName.Path)
                                    && relatedFile.IsConfigOnlyRestoreChildNeedFile))
                                {
                                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add File Name = {0} into catalogRelatedFileList",
                                        relatedFile.FileName);
                                    catalogRelatedFileList.AddCatalogRelatedFile(relatedFile);

                                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add File Name = {0} into m_CatalogRelatedFileListNeedAll",
                                        relatedFile.FileName);
                                    m_CatalogRelatedFileListNeedAll.AddCatalogRelatedFile(relatedFile);
                                }
                            }
                            else
                            {
                                // A full restore takes a file when IsCommonFile is set, from any
                                // node, or when its node passes the path check, whatever the
                                // config-only flags say. Example: restoring a1, whose path covers
                                // node N, takes a file of N with all flags false. A file of an
                                // unrelated node M is taken only if IsCommonFile is true, and then
                                // it is taken for every id in the list.
                                if (relatedFile.IsCommonFile || SPSO12FarmObjectIdentifier.StartsWith(catalogNode.FullPath, restoreObjectFullPathName.Path))
                                {
                                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add File Name = {0} into catalogRelatedFileList",
                                        relatedFile.FileName);
                                    catalogRelatedFileList.AddCatalogRelatedFile(relatedFile);

                                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Add File Name = {0} into m_CatalogRelatedFileListNeedAll",
                                        relatedFile.FileName);
                                    // A file picked by two ids reaches
                                    // m_CatalogRelatedFileListNeedAll through two Add calls, one
                                    // for each id, in both modes.
                                    m_CatalogRelatedFileListNeedAll.AddCatalogRelatedFile(relatedFile);
                                }
                            }
                        }
                    }
                }
                // Runs only when everything above has succeeded. It reads the two accumulated file
                // lists and every dictionary without null checks and depends on all of them being
                // filled.
                PrintCatalogInformation();
            }
            catch (SPSO12Exception spso12Exception)
            {
                // The message is built from the exception alone, with no severity given here. The
                // same message is written through the error log, logged again, and then added to
                // the result.
                SPSO12Message spso12Message = new SPSO12Message(spso12Exception);
                SPSO12Log.Error(spso12Message, "SPSO12RestoreCatalogManager.GenerateCatalogInformation() SPSO12Exception");
                SPSO12Log.Log(spso12Message);

                spso12CallResultInformation.AddMessage(spso12Message);
            }
            catch (Exception e)
            {
                // Everything else is reported with FatalError severity. That includes XmlException
                // from malformed XML, FormatException or OverflowException from the parsers, and
                // ArgumentException from a duplicate key.
                SPSO12Message spso12Message = new SPSO12Message(e, SPSO12MessageSeverity.FatalError);
                SPSO12Log.Error(spso12Message, "SPSO12RestoreCatalogManager.GenerateCatalogInformation() Exception");
                SPSO12Log.Log(spso12Message);

                spso12CallResultInformation.AddMessage(spso12Message);
            }

            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.GenerateCatalogInformation() Exited");

            // The caller learns of failure only through the messages in this object, since the
            // method returns normally after either catch.
            return spso12CallResultInformation;
        }

        /// <summary>
        /// Finds the CatalogData element whose ObjectId child text equals objectId and returns,
        /// through the two ref parameters, identifiers built from its FullNamePath and FullIdPath
        /// texts. The incoming ref values are ignored and overwritten. When any lookup fails, the
        /// format exception is thrown before either one is assigned, so the caller's variables stay
        /// null and the exception ends GenerateCatalogInformation.
        /// </summary>
        private void RetrieveFullPathNameFromObjectId(XmlDocument xmlDocument, string objectId, ref SPSO12FarmObjectIdentifier restoreObjectFullPathName,
            ref SPSO12FarmObjectIdentifier restoreObjectFullPathId)
        {
            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.GetFullPathNameFromObjectId() Entered");

            // The predicate compares the ObjectId child's text with the id inside single quotes.
            // XPath string equality is exact, so an id that differs only in letter case or in
            // surrounding spaces does not match.
            string path = SPSO12CatalogDataXmlDefinition.CatalogDataList
                + SPSO12CatalogDataXmlDefinition.PathDelimiter
                + SPSO12CatalogDataXmlDefinition.CatalogData
                + "[" + SPSO12CatalogDataXmlDefinition.ObjectId + "='" + objectId + "']";

            // If several CatalogData elements share an ObjectId, only the first in document order
            // is used.
            XmlNode objectNode = xmlDocument.SelectSingleNode(path);
            if (objectNode == null)
            {
                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(path);
            }

            string selectedObjectFullPathName = null;
            string tempPath = SPSO12CatalogDataXmlDefinition.FullNamePath;

            // FullNamePath and FullIdPath are required here just as in the main parse. An element
            // that passed the main loop therefore passes these checks too.
            XmlNode tempNode = objectNode.SelectSingleNode(tempPath);
            if (tempNode == null)
            {
                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
            }
            selectedObjectFullPathName = tempNode.InnerText;
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GetFullPathNameFromObjectId() selectedObjectFullPathName = {0}",
                selectedObjectFullPathName);

            string selectedObjectFullPathId = null;
            tempPath = SPSO12CatalogDataXmlDefinition.FullIdPath;

            tempNode = objectNode.SelectSingleNode(tempPath);
            if (tempNode == null)
            {
                throw new SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(tempPath);
            }
            selectedObjectFullPathId = tempNode.InnerText;
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.GetFullPathNameFromObjectId() selectedObjectFullPathId = {0}",
                selectedObjectFullPathId);

            // The second argument is false for the name identifier and true for the id identifier.
            // PrintCatalogInformation logs each identifier's Path together with its IsGUID.
            restoreObjectFullPathName = new SPSO12FarmObjectIdentifier(selectedObjectFullPathName, false);
            restoreObjectFullPathId = new SPSO12FarmObjectIdentifier(selectedObjectFullPathId, true);

            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.GetFullPathNameFromObjectId() Exited");
        }

        /// <summary>
        /// Returns the restore xml with the text of password Data elements masked.
        /// </summary>
        private static string MaskRestoreXmlPasswords(string serializedXml)
        {
            // Works on a separate XmlDocument. The document that GenerateCatalogInformation parses
            // afterwards comes from m_SerializedXml and still holds the real values.
            XmlDocument maskedDocument = new XmlDocument();
            maskedDocument.LoadXml(serializedXml);
            // Matches the Data child of Password under Credential in every CatalogData. That is
            // the same relative path the main parse reads passwords from.
            string passwordDataPath = SPSO12CatalogDataXmlDefinition.CatalogDataList + SPSO12CatalogDataXmlDefinition.PathDelimiter
                + SPSO12CatalogDataXmlDefinition.CatalogData + SPSO12CatalogDataXmlDefinition.PathDelimiter
                + SPSO12CatalogDataXmlDefinition.Credential + SPSO12CatalogDataXmlDefinition.PathDelimiter
                + SPSO12CatalogDataXmlDefinition.Password + SPSO12CatalogDataXmlDefinition.PathDelimiter
                + SPSO12CatalogDataXmlDefinition.Data;
            foreach (XmlNode passwordDataNode in maskedDocument.SelectNodes(passwordDataPath))
            {
                // Every matching node gets the same fixed replacement text, so the dump shows
                // where passwords sit but not how long they are.
                passwordDataNode.InnerText = "********";
            }
            // OuterXml turns the whole edited document back into a single string for the debug log
            // line.
            return maskedDocument.OuterXml;
        }

        /// <summary>
        /// Writes every built structure to the debug log in four groups: the header values, each
        /// node of m_CatalogNodeListAll with its data and files, the two accumulated file lists,
        /// and for each restore id its identifiers, node list and file list. It only reads state.
        /// It uses dictionary indexers and list fields without null checks and is called only at
        /// the end of a successful GenerateCatalogInformation, where every key and list it touches
        /// exists.
        /// </summary>
        private void PrintCatalogInformation()
        {
            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.PrintCatalogInformation() Entered");

            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_DirectoryName = {0}", m_DirectoryName);

            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_BackupId = {0}", m_BackupId);
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_BackupParentId = {0}", m_BackupParentId);

            for (int m_catalogNodeListAllIndex = 0; m_catalogNodeListAllIndex < m_CatalogNodeListAll.Count; m_catalogNodeListAllIndex++)
            {
                ISPSO12CatalogNode catalogNode = m_CatalogNodeListAll[m_catalogNodeListAllIndex];
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, Name = {1}",
                    m_catalogNodeListAllIndex, catalogNode.Name);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, FullPath = {1}",
                    m_catalogNodeListAllIndex, catalogNode.FullPath);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, ParentId = {1}",
                    m_catalogNodeListAllIndex, catalogNode.ParentId);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, SelfId = {1}",
                    m_catalogNodeListAllIndex, catalogNode.SelfId);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, ObjectId = {1}",
                    m_catalogNodeListAllIndex, catalogNode.ObjectId);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, ObjectDetailType = {1}",
                    m_catalogNodeListAllIndex, catalogNode.ObjectDetailType);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, ObjectDirectoryOrFileType = {1}",
                    m_catalogNodeListAllIndex, catalogNode.ObjectDirectoryOrFileType);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, CanRestore = {1}",
                    m_catalogNodeListAllIndex, catalogNode.CanRestore);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, CanSelectForRestore = {1}",
                    m_catalogNodeListAllIndex, catalogNode.CanSelectForRestore);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, IsBackupTopNode = {1}",
                    m_catalogNodeListAllIndex, catalogNode.IsBackupTopNode);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, IfChildNodeBackup = {1}",
                    m_catalogNodeListAllIndex, catalogNode.IfChildNodeBackup);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, CanRestoreAsConfiguration = {1}",
                    m_catalogNodeListAllIndex, catalogNode.CanRestoreAsConfiguration);

                // The as-cast succeeds for every node here, since each one was constructed with an
                // SPSO12CatalogData during parsing.
                SPSO12CatalogData catalogData = catalogNode.CatalogData as SPSO12CatalogData;
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.FullNamePath = {1}",
                    m_catalogNodeListAllIndex, catalogData.FullNamePath);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.FullIdPath = {1}",
                    m_catalogNodeListAllIndex, catalogData.FullIdPath);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.ObjectId = {1}",
                    m_catalogNodeListAllIndex, catalogData.ObjectId);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogNode.CatalogDataObjectType = {1}",
                    m_catalogNodeListAllIndex, catalogData.CatalogDataObjectType);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogNode.BackupId = {1}",
                    m_catalogNodeListAllIndex, catalogData.BackupId);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogNode.BackupParentId = {1}",
                    m_catalogNodeListAllIndex, catalogData.BackupParentId);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.AlternativeLocationRestoreAllowed = {1}",
                    m_catalogNodeListAllIndex, catalogData.AlternativeLocationRestoreAllowed);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogNode.RequireEntireFarmRestore = {1}",
                    m_catalogNodeListAllIndex, catalogData.RequireEntireFarmRestore);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogNode.IsHide = {1}",
                    m_catalogNodeListAllIndex, catalogData.IsHide);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.Server = {1}",
                    m_catalogNodeListAllIndex, catalogData.Server);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.Location = {1}",
                    m_catalogNodeListAllIndex, catalogData.Location);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.Name = {1}",
                    m_catalogNodeListAllIndex, catalogData.Name);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.CredentialNeeded = {1}",
                    m_catalogNodeListAllIndex, catalogData.CredentialNeeded);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.UserName = {1}",
                    m_catalogNodeListAllIndex, catalogData.UserName);                
                // ApplicationPoolId is logged only when it is non-empty. The password held in the
                // data is not among the values written.
                if (!string.IsNullOrEmpty(catalogData.ApplicationPoolId))
                {
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.ApplicationPoolId = {1}",
                        m_catalogNodeListAllIndex, catalogData.ApplicationPoolId);
                }
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.IsConfigurationNode = {1}",
                    m_catalogNodeListAllIndex, catalogData.IsConfigurationNode);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogData.InternalLogLocation = {1}",
                    m_catalogNodeListAllIndex, catalogData.InternalLogLocation);

                // Each parameter dictionary is logged only when it has entries, and within it only
                // keys whose value is non-empty. Keys appear in the dictionary's own enumeration
                // order.
                if (catalogData.SqlPhysicalFileDict != null && catalogData.SqlPhysicalFileDict.Count > 0)
                {
                    foreach (string sqlPhysicalFile in catalogData.SqlPhysicalFileDict.Keys)
                    {
                        if (!string.IsNullOrEmpty(catalogData.SqlPhysicalFileDict[sqlPhysicalFile]))
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, SqlPhysicalFile = {1}, SqlPhysicalFileValue = {2}",
                                m_catalogNodeListAllIndex, sqlPhysicalFile, catalogData.SqlPhysicalFileDict[sqlPhysicalFile]);
                        }
                    }
                }

                // FileStream entries, host headers and ports are written under the same rules as
                // SqlPhysicalFile: the collection must have entries, and each value must be
                // non-empty.
                if (catalogData.SqlFileStreamPhysicalFileDict != null && catalogData.SqlFileStreamPhysicalFileDict.Count > 0)
                {
                    foreach (string sqlFileStreamPhysicalFile in catalogData.SqlFileStreamPhysicalFileDict.Keys)
                    {
                        if (!string.IsNullOrEmpty(catalogData.SqlFileStreamPhysicalFileDict[sqlFileStreamPhysicalFile]))
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, SqlFileStreamPhysicalFile = {1}, SqlFileStreamPhysicalFileValue = {2}",
                                m_catalogNodeListAllIndex, sqlFileStreamPhysicalFile, catalogData.SqlFileStreamPhysicalFileDict[sqlFileStreamPhysicalFile]);
                        }
                    }
                }

                if (catalogData.WHostHeaderZoneDict != null && catalogData.WHostHeaderZoneDict.Count > 0)
                {
                    foreach (string wHostHeaderZone in catalogData.WHostHeaderZoneDict.Keys)
                    {
                        if (!string.IsNullOrEmpty(catalogData.WHostHeaderZoneDict[wHostHeaderZone]))
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, wHostHeaderZone = {1}, wHostHeaderZoneValue = {2}",
                                m_catalogNodeListAllIndex, wHostHeaderZone, catalogData.WHostHeaderZoneDict[wHostHeaderZone]);
                        }
                    }
                }

                if (catalogData.WHostHeaderZonePortDict != null && catalogData.WHostHeaderZonePortDict.Count > 0)
                {
                    foreach (string wHostHeaderZonePort in catalogData.WHostHeaderZonePortDict.Keys)
                    {
                        if (!string.IsNullOrEmpty(catalogData.WHostHeaderZonePortDict[wHostHeaderZonePort]))
                        {
                            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, wHostHeaderZonePort = {1}, wHostHeaderZonePortValue = {2}",
                                m_catalogNodeListAllIndex, wHostHeaderZonePort, catalogData.WHostHeaderZonePortDict[wHostHeaderZonePort]);
                        }
                    }
                }

                // Every node has a file list, possibly empty, so its DirectoryName and
                // TotalFileSize are logged even for nodes without files.
                ISPSO12CatalogRelatedFileList catalogRelatedFileList = catalogData.CatalogRelatedFileList;
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFileList.DirectoryName = {1}",
                    m_catalogNodeListAllIndex, catalogRelatedFileList.DirectoryName);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFileList.TotalFileSize = {1}",
                    m_catalogNodeListAllIndex, catalogRelatedFileList.TotalFileSize);
                for (int catalogRelatedFileIndex = 0; catalogRelatedFileIndex < catalogRelatedFileList.Count; catalogRelatedFileIndex++)
                {
                    ISPSO12CatalogRelatedFile catalogRelatedFile = catalogRelatedFileList[catalogRelatedFileIndex];
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, IsCommonFile = {2}",
                        m_catalogNodeListAllIndex, catalogRelatedFileIndex, catalogRelatedFile.IsCommonFile);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, IsDirectory = {2}",
                        m_catalogNodeListAllIndex, catalogRelatedFileIndex, catalogRelatedFile.IsDirectory);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, FileName = {2}",
                        m_catalogNodeListAllIndex, catalogRelatedFileIndex, catalogRelatedFile.FileName);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, FileSize = {2}",
                        m_catalogNodeListAllIndex, catalogRelatedFileIndex, catalogRelatedFile.FileSize);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, ChunkNumber = {2}",
                        m_catalogNodeListAllIndex, catalogRelatedFileIndex, catalogRelatedFile.ChunkNumber);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, ChunkOffset = {2}",
                        m_catalogNodeListAllIndex, catalogRelatedFileIndex, catalogRelatedFile.ChunkOffset);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, IsConfigOnlyCommonFile = {2}",
                        m_catalogNodeListAllIndex, catalogRelatedFileIndex, catalogRelatedFile.IsConfigOnlyCommonFile);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogNodeListAll {0}, catalogRelatedFile {1}, IsConfigOnlyRestoreChildNeedFile = {2}",
                        m_catalogNodeListAllIndex, catalogRelatedFileIndex, catalogRelatedFile.IsConfigOnlyRestoreChildNeedFile);
                }
            }

            // Both accumulated lists are non-null at this point, because they are created as soon
            // as DirectoryName is read and this method runs only after the whole pass.
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll.DirectoryName = {0}", m_CatalogRelatedFileListAll.DirectoryName);
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll.TotalFileSize = {0}", m_CatalogRelatedFileListAll.TotalFileSize);
            for (int i = 0; i < m_CatalogRelatedFileListAll.Count; i++)
            {
                ISPSO12CatalogRelatedFile catalogRelatedFile = m_CatalogRelatedFileListAll[i];
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, IsCommonFile = {1}",
                    i, catalogRelatedFile.IsCommonFile);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, IsDirectory = {1}",
                         i, catalogRelatedFile.IsDirectory);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, FileName = {1}",
                         i, catalogRelatedFile.FileName);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, FileSize = {1}",
                         i, catalogRelatedFile.FileSize);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, ChunkNumber = {1}",
                         i, catalogRelatedFile.ChunkNumber);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, ChunkOffset = {1}",
                        i, catalogRelatedFile.ChunkOffset);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, IsConfigOnlyCommonFile = {1}",
                    i, catalogRelatedFile.IsConfigOnlyCommonFile);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, IsConfigOnlyRestoreChildNeedFile = {1}",
                    i, catalogRelatedFile.IsConfigOnlyRestoreChildNeedFile);
            }

            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll.DirectoryName = {0}", m_CatalogRelatedFileListNeedAll.DirectoryName);
            SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll.TotalFileSize = {0}", m_CatalogRelatedFileListNeedAll.TotalFileSize);
            // The selected-files list is printed after the full list, so the log shows all files
            // first and then the files chosen for all ids, including repeats added by several ids.
            for (int i = 0; i < m_CatalogRelatedFileListNeedAll.Count; i++)
            {
                ISPSO12CatalogRelatedFile catalogRelatedFile = m_CatalogRelatedFileListNeedAll[i];
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, IsCommonFile = {1}",
                    i, catalogRelatedFile.IsCommonFile);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, IsDirectory = {1}",
                         i, catalogRelatedFile.IsDirectory);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, FileName = {1}",
                         i, catalogRelatedFile.FileName);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, FileSize = {1}",
                         i, catalogRelatedFile.FileSize);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, ChunkNumber = {1}",
                         i, catalogRelatedFile.ChunkNumber);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, ChunkOffset = {1}",
                        i, catalogRelatedFile.ChunkOffset);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, IsConfigOnlyCommonFile = {1}",
                    i, catalogRelatedFile.IsConfigOnlyCommonFile);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListNeedAll {0}, IsConfigOnlyRestoreChildNeedFile = {1}",
                    i, catalogRelatedFile.IsConfigOnlyRestoreChildNeedFile);
            }

            // The ids are walked in split order, and each serves as the key into all four
            // dictionaries, which hold exactly these ids. A repeated id never gets this far,
            // because its second dictionary Add has already thrown.
            for (int i = 0; i < m_RestoreObjectIdList.Count; i++)
            {
                string restoreObjectId = m_RestoreObjectIdList[i] as string;
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}] = {1}",
                    i, restoreObjectId);

                SPSO12FarmObjectIdentifier restoreObjectFarmObjectIdentifierName = m_RestoreFarmObjectIdentifierNameDictionary[restoreObjectId];
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], restoreObjectFarmObjectIdentifierName.Path = {1}, restoreObjectFarmObjectIdentifierName.IsGUID = {2}",
                    i, restoreObjectFarmObjectIdentifierName.Path, restoreObjectFarmObjectIdentifierName.IsGUID);

                SPSO12FarmObjectIdentifier restoreObjectFarmObjectIdentifierId = m_RestoreFarmObjectIdentifierIdDictionary[restoreObjectId];
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], restoreObjectFarmObjectIdentifierId.Path = {1}, restoreObjectFarmObjectIdentifierId.IsGUID = {2}",
                    i, restoreObjectFarmObjectIdentifierId.Path, restoreObjectFarmObjectIdentifierId.IsGUID);

                // The per-id node list is taken from the full list, so the details printed below
                // repeat what the first loop printed for those nodes. Only which nodes appear
                // differs.
                SPSO12CatalogNodeList restoreObjectCatalogNodeList = m_RestoreCatalogNodeListDictionary[restoreObjectId];

                for (int j = 0; j < restoreObjectCatalogNodeList.Count; j++)
                {
                    ISPSO12CatalogNode catalogNode = restoreObjectCatalogNodeList[j];
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, Name = {2}",
                        i, j, catalogNode.Name);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, FullPath = {2}",
                        i, j, catalogNode.FullPath);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, ParentId = {2}",
                        i, j, catalogNode.ParentId);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, SelfId = {2}",
                        i, j, catalogNode.SelfId);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, ObjectId = {2}",
                        i, j, catalogNode.ObjectId);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, ObjectDetailType = {2}",
                        i, j, catalogNode.ObjectDetailType);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, ObjectDirectoryOrFileType = {2}",
                        i, j, catalogNode.ObjectDirectoryOrFileType);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, CanRestore = {2}",
                        i, j, catalogNode.CanRestore);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, CanSelectForRestore = {2}",
                        i, j, catalogNode.CanSelectForRestore);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, IsBackupTopNode = {2}",
                        i, j, catalogNode.IsBackupTopNode);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, IfChildNodeBackup = {2}",
                        i, j, catalogNode.IfChildNodeBackup);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, CanRestoreAsConfiguration = {2}",
                        i, j, catalogNode.CanRestoreAsConfiguration);

                    SPSO12CatalogData catalogData = catalogNode.CatalogData as SPSO12CatalogData;
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.FullNamePath = {2}",
                        i, j, catalogData.FullNamePath);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.FullIdPath = {2}",
                        i, j, catalogData.FullIdPath);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.OjectId = {2}",
                        i, j, catalogData.ObjectId);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogNode.CtalogDataObjectType = {2}",
                        i, j, catalogData.CatalogDataObjectType);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogNode.BckupId = {2}",
                        i, j, catalogData.BackupId);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogNode.BckupParentId = {2}",
                        i, j, catalogData.BackupParentId);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.AternativeLocationRestoreAllowed = {2}",
                        i, j, catalogData.AlternativeLocationRestoreAllowed);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogNode.RquireEntireFarmRestore = {2}",
                        i, j, catalogData.RequireEntireFarmRestore);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogNode.IsHide = {2}",
                        i, j, catalogData.IsHide);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.Srver = {2}",
                        i, j, catalogData.Server);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.Lcation = {2}",
                        i, j, catalogData.Location);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.Nme = {2}",
                        i, j, catalogData.Name);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.CedentialNeeded = {2}",
                        i, j, catalogData.CredentialNeeded);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.UerName = {2}",
                        i, j, catalogData.UserName);                    
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogData.IsConfigurationNode = {2}",
                        i, j, catalogData.IsConfigurationNode);

                    ISPSO12CatalogRelatedFileList catalogRelatedFileList = catalogData.CatalogRelatedFileList;
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFileList.DirectoryName = {2}",
                        i, j, catalogRelatedFileList.DirectoryName);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFileList.TotalFileSize = {2}",
                        i, j, catalogRelatedFileList.TotalFileSize);
                    for (int k = 0; k < catalogRelatedFileList.Count; k++)
                    {
                        ISPSO12CatalogRelatedFile catalogRelatedFile = catalogRelatedFileList[k];
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, IsCommonFile = {3}",
                            i, j, k, catalogRelatedFile.IsCommonFile);
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, IsDirectory = {3}",
                            i, j, k, catalogRelatedFile.IsDirectory);
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, FileName = {3}",
                            i, j, k, catalogRelatedFile.FileName);
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, FileSize = {3}",
                            i, j, k, catalogRelatedFile.FileSize);
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, ChunkNumber = {3}",
                            i, j, k, catalogRelatedFile.ChunkNumber);
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, ChunkOffset = {3}",
                            i, j, k, catalogRelatedFile.ChunkOffset);
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, IsConfigOnlyCommonFile = {3}",
                            i, j, k, catalogRelatedFile.IsConfigOnlyCommonFile);
                        SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogNodeList {1}, catalogRelatedFile {2}, IsConfigOnlyRestoreChildNeedFile = {3}",
                            i, j, k, catalogRelatedFile.IsConfigOnlyRestoreChildNeedFile);
                    }
                }

                // The id's own file selection. It can include files of nodes that are missing from
                // its node list, because file selection runs even for dropped nodes.
                SPSO12CatalogRelatedFileList restoreObjectCatalogRelatedFileList = m_RestoreCatalogRelatedFileListDictionary[restoreObjectId];
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFileList.DirectoryName = {1}",
                    i, restoreObjectCatalogRelatedFileList.DirectoryName);
                SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFileList.TotalFileSize = {1}",
                    i, restoreObjectCatalogRelatedFileList.TotalFileSize);
                for (int j = 0; j < restoreObjectCatalogRelatedFileList.Count; j++)
                {
                    ISPSO12CatalogRelatedFile catalogRelatedFile = restoreObjectCatalogRelatedFileList[j];
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, IsCommonFile = {2}",
                        i, j, catalogRelatedFile.IsCommonFile);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, IsDirectory = {2}",
                        i, j, catalogRelatedFile.IsDirectory);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, FileName = {2}",
                        i, j, catalogRelatedFile.FileName);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, FileSize = {2}",
                        i, j, catalogRelatedFile.FileSize);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, ChunkNumber = {2}",
                        i, j, catalogRelatedFile.ChunkNumber);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, ChunkOffset = {2}",
                        i, j, catalogRelatedFile.ChunkOffset);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, IsConfigOnlyCommonFile = {2}",
                        i, j, catalogRelatedFile.IsConfigOnlyCommonFile);
                    SPSO12Log.Debug("SPSO12RestoreCatalogManager.PrintCatalogInformation() m_RestoreObjectIdList[{0}], catalogRelatedFile {1}, IsConfigOnlyRestoreChildNeedFile = {2}",
                        i, j, catalogRelatedFile.IsConfigOnlyRestoreChildNeedFile);
                }
            }
            
            SPSO12Log.Verbose("SPSO12RestoreCatalogManager.PrintCatalogInformation() Exited");
        }

        /// <summary>
        /// Returns the name-path identifier stored for the id. The Dictionary indexer throws
        /// KeyNotFoundException for an id not in the restore list, or before
        /// GenerateCatalogInformation has filled the dictionary.
        /// </summary>
        public ISPSO12FarmObjectIdentifier RetrieveRestoreObjectFarmObjectIdentifierFullPathName(string restoreObjectId)
        {
            return m_RestoreFarmObjectIdentifierNameDictionary[restoreObjectId];
        }

        /// <summary>
        /// The same lookup on the id-path dictionary, with the same KeyNotFoundException for an
        /// unknown id or an unfilled dictionary.
        /// </summary>
        public ISPSO12FarmObjectIdentifier RetrieveRestoreObjectFarmObjectIdentifierFullPathId(string restoreObjectId)
        {
            return m_RestoreFarmObjectIdentifierIdDictionary[restoreObjectId];
        }

        /// <summary>
        /// Returns the filtered node list for the id. It is empty when no node passed the filter,
        /// and the lookup throws KeyNotFoundException for an unknown id.
        /// </summary>
        public ISPSO12CatalogNodeList RetrieveRestoreObjectCatalogNodeList(string restoreObjectId)
        {
            return m_RestoreCatalogNodeListDictionary[restoreObjectId];
        }

        /// <summary>
        /// Returns the files selected for the id. An id can have files here while its node list is
        /// empty.
        /// </summary>
        public ISPSO12CatalogRelatedFileList RetrieveRestoreObjectCatalogRelatedFileList(string restoreObjectId)
        {
            return m_RestoreCatalogRelatedFileListDictionary[restoreObjectId];
        }

        /// <summary>
        /// Null until GenerateCatalogInformation reads the DirectoryName element; it is set before
        /// BackupId is parsed.
        /// </summary>
        public string DirectoryName
        {
            get
            {
                return m_DirectoryName;
            }
        }

        /// <summary>
        /// Guid.Empty until GenerateCatalogInformation parses BackupId. It also stays Empty if that
        /// call failed before reaching the parse.
        /// </summary>
        public System.Guid BackupId
        {
            get
            {
                return m_BackupId;
            }
        }

        /// <summary>
        /// Null until GenerateCatalogInformation creates the list. Afterwards it holds the union of
        /// every id's file selection, with a shared file added once for each id that picks it.
        /// </summary>
        public ISPSO12CatalogRelatedFileList CatalogRelatedFileListNeedAll
        {
            get
            {
                return m_CatalogRelatedFileListNeedAll;
            }
        }
    }
}

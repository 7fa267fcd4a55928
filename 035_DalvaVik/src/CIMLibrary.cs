/*
 * Connects a plugin host to a cloud archive: it reads an XML configuration, loads a client
 * certificate and an optional proxy, and then creates, reads, lists, updates and deletes objects
 * named by backslash paths under a fixed root prefix. Each create or open call builds a per-object
 * library instance and stores it in a handle-keyed dictionary guarded by lock(this); the write,
 * metadata and read calls look that instance up by handle, and CloseObject commits it and removes
 * the entry. A local cache file, named after the certificate, maps prefixed names to asset ids so
 * lookups, listings and deletes can work without a cloud search. Errors are kept in per-thread
 * named data slots and read back with GetLastError and GetLastErrorString. Init creates the
 * logger, certificate, proxy and cache service that the other methods use.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.XPath;
using System.Web;

namespace DalvaVik
{
    // interface from CCI library wrapper(CCICloudVendorPlugin) to CIMLibrary
    internal class CIMLibrary : ICloudPluginLibrary
    {
        /// <summary>
        /// Record kept for each open handle: the library instance serving that asset, and whether
        /// CloseObject must also record the asset in the local cache.
        /// </summary>
        private class CAssetObjectMetaData
        {
            /// <summary>
            /// Created by CreateObject, OpenObject or OpenObjectByHandle; every handle-based method
            /// sends its work through this instance.
            /// </summary>
            public CDalvaVik IMLib;
            /// <summary>
            /// Set to true only by CreateCachedObject; when true, a successful CloseObject writes a
            /// CREATION_COMPLETE cache entry for the asset.
            /// </summary>
            public Boolean bStoreInCache;
        }

        // parameterized constructor
        public IRM_ERRORID CIMLibraryParameterizedConstructor(string pluginClientHomePath)
		{
          // An empty path makes the home path come from the folder of the assembly holding
          // DalvaVik.CIMLibrary2, plus "\CCI\Plugin\IRM". Otherwise "\Plugin\IRM" is added to the
          // given path.
          if (pluginClientHomePath.Length == 0)
          {
            // this is case is to handle the temporary clients, without path
            // This is useful when plugin client application is
            // not aware of the plugin's client path to be passed
            Type typeReturn = Type.GetType("DalvaVik.CIMLibrary2");
            string CIMClientPath;
            // Location is the full path of the loaded assembly file and GetDirectoryName strips
            // the file name, so an assembly at C:\App\x.dll gives the home path
            // C:\App\CCI\Plugin\IRM.
            CIMClientPath = Path.GetDirectoryName(Assembly.GetAssembly(typeReturn).Location);
            CHelper.Instance.PluginHomePath = CIMClientPath + "\\CCI\\Plugin\\IRM";
          }
          else
          {
            // For a given path of C:\Home the helper's home path becomes C:\Home\Plugin\IRM.
            CHelper.Instance.PluginHomePath = pluginClientHomePath + "\\Plugin\\IRM";
          }
          // Every path through this method returns NOERROR.
          return IRM_ERRORID.NOERROR;
        }

        /// <summary>
        /// As a verbatim string this is the nine characters: two backslashes, CAROOT, one
        /// backslash. Every caller name gets this prefix to form the archive's CA_FilePath value,
        /// and GetDepthLevel and GetObjectSubList strip it again by its length.
        /// </summary>
        private const string objNamePrefix = @"\\CAROOT\";

        /// <summary>
        /// Names of the per-thread data slots used by SetErrorValue and SetErrorString and read
        /// back by GetLastError and GetLastErrorString.
        /// </summary>
        private const string TLS_ERRORID = "ErrorId";
        private const string TLS_ERRORIDSTRING = "ErrorIdString";

        /// <summary>
        /// Maps an open handle to its record. CreateObject keys it by asset id, and the open
        /// methods key it by the handle that GetAsset returns. Every read or write of it happens
        /// inside lock(this), because several threads can share one instance.
        /// </summary>
        private Dictionary<string, CAssetObjectMetaData> ObjPtrList;

        /// <summary>
        /// The string fields below keep these defaults until ParseXML finds a matching element in
        /// the configuration.
        /// </summary>
        private string certificatePath = "";
        private string certificatePwd = "";
        private string proxyServerURL = "";
        private string proxyDomain = "";
        private string proxyUsername = "";
        private string proxyPwd = "";
        private string cacheFilePath = "";
        private string logPath = "";
        /// <summary>
        /// Default archive endpoint; a VendorURL element in the vendor section of the configuration
        /// replaces it.
        /// </summary>
        private string torbeTecArchiveURL = "https://archiveapi.torbetec.com";

        /// <summary>
        /// Loaded in Init and passed to every archive request object. It also names the cache file
        /// and the account.
        /// </summary>
        private X509Certificate2 torbeTecCertificate = null;
        private ICredentials proxyCredentials = null;
        /// <summary>
        /// Stays null when no ProxyServerURL is configured, and the request objects are then built
        /// without a proxy.
        /// </summary>
        private IWebProxy webProxyServer = null;
        /// <summary>
        /// Parsed from the LogLevel element and copied to the logger in Init.
        /// </summary>
        private LogLevel logLevel = LogLevel.LOG_LEVEL_NONE;
        private CLogger logger = null;
        private CacheService cacheService = null;
        /// <summary>
        /// Nothing in this class changes this flag, so every cache branch runs, and cacheService
        /// must have been created by Init first.
        /// </summary>
        private bool cacheEnabled = true;

        public CIMLibrary()
        {
            // Only the handle dictionary is made here; the certificate, proxy, logger and cache
            // service stay null until Init runs.
            ObjPtrList = new Dictionary<string, CAssetObjectMetaData>(); 
        }

        ~CIMLibrary() {}

        /// <summary>
        /// Only text nodes are used, and only once a VendorName element with Name="TorbeTec" has
        /// been seen. elementName is the most recently opened element, so the value belongs to the
        /// innermost element around the text. Elements that are not listed are ignored, and a value
        /// that is missing keeps its field default.
        /// </summary>
        private void ParseXML(string cfgXML)
        {
            // The configuration string is turned back into UTF-8 bytes so that XmlTextReader can
            // read it from a stream.
            byte[] utf8Encoded = Encoding.UTF8.GetBytes(cfgXML);
            MemoryStream memoryStream = new MemoryStream(utf8Encoded);

            string elementName = "";
            string elementVendorAttr = "";

            XmlTextReader reader = new XmlTextReader(memoryStream);
            // With no resolver, the reader does not fetch external DTDs or entities named in the
            // configuration.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // Every start tag overwrites the name and end tags do not clear it, so
                        // text is matched against the most recent start tag.
                        elementName = reader.Name;
                        if (elementName == "VendorName" && reader.HasAttributes)
                        {
                            // GetAttribute returns null when a VendorName has attributes but no
                            // Name. The vendor value is never reset at the end tag, so it stays in
                            // effect for all later elements until another VendorName with
                            // attributes is read.
                            elementVendorAttr = reader.GetAttribute("Name");
                        }
                        break;
                    case XmlNodeType.Text:
                        if (elementVendorAttr == "TorbeTec" && elementName == "VendorURL")
                        {
                            torbeTecArchiveURL = reader.Value;
                        }
                        else if (elementVendorAttr == "TorbeTec" && elementName == "CertificatePath")
                        {
                            certificatePath = reader.Value;
                        }
                        else if (elementVendorAttr == "TorbeTec" && elementName == "CertificatePwd")
                        {
                            certificatePwd = reader.Value;
                        }
                        else if (elementVendorAttr == "TorbeTec" && elementName == "ProxyUserName")
                        {
                            proxyUsername = reader.Value;
                        }
                        else if (elementVendorAttr == "TorbeTec" && elementName == "ProxyPassword")
                        {
                            proxyPwd = reader.Value;
                        }
                        else if (elementVendorAttr == "TorbeTec" && elementName == "ProxyServerURL")
                        {
                            proxyServerURL = reader.Value;
                        }
                        else if (elementVendorAttr == "TorbeTec" && elementName == "ProxyDomain")
                        {
                            proxyDomain = reader.Value;
                        }
                        else if (elementVendorAttr == "TorbeTec" && elementName == "CacheFilePath")
                        {
                            cacheFilePath = reader.Value;
                        }
                        else if (elementVendorAttr == "TorbeTec" && elementName == "LogPath")
                        {
                            logPath = reader.Value;
                        }
                        else if (elementVendorAttr == "TorbeTec" && elementName == "LogLevel")
                        {
                            // Convert.ToInt32 throws FormatException on non-numeric text such as
                            // "high"; Init's general catch turns that into INITALIZATION_ERROR.
                            // Text "3" is cast to the LogLevel member with value 3.
                            logLevel = (LogLevel)Convert.ToInt32(reader.Value);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the certificate path and password by absolute XPath. Unlike ParseXML, it does not
        /// check the vendor Name attribute, and when several VendorName elements exist the first
        /// matching node is used. A missing node leaves the caller's ref value unchanged.
        /// </summary>
        private void ExtractCertificatePath(string cfgXML, ref string certPath, ref string certPwd)
        {
            byte[] utf8Encoded = Encoding.UTF8.GetBytes(cfgXML);
            MemoryStream memoryStream = new MemoryStream(utf8Encoded);
            XmlTextReader xmlReader = new XmlTextReader(memoryStream);
            xmlReader.XmlResolver = null;
            // XPathDocument loads the whole configuration into memory so that both queries run
            // against the same tree.
            XPathDocument xmlDoc = new XPathDocument(xmlReader);
            XPathNavigator navigator = xmlDoc.CreateNavigator();

            XPathNavigator result = navigator.SelectSingleNode("/CloudVendorInitialization/VendorName/Credentials/CertificatePath");
            if (null != result)
            {
                certPath = result.Value;
            }
            result = navigator.SelectSingleNode("/CloudVendorInitialization/VendorName/Credentials/CertificatePwd");
            if (null != result)
            {
                certPwd = result.Value;
            }
        }

        /// <summary>
        /// Counts the path segments after the root prefix. For \\CAROOT\a\b.txt the remainder is
        /// a\b.txt, which splits into two parts, giving depth 2. The bare prefix leaves an empty
        /// string that splits into one element, giving 1. A path shorter than the prefix makes
        /// Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private int GetDepthLevel(string path)
        {
            string searchDepthLevelString = path.Substring(objNamePrefix.Length);
            string[] searchDepthArray;
            searchDepthArray = searchDepthLevelString.Split(new char[] { '\\' });
            return searchDepthArray.Length;
        }

        // useTempAssetId chooses whether the cloud search returns the temporary asset ID or the asset ID.
        private String SearchObjName(string objNameWithPrefix, bool useTempAssetId)
        {
            // Stays null unless the cache supplies an id; a non-null value returns before any
            // cloud search.
            string sAssetID = null;

            int iRet = 0;
            if (cacheEnabled)
            {
                iRet = cacheService.ReadFromCache(objNameWithPrefix, ref sAssetID);
            }
            // A cache read returning -1 ends the lookup with null and sets no error code.
            if (-1 == iRet)
            {
                return null;
            }

            // Record already found in the cache?
            if (sAssetID != null) 
                return sAssetID;
                          
            string ObjectName = objNameWithPrefix;            
            // Single quotes are doubled so the name fits inside the quoted literal of the query, &
            // becomes ^, and one pass of Replace turns each pair of spaces into one, so four
            // spaces become two. None of these touch backslashes, so the depth is the same as for
            // the raw name.
            string APath = ObjectName.Replace("'", "''");
            APath = APath.Replace("&", "^");
            APath = APath.Replace("  ", " ");
            int iDepthLevel = GetDepthLevel(APath);

            string id = null;
            // For \\CAROOT\a\b.txt this builds: where contains(CA_FilePath,'\\CAROOT\a\b.txt') and
            // CA_DepthLevel=2. The unescaped name is passed separately to SearchAssetID.
            string searchQuery = "where contains(CA_FilePath," + "'" + APath + "'" + ") and CA_DepthLevel=" + iDepthLevel;
            // A new search object is built on every call; none is cached between lookups.
            CDalvaVik objSearchAssetID = new CSearchAssetID(torbeTecCertificate, webProxyServer, torbeTecArchiveURL);
            id = objSearchAssetID.SearchAssetID(new string[] { "CA_FilePath" }, searchQuery, new string[] { ObjectName }, useTempAssetId);

            // At this point the cache gave no id, so the result depends on id alone. A null id
            // records OBJECTNOTPRESENT in this thread's error slot.
            if (sAssetID == null && id == null)
            {
                SetErrorValue(IRM_ERRORID.OBJECTNOTPRESENT);
                return null;
            }
            if (id != null)
                return id;                
            return null; 
        }

        /// <summary>
        /// Runs the same path and depth query as SearchObjName but skips the cache and returns
        /// every matching id. Delete and update methods use it to find all stored copies of one
        /// name.
        /// </summary>
        private List<string> SearchObjNamesFromCloud(string objNameWithPrefix, bool useTempAssetId)
        {
            string ObjectName = objNameWithPrefix;
            string APath = ObjectName.Replace("'", "''");
            APath = APath.Replace("&", "^");
            APath = APath.Replace("  ", " ");
            int iDepthLevel = GetDepthLevel(APath);

            List<string> objNameList;
            string searchQuery = "where contains(CA_FilePath," + "'" + APath + "'" + ") and CA_DepthLevel=" + iDepthLevel;
            CDalvaVik objSearchAssetID = new CSearchAssetID(torbeTecCertificate, webProxyServer, torbeTecArchiveURL);
            objNameList = objSearchAssetID.SearchAssetIDs(new string[] { "CA_FilePath" }, searchQuery, new string[] { ObjectName }, useTempAssetId);
            return objNameList;
        }

        /// <summary>
        /// True when SearchObjName resolves the name through the cache or the cloud. A miss also
        /// leaves OBJECTNOTPRESENT in this thread's error slot.
        /// </summary>
        private Boolean IsObjectPresent(string objNameWithPrefix)
        {
            Boolean bObjFound = false;
            String sAssetID = SearchObjName(objNameWithPrefix, true);
            if (sAssetID != null)
            {
                bObjFound = true;
            }
            return bObjFound;
        }

        private void SetErrorValue(IRM_ERRORID errorId)   
        {
            // use Thread.SetNamedDataSlot instead of ThreadStaticAttribute.
            // .net thread doesn't support static data member.
            LocalDataStoreSlot slot = Thread.GetNamedDataSlot(TLS_ERRORID);
            // The value lives in a per-thread slot, so GetLastError sees it only on the same
            // thread. Only Init and GetLastError's first-call default store NOERROR, so the slot
            // keeps the most recent error set on that thread.
            Thread.SetData(slot, errorId);
        }

        private void SetErrorString(string errorIdString) 
        {  
            LocalDataStoreSlot slot = Thread.GetNamedDataSlot(TLS_ERRORIDSTRING);
            // Set together with an error code only in the CCloudException handlers; other failures
            // leave the previous message in place.
            Thread.SetData(slot, errorIdString);
        }

        // ICloudPluginLibrary implementation
        // Method will return unique account name after reading loaded certificate
        public string GetUniqueAccountName()
        {
            // Certificate name should be unique in entire portal.
            // So returning this name for unique account name 
            if (torbeTecCertificate != null)
            {
                string SubjectName = torbeTecCertificate.Subject;
                string[] syar = SubjectName.Split(new char[] { ',' });
                // Takes the text before the first comma of the Subject and drops its first three
                // characters. For the subject CN=acct01, O=Org the result is acct01.
                return syar[0].Substring("CN=".Length);
            }
            else
            {
                // Without a loaded certificate, a fixed vendor name is returned instead.
                return "TorbeTec";
            }
        }

        public void Init(string cfgXML) 
        {
            try
            {
                // ParseXML runs first because the logger, credentials, certificate, proxy and
                // cache all use the values it fills in.
                ParseXML(cfgXML);
                if (logPath.Length == 0)
                {
                    // With no LogPath configured, the log file goes in the helper's log folder.
                    logger = CLogger.CreateLogger(CHelper.Instance.GetLogFilePath() + @"\IMLog0.log");
                }
                else
                {
                    logger = CLogger.CreateLogger(logPath);
                }
                // The logger is created before any step that can throw, so the catch blocks below
                // can log certificate and proxy failures. A failure inside ParseXML leaves logger
                // null, and the handlers check for that.
                logger.logLevel = logLevel;
                // resource allocation status and security context availability status in manager is not stored, thus performing the following operations more than once should not result in hard crash. 

                SetErrorValue(IRM_ERRORID.NOERROR);
                // Create the proxy credential to be used for accessing the archive.
                proxyCredentials = new NetworkCredential(proxyUsername, proxyPwd, proxyDomain);
                // Read the certificate to be used for accessing the archive.
                torbeTecCertificate = new X509Certificate2(certificatePath, certificatePwd, X509KeyStorageFlags.MachineKeySet);
                
                if (proxyServerURL.Length != 0)
                {
                    // Create the web-proxy server to be used for accessing the archive.
		            webProxyServer = new WebProxy(proxyServerURL, true);
                    webProxyServer.Credentials = proxyCredentials;
                }
                else
                {
                    webProxyServer = null;
                }

                if (cacheEnabled)
                {
                    string relatedCachefileName;
                    if (torbeTecCertificate != null)
	                {
		                // The extension is looked up by its friendly name; the indexer returns
		                // null when the certificate has none, and the cast passes null through.
		                X509SubjectKeyIdentifierExtension X509Extensionvalue = (X509SubjectKeyIdentifierExtension)torbeTecCertificate.Extensions["Subject Key Identifier"];
                        if (X509Extensionvalue != null)
                        {
                            // The key identifier is a hex string, so the same certificate always
                            // maps to the same cache file across runs, and two configurations with
                            // one certificate share it.
                            relatedCachefileName = X509Extensionvalue.SubjectKeyIdentifier;
                        }
                        else
                        {
                            // Without a key identifier, the certificate's file name is used
                            // instead, so client.pfx gives the cache file client.pfx.cac.
                            relatedCachefileName = Path.GetFileName(certificatePath);
                        }
	                }
                    else
                    {
                        relatedCachefileName = Path.GetFileName(certificatePath);
                    }
                    // Any CacheFilePath read from the configuration is overwritten here, so the
                    // cache file always sits in the helper's cache folder.
                    cacheFilePath = CHelper.Instance.GetCacheFilePath() + "\\" + relatedCachefileName + ".cac";

                    // Initialising the Cache Manager
                    cacheService = new CacheService(cacheFilePath);
                    // The cache service must be created and initialised before any lookup, listing
                    // or delete, since those call it without a null check.
                    cacheService.Init();
                }
            }                
            catch(CryptographicException exp)
            {
                if(logger != null)
                    logger.WriteErrorLog("Certificate Error" , exp);
                // The original exception is wrapped, so callers see one exception type carrying an
                // IRM error id.
                throw new CCloudException(exp, IRM_ERRORID.CERTIFICATEERROR);
            }
            catch(Exception exp)
            {
                if(logger != null)
                    logger.WriteErrorLog("INITALIZATION Error", exp);
                throw new CCloudException(exp, IRM_ERRORID.INITALIZATION_ERROR);
            }
        }

        public void DeInit()
        {
            // cacheService exists only after a successful Init with caching on; DeInit depends on
            // that.
            cacheService.DeInit();
        }

        // DEVICES-372: Enable support for Multiple Accounts within a vendor type. 
        public IRM_ERRORID IsSameAccount(string cfgXML1, string cfgXML2, ref bool retVal)
        {
            // Reads the certificate named in each configuration and treats the two as one account
            // when both carry a Subject Key Identifier and the identifier strings are equal. If
            // either certificate lacks the extension, retVal stays false and CERTIFICATEERROR is
            // returned.
            retVal = false;
            try
            {
                string certPath1 = "";
                string certPath2 = "";
                string certPwd1 = "";
                string certPwd2 = "";
                ExtractCertificatePath(cfgXML1, ref certPath1, ref certPwd1);
                ExtractCertificatePath(cfgXML2, ref certPath2, ref certPwd2);
                // These loads use the default key storage flags, unlike Init. Any load failure
                // falls into the catch below.
                X509Certificate2 certificate1 = new X509Certificate2(certPath1, certPwd1);
                X509Certificate2 certificate2 = new X509Certificate2(certPath2, certPwd2);

                X509SubjectKeyIdentifierExtension subjKeyExtension1 = (X509SubjectKeyIdentifierExtension)certificate1.Extensions["Subject Key Identifier"];
                X509SubjectKeyIdentifierExtension subjKeyExtension2 = (X509SubjectKeyIdentifierExtension)certificate2.Extensions["Subject Key Identifier"];

                if ((subjKeyExtension1 != null) && (subjKeyExtension2 != null))
                {
                    if (subjKeyExtension1.SubjectKeyIdentifier == subjKeyExtension2.SubjectKeyIdentifier)
                    {
                        retVal = true;
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                else
                {
                    return IRM_ERRORID.CERTIFICATEERROR;
                }
                return IRM_ERRORID.NOERROR;
            }
            catch (Exception exp)
            {
                // The handler writes through logger, which exists only after Init has run.
                logger.WriteErrorLog("IsSameAccount.Exception.", exp);
                SetErrorValue(IRM_ERRORID.CERTIFICATEERROR);
                return IRM_ERRORID.CERTIFICATEERROR;
            }
        }

        public IRM_ERRORID GetLastError() 
        {
            // Slots are per thread, so a thread that never called SetErrorValue finds null here.
            LocalDataStoreSlot slot = Thread.GetNamedDataSlot(TLS_ERRORID);
            object data = Thread.GetData(slot);
            if (data == null)
            {
                // Consider case of GetLastError(), after doing NewObject (same thread)
                SetErrorValue(IRM_ERRORID.NOERROR);
                slot = Thread.GetNamedDataSlot(TLS_ERRORID);
            }
            // Unboxes the enum value that SetErrorValue stored.
            return (IRM_ERRORID)Thread.GetData(slot);
        }
        public String GetLastErrorString()
        {
            // Works like GetLastError, but the default stored for a thread with no message is the
            // empty string.
            LocalDataStoreSlot slot = Thread.GetNamedDataSlot(TLS_ERRORIDSTRING);
            object data = Thread.GetData(slot);
            if (data == null)
            {
                // Consider case of GetLastErrorString(), after doing NewObject (same thread)
                SetErrorString("");
                slot = Thread.GetNamedDataSlot(TLS_ERRORIDSTRING);
            }
            return (string)Thread.GetData(slot);
        }

        public bool IsObjectExist(string objName)
        {
	        // prepend objNamePrefix before calling IsObjectPresent
            string objNameWithPrefix = objNamePrefix + objName;
            // A missing object also leaves OBJECTNOTPRESENT in this thread's error slot.
            return IsObjectPresent(objNameWithPrefix);
        }

        public ulong GetAllObjectsSize()
        {
            try
            {
                double size = 0;
                CDalvaVik objAssetSummary = new CAssetStorageSummary(torbeTecCertificate, webProxyServer, torbeTecArchiveURL);
                // Each call asks the archive for the current used space; nothing is cached.
                size = objAssetSummary.GetUsedSpaceSize();
                // Convert.ToUInt64 rounds to the nearest integer, with ties to even, so 1536.5
                // becomes 1536; a negative value throws OverflowException.
                return Convert.ToUInt64(size);
            }
            catch (CCloudException exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// The returned handle is the new asset id, which also keys the dictionary entry. Only
        /// CCloudException is caught here, so other exception types reach the caller.
        /// </summary>
        public string CreateObject(string objName)
        {
            String sAssetId = null;
            try
            {
                // prepend 'objNamePrefix' before creating an object
                string objPath = objNamePrefix + objName;
                // The depth is computed from the prefixed path; for the name a\b.txt it is 2.
                int iDepthLevel = GetDepthLevel(objPath);

                //  Add object record space in the ObjPtrList
                CAssetObjectMetaData objMetaData = new CAssetObjectMetaData();

                // Create Asset from archive
                CDalvaVik objCreat= new CWriteAsset(torbeTecCertificate, webProxyServer, torbeTecArchiveURL);
                // ClientId carries the full prefixed path; CloseObject later uses it as the cache
                // key.
                objCreat.ClientId = objPath;

                sAssetId = objCreat.CreateAsset();

                // Both properties are set right after creation, before any data, so that path and
                // depth searches can find the asset.
                objCreat.SetAssetProperties(sAssetId, new KeyValuePair<string, object>("CA_FilePath", objPath));
                objCreat.SetAssetProperties(sAssetId, new KeyValuePair<string, object>("CA_DepthLevel", iDepthLevel));

                objMetaData.IMLib = objCreat;

                lock (this)
	            {
                    CAssetObjectMetaData AssetObj = null;
                    // If the id is already registered, the new record is not stored; the call
                    // returns null with NULLREFERENCEEXCEPTION as the thread error.
                    if (ObjPtrList.TryGetValue(sAssetId, out AssetObj))
                    {
                        SetErrorValue(IRM_ERRORID.NULLREFERENCEEXCEPTION);
                        return null; // Check for internal error
                    }
                    // Registration comes last, so any exception thrown before this line leaves no
                    // entry behind.
                    ObjPtrList.Add(sAssetId, objMetaData);
                } // unlock
                return sAssetId;
            }
            catch (CCloudException exp)
            {
                // Removes the entry only if the asset id was obtained and registered before the
                // failure.
                if (sAssetId != null)
                {
                    lock (this)
                    {
                        if (ObjPtrList.ContainsKey(sAssetId))
                        {
                            ObjPtrList.Remove(sAssetId);
                        }
                    }
                }
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return null;
            }
        }

        public IRM_ERRORID WriteObject(string objHandle, ref byte[] buffer, long size)
        {
            try
            {
                CAssetObjectMetaData AssetObject = null;
                lock (this)
                {
                    // Only the lookup runs under the lock; the upload runs outside it, so other
                    // handles are not blocked.
                    ObjPtrList.TryGetValue(objHandle, out AssetObject);
                }

                if (AssetObject != null && AssetObject.IMLib != null)
                {
                    // The whole buffer is written in one call at offset 0, using the size given by
                    // the caller.
                    AssetObject.IMLib.WriteAsset(0, ref buffer, size);
                    /* DEVICES: Bug: 31620:
                   * In spite of Uploading to cloud has failed for some reason,
                   *  then cached object should not have any entry.
                      Below exception catch removing cached buffer.
                    */
                }
                else
                {
                    SetErrorValue(IRM_ERRORID.INVALIDHANDLE);
                    return IRM_ERRORID.INVALIDHANDLE;
                }
            }
            catch (CCloudException exp)
            {
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                // Clean up even though assets in IM are deleted. 
                lock (this)
                {
                    // After a failed write the handle is dropped, so later calls on it return
                    // INVALIDHANDLE, and its cache entries are removed so the name is not recorded
                    // for an upload that failed.
                    ObjPtrList.Remove(objHandle);
                }
                cacheService.DeleteFromCacheByObjId(objHandle);
                return exp.ErrorValue.ErrorId;
            }
            return IRM_ERRORID.NOERROR;
        }

        public IRM_ERRORID SetObjectMetaData(string objHandle, KeyValuePair<string, object> metaData)
        {
            try
            {
                CAssetObjectMetaData AssetObject = null;
                lock (this)
                {
                    ObjPtrList.TryGetValue(objHandle, out AssetObject);
                }

                if (AssetObject != null && AssetObject.IMLib != null)
                {
                    // The property is attached to the open asset through the instance that created
                    // or opened it.
                    AssetObject.IMLib.SetAssetProperties(objHandle, metaData);
                }
                else
                {
                    SetErrorValue(IRM_ERRORID.INVALIDHANDLE);
                    return IRM_ERRORID.INVALIDHANDLE;
                }
            }
            catch (CCloudException exp)
            {
                if (objHandle != null)
                {
                    lock (this)
                    {
                        // On failure the handle is dropped, so the write that follows in
                        // WriteObject returns INVALIDHANDLE.
                        ObjPtrList.Remove(objHandle);
                    }
                }
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return exp.ErrorValue.ErrorId;
            }
            return IRM_ERRORID.NOERROR;
        }

        /// <summary>
        /// A null handle sets the error code and message and then throws, instead of returning a
        /// code.
        /// </summary>
        public IRM_ERRORID CloseObject(string objHandle)
	    {
            if (objHandle == null)
            {
                SetErrorValue(IRM_ERRORID.NULLREFERENCEEXCEPTION);
                SetErrorString("Null Pointer exception"); 
                throw new NullReferenceException();
            }
            try
            {
                {
                    CAssetObjectMetaData AssetObject = null;
                    lock (this)
                    {
                        ObjPtrList.TryGetValue(objHandle, out AssetObject);
                    }

                    if (AssetObject != null && AssetObject.IMLib != null)
                    {
                        // The cache entry is written only after a successful commit, so the cache
                        // records only committed assets.
                        AssetObject.IMLib.CommitAsset();

                        if (cacheEnabled && AssetObject.bStoreInCache)        
                        {
                            // Records the prefixed path against the asset id, marked
                            // CREATION_COMPLETE; SearchObjName can then resolve this name from the
                            // cache.
                            cacheService.WriteToCache(AssetObject.IMLib.ClientId, AssetObject.IMLib.AssetId, CACHESERVICE_FLAGS.CREATION_COMPLETE);
                        }
                    }
                    else
                    {
                        SetErrorValue(IRM_ERRORID.INVALIDHANDLE);
                        return IRM_ERRORID.INVALIDHANDLE;
                    }
                }
            }
            catch (CCloudException exp)
            {
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                // Clean up even though assets in IM are deleted. 
                if (cacheEnabled)
                {
                    // The cache entry is removed so a failed commit is not recorded as a stored
                    // name.
                    cacheService.DeleteFromCacheByObjId(objHandle);
                }
                return exp.ErrorValue.ErrorId;
            }
            finally
            {
                lock (this)
                {
                    // Runs on every path, including INVALIDHANDLE and the error return, so a
                    // handle can be closed only once; any later use of it returns INVALIDHANDLE.
                    ObjPtrList.Remove(objHandle);
                }
            }
            return IRM_ERRORID.NOERROR;
	    }

        /// <summary>
        /// Runs create, metadata, write and close in that order and returns the asset id, or null
        /// with the error left in this thread's slots.
        /// </summary>
        public string WriteObject(string objName, ref byte[] buffer, long size, MetaDataList metaData)
        {
            DateTime dtTime = DateTime.Now;

            try
            {
                string objHandle = CreateObject(objName);
                if (objHandle != null)
                {
                    IRM_ERRORID errorId = IRM_ERRORID.NOERROR;
                    if (metaData != null)
                    {
                        foreach (KeyValuePair<string, object> kvp in metaData.metaDataList)
                        {
                            // Results are ignored. A failed property drops the handle, so the
                            // WriteObject call below then returns INVALIDHANDLE and this method
                            // returns null.
                            SetObjectMetaData(objHandle, kvp);
                        }
                    }
                    errorId = WriteObject(objHandle, ref buffer, size);
                    if (errorId == IRM_ERRORID.NOERROR)
                    {
                        // The id has to be read before CloseObject, because closing removes the
                        // handle and GetAssetID would then return null.
                        String sAssetID = GetAssetID(objHandle);
                        errorId = CloseObject(objHandle);
                        if (errorId != IRM_ERRORID.NOERROR)
                            return null;
                        // Logs elapsed time through logger, which exists only after Init.
                        logger.WriteDebugLog("TimeTaken: " + (DateTime.Now - dtTime).ToString());
                        return sAssetID;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (CCloudException exp)
            {
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return null;
            }
        }

        /// <summary>
        /// Opens by asset id, reads the requested range, collects the named properties and closes
        /// the handle. A property whose value is null is left out of the result rather than failing
        /// the call.
        /// </summary>
        public MetaDataList ReadObjectByHandle(string objHandle, ref byte[] buffer, long offset, ref long size, string[] metaData)
        {
            IRM_ERRORID errorId;
            MetaDataList metaDataOutput = new MetaDataList();
            string objPtr = OpenObjectByHandle(objHandle);
            if (objPtr != null)
            {
                // A failed read needs no close, because ReadObject has already removed the handle
                // or it was never registered.
                errorId = ReadObject(objPtr, ref buffer, offset, ref size);
                if (errorId == IRM_ERRORID.NOERROR)
                {
                    if (metaData != null)
                    {
                        for (int i = 0; i < metaData.Length; ++i)
                        {
                            object valueObj = GetObjectMetaData(objPtr, metaData[i]);
                            if (valueObj != null)
                            {
                                metaDataOutput.metaDataList. Add (new KeyValuePair <string, object> (metaData[i], valueObj));
                            }
                        }
                    }
                    // The close result is ignored, so a commit failure here still returns the
                    // collected metadata.
                    CloseObject(objPtr);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
            return metaDataOutput;
        }

		/// <summary>
		/// Same sequence as ReadObjectByHandle, but the name is first resolved through the cache or
		/// a cloud search in OpenObject.
		/// </summary>
		public MetaDataList ReadObjectByName(string objName, ref byte[] buffer, long offset, ref long size, string[] metaData)
		{
            IRM_ERRORID errorId;
            MetaDataList metaDataOutput = new MetaDataList();
            string objPtr = OpenObject(objName);
            if (objPtr != null)
            {
                errorId = ReadObject (objPtr, ref buffer, offset, ref size);
                if (errorId == IRM_ERRORID.NOERROR)
                {
                    if (metaData != null)
                    {
                        for (int i = 0; i < metaData.Length; ++i)
                        {
                            object valueObj = GetObjectMetaData(objPtr, metaData[i]);
                            if (valueObj != null)
                            {
                                metaDataOutput.metaDataList. Add (new KeyValuePair <string, object> (metaData[i], valueObj));
                            }
                        }
                    }
                    CloseObject(objPtr);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
            return metaDataOutput;
		}

        /// <summary>
        /// Resolves the name to an id through SearchObjName, opens the asset in read mode and
        /// registers it under the handle that GetAsset returns. Returns null when the name is not
        /// found, when the same handle is already open, or on a cloud error.
        /// </summary>
        public string OpenObject(string objName)
        {
            string filehandle = null;

            try
            {
                string objNameWithPrefix = objNamePrefix + objName;
                string sAssetID;
                sAssetID = SearchObjName(objNameWithPrefix, true);

                if (sAssetID == null)
                {
                    return null;
                }

                // Create an objAssetRead of type CIMLibrary which acts as FSD interface.              
                CAssetObjectMetaData objAssetMetaData = new CAssetObjectMetaData();
                CDalvaVik objAssetRead = new CReadAsset(torbeTecCertificate, webProxyServer, torbeTecArchiveURL);
                objAssetRead.ClientId = objNameWithPrefix;
                objAssetRead.OperationMode = OPERATIONMODE.READMODE;

                filehandle = objAssetRead.GetAsset(sAssetID);
                objAssetMetaData.IMLib = objAssetRead;

                lock (this)
                {
                    CAssetObjectMetaData AssetObj = null;
                    // Because entries are keyed by handle, the same asset cannot be open twice at
                    // once; a second open returns null and sets no error code.
                    if (!ObjPtrList.TryGetValue(filehandle, out AssetObj))
                    {
                        ObjPtrList.Add(filehandle, objAssetMetaData);
                    }
                    else
                    {
                        // Asset handle already exists.
                        return null;
                    }
                } // unlock 
                return filehandle;
            }
            catch (CCloudException exp)
            {
                if (filehandle != null)
                {
                    lock (this)
                    {
                        if (ObjPtrList.ContainsKey(filehandle))
                        {
                            ObjPtrList.Remove(filehandle);
                        }
                    }
                }
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return null;
            }
        }

        // To retrieve object Metadata in EnumFiles(). When deleted, Exception induced to delete the cached object.
        // This caching is not required, so create a method without client name and app.config file access
        private string OpenObjectByHandle(string objHandle)
        {
            string filehandle = null;
            try
            {
                // Create an objAssetRead of type CIMLibrary which acts as FSD interface.

                CAssetObjectMetaData objAssetMetaData = new CAssetObjectMetaData();
                CDalvaVik objAssetRead = new CReadAsset(torbeTecCertificate, webProxyServer, torbeTecArchiveURL);
                
                // objHandle is used directly as the asset id, with no name lookup; no ClientId or
                // operation mode is set on the reader.
                filehandle = objAssetRead.GetAsset(objHandle);
                objAssetMetaData.IMLib = objAssetRead;        

                if (filehandle != null)
                {
                    lock (this)
                    {
                        // Unlike OpenObject, an already open handle makes Dictionary.Add throw
                        // ArgumentException, which the CCloudException handler below does not
                        // catch.
                        ObjPtrList.Add(filehandle, objAssetMetaData);
                    }
                }
                return filehandle;
            }
            catch (CCloudException exp)
            {
                if (filehandle != null)
                {
                    lock (this)
                    {
                        if (ObjPtrList.ContainsKey(filehandle))
                        {
                            ObjPtrList.Remove(filehandle);
                        }
                    }
                }
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return null;
            }
        }

        public IRM_ERRORID ReadObject(string objHandle, ref byte[] buffer, long offset, ref long size )
	    {
            try
            {
                CAssetObjectMetaData AssetObject = null;
                lock (this)
                {
                    ObjPtrList.TryGetValue(objHandle, out AssetObject);
                }

                if (AssetObject != null && AssetObject.IMLib != null)
                {
                    // Reads into buffer starting at offset; both buffer and size are passed by
                    // reference to the reader.
                    AssetObject.IMLib.ReadAssetContent(objHandle, ref buffer, offset, ref size);
                }
                else
                {
                    SetErrorValue(IRM_ERRORID.INVALIDHANDLE);
                    return IRM_ERRORID.INVALIDHANDLE;
                }
            }
            catch (CCloudException exp)
            {
                if (objHandle != null)
                {
                    lock (this)
                    {
                        // On failure the handle is dropped, so the caller must not close it again
                        // to clean up.
                        ObjPtrList.Remove(objHandle);
                    }
                }
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return exp.ErrorValue.ErrorId;
            }
            return IRM_ERRORID.NOERROR;
		}

		/// <summary>
		/// Returns one property of an open asset. null means an unknown handle (INVALIDHANDLE), a
		/// failure (the handle is dropped), or whatever the reader returns for the name.
		/// </summary>
		public object GetObjectMetaData(string objHandle, string metaDataName)
		{
            try
            {
                CAssetObjectMetaData AssetObject = null;
                lock (this)
                {
                    ObjPtrList.TryGetValue(objHandle, out AssetObject);
                }

                if (AssetObject != null && AssetObject.IMLib != null)
                {
                    return AssetObject.IMLib.GetAssetProperties(objHandle, metaDataName);
                }
                else
                {
                    SetErrorValue(IRM_ERRORID.INVALIDHANDLE);
                    return null;
                }
            }
            catch (CCloudException exp)
            {
                if (objHandle != null)
                {
                    lock (this)
                    {
                        ObjPtrList.Remove(objHandle);
                    }
                }
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return null;
            }
		}

		public IRM_ERRORID DeleteObjectByName(string objName)
		{
            try
            {
                string objNameWithPrefix = objNamePrefix + objName;
                // Resolves the name through the cache first, then the cloud.
                string sAssetID = SearchObjName(objNameWithPrefix, true);
                if (sAssetID == null)
                {
                    // This code overwrites the OBJECTNOTPRESENT that the search just stored.
                    SetErrorValue(IRM_ERRORID.OBJECTALREADYDELETED);
                    return IRM_ERRORID.OBJECTALREADYDELETED;
                }

                 // Create an objAssetDelete of type CIMLibrary which acts as FSD interface.
                CDalvaVik objDelete = new CDeleteAsset(torbeTecCertificate, webProxyServer, torbeTecArchiveURL);
                // ClientId here is the name without the root prefix, unlike CreateObject and
                // OpenObject. No cache entry is changed by this delete.
                objDelete.ClientId = objName;
                objDelete.DeleteAsset(sAssetID);
            }
            catch (CCloudException exp)
            {
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return exp.ErrorValue.ErrorId;
            }
			return IRM_ERRORID.NOERROR;
		}

        public IRM_ERRORID DeleteObjectByHandle(string objHandle)
        {
            try
            {
                // Deletes by asset id with no name lookup. The dictionary and the cache are left
                // unchanged, so an open handle with this id stays registered.
                CDalvaVik objDelete = new CDeleteAsset(torbeTecCertificate, webProxyServer, torbeTecArchiveURL);
                // objName is not inserted while invoking constructor for CDeleteAsset
                objDelete.DeleteAsset(objHandle);
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException exp)
            {
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return exp.ErrorValue.ErrorId;
            }
        }

        public IRM_ERRORID DeleteObjectByHandle(string[] objHandle)
        {
            try
            {
                // The whole array goes in one delete request; GetPluginCapabilities reports 1024
                // as the number of objects per request.
                CDalvaVik objDelete = new CDeleteAsset(torbeTecCertificate, webProxyServer, torbeTecArchiveURL);
                objDelete.DeleteAsset(objHandle);
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException exp)
            {
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return exp.ErrorValue.ErrorId;
            }
        }

        /// <summary>
        /// Adds names created in the cache, then names from the cloud, and removes names deleted in
        /// the cache last, so a cache deletion hides a name the cloud still returns. For cloud
        /// {a,b}, created {c} and deleted {b}, the result is {a,c} in sorted order. Each value is
        /// an empty MetaDataList.
        /// </summary>
        private void MergeSearchResults(ref SortedDictionary<string, MetaDataList> SubObjList, List<String> subObjNameFromCloud, List<String> subObjNameCreatedFromCache, List<String> subObjNameDeletedFromCache)
        {
            for (int i = 0; i < subObjNameCreatedFromCache.Count; i++)
            {
                string cachedObjName = subObjNameCreatedFromCache[i];
                MetaDataList metaData = new MetaDataList();

                if (SubObjList.ContainsKey(cachedObjName) == false)
                {
                    SubObjList.Add(cachedObjName, metaData);
                }
            }

            for (int j = 0; j < subObjNameFromCloud.Count; j++)
            {
                string subObjName = subObjNameFromCloud[j];
                MetaDataList metaData = new MetaDataList();

                if (SubObjList.ContainsKey(subObjName) == false)
                {
                    SubObjList.Add(subObjName, metaData);
                }
            }

            for (int k = 0; k < subObjNameDeletedFromCache.Count; k++)
            {
                string cachedObjName = subObjNameDeletedFromCache[k];

                if (SubObjList.ContainsKey(cachedObjName) == true)
                {
                    SubObjList.Remove(cachedObjName);
                }
            }
        }

        /// <summary>
        /// For objName dir\*, the query string is \\CAROOT\dir\* with depth 2, the parent
        /// \\CAROOT\dir is used for the cache read, and only cloud paths starting with
        /// \\CAROOT\dir\ are kept, with the prefix removed as in dir\x.txt. Returns null on a
        /// failed search or an exception.
        /// </summary>
        public SortedDictionary<string, MetaDataList> GetObjectSubList(string objName)            
        {
            // create a List<string> to store all objnames and sort Algo applies

            List<string> objNameList;
            string openQuery;
            int iDepthLevel;
            string queryString;
            CSearchAsset objClass;
            string subObjFilePath;
            try
            {
                objNameList = new List<string>();
                List<string> subObjNameCreatedFromCache = new List<string>();
                List<string> subObjNameDeletedFromCache = new List<string>();
                queryString = objNamePrefix + objName;
               
                iDepthLevel = GetDepthLevel(queryString);

                int lastSlashPos;
                lastSlashPos = queryString.LastIndexOf('\\');
                // Cuts at the last backslash to get the parent folder; a name with no backslash
                // cuts inside the prefix.
                string Aobjname = queryString.Substring(0, lastSlashPos);
                
                string APath = Aobjname.Replace("'", "''");
                APath = APath.Replace("&", "^");
                APath = APath.Replace("  ", " ");
                /* Read objects from the Cache only from the specified path to the depth-level of one*/
                if (cacheEnabled)
                {
                    cacheService.ReadSubObjectFromCache(Aobjname, ref subObjNameCreatedFromCache, ref subObjNameDeletedFromCache);        
                }
                // The wildcard is added after escaping, so the cache read above receives the
                // parent path without escapes.
                APath = APath + @"\*";
                subObjFilePath = "contains(CA_FilePath," + "'" + APath + "'" + ")  and CA_DepthLevel=" + iDepthLevel;
                
                // BulkSearch for files in CI
                objClass = new CSearchAsset(torbeTecCertificate, webProxyServer, torbeTecArchiveURL);
                objClass.Search(new string[] { "CA_FilePath" }, subObjFilePath);

                // The status is compared without regard to case; anything other than SUCCESS logs
                // the status and code and returns null with PROVIDERERROR.
                if (String.Compare(objClass.SearchStatus, "SUCCESS", true) != 0)
                {
                    logger.WriteDebugLog("GetObjectSubList: BulkSearch. Status: " + objClass.SearchStatus + " ErrorCode: " + objClass.LastIRMErrorCode);
                    SetErrorValue(IRM_ERRORID.PROVIDERERROR);
                    return null;
                }

                /* objClass.GetSearchResultTotalCount() will return all objects, all objects in the specified path */
                if (objClass.GetSearchResultTotalCount() > 0)
                {
                    // Bug: 28659
                    while (objClass.MoveNext())
                    {
                        openQuery = Convert.ToString(objClass.GetColumnValue("CA_FilePath"));
                        // Drops the final character of the query string, for example the * in
                        // dir\*, and keeps only results under that folder prefix.
                        if (openQuery.StartsWith(queryString.Substring(0, queryString.Length - 1)))
                        {
                            // Stores names without the root prefix, in the same form callers pass
                            // in.
                            objNameList.Add(openQuery.Substring(objNamePrefix.Length));
                        }
                    }
                }

                SortedDictionary<string, MetaDataList> SubObjList = new SortedDictionary<string, MetaDataList>();
                MergeSearchResults(ref SubObjList, objNameList, subObjNameCreatedFromCache, subObjNameDeletedFromCache);

                return SubObjList;
            }
            catch (CCloudException exp)
            {
                logger.WriteErrorLog("GetObjectSubList: Issue", exp);
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return null;
            }
	        catch (Exception exp)
            {
                logger.WriteErrorLog("GetObjectSubList: Issue", exp);
                SetErrorValue(IRM_ERRORID.UNKNOWN_ERROR);
                return null;
            }
	    }// end of GetObjectSubList() 
	
        public string CreateCachedObject( string objName)
        {
            string objNameWithPrefix;
            try
            {
                objNameWithPrefix = objNamePrefix + objName;

                // Refuses to create a name that already resolves through the cache or the cloud.
                // The thrown OBJECTPRESENT is caught just below and turned into a null return. A
                // miss leaves OBJECTNOTPRESENT in this thread's slot, and nothing here resets it.
                if (IsObjectPresent(objNameWithPrefix))
                {
                    throw new CCloudException(IRM_ERRORID.OBJECTPRESENT);
                }
                string newObjectHandle = CreateObject(objName);
                if (newObjectHandle == null)
                {
                    return null;
                }
                CAssetObjectMetaData AssetObject = null;

                lock (this)
                {
                    ObjPtrList.TryGetValue(newObjectHandle, out AssetObject);
                }
                if (AssetObject != null)
                {
                    // Marks the handle so that a successful CloseObject writes the name and asset
                    // id to the cache.
                    AssetObject.bStoreInCache = true;
                }
                return newObjectHandle;
            }
            catch (CCloudException exp)
            {
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return null;
            }
        }

        public IRM_ERRORID DeleteCachedObjectByName(string objName)
        {
            try
            {
                string objNameWithPrefix = objNamePrefix + objName;

                /* Create an objAssetDelete of type CIMLibrary which acts as FSD interface.*/
                CDalvaVik objAssetDelete = new CDeleteAsset(torbeTecCertificate, webProxyServer, torbeTecArchiveURL);
                objAssetDelete.ClientId = objName;

                if (cacheEnabled)
                {
                    // When the cache holds ids for the name, it returns them; each is deleted from
                    // the cloud, and then every other stored copy of the name found by a cloud
                    // search is deleted one by one, with those results ignored.
                    List<string> objHandle = cacheService.DeleteFromCache(objNameWithPrefix);
                    if (objHandle != null && objHandle.Count != 0)
                    {
                        foreach (String handle in objHandle)
                        {
                            objAssetDelete.DeleteAsset(handle);
                        }

                        // Need for CloudFileManager to generate all FileHandles based on objName, so get all asset id.
                        List <string> allAssetIDs = SearchObjNamesFromCloud(objNameWithPrefix, false);                        
                        // List.Remove takes out only the first match, so for cached [A] and cloud
                        // [A,B] only B is deleted in the loop.
                        allAssetIDs.Remove(objHandle[0]);
                        foreach (String assetID in allAssetIDs)
                        {
                            DeleteObjectByHandle(assetID);
                        }
                        return IRM_ERRORID.NOERROR; 
                    }

                    // When cache has no object present, call DeleteObjectByName if present in CI.
                    String sAssetID = SearchObjName(objNameWithPrefix, false);
                    if (sAssetID != null)
                    {
                        try
                        {
                            objAssetDelete.DeleteAsset(sAssetID);
                            cacheService.AppendToCache(objNameWithPrefix, sAssetID, CACHESERVICE_FLAGS.DELETION);

                            // Need for CloudFileManager to generate all FileHandles based on objName, so get all asset id.
                            List <string> allAssetIDs = SearchObjNamesFromCloud(objNameWithPrefix, false);

                            allAssetIDs.Remove(sAssetID);
                            foreach (String assetID in allAssetIDs)
                            {
                                DeleteObjectByHandle(assetID);
                            }
                        }
                        catch (CCloudException exp)
                        {
                            // A delete that reports the object is already gone still appends the
                            // DELETION marker; any other error is rethrown to the outer handler.
                            // If neither the cache nor the cloud knows the name, NOERROR is
                            // returned.
                            if ((IRM_ERRORID.OBJECTNOTPRESENT == exp.ErrorValue.ErrorId) || (IRM_ERRORID.OBJECTNOTPRESENT_IN_CLOUD == exp.ErrorValue.ErrorId))
                            {
                                cacheService.AppendToCache(objNameWithPrefix, sAssetID, CACHESERVICE_FLAGS.DELETION);
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                }
            }
            catch (CCloudException exp)
            {
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return exp.ErrorValue.ErrorId;
            }
            return IRM_ERRORID.NOERROR;
        }// end of delete

        public IRM_ERRORID DeleteCachedObjectByHandle(string objHandle, string objName)
        {
            try
            {
                // Removes the handle's cache entries and deletes the asset. Errors return a code
                // without updating this thread's error slots.
                CDalvaVik objAssetDelete = new CDeleteAsset(torbeTecCertificate, webProxyServer, torbeTecArchiveURL);
                if (cacheEnabled == true)
                {
                    List<string> objHandleList = cacheService.DeleteFromCacheByObjId(objHandle);
                    if (objHandle != null)
                    {
                        objAssetDelete.DeleteAsset(objHandle);
                    }

                    // If the cache had no entry for this handle, a DELETION marker is appended
                    // under the prefixed name so listings hide it.
                    if (objHandleList == null || objHandleList.Count == 0)
                    {
                        string objNameWithPrefix = objNamePrefix + objName;
                        cacheService.AppendToCache(objNameWithPrefix, objHandle, CACHESERVICE_FLAGS.DELETION);
                    }
                }
            }
            catch (CCloudException exp)
            {
                return exp.ErrorValue.ErrorId;
            }

            return IRM_ERRORID.NOERROR;
        }// end of DeleteCachedObjectByHandle

        public string WriteCachedObject(string objName, ref byte[] buffer, long size, MetaDataList metaData)
        {
            try
            {
                // Uses CreateCachedObject, so an existing name is refused and a successful close
                // records the asset in the cache.
                string objHandle = CreateCachedObject(objName);
                if (objHandle != null)
                {
                    if (metaData != null)
                    {
                        foreach (KeyValuePair<string, object> kvp in metaData.metaDataList)
                        {
                            SetObjectMetaData(objHandle, kvp);
                        }
                    }
                    // If a metadata call above dropped the handle, this returns INVALIDHANDLE.
                    IRM_ERRORID errorId = WriteObject(objHandle, ref buffer, size);
                    if (errorId == IRM_ERRORID.NOERROR)
                    {
                        String sAssetID = GetAssetID(objHandle);
                        errorId = CloseObject(objHandle);
                        if (errorId != IRM_ERRORID.NOERROR)
                            return null;
                        return sAssetID;
                    }
                    else
                    {
                        return null; // handle not required to delete in cache manager as closeObject does the same.
                    }
                }
                return null;
            }
            catch (CCloudException exp)
            {
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return null;
            }
        }

        /// <summary>
        /// Writes the new copy first, then records it in the cache, then deletes older copies. A
        /// failed write therefore leaves the existing copies and the cache entry unchanged.
        /// </summary>
        public IRM_ERRORID UpdateCachedObjectByName(string objName, ref byte[] buffer, long size, MetaDataList metaDataList)
        {
            string objHandle = null;
            try
            {
                // This write goes through plain CreateObject, so CloseObject does not touch the
                // cache, and the read below still sees the previous id.
                objHandle = WriteObject(objName, ref buffer, size, metaDataList);
                if (objHandle == null)
                {
                    // Returns the code the failing step stored in this thread's slot.
                    return GetLastError();
                }

                string objFilePath = "";
                int iRet = 0;
                if (cacheEnabled)
                {
                    string objNameWithPrefix = objNamePrefix + objName;
                    iRet = cacheService.ReadFromCache(objNameWithPrefix, ref objFilePath);
                    // The new id replaces the old one in the cache before the old asset is
                    // deleted.
                    cacheService.WriteToCache(objNameWithPrefix, objHandle, CACHESERVICE_FLAGS.CREATION_COMPLETE);
                }

                if (iRet != -1 && objFilePath != null && objFilePath.Length > 0)
                {
                    // Only the single id the cache held is deleted, and its result is ignored.
                    DeleteObjectByHandle(objFilePath);
                }
                else
                {
                    // Need for CloudFileManager to generate all FileHandles based on objName, so search cloud. If Cache not enabled, also comes here. Consider case of two instance running, client "A" caches "1kscscs", client "B" does same.
                    string objNameWithPrefix = objNamePrefix + objName;
                    List<string> objHandleList = SearchObjNamesFromCloud(objNameWithPrefix, false);
                    // Removes the new copy's id so that only older copies of the name are deleted.
                    objHandleList.Remove(objHandle);
                    foreach (String object_Handle in objHandleList)
                    {
                        DeleteObjectByHandle(object_Handle);
                    }
                }
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException exp)
            {
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return exp.ErrorValue.ErrorId;
            }
        }

        /// <summary>
        /// Writes a new copy under objName and, when oldObjectHandle is not empty, deletes the old
        /// asset, ignoring the result of that delete. The cache is not touched. A null
        /// oldObjectHandle throws NullReferenceException, which the catch below does not handle.
        /// </summary>
        public IRM_ERRORID UpdateObject(string oldObjectHandle, string objName, ref byte[] buffer, long size, MetaDataList metaDataList, ref string newObjectHandle)
        {
            IRM_ERRORID returnValue = IRM_ERRORID.NOERROR;

            try
            {
                newObjectHandle = WriteObject(objName, ref buffer, size, metaDataList);
                if (newObjectHandle == null)
                {
                    return GetLastError();
                }
                if (oldObjectHandle.Length > 0)
                {
                    DeleteObjectByHandle(oldObjectHandle);
                }
                return returnValue;
            }
            catch (CCloudException exp)
            {
                newObjectHandle = null;
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return exp.ErrorValue.ErrorId;
            }
        }

        /// <summary>
        /// Works like UpdateCachedObjectByName, but also deletes the caller's handle when it
        /// differs from the id the cache held.
        /// </summary>
        public IRM_ERRORID UpdateCachedObjectByHandle(string objHandle, string objName, ref byte[] buffer, long size, MetaDataList metaDataList)
        {
            IRM_ERRORID returnValue = IRM_ERRORID.NOERROR;
            string updatedHandle = null;

            try
            {
                updatedHandle = WriteObject(objName, ref buffer, size, metaDataList);
                if (updatedHandle == null)
                {
                    return GetLastError();
                }

                string objFilePath = "";
                int iRet = 0;
                if (cacheEnabled)
                {
                    string objNameWithPrefix = objNamePrefix + objName;
                    iRet = cacheService.ReadFromCache(objNameWithPrefix, ref objFilePath);
                    // Records the new id under the prefixed name before any delete runs.
                    cacheService.WriteToCache(objNameWithPrefix, updatedHandle, CACHESERVICE_FLAGS.CREATION_COMPLETE);
                }

                if (iRet != -1 && objFilePath != null && objFilePath.Length > 0)
                {
                    if (objHandle != objFilePath)    // For test case, passing same ObjHandle.
                    {
                        DeleteObjectByHandle(objHandle);
                    }
                    DeleteObjectByHandle(objFilePath);
                }
                else
                {
                    // Need for CloudFileManager to generate all FileHandles based on objName, so search cloud. If Cache not enabled, also comes here. Consider case of two instance running, client "A" caches "1kscscs", client "B" does same.
                    string objNameWithPrefix = objNamePrefix + objName;
                    List<string> objHandleList = SearchObjNamesFromCloud(objNameWithPrefix, false);
                    objHandleList.Remove(updatedHandle);
                    foreach (String object_Handle in objHandleList)
                    {
                        DeleteObjectByHandle(object_Handle);
                    }
                }

                return returnValue;
            }
            catch (CCloudException exp)
            {
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return exp.ErrorValue.ErrorId;
            }
            finally
	        {
		        // Runs on every exit once a new copy exists, including error returns, and writes a
		        // second cache entry keyed by the name without the root prefix. For dir\f, the
		        // cache then holds both \\CAROOT\dir\f and dir\f pointing to the new id.
		        if(updatedHandle != null && cacheEnabled)
		        {
			        cacheService.WriteToCache(objName, updatedHandle, CACHESERVICE_FLAGS.CREATION_COMPLETE);
                }
	        }
        }

        /// <summary>
        /// Returns every property of an open asset, or null with INVALIDHANDLE or the cloud error;
        /// a cloud failure also drops the handle.
        /// </summary>
        public MetaDataList GetObjectMetaData(string objHandle)
        {
            try
            {
                CAssetObjectMetaData AssetObject = null;
                lock (this)
                {
                    ObjPtrList.TryGetValue(objHandle, out AssetObject);
                }

                if (AssetObject != null && AssetObject.IMLib != null)
                {
                    return AssetObject.IMLib.GetAssetProperties(objHandle);
                }
                else
                {
                    SetErrorValue(IRM_ERRORID.INVALIDHANDLE);
                    return null;
                }
            }
            catch (CCloudException exp)
            {
                if (objHandle != null)
                {
                    lock (this)
                    {
                        ObjPtrList.Remove(objHandle);
                    }
                }
                SetErrorValue(exp.ErrorValue.ErrorId);
                SetErrorString(exp.ErrorValue.ErrorMsg);
                return null;
            }
        }

        public IRM_ERRORID CheckConnectivity()
	    {
            IRM_ERRORID IRMErrorID = IRM_ERRORID.NOERROR;
            try 
            {
                double Size = 0;
                CDalvaVik IMLibrary = new CAssetStorageSummary(torbeTecCertificate, webProxyServer, torbeTecArchiveURL);
                // A used-space request serves as the connectivity probe; only its success or its
                // CCloudException code matters, and the size is discarded.
                Size = IMLibrary.GetUsedSpaceSize(); 
            } 
            catch (CCloudException e) 
            {
                // The code is returned without updating this thread's error slots; exceptions of
                // other types reach the caller.
                IRMErrorID = e.ErrorValue.ErrorId;
            }
            return IRMErrorID;
	    }

       /// <summary>
       /// Writes a new copy, then deletes the asset given by objHandle, ignoring that delete's
       /// result, and returns the new id. The cache is not touched.
       /// </summary>
       public string UpdateObjectByHandle(string objHandle, string objName, ref byte[] buffer, long size, MetaDataList metaDataList)
       {
           string newObjectHandle = null;

           try
           {
               newObjectHandle = WriteObject(objName, ref buffer, size, metaDataList);
               if (newObjectHandle == null)
               {
                   return null;
               }

               DeleteObjectByHandle(objHandle);
               return newObjectHandle;
           }
           catch (CCloudException exp)
           {
               SetErrorValue(exp.ErrorValue.ErrorId);
               SetErrorString(exp.ErrorValue.ErrorMsg);
               return null;
           }
       }
        
        public void GetDefaultObjectSizeRange(ref long minValue, ref long defaultValue, ref long maxValue)
        {
            // The values are fixed and in bytes: 2^10, 2^20 and 2^32; nothing here reads them from
            // the configuration.
            minValue = 1024;           // 1K         
            defaultValue = 1048576;    // 1MB
            maxValue = 4294967296;     // 4GB
        }

        public String GetAssetID(string objHandle)
        {
            CAssetObjectMetaData AssetObject = null;
            lock (this)
            {
                ObjPtrList.TryGetValue(objHandle, out AssetObject);
            }

            if (AssetObject != null && AssetObject.IMLib != null)
            {
                // Valid only while the handle is open; after CloseObject the entry is gone and
                // this returns null with INVALIDHANDLE.
                return AssetObject.IMLib.AssetId;
            }
            else
            {
                SetErrorValue(IRM_ERRORID.INVALIDHANDLE);
                return null;
            }
        }
        
        public IRM_ERRORID GetPluginCapabilities(ref CIRMPluginCapabilities cldPluginCapabilities)
        {
            // Only this one field is filled in; it matches the batch size the array overload of
            // DeleteObjectByHandle sends in one request.
            cldPluginCapabilities.NoOfObjectsCanBeDeletedAtOneRequest = 1024;
            return IRM_ERRORID.NOERROR;
        }
    }
}

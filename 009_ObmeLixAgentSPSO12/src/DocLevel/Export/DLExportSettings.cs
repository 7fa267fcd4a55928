/*
 * Holds export options and the list of objects to export. AddExportObject rules that a whole-site
 * or root-web export must be the only object, and that no two objects share a Url. Null and empty
 * Urls both use the key "", so only one such object can be added. RemoveExportObject always resets
 * both export-wide flags. SPTemplatePath is built from SPWebServerExt12Path on first read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using ObmeLix.Agent.SPSO12;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    public class DLExportSettings
    {
        private string m_fileLocation;
        private string m_SPWebServerExt12Path;
        private string m_SPTemplatePath;
        private SqlConnInfo m_sqlConnInfo;
        private Guid m_siteId;
        private bool m_excludeDependency;
        private bool m_exportPublicSchema;

        private DLIncludeVersions m_includeVersions;
        private DLIncludeSecurity m_includeSecurity;

        private List<DLExportObject> m_exportObjects;
        private bool m_exportEntireSite;
        private bool m_exportRootWeb;
        private string m_siteCompleteUrl;
        private int m_maxManifestFileSizeInMB;

        private string m_logFile;
        
        private string m_webVirtualDirRoot;
        private bool m_ignoreWebPartsInRequirement;
        private bool m_fixPotenticalError;

        // to make sure the export objects are different
        private ListDictionary m_objUrlDict;
        /// <summary>
        /// By default the public schema is exported and every other flag is false;
        /// MaxManifestFileSizeInMB starts at 0.
        /// </summary>
        public DLExportSettings()
        {
            m_objUrlDict = new ListDictionary();
            m_exportObjects = new List<DLExportObject>();
            m_exportEntireSite = false;
            m_exportRootWeb = false;
            m_exportPublicSchema = true;
            m_fixPotenticalError = false;
        }

        public void AddExportObject(DLExportObject obj)
        {
            // Once a site or root web is in the list, nothing else can be added.
            if (m_exportEntireSite || m_exportRootWeb)
            {
                throw new DLException("Can't add more export objects when export entire site");
            }

            // The flags are recomputed from each new object. Example: after adding a Web with Url
            // "a", adding a Site sets ExportEntireSite, then finds one object already present and
            // throws.
            m_exportEntireSite = IsExportSite(obj);
            m_exportRootWeb = IsExportRootWeb(obj);

            if (m_exportEntireSite || m_exportRootWeb)
            {
                if (m_exportObjects.Count > 0)
                {
                    throw new DLException("Can't add more export objects when export entire site");
                }
            }

            // Null and empty Urls map to the same key "".
            string tag = string.IsNullOrEmpty(obj.Url) ? "" : obj.Url;
            if (m_objUrlDict.Contains(tag))
            {
                throw new DLException(string.Format("The same object already added to the object list. GUID: {0} Url: {1}",
                    obj.Id, tag)); 
            }

            m_objUrlDict.Add(tag, null);

            m_exportObjects.Add(obj);
        }

        private bool IsExportSite(DLExportObject obj)
        {
            return obj.Type == DLExportObjectType.Site;
        }

        private bool IsExportRootWeb(DLExportObject obj)
        {
            return obj.Type == DLExportObjectType.Web &&
                string.IsNullOrEmpty(obj.Url);
        }

        public void RemoveExportObject(DLExportObject obj)
        {
            m_exportEntireSite = false;
            m_exportRootWeb = false;

            // A null argument clears every object. The Url keys are removed with the objects, so
            // an object with a Url no longer in the list can be added again.
            if (obj == null)
            {
                m_exportObjects.Clear();
                m_objUrlDict.Clear();
                return;
            }
            if (m_exportObjects.Remove(obj))
            {
                m_objUrlDict.Remove(string.IsNullOrEmpty(obj.Url) ? "" : obj.Url);
            }
        }

        public DLIncludeVersions IncludeVersions
        {
            get { return m_includeVersions; }
            set { m_includeVersions = value; }
        }

        public DLIncludeSecurity IncludeSecurity
        {
            get { return m_includeSecurity; }
            set { m_includeSecurity = value; }
        }

        public string FileLocation
        {
            get { return m_fileLocation; }
            set { m_fileLocation = value; }
        }

        public SqlConnInfo SqlConnInfo
        {
            get { return m_sqlConnInfo; }
            set { m_sqlConnInfo = value; }
        }

        public Guid SiteId
        {
            get { return m_siteId; }
            set { m_siteId = value; }
        }

        public bool ExcludeDependency
        {
            get { return m_excludeDependency; }
            set { m_excludeDependency = value; }
        }

        /// <summary>
        /// Returns the list itself, so items added here skip the checks in AddExportObject.
        /// </summary>
        internal List<DLExportObject> ExportObjects
        {
            get { return m_exportObjects; }
        }

        public bool ExportPublicSchema
        {
            get { return m_exportPublicSchema; }
            set { m_exportPublicSchema = value; }
        }

        public string SPWebServerExt12Path
        {
            get { return m_SPWebServerExt12Path; }
            set { m_SPWebServerExt12Path = value; }
        }

        internal bool ExportEntireSite
        {
            get { return m_exportEntireSite; }
        }

        internal bool ExportRootWeb
        {
            get { return m_exportRootWeb; }
        }

        public string SiteCompleteUrl
        {
            get { return m_siteCompleteUrl; }
            set { m_siteCompleteUrl = value; }
        }

        public int MaxManifestFileSizeInMB
        {
            get { return m_maxManifestFileSizeInMB; }
            set { m_maxManifestFileSizeInMB = value; }
        }

        /// <summary>
        /// Cached on first read, so later changes to SPWebServerExt12Path are not seen. A null path
        /// makes Path.Combine throw ArgumentNullException.
        /// </summary>
        internal string SPTemplatePath
        {
            get {
                if (m_SPTemplatePath == null)
                {
                    m_SPTemplatePath = Path.Combine(m_SPWebServerExt12Path, "TEMPLATE");
                }
            
                return m_SPTemplatePath; 
            }
        }

        public string LogFile
        {
            get { return m_logFile; }
            set { m_logFile = value; }
        }

        public string WebVirtualDirRoot
        {
            get { return m_webVirtualDirRoot; }
            set { m_webVirtualDirRoot = value; }
        }

        public bool IgnoreWebPartsInRequirement
        {
            get { return m_ignoreWebPartsInRequirement; }
            set { m_ignoreWebPartsInRequirement = value; }
        }

        public bool FixPotentionalError
        {
            get { return m_fixPotenticalError; }
            set { m_fixPotenticalError = value; }
        }
    }
}

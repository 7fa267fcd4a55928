/*
 * Holds the shared state of one export run: the data cache, settings, data-file manager, XML
 * writer and a queue of objects to process at the end. Site, SqlSession, GetList and the security
 * checks all go through the data cache. The requirements, view-forms, safe-control and
 * environment-info helpers are built only on first access, from paths in the current settings. The
 * context also tracks the current web and its culture, and HandleFeatures fills the end-of-run
 * queue with feature objects.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Globalization;

using ObmeLix.Agent.SPSO12.DocLevel.Export;
using ObmeLix.Agent.SPSO12;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal class ExportContext
    {
        #region fields
        private ExportDataCache m_dataCache;
        private DLExportSettings m_exportSettings;
        private ExportDataFileManager m_dataFileManager;
        private ExportRequirementsManager m_requirementManager;
        private DLTemplateManager m_templateManager;
        private SafeControlManager m_safeControlManager;
        private ViewFormsList m_viewFormList;
        private XmlTextWriter m_xtw;
        /// <summary>
        /// Objects deferred to the end of the export. HandleFeatures adds to it and callers read it
        /// through ProcessLast.
        /// </summary>
        private List<ExportObject> m_processLast;
        /// <summary>
        /// Starts as Guid.Empty. SetCurrentWeb compares against it so it can skip reloading the
        /// same web.
        /// </summary>
        private Guid m_currentWebId;
        private CultureInfo m_currentWebCulture;
        private DLEnvironmentInfo m_environmentInfo;
        #endregion

        public ExportContext(ExportDataCache dataCache,
            DLExportSettings settings, ExportDataFileManager dataFileManager,
            XmlTextWriter xtw)
        {
            m_dataCache = dataCache;
            m_exportSettings = settings;
            m_dataFileManager = dataFileManager;
            m_xtw = xtw;
            m_processLast = new List<ExportObject>();
            // Built last, so the template manager receives a context whose cache, settings, file
            // manager and writer are already assigned.
            m_templateManager = new DLTemplateManager(this);
        }
        #region properties
        public List<ExportObject> ProcessLast
        {
            get
            {
                return m_processLast;
            }
        }

        /// <summary>
        /// Replacing the cache also changes what Site, SqlSession, GetList and the user and group
        /// checks return.
        /// </summary>
        public ExportDataCache DataCache
        {
            get
            {
                return m_dataCache;
            }
            set
            {
                m_dataCache = value;
            }
        }

        /// <summary>
        /// Helpers that were already built keep the file locations and paths they read from the
        /// settings they were created with.
        /// </summary>
        public DLExportSettings ExportSettings
        {
            get
            {
                return m_exportSettings;
            }
            set
            {
                m_exportSettings = value;
            }
        }

        public DLRSite Site
        {
            get
            {
                return m_dataCache.Site;
            }
        }

        public ExportSqlSession SqlSession
        {
            get
            {
                return m_dataCache.SqlSession;
            }
        }

        public ExportDataFileManager DataFileManager
        {
            get
            {
                return m_dataFileManager;
            }
        }

        public XmlTextWriter Xtw
        {
            get
            {
                return m_xtw;
            }
            set
            {
                m_xtw = value;
            }
        }
        #endregion
        
        #region Features 
       
        private ExportObject CreateExportObjForFeature(DLRFeature feature)
        {
            ExportObject expObj = new ExportObject();
            expObj.Id = feature.Id;
            expObj.TypeEnum = SPObjectType.Feature;
            expObj.Type = typeof(DLRFeature);
            expObj.ParentWebId = feature.WebId;
            expObj.SPObject = feature;
            return expObj;
        }

        // Guid.Empty indicates exporting nested webs.
        // In this case, feature of current webs needs to be inserted at the beginning of
        // m_processLast
        internal void HandleFeatures(Guid siteId, Guid webId)
        {
            List<DLRFeature> features = this.SqlSession.GetFeatures(siteId, webId);

            // With an empty web id, features are put at the front of the queue rather than the
            // back.
            if (webId.Equals(Guid.Empty))
            {
                int count = features.Count;
                // The loop runs backwards, so the features keep their order at the front. For
                // example, with A, B and C, the inserts go C, then B, then A, leaving A, B, C
                // ahead of the earlier entries.
                for (int i = count - 1; i >= 0; i--)
                {
                    ExportObject expObj = CreateExportObjForFeature(features[i]);
                    m_processLast.Insert(0, expObj);
                }
            }
            else
            {
                // For a specific web, features are appended after the existing entries in the
                // order they were returned.
                foreach (DLRFeature feature in features)
                {
                    ExportObject expObj = CreateExportObjForFeature(feature);
                    m_processLast.Add(expObj);
                }
            }

            return;
        }
        #endregion

        #region Security
        public bool ShouldExportUser(int userid)
        {
            // Every user is exported under All; otherwise only users the data cache has a lookup
            // for.
            return  (m_exportSettings.IncludeSecurity == DLIncludeSecurity.All || 
                    m_dataCache.HasUserLookup(userid));
        }

        public bool ShouldExportGroup(int groupid)
        {
            // Groups are also exported in full under WssOnly, which users are not.
            return ((m_exportSettings.IncludeSecurity == DLIncludeSecurity.All) ||
                    (m_exportSettings.IncludeSecurity == DLIncludeSecurity.WssOnly) ||
                     m_dataCache.HasGroupLookup(groupid));
        }
        #endregion
        
        #region Requirement management
        public ExportRequirementsManager RequirementsManager
        {
            get
            {
                if (m_requirementManager == null)
                {
                    // Building this manager reads EnvironmentInfo, which loads the environment
                    // data the first time it is used.
                    m_requirementManager =
                        new ExportRequirementsManager(m_exportSettings.FileLocation, EnvironmentInfo);
                }
                
                return m_requirementManager;
            }

        }
        #endregion

        #region ViewForms management

        public ViewFormsList ViewForms
        {
            get
            {
                if (m_viewFormList == null)
                {
                    m_viewFormList = new ViewFormsList(m_exportSettings.FileLocation);
                }

                return m_viewFormList;
            }
        }
        #endregion

        #region Template Manager management
        public DLTemplateManager TemplateManager
        {
            get
            {
                return m_templateManager;
            }
        }
        #endregion
        
        #region List caching

        public DLRList GetList(ListKey key)
        {
            return m_dataCache.GetList(key, m_templateManager);
        }
        #endregion

        #region SafeControlManager management

        public SafeControlManager SafeControlMgr
        {
            get
            {
                if (m_safeControlManager == null)
                {
                    // The safe-control manager reads web.config from the web virtual directory
                    // root in the settings.
                    string webconfig =
                        Path.Combine(m_exportSettings.WebVirtualDirRoot, "web.config");
                    m_safeControlManager = new SafeControlManager(webconfig, null);
                }

                return m_safeControlManager;
            }
        }
        #endregion

        public CultureInfo CurrentWebCulture
        {
            get
            {
                return m_currentWebCulture;
            }
        }

        internal void SetCurrentWeb(Guid webId)
        {
            // CurrentWebCulture stays null until this is called with an id different from the
            // stored one, Guid.Empty at the start.
            if (!webId.Equals(m_currentWebId))
            {
                m_currentWebId = webId;
                DLRWeb web = m_dataCache.GetWeb(m_currentWebId);
                // Builds the culture from the web's numeric LanguageId, treated as a culture
                // identifier.
                m_currentWebCulture = new CultureInfo(web.LanguageId);
            }
        }

        internal void SetCurrentWeb(ExportObject obj)
        {
            // Objects without a parent web, such as site-level ones, use the site's root web.
            if (obj.ParentWebId != Guid.Empty)
            {
                SetCurrentWeb(obj.ParentWebId);
            }
            else
            {
                SetCurrentWeb(this.Site.RootWebId);
            }
        }

        #region environment info
        public DLEnvironmentInfo EnvironmentInfo
        {
            get
            {
                if (m_environmentInfo == null)
                {
                    // Load runs once, on first access. Later reads return the same loaded
                    // instance.
                    m_environmentInfo = new DLEnvironmentInfo(m_exportSettings.SPWebServerExt12Path);
                    m_environmentInfo.Load();
                }

                return m_environmentInfo;
            }
        }
        #endregion
    }
}

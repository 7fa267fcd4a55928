/*
 * Builds lookup tables from a template folder tree on disk. The sources are the global ONET.xml,
 * each feature folder's Feature.xml and its element manifests, and each site template's onet.xml.
 * Loading is lazy: the first read of any table property runs Init, which fills the tables in order
 * (global, features, site templates) and then sets m_isInit so later reads reuse them. The
 * list-template map is keyed by type plus a name, which is null for global entries and otherwise
 * the feature or site-template folder name. Web-template id-to-name maps are loaded separately per
 * language and cached by language id.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;
using System.IO;
using ObmeLix.Agent.SPSO12;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal class TemplateInfo
    {
        /// <summary>
        /// Full paths of feature manifests whose first non-comment child element is Field.
        /// </summary>
        private List<string>                            m_globalFieldsSchemaFile;
        /// <summary>
        /// Full manifest path mapped to the normalized feature id string of the feature that lists
        /// it.
        /// </summary>
        private Dictionary<string, string>              m_contTypeSchemaToFeatureId;
        /// <summary>
        /// Schema path for each list template. In the feature fallback case the value is the
        /// ElementFile Location as written in Feature.xml, relative to the feature folder, not a
        /// combined path.
        /// </summary>
        private Dictionary<ListTemplateSubKey, string>  m_subKeyToListTmplPath;
        /// <summary>
        /// Feature Guid mapped to the feature's folder name; filled together with
        /// m_defNameToFeatureId, so both hold the same features.
        /// </summary>
        private Dictionary<Guid, string>                m_featureIdToDefName;
        private Dictionary<string, string>              m_defNameToFeatureId;
        /// <summary>
        /// Types of the list templates declared in the global ONET.xml, in file order.
        /// </summary>
        private List<int>                               m_globalListTypes;

        // key = language id, value = Dictionary( key = template id, value = template name) 
        private ListDictionary                          m_languageIdToWebTmpl;
        /// <summary>
        /// Root folder that every load path is built from.
        /// </summary>
        private string                                  m_templatePath;
        /// <summary>
        /// Set only after all three loads in Init finish. If one of them throws, it stays false and
        /// the next property read runs Init again with fresh collections.
        /// </summary>
        private bool                                    m_isInit =  false;

        /// <summary>
        /// Only stores the root path; nothing is read from disk until a property or
        /// GetWebTmplIdNamesByLanguage is used.
        /// </summary>
        public TemplateInfo(string templatePath)
        {
            m_templatePath = templatePath;
        }

        /// <summary>
        /// Creates new collections before loading, so a rerun after a failed attempt starts from
        /// empty tables rather than adding onto partial ones.
        /// </summary>
        private void Init(string templatePath)
        {
            m_contTypeSchemaToFeatureId = new Dictionary<string, string>();
            m_globalFieldsSchemaFile = new List<string>();
            m_subKeyToListTmplPath = new Dictionary<ListTemplateSubKey, string>();
            m_featureIdToDefName = new Dictionary<Guid, string>();
            m_defNameToFeatureId = new Dictionary<string, string>();
            m_globalListTypes = new List<int>();

            // Global and site-template loading have no catch, so a missing or malformed file there
            // aborts Init and surfaces from the property getter. Per-feature errors are swallowed
            // inside LoadAllFeatures.
            LoadGlobalListTemplate(Path.Combine(templatePath, "GLOBAL\\XML\\ONET.xml"));
            LoadAllFeatures(Path.Combine(templatePath, "FEATURES"));
            LoadAllSiteTemplates(Path.Combine(templatePath, "SiteTemplates"));

            m_isInit = true;
        }

        /// <summary>
        /// Works independently of Init and reads from &lt;root&gt;\&lt;languageId&gt;\XML. For
        /// example, 1033 reads &lt;root&gt;\1033\XML. A language whose load throws is not cached,
        /// while an empty result is cached.
        /// </summary>
        public Dictionary<int, string> GetWebTmplIdNamesByLanguage(int webLanguageId)
        {
            if (m_languageIdToWebTmpl == null)
            {
                m_languageIdToWebTmpl = new ListDictionary();
            }

            // If the info of Web Templates by current language not cached, then cache it
            if (m_languageIdToWebTmpl.Contains(webLanguageId) == false)
            {
                Dictionary<int, string> tempIdNames = LoadWebTemplates(webLanguageId);
                m_languageIdToWebTmpl.Add(webLanguageId, tempIdNames);
            }

            // Returns the cached dictionary instance itself, so changes a caller makes to it are
            // seen by later calls for the same language.
            return m_languageIdToWebTmpl[webLanguageId] as Dictionary<int, string>;
        }

        /// <summary>
        /// Like the other table properties, the getter triggers the one-time load and hands out the
        /// live collection, not a copy.
        /// </summary>
        public List<string> GlobalFieldsSchemaFile
        {
            get
            {
                if (!m_isInit)
                {
                    Init(m_templatePath);
                }
                return m_globalFieldsSchemaFile;
            }
        }
        
        public Dictionary<string, string> GlobalContTypeToFeature
        {
            get
            {
                if (!m_isInit)
                {
                    Init(m_templatePath);
                }
                return m_contTypeSchemaToFeatureId;
            }
        }

        public Dictionary<Guid, string> FeatureIdToDefName
        {
            get
            {
                if (!m_isInit)
                {
                    Init(m_templatePath);
                }
                return m_featureIdToDefName;
            }
        }

        public Dictionary<string, string> DefNameToFeatureId
        {
            get
            {
                if (!m_isInit)
                {
                    Init(m_templatePath);
                }
                return m_defNameToFeatureId;
            }
        }

        public Dictionary<ListTemplateSubKey, string> SubKeyToListTmplPath
        {
            get
            {
                if (!m_isInit)
                {
                    Init(m_templatePath);
                }
                return m_subKeyToListTmplPath;
            }
        }

        public List<int> GlobalListTypes
        {
            get
            {
                if (!m_isInit)
                {
                    Init(m_templatePath);
                }
                return m_globalListTypes;
            }
        }

        #region Interaction with file system

        /// <summary>
        /// Search all features and save content type schema file, global field schema file, list template in instance.
        /// Because the structure of features is same as users add.
        /// </summary>
        /// <param name="featuresDir"></param>
        private void LoadAllFeatures(string featuresDir)
        {
            // Only the immediate subfolders are treated as features; each folder's name becomes
            // the feature's name.
            string[] subfeatures = Directory.GetDirectories(featuresDir, "*.*", SearchOption.TopDirectoryOnly);
            foreach (string subfeature in subfeatures)
            {
                // Any exception within one feature skips the rest of that feature and moves to the
                // next. Entries already added for it remain. Debug.Assert only fires in debug
                // builds.
                try
                {
                    // open feature.xml to find suorces.
                    string fxmlFile = Path.Combine(subfeature, "Feature.xml");
                    XmlDocument fxmlDoc = new XmlDocument();
                    fxmlDoc.XmlResolver = null;
                    fxmlDoc.Load(fxmlFile);
                    string id = fxmlDoc.DocumentElement.Attributes["Id"].Value;
                    // The normalized string is used both as the Guid source and as the stored id
                    // value, so both maps agree on its form.
                    id = Util.NormalFeatureId(id);
                    // Directory.Name is its feature name
                    string name = Path.GetFileName(subfeature);
                    // Dictionary.Add throws on a repeated id or folder name, which the catch turns
                    // into skipping that feature.
                    m_featureIdToDefName.Add(new Guid(id), name);
                    m_defNameToFeatureId.Add(name, id);

                    List<string> manifests, elementFiles;
                    this.GetFeatureElementInfo(fxmlDoc, out manifests, out elementFiles);
                    // Each ElementManifest is classified by its root and first element. Manifests
                    // classed Unknown or ListDefinition are loaded but not stored.
                    foreach (string xmlFile in manifests)
                    {
                        string xmlFilePath = Path.Combine(subfeature, xmlFile);
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.XmlResolver = null;
                        xmlDoc.Load(xmlFilePath);
                        FeatureFileType fileTye = GetFeatureFileType(xmlDoc);
                        if (fileTye == FeatureFileType.ContentTypes)
                        {
                            // The key is the full path combined with the feature folder, unlike
                            // the relative value that the list schema fallback can store.
                            m_contTypeSchemaToFeatureId.Add(xmlFilePath, id);
                        }
                        else if (fileTye == FeatureFileType.GlobalFields)
                        {
                            m_globalFieldsSchemaFile.Add(xmlFilePath);
                        }
                        else if (fileTye == FeatureFileType.ListTemplate)
                        {
                            List<XmlNode> listTmplNodes = GetListTemplateInfo(xmlDoc);
                            foreach (XmlNode node in listTmplNodes)
                            {
                                int type = Convert.ToInt32(node.Attributes["Type"].Value);
                                string mainfestListName = node.Attributes["Name"].Value;
                                // First choice is <feature>\<template Name>\schema.xml.
                                string schemaPath = Path.Combine(subfeature, mainfestListName);
                                schemaPath = Path.Combine(schemaPath, "schema.xml");
                                if (!File.Exists(schemaPath))
                                {
                                    // Fallback takes the first ElementFile whose root is List and
                                    // removes it, so the next template in the same feature picks a
                                    // different file. Example: two templates without folder
                                    // schemas, with ElementFiles a.xml and b.xml both rooted at
                                    // List, get a.xml and b.xml in that order.
                                    schemaPath = GetListSchemaFile(subfeature, elementFiles);
                                    if (schemaPath != null)
                                    {
                                        elementFiles.Remove(schemaPath);
                                    }
                                }
                                // A template with neither a folder schema nor a List ElementFile
                                // is left out of the map.
                                if (schemaPath != null)
                                {
                                    ListTemplateSubKey subKey = new ListTemplateSubKey(type, name);
                                    m_subKeyToListTmplPath.Add(subKey, schemaPath);
                                }
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                    System.Diagnostics.Debug.Assert(false); 
                }
            }
        }

        /// <summary>
        /// Search all site templates and save list templates in instance.
        /// </summary>
        /// <param name="siteTemplatesDir"></param>
        private void LoadAllSiteTemplates(string siteTemplatesDir)
        {
            // Site templates have no per-folder error handling: a folder that has an XML subfolder
            // but no readable onet.xml stops the whole Init.
            string[] siteTemplates = Directory.GetDirectories(siteTemplatesDir);
            foreach (string st in siteTemplates)
            {
                string xmlSubDir = Path.Combine(st, "XML");
                // Folders without an XML subfolder are skipped silently.
                if (Directory.Exists(xmlSubDir))
                {
                    string name = Path.GetFileName(st);
                    string fxmlFile = Path.Combine(xmlSubDir, "onet.xml");
                    XmlDocument fxmlDoc = new XmlDocument();
                    fxmlDoc.XmlResolver = null;
                    fxmlDoc.Load(fxmlFile);

                    // The indexer returns the first child element named ListTemplates; a template
                    // without one adds nothing.
                    XmlNode listTemplates = fxmlDoc.DocumentElement["ListTemplates"];
                    if (listTemplates != null)
                    {
                        foreach (XmlNode node in listTemplates.ChildNodes)
                        {
                            if (node.NodeType == XmlNodeType.Element && node.LocalName.Equals("ListTemplate"))
                            {
                                // The path is <site template>\lists\<Name>\schema.xml and is
                                // stored without checking that the file exists.
                                string schemaPath = Path.Combine(st, "lists");
                                schemaPath = Path.Combine(schemaPath, node.Attributes["Name"].Value);
                                schemaPath = Path.Combine(schemaPath, "schema.xml");

                                int type = Convert.ToInt32(node.Attributes["Type"].Value);
                                ListTemplateSubKey subKey = new ListTemplateSubKey(type, name);
                                m_subKeyToListTmplPath.Add(subKey, schemaPath);
                            }
                        }
                    }
                }

            }
        }


        #endregion

        #region Interaction with instance
        /// <summary>
        /// Load GlobalList Template from special path and save it into instance.
        /// </summary>
        /// <param name="globalListPath"></param>
        private void LoadGlobalListTemplate(string globalListPath)
        {
            // Expects a ListTemplates element under the root of the global ONET.xml and reads its
            // ListTemplate children.
            XmlDocument xmlDocIn = new XmlDocument();
            xmlDocIn.XmlResolver = null;
            xmlDocIn.Load(globalListPath);
            XmlNode listTemplates = xmlDocIn.DocumentElement["ListTemplates"];

            foreach (XmlNode node in listTemplates.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && node.LocalName.Equals("ListTemplate"))
                {
                    int type = Convert.ToInt32(node.Attributes["Type"].Value);
                    // Two GetDirectoryName calls step from <root>\GLOBAL\XML\ONET.xml up to
                    // <root>\GLOBAL, giving <root>\GLOBAL\Lists\<Name>\schema.xml.
                    string schemaPath = Path.GetDirectoryName(globalListPath);
                    schemaPath = Path.GetDirectoryName(schemaPath);
                    schemaPath = Path.Combine(schemaPath, "Lists");
                    schemaPath = Path.Combine(schemaPath, node.Attributes["Name"].Value);
                    schemaPath = Path.Combine(schemaPath, "schema.xml");
                    // A null name marks the entry as global, distinguishing it from feature and
                    // site-template entries of the same type.
                    ListTemplateSubKey subKey = new ListTemplateSubKey(type, null);
                    m_subKeyToListTmplPath.Add(subKey, schemaPath);

                    m_globalListTypes.Add(type);
                }
            }
        }
        #endregion

        #region Auxiliary methods
        /// <summary>
        /// Returns the matching entry exactly as it appears in the list, which lets the caller
        /// remove it by value; returns null when none has a List root.
        /// </summary>
        private string GetListSchemaFile(string dir, List<string> files)
        {
            foreach (string file in files)
            {
                XmlDocument xmlDoc = ExportXmlUtil.LoadXmlFile(Path.Combine(dir, file));
                FeatureFileType type = GetFeatureFileType(xmlDoc);
                if (type == FeatureFileType.ListDefinition)
                {
                    return file;
                }
            }
            return null;
        }

        /// <summary>
        /// Classifies a feature XML file: a List root is a list definition. An Elements root is a
        /// list template if it has any ListTemplate child; otherwise its first non-comment child
        /// decides between Field and ContentType. Anything else is Unknown.
        /// </summary>
        private TemplateInfo.FeatureFileType GetFeatureFileType(XmlDocument xmlDoc)
        {
            if (xmlDoc.DocumentElement.Name.Equals("List"))
            {
                return TemplateInfo.FeatureFileType.ListDefinition;
            }

            if (xmlDoc.DocumentElement.Name.Equals("Elements"))
            {
                // if xml has list templates
                if (xmlDoc.DocumentElement["ListTemplate"] != null)
                {
                    return TemplateInfo.FeatureFileType.ListTemplate;
                }
                else
                {
                    // judge global fields or content templates by first element
                    foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                    {
                        if (node.NodeType != XmlNodeType.Comment)
                        {
                            if (node.NodeType == XmlNodeType.Element && node.Name.Equals("Field"))
                            {
                                return TemplateInfo.FeatureFileType.GlobalFields;
                            }
                            else if (node.NodeType == XmlNodeType.Element && node.Name.Equals("ContentType"))
                            {
                                return TemplateInfo.FeatureFileType.ContentTypes;
                            }
                            else
                            {
                                return FeatureFileType.Unknown;
                            }
                        }
                    }
                }
            }
            // Reached for other root names, and for an Elements root whose children are all
            // comments or absent.
            return TemplateInfo.FeatureFileType.Unknown;
        }

        /// <summary>
        /// Splits the ElementManifests entries of a Feature.xml into manifests and element files,
        /// keeping only Locations ending in ".xml" (case-sensitive). Both lists are empty when the
        /// section is missing.
        /// </summary>
        private void GetFeatureElementInfo(XmlDocument xmlDoc, out List<string> listElementManifests,
            out List<string> listElementFiles)
        {
            listElementManifests = new List<string>();
            listElementFiles = new List<string>();

            XmlNode manifests = xmlDoc.DocumentElement["ElementManifests"];
            if (manifests != null)
            {
                foreach (XmlNode node in manifests.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        // A child element without a Location attribute throws here, which
                        // LoadAllFeatures' catch handles by skipping the feature.
                        string fileLocation = node.Attributes["Location"].Value;
                        if (fileLocation.EndsWith(".xml"))
                        {
                            if (node.Name.Equals("ElementManifest"))
                            {
                                listElementManifests.Add(fileLocation);
                            }
                            else if (node.Name.Equals("ElementFile"))
                            {
                                listElementFiles.Add(fileLocation);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects direct ListTemplate children of an Elements root; any other root yields an
        /// empty list.
        /// </summary>
        private List<XmlNode> GetListTemplateInfo(XmlDocument xmlDoc)
        {
            List<XmlNode> result = new List<XmlNode>();

            if (xmlDoc.DocumentElement.Name.Equals("Elements"))
            {
                foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element && node.Name.Equals("ListTemplate"))
                    {
                        result.Add(node);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads every webtemp*.xml in the language folder and maps each Template element's ID to
        /// its Name.
        /// </summary>
        private Dictionary<int, string> LoadWebTemplates(int languageId)
        {
            Dictionary<int, string> result = new Dictionary<int, string>();

            string lastPath = Path.Combine(languageId.ToString(), "XML");
            string webTmplDir = Path.Combine(m_templatePath, lastPath);

            // Only the top folder is searched, and a missing language folder throws from
            // GetDirectoryNotFound handling in Directory.GetFiles.
            string[] wenTmpls = Directory.GetFiles(webTmplDir, "webtemp*.xml", SearchOption.TopDirectoryOnly);
            foreach (string file in wenTmpls)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(file);

                // Files whose root is not Templates are ignored.
                if (xmlDoc.DocumentElement.LocalName.Equals("Templates", StringComparison.InvariantCulture))
                {
                    foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                    {
                        if (node.NodeType == XmlNodeType.Element && node.LocalName.Equals("Template", StringComparison.InvariantCulture))
                        {
                            string name = node.Attributes["Name"].Value;
                            int tmplId = Convert.ToInt32(node.Attributes["ID"].Value);
                            // Add throws when the same ID appears twice, even across different
                            // files, and the whole language load fails.
                            result.Add(tmplId, name);
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        #region Data Class
        /// <summary>
        /// Used only inside this class: Unknown files are ignored, and ListDefinition matters only
        /// when picking a fallback list schema.
        /// </summary>
        private enum FeatureFileType
        {
            Unknown,
            ListTemplate,
            GlobalFields,
            ContentTypes,
            ListDefinition,
        }
        #endregion
    }
}

/*
 * Answers the lookups the exporter needs about template metadata: fields, content types, list
 * templates, feature definition names and web template names, plus ghost file content and blocked
 * upload extensions. Each source is loaded on first use and then cached for the life of the
 * instance. The data comes from files under the server's TEMPLATE, Resources and config folders,
 * or from the site's database through the export context's SQL session. Field lookups by id or
 * name cascade from the list's own template to its base type template and then to global fields,
 * so the most specific definition wins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using ObmeLix.Agent.SPSO12;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal sealed class DLTemplateManager
    {
        private string m_SPWebServerExt12Path;
        private string m_templatePath;
        private ExportContext m_exportContext = null;

        /// <summary>
        /// Caches the list templates already built, keyed by sub key. Lookups rely on
        /// ListTemplateSubKey equality, which compares the type and a case-insensitive template
        /// name.
        /// </summary>
        Dictionary<ListTemplateSubKey, ListTemplate> m_subKeyToListTmpl = null;
        /// <summary>
        /// Filled in a single pass over the base types declared in ONET.xml the first time any base
        /// type is requested.
        /// </summary>
        Dictionary<ListBaseType, ListTemplate> m_baseListIdToTmpl = null;

        private Localization m_localization = null;

        GlobalFieldCollection m_globalFieldCollection = null;
        GlobalContentTypeCollection m_globalContentTypeCollection = null;

        // field id -> field
        private Dictionary<string, DLField> m_globalFieldInDB = null;
        // Text file extension names
        private StringCollection m_textFileExtNames;

        // The list of blocked file types on a sharepoint server.
        private System.Collections.ObjectModel.Collection<string> m_blockedFileTypes;

        /// <summary>
        /// Supplies the template-folder lookup tables: feature ids to definition names, web
        /// template names per language, list template paths, global schema files and global list
        /// types.
        /// </summary>
        private TemplateInfo m_templateInfo;

        /// <summary>
        /// Only the text extension list and the template info are built here. Localization, fields,
        /// content types, list templates and blocked types are all deferred to their first use.
        /// </summary>
        public DLTemplateManager(ExportContext context)
        {
            m_SPWebServerExt12Path = context.ExportSettings.SPWebServerExt12Path;
            m_templatePath = Path.Combine(m_SPWebServerExt12Path, "TEMPLATE");
            m_exportContext = context;
            InitTextFileExtNames();

            m_templateInfo = new TemplateInfo(m_templatePath);
        }

        /// <summary>
        /// These extensions mark ghost files whose content is localized before export. Matching is
        /// case-sensitive, because StringCollection.Contains compares strings exactly.
        /// </summary>
        private void InitTextFileExtNames()
        {
            m_textFileExtNames = new StringCollection();
            m_textFileExtNames.Add("aspx");
            m_textFileExtNames.Add("master");
            m_textFileExtNames.Add("dwp");
            m_textFileExtNames.Add("xsl");
        }

        public ExportSqlSession SqlSession
        {
            get
            {
                return m_exportContext.SqlSession;
            }
        }

        public Guid SiteId
        {
            get
            {
                return m_exportContext.Site.ID;
            }
        }

        /// <summary>
        /// Find global field by id: first database field, then template field
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        internal DLField GetGlobalFieldById(string id)
        {
            // Database fields are keyed by lower-case id, so lowering here makes the lookup
            // case-insensitive. A null id throws at this call.
            id = id.ToLower();
            DLField field;
            GlobalFieldsInDB.TryGetValue(id, out field);

            // The template collection is consulted only when the site database has no field with
            // this id, so a database definition shadows a template one.
            if( field == null )
            {
                field = GlobalFieldsInTmpl[id];
            }

            return field;
        }

        internal DLField GetFieldFromBaseListTmplById(string id, ListBaseType baseType)
        {
            DLField field = null;
            // An Invalid base type yields null without loading any template.
            if( baseType != ListBaseType.Invalid )
            {
                ListTemplate listTemplate = this.GetBaseListTemplate(baseType);
                field = listTemplate.GetField(id);
            }
            return field;
        }

        internal DLField GetFieldFromListTmplById(string id, ListTemplateSubKey key)
        {
            DLField field = null;
            // The invalid sub key short-circuits to null without touching the template cache.
            if( key != ListTemplateSubKey.InvalidKey )
            {
                ListTemplate listTemplate = this.GetListTemplate(key);
                field = listTemplate.GetField(id);
            }
            return field;
        }

        /// <summary>
        /// 1.	Find the fields in the List ’s global fields with matching ID 
        ///		a.	ListInstance->ListTemplateSubKey->fieldID
        /// 2.	Find the fields in the List’s base type global fields with matching ID 
        ///		a.	ListInstance->BaseType->fieldID
        /// 3.	Find the fieldid in global fields
        /// </summary>
        /// <param name="id"></param>
        /// <param name="listTemplKey"></param>
        /// <returns></returns>
        internal DLField GetFieldById(string id, ListTemplateKey listTemplKey)
        {
            // Each stage runs only if the previous one found nothing. For example, an id missing
            // from the list's own template but present in its base type's fields returns the base
            // type definition and never reaches the global fields.
            DLField field = null;
            // Lowered once here so that all three stages receive the same lower-case id.
            id = id.ToLower();
            if (ListTemplateSubKey.InvalidKey != listTemplKey.SubKey )
            {
                ListTemplate listTemplate = this.GetListTemplate(listTemplKey.SubKey);
                field = listTemplate.GetField(id);
            }
            if (field == null && ListBaseType.Invalid != listTemplKey.BaseType  )
            {
                ListTemplate listTemplate = this.GetBaseListTemplate(listTemplKey.BaseType);
                field = listTemplate.GetField(id);
            }
            // The global lookup consults the site database before the template collection.
            if (field == null )
            {
                field = GetGlobalFieldById(id);
            }
            return field;
        }

        internal DLField GetFieldFromBaseListTmplByName(string name, ListBaseType baseType)
        {
            DLField field = null;
            if (ListBaseType.Invalid != baseType )
            {
                ListTemplate listTemplate = this.GetBaseListTemplate(baseType);
                field = listTemplate.GetFieldByName(name);
            }
            return field;
        }

        internal DLField GetFieldFromListTmplByName(string name, ListTemplateSubKey subKey)
        {
            DLField field = null;
            if( ListTemplateSubKey.InvalidKey != subKey)
            {
                ListTemplate listTemplate = this.GetListTemplate(subKey);
                field = listTemplate.GetFieldByName(name);
            }
            return field;
        }

        internal DLField GetGlobalFieldByName(string name)
        {
            DLField field = null;
            // Unlike the lookup by id, the name lookup checks template global fields first and
            // falls back to database fields only when the template has no match.
            field = ListTemplate.GetFieldByName(name, GlobalFieldsInTmpl);
            if( field == null )
            {
                field = ListTemplate.GetFieldByName(name, GlobalFieldsInDB);
            }
            return field;
        }

        /// <summary>
        /// see comments before GetFieldById
        /// </summary>
        /// <param name="name"></param>
        /// <param name="listTemplKey"></param>
        /// <returns></returns>
        internal DLField GetFieldByName(string name, ListTemplateKey listTemplKey)
        {
            // Follows the same three-stage order as GetFieldById, but the name is passed through
            // unchanged rather than lowered.
            DLField field = null;
            if (ListTemplateSubKey.InvalidKey != listTemplKey.SubKey)
            {
                ListTemplate listTemplate = this.GetListTemplate(listTemplKey.SubKey);
                field = listTemplate.GetFieldByName(name);
            }
            if (field == null && ListBaseType.Invalid != listTemplKey.BaseType)
            {
                ListTemplate listTemplate = this.GetBaseListTemplate(listTemplKey.BaseType);
                field = listTemplate.GetFieldByName(name);
            }
            if (field == null)
            {
                field = GetGlobalFieldByName(name);
            }
            return field;
        }

        internal DLContentType GetContentType(DLContentTypeId id)
        {
            DLContentType contType = null;
            // TryGetValue leaves contType null when the id is unknown, so callers get null rather
            // than an exception. The first call loads the whole global content type collection.
            ContentTypeCollection.TryGetValue(id, out contType);

            return contType;
        }

        private bool IsTextFile(string path)
        {
            // The extension is whatever follows the last dot. For "default.aspx" it is "aspx",
            // which is listed, whereas "page.ASPX" does not match, and a name without a dot is
            // never treated as text.
            int index = path.LastIndexOf('.');
            if (index != -1)
            {
                string ext = path.Substring(index + 1);
                return m_textFileExtNames.Contains(ext);
            }
            return false;
        }

        /// <summary>
        /// Return a file's content as a byte array if the specified ghost
        /// file exists. Otherwise, null is returned.
        /// </summary>
        /// <param name="setupPath">Ghost file path</param>
        /// <returns>Byte array contains file's content</returns>
        public byte[] ReadGhostFileAsByteArray(string setupPath)
        {
            // setupPath is resolved relative to the TEMPLATE folder, and a missing file gives null
            // rather than an exception.
            string filePath = System.IO.Path.Combine(m_templatePath, setupPath);
            if (!System.IO.File.Exists(filePath))
            {
                return null;
            }

            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            if (IsTextFile(setupPath))
            {
                // Replace localized tokens for text files
                char[] buffer = null;
                // The text is decoded with the reader's default UTF-8 encoding, requesting as many
                // characters as the file has bytes. ReadChars stops early at the end of the
                // stream.
                using (BinaryReader br = new BinaryReader(fs))
                {
                    // copy the masterfile into the buffer
                    buffer = br.ReadChars((int)fs.Length);
                }
                string strText = new string(buffer);
                // Text content passes through localization so that resource tokens are replaced
                // before it is re-encoded as UTF-8 bytes.
                strText = this.Localization.LocalizeMultiple(strText);

                byte[] scriptToBytes = Encoding.UTF8.GetBytes(strText);
                return scriptToBytes;
            }
            else
            {
                // Other file types are returned byte for byte without localization. Disposing the
                // reader also closes the stream.
                using (BinaryReader br = new BinaryReader(fs))
                {
                    return br.ReadBytes((int)fs.Length);
                }
            }

        }

        /// <summary>
        /// Convert feature id to feature def name
        /// </summary>
        /// <param name="featureId"></param>
        /// <returns></returns>
        public string GetFeatureDefName(Guid featureId)
        {
            string defName = null;
            if (m_templateInfo.FeatureIdToDefName.TryGetValue(featureId, out defName))
            {
                return defName;
            }

            // An unknown feature id fails an assertion in debug builds and then throws DLException
            // wrapping an SPSO12Exception that carries the id.
            Debug.Fail("GetFeatureDefName: feature not found: " + featureId.ToString());
            throw new DLException(
                String.Format("Feature {0} not found", featureId),
                new SPSO12Exception(SPSO12MessageId.DLE_SP_WEB_FEATURE_NOT_FOUND, SPSO12LocalizedMessageCatalog.DLE_SP_WEB_FEATURE_NOT_FOUND, featureId));
        }

        public string GetWebTemplateName(DLRWeb web)
        {
           // Get the templates for the web's language
            Dictionary<int, string> webTmplIdNames = this.m_templateInfo.GetWebTmplIdNamesByLanguage(web.LanguageId);
            // The language's table is indexed directly, so a template id that is absent for that
            // language throws KeyNotFoundException.
            string name = webTmplIdNames[ web.WebTemplateId ];
            return name;
        }

        internal Localization Localization
        {
            get
            {
                // Built once, on first access, from the Resources folder beside TEMPLATE. Every
                // later localization call shares this instance.
                if( m_localization == null )
                {
                    string wssResourcesPath = Path.Combine(m_SPWebServerExt12Path, "Resources");
                    m_localization = new Localization(wssResourcesPath, m_exportContext);
                }
                return m_localization;
            }
        }

        private GlobalFieldCollection GlobalFieldsInTmpl
        {
            get
            {
                // The template global field collection is loaded from the global fields schema
                // file on first access and reused afterwards.
                if( m_globalFieldCollection == null )
                {
                    m_globalFieldCollection = new GlobalFieldCollection(this.Localization);
                    m_globalFieldCollection.LoadAll(m_templateInfo.GlobalFieldsSchemaFile);
                }
                return m_globalFieldCollection;
            }
        }

        private Dictionary<string, DLField> GlobalFieldsInDB
        {
            get
            {
                if( m_globalFieldInDB == null )
                {
                    m_globalFieldInDB = new Dictionary<string, DLField>();
                    // Field definitions arrive from the site's database as XML strings, one per
                    // field.
                    List<string> fieldDefs = m_exportContext.SqlSession.GetContTypeDefinition(m_exportContext.Site.ID, 0);
                    foreach( string fieldDef in fieldDefs )
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        // Clearing the resolver stops the parser from fetching external DTDs or
                        // entities referenced by the stored XML.
                        xmlDoc.XmlResolver = null;
                        xmlDoc.LoadXml(fieldDef);
                        DLField field = new DLField(xmlDoc.DocumentElement, null);
                        // Keys are lower-cased ids to match GetGlobalFieldById. Dictionary.Add
                        // throws if two definitions share an id ignoring case.
                        m_globalFieldInDB.Add(field.ID.ToLower(), field);
                    }
                }
                return m_globalFieldInDB;
            }
        }

        private GlobalContentTypeCollection ContentTypeCollection
        {
            get
            {
                if (m_globalContentTypeCollection == null)
                {
                    // Loading receives the global content type to feature table and this manager
                    // itself, and it happens only once.
                    m_globalContentTypeCollection = new GlobalContentTypeCollection();
                    m_globalContentTypeCollection.LoadAll(
                        m_templateInfo.GlobalContTypeToFeature, this);
                }
                return m_globalContentTypeCollection;
            }
        }

        internal ListTemplate GetListTemplate(ListTemplateSubKey subKey )
        {
            if( m_subKeyToListTmpl == null )
            {
                m_subKeyToListTmpl = new Dictionary<ListTemplateSubKey, ListTemplate>();
            }

            // A sub key that was already built returns the cached template. Otherwise its path
            // comes from the template info table, and the new template is cached so later calls
            // reuse it.
            if (m_subKeyToListTmpl.ContainsKey(subKey))
            {
                return m_subKeyToListTmpl[subKey];
            }

            string path = m_templateInfo.SubKeyToListTmplPath[ subKey ];
            ListTemplate listTmpl = new ListTemplate(path, this.Localization);
            m_subKeyToListTmpl.Add(subKey, listTmpl);

            return listTmpl;
        }

        private void LoadAllBaseListTemplate()
        {
            m_baseListIdToTmpl = new Dictionary<ListBaseType, ListTemplate>();
            // Base type metadata is read from GLOBAL\XML\ONET.xml under TEMPLATE, loading all base
            // types in one pass.
            string onetFilePath = Path.Combine(m_templatePath, @"GLOBAL\XML\ONET.xml");
            XmlDocument doc = new XmlDocument();
            // WSS gives the metadata for each list type in the ONET.xml file
            doc.Load(onetFilePath);

            XmlNode baseTypesRoot = doc.DocumentElement["BaseTypes"];
            foreach(XmlNode node in baseTypesRoot.ChildNodes)
            {
                // Each child of BaseTypes must carry a numeric Type attribute and a MetaData
                // element containing Fields. The integer is cast straight to ListBaseType, and a
                // repeated Type makes Add throw.
                ListBaseType baseType = (ListBaseType) Convert.ToInt32( node.Attributes["Type"].Value );
                XmlNode metaDataNode = node["MetaData"];
                ListTemplate listTmpl = new ListTemplate(metaDataNode["Fields"], this.Localization, true);
                m_baseListIdToTmpl.Add(baseType, listTmpl);
            }
        }

        internal ListTemplate GetBaseListTemplate(ListBaseType type)
        {
            if (m_baseListIdToTmpl == null)
            {
                this.LoadAllBaseListTemplate();
            }
            ListTemplate listTmpl = null;
            // A base type not declared in ONET.xml yields null rather than an exception.
            m_baseListIdToTmpl.TryGetValue(type, out listTmpl);
            return listTmpl;
        }

        internal bool IsGlobalList(int type)
        {
            // Membership is decided solely by the template info's global list types.
            return m_templateInfo.GlobalListTypes.Contains(type);
        }

        /// <summary>
        /// Check if a file is blocked from uploading to a sharepoint server.
        /// </summary>
        /// <param name="filePath">
        /// A string containing the full path to the file.
        /// </param>
        /// <returns>
        /// True if the file is blocked from uploading, otherwise, false.
        /// </returns>
        public bool IsFileBlocked(string filePath)
        {
            // If the specified file path is empty or null, then it means nothing needs blocking so false is returned.
            if (String.IsNullOrEmpty(filePath))
            {
                return false;
            }

            // Get the file extension from the specified file path.
            string extensionName;
            int index = filePath.LastIndexOf('.');
            if (index != -1)
            {
                // The extension is the text after the last dot: "report.EXE" gives "EXE", which is
                // lowered to "exe" for the comparison. A path with no dot is compared whole.
                extensionName = filePath.Substring(index + 1);
            }
            else
            {
                extensionName = filePath;
            }

            // Check if the file extension is in the blocked file types collection.
            return BlockedFileTypes.Contains(extensionName.ToLower());
        }

        /// <summary>
        /// Get and cache the collection of blocked file types from the docextflt.xml configuration file.
        /// </summary>
        /// <returns>
        /// A collection of lower-case blocked file types.
        /// </returns>
        private System.Collections.ObjectModel.Collection<string> BlockedFileTypes
        {
            get
            {
                if (m_blockedFileTypes == null)
                {
                    // Built once and reused. It stays empty if the file contains no
                    // blockedFileType elements.
                    m_blockedFileTypes = new System.Collections.ObjectModel.Collection<string>();
                    // The list lives in config\docextflt.xml under the server extension path, not
                    // under TEMPLATE.
                    string docExtPath = Path.Combine(m_SPWebServerExt12Path, @"config\docextflt.xml");
                    StreamReader sr = new System.IO.StreamReader((Stream)File.OpenRead(docExtPath));
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(sr.ReadToEnd());
                    // Only direct children of the root element named exactly blockedFileType are
                    // collected. Each is lowered so IsFileBlocked can compare case-insensitively.
                    IEnumerator ie = xmlDoc.DocumentElement.GetEnumerator();
                    while (ie.MoveNext())
                    {
                        XmlNode node = (XmlNode)(ie.Current);
                        if ("blockedFileType" == node.Name)
                        {
                            m_blockedFileTypes.Add(node.InnerText.ToLower());
                        }
                    }
                }
                return m_blockedFileTypes;
            }
        }
    }
}

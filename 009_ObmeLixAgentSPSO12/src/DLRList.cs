/*
 * Keeps one list's stored data (raw content-type and field XML fragments, ids, template type and
 * base type) and builds parsed XML, a template key and merged field definitions from it.
 * GenerateListTemplKey must run before the field methods, because they read the template key to
 * pick base-list and list-template sources from a DLTemplateManager. GetPublicFieldCollection and
 * GetFieldsSchemaXml both start from GetListFields, which resolves each stored entry through
 * CreateFieldForList and CombineField. Parsed nodes, collections, the schema string and the Url
 * are built on first use and cached, and the setters never clear these caches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;

using ObmeLix.Agent.SPSO12.DocLevel;
using ObmeLix.Agent.SPSO12.DocLevel.Export;

namespace ObmeLix.Agent.SPSO12
{
    internal class DLRList
    {
        #region member variables
        private Guid m_id;
        private Guid m_webid;
        private Guid m_rootFolderId;
        private int? m_author;
        /// <summary>
        /// Raw content-type markup: a fragment of sibling elements with no single root, wrapped by
        /// ContentTypeRootNode before parsing.
        /// </summary>
        private string m_contentTypes;
        /// <summary>
        /// Raw field markup, turned into XML by FieldsRootNode; stays null when no fields are
        /// stored.
        /// </summary>
        private string m_fields;
        private String m_title;
        private String m_description;
        private String m_url;
        private ListBaseType m_baseType;
        private int m_listTmplType;
        private Guid m_featureId;
        private DLRWeb m_web;
        /// <summary>
        /// Only set by GenerateListTemplKey; its BaseType and SubKey select the template sources
        /// for every field lookup.
        /// </summary>
        private ListTemplateKey m_tmplKey;
        private XmlNode m_contTypeRootNode;
        private XmlNode m_fieldsRootNode;
        /// <summary>
        /// These three cache the results of GetFieldsSchemaXml, GetPublicFieldCollection and
        /// GetListFields after their first call.
        /// </summary>
        private string m_fieldsSchemaXml;
        private FieldCollection m_publicFieldCollection;
        private FieldCollection m_fieldCollection;
        #endregion

        /// <summary>
        /// Returns the text between the first two double quotes, whichever attribute they belong
        /// to: for ContentTypes of &lt;ContentTypeRef ID="abc" /&gt; it returns "abc". Returns an
        /// empty string when the string is null or has fewer than two quotes.
        /// </summary>
        public string GetContentTypeId()
        {
            string ret = string.Empty;
            if (m_contentTypes != null)
            {
                int posFirstQuote = m_contentTypes.IndexOf("\"");
                if (-1 != posFirstQuote)
                {
                    int posSecondQuote = m_contentTypes.IndexOf("\"", posFirstQuote + 1);
                    if (posSecondQuote > posFirstQuote)
                    {
                        ret = m_contentTypes.Substring(posFirstQuote + 1, posSecondQuote - posFirstQuote - 1);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Parsed once and then cached. While m_fields is null it returns null and tries again on
        /// the next read.
        /// </summary>
        public XmlNode FieldsRootNode
        {
            get
            {
                if (m_fields != null && m_fieldsRootNode == null)
                {
                    m_fieldsRootNode = CommonUtil.ListFieldsToXml(m_fields);
                }

                return m_fieldsRootNode;
            }
        }

        /// <summary>
        /// The wrapper element turns several sibling elements into one document. A null
        /// m_contentTypes gives an empty ContentTypes root, and malformed markup makes LoadXml
        /// throw XmlException.
        /// </summary>
        public XmlNode ContentTypeRootNode
        {
            get
            {
                if (m_contTypeRootNode == null)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml("<ContentTypes>" + m_contentTypes + "</ContentTypes>");
                    m_contTypeRootNode = doc.DocumentElement;
                }

                return m_contTypeRootNode;
            }
        }

        // Summary:
        //     Get ths folder path as the target name
        // Parameter
        //     contTypeId 
        //         If called is for a content type url. The contTypeId must not
        //         be null;
        //         If called is for sharepoint document library, contTypeId must
        //         be null
        // Returns:
        //     The new target path of the folder, null if not found
        // Notes:
        //     The target name may contains '/' as a sperateor.
        public string GetContentTypeFolderPath(string contTypeId)
        {
            string ret = null;

            foreach (XmlNode node in this.ContentTypeRootNode.ChildNodes)
            {
                // Skips whitespace, comment and other non-element children.
                if (node.NodeType != XmlNodeType.Element)
                    continue;

                if (node.Name.Equals("ContentType") || node.Name.Equals("ContentTypeRef"))
                {
                    // With a null contTypeId, the first ContentType or ContentTypeRef that has a
                    // Folder child wins. Otherwise the ID must match, ignoring case.
                    if (contTypeId != null)
                    {
                        string id = node.Attributes["ID"].Value;
                        if (!contTypeId.Equals(id, StringComparison.InvariantCultureIgnoreCase))
                            continue;
                    }

                    // A matching entry without a Folder child is passed over and the search goes
                    // on, so the result comes from the first match that has a Folder.
                    XmlNode folder = node["Folder"];
                    if (folder != null)
                    {
                        ret = folder.Attributes["TargetName"].Value;
                        break;
                    }
                }
            }

            return ret;
        }

        // Summary:
        //      Get user accessible schema of the list.
        // Parameters:
        //      tmpl (in)
        //          The template manager that provide the template file
        // Returns
        //      public schema of the list
        public FieldCollection GetPublicFieldCollection(DLTemplateManager tmpl)
        {
            // Built once. Later calls return the same collection even if a different template
            // manager is passed.
            if (m_publicFieldCollection != null)
                return m_publicFieldCollection;

            m_publicFieldCollection = new FieldCollection();

            // Step 1: the list's own fields that carry an ID. tbId records every ID added so later
            // steps skip it, and Hashtable.Add throws ArgumentException if two fields share an ID.
            FieldCollection taskFields = GetListFields(tmpl);
            Hashtable tbId = new Hashtable();

            foreach (DLField field in taskFields)
            {
                if (!string.IsNullOrEmpty(field.ID))
                {

                    m_publicFieldCollection.Add(field);
                    tbId.Add(field.ID, null);
                }
            }

            // Example: own field A with ID a, base template fields a and b, list template fields b
            // and c. The result is A, then b merged with the list template's b, then c.
            ListTemplate baseList = tmpl.GetBaseListTemplate(m_tmplKey.BaseType);
            ListTemplate list = tmpl.GetListTemplate(m_tmplKey.SubKey);

            // Step 2: base template fields not yet present. The matching list template field is
            // found by ID, or by Name when there is no ID match.
            foreach (KeyValuePair<string, DLField> item in baseList.FieldCollection)
            {
                DLField f = null;
                string id = item.Value.ID;
                if (!string.IsNullOrEmpty(id))
                {
                    if (tbId.ContainsKey(id))
                        continue;

                    f = list.GetField(id);
                }

                if (f == null)
                {
                    f = list.GetField(item.Value["Name"]);
                }

                // A base field without an ID borrows the ID of its list template match. If neither
                // has an ID, the field is dropped.
                if (string.IsNullOrEmpty(id))
                {
                    id = f == null ? null : f.ID;
                }

                // attribute of base list can't override field not in the base list
                if (!string.IsNullOrEmpty(id) && !tbId.ContainsKey(id))
                {
                    // The template node is cloned so that combining attributes into it never
                    // changes the template's own definition.
                    XmlNode clone = item.Value.XmlNode.Clone();

                    if (f != null)
                    {
                        ExportXmlUtil.CombineAttr(clone, f.XmlNode);
                    }

                    DLField field = new DLField(clone, null, true);
                    m_publicFieldCollection.Add(field);
                    tbId.Add(id, null);
                }
            }

            // Step 3: list template fields whose IDs are still missing. They are added as the
            // template's own DLField objects, not clones.
            foreach (KeyValuePair<string, DLField> item in list.FieldCollection)
            {
                string id = item.Value.ID;
                if (!string.IsNullOrEmpty(id) && !tbId.Contains(id))
                {
                    m_publicFieldCollection.Add(item.Value);
                }
            }

            return m_publicFieldCollection;
        }

        /// <summary>
        /// Serializes the full stored field set from GetListFields, not the public collection. The
        /// string is cached after the first call.
        /// </summary>
        public string GetFieldsSchemaXml(DLTemplateManager tmpl)
        {
            if (m_fieldsSchemaXml != null)
                return m_fieldsSchemaXml;

            FieldCollection fields = GetListFields(tmpl);
            m_fieldsSchemaXml = fields.Serialize();

            return m_fieldsSchemaXml;
        }

        /// <summary>
        /// Returns the ID of the first FieldRef, across all content types, whose attribute with the
        /// same name has the same value. Returns null when none matches.
        /// </summary>
        private string GetFieldIdFromContentTypeByAttr(XmlAttribute attr)
        {
            string ret = null;
            foreach (XmlNode node in ContentTypeRootNode.ChildNodes)
            {
                XmlNode refs = node["FieldRefs"];
                if (refs != null)
                {
                    XmlNode field = ExportXmlUtil.FindRefNodeByAttr(attr.Name, attr.Value, refs);
                    if (field != null)
                    {
                        ret = ExportXmlUtil.GetAttr(field, "ID");
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds the list's fields from the stored markup, taking only Field and FieldRef
        /// elements. The collection is cached after the first call.
        /// </summary>
        private FieldCollection GetListFields(DLTemplateManager tmpl)
        {
            if (m_fieldCollection != null)
                return m_fieldCollection;

            m_fieldCollection = new FieldCollection();
            foreach (XmlNode node in this.FieldsRootNode)
            {
                if (node.NodeType != XmlNodeType.Element)
                    continue;

                if (!(node.Name.Equals("Field") || node.Name.Equals("FieldRef")))
                    continue;

                DLField field = null;
                string fieldId = ExportXmlUtil.GetAttr(node, "ID");
                fieldId = Util.NormalFieldId(fieldId);

                // A stored Field that already has an ID is used as it is, without a clone or any
                // template lookup.
                if (node.Name.Equals("Field") && !string.IsNullOrEmpty(fieldId))
                {
                    field = new DLField(node, null);
                    m_fieldCollection.Add(field);
                    continue;
                }

                // field id is not stored. We need to merge data from template to field
                string name = node.Attributes["Name"].Value;
                DLField baseField = null;
                DLField tmplField = null;
                DLField globalField = null;
                // Lookup by ID: base template and list template first. The global field is tried
                // only when neither of them has it.
                if (!string.IsNullOrEmpty(fieldId))
                {
                    baseField = tmpl.GetFieldFromBaseListTmplById(fieldId, m_tmplKey.BaseType);
                    tmplField = tmpl.GetFieldFromListTmplById(fieldId, m_tmplKey.SubKey);
                    if (baseField == null && tmplField == null)
                    {
                        globalField = tmpl.GetGlobalFieldById(fieldId);
                    }
                }

                // When every ID lookup failed, or there was no ID, the same three sources are
                // searched by Name in the same order.
                if (baseField == null && tmplField == null && globalField == null)
                {
                    baseField = tmpl.GetFieldFromBaseListTmplByName(name, m_tmplKey.BaseType);
                    tmplField = tmpl.GetFieldFromListTmplByName(name, m_tmplKey.SubKey);
                    if (baseField == null && tmplField == null)
                    {
                        globalField = tmpl.GetGlobalFieldByName(name);
                    }
                }

                // A FieldRef that matched no source yields null here.
                field = CreateFieldForList(globalField, tmplField, baseField, node);

                // We still cannot find the field id for the column. Try to look for the id in the ContentType.
                if (field != null && string.IsNullOrEmpty(field.ID))
                {
                    string tmpFieldId = this.GetFieldIdFromContentTypeByAttr(node.Attributes["Name"]);
                    if (tmpFieldId != null)
                    {
                        ExportXmlUtil.AddAttr(field.XmlNode, "ID", tmpFieldId);
                    }
                }

                // Entries that could not be resolved are left out of the collection.
                if (field != null)
                    m_fieldCollection.Add(field);
            }

            return m_fieldCollection;
        }

        // Summary:
        //      Create a list field definition from dependent source:
        //      global field, template field, base list field and field
        //      defined in the db.
        private DLField CreateFieldForList(DLField globalField, DLField tmplField,
            DLField baseField, XmlNode fieldsInDB)
        {
            // A stored Field element is complete in itself. Only a missing ID is filled in, taking
            // global first, then the list template, then the base list.
            if (fieldsInDB.Name.Equals("Field"))
            {
                XmlNode clone = fieldsInDB.Clone();
                // XML attribute names are case-sensitive, so both spellings count as an existing
                // ID.
                if (clone.Attributes["ID"] == null &&
                    clone.Attributes["Id"] == null)
                {
                    if (globalField != null && globalField.ID != null)
                    {
                        ExportXmlUtil.AddAttr(clone, "ID", globalField.ID);
                    }
                    else if (tmplField != null && tmplField.ID != null)
                    {
                        ExportXmlUtil.AddAttr(clone, "ID", tmplField.ID);
                    }
                    else if (baseField != null && baseField.ID != null)
                    {
                        ExportXmlUtil.AddAttr(clone, "ID", baseField.ID);
                    }
                }

                return new DLField(clone, null);
            }

            // A FieldRef only carries overrides, so the template sources are merged first and the
            // stored reference's attributes are laid over them.
            XmlNode node = null;
            bool fromBaseType = false;
            node = CombineField(baseField, tmplField, globalField, ref fromBaseType);
            // Returns null here if no source was found, since CombineField then
            // returns null.
            if (node == null)
                return null;
            ExportXmlUtil.CombineAttr(node, fieldsInDB);

            return new DLField(node, null, fromBaseType);
        }

        // Summary:
        //      Combine the field deifinition from multiple source and return
        //      the result. The later source overrides the previous one. 
        //      Return null if no field definition found.
        // Parameters:
        //      baseField (in)
        //          Base list field deifnition
        //      tmplField (in)
        //          List template field deifnition
        //      globalField (in)
        //          Global field deifnition
        //      fromBaseType (ref)
        //          Will be true if the field is defined by base list type.
        //          Will be false if the field is defined by custom list type.
        // Returns
        //      Combination result. Null if all sources are empty.
        private XmlNode CombineField(DLField baseField, DLField tmplField, DLField globalField, ref bool fromBaseType)
        {
            XmlNode node = null;

            if (baseField != null)
            {
                // The base node is cloned so that the CombineAttr calls below do not change the
                // template manager's node.
                node = baseField.XmlNode.Clone();
                fromBaseType = baseField.FromBaseType;
            }

            if (tmplField != null)
            {
                if (node == null)
                {
                    node = tmplField.XmlNode.Clone();
                }
                else
                {
                    ExportXmlUtil.CombineAttr(node, tmplField.XmlNode);
                }
                // The flag is ORed across the sources, so one base-type source makes it true.
                // Example: tmplField with false and globalField with true gives the tmpl clone
                // combined with the global node, and the flag ends up true.
                fromBaseType = fromBaseType | tmplField.FromBaseType;
            }

            if (globalField != null)
            {
                if (node == null)
                {
                    node = globalField.XmlNode.Clone();
                }
                else
                {
                    ExportXmlUtil.CombineAttr(node, globalField.XmlNode);
                }
                fromBaseType = fromBaseType | globalField.FromBaseType;
            }

            return node;
        }

        public ListTemplateKey TemplateKey
        {
            get { return m_tmplKey; }
        }

        /// <summary>
        /// Chooses the sub key in this order: the feature definition name when a feature id is set,
        /// null for list types the manager treats as global, and otherwise the template name of the
        /// web that was passed in.
        /// </summary>
        public void GenerateListTemplKey(DLTemplateManager tmplMgr, DLRWeb web)
        {
            // calcuate template key
            string subKey = null;
            if (m_featureId != Guid.Empty)
            {
                subKey = tmplMgr.GetFeatureDefName(m_featureId);
            }
            else if (tmplMgr.IsGlobalList(m_listTmplType))
            {
                subKey = null;
            }
            else
            {
                subKey = tmplMgr.GetWebTemplateName(web);
            }

            m_tmplKey = new ListTemplateKey(m_listTmplType, subKey, m_baseType);
        }

        public String Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public String Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public Guid WebId
        {
            get { return m_webid; }
            set { m_webid = value; }
        }

        public DLRWeb Web
        {
            get { return m_web; }
            set { m_web = value; }
        }

        public ListBaseType BaseType
        {
            get { return m_baseType; }
            set { m_baseType = value; }
        }

        public int Type
        {
            get { return m_listTmplType; }
            set { m_listTmplType = value; }
        }

        public Guid FeatureId
        {
            get { return m_featureId; }
            set { m_featureId = value; }
        }

        public Guid RootFolderId
        {
            get { return m_rootFolderId; }
            set { m_rootFolderId = value; }
        }

        public int? Author
        {
            get { return m_author; }
            set { m_author = value; }
        }

        public string ContentTypes
        {
            get { return m_contentTypes; }
            set { m_contentTypes = value; }
        }

        public string FieldsString
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        /// <summary>
        /// Looked up once through the web's SqlSession from the site id, web id and root folder id,
        /// so Web and RootFolderId must be set before the first read.
        /// </summary>
        public String Url
        {
            get 
            {
                if (m_url == null)
                    m_url = m_web.SqlSession.GetDocUrl(m_web.SiteId, m_web.Id, m_rootFolderId);
                return m_url; 
            }
        }
    }
}

/*
 * Models one content type for export and gets its schema from one of three sources: a template
 * node supplied by the template manager, a content-type definition passed as an XML string, or a
 * list's data. For a list, that is either the list's stored content types or a node built from the
 * list itself when the list has none. The constructor that is used sets m_schemaFrom, and the
 * export methods for fields, field refs and XML documents switch on it. For template-sourced
 * types, those methods walk the id's family, ask the template manager for each member, and merge
 * the results so later members override earlier ones. Folder path and scope come from the list
 * when possible and otherwise load lazily from the database; localization produces a cached copy
 * that refers to itself.
 */
using System;
using System.Xml;
using ObmeLix.Agent.SPSO12;
using System.Collections.Generic;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal class DLContentType
    {
        /// <summary>
        /// Resource key that CustomGroupName localizes through the template manager; the result
        /// becomes the group of custom content types whose node has no Group.
        /// </summary>
        private const string CustomContTypeGroupResName = "$Resources:CustomContentTypesGroup";

        /// <summary>
        /// Builds an unlocalized content type from a template node, so LocalizedContentType later
        /// creates a translated copy. m_list stays null, which makes the field lookups pass
        /// ListTemplateKey.InvalidKey.
        /// </summary>
        public DLContentType(DLContentTypeId id, string featureId, XmlNode node, DLTemplateManager tmplMgr)
        {
            m_id = id;
            m_featureId = featureId;
            m_node = node;
            m_templateMgr = tmplMgr;
            m_isLocalized = false;
            m_schemaFrom = ContTypeSchemaFrom.ContTypeTemplate;
        }

        /// <summary>
        /// Parses a full content-type definition, which counts as already localized, so the
        /// localized copy is this instance itself. A FeatureId attribute, when present, is
        /// normalized with Util.NormalFieldId. Setting m_isSchemaInContTypeDefinition makes Version
        /// add one to the stored number. Malformed XML makes LoadXml throw.
        /// </summary>
        public DLContentType(DLContentTypeId id, String contTypeDefinition, DLTemplateManager tmplMgr)
        {
            m_id = id;
            m_templateMgr = tmplMgr;

            m_isLocalized = true;
            m_localizedContType = this;

            m_isSchemaInContTypeDefinition = true;
            m_schemaFrom = ContTypeSchemaFrom.ListInDB;
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(contTypeDefinition);
            m_node = xmldoc.DocumentElement;

            XmlAttribute attr = m_node.Attributes["FeatureId"];
            if (attr != null)
            {
                m_featureId = Util.NormalFieldId(attr.Value);
            }
        }

        /// <summary>
        /// Lazily builds and caches a copy whose node has gone through the template manager's
        /// localization. The copy is marked localized and refers to itself, so reading this
        /// property on it returns the same object instead of translating again.
        /// </summary>
        public DLContentType LocalizedContentType
        {
            get
            {
                if (m_localizedContType == null)
                {
                    XmlNode node = ExportXmlUtil.LocalizeXmlNode(m_node, m_templateMgr.Localization);
                    m_localizedContType = new DLContentType(m_id, m_featureId, node, m_templateMgr);
                    m_localizedContType.m_isLocalized = true;
                    m_localizedContType.m_localizedContType = m_localizedContType;
                }
                return m_localizedContType;
            }
        }

        /// <summary>
        /// try to get the parent of the latest version, loop to its parent if failed
        /// eg., if there exists V1 and V3, to get the content type node of V2.
        /// </summary>
        private DLContentType GetLatestParent()
        {
            // The lookup starts with this type's own id, not its parent, and then steps up one
            // generation at a time. The loop stops at the first id the template manager knows, or
            // after trying the root id (zero generations), in which case null is returned.
            // Example: if the own id is unregistered but its parent is registered, the parent is
            // returned.
            DLContentTypeId contTypeId = m_id;
            DLContentType parent = null;
            while (parent == null)
            {
                parent = m_templateMgr.GetContentType(contTypeId);
                if (contTypeId.Generations == 0)
                {
                    break;
                }
                contTypeId = contTypeId.Parent;
            }
            return parent;
        }

        private XmlNode GetContentTypeNode(XmlNode contTypeRootNode)
        {
            // Scans only the direct ContentType children of the root node and compares their ID
            // attribute with this id's string form, ignoring case. Returns null when no child
            // matches.
            foreach (XmlNode node in contTypeRootNode.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && node.Name.Equals("ContentType"))
                {
                    string id = node.Attributes["ID"].Value;
                    if (id != null && id.Equals(m_id.ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the TargetName of the DocumentTemplate child, or an empty string when either the
        /// element or the attribute is missing, so callers never receive null.
        /// </summary>
        private string GetDocTemplatePath(XmlNode ctNode)
        {
            string docTemplatePath = String.Empty;
            XmlElement docTemplateNode = ctNode["DocumentTemplate"];
            if (docTemplateNode != null)
            {
                docTemplatePath = ExportXmlUtil.GetAttr(docTemplateNode, "TargetName");
                if (docTemplatePath == null)
                {
                    docTemplatePath = string.Empty;
                }
            }
            return docTemplatePath;
        }

        /// <summary>
        /// ContTypeTemplate means a template node whose fields and documents are merged across the
        /// id's family. ListInDB means a definition stored with the list or passed as XML, read
        /// directly. ListTemplate means a node built from the list's title and description.
        /// </summary>
        private enum ContTypeSchemaFrom
        {
            ContTypeTemplate,
            ListInDB,
            ListTemplate
        }
        /// <summary>
        /// construct from content type schema
        /// </summary>
        private XmlNode ConstructNodeFromListTemplate(DLRList list)
        {
            // The node belongs to a new standalone document and is not appended to it. It carries
            // no FieldRefs or XmlDocuments, which is why the list-template path takes field refs
            // from the list's public fields. It also sets m_folderPath as a side effect.
            XmlDocument xmldoc = new XmlDocument();
            XmlNode node = xmldoc.CreateNode(XmlNodeType.Element, "ContentType", null);
            ExportXmlUtil.AppendAttribute(node, "Name", list.Title);
            ExportXmlUtil.AppendAttribute(node, "Group", CustomGroupName); // hard-code ContentType Group
            ExportXmlUtil.AppendAttribute(node, "Description", list.Description);
            ExportXmlUtil.AppendAttribute(node, "Version", "0"); // in the Content Type schema files, the each version's Version is 0

            m_folderPath = list.Title; // no need to localize it, since there is no localization for list title
            AppendFolderPathPrefix(list);
            if (m_id.IsCustom)     // only append unique for cutom content type. For Built-in content type (always its built-in version)
            {
                // Example: a list titled Tasks with a hash code of 42 gives 'Tasks(42)', or
                // 'Forms/Tasks(42)' in a document library, because the prefix is added before the
                // suffix.
                m_folderPath = string.Format("{0}({1})", m_folderPath, m_id.GetHashCode());
            }
            return node;
        }

        /// <summary>
        /// Reads the latest fields node from m_list, not from the parameter, so m_list must already
        /// be assigned. If the list has no content types, a node is built and the source is
        /// ListTemplate. If a stored node matches, the source is ListInDB. If none matches, the
        /// nearest registered ancestor's localized node is copied and the source is
        /// ContTypeTemplate.
        /// </summary>
        private void LoadContentTypeFromList(DLRList list)
        {
            // Example: a list URL of 'Lists/Tasks' gives the scope '/Lists/Tasks'.
            m_scope = "/" + list.Url; // the scope should be site-relative url

            m_latestFieldsNode = m_list.FieldsRootNode;

            // use content types in ListData.xml first
            if (list.ContentTypes == null)
            {
                m_schemaFrom = ContTypeSchemaFrom.ListTemplate;
                m_node = ConstructNodeFromListTemplate(list);
                return;
            }
            m_node = GetContentTypeNode(list.ContentTypeRootNode);
            // Read before the null check so that a folder path recorded on the list applies both
            // to a stored node and to a node copied from an ancestor.
            m_folderPath = list.GetContentTypeFolderPath(m_id.ToString());
            if (m_node == null)
            {
                // it is built-in, generate its like VS auto generated xml from its latest parent
                m_schemaFrom = ContTypeSchemaFrom.ContTypeTemplate;
                DLContentType latestParent = GetLatestParent();
                latestParent = latestParent.LocalizedContentType;
                m_featureId = latestParent.FeatureId;
                // Cloning lets FieldRefs be removed below without changing the registered
                // ancestor's node. For this source, field data then comes from the family walk
                // over the registered types.
                m_node = latestParent.ContentTypeXmlNode.Clone();
                // there is no FieldRefs node in cloned node,
                XmlNode refNode = m_node["FieldRefs"];
                if (refNode != null)
                {
                    m_node.RemoveChild(refNode);
                }
            }
            else
            {
                XmlAttribute attr = m_node.Attributes["FeatureId"];
                if (attr != null)
                {
                    m_featureId = attr.Value;
                    // Drops the first and last characters, so a value such as '{abc}' becomes
                    // 'abc'.
                    m_featureId = m_featureId.Substring(1, m_featureId.Length - 2);
                }
                m_schemaFrom = ContTypeSchemaFrom.ListInDB;
            }
            // Computed here so that TemplatePath already has a non-null value and does not
            // recompute it.
            m_docTemplatePath = GetDocTemplatePath(m_node);

            // if the folder path is still null now, that means it is not found in the ListData.xml.
            // And that is not a buit-in content type node.
            if (m_folderPath == null)
            {
                GetFolderPathFromContNodeOrList(list);
            }
        }

        /// <summary>
        /// Builds a content type from a list's data. It is treated as localized and its localized
        /// copy is itself. m_list is assigned before LoadContentTypeFromList runs because that
        /// method reads it.
        /// </summary>
        public DLContentType(DLContentTypeId id, DLRList list, DLTemplateManager tmplMgr)
        {
            m_id = id;
            m_list = list;
            m_templateMgr = tmplMgr;
            m_isLocalized = true;
            m_localizedContType = this;

            LoadContentTypeFromList(list);
        }

        public DLContentTypeId Id
        {
            get { return m_id; }
        }

        /// <summary>
        /// Tries, in order, the Folder child's TargetName, the node's Name attribute and the list
        /// title. Only this fallback branch adds the library 'Forms/' prefix. Unless the node is
        /// sealed, a current-version document already stored at the resulting URL causes the id's
        /// hash code to be appended, so the folder does not take the same path as that document.
        /// </summary>
        private void GetFolderPathFromContNodeOrList(DLRList list)
        {
            XmlNode folderNode = m_node["Folder"];
            if (folderNode != null)
            {
                m_folderPath = CommonUtil.GetAttr(folderNode, "TargetName");
            }

            // if it is not a built-in content type, get folderPath from {Name} and append its hash code
            if (m_folderPath == null)
            {
                XmlAttribute nameAttr = m_node.Attributes["Name"];
                if (nameAttr != null)
                {
                    m_folderPath = nameAttr.Value;
                }
                m_folderPath = m_folderPath ?? list.Title; // Name not found, use the name in list title

                // no need to localize folder path
                AppendFolderPathPrefix(list);

                String sealed1 = CommonUtil.GetAttr(m_node, "Sealed");
                // Sealed is compared ignoring case, so both 'true' and 'TRUE' skip the check for
                // an existing document.
                if (!String.Equals(sealed1, "TRUE", StringComparison.InvariantCultureIgnoreCase))
                {
                    String url = UrlUtil.ContactToUrl(list.Url, m_folderPath);
                    String dirName;
                    String leafName;
                    UrlUtil.GetDirAndLeafName(url, out dirName, out leafName);
                    DocRecord doc = m_templateMgr.SqlSession.GetCurVersionDoc(list.Web.SiteId, dirName, leafName);
                    if (doc != null)
                    {
                        // Example: 'Forms/Memo', with a document already at that URL and a hash
                        // code of 42, becomes 'Forms/Memo(42)'.
                        m_folderPath = string.Format("{0}({1})", m_folderPath, m_id.GetHashCode());
                    }
                }
            }
        }

        /// <summary>
        /// Merges a field definition with the FieldRef that uses it. The field node is cloned so
        /// the source stays unchanged, column-name attributes are combined against the list's
        /// fields node, and then the reference's attributes are laid over the clone. The resulting
        /// field records whether its definition came from a list template.
        /// </summary>
        private DLField CreateFieldFromFieldAndFieldRef(XmlNode fieldsInListFieldsColumn, XmlNode fieldNode, XmlNode filedRefNodeInContType, bool bFieldFromTemplate)
        {
            XmlNode clonedNode = fieldNode.Clone();

            // remove xmlns attribute which is got from ListData.xml
            XmlAttributeCollection fieldAttrColl = clonedNode.Attributes;
            XmlAttribute xmlnsAttr = clonedNode.Attributes["xmlns"];
            if (xmlnsAttr != null)
            {
                fieldAttrColl.Remove(xmlnsAttr);
            }

            // for colName attribute in ColName, ColName2, ColName3, CorName, ReaderColName, the prefix will be ignored in FieldRef node.
            // example;
            //   in Field node: <Field Name="Title" Sealed="TRUE" ColName="tp_Title" ColName2="nvarchar1"
            //                  ColName3="int1" ColName4="int2" CorName="nvarchar13"
            //                  ReaderColName="Prop_Title_x005f_{GUID}">
            //   in FieldRef node(in same content type): <FieldRef Name="Title" Required="FALSE"/>
            XmlAttribute nameAttr = fieldAttrColl["Name"];
            if (nameAttr != null)
            {
                // A field with an ID combines its column-name attributes by name. A field without
                // an ID instead copies attributes from the node in the list fields column whose
                // Name matches.
                if (clonedNode.Attributes["ID"] != null)
                {
                    ExportXmlUtil.CombineColNameAttrsFromRef(clonedNode, nameAttr, fieldsInListFieldsColumn);
                }
                else
                {
                    XmlNode refNode = ExportXmlUtil.FindRefNodeByAttr(nameAttr.Name, nameAttr.Value, fieldsInListFieldsColumn);
                    if (refNode != null)
                    {
                        ExportXmlUtil.CombineAttr(clonedNode, refNode);
                    }
                }
            }

            foreach (XmlAttribute attr in filedRefNodeInContType.Attributes)
            {
                // The reference's xmlns, ID and FilterableNoRecurrence attributes are not copied,
                // so the field keeps its own ID. A Name on the reference goes through the
                // column-name merge instead of a plain copy.
                if (!attr.Name.Equals("xmlns") && !attr.Name.Equals("ID") && !attr.Name.Equals("FilterableNoRecurrence"))
                {
                    // combine colname attribute in self content type
                    if (attr.Name.Equals("Name"))
                    {
                        ExportXmlUtil.CombineColNameAttrsFromRef(clonedNode, attr, fieldsInListFieldsColumn);
                    }
                    else
                    {
                        ExportXmlUtil.AddAttr(clonedNode, attr);
                    }
                }
            }

            return new DLField(clonedNode, null, bFieldFromTemplate);
        }

        /// <summary>
        /// For a stored or passed-in definition, its own FieldRefs are resolved. For a
        /// template-sourced type, the fields of the whole family are merged. For a type built from
        /// a list, the list's public fields are returned.
        /// </summary>
        public FieldCollection GetFieldsForExport()
        {
            // refer to the function get_SPFields in SPFieldLink
            if (m_schemaFrom == ContTypeSchemaFrom.ListInDB)
            {
                // A content type built without a list has no template key, so InvalidKey is passed
                // to the template lookups.
                ListTemplateKey tmplKey = m_list != null ? m_list.TemplateKey : ListTemplateKey.InvalidKey;
                return GetFields(m_latestFieldsNode, tmplKey);
            }
            if (m_schemaFrom == ContTypeSchemaFrom.ContTypeTemplate)
            {
                return GetFamilyFields();
            }
            return m_list.GetPublicFieldCollection(m_templateMgr);
        }

        /// <summary>
        /// Walks the ids from GetFamilyIds in the stack's enumeration order, top first. Each
        /// registered member contributes its fields, using its localized copy when this type is
        /// localized, and ids the manager does not know are skipped. Each field is removed and then
        /// re-added, so when the collection treats two fields as the same, the later member's entry
        /// wins.
        /// </summary>
        private FieldCollection GetFamilyFields()
        {
            FieldCollection fields = new FieldCollection();
            Stack<DLContentTypeId> idStack = m_id.GetFamilyIds();
            ListTemplateKey tmplKey = m_list != null ? m_list.TemplateKey : ListTemplateKey.InvalidKey;
            foreach (DLContentTypeId contId in idStack)
            {
                DLContentType contType = m_templateMgr.GetContentType(contId);
                if (contType != null && m_isLocalized)
                {
                    contType = contType.LocalizedContentType;
                }
                if (contType != null)
                {
                    IEnumerable<DLField> currFields = contType.GetFields(m_latestFieldsNode, tmplKey);
                    foreach (DLField currField in currFields)
                    {
                        fields.Remove(currField);
                        fields.Add(currField);
                    }
                }
            }
            return fields;
        }
        /// <summary>
        /// Resolves each FieldRef child of this node. The lowercased, normalized ID is first
        /// searched for in the latest fields node, and matches whose Group equals the localized
        /// extended-columns name are dropped. If nothing is found, the sub template and the base
        /// template are tried by ID, then by the reference's Name. A reference that resolves
        /// nowhere adds no field.
        /// </summary>
        private FieldCollection GetFields(XmlNode latestFieldsNode, ListTemplateKey listTmplKey)
        {
            XmlElement refsNode = m_node["FieldRefs"];
            FieldCollection fields = new FieldCollection();
            if (refsNode != null)
            {
                foreach (XmlNode refNode in refsNode.ChildNodes)
                {
                    if (refNode.NodeType == XmlNodeType.Element && refNode.LocalName == "FieldRef")
                    {
                        string sID = refNode.Attributes["ID"].Value.ToLower();
                        sID = Util.NormalFieldId(sID);
                        XmlNode fieldNode = ExportXmlUtil.FindField(sID, latestFieldsNode);
                        bool bFieldFromTemplate = false;
                        if (fieldNode != null)
                        {
                            // Localized again for each matched reference. The comparison with the
                            // field's Group is exact and case-sensitive.
                            String extendedColumnsGroup = m_templateMgr.Localization.Localize("$Resources:Extended_Columns");
                            String fieldGroup = CommonUtil.GetAttr(fieldNode, "Group");
                            if (String.Equals(extendedColumnsGroup, fieldGroup))
                            {
                                // ignore extended columns silently
                                continue;
                            }
                        }

                        // if the field definition is not in ListData.xml, try to get the field from the list template Xml (could be fieldid.xml or fldtypes.xml or fldtypes_AgendaFile.xml)
                        if (fieldNode == null)
                        {
                            // try to get field from its sub template list
                            DLField fieldFromTmpl = m_templateMgr.GetFieldFromListTmplById(sID, listTmplKey.SubKey);
                            // try to get field from its base template list
                            DLField fieldFromBaseTmpl = m_templateMgr.GetFieldFromBaseListTmplById(sID, listTmplKey.BaseType);

                            fieldNode = CombineFields(fieldFromTmpl, fieldFromBaseTmpl, ref bFieldFromTemplate);
                        }
                        // there are some internal field which we cannot find in the List Tempalte Base Xml file neither,
                        // we should recognize them by names
                        if (fieldNode == null)
                        {
                            string strName = refNode.Attributes["Name"].Value;
                            DLField fieldFromTmpl = m_templateMgr.GetFieldFromListTmplById(strName, listTmplKey.SubKey);
                            DLField fieldFromBaseTmpl = m_templateMgr.GetFieldFromBaseListTmplById(strName, listTmplKey.BaseType);

                            fieldNode = CombineFields(fieldFromTmpl, fieldFromBaseTmpl, ref bFieldFromTemplate);
                        }

                        if (fieldNode != null)
                        {
                            DLField dlField = CreateFieldFromFieldAndFieldRef(latestFieldsNode, fieldNode, refNode, bFieldFromTemplate);
                            fields.Add(dlField);
                        }
                    }
                }
            }
            return fields;
        }

        /// <summary>
        /// Chooses a definition from the sub template (derived) and the base template (based). If
        /// only one is present, it is returned as is and its FromBaseType flag is reported. If both
        /// are present, the base node is cloned, every derived attribute except Group is added onto
        /// the clone, and the flag becomes true. If neither is present, null is returned and the
        /// flag is left unchanged.
        /// </summary>
        XmlNode CombineFields(DLField derived, DLField based, ref bool bFieldFromTemplate)
        {
            if (derived == null && based == null)
            {
                return null;
            }

            if (derived == null)
            {
                bFieldFromTemplate = based.FromBaseType;
                return based.XmlNode;
            }

            if (based == null)
            {
                bFieldFromTemplate = derived.FromBaseType;
                return derived.XmlNode;
            }

            XmlNode baseNode = based.XmlNode.Clone();
            bFieldFromTemplate = true;

            foreach (XmlAttribute attr in derived.XmlNode.Attributes)
            {
                if (!attr.Name.Equals("Group"))
                {
                    ExportXmlUtil.AddAttr(baseNode, attr);
                }
            }

            return baseNode;
        }

        /// <summary>
        /// Uses the same three-way choice as GetFieldsForExport but returns references: a
        /// list-built type gets one reference per public list field.
        /// </summary>
        public FieldRefCollection GetFieldRefsForExport()
        {
            if (m_schemaFrom == ContTypeSchemaFrom.ListInDB)
            {
                return GetFieldRefs();
            }
            if (m_schemaFrom == ContTypeSchemaFrom.ContTypeTemplate)
            {
                return GetFamilyFieldRefs();
            }
            return GetFieldRefsFromListTemplate();
        }
        /// <summary>
        /// Merges field references across the id family in stack order. Each reference is removed
        /// first and re-added only if it is not a removal, so a RemoveFieldRef from a later member
        /// deletes the inherited reference and leaves nothing in its place.
        /// </summary>
        private FieldRefCollection GetFamilyFieldRefs()
        {
            FieldRefCollection fieldRefs = new FieldRefCollection();
            Stack<DLContentTypeId> idStack = m_id.GetFamilyIds();
            foreach (DLContentTypeId contId in idStack)
            {
                DLContentType contType = m_templateMgr.GetContentType(contId);
                if (contType != null && m_isLocalized)
                {
                    contType = contType.LocalizedContentType;
                }
                if (contType != null)
                {
                    IEnumerable<DLFieldRef> currRefs = contType.GetFieldRefs();
                    foreach (DLFieldRef currRef in currRefs)
                    {
                        fieldRefs.Remove(currRef);
                        if (!currRef.IsRemovedRef)
                        {
                            fieldRefs.Add(currRef);
                        }
                    }
                }
            }
            return fieldRefs;
        }

        /// <summary>
        /// Copies attrName from oldNode, or writes defValue when the attribute is absent. The
        /// attribute is written in either case, so defaults such as 'FALSE' appear explicitly.
        /// </summary>
        private void SelectiveCopyAttribute(XmlNode newNode, XmlNode oldNode, string attrName, string defValue)
        {
            if (oldNode.Attributes[attrName] != null)
            {
                ExportXmlUtil.AppendAttribute(newNode, attrName, oldNode.Attributes[attrName].Value);
            }
            else
            {
                ExportXmlUtil.AppendAttribute(newNode, attrName, defValue);
            }
        }

        /// <summary>
        /// creates the FieldRef node from listtemplate xml
        /// </summary>
        DLFieldRef CreateFieldRefForListTemplate(XmlNode node)
        {
            // Created in the source node's document but not attached to it; only the returned
            // DLFieldRef holds the node.
            XmlNode newNode = node.OwnerDocument.CreateNode(XmlNodeType.Element, "FieldRef", null);

            // if field definition xml does not contain id attribute, we have to use the built-in predefined GUID
            if (node.Attributes["ID"] == null)
            {
                string name = node.Attributes["Name"].Value;
                System.Guid id = DLBuiltInFieldId.GetBuiltinId(name);
                if (id != Guid.Empty)
                {
                    ExportXmlUtil.AppendAttribute(newNode, "ID", id.ToString());
                }
            }
            else
            {
                ExportXmlUtil.AppendAttribute(newNode, "ID", node.Attributes["ID"].Value);
            }

            SelectiveCopyAttribute(newNode, node, "Name", "");
            SelectiveCopyAttribute(newNode, node, "Required", "FALSE");
            SelectiveCopyAttribute(newNode, node, "Hidden", "FALSE");
            SelectiveCopyAttribute(newNode, node, "Customization", "");
            SelectiveCopyAttribute(newNode, node, "ReadOnly", "FALSE");

            // These six attributes are written empty whatever the source field holds.
            ExportXmlUtil.AppendAttribute(newNode, "PITarget", "");
            ExportXmlUtil.AppendAttribute(newNode, "PrimaryPITarget", "");
            ExportXmlUtil.AppendAttribute(newNode, "PIAttribute", "");
            ExportXmlUtil.AppendAttribute(newNode, "PrimaryPIAttribute", "");
            ExportXmlUtil.AppendAttribute(newNode, "Aggregation", "");
            ExportXmlUtil.AppendAttribute(newNode, "Node", "");

            return new DLFieldRef(newNode);
        }

        /// <summary>
        /// Builds one FieldRef for each public field of the list, in the collection's order. It
        /// depends on m_list, which is set on the list-template path.
        /// </summary>
        private FieldRefCollection GetFieldRefsFromListTemplate()
        {
            FieldRefCollection fieldRefs = new FieldRefCollection();
            IEnumerable<DLField> baseTmplFieldColl = m_list.GetPublicFieldCollection(m_templateMgr);
            foreach (DLField baseTmplField in baseTmplFieldColl)
            {
                DLFieldRef fieldRef = CreateFieldRefForListTemplate(baseTmplField.XmlNode);
                fieldRefs.Add(fieldRef);
            }
            return fieldRefs;
        }

        /// <summary>
        /// Reads references directly from this node and keeps both FieldRef and RemoveFieldRef
        /// elements, so that GetFamilyFieldRefs can apply the removals.
        /// </summary>
        private FieldRefCollection GetFieldRefs()
        {
            FieldRefCollection fieldRefs = new FieldRefCollection();
            XmlElement refsNode = m_node["FieldRefs"];
            if (refsNode != null)
            {
                foreach (XmlNode refNode in refsNode.ChildNodes)
                {
                    if (refNode.NodeType == XmlNodeType.Element)
                    {
                        if (refNode.LocalName == "FieldRef" || refNode.LocalName == "RemoveFieldRef")
                        {
                            fieldRefs.Add(new DLFieldRef(refNode));
                        }
                    }
                }
            }
            return fieldRefs;
        }

        /// <summary>
        /// A type built from a list has no XML documents, so that branch returns an empty
        /// collection.
        /// </summary>
        public ContTypeXmlDocCollection GetXmlDocumentForExport()
        {
            // refer to the function GenerateXmlWirteCommands in SPPageParser.cs

            if (m_schemaFrom == ContTypeSchemaFrom.ListInDB)
            {
                return GetXmlDocuments();
            }
            else if (m_schemaFrom == ContTypeSchemaFrom.ContTypeTemplate)
            {
                return GetFamilyXmlDocuments();
            }
            else
            {
                return GetXmlDocFromListTemplate();
            }
        }

        /// <summary>
        /// Collects XML documents across the family in the same way as GetFamilyFields: each
        /// document is removed and re-added, so a later member's document replaces an earlier
        /// matching one.
        /// </summary>
        private ContTypeXmlDocCollection GetFamilyXmlDocuments()
        {
            ContTypeXmlDocCollection xmlDocs = new ContTypeXmlDocCollection();
            Stack<DLContentTypeId> idStack = m_id.GetFamilyIds();
            foreach (DLContentTypeId contId in idStack)
            {
                DLContentType contType = m_templateMgr.GetContentType(contId);
                if (contType != null && m_isLocalized)
                {
                    contType = contType.LocalizedContentType;
                }
                if (contType != null)
                {
                    IEnumerable<ContentTypeXmlDocument> currDocs = contType.GetXmlDocuments();
                    foreach (ContentTypeXmlDocument currDoc in currDocs)
                    {
                        xmlDocs.Remove(currDoc);
                        xmlDocs.Add(currDoc);
                    }
                }
            }
            return xmlDocs;
        }

        private ContTypeXmlDocCollection GetXmlDocFromListTemplate()
        {
            return new ContTypeXmlDocCollection();
        }

        private ContTypeXmlDocCollection GetXmlDocuments()
        {
            ContTypeXmlDocCollection xmlColl = new ContTypeXmlDocCollection();
            XmlElement xmlDocsNode = m_node["XmlDocuments"];
            if (xmlDocsNode != null)
            {
                foreach (XmlNode docNode in xmlDocsNode.ChildNodes)
                {
                    if (docNode.NodeType == XmlNodeType.Element && docNode.LocalName == "XmlDocument")
                    {
                        // The flag is true only when this instance's schema came from a stored or
                        // passed-in definition. Documents from template-sourced family members get
                        // false.
                        xmlColl.Add(new ContentTypeXmlDocument(docNode, m_schemaFrom == ContTypeSchemaFrom.ListInDB));
                    }
                }
            }
            return xmlColl;
        }

        public string FeatureId
        {
            get
            {
                return m_featureId;
            }
        }
        /// <summary>
        /// Returns the raw attribute value from this node, or null when the attribute is absent.
        /// Version and Group read through this indexer.
        /// </summary>
        public string this[string key]
        {
            get
            {
                XmlAttribute attr = m_node.Attributes[key];
                if (attr == null)
                {
                    return null;
                }
                return attr.Value;
            }
        }

        /// <summary>
        /// Fetches the folder path and scope together from the database for this id. A returned
        /// folder path gets the '_cts/' prefix, so 'Memo' becomes '_cts/Memo', and a missing one
        /// becomes an empty string. The scope gets a leading slash, and a null scope becomes '/'.
        /// Both end up non-null, so each lazy getter queries at most once.
        /// </summary>
        private void LoadDBContentType()
        {
            m_templateMgr.SqlSession.GetContentType(m_templateMgr.SiteId, 1, m_id.ToByteArray(),
                                                    ref m_folderPath, ref m_scope);
            m_folderPath = m_folderPath != null ? "_cts/" + m_folderPath : String.Empty;
            m_scope = "/" + m_scope;
        }

        /// <summary>
        /// Loads from the database only when neither the list nor the folder logic has set a path;
        /// loading also fills Scope.
        /// </summary>
        public string FolderPath
        {
            get
            {
                if (m_folderPath == null)
                {
                    LoadDBContentType();
                }
                return m_folderPath;
            }
        }

        public string Scope
        {
            get
            {
                if (m_scope == null)
                {
                    LoadDBContentType();
                }
                return m_scope;
            }
        }

        /// <summary>
        /// Computed lazily for content types not loaded from a list. GetDocTemplatePath never
        /// returns null, so this runs at most once.
        /// </summary>
        public string TemplatePath
        {
            get
            {
                if (m_docTemplatePath == null)
                {
                    m_docTemplatePath = GetDocTemplatePath(m_node);
                }
                return m_docTemplatePath;
            }
        }

        // In Microsoft, in the content type node, the version in DB is 1 less than the version attribute in xml file.
        public int Version
        {
            get
            {
                // A missing or empty Version gives 1. An unlocalized template node, or a
                // definition passed as XML, reports the stored number plus one, so '3' gives 4. A
                // localized template copy and list-loaded types report the number unchanged, so
                // '3' gives 3. A non-numeric value makes Int32.Parse throw.
                string ver = this["Version"];
                if (String.IsNullOrEmpty(ver))
                {
                    return 1;
                }
                if (m_schemaFrom == ContTypeSchemaFrom.ContTypeTemplate && !m_isLocalized)
                {
                    return Int32.Parse(ver) + 1;
                }
                else if (m_isSchemaInContTypeDefinition)
                {
                    return Int32.Parse(ver) + 1;
                }
                else
                {
                    return Int32.Parse(ver);
                }
            }
        }

        public string Group
        {
            get
            {
                // Falls back to the localized custom group only for custom ids. A built-in type
                // with no Group returns the stored null or empty value.
                string group = this["Group"];
                if (String.IsNullOrEmpty(group) && m_id.IsCustom)
                {
                    group = CustomGroupName;
                }
                return group;
            }
        }

        private string CustomGroupName
        {
            get
            {
                // Localized once and then cached for this instance.
                if (m_customGroupName == null)
                {
                    m_customGroupName = m_templateMgr.Localization.Localize(CustomContTypeGroupResName);
                }
                return m_customGroupName;
            }
        }

        public XmlNode ContentTypeXmlNode
        {
            get
            {
                return m_node;
            }
        }

        private void AppendFolderPathPrefix(DLRList list)
        {
            // Only document libraries get the prefix, so 'Memo' becomes 'Forms/Memo'; other list
            // types keep the path unchanged.
            if (list.BaseType == ListBaseType.DocLib)
            {
                m_folderPath = "Forms/" + m_folderPath;
            }
        }

        private DLContentTypeId m_id;
        private string m_featureId;
        private DLTemplateManager m_templateMgr;
        /// <summary>
        /// Null means not yet known; FolderPath then loads it from the database.
        /// </summary>
        private string m_folderPath;
        private string m_docTemplatePath;
        /// <summary>
        /// Null means not yet known; Scope then loads it together with the folder path.
        /// </summary>
        private string m_scope;
        private DLRList m_list;
        /// <summary>
        /// Selects which source each export method reads from.
        /// </summary>
        private ContTypeSchemaFrom m_schemaFrom;
        private bool m_isSchemaInContTypeDefinition = false;
        private bool m_isLocalized;
        private string m_customGroupName;
        /// <summary>
        /// Points to itself on localized instances; on an unlocalized template it stays null until
        /// LocalizedContentType is read.
        /// </summary>
        private DLContentType m_localizedContType;
        private XmlNode m_node;
        /// <summary>
        /// Set only when the type is loaded from a list; other instances leave it null.
        /// </summary>
        private XmlNode m_latestFieldsNode;
    }
}

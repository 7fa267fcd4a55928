using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Runtime.Serialization;
using System.Globalization;
using ObmeLix.Agent.SPSO12.DocLevel.Export;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Content Type Serializer class
    /// </summary>
    class ContentTypeSerializer : ExportSerializer
    {
        public ContentTypeSerializer(ExportContext context) : base(context) {}

        private void GetDataFromDataSet(object obj, SerializationInfo info)
        {
            // get data row
            ExportObject exportObject = (ExportObject)obj;
            DataTable dataTable = exportObject.DataSet.Tables[0];
            DataRow dataRow = dataTable.Rows[exportObject.DataSetRow];

            // get list Id if this is a list based ct
            Guid listId = Guid.Empty;
            // A DBNull list id marks a site-level content type; a value marks a list-level content
            // type.
            if (dataRow.ItemArray[5] != System.DBNull.Value)
            {
                listId = (Guid)dataRow.ItemArray[5];
            }

            // get ct id
            DLContentTypeId ctId = new DLContentTypeId((byte[])dataRow.ItemArray[3]);

            // create content type
            DLContentType ct = null;

            // if content type is list based, construct ct from list template
            if (listId != Guid.Empty)
            {
                // Tried in order: the list from the cache, the definition stored in the database,
                // then the template manager. The first that gives a content type wins; if none
                // does, the export fails.
                DLRList listFromCache = m_context.GetList(new ListKey(exportObject.ParentWebId, listId));
                if (listFromCache != null)
                {
                    ct = new DLContentType(ctId, listFromCache, m_context.TemplateManager);
                }
            }

            // construct content type from its definition in the database
            if (ct == null)
            {
                // get ct definition from database
                string xmlContentTypeDef = m_context.SqlSession.GetContTypeDefinition(
                                                                    m_context.Site.ID, 1, ctId.ToByteArray());
                if (xmlContentTypeDef != null)
                {
                    // construct content type from definition
                    ct = new DLContentType(ctId, xmlContentTypeDef, m_context.TemplateManager);
                }
            }

            // get content type from the template manager
            if (ct == null)
            {
                ct = m_context.TemplateManager.GetContentType(ctId);
            }

            // content type not found
            if (ct == null)
            {
                // Failing here stops the export of this object instead of writing a content type
                // without its definition.
                string msg = string.Format("Not found content type: {0}", ctId.ToString());
                throw new DLException(msg);
            }

            // write content type attributes
            info.AddValue("ID", ctId.ToString());

            // Remember list and web ids
            info.AddValue("ParentWebId", exportObject.ParentWebId.ToString());
            if (!listId.Equals(Guid.Empty))
            {
                info.AddValue("ListId", listId.ToString());
            }

            info.AddValue("Name", ct["Name"]);
            info.AddValue("Group", ct.Group);
            // Missing optional attributes are written as empty. RequireClientRenderingOnNew
            // defaults to "TRUE".
            info.AddValue("Description", ct["Description"] ?? String.Empty);
            info.AddValue("NewDocumentControl", ct["NewDocumentControl"] ?? String.Empty);
            info.AddValue("RequireClientRenderingOnNew", ct["RequireClientRenderingOnNew"] ?? "TRUE");
            info.AddValue("Scope", ct.Scope);

            string boolValue = ct["Sealed"];
            // Sealed and ReadOnly are written only when they are exactly "TRUE", so "true" or
            // "FALSE" leaves them out.
            if ((boolValue != null) && (boolValue == "TRUE"))
            {
                info.AddValue("Sealed", boolValue);
            }

            boolValue = ct["ReadOnly"];
            if ((boolValue != null) && (boolValue == "TRUE"))
            {
                info.AddValue("ReadOnly", boolValue);
            }

            if (ct["Locs"] != null)
            {
                info.AddValue("Locs", ct["Locs"]);
            }

            if (ct.FeatureId != null)
            {
                // FeatureId is written lower-case inside braces.
                info.AddValue("FeatureId", "{" + ct.FeatureId.ToLower() + "}");
            }

            info.AddValue("Version", ct.Version.ToString());

            // write FolderPath for content type from list
            HandleFolderPath(ct, info);

            // write TemplatePath for document content type from site template
            HandleTemplatePath(ct, info);
            
            // write fields if this is a list based ct
            if (!listId.Equals(Guid.Empty))
            {
                // Only list content types carry their own field definitions.
                FieldCollection fields = ct.GetFieldsForExport();
                var fieldsString = fields.Serialize();
                info.AddValue("Fields", new XmlString(fieldsString, XmlStringType.Fragment), typeof(XmlString));

                // parse lookup format for DLField whose type is Lookup
                foreach (DLField field in fields)
                {
                    // Lookups are resolved after the fields are serialized, so the XML already
                    // written is not affected by this step.
                    field.ParseLookup(m_context.DataCache);
                }
            }

            // write field refs
            FieldRefCollection fieldRefCollection = ct.GetFieldRefsForExport();
            XmlString stringFieldRefs = fieldRefCollection.Serialize();
            info.AddValue("FieldRefs", stringFieldRefs, typeof(XmlString));

            // write xml docs and event receivers
            ContTypeXmlDocCollection xmlDocCollection = ct.GetXmlDocumentForExport();
            if (xmlDocCollection.Count > 0)
            {
                var xmlDocs = xmlDocCollection.SerializeXmlDoc();
                info.AddValue("XmlDocuments", xmlDocs, typeof(XmlString));
            }

            // Event receivers are written only for site content types, keyed by the parent web.
            if (listId.Equals(Guid.Empty))
            {
                XmlString events = xmlDocCollection.SerializeEventReceiver(exportObject.ParentWebId);
                info.AddValue("EventReceivers", events, typeof(XmlString));
            }
        }

        /// <summary>
        /// Returns whether the value may name a list, i.e. it is not empty
        /// and is none of Docs, Self and UserInfo.
        /// </summary>
        internal static bool IsPossibleListGuidLookupInO12(string value)
        {   
            // Don't return true on Docs, Self, UserInfo. The reason
            // for that is that a list could be named Docs or Self or UserInfo
            return !String.IsNullOrEmpty(value)
                   && String.Compare(value, "Docs", true, CultureInfo.InvariantCulture) != 0
                   && String.Compare(value, "Self", true, CultureInfo.InvariantCulture) != 0
                   && String.Compare(value, "UserInfo", true, CultureInfo.InvariantCulture) != 0;
        }

        /// <summary>
        /// True only for a GUID string that is none of the reserved names.
        /// </summary>
        internal static bool IsPossibleListGuidLookup(string value)
        {
            return IsPossibleListGuidLookupInO12(value)
                && CommonUtil.IsGuid(value);
        }

        private void HandleTemplatePath(DLContentType contentType, SerializationInfo info)
        {
            // An empty template path writes nothing, so the output has no Template value. A null
            // path throws on Length.
            if (contentType.TemplatePath.Length > 0)
            {
                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb, CultureInfo.InvariantCulture);
                XmlTextWriter writer = new XmlTextWriter(sw);

                writer.WriteStartElement("DocumentTemplate");
                writer.WriteAttributeString("TargetName", contentType.TemplatePath);
                writer.WriteEndElement();

                info.AddValue("Template", new XmlString(sb.ToString(), XmlStringType.Element), typeof(XmlString));
            }
        }

        private void HandleFolderPath(DLContentType contentType, SerializationInfo info)
        {
            // Same as for TemplatePath: an empty folder path writes no Folder value.
            if (contentType.FolderPath.Length > 0)
            {
                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb, CultureInfo.InvariantCulture);
                XmlTextWriter writer = new XmlTextWriter(sw);

                writer.WriteStartElement("Folder");
                writer.WriteAttributeString("TargetName", contentType.FolderPath);
                writer.WriteEndElement();

                info.AddValue("Folder", new XmlString(sb.ToString(), XmlStringType.Element), typeof(XmlString));
            }
        }

        /// <summary>
        /// Get Serialized Data
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="info"></param>
        public override void GetObjectData(object obj, SerializationInfo info)
        {
            // Rejects null before the cast inside GetDataFromDataSet.
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            GetDataFromDataSet(obj, info);
        }
    }
}

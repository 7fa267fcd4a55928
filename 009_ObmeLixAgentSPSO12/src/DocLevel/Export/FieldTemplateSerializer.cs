/*
 * Writes a site field definition for an export object whose ContentTypeId bytes are read as the
 * field's GUID and looked up in the template manager; an unknown id throws. It emits the id,
 * parent web, scope, name, group, description and schema XML, then parses the field's lookup
 * against the data cache. With FixPotentionalError set, it remembers per web the field names
 * already written and skips a repeat with a warning.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.Serialization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class FieldTemplateSerializer : ExportSerializer
    {
        Dictionary<Guid, StringDictionary> m_webIdToFieldNames;

        public FieldTemplateSerializer(ExportContext context)
            : base(context)
        {

        }

        public override void GetObjectData(object obj, SerializationInfo info)
        {
            ExportObject eo = (ExportObject)obj;
            // The id's byte array must hold 16 bytes for the Guid constructor.
            Guid fieldId = new Guid(eo.ContentTypeId.ToByteArray());

            DLField field = m_context.TemplateManager.GetGlobalFieldById(fieldId.ToString());
            if (field == null)
            {
                string msg = string.Format("Not found field: {0}", fieldId);
                throw new DLException(msg);
            }

            if (m_context.ExportSettings.FixPotentionalError)
            {
                StringDictionary webFieldDict = GetWebFieldsNameDict(eo.ParentWebId);
                string fieldName = field["Name"];

				// StringDictionary keys ignore case, so after "Title", a field named "title" in
				// the same web is skipped too.
				if(webFieldDict.ContainsKey(fieldName))
                {
                    string msg = @"Then same filed name {0} already exist in web: [Id: {1} Url: {2}]. FixPotentionalError mode is open, this field will be ingored. ID: {3}";
                    DLLog.Warning(msg, fieldName, eo.ParentWebId, eo.ParentWebUrl, field.ID);
                    return;
                }
                else
                {
                    webFieldDict.Add(fieldName, null);
                }
            }

            info.AddValue("Id", fieldId.ToString());
            info.AddValue("ParentWebId", eo.ParentWebId.ToString());
            info.AddValue("Scope", eo.ParentWebUrl);
            info.AddValue("Name", field["Name"]);
            string fieldGroup = field["Group"];
            // A null or empty group is written as Custom Columns.
            if (string.IsNullOrEmpty(fieldGroup))
            {
                fieldGroup = "Custom Columns";
            }
            info.AddValue("Group", fieldGroup);
            info.AddValue("Description", field["Description"]);
            string fieldSchema = field.GetFieldTemplateSchemaXml(m_context.ExportSettings.FixPotentionalError);
            info.AddValue("Field", new XmlString(fieldSchema, XmlStringType.Element), typeof(XmlString));

            // Runs only for fields that were written, after their values are added.
            field.ParseLookup(m_context.DataCache);
        }

        private StringDictionary GetWebFieldsNameDict(Guid webId)
        {
            if (m_webIdToFieldNames == null)
            {
                m_webIdToFieldNames = new Dictionary<Guid, StringDictionary>();
            }

            // Each web gets its own name set on first use, kept for this serializer's lifetime.
            if (!m_webIdToFieldNames.ContainsKey(webId))
            {
                m_webIdToFieldNames[webId] = new System.Collections.Specialized.StringDictionary();
            }

            return m_webIdToFieldNames[webId];
        }
    }
}

/*
 * Writes export objects to the context's XmlTextWriter as deployment-manifest XML. The constructor
 * fills four lookup tables keyed by type: the serializer that supplies an object's values, the
 * element name for a single object, the item element name inside a collection, and the ObjectType
 * text of the SPObject envelope. Serialize wraps each top-level object in an SPObject envelope and
 * has SerializeObject ask the serializer for a SerializationInfo. Each entry then becomes an
 * attribute, raw XML, a collection element or a nested object element, recursing through
 * WriteArray and SerializeObject. The envelope table is static and is replaced each time an
 * instance is constructed.
 */
using System;
using System.Xml;
using System.Collections;
using System.Data;
using System.Collections.Generic;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// the container to store the Serializer
    /// search the serializer for the object to format
    /// </summary>
    class XmlFormatter
    {
        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        public XmlFormatter(ExportContext cont)
        {
            m_xmlWriter = cont.Xtw;
            // Assigned before the Init calls because InitSerializerDict passes m_context to every
            // serializer it builds.
            m_context = cont;
            InitSerializerDict();
            InitElementNameDict();
            InitCollectionElemName();
            // Refills the static table, so all instances share the copy built most recently.
            InitExportTypeName();
        }

        /// <summary>
        /// Maps each object or collection type to the serializer that fills its SerializationInfo.
        /// Several types share one instance; for example, all eight security types use one
        /// SecurityObjectSerializer, so any state it holds is shared across them. Dictionary.Add
        /// throws on a repeated type, so each type may be registered only once.
        /// </summary>
        private void InitSerializerDict()
        {
            m_typeToSerializer = new Dictionary<Type, ExportSerializer>();

            m_typeToSerializer.Add(typeof(DLRSite), new SiteSerializer(m_context));
            m_typeToSerializer.Add(typeof(DLRWeb), new WebSerializer(m_context));
            m_typeToSerializer.Add(typeof(DLRFolder), new FolderSerializer(m_context));
            m_typeToSerializer.Add(typeof(DLRFile), new FileSerializer(m_context));
            m_typeToSerializer.Add(typeof(DLRFileVersionCollection), new FileVersionSerializer(m_context));
            m_typeToSerializer.Add(typeof(DLRLinkCollection), new LinkSerializer(m_context));

            EventReceiverSerializer eventReceiverSerial = new EventReceiverSerializer(m_context);
            m_typeToSerializer.Add(typeof(DLREventReceiverDefinition), eventReceiverSerial);
            m_typeToSerializer.Add(typeof(DLREventReceiverDefinitionCollection), eventReceiverSerial);

            m_typeToSerializer.Add(typeof(DLRDeploymentWebPartCollection), new WebPartSerializer(m_context));
            m_typeToSerializer.Add(typeof(DLRPersonalizationCollection), new PersonalizationSerializer(m_context));

            DictionarySerializer dictObjSerializer = new DictionarySerializer(m_context);
            // For a Hashtable entry, WriteArray looks the serializer up by Hashtable and applies
            // it to each DictionaryEntry item, so both keys point at the same instance.
            m_typeToSerializer.Add(typeof(Hashtable), dictObjSerializer);
            m_typeToSerializer.Add(typeof(DictionaryEntry), dictObjSerializer);

            m_typeToSerializer.Add(typeof(DLRListDeletedFields), new ListDelFieldsSerializer(m_context));

            FormSerializer formSerial = new FormSerializer(m_context);
            m_typeToSerializer.Add(typeof(DLRFormCollection), formSerial);
            m_typeToSerializer.Add(typeof(DLRForm), formSerial);

            m_typeToSerializer.Add(typeof(DLRAttachmentCollection), new AttachmentsSerializer(m_context));
       
            ViewSerializer viewSerial = new ViewSerializer(m_context);
            m_typeToSerializer.Add(typeof(DLRViewCollection), viewSerial);
            m_typeToSerializer.Add(typeof(DLRView), viewSerial);

            SecurityObjectSerializer securitySerializer = new SecurityObjectSerializer(m_context);
            m_typeToSerializer.Add(typeof(DLRDeploymentUsers), securitySerializer);
            m_typeToSerializer.Add(typeof(DLRDeploymentUserX), securitySerializer);
            m_typeToSerializer.Add(typeof(DLRDeploymentGroups), securitySerializer);
            m_typeToSerializer.Add(typeof(DLRDeploymentGroupX), securitySerializer);
            m_typeToSerializer.Add(typeof(DLRDeploymentRoles), securitySerializer);
            m_typeToSerializer.Add(typeof(DLRDeploymentRoleX), securitySerializer);
            m_typeToSerializer.Add(typeof(DLRDeploymentRoleAssignments), securitySerializer);
            m_typeToSerializer.Add(typeof(DLRDeploymentRoleAssignmentX), securitySerializer);

            m_typeToSerializer.Add(typeof(DLRListItem), new ListItemSerializer(m_context));
            m_typeToSerializer.Add(typeof(DLRListItemVersionCollection), new ListItemVersionSerializer(m_context));
            m_typeToSerializer.Add(typeof(DLListItemFieldCollection), new DLListItemFieldCollection());

            m_typeToSerializer.Add(typeof(DLRList), new ListSerializer(m_context));
            m_typeToSerializer.Add(typeof(DLRDocumentLibrary), new DocumentLibrarySerializer(m_context));
            m_typeToSerializer.Add(typeof(DLRPictureLibrary), new PictureLibrarySerializer(m_context));

            m_typeToSerializer.Add(typeof(DLRFeature), new FeatureSerializer(m_context));
            m_typeToSerializer.Add(typeof(DLRDeploymentWebStructure), new WebStructureSerializer(m_context));
            m_typeToSerializer.Add(typeof(DLRDeploymentFieldTemplate), new FieldTemplateSerializer(m_context));

            ContentTypeSerializer contentTypeSerial = new ContentTypeSerializer(m_context);
            m_typeToSerializer.Add(typeof(GlobalContentTypeCollection), contentTypeSerial);
            m_typeToSerializer.Add(typeof(DLContentType), contentTypeSerial);
        }

        /// <summary>
        /// Keyed by a collection's type as reported in a SerializationInfo entry; the value names
        /// each item's element. An entry "Views" of type DLRViewCollection becomes &lt;Views&gt;
        /// with one &lt;View&gt; per item.
        /// </summary>
        private void InitCollectionElemName()
        {
            m_typeToCollectionElemName = new Dictionary<System.Type, string>();
            m_typeToCollectionElemName.Add(typeof(Hashtable), "Property");
            m_typeToCollectionElemName.Add(typeof(DLRAttachmentCollection), "Attachment");
            m_typeToCollectionElemName.Add(typeof(DLRFieldCollection), "Field");
            m_typeToCollectionElemName.Add(typeof(DLRFeature), "Feature");
            m_typeToCollectionElemName.Add(typeof(DLRFileVersionCollection), "File");
            m_typeToCollectionElemName.Add(typeof(DLRListItemVersionCollection), "ListItem");
            m_typeToCollectionElemName.Add(typeof(GlobalContentTypeCollection), "ContentType");
            m_typeToCollectionElemName.Add(typeof(DLRFieldLinkCollection), "FieldLink");
            m_typeToCollectionElemName.Add(typeof(DLRViewCollection), "View");
            m_typeToCollectionElemName.Add(typeof(DLRDeploymentWebPartCollection), "WebPart");
            m_typeToCollectionElemName.Add(typeof(DLRPersonalizationCollection), "Personalization");
            m_typeToCollectionElemName.Add(typeof(DLRFormCollection), "Form");
            m_typeToCollectionElemName.Add(typeof(DLREventReceiverDefinitionCollection), "EventReceiver");
            m_typeToCollectionElemName.Add(typeof(DLRAlertCollection), "Alert");
            m_typeToCollectionElemName.Add(typeof(DLListItemFieldCollection), "Field");
            m_typeToCollectionElemName.Add(typeof(DLRLinkCollection), "Link");
            m_typeToCollectionElemName.Add(typeof(DLRListDeletedFields), "DeletedField");
        }

        /// <summary>
        /// Element name for a single object. It is looked up by ExportObject.Type, not by the CLR
        /// type, both for top-level objects in Serialize and for nested object values.
        /// </summary>
        private void InitElementNameDict()
        {
            m_typeToElementName = new Dictionary<Type, string>();
            m_typeToElementName.Add(typeof(DLRSite), "Site");
            m_typeToElementName.Add(typeof(DLRWeb), "Web");
            m_typeToElementName.Add(typeof(DLRList), "List");
            m_typeToElementName.Add(typeof(DLRDocumentLibrary), "DocumentLibrary");
            m_typeToElementName.Add(typeof(DLRPictureLibrary), "PictureLibrary");
            m_typeToElementName.Add(typeof(DLRListItem), "ListItem");
            m_typeToElementName.Add(typeof(DLRAlert), "Alert");
            m_typeToElementName.Add(typeof(DLRViewStyle), "ViewStyle"); 
            m_typeToElementName.Add(typeof(DLRView), "View"); 
            m_typeToElementName.Add(typeof(DLRFolder), "Folder");
            m_typeToElementName.Add(typeof(DLRFile), "File");            
            m_typeToElementName.Add(typeof(DLRFieldLink), "FieldLink");
            m_typeToElementName.Add(typeof(Hashtable), "Properties");
            m_typeToElementName.Add(typeof(DictionaryEntry), "Property");
            m_typeToElementName.Add(typeof(DLRDeploymentUsers), "Users");
            m_typeToElementName.Add(typeof(DLRDeploymentUserX), "UserX");
            m_typeToElementName.Add(typeof(DLRDeploymentGroups), "Groups");
            m_typeToElementName.Add(typeof(DLRDeploymentGroupX), "GroupX");
            m_typeToElementName.Add(typeof(DLRDeploymentRoles), "Roles");
            m_typeToElementName.Add(typeof(DLRDeploymentRoleX), "RoleX");
            m_typeToElementName.Add(typeof(DLRDeploymentRoleAssignments), "RoleAssignments");
            m_typeToElementName.Add(typeof(DLRDeploymentRoleAssignmentX), "RoleAssignmentX");
            m_typeToElementName.Add(typeof(DLRDeploymentWebStructure), "WebStructure");
            m_typeToElementName.Add(typeof(DLContentType), "ContentType");
            m_typeToElementName.Add(typeof(DLRDeploymentFieldTemplate), "FieldTemplate");
            m_typeToElementName.Add(typeof(DLRFeature), "Feature");
        }

        /// <summary>
        /// Text for the envelope's ObjectType attribute. StartObjectEvnelope indexes this table
        /// directly, so an enveloped type missing here throws KeyNotFoundException.
        /// </summary>
        private void InitExportTypeName()
        {
            m_exportTypeToName = new Dictionary<Type, string>();

            m_exportTypeToName.Add(typeof(DLRSite), "SPSite");
            m_exportTypeToName.Add(typeof(DLRWeb), "SPWeb");
            m_exportTypeToName.Add(typeof(DLRList), "SPList");
            m_exportTypeToName.Add(typeof(DLRDocumentLibrary), "SPDocumentLibrary");
            m_exportTypeToName.Add(typeof(DLRPictureLibrary), "SPPictureLibrary");
            m_exportTypeToName.Add(typeof(DLRListItem), "SPListItem");
            m_exportTypeToName.Add(typeof(DLRFolder), "SPFolder");
            m_exportTypeToName.Add(typeof(DLRFile), "SPFile");
            m_exportTypeToName.Add(typeof(DLRFeature), "SPFeature");
            m_exportTypeToName.Add(typeof(DLRDeploymentWebStructure), "DeploymentWebStructure");
            m_exportTypeToName.Add(typeof(DLRDeploymentUsers), "DeploymentUsers");
            m_exportTypeToName.Add(typeof(DLRDeploymentUserX), "DeploymentUserX");
            m_exportTypeToName.Add(typeof(DLRDeploymentGroups), "DeploymentGroups");
            m_exportTypeToName.Add(typeof(DLRDeploymentGroupX), "DeploymentGroupX");
            m_exportTypeToName.Add(typeof(DLRDeploymentRoles), "DeploymentRoles");
            m_exportTypeToName.Add(typeof(DLRDeploymentRoleX), "DeploymentRoleX");
            m_exportTypeToName.Add(typeof(DLRDeploymentRoleAssignments), "DeploymentRoleAssignments");
            m_exportTypeToName.Add(typeof(DLRDeploymentRoleAssignmentX), "DeploymentRoleAssignmentX");            
            m_exportTypeToName.Add(typeof(DLContentType), "SPContentType");
            m_exportTypeToName.Add(typeof(DLRDeploymentFieldTemplate), "DeploymentFieldTemplate");
        }
        #endregion

        #region Write Methods
        /// <summary>
        /// Write a Collection and its descendants to the XmlStream
        /// The descendants should be the same type as the parents
        /// </summary>
        /// <param name="name">
        /// The name of start element
        /// </param>
        /// <param name="array">
        /// The Collection to write
        /// </param> 
        /// <param name="objectType">
        /// the type of the object in the collection
        /// </param>
        protected void WriteArray(string name, object array, System.Type objectType)
        {
            // The element name and serializer come from the collection's type, not each item's, so
            // every item gets the same name and serializer. Items are written without an SPObject
            // envelope, and an item whose serializer adds no values produces no element.
            m_xmlWriter.WriteStartElement(name);
            string elementName = GetCollectionElemName(objectType);
            ExportSerializer serializer = GetSerializer(objectType);
            foreach (Object o in (IEnumerable)array)
            {
                SerializeObject(o, serializer, elementName, false);
            }
            m_xmlWriter.WriteEndElement();
        }

        protected void WriteByteArray(string name, byte[] value)
        {
            // Emits the whole array as one attribute on the element that is currently open.
            m_xmlWriter.WriteStartAttribute(name);
            m_xmlWriter.WriteValue(value);
            m_xmlWriter.WriteEndAttribute();
        }

        protected void WriteRawXml(string name, XmlString xml)
        {
            // Fragment and CData content gets its own child element named after the entry, in the
            // deployment-manifest namespace. Any other XmlString type is written raw into the
            // current element with no wrapper, so its text must already fit at that spot.
            if (xml.Type == XmlStringType.Fragment || xml.Type == XmlStringType.CData)
            {
                m_xmlWriter.WriteStartElement(name, "urn:deployment-manifest-schema");
            }

            if (xml.Type != XmlStringType.CData)
            {
                // Fragment text goes out unescaped, exactly as stored.
                m_xmlWriter.WriteRaw(xml.InnerString);
            }
            else
            {
                m_xmlWriter.WriteCData(xml.InnerString);
            }

            if (xml.Type == XmlStringType.Fragment || xml.Type == XmlStringType.CData)
            {
                m_xmlWriter.WriteEndElement();
            }
        }


        /// <summary>
        /// Write string value as attribute to the Xml Stream
        /// </summary>
        /// <param name="name">
        /// atrribute name
        /// </param>
        /// <param name="value">
        /// the string for attribute
        /// </param>        
        private void WriteString(string value, string name)
        {
            m_xmlWriter.WriteAttributeString(name, value);
        }

        #endregion

        #region Util Methods
        //find the serializer by object type
        private ExportSerializer GetSerializer(Type type)
        {
            // Returns null rather than throwing for an unregistered type.
            if (m_typeToSerializer.ContainsKey(type))
                return m_typeToSerializer[type];
            return null;
        }

        //find the element name by object type
        private string GetElementName(System.Type type)
        {
            // Unlike GetSerializer, a missing mapping is an error, reported as a DLException
            // naming the type; GetCollectionElemName below behaves the same.
            if (m_typeToElementName.ContainsKey(type))
                return m_typeToElementName[type];
            string msg = 
                string.Format("Not found element name for type: {0}", type.ToString());
            throw new DLException(msg);
        }

        private string GetCollectionElemName(System.Type type)
        {
            if (m_typeToCollectionElemName.ContainsKey(type))
                return m_typeToCollectionElemName[type];
            string msg = 
                string.Format("Not found collection element name for type: {0}", type.ToString());
            throw new DLException(msg);
        }

        #endregion        

    
        protected void WriteDateTime(string name, DateTime value)
        {
            // WriteValue formats the DateTime itself; no format string is applied here.
            m_xmlWriter.WriteStartAttribute(name);
            m_xmlWriter.WriteValue(value);
            m_xmlWriter.WriteEndAttribute();
        }

        private void SerializeObject(object obj, 
                                           ExportSerializer serializer, 
                                           string elementName,
                                           bool bNeedEnvelop)
        {
            // SerializationInfo requires a type and a converter to be built. Here it holds the
            // named values the serializer adds, read back below in the order they were added.
            System.Runtime.Serialization.SerializationInfo info = new System.Runtime.Serialization.SerializationInfo(
                typeof(object), new System.Runtime.Serialization.FormatterConverter());
            serializer.GetObjectData(obj, info);
            // An object whose serializer adds nothing writes no element and, when enveloped, no
            // SPObject wrapper either.
            if (info.MemberCount <= 0)
                return;

            if (bNeedEnvelop)
                StartObjectEvnelope((ExportObject)obj, m_xmlWriter);

            // Attributes can be written only while this start tag is open. XmlString, collection
            // and nested-object entries write child content, which closes the tag. So a serializer
            // has to add its string, Guid, DateTime, enum and other scalar values before those
            // entries.
            m_xmlWriter.WriteStartElement(elementName);
            System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                System.Runtime.Serialization.SerializationEntry entry = enumerator.Current;
                // Null values, and DBNull further down, produce no attribute, so absent and
                // database-null fields look the same in the output.
                if (entry.Value == null)
                    continue;
                if (entry.ObjectType == typeof(string))
                {
                    m_xmlWriter.WriteAttributeString(entry.Name, (string)entry.Value);
                    continue;
                }

                if (entry.ObjectType == typeof(Guid))
                {
                    // Guid.ToString gives the 32 hex digits with hyphens and no braces.
                    m_xmlWriter.WriteAttributeString(entry.Name, entry.Value.ToString());
                    continue;
                }

                if (entry.ObjectType == typeof(DateTime))
                {
                    WriteDateTime(entry.Name, (System.DateTime)entry.Value);
                    continue;
                }

                if (entry.ObjectType == typeof(XmlString))
                {
                    WriteRawXml(entry.Name, (XmlString)entry.Value);
                    continue;
                }

                // byte[] and string are both IEnumerable, so their checks must stay ahead of the
                // IEnumerable branch, or they would be written as collections.
                if (entry.Value is byte[])
                {
                    WriteByteArray(entry.Name, (byte[])entry.Value);
                    continue;
                }

                if (entry.Value is IEnumerable)
                {
                    // An entry "Properties" of type Hashtable becomes <Properties> with one
                    // <Property> per DictionaryEntry, written by DictionarySerializer.
                    WriteArray(entry.Name, entry.Value, entry.ObjectType);
                    continue;
                }

                if (entry.Value is ExportObject)
                {
                    // A nested object uses its own ExportObject.Type to find its serializer and
                    // element name. It is written as a child element without an envelope,
                    // recursing as deep as the data goes.
                    ExportObject nestedObject = entry.Value as ExportObject;
                    ExportSerializer serial = GetSerializer(nestedObject.Type);
                    string elemName = GetElementName(nestedObject.Type);
                    SerializeObject(entry.Value, serial, elemName, false);
                    continue;
                }

                if (entry.ObjectType == typeof(DBNull))                
                    continue;
                
                // Enums are written by member name; any other value goes through WriteValue, which
                // renders bools, numbers and similar values as XML text.
                if (entry.Value is Enum)
                    m_xmlWriter.WriteAttributeString(entry.Name, entry.Value.ToString());
                else
                {
                    m_xmlWriter.WriteStartAttribute(entry.Name);
                    m_xmlWriter.WriteValue(entry.Value);
                    m_xmlWriter.WriteEndAttribute();
                }
            }
            m_xmlWriter.WriteEndElement(); //end root element

            if (bNeedEnvelop)
                EndObjectEnvelope(m_xmlWriter);
        }

        /// <summary>
        /// Opens an SPObject element carrying the object's identity and placement; the caller
        /// closes it with EndObjectEnvelope after writing any content. It is static but reads
        /// m_exportTypeToName, which exists only after an XmlFormatter has been constructed. Empty
        /// parent ids are written as empty strings rather than left out; IsDeleted, ParentWebUrl
        /// and Url appear only when set.
        /// </summary>
        public static void StartObjectEvnelope(ExportObject obj, XmlTextWriter xtw)
        {
            xtw.WriteStartElement("SPObject");
            xtw.WriteAttributeString("Id", obj.Id.ToString());
            xtw.WriteAttributeString("ObjectType", m_exportTypeToName[obj.Type]);

            if (obj.ParentId == Guid.Empty)
                xtw.WriteAttributeString("ParentId", "");
            else
                xtw.WriteAttributeString("ParentId", obj.ParentId.ToString());

            if (obj.IsDeleted)
            {
                xtw.WriteStartAttribute("IsDeleted");
                xtw.WriteValue(obj.IsDeleted);
                xtw.WriteEndAttribute();
            } //otherwise don't write
            
            if (obj.ParentWebId == Guid.Empty)
                xtw.WriteAttributeString("ParentWebId", "");
            else
                xtw.WriteAttributeString("ParentWebId", obj.ParentWebId.ToString());

            if (obj.ParentWebUrl != null)
                xtw.WriteAttributeString("ParentWebUrl", obj.ParentWebUrl);

            if (obj.IsDeleted)
            {
                // A deleted content type or field also carries its ContentTypeId.
                if (obj.TypeEnum == SPObjectType.ContentType || obj.TypeEnum == SPObjectType.Field)
                    xtw.WriteAttributeString("ContentTypeId", obj.ContentTypeId.ToString());
            }

            if (obj.Url != null)
                xtw.WriteAttributeString("Url", obj.Url);
        }

        public static void EndObjectEnvelope(XmlTextWriter xtw)
        {
            xtw.WriteEndElement();
        }

        public void Serialize(ExportObject obj)
        {
            // SetCurrentWeb runs before anything is written for the object. A deleted object
            // becomes an attribute-only SPObject with no inner element, and a deleted list's Id
            // and Url are also added to ListToRootFolderMap. Any other object is written as an
            // SPObject envelope wrapping its own element through SerializeObject.
            m_context.SetCurrentWeb(obj);
            if (obj.IsDeleted)
            {
                StartObjectEvnelope(obj, m_xmlWriter);
                EndObjectEnvelope(m_xmlWriter);
                if (obj.TypeEnum == SPObjectType.List)
                {
                    m_context.DataCache.ListToRootFolderMap.Add(obj.Id, obj.Url);
                }
            }
            else
            {
                string prefix = GetElementName(obj.Type);
                ExportSerializer serializer = GetSerializer(obj.Type);

                this.SerializeObject(obj, serializer, prefix, true);
            }
        }
        public static void WriteBoolean(XmlTextWriter xtw, string name, bool val)
        {
            // WriteValue renders the bool as XML text rather than through bool.ToString.
            xtw.WriteStartAttribute(name);
            xtw.WriteValue(val);
            xtw.WriteEndAttribute();
        }

        #region Accessors
        public XmlTextWriter Xtw
        {
            // Replacing the writer redirects this formatter's later writes only; the context's Xtw
            // is left as it was.
            get { return m_xmlWriter; }
            set { m_xmlWriter = value; }
        }

        #endregion

        #region Members
        private XmlTextWriter m_xmlWriter;
        private ExportContext m_context;
        private Dictionary<Type, ExportSerializer> m_typeToSerializer;
        private Dictionary<Type, string> m_typeToElementName;
        private Dictionary<Type, string> m_typeToCollectionElemName;
        /// <summary>
        /// Static, so all instances and the static envelope method share it; it is null until the
        /// first constructor runs.
        /// </summary>
        private static Dictionary<Type, string> m_exportTypeToName;
        #endregion
    }
}

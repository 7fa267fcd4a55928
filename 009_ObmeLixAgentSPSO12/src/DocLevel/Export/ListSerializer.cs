/*
 * Serializes one list's metadata row into a SerializationInfo for export. GetObjectData requires a
 * non-null ExportObject and adds nothing when it has no DataSet. Otherwise GetDataFromDataSet
 * takes the row at DataSetRow in the first table and adds, in this order, the list properties,
 * field schema, content types, views and forms, event receivers and deleted fields. Along the way
 * it writes to the shared DataCache: the list's root folder URL, the author's user ID, and each
 * list named by a lookup field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using ObmeLix.Agent.SPSO12;
using System.Runtime.Serialization;
using System.Globalization;
using System.Xml;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class ListSerializer : ExportSerializer
    {
        public ListSerializer(ExportContext context)
            :base(context)
        {
        }

        /// <summary>
        /// Child collections come from named DataSet relations, and each one is added only when its
        /// relation yields at least one row.
        /// </summary>
        protected virtual void GetDataFromDataSet(object obj, SerializationInfo info)
        {
            ExportObject exportObject = (ExportObject)obj;
            System.Data.DataRow row = exportObject.DataSet.Tables[0].Rows[exportObject.DataSetRow];

            SerializationInfoHelper owner = new SerializationInfoHelper(info);

            // List metadata goes first because it records this list's root folder in
            // ListToRootFolderMap. ParseLookups, run from GetFieldsFromDataSet, reads that map, so
            // a lookup field pointing at this same list already finds its root folder.
            GetListMetaDataFromDataSet(exportObject, row, info);
            // When ExportPublicSchema is set, compressedXml is false and the fields are rebuilt
            // from the public field collection. Otherwise the stored schema text is exported as
            // is.
            GetFieldsFromDataSet(exportObject, row, info, !m_context.ExportSettings.ExportPublicSchema);
            GetContentTypesFromDataSet(row, info);
            GetViewsAndFormsFromDataSet(row, info);

            DataRow[] dataRows = row.GetChildRows("EventReceiversRelation");
            if (dataRows.Length > 0)
            {
                // The raw child rows are stored with the collection type passed as their declared
                // type.
                info.AddValue("EventReceivers", dataRows, typeof(DLREventReceiverDefinitionCollection));
            }

            DataRow[] deletedFields = row.GetChildRows("DeletedFieldsRelation");
            if (deletedFields.Length > 0)
            {
                info.AddValue("DeletedFields", deletedFields, typeof(DLRListDeletedFields));
            }
        }

        /// <summary>
        /// Splits the WebPartsRelation child rows by page type. Types from PAGE_DEFAULTVIEW through
        /// PAGE_VIEW are views, any other type except PAGE_INVALID is a form, and invalid rows are
        /// dropped. Views and Forms are each added only when non-empty, and a list with no such
        /// rows gets neither.
        /// </summary>
        private void GetViewsAndFormsFromDataSet(DataRow listMetaData, SerializationInfo info)
        {
            ArrayList views = null;
            ArrayList forms = null;

            DataRow[] webParts = listMetaData.GetChildRows("WebPartsRelation");
            if (webParts.Length > 0)
            {
                views = new ArrayList();
                forms = new ArrayList();

                PageType type;
                foreach (DataRow webPartRow in webParts)
                {
                    // The column holds a boxed byte, and unboxing must use the exact type, so it
                    // is cast to byte before being widened to int.
                    type = (PageType)Convert.ToInt32((byte)webPartRow.ItemArray[(int)OrdGetListMetaData.WebPartType]);
                    if (type >= PageType.PAGE_DEFAULTVIEW && type <= PageType.PAGE_VIEW)
                    {
                        views.Add(webPartRow);
                    }
                    else if (type != PageType.PAGE_INVALID)
                    {
                        forms.Add(webPartRow);
                    }
                }

                if (views.Count > 0)
                {
                    info.AddValue("Views", views, typeof(DLRViewCollection));
                }
                if (forms.Count > 0)
                {
                    info.AddValue("Forms", forms, typeof(DLRFormCollection));
                }
            }
        }

        /// <summary>
        /// Adds the content type XML as a fragment, and only when the column is not DBNull.
        /// </summary>
        private void GetContentTypesFromDataSet(DataRow listMetaData, SerializationInfo info)
        {
            if (!(listMetaData.ItemArray[(int)OrdGetListMetaData.ContentTypes] is DBNull))
            {
                string contentTypes = (string)listMetaData.ItemArray[(int)OrdGetListMetaData.ContentTypes];
                info.AddValue("ContentTypes", new XmlString(contentTypes, XmlStringType.Fragment), typeof(XmlString));
            }
        }

        /// <summary>
        /// Adds the list's scalar properties. Most booleans are decoded from the single ListFlags
        /// value, and the author's ID and the root folder URL are also recorded in the DataCache.
        /// </summary>
        private void GetListMetaDataFromDataSet(ExportObject exportObject, DataRow listMetaData, SerializationInfo info)
        {
            SerializationInfoHelper owner = new SerializationInfoHelper(info);

            owner.AddValue("Id", exportObject.Id);
            owner.AddValue("RootFolderUrl", exportObject.Url);

            // Only the first URL recorded for a list ID is kept.
            if (!m_context.DataCache.ListToRootFolderMap.ContainsKey(exportObject.Id))
            {
                m_context.DataCache.ListToRootFolderMap.Add(exportObject.Id, exportObject.Url);
            }

            owner.AddValue("ParentWebId", exportObject.ParentWebId);
            owner.AddValue("ParentWebUrl", exportObject.ParentWebUrl);
            owner.AddValue("RootFolderId", (int)OrdGetListMetaData.RootFolderId, listMetaData, false);
            owner.AddValue("Title", (int)OrdGetListMetaData.Title, listMetaData, false);
            owner.AddValue("Description", (int)OrdGetListMetaData.Description, listMetaData, true);

            // Direction is added only for the three known values, so DBNull or any other number
            // leaves it out. The value must be a boxed int for the cast to succeed.
            if (!(listMetaData.ItemArray[(int)OrdGetListMetaData.Direction] is DBNull))
            {
                switch ((int)listMetaData.ItemArray[(int)OrdGetListMetaData.Direction])
                {
                    case (int)DLDirectionType.None:
                        info.AddValue("Direction", "none");
                        break;
                    case (int)DLDirectionType.LTR:
                        info.AddValue("Direction", "ltr");
                        break;
                    case (int)DLDirectionType.RTL:
                        info.AddValue("Direction", "rtl");
                        break;
                }
            }

            ListBaseType baseType = (ListBaseType)listMetaData.ItemArray[(int)OrdGetListMetaData.BaseType];
            owner.AddValue("BaseType", baseType.ToString());
            owner.AddValue("ImageUrl", (int)OrdGetListMetaData.ImageUrl, listMetaData, false);
            owner.AddValue("EventSinkAssembly", (int)OrdGetListMetaData.EventSinkAssembly, listMetaData, true);
            owner.AddValue("EventSinkClass", (int)OrdGetListMetaData.EventSinkClass, listMetaData, true);
            owner.AddValue("EventSinkData", (int)OrdGetListMetaData.EventSinkData, listMetaData, true);

            // An ID with no ListTemplateType member is written as its decimal text, and a defined
            // one by its member name.
            int baseTemplateId = (int)listMetaData.ItemArray[(int)OrdGetListMetaData.ListTemplateId];
            string baseTemplate;
            if (!Enum.IsDefined(typeof(ListTemplateType), baseTemplateId))
            {
                baseTemplate = baseTemplateId.ToString();
            }
            else
            {
                baseTemplate = ((ListTemplateType)baseTemplateId).ToString();
            }
            info.AddValue("BaseTemplate", baseTemplate);
            owner.AddValue("TemplateFeatureId", (int)OrdGetListMetaData.ListTemplateFeatureId, listMetaData, true);
            owner.AddValue("DocumentTemplateId", (int)OrdGetListMetaData.DocTemplateId, listMetaData, true);

            // Convert.ToUInt64 accepts whatever numeric type the column holds. The raw value is
            // exported as Flags and also split into the named booleans below.
            ulong flags = Convert.ToUInt64(listMetaData.ItemArray[(int)OrdGetListMetaData.ListFlags], CultureInfo.InvariantCulture);
            info.AddValue("Flags", flags);

            // Some bits mark a feature as turned off, so they are tested with == 0 and give true
            // when clear. For example, flags 0x4 give AllowDeletion false, while flags 0 give
            // AllowDeletion true and AllowMultiResponses false.
            info.AddValue("AllowDeletion", ((flags & 0x4UL) == 0));
            info.AddValue("AllowMultiResponses", ((flags & 0x800UL) != 0));
            // do not export attachment flag for document libraries and surveys, since attachment cannot be disabled
            // putting false here will cause setup to throw error trying to lock the list for exclusive access
            if (ListBaseType.DocumentLibrary != baseType && ListBaseType.Survey != baseType)
            {
                // For document libraries and surveys EnableAttachments is left out entirely rather
                // than written as false.
                info.AddValue("EnableAttachments", ((flags & 0x8UL) == 0));
            }
            info.AddValue("EnableModeration", ((flags & 0x400UL) != 0));
            info.AddValue("EnableVersioning", ((flags & 0x80UL) != 0));
            info.AddValue("EnableMinorVersions", ((flags & 0x80000UL) != 0));

            // DraftVersionVisibility stays Reader unless minor versions (0x80000) or moderation
            // (0x400) are on. In that case 0x100000 selects Author, otherwise 0x200000 selects
            // Approver, and Author wins if both are set. For example, 0x400 | 0x200000 gives
            // Approver, while 0x200000 alone gives Reader.
            DraftVisibilityType draftVisibility = DraftVisibilityType.Reader;
            if ((flags & 0x80000UL) != 0 || (flags & 0x400UL) != 0)
            {
                if ((flags & 0x100000UL) != 0)
                {
                    draftVisibility = DraftVisibilityType.Author;
                }
                else if ((flags & 0x200000UL) != 0)
                {
                    draftVisibility = DraftVisibilityType.Approver;
                }
            }

            // RequestAccessEnabled is inverted: a set 0x200 bit gives false.
            info.AddValue("RequestAccessEnabled", ((flags & 0x200UL) == 0));
            info.AddValue("DraftVersionVisibility", draftVisibility.ToString());
            info.AddValue("ForceCheckout", ((flags & 0x40000UL) != 0));
            info.AddValue("ExcludeFromTemplate", ((flags & 0x2000UL) != 0));
            info.AddValue("Hidden", ((flags & 0x100UL) != 0));
            info.AddValue("MultipleDataList", ((flags & 0x20UL) != 0));
            info.AddValue("EnableContentTypes", ((flags & 0x400000UL) != 0));
            info.AddValue("Ordered", ((flags & 0x1UL) != 0));
            info.AddValue("ShowUser", ((flags & 0x1000UL) != 0));
            // The read and write security columns are added with whatever boxed type they hold,
            // without conversion.
            info.AddValue("ReadSecurity", listMetaData.ItemArray[(int)OrdGetListMetaData.read_security]);
            info.AddValue("WriteSecurity", listMetaData.ItemArray[(int)OrdGetListMetaData.write_security]);
            owner.AddValue("EmailAlias", (int)OrdGetListMetaData.EmailAlias, listMetaData, true);
            owner.AddValue("Version", (int)OrdGetListMetaData.Version, listMetaData, false);
            // MajorVersionLimit is taken from the MinorCount column.
            owner.AddValue("MajorVersionLimit", (int)OrdGetListMetaData.MinorCount, listMetaData, true);
            owner.AddValue("MajorWithMinorVersionsLimit", (int)OrdGetListMetaData.MajorWithMinorVersionsLimit, listMetaData, true);
            owner.AddValue("Created", (int)OrdGetListMetaData.TimeCreated, listMetaData, false);
            // Author is exported from the column as is. When its text parses as a plain
            // non-negative integer, that user ID is also queued for lookup; NumberStyles.None
            // allows digits only, with no sign or spaces.
            owner.AddValue("Author", (int)OrdGetListMetaData.Author, listMetaData, false);

            int iUserId;
            if (!(listMetaData.ItemArray[(int)OrdGetListMetaData.Author] is DBNull) &&
                int.TryParse(listMetaData.ItemArray[(int)OrdGetListMetaData.Author].ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out iUserId))
            {
                m_context.DataCache.AddUserGroupLookup(iUserId, false);
            }

            // These options are inverted, so a set bit turns them off. DefaultItemOpen is Browser
            // when 0x10000000 is set and PreferClient otherwise.
            info.AddValue("EnableDeployWithDependentList", ((flags & 0x8000000UL) == 0));
            info.AddValue("EnableFolderCreation", ((flags & 0x20000000UL) == 0));
            info.AddValue("DefaultItemOpen", (((flags & 0x10000000UL) != 0) ? DefaultItemOpen.Browser : DefaultItemOpen.PreferClient).ToString());

            // OnQuickLaunch is true when any web-part row of type 0 has a QuickLaunch value of 1,
            // and the loop stops at the first match. The QuickLaunch column must hold a boxed int.
            bool onQuickLaunch = false;
            DataRow[] quickLaunch = listMetaData.GetChildRows("WebPartsRelation");
            if (quickLaunch.Length > 0)
            {
                foreach (DataRow row in quickLaunch)
                {
                    if ((Convert.ToInt32((byte)row.ItemArray[(int)OrdGetListMetaData.WebPartType]) == 0) &&
                        ((int)row.ItemArray[(int)OrdGetListMetaData.QuickLaunch] == 1))
                    {
                        onQuickLaunch = true;
                        break;
                    }
                }
            }
            info.AddValue("OnQuickLaunch", onQuickLaunch);

            // SendToLocation is stored as name|url and is exported only when splitting on '|'
            // gives exactly two parts. For example, "Records|/sites/rc" gives the name Records and
            // the URL /sites/rc, while a value with no '|' or with a second one is dropped.
            if (!(listMetaData.ItemArray[(int)OrdGetListMetaData.SendToLocation] is DBNull))
            {
                string sendToLocation = (string)listMetaData.ItemArray[(int)OrdGetListMetaData.SendToLocation];
                string[] locationData = sendToLocation.Split('|');
                if (locationData.Length == 2)
                {
                    info.AddValue("SendToLocationName", locationData[0]);
                    info.AddValue("SendToLocationUrl", locationData[1]);
                }
            }

            info.AddValue("EnableAssignToEmail", ((flags & 0x40UL) != 0));
            // EnableSyndication is inverted: a set 0x4000000000 bit gives false.
            info.AddValue("EnableSyndication", ((flags & 0x4000000000UL) == 0));

            // The two IRM sub-options are false unless the IRM bit 0x8000000000 is set, whatever
            // their own bits hold.
            bool irm = ((flags & 0x8000000000UL) != 0);

            info.AddValue("IrmEnabled", irm);
            info.AddValue("IrmExpire", irm && ((flags & 0x10000000000UL) != 0));
            info.AddValue("IrmReject", irm && ((flags & 0x20000000000UL) != 0));
            info.AddValue("NoCrawl", ((flags & 0x800000000UL) != 0));
        }

        /// <summary>
        /// Scans the field XML as an element fragment. For each Field that has a Type attribute and
        /// is either a lookup type or carries a non-empty List attribute, the List value is
        /// registered in LookupListMap when it looks like a list GUID; Fields without a Type are
        /// skipped even if they have a List.
        /// </summary>
        private void ParseLookups(string fieldsXml)
        {
            XmlTextReader reader = null;
            XmlParserContext context = new XmlParserContext(null, null, null, XmlSpace.None);
            try
            {
                // The XmlReader is setup to read the Fragment.  Fragments may not contain Xml declarations with characters that cannot be converted.
                // http://msdn2.microsoft.com/en-us/library/ms252881.aspx
                // Partial content fragments may contain declarations, for example, pipelineConfig elements in web.config, 
                // with non-UTF-8 encodings but will never contain CDATA sections with invalid characters. 
                // When you read a content fragment that uses an encoding other than UTF-8, the reader will throw a XmlException exception: 
                // When reading from a stream, the byte order mark (BOM) should be skipped over, since we have a real 
                // XmlTextReader wrapping a stream; however, when reader from a fragment, there's no BOM present, 
                // so we should not skip over it. 
                reader = new XmlTextReader(fieldsXml, XmlNodeType.Element, context);
                // A null resolver stops the reader from fetching external resources named in the
                // XML.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.IsStartElement("Field"))
                    {
                        string fieldType = reader.GetAttribute("Type");
                        if (fieldType != null)
                        {
                            if (DLField.GetFieldType(fieldType) == DLFieldType.Lookup ||
                                !String.IsNullOrEmpty(reader.GetAttribute("List")))
                            {
                                string lookupListContent = reader.GetAttribute("List");
                                // The check comes before new Guid because that constructor throws
                                // on text that is not a GUID. List values that fail the check are
                                // skipped.
                                if (ContentTypeSerializer.IsPossibleListGuidLookup(lookupListContent))
                                {
                                    Guid listGuid = new Guid(lookupListContent);
                                    // Each GUID is registered once. Its root folder is filled in
                                    // only if that list is already in ListToRootFolderMap, and the
                                    // last argument records whether it was found.
                                    if (!m_context.DataCache.LookupListMap.ContainsKey(listGuid))
                                    {
                                        string listRootFolder = null;
                                        if (m_context.DataCache.ListToRootFolderMap.ContainsKey(listGuid))
                                        {
                                            listRootFolder = m_context.DataCache.ListToRootFolderMap[listGuid];
                                        }
                                        m_context.DataCache.LookupListMap.Add(listGuid, new DeploymentLookupList(listGuid, listRootFolder, (listRootFolder != null)));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // The reader is closed even when parsing throws, for example on malformed XML.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }


        /// <summary>
        /// Gets the fields from data set.
        /// </summary>
        /// <param name="exportObject">The export object.</param>
        /// <param name="listMetaData">The list meta data.</param>
        /// <param name="info">The info.</param>
        /// <param name="compressedXml">if set to <c>true</c> [compressed XML].</param>
        private void GetFieldsFromDataSet(ExportObject exportObject, System.Data.DataRow listMetaData, SerializationInfo info, bool compressedXml)
        {
            // A list whose schema column is DBNull gets no Fields entry and no lookup scan.
            if (listMetaData.ItemArray[(int)OrdGetListMetaData.AonSchema] is DBNull)
            {
                return;
            }

            string fieldXml = (string)listMetaData.ItemArray[(int)OrdGetListMetaData.AonSchema];
            // When the public schema is requested, the list is fetched from the context by parent
            // web ID and list ID, its public field collection is serialized, and both the export
            // and the lookup scan then use that rebuilt XML.
            if (!compressedXml)
            {
                DLRList list = m_context.GetList(new ListKey(exportObject.ParentWebId, exportObject.Id));
                FieldCollection fields = list.GetPublicFieldCollection(m_context.TemplateManager);
                fieldXml = fields.Serialize();
            }

            info.AddValue("Fields", new XmlString(fieldXml, XmlStringType.Fragment), typeof(XmlString));
            ParseLookups(fieldXml);
        }

        /// <summary>
        /// Throws ArgumentNullException for null and InvalidOperationException for anything that is
        /// not an ExportObject. An ExportObject without a DataSet adds nothing to info.
        /// </summary>
        public override void GetObjectData(object obj, SerializationInfo info)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            ExportObject exportObject = obj as ExportObject;
            if (exportObject == null)
            {
                throw new InvalidOperationException();
            }

            if (exportObject.DataSet != null)
            {
                GetDataFromDataSet(exportObject, info);
            }
        }
    }
}

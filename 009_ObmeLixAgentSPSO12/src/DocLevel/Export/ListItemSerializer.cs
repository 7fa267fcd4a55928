using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Text;
using System.Runtime.Serialization;
using System.Globalization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// This is the serialization class for list items
    /// it sends results back in the SerializationInfo so it can be picked up and used.
    /// </summary>
    class ListItemSerializer : ExportSerializer
    {
        public ListItemSerializer(ExportContext context) : base(context) { }

        /// <summary>
        /// Fills the serialization info from the export object
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="info"></param>
        public override void GetObjectData(
            Object obj,
            SerializationInfo info)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            ExportObject meta = obj as ExportObject;
            if (null == meta)
            {
                throw new System.InvalidOperationException();
            }
            GetDataFromDataSet(meta, info);
        }

        /// <summary>
        /// Expects an ExportObject whose DataSet row holds the list item; the column positions read
        /// below are fixed ordinals of the first table, so reordering the query columns breaks
        /// every read.
        /// </summary>
        protected void GetDataFromDataSet(Object obj, SerializationInfo info)
        {
            ExportObject exportObject = (ExportObject)obj;
            DataRow liData = exportObject.DataSet.Tables[0].Rows[exportObject.DataSetRow];

            #region Ignore workflow list item
            // Column 24 is the content type id; workflow task and history items are flagged and
            // skipped here before anything is added to info, so the caller sees an empty entry
            // with IgnoreForExport set.
            if (!(liData.ItemArray[24] is System.DBNull))
            {
                DLContentTypeId id = new DLContentTypeId(liData.ItemArray[24] as byte[]);
                if (id.IsChildOf(BuiltInContentTypeId.WorkflowTask) ||
                    id.IsChildOf(BuiltInContentTypeId.WorkflowHistory))
                {
                    //ignore workflow task and history content type, we will export them using workflow
                    exportObject.IgnoreForExport = true;
                    return;
                }
            }
            #endregion

            string url = Util.ConvertToServiceRelUrl(exportObject.Url, exportObject.ParentWebUrl);
            info.AddValue("FileUrl", url);

            // Column 28 is parsed from its string form, so it must never be DBNull or non-numeric;
            // any value other than Folder or File is written as "Unknown" rather than rejected.
            int docType = Int32.Parse(liData.ItemArray[28].ToString(), CultureInfo.InvariantCulture);
            switch (docType)
            {
                case (int)DLDocType.Folder:
                    info.AddValue("DocType", "Folder");
                    break;
                case (int)DLDocType.File:
                    info.AddValue("DocType", "File");
                    break;
                default:
                    info.AddValue("DocType", "Unknown");
                    break;
            }

            info.AddValue("ParentFolderId", liData.ItemArray[29]);

            if (!(liData.ItemArray[25] is System.DBNull))
            {
                info.AddValue("ThreadIndex", CommonUtil.HexStringFromBytes(liData.ItemArray[25] as byte[]));
            }

            // Must run before the version and attachment steps, since it adds Id, Version and
            // Fields, which the restore side reads for every item.
            SaveListItem(m_context,
                liData,
                "ListItemRelation",
                "ListItemMvlRelation",
                info,
                exportObject.ParentWebId,
                docType);

            //internal versions
            if ((int)m_context.ExportSettings.IncludeVersions > (int)DLIncludeVersions.LastMajor)
            {
                // Only settings above LastMajor reach here, so CurrentVersion and
                // LastMajorAndMinor are handled by the branches inside that method.
                GetListItemVersionsFromDataSet(exportObject, liData, info);
            }

            //serialization info for attachments
            DataRow[] attRows = liData.GetChildRows("AttachmentsRelation");
            if (attRows.Length > 0)
            {
                info.AddValue("Attachments", attRows, typeof(Agent.SPSO12.DLRAttachmentCollection));
            }

            //serialization for link information
            GetLinksFromDataSet(liData, info);

            //serialization for event receivers
            GetEventReceiversFromDataSet(liData, info);
        }

        //load versions for the current list item
        private void GetListItemVersionsFromDataSet(
            ExportObject exportObject,
            DataRow listItemMetaData,
            SerializationInfo info)
        {
            // Stays null when there is at most one version row, so no "Versions" entry is written
            // for an item with a single version.
            ArrayList versions = null;

            DataRow[] versionDatas = listItemMetaData.GetChildRows("ListItemVersionRelation");

            int versionsCount = versionDatas.Length;
            // Column 8 is the version number of the list item itself, compared against column 8 of
            // each version row.
            int actualLiVersion = (int)listItemMetaData.ItemArray[8];

            if (versionsCount > 1)
            {
                versions = new ArrayList();

                DLExportSettings settings = m_context.ExportSettings;

                for (int i = 0; i < versionDatas.Length; i++)
                {
                    DataRow versionData = versionDatas[i];
                    ExportObject version = new ExportObject();
                    //set parentId
                    version.ParentWebId = exportObject.ParentWebId;
                    version.SPObject = versionData;

                    // For LastMajorAndMinor, rows newer than the item are skipped and only the
                    // first row not newer than the item is kept; this assumes the version rows
                    // come newest first.
                    if (settings.IncludeVersions == DLIncludeVersions.LastMajorAndMinor)
                    {
                        int version2 = (int)versionData.ItemArray[8];
                        if (actualLiVersion < version2)
                        {
                            continue;
                        }
                        else
                        {
                            versions.Add(version);
                            break;
                        }
                    }
                    else if (settings.IncludeVersions != DLIncludeVersions.CurrentVersion)
                    {
                        versions.Add(version);
                    }
                }

                //the last version is added when it is newer than the list item
                if (settings.IncludeVersions == DLIncludeVersions.LastMajorAndMinor ||
                    settings.IncludeVersions == DLIncludeVersions.CurrentVersion)
                {
                    DataRow lastVersionData = versionDatas[versionsCount - 1];
                    int lastVersion = (int)lastVersionData.ItemArray[8];
                    if (lastVersion > actualLiVersion)
                    {
                        ExportObject version = new ExportObject();
                        version.ParentWebId = exportObject.ParentWebId;
                        version.SPObject = lastVersionData;
                        versions.Add(version);
                    }
                }
            }

            if (null != versions && versions.Count > 0)
            {
                info.AddValue("Versions", versions, typeof(Agent.SPSO12.DLRListItemVersionCollection));
            }
        }

        /// <summary>
        /// Links are copied into an ArrayList so they serialize as a DLRLinkCollection; nothing is
        /// written when there are no child rows.
        /// </summary>
        private static void GetLinksFromDataSet(DataRow liData, SerializationInfo info)
        {
            DataRow[] linkDatas = liData.GetChildRows("LinksRelation");
            ArrayList links = null;

            if (linkDatas.Length > 0)
            {
                links = new ArrayList();

                foreach (DataRow linkData in linkDatas)
                {
                    links.Add(linkData);
                }

                if (links.Count > 0)
                {
                    info.AddValue("Links", links, typeof(Agent.SPSO12.DLRLinkCollection));
                }
            }
        }

        private static void GetEventReceiversFromDataSet(DataRow liData, SerializationInfo info)
        {
            DataRow[] eventReceivers = liData.GetChildRows("EventReceiversRelation");

            if (eventReceivers.Length > 0)
            {
                info.AddValue("EventReceivers", eventReceivers, typeof(Agent.SPSO12.DLREventReceiverDefinitionCollection));
            }
        }

        /// <summary>
        /// Records that a lookup target item is referenced, so the restore can remap it. The list
        /// entry is created once per list id; a list with no known root folder is created with a
        /// null folder url and a false flag. Duplicate item ids are ignored.
        /// </summary>
        private static void SaveLookupMapInfo(
            ExportContext context,
            DataRow[] fields,
            ListItemLookupField lookupField,
            int lookupItemId)
        {
            DeploymentLookupList lookupList;

            if (context.DataCache.LookupListMap.ContainsKey(lookupField.LookupListId))
            {
                lookupList = context.DataCache.LookupListMap[lookupField.LookupListId];
            }
            else
            {
                string folderUrl = null;

                if (context.DataCache.ListToRootFolderMap.ContainsKey(lookupField.LookupListId))
                {
                    folderUrl = context.DataCache.ListToRootFolderMap[lookupField.LookupListId];
                }

                lookupList = new DeploymentLookupList(lookupField.LookupListId, folderUrl, folderUrl != null);
                context.DataCache.LookupListMap.Add(lookupField.LookupListId, lookupList);
            }
            
            if (!lookupList.Items.ContainsKey(lookupItemId))
            {
                lookupList.Items.Add(lookupItemId, new DeploymentLookupItem(lookupItemId)); 
            }
        }

        /// <summary>
        /// Shared with other serializers through the relation names. liRows must hold at least one
        /// row, because the version is read from liRows[0] without a check.
        /// </summary>
        internal static void SaveListItem(
            ExportContext context,
            DataRow liData,
            string relation,
            string mvlRelation,
            SerializationInfo info,
            Guid parentWebId,
            int docType)
        {
            info.AddValue("Id", liData.ItemArray[0]);
            info.AddValue("ParentWebId", parentWebId);
            Guid parentListId = (Guid)liData.ItemArray[3];
            info.AddValue("ParentListId", parentListId);
            string liName = (string)liData.ItemArray[5];
            info.AddValue("Name", liName);
            string LiDirName = (string)liData.ItemArray[4];
            info.AddValue("DirName", LiDirName);
            int intId = (int)liData.ItemArray[6];
            info.AddValue("IntId", intId);
            DataRow[] liRows = liData.GetChildRows(relation);
            DataRow[] mvlLiRows = liData.GetChildRows(mvlRelation);
            
            //Merged Document updates. Needed mainly for mysite reference
            if (!(liData.ItemArray[27] is System.DBNull))
            {
                Guid docId = (Guid)liData.ItemArray[27];
                info.AddValue("DocId", docId);

                // If this item was already recorded as a lookup target, its url and doc id are
                // filled in and it is marked as present in the package.
                if (context.DataCache.LookupListMap.ContainsKey(parentListId))
                {
                    if (context.DataCache.LookupListMap[parentListId].Items.ContainsKey(intId))
                    {
                        DeploymentLookupItem lookupItem = context.DataCache.LookupListMap[parentListId].Items[intId];
                        // For example DirName "sites/a/Docs" and Name "x.docx" give
                        // "/sites/a/Docs/x.docx".
                        lookupItem.Url = "/" + LiDirName + "/" + liName;
                        lookupItem.DocId = docId;
                        lookupItem.IncludedInPackage = true;
                    }
                }
            }

            string version = liRows[0].ItemArray[4].ToString();
            info.AddValue("Version", version);

            // sending ContentTypeId to client
            DLContentTypeId contentTypeId = new DLContentTypeId(liData.ItemArray[24] as byte[]);
            info.AddValue("ContentTypeId", contentTypeId.ToString());

            //
            // create the DLListItemFields for the client
            //
            ListItemFieldHelper fieldHelper = ListItemObjectHelper.FieldHelper;
            DLListItemFieldCollection fieldValues = 
                new DLListItemFieldCollection(fieldHelper.ListId);
            bool isFileTypeExist = false;

            foreach (ListItemField field in fieldHelper.Fields)
            {
                // Remembers whether the schema has a File Type field, so that one can be forced in
                // after the loop when it is missing.
                if (field.Name == "File_x0020_Type")
                {
                    isFileTypeExist = true;
                }

                //
                // If the field corresponds to a lookup field, and if this is the parent of a lookup list
                // Get the corresponding lookup list from the context.
                //
                ListItemLookupField lookupField = field as ListItemLookupField;
                bool isMultiValue = lookupField == null ? false : lookupField.IsMultiValue;
                bool isUserLookup = lookupField == null ? false : lookupField.IsUserLookup;
                
                object fieldValue = DBNull.Value;
                int fieldValueOrdinal = -1;

                // Single-value fields whose row or column is absent keep ordinal -1, and then
                // export as null.
                if (!isMultiValue &&
                    liRows.Length > field.Row &&
                    liRows[field.Row].Table.Columns[field.SqlAlias] != null)
                {
                    fieldValueOrdinal = liRows[field.Row].Table.Columns[field.SqlAlias].Ordinal;
                }

                if (isMultiValue)
                {
                    StringBuilder mvlString = new StringBuilder();
                    bool first = true;

                    bool multiValueFieldFound = false;

                    // Multi-value rows hold field id in column 2 and value in column 3; all rows
                    // of this field are joined, for example ids 3 and 7 give "3;# ;#7;# " followed
                    // by ";" and the list id.
                    for (int i = 0; i < mvlLiRows.Length; i++)
                    {
                        // searching for corresponding multivalue field

                        if ((Guid)mvlLiRows[i].ItemArray[2] == lookupField.Id)
                        {
                            object value = mvlLiRows[i].ItemArray[3];

                            if (!(value is DBNull))
                            {
                                multiValueFieldFound = true;

                                if (!isUserLookup)
                                {
                                    // User lookups are not lookup-list targets; they are recorded
                                    // as user or group references instead.
                                    SaveLookupMapInfo(context, liRows, lookupField, (int)value);
                                }

                                //
                                // SharePoint multi-value field only accepts ";#" as separator.
                                //
                                if (first)
                                {
                                    mvlString.AppendFormat("{0};# ", (int)value);
                                    first = false;
                                }
                                else
                                {
                                    mvlString.AppendFormat(";#{0};# ", (int)value);
                                }

                                if (isUserLookup)
                                {
                                    context.DataCache.AddUserGroupLookup((int)value);
                                }
                            }
                        }
                        
                    }

                    if (multiValueFieldFound)
                    {
                        fieldValue = string.Format(CultureInfo.InvariantCulture, "{0};{1}",
                             mvlString.ToString(), isUserLookup ? "UserInfo" : lookupField.LookupListId.ToString());
                    }
                    else
                    {
                        fieldValue = DBNull.Value;
                    }
                }
                //
                // if this field is one of the author info fields, don't export them
                // They are dynamically added when the item is re-created
                //
                else if (IsAuthorInfo(field.Name))
                {
                    fieldValue = DBNull.Value;
                }
                else if (fieldValueOrdinal == -1)
                {
                    fieldValue = DBNull.Value;
                }
                else if (isUserLookup)
                {
                    fieldValue = liRows[field.Row].ItemArray[fieldValueOrdinal];

                    if (fieldValue is DBNull)
                    {
                        fieldValue = DBNull.Value;
                    }
                    else
                    {
                        //
                        // in user lookup case, we store the user id followed by UserInfo
                        //
                        context.DataCache.AddUserGroupLookup((int)fieldValue);

                        fieldValue = string.Format(CultureInfo.InvariantCulture, "{0};{1}", (int)fieldValue, "UserInfo");
                    }
                }
                else if (lookupField != null && 
                         lookupField.LookupListId != Guid.Empty)
                {
                    // A lookup id of 0 is treated like DBNull, meaning no referenced item.
                    if ((!(liRows[field.Row].ItemArray[fieldValueOrdinal] is System.DBNull) && (int)liRows[field.Row].ItemArray[fieldValueOrdinal]!= 0))
                    {
                        int lookupItemId = (int) liRows[field.Row].ItemArray[fieldValueOrdinal];

                        SaveLookupMapInfo(context, liRows, lookupField, lookupItemId);

                        fieldValue = string.Format(CultureInfo.InvariantCulture, "{0};{1}", lookupItemId.ToString(CultureInfo.InvariantCulture),
                            lookupField.LookupListId.ToString());
                    }
                    else
                    {
                        fieldValue = DBNull.Value;
                    }
                }
                else
                {
                    fieldValue = liRows[field.Row].ItemArray[fieldValueOrdinal];

                    // might be a non-displayable field type-- such as MMS period recurrence field.
                    // or field, such as extended web part properties, that contains DBNull intentionally
                    // grab the alternative data.
                    if (field.HasSqlColumnName2)
                    {
                        // Applies when the field has a second SQL column: the primary value is
                        // exported with the alternate value as well when either is non-empty, and
                        // the field is exported as null when both are empty.
                        object altFieldValue = liRows[field.Row].ItemArray[liRows[field.Row].Table.Columns[field.SqlColumnName2].Ordinal];

                        string fieldStr = null;
                        string altFieldStr = null;

                        if (!(fieldValue is System.DBNull))
                        {
                            fieldStr = string.Format(CultureInfo.InvariantCulture, "{0}", fieldValue);
                        }
                        if (!(altFieldValue is System.DBNull))
                        {
                            altFieldStr = string.Format(CultureInfo.InvariantCulture, "{0}", altFieldValue);
                        }

                        if (!String.IsNullOrEmpty(fieldStr) || !String.IsNullOrEmpty(altFieldStr))
                        {
                            fieldValues.Add(new ListItemFieldValue(field, fieldStr, altFieldStr));
                            continue;
                        }
                        else
                        {
                            fieldValues.Add(new ListItemFieldValue(field, null));
                            continue;
                        }
                    }
                }

                if (fieldValue is System.DBNull)
                {
                    fieldValues.Add(new ListItemFieldValue(field, null));
                }
                else
                {
                    fieldValues.Add(new ListItemFieldValue(field, string.Format(CultureInfo.InvariantCulture, "{0}",fieldValue)));
                }
            }

            //
            // The group membership list includes the 'InstanceID' field. It is saved so that
            // the InstanceID property of the users is restored when the item is re-created.
            #region InstanceID
            if (!(liData.ItemArray[18] is System.DBNull))
            {
                // Column 18 holds the instance id; a synthetic field carries it, with its id set
                // to the built-in InstanceID.
                ListItemField instanceIdListItemFiled = new ListItemField("InstanceID", string.Empty);

                ListItemFieldValue instanceId = new ListItemFieldValue(instanceIdListItemFiled,
                     string.Format(CultureInfo.InvariantCulture, "{0}", liData.ItemArray[18]));
                instanceId.Id = DLBuiltInFieldId.InstanceID;
                fieldValues.Add(instanceId);
            }


            #endregion

            #region Author and TimeCreated info

            if (!(liData.ItemArray[9] is System.DBNull))
            {
                info.AddValue("Author", liData.ItemArray[9]);
                // Author and editor are registered as user references with the false flag, unlike
                // lookup field users.
                context.DataCache.AddUserGroupLookup((int)liData.ItemArray[9], false);
            }

            if (!(liData.ItemArray[10] is System.DBNull))
            {
                info.AddValue("ModifiedBy", liData.ItemArray[10]);
                context.DataCache.AddUserGroupLookup((int)liData.ItemArray[10], false);
            }

            info.AddValue("TimeLastModified", liData.ItemArray[11]);

            info.AddValue("TimeCreated", liData.ItemArray[12]);

            if (!(liData.ItemArray[31] is System.DBNull))
            {
                info.AddValue("UserLoginName", liData.ItemArray[31]);
            }

            if (!(liData.ItemArray[32] is System.DBNull))
            {
                info.AddValue("GroupName", liData.ItemArray[32]);
            }

            // Column 15 must be a non-null int; it is mapped onto the moderation status enum by
            // its numeric string.
            int approveStatus = (int)liData.ItemArray[15];
            info.AddValue("ModerationStatus", DLModerationStatusType.Parse(
                typeof(DLModerationStatusType),
                approveStatus.ToString(CultureInfo.InvariantCulture)));

            #endregion
            //
            // When sharepoint saves a list item, it checks to see if file extension has a corresponding content type
            // If so, it sets the file type as content type name. If not, it saves it as blank("").
            // But, this check happens only if the item is saved by clicking on SaveListItem or AddToListItem buttons under Ribbon UI.
            // In case of DocumentsListItems, which are modified by the user from within windows explorer using WebDav,
            // file type is never saved, since the save item isn't called. 
            // In such cases, file type is null (not set to "NoType") and hence when we export these items and import at
            // the destination, the last modified date becomes perilous-- when user on opening it finds that it doesn't
            // have a content type, and tries to set the content type, this date gets modified.
            // So, we will force a default FileType in those cases.
            #region FileTypeFix 
            if (!isFileTypeExist && docType == (int)DLDocType.File)
            {
                // Added with no value, so the field exists on restore even though the source item
                // had none.
                var field = new ListItemField();
                field.Name = "File_x0020_Type";
                field.Id = DLBuiltInFieldId.GetBuiltinId(field.Name);
                fieldValues.Add(new ListItemFieldValue(field));
            }
            #endregion

            info.AddValue("Fields", fieldValues, typeof(DLListItemFieldCollection));
        }

        /// <summary>
        /// Ordinal, case-sensitive match on the internal names of the fields that are set again
        /// when the item is re-created.
        /// </summary>
        private static bool IsAuthorInfo(string field)
        {
            return (field.Equals("Modified_x0020_By", StringComparison.Ordinal) ||
                    field.Equals("Last_x0020_Modified", StringComparison.Ordinal) ||
                    field.Equals("Created_x0020_By", StringComparison.Ordinal) ||
                    field.Equals("Created_x0020_Date", StringComparison.Ordinal));
        }
    }
}

/*
 * Writes one folder's export properties into a SerializationInfo. GetObjectData reads the row at
 * the ExportObject's DataSetRow in the first table of its DataSet, adds IDs, URLs, name, list,
 * welcome page and times through SerializationInfoHelper, and then passes the row's meta-info
 * column to GetMetaInfo. GetMetaInfo turns the vti_author and vti_modifiedby logins into user IDs
 * through the context's DataCache and queues each ID for a user/group lookup. It then returns the
 * meta-info, after ScrubClean, as a Hashtable that is stored under "Properties".
 */
using System;
using System.Runtime.Serialization;
using ObmeLix.Agent.SPSO12;
using System.Collections;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class FolderSerializer : ExportSerializer
    {
        public FolderSerializer(ExportContext context) : 
            base(context)
        {

        }

        public override void GetObjectData(object obj, SerializationInfo info)
        {
            ExportObject exportObject = obj as ExportObject;
            System.Data.DataRow row = exportObject.DataSet.Tables[0].Rows[exportObject.DataSetRow];

            SerializationInfoHelper owner = new SerializationInfoHelper(info);

            owner.AddValue("Id", exportObject.Id);

            string svcRelUrl = Util.ConvertToServiceRelUrl(exportObject.Url, exportObject.ParentWebUrl);
            owner.AddValue("Url", svcRelUrl);

            owner.AddValue("Name", (int)OrdGetFolderBasicMetaData.LeafName, row, false);
            owner.AddValue("ParentFolderId", exportObject.ParentId.ToString());
            owner.AddValue("ParentWebId", exportObject.ParentWebId.ToString());
            owner.AddValue("ParentWebUrl", exportObject.ParentWebUrl);
            owner.AddValue("ContainingDocumentLibrary", (int)OrdGetFolderBasicMetaData.ListId, row, true);
            // ListItemIntId is added only when the folder's ListId column is set, and its value
            // comes from the ItemId column of the same row.
            if (!(row.ItemArray[(int)OrdGetFolderBasicMetaData.ListId] is DBNull))
            {
                owner.AddValue("ListItemIntId", row.ItemArray[(int)OrdGetFolderBasicMetaData.ItemId]);
            }

            owner.AddValue("WelcomePageUrl", (int)OrdGetFolderBasicMetaData.WelcomePageUrl, row, true);
            owner.AddValue("WelcomePageParameters", (int)OrdGetFolderBasicMetaData.WelcomePageParameters, row, true);
            owner.AddValue("TimeCreated", (int)OrdGetFolderBasicMetaData.TimeCreated, row, true);
            owner.AddValue("TimeLastModified", (int)OrdGetFolderBasicMetaData.TimeLastModified, row, true);

            // Author and ModifiedBy are added straight into info inside GetMetaInfo, not into the
            // Properties table. A DBNull meta-info column yields null, and an empty table is also
            // skipped, so Properties appears only when there is at least one entry.
            Hashtable metaInfo = GetMetaInfo(row[(int)OrdGetFolderBasicMetaData.MetaInfo], info);
            if (metaInfo != null && metaInfo.Count > 0)
            {
                info.AddValue("Properties", metaInfo, typeof(Hashtable));
            }


        }

        /// <summary>
        /// Returns null for a null property. Otherwise it casts the property's Value to string,
        /// collapses each doubled backslash to one, and looks the login up in the DataCache; four
        /// backslashes in a row become two, because each pair is replaced once.
        /// </summary>
        private DLRUser GetUserFromMetaInfo(MetaInfoProperty mip)
		{
			DLRUser u = null;
			if(null != mip)
			{
                string vtiAuthor = (string)mip.Value;

                // STSSYNC toolpane replaces every '\' with '\\' and offsets by 2, causing an off-by-one error later,
                // which we fix now.
                if (vtiAuthor.IndexOf("\\\\") >= 0)
                {
                    vtiAuthor = vtiAuthor.Replace("\\\\", "\\");
                }
                // Callers check this result for null and skip the Author or ModifiedBy entry in
                // that case.
                u = m_context.DataCache.GetUser(vtiAuthor);
            }
			return u;
		}

        /// <summary>
        /// Returns null and adds nothing when the column is DBNull. Otherwise a missing vti_author
        /// or vti_modifiedby key, or a login that resolves to no user, simply leaves that entry
        /// out.
        /// </summary>
        private Hashtable GetMetaInfo(object metaInfoObject, SerializationInfo info)
		{
			MetaInfoHandler	mih = null;
			Hashtable metainfo = null;

			if(metaInfoObject is DBNull)
				return metainfo;
			
			mih = new MetaInfoHandler(metaInfoObject);
			//convert author from full login to user int id
			
			if(mih.Contains("vti_author"))
			{
				DLRUser author = GetUserFromMetaInfo(mih["vti_author"]);
				if(null != author)
				{
					info.AddValue("Author", author.ID);
                    m_context.DataCache.AddUserGroupLookup(author.ID, false);
				}
			}

			if(mih.Contains("vti_modifiedby"))
			{
				DLRUser modifiedBy = GetUserFromMetaInfo(mih["vti_modifiedby"]);
				if(null != modifiedBy)
				{
					info.AddValue("ModifiedBy", modifiedBy.ID);
                    m_context.DataCache.AddUserGroupLookup(modifiedBy.ID, false);
				}
			}

			mih.ScrubClean();

			//Convert to proper values
            metainfo = mih.ToDictionary();

			return metainfo;
		}
    }
}

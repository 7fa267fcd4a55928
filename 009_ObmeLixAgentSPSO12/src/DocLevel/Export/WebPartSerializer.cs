/*
 * Serializes one web part row from a DataRow into SerializationInfo entries, reading columns by
 * fixed position and mostly adding only non-null values. It also feeds the export context: the
 * row's user id is registered with the data cache. The web part type is recorded with the
 * requirements manager, resolved through the safe-control manager unless web part requirements are
 * set to be ignored.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using System.Globalization;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// refer to the function GenerateXmlExportAdapterWIthCriteria in SPWebPart.cs
    /// </summary>
    internal class WebPartSerializer : ExportSerializer
    {
        public WebPartSerializer(ExportContext context)
            : base(context)
        { }

        /// <summary>
        /// Entries are added in a fixed sequence because the generated XML depends on that order.
        /// Name (column 0) and Level (column 18) are written for every row, and column 18 is
        /// expected to be non-null.
        /// </summary>
        protected void GetDataFromDataSet(Object obj, SerializationInfo info)
        {
            DataRow dr = (DataRow)obj;

            info.AddValue("Name", dr.ItemArray[0]);
            if (!dr.IsNull(28))
            {
                // The user id is registered with the data cache before it is serialized.
                int userId = (int)dr.ItemArray[28];
                m_context.DataCache.AddUserGroupLookup(userId, false);
                info.AddValue("UserId", userId);
            }
            if (dr.ItemArray[3] != DBNull.Value)
            {
                // The per-flag columns 4 to 7 and 9 to 12 are read only when Flags is present.
                // Each integer flag becomes true when nonzero, while ModerationType is written as
                // stored.
                UInt32 flags = Convert.ToUInt32(dr.ItemArray[3], CultureInfo.InvariantCulture);
                info.AddValue("Flags", flags);

                if (dr.ItemArray[4] != DBNull.Value)
                    info.AddValue("Hidden", ((Int32)dr.ItemArray[4]) != 0);
                if (dr.ItemArray[5] != DBNull.Value)
                    info.AddValue("Threaded", ((Int32)dr.ItemArray[5]) != 0);
                if (dr.ItemArray[7] != DBNull.Value)
                    info.AddValue("ReadOnly", ((Int32)dr.ItemArray[7]) != 0);
                if (dr.ItemArray[9] != DBNull.Value)
                    info.AddValue("RecurrenceRowset", ((Int32)dr.ItemArray[9]) != 0);
                if (dr.ItemArray[6] != DBNull.Value)
                    info.AddValue("FPModified", ((Int32)dr.ItemArray[6]) != 0);
                if (dr.ItemArray[10] != DBNull.Value)
                    info.AddValue("ModerationType", dr.ItemArray[10]);
                if (dr.ItemArray[11] != DBNull.Value)
                    info.AddValue("Personal", ((Int32)dr.ItemArray[11]) != 0);
                if (dr.ItemArray[12] != DBNull.Value)
                    info.AddValue("OrderedView", ((Int32)dr.ItemArray[12]) != 0);

            }
            // Caution - the order of the element to create xml is sensitive.
            if (dr.ItemArray[1] != DBNull.Value)
                info.AddValue("ListId", dr.ItemArray[1]);
            if (dr.ItemArray[32] != DBNull.Value)
                info.AddValue("ListRootFolderUrl", dr.ItemArray[32]);
            if (dr.ItemArray[24] != DBNull.Value)
                info.AddValue("Version", dr.ItemArray[24]);
            if (dr.ItemArray[26] != DBNull.Value)
                info.AddValue("AllUsersProperties", dr.ItemArray[26]);
            if (dr.ItemArray[27] != DBNull.Value)
                info.AddValue("PerUserProperties", dr.ItemArray[27]);
            if (dr.ItemArray[29] != DBNull.Value)
                info.AddValue("Source", dr.ItemArray[29]);
            if (dr.ItemArray[8] != DBNull.Value)
            {
                // An empty scope string adds no Scope entry. Otherwise the text is parsed into
                // ViewScope and written back as the member's name; text that does not parse as a
                // ViewScope makes Enum.Parse throw.
                String scopeStr = (String)dr.ItemArray[8];
                ViewScope scope = ViewScope.Default;
                if (!String.IsNullOrEmpty(scopeStr))
                {
                    scope = (ViewScope)Enum.Parse(typeof(ViewScope), scopeStr);
                    info.AddValue("Scope", scope.ToString());
                }
            }
            if (dr.ItemArray[13] != DBNull.Value)
                info.AddValue("DisplayName", dr.ItemArray[13]);
            if (dr.ItemArray[14] != DBNull.Value)
            {
                DLContentTypeId cid = new DLContentTypeId((byte[])dr.ItemArray[14]);
                // The System content type id is left out, so only other ids are written, in their
                // string form.
                if (!cid.Equals(BuiltInContentTypeId.System))
                {
                    info.AddValue("ContentTypeId", cid.ToString());
                }
            }
            if (dr.ItemArray[16] != DBNull.Value)
                info.AddValue("BaseViewID", dr.ItemArray[16]);

            Byte level = (Byte)dr.ItemArray[18];
            string levelStr;
            if (level == 1)     // SPWebPartLevel.published = 1
            {
                levelStr = "major";
            }
            else
            {
                levelStr = "minor";
            }
            info.AddValue("Level", levelStr);

            if (dr.ItemArray[20] != DBNull.Value)
                info.AddValue("WebPartZoneID", dr.ItemArray[20]);
            if (dr.ItemArray[25] != DBNull.Value)
            {
                info.AddValue("WebPartTypeId", dr.ItemArray[25]);
                // The column value is parsed again into a Guid from its string form. Without a
                // resolvable type, the requirement reads '[Unknown: ' plus the guid; with one, it
                // is the assembly's manifest module name followed by its image runtime version.
                Guid wpTypeId = new Guid(dr.ItemArray[25].ToString());
                string assemblyInfo = "[Unknown: " + wpTypeId + "]";
                if (!m_context.ExportSettings.IgnoreWebPartsInRequirement)
                {
                    Type type = m_context.SafeControlMgr.GetType(wpTypeId);
                    if (type != null)
                        assemblyInfo = type.Assembly.ManifestModule.Name + " " + type.Assembly.ImageRuntimeVersion;
                }
                m_context.RequirementsManager.AddWebPart(wpTypeId, assemblyInfo);
            }
            if (dr.ItemArray[21] != DBNull.Value)
                info.AddValue("IsIncluded", dr.ItemArray[21]);
            if (dr.ItemArray[22] != DBNull.Value)
                info.AddValue("WebPartOrder", dr.ItemArray[22]);
            if (dr.ItemArray[2] != DBNull.Value)
                info.AddValue("Type", dr.ItemArray[2]);
            if (dr.ItemArray[23] != DBNull.Value)
                info.AddValue("FrameState", dr.ItemArray[23]);
            if (dr.ItemArray[17] != DBNull.Value)
            {
                // The schema XML is wrapped in an XmlString tagged Element and added with its
                // runtime type given explicitly.
                XmlString xmlString = new XmlString((String)dr.ItemArray[17], XmlStringType.Element);
                info.AddValue("SchemaXml", xmlString, xmlString.GetType());
            }
        }

        // {obj} is a row of ws_rows
        public override void GetObjectData(Object obj, SerializationInfo info)
        {
            // Accepts only DataRow instances: null throws ArgumentNullException, and any other
            // type throws InvalidOperationException.
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            if (!(obj is DataRow))
            {
                throw new InvalidOperationException();
            }
            GetDataFromDataSet(obj, info);
        }
    }
}

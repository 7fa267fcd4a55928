/*
 * Writes a site's groups and their members as XML, one group per batch. SetupNextBatch builds the
 * stored-procedure call from the site ID and the ID of the last group read. ProcessComplexElement
 * consumes the reader that call yields: its first result set holds one group row, and its next
 * result set holds that group's member rows. The two methods share m_idCur, which starts at -1 and
 * is updated on every group row read, including groups that ShouldExportGroup filters out.
 */
using System;
using System.Globalization;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Xml;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Exports the site groups and their members.
    /// </summary>
    internal class GroupsExport : SqlBatchExport
    {

        /// <summary>
        /// Column ordinals of the group row, from Id at column 0 through Flags at column 6.
        /// </summary>
        internal enum OrdExportGroups
        {
            Id=0,Title,Description,Owner,OwnerIsUser,RequestToJoinLeaveEmailSetting,Flags
        }

        /// <summary>
        /// Ordinal of the user ID within the member result set.
        /// </summary>
        internal enum OrdExportGroupMembers
        {
            UserId = 0
        }

        private int m_idCur;

        public GroupsExport(ExportContext context, Guid webid,int iBatchSize, String nameSpace):
            base(context, webid, true, iBatchSize, "Groups", nameSpace)
        {
            m_idCur = -1;
        }

        public override bool ProcessComplexElement(SqlDataReader reader)
        {
            if (reader.Read())
            {
                XmlTextWriter xtw = m_context.Xtw;

                // [..0] ID
                m_idCur = reader.GetInt32((int)OrdExportGroups.Id);

                // A filtered-out group writes nothing and returns false, though m_idCur has
                // already moved to its ID.
                if (m_context.ShouldExportGroup(m_idCur))
                {
                    // [..1] Group name
                    string strTitle = reader.GetString((int)OrdExportGroups.Title);

                    //begin current group
                    xtw.WriteStartElement("Group", m_strNameSpace);

                    xtw.WriteAttributeString("Id", m_idCur.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    xtw.WriteAttributeString("Name", strTitle);
                    xtw.WriteAttributeString("Description", reader.GetString((int)OrdExportGroups.Description));
                    xtw.WriteAttributeString("Owner", reader.GetInt32((int)OrdExportGroups.Owner).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    // XmlConvert writes the boolean as lowercase "true" or "false", whatever the
                    // current culture.
                    xtw.WriteAttributeString("OwnerIsUser", XmlConvert.ToString(reader.GetBoolean((int)OrdExportGroups.OwnerIsUser)));
                    // A NULL setting leaves the attribute off rather than writing an empty value.
                    if (!reader.IsDBNull((int)OrdExportGroups.RequestToJoinLeaveEmailSetting))
                    {
                        xtw.WriteAttributeString("RequestToJoinLeaveEmailSetting", reader.GetString((int)OrdExportGroups.RequestToJoinLeaveEmailSetting));
                    }
                    if (!reader.IsDBNull((int)OrdExportGroups.Flags))
                    {
                        // Flag attributes must be written here, before any Member child, because
                        // XmlTextWriter accepts attributes only while the start tag is still open.
                        SecurityObjectSerializer.GroupFlagsToXmlAttributes(reader.GetInt32((int)OrdExportGroups.Flags), xtw);
                    }

                    //begin export each group member
                    if (reader.NextResult())
                    {
                        // Each row is one member; if there is no further result set, the Group
                        // element closes with no Member children.
                        while (reader.Read())
                        {
                            //user ID associated
                            int userID=reader.GetInt32((int)OrdExportGroupMembers.UserId);
                            //Begin each member
                            xtw.WriteStartElement("Member", m_strNameSpace);
                            xtw.WriteAttributeString("UserId", userID.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            //end each member
                            xtw.WriteEndElement();

                        }
                    }
                    //end current group.
                    xtw.WriteEndElement();

                    return true;
                }
            }
            // Reached when the reader has no group row or when the group is filtered out.
            return false;
        }


        public override void SetupNextBatch(SqlCommand comm)
        {
            comm.CommandText = "EXEC proc_DeplExportGroups @SiteId, @GroupIdCur";

            comm.Parameters.AddWithValue("@SiteId", m_context.Site.ID);
            // On the first batch this passes -1, the value set in the constructor.
            comm.Parameters.AddWithValue("@GroupIdCur", m_idCur);
        }

        public override bool ShouldRun()
        {
            return true;
        }
    }
}

/*
 * Exports roles in batches, writing one Role element per row returned by the role export
 * procedure. m_idRoleCur keeps the RoleId of the last row written and is passed as the next
 * batch's @RoleId parameter. It starts at -1 before any row is read.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using System.Xml;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class RolesExport : SqlBatchExport
    {
        // == fields ==
        private int m_idRoleCur;


        // == constructors ==
        public RolesExport(ExportContext context, Guid webid, int iBatchSize, string nameSpace) :
            base(context, webid, false, iBatchSize, "Roles", nameSpace)
        {
            m_idRoleCur = -1;
        }


        // == public methods ==

        public override void ProcessSimpleElement(SqlDataReader reader)
        {
            XmlTextWriter xtw = m_context.Xtw;
            string sTitle = reader.GetString((int)OrdExportRoles.Title);
            // Stored before writing, so a following SetupNextBatch sees this row's id.
            m_idRoleCur = reader.GetInt32((int)OrdExportRoles.RoleId);

            xtw.WriteStartElement("Role", m_strNameSpace);    // <Role>
            xtw.WriteAttributeString("RoleId", m_idRoleCur.ToString(CultureInfo.InvariantCulture));
            xtw.WriteAttributeString("Title", sTitle);
            xtw.WriteAttributeString("Description", reader.GetString((int)OrdExportRoles.Description));
            // PermMask is a 64-bit value written in invariant decimal form; Hidden goes through
            // XmlConvert, giving true or false.
            xtw.WriteAttributeString("PermMask", reader.GetInt64((int)OrdExportRoles.PermMask).ToString(CultureInfo.InvariantCulture));
            xtw.WriteAttributeString("Hidden", XmlConvert.ToString(reader.GetBoolean((int)OrdExportRoles.Hidden)));
            xtw.WriteAttributeString("RoleOrder", reader.GetInt32((int)OrdExportRoles.RoleOrder).ToString(CultureInfo.InvariantCulture));
            // Type is read as a byte and written as its decimal number.
            xtw.WriteAttributeString("Type", ((byte)reader.GetByte((int)OrdExportRoles.Type)).ToString(CultureInfo.InvariantCulture));
            xtw.WriteEndElement();    // </Role>
        }

        public override void SetupNextBatch(SqlCommand comm)
        {
            // The parameters are added to the given command on each call, with the current site,
            // this export's web and the last role id.
            comm.CommandText = "EXEC dbo.proc_DeplExportRoles @SiteId, @WebId, @RoleId";
            comm.Parameters.AddWithValue("@SiteId", m_context.Site.ID);
            comm.Parameters.AddWithValue("@WebId", m_webId);
            comm.Parameters.AddWithValue("@RoleId", m_idRoleCur);
        }


        // == private data types ==

        private enum OrdExportRoles   // IMPORTANT: should be in the same order as the fields returned by the proc
        {
            /// <summary>
            /// Starting at 0, each member equals its column index: RoleId is 2, Title 3 and Type 8,
            /// matching the reader calls above.
            /// </summary>
            SiteId = 0,
            WebId,
            RoleId,
            Title,
            Description,
            PermMask,
            Hidden,
            RoleOrder,
            Type
        };
    }
}

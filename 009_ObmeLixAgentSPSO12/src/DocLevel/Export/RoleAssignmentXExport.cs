/*
 * Exports role assignment change records from proc_DeplExportRoleAssignmentX. SetupSqlQuery binds
 * the site, the event time and the change log id of the export object. ProcessElement turns one
 * reader row into attributes on the element currently open on the context's XmlTextWriter, since
 * attributes can only be written inside an open start tag.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    using System;
    using System.Text;
    using System.Data;
    using System.Data.SqlClient;
    using System.Xml;
    using System.Globalization;

    internal class RoleAssignmentXExport : SqlExport
    {
        /// <summary>
        /// Column ordinals of the procedure's result set. The enum order must match the column
        /// order exactly, because every read uses these values as indexes. WebId is never read, and
        /// GroupId and UserId are only tested for null.
        /// </summary>
        internal enum OrdExportRoleAssignmentX
        {
            EventType = 0,
            OperationCode,
            WebId,
            ScopeId,
            RoleDefWebId,
            RoleDefWebUrl,
            ObjectId,
            ObjectType,
            ObjectUrl,
            AnonymousPermMask,
            RoleName,
            GroupId,
            GroupTitle,
            UserId,
            UserLogin,
        }

        /// <param name="context">Export context</param>
        public RoleAssignmentXExport(ExportContext context, ExportObject eo)
            : base(context, eo, "RoleAssignmentX") { }

        public override void ProcessElement(SqlDataReader reader)
        {
            XmlTextWriter xtw = m_context.Xtw;
            string url = reader.GetString((int)OrdExportRoleAssignmentX.ObjectUrl);
            // The event type code is turned into a name for Operation, while the raw operation
            // code is written separately; numbers are formatted with the invariant culture so the
            // output does not vary by locale.
            xtw.WriteAttributeString("Operation", SecurityObjectSerializer.EventTypeNameFromEventTypeCode(reader.GetInt32((int)OrdExportRoleAssignmentX.EventType)));
            xtw.WriteAttributeString("OperationCode", reader.GetInt32((int)OrdExportRoleAssignmentX.OperationCode).ToString(CultureInfo.InvariantCulture));
            xtw.WriteAttributeString("ScopeId", reader.GetGuid((int)OrdExportRoleAssignmentX.ScopeId).ToString());
            xtw.WriteAttributeString("RoleDefWebId", reader.GetGuid((int)OrdExportRoleAssignmentX.RoleDefWebId).ToString());
            xtw.WriteAttributeString("RoleDefWebUrl", reader.GetString((int)OrdExportRoleAssignmentX.RoleDefWebUrl));
            xtw.WriteAttributeString("ObjectId", reader.GetGuid((int)OrdExportRoleAssignmentX.ObjectId).ToString());
            xtw.WriteAttributeString("ObjectType", reader.GetInt32((int)OrdExportRoleAssignmentX.ObjectType).ToString((IFormatProvider)CultureInfo.InvariantCulture));
            xtw.WriteAttributeString("ObjectUrl", url);
            xtw.WriteAttributeString("AnonymousPermMask", reader.GetInt64((int)OrdExportRoleAssignmentX.AnonymousPermMask).ToString(CultureInfo.InvariantCulture));
            // RoleName is optional and is omitted when null.
            if (!reader.IsDBNull((int)OrdExportRoleAssignmentX.RoleName))
            {
                xtw.WriteAttributeString("RoleName", reader.GetString((int)OrdExportRoleAssignmentX.RoleName));
            }
            // The principal is chosen as follows: a non-null UserId writes UserLogin; otherwise
            // GroupTitle is written only if GroupId is set, and a row with neither writes no
            // principal attribute.
            if (reader.IsDBNull((int)OrdExportRoleAssignmentX.UserId))
            {
                if (!reader.IsDBNull((int)OrdExportRoleAssignmentX.GroupId))
                {
                    xtw.WriteAttributeString("GroupTitle", reader.GetString((int)OrdExportRoleAssignmentX.GroupTitle));
                }
            }
            else
            {
                xtw.WriteAttributeString("UserLogin", reader.GetString((int)OrdExportRoleAssignmentX.UserLogin));
            }
        }

        public override void SetupSqlQuery(SqlCommand comm)
        {
            comm.CommandText = "EXEC proc_DeplExportRoleAssignmentX @SiteId, @EventTime, @ChangeLogId";

            // AddWithValue infers the SQL types from the CLR values, here a Guid, a DateTime and a
            // long.
            comm.Parameters.AddWithValue("@SiteId", m_context.Site.ID);
            comm.Parameters.AddWithValue("@EventTime", m_eo.EventTime);
            comm.Parameters.AddWithValue("@ChangeLogId", m_eo.ChangeLogId);
        }
    }
}

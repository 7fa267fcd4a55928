using System;
using System.Text;
using System.Data.SqlClient;
using System.Xml;
using System.Globalization;
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Writes one RoleX change record as attributes on the element currently open in the context
    /// writer. Columns are read by the ordinals in OrdExportRoleX.
    /// </summary>
    internal class RoleXExport : SqlExport
    {
        /// <summary>
        /// Constructs a RoleX export from the provided ExportObject and ExportContext.
        /// </summary>
        /// <param name="context">ExportContext containing relevant information.</param>
        /// <param name="eo">ExportObject obtained from the change log.</param>
        public RoleXExport(ExportContext context, ExportObject eo)
            : base(context, eo, "RoleX")
        {
        }

        /// <summary>
        /// This method is invoked for each record returned by the query.  It should read the
        /// results and place fields in the destination XML document.  This method should read
        /// the result data with a SqlDataReader.  It should not call Read, that will be called
        /// by the outer code.  It should also not call NextResult if multiple result sets are
        /// returned this should also be handled by the outer code.
        /// </summary>
        /// <param name="reader">Results from an executed sql command.</param>
        public override void ProcessElement(SqlDataReader reader)
        {
            XmlTextWriter xtw = m_context.Xtw;
            int eventType = reader.GetInt32((int)OrdExportRoleX.EventType);
            // The event code is written twice: once as a readable operation name and once as the
            // raw number.
            xtw.WriteAttributeString("Operation", SecurityObjectSerializer.EventTypeNameFromEventTypeCode(eventType));
            xtw.WriteAttributeString("OperationCode", reader.GetInt32((int)OrdExportRoleX.OperationCode).ToString(CultureInfo.InvariantCulture));
            xtw.WriteAttributeString("WebId", reader.GetGuid((int)OrdExportRoleX.WebId).ToString());
            xtw.WriteAttributeString("WebUrl", reader.GetString((int)OrdExportRoleX.WebUrl));

            // A non-null RoleId means the role row was found. Every role column below is then read
            // with a typed getter, which throws if that column is null.
            if (!reader.IsDBNull((int)OrdExportRoleX.RoleId))
            {
                string title = reader.GetString((int)OrdExportRoleX.RoleTitle);
                xtw.WriteAttributeString("RoleId", reader.GetInt32((int)OrdExportRoleX.RoleId).ToString(CultureInfo.InvariantCulture));
                xtw.WriteAttributeString("Title", title);
                xtw.WriteAttributeString("Description", reader.GetString((int)OrdExportRoleX.RoleDescription));
                xtw.WriteAttributeString("PermMask", reader.GetInt64((int)OrdExportRoleX.RolePermMask).ToString(CultureInfo.InvariantCulture));
                xtw.WriteAttributeString("Hidden", XmlConvert.ToString(reader.GetBoolean((int)OrdExportRoleX.RoleHidden)));
                xtw.WriteAttributeString("RoleOrder", reader.GetInt32((int)OrdExportRoleX.RoleOrder).ToString(CultureInfo.InvariantCulture));
                xtw.WriteAttributeString("Type", reader.GetByte((int)OrdExportRoleX.RoleType).ToString(CultureInfo.InvariantCulture));

                // User attributes are written only when the row carries a user. A role record can
                // exist without them.
                if (!reader.IsDBNull((int)OrdExportRoleX.UserId))
                {
                    xtw.WriteAttributeString("UserId", reader.GetInt32((int)OrdExportRoleX.UserId).ToString(CultureInfo.InvariantCulture));
                    xtw.WriteAttributeString("UserLogin", reader.GetString((int)OrdExportRoleX.UserLogin));
                }
            }
            else if (!reader.IsDBNull((int)OrdExportRoleX.DeletedRoleTitle))
            {
                //When a role is deleted, Title is available in m_rolex.
               string title = reader.GetString((int)OrdExportRoleX.DeletedRoleTitle);
               xtw.WriteAttributeString("Title", title);
            }
        }

        /// <summary>
        /// Performs the basic setup on the sql command object that we will execute later.
        /// The following code must be setup here.
        /// comm.CommandText = ...;
        /// comm.Parameters.AddWithValue(...); //as necessary
        /// </summary>
        /// <param name="comm">Sql command object with connection and transaction initialized.</param>
        public override void SetupSqlQuery(SqlCommand comm)
        {
            // Each parameter name must match a placeholder in this EXEC text.
            comm.CommandText = "EXEC proc_DeplExportRoleX @SiteId, @EventTime, @ChangeLogId";
            comm.Parameters.AddWithValue("@SiteId", m_context.Site.ID);
            comm.Parameters.AddWithValue("@EventTime", m_eo.EventTime);
            comm.Parameters.AddWithValue("@ChangeLogId", m_eo.ChangeLogId);
        }

        /// <summary>
        /// The enumeration used to address each field in a SqlDataReader for an RoleX export.
        /// </summary>
        internal enum OrdExportRoleX
        {
            /// <summary>
            /// These ordinals must match the column order the procedure returns. Guid0 and Int0 are
            /// not read here, but they keep WebId at ordinal 4. Removing them shifts every later
            /// field.
            /// </summary>
            EventType = 0,
            OperationCode,
            Guid0,
            Int0,
            WebId,
            WebUrl,
            RoleId,
            RoleTitle,
            DeletedRoleTitle,
            RoleDescription,
            RolePermMask,
            RoleHidden,
            RoleOrder,
            RoleType,
            UserId,
            UserLogin
        }
    }
}

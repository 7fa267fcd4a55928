/*
 * Turns rows from the proc_DeplExportUserX stored procedure into XML attributes describing site
 * users. The query is keyed by site id, event time and change-log id, and the export runs only
 * when the security setting is All.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Xml;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class UserXExport : SqlExport
    {
        /// <summary>
        /// Reader column positions in the order the procedure returns its columns; a change on
        /// either side shifts every read.
        /// </summary>
        internal enum OrdExportUserX { EventType, Id, Title, Login, Email, Notes, IsDomainGroup, IsSiteAdmin, SystemId }

        public UserXExport(ExportContext context, ExportObject eo)
            : base(context, eo, "UserX")
        {
        }

        public override void ProcessElement(SqlDataReader reader)
        {
            XmlTextWriter xtw = m_context.Xtw;

            // The numeric event code is written as its name under Operation.
            xtw.WriteAttributeString("Operation", SecurityObjectSerializer.EventTypeNameFromEventTypeCode(reader.GetInt32((int)OrdExportUserX.EventType)));
            xtw.WriteAttributeString("Id", reader.GetInt32((int)OrdExportUserX.Id).ToString(CultureInfo.InvariantCulture));
            xtw.WriteAttributeString("Name", reader.GetString((int)OrdExportUserX.Title));
            xtw.WriteAttributeString("Login", reader.GetString((int)OrdExportUserX.Login));
            xtw.WriteAttributeString("Email", reader.GetString((int)OrdExportUserX.Email));
            // XmlConvert writes booleans as lowercase 'true' or 'false'.
            xtw.WriteAttributeString("IsDomainGroup", XmlConvert.ToString(reader.GetBoolean((int)OrdExportUserX.IsDomainGroup)));
            xtw.WriteAttributeString("IsSiteAdmin", XmlConvert.ToString(reader.GetBoolean((int)OrdExportUserX.IsSiteAdmin)));
            // The binary system id is written as Base64 text.
            xtw.WriteAttributeString("SystemId", Convert.ToBase64String(reader.GetSqlBinary((int)OrdExportUserX.SystemId).Value));
        }

        public override void SetupSqlQuery(SqlCommand comm)
        {
            comm.CommandText = "EXEC proc_DeplExportUserX @SiteId, @EventTime, @ChangeLogId";
            comm.Parameters.AddWithValue("@SiteId", m_context.Site.ID);
            comm.Parameters.AddWithValue("@EventTime", m_eo.EventTime);
            comm.Parameters.AddWithValue("@ChangeLogId", m_eo.ChangeLogId);
        }

        protected override bool ShouldRun()
        {
            return m_context.ExportSettings.IncludeSecurity == DLIncludeSecurity.All;
        }
    }
}

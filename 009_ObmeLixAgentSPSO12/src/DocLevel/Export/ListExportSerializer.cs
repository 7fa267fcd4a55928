namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.Xml;
    using System.Globalization;

    class InternalColNames
    {
        /// <summary>
        /// True only when every underscore-separated part starts with "x00", so "_x0020_x0041_" is
        /// internal but "x0020_Name" is not. A name made only of underscores gives no parts and
        /// counts as internal.
        /// </summary>
        public static bool IsInternalColName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            string[] objs = name.Split(new char[]{'_'}, StringSplitOptions.RemoveEmptyEntries);
            foreach (string obj in objs)
            {
                if (!obj.StartsWith("x00"))
                {
                    return false;
                }
            }

            // This is a building block that is used in backup, we match all columns start with x00, no matter user
            // create an column with x00 at the first of the column name or not
            return true;
        }
    }

    class GroupXExport : SqlExport
    {
        // Field order:
        //
        // [EventType] [int] NOT NULL ,
        // [Id] [int] NOT NULL PRIMARY KEY,
		// [Title] [nvarchar] (255) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL , 
        // [Description] [ntext] COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,
        // [OwnerLogin] [nvarchar] (255) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,
        // [OwnerIsUser] [bit] NOT NULL ,
        // [UserId] [int] NULL ,
        // [UserLogin] [nvarchar] (255) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,
        // [RequestToJoinLeaveEmailSetting] [nvarchar] (256) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,
        // [Flags] [int] NOT NULL DEFAULT (0)
        //
		internal enum OrdExportGroupX
		{
			EventType = 0,
			Id = 1,
			Title = 2,
			Description = 3,
			OwnerLogin = 4,
			OwnerIsUser = 5,
			UserId = 6,
			UserLogin = 7,
			RequestToJoinLeaveEmailSetting = 8,
			Flags = 9,
		};

        public GroupXExport(ExportContext context, ExportObject eo) : base(context, eo, "GroupX")
        {
        }

        public override void ProcessElement(SqlDataReader reader)
        {
            XmlTextWriter xtw = m_context.Xtw;
            // Title is NOT NULL, so it is read without a null check.
            string title = reader.GetString((int)OrdExportGroupX.Title);

            xtw.WriteAttributeString("Operation", SecurityObjectSerializer.EventTypeNameFromEventTypeCode(reader.GetInt32((int)OrdExportGroupX.EventType)));
            xtw.WriteAttributeString("Id", reader.GetInt32((int)OrdExportGroupX.Id).ToString((IFormatProvider)CultureInfo.InvariantCulture));
            xtw.WriteAttributeString("Name", title);

            if (!reader.IsDBNull((int)OrdExportGroupX.Description))
            {
                xtw.WriteAttributeString("Description", reader.GetString((int)OrdExportGroupX.Description));
            }
            if (!reader.IsDBNull((int)OrdExportGroupX.OwnerLogin))
            {
                xtw.WriteAttributeString("OwnerLogin", reader.GetString((int)OrdExportGroupX.OwnerLogin));
            }
            if (!reader.IsDBNull((int)OrdExportGroupX.OwnerIsUser))
            {
                xtw.WriteAttributeString("OwnerIsUser", XmlConvert.ToString(reader.GetBoolean((int)OrdExportGroupX.OwnerIsUser)));
            }
            if (!reader.IsDBNull((int)OrdExportGroupX.UserId))
            {
                xtw.WriteAttributeString("UserId", reader.GetInt32((int)OrdExportGroupX.UserId).ToString((IFormatProvider)CultureInfo.InvariantCulture));
                // UserLogin is read whenever UserId is present; a null login with a non-null id
                // throws.
                xtw.WriteAttributeString("UserLogin", reader.GetString((int)OrdExportGroupX.UserLogin));
            }
            if (!reader.IsDBNull((int)OrdExportGroupX.RequestToJoinLeaveEmailSetting))
            {
                xtw.WriteAttributeString("RequestToJoinLeaveEmailSetting", reader.GetString((int)OrdExportGroupX.RequestToJoinLeaveEmailSetting));
            }
            if (!reader.IsDBNull((int)OrdExportGroupX.Flags))
            {
                SecurityObjectSerializer.GroupFlagsToXmlAttributes(reader.GetInt32((int)OrdExportGroupX.Flags), xtw);
			}
        }

        public override void SetupSqlQuery(SqlCommand comm)
        {
            // Change log id and event time scope the query to the group changes since that point
            // for this site.
            comm.CommandText = "EXEC proc_DeplExportGroupX @SiteId, @EventTime, @ChangeLogId";

            comm.Parameters.AddWithValue("@SiteId", m_context.Site.ID);
            comm.Parameters.AddWithValue("@EventTime", m_eo.EventTime);
            comm.Parameters.AddWithValue("@ChangeLogId", m_eo.ChangeLogId);
        }
    }
}

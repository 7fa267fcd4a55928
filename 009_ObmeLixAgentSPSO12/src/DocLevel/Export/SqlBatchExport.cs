/*
 * Streams SQL rows into the context's XML writer in repeated batches under one root element. Run
 * writes the root start tag and then loops. Each pass creates a command, lets the subclass set its
 * text and parameters in SetupNextBatch, and passes the reader either whole to
 * ProcessComplexElement or row by row to ProcessSimpleElement. The loop ends when a pass reads
 * fewer rows than the batch size, so a subclass must move its own cursor forward between passes.
 * UsersExport pages through a site's users this way, keyed on the last user ID read.
 */
using System;
using System.Text;
using ObmeLix.Agent.SPSO12;
using System.Data.SqlClient;
using System.Xml;
using System.Globalization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    abstract class SqlBatchExport
    {
        protected ExportContext m_context;

        protected string m_strNameSpace;
        protected string m_strRootTag;
        protected Guid m_webId;

        protected int m_BatchSize;
        protected bool m_IsComplexElement;

        public SqlBatchExport(ExportContext context, Guid webId, bool bComplexElement, int iBatchSize,
            string strRootTag, string strNameSpace)
        {
            m_context = context;
            m_webId = webId;
            m_strRootTag = strRootTag;
            m_strNameSpace = strNameSpace;
            m_BatchSize = iBatchSize;
            m_IsComplexElement = bComplexElement;
        }

        public virtual bool ProcessComplexElement(SqlDataReader reader)
        {
            return true;
        }

        public virtual void ProcessSimpleElement(SqlDataReader reader)
        {
        }

        /// <summary>
        /// By default Run proceeds only when security export is All or WssOnly.
        /// </summary>
        public virtual bool ShouldRun()
        {
            DLExportSettings exportSettings = m_context.ExportSettings;
            return (exportSettings.IncludeSecurity == DLIncludeSecurity.All ||
                exportSettings.IncludeSecurity == DLIncludeSecurity.WssOnly);
        }

        public void Run()
        {
            if (!ShouldRun())
                return;
            m_context.Xtw.WriteStartElement(m_strRootTag, m_strNameSpace);
            bool bEnd = false;
            while (!bEnd)
            {
                int iRead = 0;
                using (SqlCommand comm = m_context.SqlSession.CreateSqlCommand())
                {
                    SetupNextBatch(comm);
                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        // In complex mode a pass counts as at most one row. Unless m_BatchSize is
                        // 1 or less, the loop therefore ends after the first pass, and a false
                        // result ends it at once.
                        if (m_IsComplexElement)
                        {
                            if (ProcessComplexElement(reader))
                            {
                                ++iRead;
                            }
                        }
                        else
                        {
                            while (reader.Read())
                            {
                                ProcessSimpleElement(reader);
                                ++iRead;
                            }
                            reader.Close();
                        }
                    }
                    // With a batch size of 100, a pass of 100 rows starts another batch and a pass
                    // of 37 ends the loop. A batch size of 0 or less ends it only on an empty
                    // pass.
                    if (0 == iRead || iRead < m_BatchSize)
                    {
                        bEnd = true;
                    }
                }
            }
            m_context.Xtw.WriteEndElement();
        }

        public virtual void SetupNextBatch(SqlCommand comm)
        {
        }
    }

    /// <summary>
    /// Writes one User element for each row the context says to export, and reads the users in
    /// batches through the proc_DeplExportUsers procedure.
    /// </summary>
    internal class UsersExport : SqlBatchExport
    {
        int m_idCur;

        /// <summary>
        /// These are column ordinals of the procedure's result set, so they must follow its column
        /// order.
        /// </summary>
        internal enum OrdExportUsers
        {
            SiteId = 0,
            Id = 1,
            Title,
            Login,
            Email,
            Notes,
            IsDomainGroup,
            IsSiteAdmin,
            SystemId,
            IsDeleted
        }

        public UsersExport(ExportContext context, System.Guid webid, int iBatchSize, string nameSpace)
            : base(context, webid, false, iBatchSize, "Users", nameSpace)
        {
            m_idCur = -1;
        }

        public override void ProcessSimpleElement(SqlDataReader reader)
        {
            m_idCur = reader.GetInt32((int)OrdExportUsers.Id);

            XmlTextWriter tw = m_context.Xtw;

            if (m_context.ShouldExportUser(m_idCur))
            {
                string strLogin = reader.GetString((int)OrdExportUsers.Login);

                tw.WriteStartElement("User", m_strNameSpace);

                tw.WriteAttributeString("Id", m_idCur.ToString(CultureInfo.InvariantCulture));
                tw.WriteAttributeString("Name", reader.GetString((int)OrdExportUsers.Title));
                tw.WriteAttributeString("Login", strLogin);
                tw.WriteAttributeString("Email", reader.GetString((int)OrdExportUsers.Email));
                tw.WriteAttributeString("IsDomainGroup", System.Xml.XmlConvert.ToString(reader.GetBoolean((int)OrdExportUsers.IsDomainGroup)));
                tw.WriteAttributeString("IsSiteAdmin", System.Xml.XmlConvert.ToString(reader.GetBoolean((int)OrdExportUsers.IsSiteAdmin)));
                // SystemId is written as base64 of the raw binary column.
                tw.WriteAttributeString("SystemId", System.Convert.ToBase64String(reader.GetSqlBinary((int)OrdExportUsers.SystemId).Value));

                // determine if the user or group is deleted.
                bool isDeleted = ((reader.GetInt32((int)OrdExportUsers.IsDeleted) == 0) ? false : true);
                XmlFormatter.WriteBoolean(tw, "IsDeleted", isDeleted);

                tw.WriteEndElement();
            }
        }

        /// <summary>
        /// A fresh command is created on each pass, so both parameters are added anew each time
        /// with the current cursor value.
        /// </summary>
        public override void SetupNextBatch(SqlCommand comm)
        {
            comm.CommandText = "EXEC proc_DeplExportUsers @SiteId, @UserIdCur";
            comm.Parameters.AddWithValue("@SiteId", m_context.Site.ID);
            comm.Parameters.AddWithValue("@UserIdCur", m_idCur);
        }

        public override bool ShouldRun()
        {
            // always generate user xml, even if settings says ommit user. 
            return true;
        }
    }
}

/*
 * Writes RoleAssignment XML elements for a web's security scopes by running a stored procedure and
 * turning its two result sets into manifest entries. SetupNextBatch binds site, web, security mode
 * and the current scope id. ProcessComplexElement then reads one scope row, writes its attributes,
 * adds one Assignment child per row of the second result set and records each principal in the
 * shared data cache. The scope id is the state the two calls share: each element stores the scope
 * it wrote, and the next SetupNextBatch sends it as @ScopeId.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System.Xml;
using System.Globalization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class RoleAssignmentsExport : SqlBatchExport
    {
        /// <summary>
        /// Guid.Empty until the first scope is written.
        /// </summary>
        private SqlGuid m_guidScopeCur;

        public RoleAssignmentsExport(
            ExportContext context,
            Guid webId,
            int iBatchSize,
            string nameSpace)
            : base(context, webId, true, iBatchSize, "RoleAssignments", nameSpace)
        {
            m_guidScopeCur = Guid.Empty;
        }

        public override bool ProcessComplexElement(SqlDataReader reader)
        {
			bool bRet = false;
			// No scope row means nothing is written and false is returned.
			if (!reader.Read())
			{
				return bRet;
			}
            XmlTextWriter xtw = m_context.Xtw;

            string strScopeUrl = reader.GetString((int)OrdExportScopes.ObjectUrl);

            // Stored before writing so the next SetupNextBatch sends this scope as @ScopeId.
            m_guidScopeCur = reader.GetGuid((int)OrdExportScopes.ScopeId);

            xtw.WriteStartElement("RoleAssignment", m_strNameSpace);
            xtw.WriteAttributeString("ScopeId", m_guidScopeCur.ToString());
            xtw.WriteAttributeString("RoleDefWebId", reader.GetGuid((int)OrdExportScopes.RoleDefWebId).ToString());
            xtw.WriteAttributeString("RoleDefWebUrl", reader.GetString((int)OrdExportScopes.RoleDefWebUrl));
            xtw.WriteAttributeString("ObjectId", reader.GetGuid((int)OrdExportScopes.ObjectId).ToString());
            xtw.WriteAttributeString("ObjectType", reader.GetInt32((int)OrdExportScopes.ObjectType).ToString(CultureInfo.InvariantCulture));
            xtw.WriteAttributeString("ObjectUrl", strScopeUrl);
            xtw.WriteAttributeString("AnonymousPermMask", reader.GetInt64((int)OrdExportScopes.AnonymousPermMask).ToString(CultureInfo.InvariantCulture));
            
            // Only the first scope row is read; NextResult moves on to the assignment rows, and
            // with no second result set the element closes with no Assignment children.
            if (reader.NextResult())
            {
                while (reader.Read())
                {
                    int iRoleId = reader.GetInt32((int)OrdExportRoleAssignments.RoleId);
                    int iPrincipalId = reader.GetInt32((int)OrdExportRoleAssignments.PrincipalId);
                    // True when the UserId column is NULL.
                    bool bPrincipalWasExported = reader.IsDBNull((int)OrdExportRoleAssignments.UserId);

                    xtw.WriteStartElement("Assignment", "urn:deployment-manifest-schema");
                    xtw.WriteAttributeString("RoleId", iRoleId.ToString(CultureInfo.InvariantCulture));
                    xtw.WriteAttributeString("PrincipalId", iPrincipalId.ToString(CultureInfo.InvariantCulture));
                    xtw.WriteEndElement();

                    // Each principal is passed to the cache with its flag, including principals
                    // repeated across scopes.
                    m_context.DataCache.AddUserGroupLookup(iPrincipalId, bPrincipalWasExported);
                }
            }
            xtw.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Column ordinals of the assignment result set; their order must match the procedure's
        /// column order.
        /// </summary>
        private enum OrdExportRoleAssignments
            {
            RoleId,
            PrincipalId,
            UserId
            }

        /// <summary>
        /// SiteId and WebId are never read but keep later ordinals in place, so ScopeId stays at 2.
        /// </summary>
        private enum OrdExportScopes
            {
            SiteId,
            WebId,
            ScopeId,
            RoleDefWebId,
            RoleDefWebUrl,
            ObjectId,
            ObjectType,
            ObjectUrl,
            AnonymousPermMask,
            }

        public override void SetupNextBatch(SqlCommand comm)
        {
            // Only WssOnly sets the flag; any other IncludeSecurity value passes false.
            bool bWssGroupOnly =
                (m_context.ExportSettings.IncludeSecurity == DLIncludeSecurity.WssOnly);
            comm.CommandText = "EXEC dbo.proc_DeplExportRoleAssignments @SiteId, @WebId, @WssGroupOnly, @ScopeId";
            comm.Parameters.AddWithValue("@SiteId", m_context.Site.ID);
            comm.Parameters.AddWithValue("@WebId", m_webId);
            comm.Parameters.AddWithValue("WssGroupOnly", bWssGroupOnly);
            comm.Parameters.AddWithValue("@ScopeId", m_guidScopeCur);
        }
    }
}

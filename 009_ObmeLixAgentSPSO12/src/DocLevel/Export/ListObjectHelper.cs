/*
 * Loads list metadata for export and classifies each list. Batches come from proc_DeplGetListData
 * into a DataSet of four named tables, where web parts, event receivers and deleted fields are
 * related to each list row. RetrieveData has the base class locate the list's row, then reads its
 * base type to choose between DLRDocumentLibrary and DLRList. GetParentWebId looks up the web that
 * owns a given list.
 */
using System;
using System.Globalization;
using System.Data;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// ListObjectHelper
    /// </summary>
    internal class ListObjectHelper : ObjectHelper
    {
        /// <summary>
        /// Initializes a new instance of the ListObjectHelper class.
        /// </summary>
        public ListObjectHelper(ExportContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Get next batch.
        /// </summary>
        protected override void GetNextBatch()
        {
            SqlCommand cmd = GetNextBatchQuery();
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                // Result sets are named in arrival order, and the relations below depend on this
                // order.
                string[] tableNames =
                    new string[] { "ObjectMetaData", "WebParts", "EventReceivers", "DeletedFields" };
                m_dataCache = new DataSet();
                m_dataCache.Locale = CultureInfo.InvariantCulture;
                m_dataCache.Load(reader, LoadOption.OverwriteChanges, tableNames);

                // Web parts and event receivers point at their list through their column 1, and
                // deleted fields through their column 0. Default constraints apply, so each child
                // key must match a list row.
                m_dataCache.Relations.Add("WebPartsRelation",
                    m_dataCache.Tables[0].Columns[0],
                    m_dataCache.Tables[1].Columns[1]);

                m_dataCache.Relations.Add("EventReceiversRelation",
                    m_dataCache.Tables[0].Columns[0],
                    m_dataCache.Tables[2].Columns[1]);

                m_dataCache.Relations.Add("DeletedFieldsRelation",
                    m_dataCache.Tables[0].Columns[0],
                    m_dataCache.Tables[3].Columns[0]);

                m_currentRowCount = m_dataCache.Tables[0].Rows.Count;
                m_currentRow = 0;
            }
        }

        /// <summary>
        /// Get next batch query
        /// </summary>
        protected override SqlCommand GetNextBatchQuery()
        {
            // create command
            SqlCommand cmd = m_context.SqlSession.CreateSqlCommand();
            // Called as a stored procedure with named parameters, unlike the list item helper,
            // which sends an exec text command.
            cmd.CommandText = "proc_DeplGetListData";
            cmd.CommandType = CommandType.StoredProcedure;

            // arguments
            cmd.Parameters.Add(new SqlParameter("@SiteId", SqlDbType.UniqueIdentifier));
            cmd.Parameters["@SiteId"].Value = m_context.Site.ID;

            cmd.Parameters.Add(new SqlParameter("@LastOrdinal", SqlDbType.Int));
            cmd.Parameters["@LastOrdinal"].Value = m_lastObjectOrdinal;

            cmd.Parameters.Add(new SqlParameter("@IsIncremental", SqlDbType.Bit));
            // This helper always asks for a non-incremental export.
            cmd.Parameters["@IsIncremental"].Value = false;

            return cmd;
        }

        public override Guid GetParentWebId(Guid objectId)
        {
            SqlCommand cmd = m_context.SqlSession.CreateSqlCommand();
            // The procedure is called directly, so the list id is passed by name.
            cmd.CommandText = "proc_DeplGetParentWebIdForList";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add(new SqlParameter("@ListId", SqlDbType.UniqueIdentifier));
            cmd.Parameters["@ListId"].Value = objectId;

            Guid webId = Guid.Empty;

            using (SqlDataReader rdr = cmd.ExecuteReader())
            {
                // A list with no parent web row yields Guid.Empty rather than an exception.
                if (!rdr.HasRows)
                {
                    return webId;
                }

                rdr.Read();

                // Only the first column of the first row is used; any further rows are ignored.
                return rdr.GetGuid(0);
            }
        }

        public override void RetrieveData(ExportObject exportObject)
        {
            // Deleted lists are not read from the database and are always typed DLRList, because
            // their base type is unknown.
            if (exportObject.IsDeleted)
            {
                exportObject.Type = typeof(DLRList);
                return;
            }

            RetrieveDataFromDatabase(exportObject);

            DataRow row = exportObject.DataSet.Tables[0].Rows[exportObject.DataSetRow];

            // Column 8 of the list's metadata row holds its base type. DocumentLibrary maps to
            // DLRDocumentLibrary, and every other value maps to DLRList.
            ListBaseType lbt = (ListBaseType)row.ItemArray[8];

            if (lbt == ListBaseType.DocumentLibrary)
            {
                exportObject.Type = typeof(DLRDocumentLibrary);
            }
            else
            {
                exportObject.Type = typeof(DLRList);
            }
        }
    }
}

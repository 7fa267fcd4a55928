using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;


namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Base class for objects that get objects from SQL Server in a streaming
    /// and in an independent of the KIT framework.
    /// Currently, one of its main usage I to enable the Document streaming export
    /// as well as its import. Later, it might enable streaming for other types
    /// of objects.
    /// </summary>
    internal abstract class ObjectHelper
    {
        // Position of the row currently in use in the current dataset.
        protected int m_currentRow;
        // Number of rows of the current dataset.
        protected int m_currentRowCount;
        // Retrieved objects are cached here.
        protected DataSet m_dataCache;

        // This field is created for sorting order of document with the same full url. 
        // The order is determined based on ordinal field that is retrieved from a stored procedure.
        // See: RetrieveDataFromDatabase() method.
        protected int m_lastObjectOrdinal;

        // A back reference to the context.
        protected ExportContext m_context;

        // Get the query statement to run to retrieve the next batch to process.
        protected abstract SqlCommand GetNextBatchQuery();

        // No default constructor.
        protected ObjectHelper() { }

        /// <summary>
        /// Instantiate a ObjectHelper object that is already instantiated.
        /// </summary>
        /// <param name="context">The context structure for the export that is currently in progress.</param>
        public ObjectHelper(ExportContext context)
        {
            m_context = context;
        }

        /// <summary>
        /// Replaces the cached data set with the next batch and resets the row position to its
        /// start.
        /// </summary>
        protected virtual void GetNextBatch()
        {
            SqlCommand command = GetNextBatchQuery();
            string[] tableNames = new string[] { "ObjectMetaData" };
            using (SqlDataReader reader = command.ExecuteReader())
            {
                m_dataCache = new DataSet();
                m_dataCache.Locale = CultureInfo.InvariantCulture;

                // Load the rows into a table with a known name.
                m_dataCache.Load(reader, LoadOption.OverwriteChanges, tableNames);
                
                this.m_currentRowCount = this.m_dataCache.Tables[0].Rows.Count;
                m_currentRow = 0;
            }
        }

        public virtual Guid GetParentWebId(Guid objectId)
        {
            SqlCommand command = m_context.SqlSession.CreateSqlCommand();
            command.CommandText = "proc_DeplGetFolderById ";

            command.CommandType = System.Data.CommandType.StoredProcedure;
            command.Parameters.Add(new SqlParameter("@SiteId", System.Data.SqlDbType.UniqueIdentifier));
            command.Parameters["@SiteId"].Value = m_context.Site.ID;
            command.Parameters.Add(new SqlParameter("@FolderId", System.Data.SqlDbType.UniqueIdentifier));
            command.Parameters["@FolderId"].Value = objectId;
            command.Parameters.Add(new SqlParameter("@ReturnValue", System.Data.SqlDbType.Int));
            command.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

            Guid objectParentId = Guid.Empty;
            using (SqlDataReader reader = command.ExecuteReader())
            {
                // An empty result gives Guid.Empty instead of an error.
                if (!reader.HasRows)
                {
                    return objectParentId;
                }

                reader.Read();
                return reader.GetGuid(0);
            }
        }

        public virtual Guid GetParentWebId(string objectUrl)
        {
            Guid parentWebId = Guid.Empty;
            Guid parentListId = Guid.Empty;
            this.GetParentWebIdAndListId(objectUrl, ref parentWebId, ref parentListId);
            return parentWebId;
        }

        public virtual void GetParentWebIdAndListId(Guid objectId, ref Guid guidWeb, ref Guid guidList)
        {
            guidWeb = Guid.Empty;
            guidList = Guid.Empty;

            SqlCommand command = m_context.SqlSession.CreateSqlCommand();
            command.CommandText = "exec proc_DeplGetParentWebIdFromDocId @DocId ";

            command.Parameters.Add(new SqlParameter("@DocId", System.Data.SqlDbType.UniqueIdentifier));
            command.Parameters["@DocId"].Value = objectId;

            using(SqlDataReader reader = command.ExecuteReader())
            {
                if (!reader.HasRows)
                {
                    return;
                }

                reader.Read();
                // if the parent type is web
                if (!reader.IsDBNull(0))
                {
                    guidWeb = reader.GetGuid(0);
                }

                if (!reader.IsDBNull(1))
                {
                    guidList = reader.GetGuid(1);
                }
            }
        }

        public virtual void GetParentWebIdAndListId(string objectUrl, ref Guid guidWeb, ref Guid guidList)
        {
            guidWeb = Guid.Empty;
            guidList = Guid.Empty;

            SqlCommand command = m_context.SqlSession.CreateSqlCommand();
            command.CommandText = "exec proc_DeplGetParentWebIdFromDocUrl @SiteId, @DocUrl ";

            command.Parameters.Add(new SqlParameter("@SiteId", System.Data.SqlDbType.UniqueIdentifier));
            command.Parameters["@SiteId"].Value = m_context.Site.ID;

            // Urls longer than 260 characters do not fit the parameter size.
            command.Parameters.Add(new SqlParameter("@DocUrl", System.Data.SqlDbType.NVarChar, 260));
            string store = Util.ServerRelativeUrlForStore(objectUrl);
            // Example: "/sites/a/Docs/" becomes "/sites/a/Docs", because stored folder urls have
            // no trailing slash.
            if (store.EndsWith("/"))
            {
                // Strip the trailing / of a folder url.
                store = store.Substring(0, store.Length - 1);
            }
            command.Parameters["@DocUrl"].Value = store;

            using(SqlDataReader reader = command.ExecuteReader())
            {
                if (!reader.HasRows)
                {
                    return;
                }
                reader.Read();
                // if the parent type is web 
                if (!reader.IsDBNull(0))
                {
                    guidWeb = reader.GetGuid(0);
                }
                if (!reader.IsDBNull(1))
                {
                    guidList = reader.GetGuid(1);
                }
            }
        }

        public virtual void RetrieveData(ExportObject exportObject)
        {
        }

        // Get one or more objects from the SQL table.
        /// <summary>
        /// This method export Document object.
        /// </summary>
        /// <param name="exportObject"> The exportObject in which exported data are stored. </param>
        protected virtual void RetrieveDataFromDatabase(ExportObject exportObject)
        {
            // Fetches a new batch once every cached row has been handed out; the batch must hold
            // at least one row or the row access below fails.
            if (m_currentRow >= m_currentRowCount)
            {
                GetNextBatch();
            }

            DataRow dataRow = m_dataCache.Tables[0].Rows[m_currentRow];

            Guid webGuid = (Guid)dataRow.ItemArray[0];

            // We cache the last object ordinal, which is used to know if
            // a document has been processed or not.
            // See the use of that field in the DocumentHelper.RetrieveData() method.
            this.m_lastObjectOrdinal = (int)dataRow.ItemArray[2];

            // The caller gets the whole data set and the row index rather than a copy of the row.
            exportObject.DataSet = this.m_dataCache;
            exportObject.DataSetRow = m_currentRow;

            // Advances so the next call returns the following row.
            m_currentRow++;
        }
    }
}

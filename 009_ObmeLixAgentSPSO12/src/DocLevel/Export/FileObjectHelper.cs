using System;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// ExportObject helper class for accessing file objects.
    /// This class provides implementation for SQL calls and contains information
    /// the caller needs to process the returned data.
    /// </summary>
    /// <see cref="ObmeLix.Agent.SPSO12.DocLevel.Export.ObjectHelper"/>
    internal class FileObjectHelper : ObjectHelper
    {
        /// <summary>
        /// Instantiates a FileObjectHelper.
        /// </summary>
        /// <param name="context">ExportContext.</param>
        public FileObjectHelper(ExportContext context)
            : base(context)
        {
        }

        /// <summary>
        /// This method gets the next batch of objects to work on.  After 
        /// the method returns the caller can start calling GetNextObject.
        /// This method overloads the base version with information specific
        /// to file object handling.
        /// </summary>
        /// <see cref="ObmeLix.Agent.SPSO12.DocLevel.Export.ObjectHelper.GetNextBatch"/>
        protected override void GetNextBatch()
        {
            SqlCommand comm = GetNextBatchQuery();
            using (SqlDataReader reader = comm.ExecuteReader())
            {
                // DataSet.Load names the result sets by position. The procedure must return these
                // seven sets in this order, because the table indexes below rely on it.
                string[] tableNames = { 
                    "ObjectMetaData",
                    "DocsTable",
                    "FileVersions",
                    "WebPart",
                    "Personalizations",
                    "LinksTable",
                    "EventReceivers" };
                // Populate the tables
                m_dataCache = new DataSet();
                // An invariant locale keeps sorting, filtering and formatting in the cache
                // independent of the machine's culture.
                m_dataCache.Locale = CultureInfo.InvariantCulture;
                // Load consumes every result set, so the reader is finished before the relations
                // are built.
                m_dataCache.Load(reader, LoadOption.OverwriteChanges, tableNames);

                // Setup Table Relationships 
                m_dataCache.Relations.Add(
                    "FileDocsRelation",
                    m_dataCache.Tables[0].Columns[0], //DocId
                    m_dataCache.Tables[1].Columns[0]); //DocId 
                m_dataCache.Relations.Add(
                    "FileVersionRelation",
                    m_dataCache.Tables[0].Columns[0], //DocId
                    m_dataCache.Tables[2].Columns[0]); //DocId 
                // The column positions, 31 here and 1 in the next relation, come from the
                // procedure's result layout. Reordering its columns breaks these relations.
                m_dataCache.Relations.Add(
                    "WebPartRelation",
                    m_dataCache.Tables[0].Columns[0], //Id
                    m_dataCache.Tables[3].Columns[31]); //DocId
                m_dataCache.Relations.Add(
                    "PersonalizationsRelation",
                    m_dataCache.Tables[0].Columns[0], //Id
                    m_dataCache.Tables[4].Columns[1]); //LeafName
                m_dataCache.Relations.Add(
                    "FileLinksRelation",
                    m_dataCache.Tables[0].Columns[0], //DocId
                    m_dataCache.Tables[5].Columns[0]); //DocId
                m_dataCache.Relations.Add(
                   "EventReceiversRelation",
                   m_dataCache.Tables[0].Columns[0], //Id
                   m_dataCache.Tables[6].Columns[0]); //ItemId

                // Reset page indices.
                m_currentRowCount = m_dataCache.Tables[0].Rows.Count;
                m_currentRow = 0;
            }
        }

        /// <summary>
        /// This method gets a sql command to be used to retrieve information for the
        /// next set of ExportObjects.  This method overloads the base version with information
        /// specific to file object handling.
        /// </summary>
        /// <returns>A sql command to retrieve the next batch.</returns>
        /// <see cref="ObmeLix.Agent.SPSO12.DocLevel.Export.ObjectHelper.GetNextBatchQuery"/>
        protected override SqlCommand GetNextBatchQuery()
        {
            SqlCommand comm = m_context.SqlSession.CreateSqlCommand();
            comm.CommandText = "exec proc_DeplGetFileData @SiteId, @LastOrdinal, @VersionSetting";
            // Explicit SqlDbTypes stop the parameter types from being inferred from the values.
            comm.Parameters.Add(new SqlParameter("@SiteId", SqlDbType.UniqueIdentifier));
            comm.Parameters["@SiteId"].Value = m_context.Site.ID;
            comm.Parameters.Add(new SqlParameter("@LastOrdinal", SqlDbType.Int));
            comm.Parameters["@LastOrdinal"].Value = m_lastObjectOrdinal;
            comm.Parameters.Add(new SqlParameter("@VersionSetting", SqlDbType.Int));
            // The enum is cast because the parameter is declared as Int.
            comm.Parameters["@VersionSetting"].Value = (int)m_context.ExportSettings.IncludeVersions;
            return comm;
        }

        /// <summary>
        /// This method is run when the ExportObject is not deleted and retrieves the
        /// data from the database.  This overloaded method sets the type field of the
        /// ExportObject to typeof(DLRFile).
        /// </summary>
        /// <param name="exportObject"> The ExportObject.</param>
        /// <see cref="ObmeLix.Agent.SPSO12.DocLevel.Export.ObjectHelper.RetrieveDataFromDatabase"/>
        public override void RetrieveData(ExportObject exportObject)
        {
            if (exportObject == null)
            {
                throw new ArgumentNullException("exportObject");
            }

            // Deleted objects skip the database read, but they still get the DLRFile type, so they
            // are serialized as file records.
            if (!exportObject.IsDeleted)
            {
                RetrieveDataFromDatabase(exportObject);
            }
            exportObject.Type = typeof(DLRFile);
        }
    }
}

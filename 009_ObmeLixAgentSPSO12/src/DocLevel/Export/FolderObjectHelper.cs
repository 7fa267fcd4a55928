/*
 * Supplies the folder part of export. GetNextBatchQuery builds a stored-procedure call
 * parameterized by site, last ordinal and version setting. RetrieveData loads further details only
 * for folders that are not deleted and marks every object, deleted or not, as DLRFolder.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Class for processing folder data
    /// </summary>
    class FolderObjectHelper : ObjectHelper
    {
        public FolderObjectHelper(ExportContext context) : base(context) { }

        #region ObjectDataHelper Implementatin
        /// <summary>
        /// GetNextBatchQuery
        /// </summary>
        /// <returns></returns>
        protected override SqlCommand GetNextBatchQuery()
        {
            // Each call returns a new command that the caller runs and owns.
            SqlCommand sqlCommand = m_context.SqlSession.CreateSqlCommand();
            // Values go in as typed parameters rather than being concatenated into the command
            // text.
            sqlCommand.CommandText = "exec proc_DeplGetFolderData @SiteId, @LastOrdinal, @VersionSetting";
            sqlCommand.Parameters.Add(new SqlParameter("@SiteId", SqlDbType.UniqueIdentifier));
            sqlCommand.Parameters["@SiteId"].Value = m_context.Site.ID;
            sqlCommand.Parameters.Add(new SqlParameter("@LastOrdinal", SqlDbType.Int));
            // m_lastObjectOrdinal is inherited state, read when the command is built, so its value
            // at that moment decides the batch requested.
            sqlCommand.Parameters["@LastOrdinal"].Value = m_lastObjectOrdinal;
            sqlCommand.Parameters.Add(new SqlParameter("@VersionSetting", SqlDbType.Int));
            // The IncludeVersions setting is cast to int, so the procedure receives the enum's
            // numeric value.
            sqlCommand.Parameters["@VersionSetting"].Value = (int)(m_context.ExportSettings.IncludeVersions);
            return sqlCommand ;
        }
        /// <summary>
        /// RetrieveData
        /// </summary>
        /// <param name="exportObject"></param>
        public override void RetrieveData(ExportObject exportObject)
        {            
            // for non-deleted folder, query more data
            if (!exportObject.IsDeleted)
            {
                // Deleted folders skip the database read and keep only what the batch row already
                // gave them.
                RetrieveDataFromDatabase(exportObject);
            }
            // Set after the optional read in both branches.
            exportObject.Type = typeof(DLRFolder);
        }

        #endregion
    }
}

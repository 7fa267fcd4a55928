/*
 * Supplies web records to the export. It builds a paged query on the inherited last ordinal, and
 * for each object looks up the web in the context's data cache by Id.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    using System;
    using System.Data.SqlClient;
    using System.Data;

    class WebObjectHelper : ObjectHelper
    {
        public WebObjectHelper(ExportContext context)
            : base(context)
        {
        }

        protected override SqlCommand GetNextBatchQuery()
        {
            SqlCommand comm = m_context.SqlSession.CreateSqlCommand();
            comm.CommandText = "exec proc_DeplGetWebData @LastOrdinal ";
            comm.Parameters.Add(new SqlParameter("@LastOrdinal", SqlDbType.Int));
            comm.Parameters["@LastOrdinal"].Value = m_lastObjectOrdinal;
            return comm;
        }

        public override void RetrieveData(ExportObject exportObject)
        {
            if (!exportObject.IsDeleted)
            {
                // Deleted webs are not looked up, so SPObject keeps whatever value it already had;
                // Type is set in both cases.
                exportObject.SPObject = m_context.DataCache.GetWeb(exportObject.Id);
            }

            exportObject.Type = typeof(DLRWeb);
        }
    }
}

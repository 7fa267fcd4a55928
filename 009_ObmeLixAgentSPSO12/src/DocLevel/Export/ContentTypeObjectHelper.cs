/*
 * Supplies the export with content type records. It builds a paged stored-procedure query on the
 * inherited last ordinal. For each object it loads data from the database unless the object is
 * marked deleted, then stamps it with the DLContentType type.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    using System;
    using System.Data.SqlClient;
    using System.Data;

    internal class ContentTypeObjectHelper : ObjectHelper
    {
        protected ContentTypeObjectHelper() { }

        public ContentTypeObjectHelper(ExportContext context)
            : base(context)
        {
        }

        protected override SqlCommand GetNextBatchQuery()
        {
            SqlCommand comm = m_context.SqlSession.CreateSqlCommand();
            // The inherited last-ordinal value is bound as @LastOrdinal, so the query uses
            // whatever ordinal the base class holds at the moment of the call.
            comm.CommandText = "exec proc_DeplGetContentTypeData @LastOrdinal ";
            comm.Parameters.Add(new SqlParameter("@LastOrdinal", SqlDbType.Int));
            comm.Parameters["@LastOrdinal"].Value = m_lastObjectOrdinal;
            return comm;
        }

        public override void RetrieveData(ExportObject exportObject)
        {
            // Deleted objects skip the database read but still get their Type set below.
            if (!exportObject.IsDeleted)
            {
                // Retrieve data
                this.RetrieveDataFromDatabase(exportObject);
            }

            exportObject.Type = typeof(DLContentType);
        }
    }    
}

using ObmeLix.Agent.SPSO12;
using System;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Instantiation of the ObjectHelper class for the site objects.
    /// </summary>
    internal class SiteObjectHelper : ObjectHelper
    {
        protected override SqlCommand GetNextBatchQuery()
        {
            // Site objects are not read in batches, so batch retrieval is not supported.
            throw new NotSupportedException();
        }

        public override void RetrieveData(ExportObject exportObject)
        {
            exportObject.Type = typeof(DLRSite);
        }
    }
}

/*
 * Has no batch query of its own, since GetNextBatchQuery always throws NotSupportedException;
 * RetrieveData only stamps the object's Type.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    using System;
    using System.Data.SqlClient;

    class WebStructureObjectHelper : ObjectHelper
    {
        protected override SqlCommand GetNextBatchQuery()
        {
            throw new NotSupportedException();
        }

        public override void RetrieveData(ExportObject exportObject)
        {
            exportObject.Type = typeof(DLRDeploymentWebStructure);
        }
    }
}

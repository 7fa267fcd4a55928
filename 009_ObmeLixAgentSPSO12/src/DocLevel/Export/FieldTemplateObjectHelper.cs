/*
 * Export helper for field templates. Its batch query throws NotSupportedException, and retrieving
 * data only tags the export object with the field-template deployment type.
 */
using System;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{    
    class FieldTemplateObjectHelper : ObjectHelper
    {
        // == constructors ==
        public FieldTemplateObjectHelper(ExportContext context) : base(context)
        {
        }

        protected override SqlCommand GetNextBatchQuery()
        {
            // Field templates are not read in batches.
            throw new NotSupportedException();
        }

        public override void RetrieveData(ExportObject exportObject)
        {
            exportObject.Type = typeof(DLRDeploymentFieldTemplate);
        }
    }
}

using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AllSkypeWorkflowsResult
    {
        public List<object> ToList() { throw new System.NotImplementedException(); }
    }
}

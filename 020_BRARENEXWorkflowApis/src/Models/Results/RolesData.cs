using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class RolesData
    {
        public List<object> ToList() { throw new System.NotImplementedException(); }
        public BRARENEX.Workflow.Apis.Models.Results.SingleOrDefaultResult SingleOrDefault(object arg0) { throw new System.NotImplementedException(); }
    }
}

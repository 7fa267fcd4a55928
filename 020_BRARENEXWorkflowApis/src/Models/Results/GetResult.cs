using System;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class GetResult
    {
        public object IsActive { get; set; }
        public object Type { get; set; }
    }
}

using System;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Type
    {
        public object SystemName { get; set; }
    }
}

using System;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Object
    {
        public bool Compare(object assignedPkgsTemplate, object arg1) { throw new System.NotImplementedException(); }
    }
}

using System;

namespace BRARENEX.Web.Models.Exchange
{
    public static partial class AppRequest
    {
        public static BRARENEX.Workflow.Apis.Models.Results.Object Object { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.Value Value { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.ValueCompareResult ValueCompareResult { get; set; }
    }
}

namespace BRARENEX.Workflow.Apis.Results
{
    public static partial class ResponseHelper
    {
        public static object NoRecordUpdated { get; set; }
    }
}

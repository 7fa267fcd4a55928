namespace BRARENEX.Workflow.Apis.Models.IO
{
    public static partial class ValidationMessages
    {
        public static object UncConnectivityIssue { get; set; }
    }
}

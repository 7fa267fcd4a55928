namespace BRARENEX.Workflow.Apis.Results
{
    public static partial class ResponseStatus
    {
        public static object failure { get; set; }
    }
}

namespace BRARENEX.Workflow.Apis.Models.IO
{
    /// <summary>
    /// Refusals of the IO actions.
    /// </summary>
    public static class ValidationMessages
    {
        public const string UncConnectivityIssue = "The share could not be reached with the given credentials.";
    }
}

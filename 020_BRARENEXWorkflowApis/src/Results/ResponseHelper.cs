namespace BRARENEX.Workflow.Apis.Results
{
    /// <summary>
    /// Messages of the Exchange settings answers.
    /// </summary>
    public static class ResponseHelper
    {
        public const string NoRecordUpdated = "No record was updated.";
        public const string NoRecordFound = "No record found.";
        public const string OperationFailed = "The operation failed.";
    }
}

namespace BRARENEX.Workflow.Amazon
{
    /// <summary>
    /// Messages of the cloud and Exchange mailbox actions.
    /// </summary>
    public static class Messages
    {
        public const string InvalidGuidFormat = "Invalid guid format.";
        public const string ErrorOccurred = "Error occurred.";
        public const string NoRightToMakeChange = "No right to make change.";
        public const string ResourceNotFound = "Resource not found.";
    }
}

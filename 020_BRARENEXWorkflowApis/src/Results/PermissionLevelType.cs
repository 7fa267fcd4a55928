namespace BRARENEX.Workflow.Apis.Results
{
    /// <summary>
    /// Permission levels on an Exchange public folder.
    /// </summary>
    public enum PermissionLevelType
    {
        Editor,
        Reviewer,
        Author,
        Owner
    }
}

namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    /// <summary>
    /// Kinds of server resource settings.
    /// </summary>
    public enum ResourceTypeNames
    {
        Domain = 1
    }
}

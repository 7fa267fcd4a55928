namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    /// <summary>
    /// Types of the servers a site may run on.
    /// </summary>
    public enum ServerTypeNames
    {
        BitaratSharePoint = 1
    }
}

namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    /// <summary>
    /// Sort directions.
    /// </summary>
    public enum OrderNames
    {
        Desc,
        Asc
    }
}

namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public static partial class ResourceTypeNames
    {
        public static object Domain { get; set; }
    }
}

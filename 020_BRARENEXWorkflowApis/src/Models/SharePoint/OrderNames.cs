namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public static partial class OrderNames
    {
        public static object Desc { get; set; }
    }
}

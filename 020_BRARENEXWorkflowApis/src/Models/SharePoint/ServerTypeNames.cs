namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public static partial class ServerTypeNames
    {
        public static object BitaratSharePoint { get; set; }
    }
}

namespace BRARENEX.Workflow.Apis.Models.Gateway
{
    public static partial class EGatewayResponse
    {
        public static object Added { get; set; }
        public static object Deleted { get; set; }
    }
}

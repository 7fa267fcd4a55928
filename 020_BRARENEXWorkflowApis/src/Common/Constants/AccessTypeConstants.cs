namespace BRARENEX.Workflow.Apis.Common.Constants
{
    public static partial class AccessTypeConstants
    {
        public static object VmCreate { get; set; }
    }
}

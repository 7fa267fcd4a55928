namespace BRARENEX.Workflow.Apis.Common.Constants
{
    public static partial class VmCloudStateEnum
    {
        public static object Unknown { get; set; }
        public static object Stopped { get; set; }
        public static object Running { get; set; }
    }
}

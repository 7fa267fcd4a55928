namespace BRARENEX.Workflow.Apis.Models.General
{
    public static partial class CloudType
    {
        public static object Amazon { get; set; }
        public static object Azure { get; set; }
    }
}

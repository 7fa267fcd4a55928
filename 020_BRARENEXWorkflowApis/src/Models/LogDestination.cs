namespace BRARENEX.Workflow.Apis.Models
{
    public static partial class LogDestination
    {
        public static object File { get; set; }
    }
}

namespace BRARENEX.Workflow.Apis.Models
{
    public static partial class Priority
    {
        public static object None { get; set; }
    }
}

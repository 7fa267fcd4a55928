namespace BRARENEX.Workflow.Apis.Models
{
    public static partial class EMessages
    {
        public static object Success { get; set; }
        public static object Failure { get; set; }
    }
}

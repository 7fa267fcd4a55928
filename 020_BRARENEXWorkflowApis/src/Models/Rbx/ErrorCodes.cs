namespace BRARENEX.Workflow.Apis.Models.Rbx
{
    public static partial class ErrorCodes
    {
        public static object OK { get; set; }
    }
}

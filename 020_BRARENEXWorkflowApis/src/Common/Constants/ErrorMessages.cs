namespace BRARENEX.Workflow.Apis.Common.Constants
{
    public partial class ErrorMessages
    {
        public static object NotAllowed { get; set; }
    }
}

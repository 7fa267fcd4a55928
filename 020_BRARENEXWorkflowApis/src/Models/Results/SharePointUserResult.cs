namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class SharePointUserResult
    {
        public bool Success { get; set; }
        public object Result { get; set; }
        public object HcException { get; set; }
    }
}

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class SharePointUsersResult
    {
        public bool Success { get; set; }
        public object Result { get; set; }
        public object TotalCount { get; set; }
        public object HcException { get; set; }
    }
}

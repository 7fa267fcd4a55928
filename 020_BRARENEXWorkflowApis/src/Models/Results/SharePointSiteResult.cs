namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class SharePointSiteResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.Result Result { get; set; }
    }
}

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class SiteServersResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.ResultData Result { get; set; }
    }
}

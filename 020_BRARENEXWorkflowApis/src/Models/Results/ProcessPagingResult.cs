namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ProcessPagingResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.Meta Meta { get; set; }
    }
}

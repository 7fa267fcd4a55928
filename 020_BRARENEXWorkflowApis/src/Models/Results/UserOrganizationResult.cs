namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class UserOrganizationResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.ResultData Result { get; set; }
    }
}

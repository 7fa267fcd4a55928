namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class RegisteredDomainDetailsResult : BRARENEX.Workflow.Apis.Models.Common.RegisteredDomainDto
    {
    }
}

namespace BRARENEX.Workflow.Apis.Models.TransferedDomain
{
    public partial class TransferedDomainDto
    {
    }
}

namespace BRARENEX.Workflow.Apis.Models.Common
{
    public partial class DomainRenewDto
    {
    }
}

namespace BRARENEX.Workflow.Apis.Models.Common
{
    public partial class AddRegisteredDomainDto
    {
    }
}

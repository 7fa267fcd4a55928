namespace BRARENEX.Workflow.Apis.Models.DomainRegistrants
{
    public partial class DomainRegistrantPrivacySearchDto
    {
    }
}

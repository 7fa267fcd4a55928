namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeSipDomainDto
    {
        public int OrganizationId { get; set; }
    }
}

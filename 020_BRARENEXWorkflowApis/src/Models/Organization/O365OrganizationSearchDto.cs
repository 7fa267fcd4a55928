namespace BRARENEX.Workflow.Apis.Models.Organization
{
    public partial class O365OrganizationSearchDto
    {
        public string OrganizationName { get; set; }
    }
}

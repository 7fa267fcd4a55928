/*
 * Holds a SIP domain's id and name, with the organization it belongs to.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeSipDomainDto
    {
        public int OrganizationId { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
    }
}

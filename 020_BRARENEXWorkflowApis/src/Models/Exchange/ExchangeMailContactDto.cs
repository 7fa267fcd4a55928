/*
 * Holds an organization id, two API user ids, a list of delegated grants, and the contact's id,
 * display name and external address. The list starts null and the ints default to 0.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeMailContactDto
    {
        public int OrganizationId { get; set; }
        public int ConditionalApiUserId { get; set; }
        public int ApiUserId { get; set; }
        public System.Collections.Generic.List<string> DelegatedGrants { get; set; }
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string ExternalEmailAddress { get; set; }
    }
}

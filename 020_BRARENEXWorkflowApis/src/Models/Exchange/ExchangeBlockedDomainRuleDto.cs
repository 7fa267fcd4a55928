/*
 * An organization id, its list of blocked domains and an enabled flag. Required fails only a null
 * list; an empty list passes.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeBlockedDomainRuleDto
    {
        public int OrganizationId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.List<string> BlockedDomains { get; set; }
        public bool IsEnabled { get; set; }
    }
}

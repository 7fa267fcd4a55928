/*
 * OrganizationId is nullable, so null stays distinct from 0.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeBlockedDomainRuleSearchDto
    {
        public int? OrganizationId { get; set; }
    }
}

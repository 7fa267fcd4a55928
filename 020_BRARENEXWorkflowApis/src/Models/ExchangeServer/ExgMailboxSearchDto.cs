/*
 * OrganizationId is nullable, so null stays distinct from 0.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class ExgMailboxSearchDto
    {
        public int? OrganizationId { get; set; }
    }
}

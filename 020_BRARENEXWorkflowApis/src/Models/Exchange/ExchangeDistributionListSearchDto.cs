/*
 * OwnerId is a nullable int, so null stays distinct from 0.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeDistributionListSearchDto
    {
        public int? OwnerId { get; set; }
    }
}

/*
 * An AdministratorAdId and an owner id, both 0 when unset.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class GetExchangeDistributionListByAdministratorDto
    {
        public int AdministratorAdId { get; set; }
        public int OwnerId { get; set; }
    }
}

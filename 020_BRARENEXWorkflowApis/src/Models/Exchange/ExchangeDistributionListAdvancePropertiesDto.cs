/*
 * Both size limits are nullable ints, so an unset limit differs from 0.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeDistributionListAdvancePropertiesDto
    {
        public int? MaxReceiveSize { get; set; }
        public int? MaxSendSize { get; set; }
    }
}

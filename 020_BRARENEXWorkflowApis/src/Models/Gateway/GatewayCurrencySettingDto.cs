/*
 * Links a payment gateway to a currency, both by id.
 */
namespace BRARENEX.Workflow.Apis.Models.Gateway
{
    public partial class GatewayCurrencySettingDto
    {
        public int GatewayId { get; set; }
        public int CurrencyId { get; set; }
    }
}

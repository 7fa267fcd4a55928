/*
 * Carries a single IsEnabled switch, false unless set.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeMailDisclaimerEnableDisableDto
    {
        public bool IsEnabled { get; set; }
    }
}

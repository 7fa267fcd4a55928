/*
 * Carries one list of ids, null until a caller sets it.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeDistributionLisAdministratorsDto
    {
        public System.Collections.Generic.List<int> IdList { get; set; }
    }
}

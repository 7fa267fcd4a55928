/*
 * Counts and searches TLD prices with the same DomainTLDSearchDto the TLD list uses.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IDomainTLDPricesTransaction
    {
        int GetTotalAvailableDomainTLDPrices(BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDSearchDto searchDto);
        /// <summary>
        /// Takes no filter, unlike the count above it.
        /// </summary>
        int GetTotalDomainTLDPricesInDB();
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDPricesDto> GetDomainTLDPricesBySearchId(BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDSearchDto searchDto);
    }
}

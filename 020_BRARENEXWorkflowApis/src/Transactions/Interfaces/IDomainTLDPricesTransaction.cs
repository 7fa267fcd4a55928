namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IDomainTLDPricesTransaction
    {
        object GetTotalAvailableDomainTLDPrices(BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDSearchDto searchDto);
        object GetTotalDomainTLDPricesInDB();
        object GetDomainTLDPricesBySearchId(BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDSearchDto searchDto);
    }
}

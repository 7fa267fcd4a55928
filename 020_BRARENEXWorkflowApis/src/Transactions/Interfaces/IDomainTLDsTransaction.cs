namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IDomainTLDsTransaction
    {
        object GetTotalAvailableDomainTLDs(BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDSearchDto searchDto);
        object GetTotalDomainTLDsInDB();
        object GetDomainTLDsBySearchId(BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDSearchDto searchDto);
        int DomainTLDAdd(BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDDto input);
        void DomainTLDEdit(int tldId, BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDDto input);
        void DeleteTLD(int tldId);
        object GetDomainTLDDetails(int tldId);
    }
}
